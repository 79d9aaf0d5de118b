/*
 * Each time the tab is enabled, it rebuilds its list from the world's item package. RefreshPackage
 * collects the slots whose item passes IsTabItem and has an icon, grows the pool of entry objects
 * to fit, then fills or hides each pooled entry. slotList maps an entry's index to a package slot,
 * so SetSelect can turn a tapped entry back into a slot for SwitchItem. Subclasses pick the items
 * through IsTabItem and wire each new entry's select event to themselves through SetSelectEvent.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tab of the package screen: lists the package's entries (past the hotbar) of the tab's kind. Tapping one puts it
/// into the hotbar slot in hand.
/// </summary>
public abstract class NewUITabPackage : MonoBehaviour
{
    public Transform firstItemPos;
    public Vector2 itemPosOffset;
    public GameObject prefabItem;
    public int itemCountX = 10;
    public UIScrollView itemScrollView;
    public NewUIItemPackageEntry[] itemEntrys;
    /// <summary>
    /// Index into itemEntrys of the highlighted entry, or -1 when none is. ClearSelect relies on -1
    /// meaning there is nothing to unhighlight.
    /// </summary>
    public int currentSelect = -1;

    // The package slot that each entry of the list shows.
    private List<int> slotList = new List<int>();

    private void ClearSelect()
    {
        if (currentSelect >= 0)
        {
            itemEntrys[currentSelect].SetUnselected();
        }
        currentSelect = -1;
    }

    /// <summary>
    /// Only grows the pool and never destroys entries. After a refresh with fewer items, the extra
    /// entries stay and RefreshPackage hides them. Existing entries keep their index and position,
    /// and each new entry is placed by its own index.
    /// </summary>
    private void InstanceItems(int count)
    {
        if (itemEntrys.Length >= count) return;

        NewUIItemPackageEntry[] tempItems = new NewUIItemPackageEntry[count];
        for (int i = 0; i < itemEntrys.Length; i++)
        {
            tempItems[i] = itemEntrys[i];
        }
        for (int i = itemEntrys.Length; i < count; i++)
        {
            GameObject go = NGUITools.AddChild(itemScrollView.gameObject, prefabItem);
            tempItems[i] = go.GetComponent<NewUIItemPackageEntry>();
            // The select event gets its owning tab from SetSelectEvent and its entry on the next
            // lines, so a tap can report which entry it came from.
            UIPackageItemSelectEvent selectEvent = tempItems[i].imgBt.GetComponent<UIPackageItemSelectEvent>();
            SetSelectEvent(selectEvent);
            selectEvent.itemEntry = tempItems[i];
            SetItemPos(go.transform, i);
            go.name = "item" + i;
        }
        itemEntrys = tempItems;
    }

    /// <summary>
    /// Whether the item belongs in this tab.
    /// </summary>
    protected abstract bool IsTabItem(int id);

    /// <summary>
    /// Points a new entry's select event at this tab.
    /// </summary>
    protected abstract void SetSelectEvent(UIPackageItemSelectEvent selectEvent);

    protected static bool IsFood(int id)
    {
        ItemCommonProperty property = Item.GetItemProperty(id);
        return MonoInstance<UIItemIconFactory>.instance.isFoodPack(id) || (property != null && property.itemType == ItemType.Food);
    }

    protected static bool IsTool(int id)
    {
        ItemCommonProperty property = Item.GetItemProperty(id);
        return MonoInstance<UIItemIconFactory>.instance.isToolPack(id) || (property != null && (property.itemType == ItemType.ToolWeapons || property.itemType == ItemType.Armor));
    }

    private void OnEnable()
    {
        // There is nothing to list before the world has a package. Otherwise the scroll view goes
        // back to its start before the list is refilled.
        if (MonoInstance<World>.instance.itemPackage == null) return;

        itemScrollView.ResetPosition();
        RefreshPackage();
    }

    public void RefreshPackage()
    {
        ItemPackage itemPackage = MonoInstance<World>.instance.itemPackage;
        ClearSelect();
        slotList.Clear();
        // An entry is listed only if its id is not negative, it matches the tab and it has a
        // non-empty sprite name, so items without an icon never appear.
        for (int i = ItemPackage.SHORT_BAR_COUNT; i < itemPackage.currentCapacity; i++)
        {
            ItemPackageEntry itemEntry = itemPackage.GetItemPackageEntry(i);
            if (itemEntry != null && itemEntry.id >= 0 && IsTabItem(itemEntry.id)
                && !string.IsNullOrEmpty(MonoInstance<UIItemIconFactory>.instance.spriteNames[itemEntry.id]))
            {
                slotList.Add(i);
            }
        }
        InstanceItems(slotList.Count);

        // Entries at or past slotList.Count are leftovers from a longer list and are hidden.
        for (int i = 0; i < itemEntrys.Length; i++)
        {
            if (i < slotList.Count)
            {
                ItemPackageEntry itemEntry = itemPackage.GetItemPackageEntry(slotList[i]);
                itemEntrys[i].ShowAll();
                itemEntrys[i].Show();
                itemEntrys[i].txtNum.text = itemEntry.count.ToString();
                itemEntrys[i].imgBt.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[itemEntry.id];
                if (itemEntrys[i].durabilityBar != null)
                {
                    // The bar shows only for an item that wears and is worn: durability 30 of 120
                    // gives 0.25. An item at full durability, or with no maximum, hides the bar.
                    if (itemEntry.maxDurability > 0 && itemEntry.maxDurability != itemEntry.durability)
                    {
                        itemEntrys[i].durabilityBar.Show();
                        itemEntrys[i].durabilityBar.SetDurability((float)itemEntry.durability / (float)itemEntry.maxDurability);
                    }
                    else
                    {
                        itemEntrys[i].durabilityBar.Hide();
                    }
                }
            }
            else
            {
                itemEntrys[i].HideAll();
            }
        }
    }

    private void SetItemPos(Transform trans, int index)
    {
        // Row-major grid. With itemCountX 10, index 23 is row 2, column 3, so it sits 3 x-offsets
        // and 2 y-offsets from firstItemPos, and the entry's own z is added to firstItemPos's z.
        int iY = index / itemCountX;
        int iX = index % itemCountX;
        trans.localPosition = firstItemPos.localPosition + new Vector3(iX * itemPosOffset.x, iY * itemPosOffset.y, trans.localPosition.z);
    }

    /// <summary>
    /// Selects the tapped entry and puts its item into the hotbar slot in hand (the HUD shows it when it is back).
    /// </summary>
    public void SetSelect(NewUIItemPackageEntry itemEntry)
    {
        MonoInstance<AudioManager>.instance.PlayButtonSound();
        // Only the first slotList.Count entries are live, so a hidden leftover entry never
        // matches. On a match, the hotbar slot in hand (UIPlayingItemButtonEvent.currentIndex)
        // swaps with that entry's package slot.
        for (int i = 0; i < slotList.Count; i++)
        {
            if (itemEntrys[i] == itemEntry)
            {
                ClearSelect();
                currentSelect = i;
                itemEntrys[i].SetSelected();
                MonoInstance<World>.instance.itemPackage.SwitchItem(UIPlayingItemButtonEvent.currentIndex, slotList[i]);
                return;
            }
        }
    }
}
