/*
 * Runs the package screen in two modes: Show opens the tab pages, while ShowCrafting and
 * ShowCraftingByHand open the recipe list through ShowRecipes. ShowRecipes makes a fresh
 * ItemConverter over the world's package and fills craftCompounds, so it must run before any craft
 * or select event. Entry i of uiItemCraftEntrys always shows craftCompounds[i], and
 * craftListSelect indexes both arrays. Tapping an entry selects it and fills the material slots.
 * The craft button either converts the recipe or opens a blueprint purchase whose callback unlocks
 * the selected recipe.
 */
using UnityEngine;

/// <summary>
/// The package screen: its tabs (items, food, flowers, furniture, tools, mounts, skills) when opened from the HUD,
/// and the recipe list: from its craft button the recipes that need no crafting table, at a crafting table all.
/// </summary>
public class NewUIPackage : NewUIBase
{
    public NewUITabHolder tabHolder;
    public GameObject objTabs;
    public GameObject objCrafting;

    public Transform craftFirstItemPos;
    public float craftItemOffset;
    public GameObject prefabCraftItem;
    public UIScrollView craftList;
    public NewUIItemCraftEntry[] uiItemCraftEntrys;
    public UISprite[] imgMaterialIcons;
    public UILabel[] txtMaterialNums;
    public UISprite imgBook;
    public UISprite imgAdd;
    /// <summary>
    /// -1 means no recipe is selected.
    /// </summary>
    public int craftListSelect = -1;

    private ItemConverter itemConverter;
    /// <summary>
    /// The recipes listed now: tableCompounds filtered for this opening and sorted by the
    /// converter.
    /// </summary>
    private Compound[] craftCompounds;
    /// <summary>
    /// Every available recipe that needs neither furnace nor oven.
    /// </summary>
    private Compound[] tableCompounds;
    private bool hasInstanceCraftItem;

    /// <summary>
    /// The craft button: crafts the selected recipe, or offers its blueprint for sale while that is locked.
    /// </summary>
    public void HandleCraftEvent()
    {
        MonoInstance<AudioManager>.instance.PlayButtonSound();
        // With nothing selected, the button only plays its sound.
        if (craftListSelect < 0) return;

        Compound compound = craftCompounds[craftListSelect];
        if (compound.IsDrawingOK())
        {
            if (itemConverter.IsCompoundOk(compound))
            {
                // Crafting changes package counts, so the list numbers and the material numbers
                // are both redrawn.
                itemConverter.Convert(compound);
                RefreshCraftList();
                RefreshMaterial(compound);
            }
            else
            {
                MonoInstance<AudioManager>.instance.PlayButtonError();
            }
        }
        else if (compound.drawingID >= 0)
        {
            CompoundDrawing compoundDrawing = GlobalData.drawingArray[compound.drawingID];
            // The callback acts on whichever recipe is selected when the purchase completes.
            MonoInstance<GameSceneController>.instance.uiPurchaseComfirmation.Show(GlobalStringManager.dict["purchase_buy_drawing"], compoundDrawing.price, compoundDrawing.moneyType, new PurchaseCallBack(UnlockCurrentSelectCompound), JumpType.Drawing);
        }
    }

    private void HandleCraftSelectEvent(GameObject go)
    {
        // The tapped button is matched by its game object, and a tap on no known entry changes
        // nothing.
        for (int i = 0; i < uiItemCraftEntrys.Length; i++)
        {
            if (uiItemCraftEntrys[i].imgBt.gameObject == go)
            {
                SetCraftListSelect(i);
                return;
            }
        }
    }

    /// <summary>
    /// Closes the screen when the player dies; the revive screen takes over.
    /// </summary>
    public void HideAfterDeath()
    {
        Hide();
    }

    /// <summary>
    /// Closes the screen and goes back to the HUD.
    /// </summary>
    public void HideUIPackage()
    {
        Hide();
        if (MonoInstance<World>.instance.isTutorial)
        {
            MonoInstance<TutorialManager>.instance.ShowUIPlaying();
        }
        else
        {
            MonoInstance<GameSceneController>.instance.uiPlaying.Show();
        }
    }

    private void InstanceCraftItems()
    {
        // The entries are built on the first opening only; later openings reuse them and
        // tableCompounds as they are.
        if (hasInstanceCraftItem) return;
        hasInstanceCraftItem = true;

        // Two passes: the first sizes the array, the second fills it in the same order.
        int count = 0;
        for (int i = 0; i < CompundTable.availableCompounds.Count; i++)
        {
            if (!CompundTable.availableCompounds[i].needFurnance && !CompundTable.availableCompounds[i].needOven)
            {
                count++;
            }
        }
        tableCompounds = new Compound[count];
        count = 0;
        for (int i = 0; i < CompundTable.availableCompounds.Count; i++)
        {
            if (!CompundTable.availableCompounds[i].needFurnance && !CompundTable.availableCompounds[i].needOven)
            {
                tableCompounds[count++] = CompundTable.availableCompounds[i];
            }
        }

        // One entry per table recipe, the most any filtered list can need.
        uiItemCraftEntrys = new NewUIItemCraftEntry[tableCompounds.Length];
        for (int i = 0; i < uiItemCraftEntrys.Length; i++)
        {
            GameObject go = NGUITools.AddChild(craftList.gameObject, prefabCraftItem);
            // Entries step down the list by craftItemOffset; with an offset of -80, entry 3 sits
            // 240 below the first.
            go.transform.localPosition = craftFirstItemPos.localPosition + new Vector3(0f, craftItemOffset * i, 0f);
            uiItemCraftEntrys[i] = go.GetComponent<NewUIItemCraftEntry>();
            uiItemCraftEntrys[i].imgBt.GetComponent<UIEventListener>().onClick = HandleCraftSelectEvent;
        }
    }

