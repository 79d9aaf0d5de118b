/*
 * Show binds the chest's package, the world's player package and the chunk that owns the chest,
 * then grows the chest widgets to the chest's capacity and draws both sides with RefreshPackage.
 * The player's side lists only the filled slots past the hotbar, packed together, and
 * packageSlotList maps each of those widgets back to its real slot. A click is matched to its
 * widget, and MoveToChest or MoveToPackage then hands the whole entry to the first free slot on
 * the other side, marks the chunk dirty and redraws. Show has to run before any click, since the
 * moves use the chunk and both packages.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chest screen: the chest's slots and the player's items side by side. Tapping a stack moves it to the
/// other side.
/// </summary>
public class UIChest : NewUIBase
{
    public Transform chestFirstItemPos;
    public Transform packageFirstItemPos;
    public Vector2 itemPosOffset;
    public int itemCountX = 5;
    public GameObject prefabItem;
    public UIScrollView chestScrollView;
    public UIScrollView packageScrollView;
    public NewUIItemPackageEntry[] chestItemEntrys;
    public NewUIItemPackageEntry[] packageItemEntrys;

    private ItemPackage chestPackage;
    private ItemPackage playerPackage;
    private Chunk chunk;
    // The player's package slot that each entry of the player's list shows.
    private List<int> packageSlotList = new List<int>();

    /// <summary>
    /// Here the widget's index is the chest slot itself, because chest widget i always draws chest
    /// slot i.
    /// </summary>
    private void HandleChestItemEvent(GameObject go)
    {
        for (int i = 0; i < chestItemEntrys.Length; i++)
        {
            if (chestItemEntrys[i].imgBt.gameObject == go)
            {
                MoveToPackage(i);
                return;
            }
        }
    }

    private void HandlePackageItemEvent(GameObject go)
    {
        // Only the first packageSlotList.Count widgets are searched, so hidden spares left from a
        // longer list never match, and the match is turned into the real slot through
        // packageSlotList.
        for (int i = 0; i < packageSlotList.Count; i++)
        {
            if (packageItemEntrys[i].imgBt.gameObject == go)
            {
                MoveToChest(packageSlotList[i]);
                return;
            }
        }
    }

    public override void Hide()
    {
        base.Hide();
        // A close sound plays only on a Hide that follows a Show, and clearing chestPackage keeps
        // a repeated Hide silent.
        if (chestPackage != null)
        {
            MonoInstance<AudioManager>.instance.PlayChestClose();
            chestPackage = null;
            chunk = null;
        }
    }

    /// <summary>
    /// If the array already holds count widgets, it comes back as it is. Otherwise a longer copy is
    /// returned: it keeps the existing widgets and adds new ones under the scroll view, wired to
    /// onClick and laid out on the grid. The array never shrinks.
    /// </summary>
    private NewUIItemPackageEntry[] InstanceItems(NewUIItemPackageEntry[] itemEntrys, int count, UIScrollView scrollView, Transform firstItemPos, UIEventListener.VoidDelegate onClick)
    {
        if (itemEntrys.Length >= count) return itemEntrys;

        NewUIItemPackageEntry[] tempItems = new NewUIItemPackageEntry[count];
        for (int i = 0; i < itemEntrys.Length; i++)
        {
            tempItems[i] = itemEntrys[i];
        }
        for (int i = itemEntrys.Length; i < count; i++)
        {
            GameObject go = NGUITools.AddChild(scrollView.gameObject, prefabItem);
            tempItems[i] = go.GetComponent<NewUIItemPackageEntry>();
            tempItems[i].imgBt.GetComponent<UIEventListener>().onClick = onClick;
            // The grid has itemCountX columns. With itemCountX at 5, widget 7 goes to column 7 % 5
            // = 2 and row 7 / 5 = 1, that is, the first position plus (2 * itemPosOffset.x, 1 *
            // itemPosOffset.y).
            go.transform.localPosition = firstItemPos.localPosition + new Vector3(i % itemCountX * itemPosOffset.x, i / itemCountX * itemPosOffset.y, 0f);
            go.name = "item" + i;
        }
        return tempItems;
    }

    private void MoveToChest(int packageSlot)
    {
        // The click sound plays before the check, so a full chest gives both it and the error. The
        // chest is searched from slot 0 because it has no hotbar.
        MonoInstance<AudioManager>.instance.PlayButtonSound();
        int chestSlot = FindEmptySlot(chestPackage, 0);
        if (chestSlot < 0)
        {
            MonoInstance<GameSceneController>.instance.uiMessage.ShowErrorMessage(GlobalStringManager.dict["error_package_full"]);
            return;
        }
        ItemPackageEntry itemEntry = playerPackage.GetItemPackageEntry(packageSlot);
        // The hotbar holds the package's own entries: the stack leaves it too.
        for (int i = 0; i < ItemPackage.SHORT_BAR_COUNT; i++)
        {
            if (playerPackage.GetItemPackageEntry(i) == itemEntry)
            {
                playerPackage.ClearItemForId(i);
            }
        }
        playerPackage.ClearItemForId(packageSlot);
        playerPackage.RemoveItemCount(itemEntry.id, itemEntry.count);
        chestPackage.SetItemEntry(chestSlot, itemEntry, false);
        OnItemMoved();
    }

    private void MoveToPackage(int chestSlot)
    {
        ItemPackageEntry itemEntry = chestPackage.GetItemPackageEntry(chestSlot);
        // A click on an empty chest slot does nothing, not even a sound.
        if (itemEntry == null || itemEntry.id < 0) return;

        MonoInstance<AudioManager>.instance.PlayButtonSound();
        // The search starts past the hotbar, so an item from the chest never lands in a hotbar
        // slot.
        int packageSlot = FindEmptySlot(playerPackage, ItemPackage.SHORT_BAR_COUNT);
        if (packageSlot < 0)
        {
            MonoInstance<GameSceneController>.instance.uiMessage.ShowErrorMessage(GlobalStringManager.dict["error_package_full"]);
            return;
        }
        chestPackage.ClearItemForId(chestSlot);
        playerPackage.SetItemEntry(packageSlot, itemEntry, true);
        OnItemMoved();
    }

    /// <summary>
    /// Gives the first slot from startIndex up to currentCapacity that is null or has a negative
    /// id. It gives -1 when there is none, which both moves take as full.
    /// </summary>
    private int FindEmptySlot(ItemPackage package, int startIndex)
    {
        for (int i = startIndex; i < package.currentCapacity; i++)
        {
            ItemPackageEntry itemEntry = package.GetItemPackageEntry(i);
            if (itemEntry == null || itemEntry.id < 0)
            {
                return i;
            }
        }
        return -1;
    }

    private void OnItemMoved()
    {
        // The chest is saved with its chunk.
        chunk.isBlockDirty = true;
        RefreshPackage();
    }

    private void RefreshEntry(NewUIItemPackageEntry uiEntry, ItemPackageEntry itemEntry)
    {
        // Empty slots and ids with no icon name are hidden rather than drawn blank.
        if (itemEntry == null || itemEntry.id < 0 || string.IsNullOrEmpty(MonoInstance<UIItemIconFactory>.instance.spriteNames[itemEntry.id]))
        {
            uiEntry.Hide();
            return;
        }
        uiEntry.Show();
        uiEntry.txtNum.text = itemEntry.count.ToString();
        uiEntry.imgBt.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[itemEntry.id];
        if (uiEntry.durabilityBar != null)
        {
            // The bar shows only for items that wear and are not at full durability. With 30 of
            // 120 it is set to 0.25, and the float casts keep the division from rounding down to
            // 0.
            if (itemEntry.maxDurability > 0 && itemEntry.maxDurability != itemEntry.durability)
            {
                uiEntry.durabilityBar.Show();
                uiEntry.durabilityBar.SetDurability((float)itemEntry.durability / (float)itemEntry.maxDurability);
            }
            else
            {
                uiEntry.durabilityBar.Hide();
            }
        }
    }

    private void RefreshPackage()
    {
        // After a bigger chest has been shown, the widget array can be longer than this chest's
        // capacity, so the widgets past the capacity are hidden.
        for (int i = 0; i < chestItemEntrys.Length; i++)
        {
            if (i < chestPackage.currentCapacity)
            {
                chestItemEntrys[i].ShowAll();
                RefreshEntry(chestItemEntrys[i], chestPackage.GetItemPackageEntry(i));
            }
            else
            {
                chestItemEntrys[i].HideAll();
            }
        }

        // The list is rebuilt on each refresh. If the only filled slots past the hotbar are 10 and
        // 12, it becomes [10, 12], and widget 1 draws slot 12.
        packageSlotList.Clear();
        for (int i = ItemPackage.SHORT_BAR_COUNT; i < playerPackage.currentCapacity; i++)
        {
            ItemPackageEntry itemEntry = playerPackage.GetItemPackageEntry(i);
            if (itemEntry != null && itemEntry.id >= 0)
            {
                packageSlotList.Add(i);
            }
        }
        packageItemEntrys = InstanceItems(packageItemEntrys, packageSlotList.Count, packageScrollView, packageFirstItemPos, HandlePackageItemEvent);
        for (int i = 0; i < packageItemEntrys.Length; i++)
        {
            if (i < packageSlotList.Count)
            {
                packageItemEntrys[i].ShowAll();
                RefreshEntry(packageItemEntrys[i], playerPackage.GetItemPackageEntry(packageSlotList[i]));
            }
            else
            {
                packageItemEntrys[i].HideAll();
            }
        }
    }

    public void Show(ItemPackage pkg, Chunk chunk)
    {
        chestPackage = pkg;
        playerPackage = MonoInstance<World>.instance.itemPackage;
        this.chunk = chunk;
        base.Show();
        // The chest widgets have to exist up to the capacity before RefreshPackage, which draws
        // chest slot i only if widget i exists. The scroll views are reset once the content is
        // built.
        chestItemEntrys = InstanceItems(chestItemEntrys, chestPackage.currentCapacity, chestScrollView, chestFirstItemPos, HandleChestItemEvent);
        RefreshPackage();
        chestScrollView.ResetPosition();
        packageScrollView.ResetPosition();
    }
}