    private void RefreshCraftList()
    {
        for (int i = 0; i < uiItemCraftEntrys.Length; i++)
        {
            // Spare entries are hidden: with 30 entries and 12 hand recipes, entries 12 to 29 are
            // switched off.
            NGUITools.SetActive(uiItemCraftEntrys[i].gameObject, i < craftCompounds.Length);
            if (i >= craftCompounds.Length) continue;
            Compound compound = craftCompounds[i];
            uiItemCraftEntrys[i].imgIcon.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[compound.itemTo];
            // This shows how many items the package could make: with 3 possible conversions of a
            // recipe giving 4 items, it reads 12.
            uiItemCraftEntrys[i].txtNum.text = (itemConverter.GetCanConvertCompoundCount(compound) * compound.itemToCount).ToString();
            uiItemCraftEntrys[i].txtName.text = Item.itemPropertyList[compound.itemTo].description.name;
            uiItemCraftEntrys[i].SetType(itemConverter.GetConvertType(compound, true));
            if (i == craftListSelect)
            {
                uiItemCraftEntrys[i].SetSelected();
            }
            else
            {
                uiItemCraftEntrys[i].SetUnselected();
            }
        }
    }

    private void RefreshMaterial(Compound c)
    {
        for (int i = 0; i < imgMaterialIcons.Length; i++)
        {
            // Slots beyond the recipe's materials, or every slot when c is null, are hidden.
            if (c != null && i < c.itemFromList.Length)
            {
                imgMaterialIcons[i].enabled = true;
                txtMaterialNums[i].enabled = true;
                imgMaterialIcons[i].spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[c.itemFromList[i]];
                // This reads as held/needed, for example "5/2".
                txtMaterialNums[i].text = itemConverter.itemPackage.GetItemCount(c.itemFromList[i]) + "/" + c.itemNeedCountList[i];
            }
            else
            {
                imgMaterialIcons[i].enabled = false;
                txtMaterialNums[i].enabled = false;
            }
        }
        // The book shows for a locked recipe; otherwise the add sign shows, including when nothing
        // is selected.
        bool isLocked = c != null && !c.IsDrawingOK();
        imgBook.enabled = isLocked;
        imgAdd.enabled = !isLocked;
    }

    private void SetCraftListSelect(int index)
    {
        // Passing -1 clears the selection silently.
        if (index >= 0)
        {
            MonoInstance<AudioManager>.instance.PlayButtonSound();
        }
        // The old entry is unlit before the index changes, or it would stay lit.
        if (craftListSelect >= 0)
        {
            uiItemCraftEntrys[craftListSelect].SetUnselected();
        }
        craftListSelect = index;
        if (index >= 0)
        {
            uiItemCraftEntrys[index].SetSelected();
            RefreshMaterial(craftCompounds[index]);
        }
        else
        {
            RefreshMaterial(null);
        }
    }

    /// <summary>
    /// Opens the screen on its first tab.
    /// </summary>
    public override void Show()
    {
        base.Show();
        NGUITools.SetActive(objCrafting, false);
        NGUITools.SetActive(objTabs, true);
        tabHolder.SetSelect(0);
    }

    /// <summary>
    /// Opens the screen on the recipes that can be crafted at a crafting table.
    /// </summary>
    public void ShowCrafting()
    {
        ShowRecipes(true);
    }

    /// <summary>
    /// The craft button of the package screen: the recipes that need no crafting table.
    /// </summary>
    public void ShowCraftingByHand()
    {
        ShowRecipes(false);
    }

    private void ShowRecipes(bool atCraftingTable)
    {
        base.Show();
        NGUITools.SetActive(objTabs, false);
        NGUITools.SetActive(objCrafting, true);
        itemConverter = new ItemConverter(MonoInstance<World>.instance.itemPackage);
        InstanceCraftItems();
        // By hand, only recipes without needCraftingTable are listed; at a crafting table, all are
        // listed.
        craftCompounds = System.Array.FindAll(tableCompounds, compound => atCraftingTable || !compound.needCraftingTable);
        itemConverter.SortCompounds(craftCompounds);
        // This is cleared before the refresh so that no entry is lit by an index from the previous
        // opening, which may point at a different recipe now.
        craftListSelect = -1;
        RefreshCraftList();
        // Empties the material slots and shows the add sign until a recipe is tapped.
        SetCraftListSelect(-1);
        craftList.ResetPosition();
    }

    private void UnlockCurrentSelectCompound()
    {
        // Without a selection there is nothing to unlock.
        if (craftListSelect >= 0)
        {
            Compound compound = craftCompounds[craftListSelect];
            compound.UnlockDrawing();
            // After unlocking, the entry's type and the book icon are redrawn.
            RefreshCraftList();
            RefreshMaterial(compound);
        }
    }
}
