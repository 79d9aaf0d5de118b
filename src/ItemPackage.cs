/*
 * Keeps the player's inventory as an array of slot entries plus a table of totals per item id, and
 * supports adding, removing, counting, sorting, dropping and expanding it, with UI refreshes after
 * changes that show on screen. Slots below SHORT_BAR_COUNT form a shortcut bar. Stacking, capacity
 * checks and sorting work only on slots from there up to currentCapacity, and every empty slot
 * holds the one shared emptyPackageEntry. The rest of the file defines the slot entry type, a
 * fill-ratio struct for item stats and holders for item textures. It also holds a timed converter
 * that burns fuel to advance a queue of compound bundles, tool properties with durability per
 * material, an on-screen joystick, a kill counter and linear congruential random helpers.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Two views of the contents must agree: itemEntrys holds the stack in each slot and itemCountList
/// holds the totals per item id. AddItem and RemoveItem update both, while AddItemCount,
/// RemoveItemCount and RemoveAllItemCount change only the totals.
/// </summary>
public class ItemPackage
{
    /// <summary>
    /// Length of itemCountList, so every item id passed to the methods here must lie in 0 to 1023.
    /// </summary>
    public const int MAX_ITEM_COUNT = 1024;
    public const int MAX_CAPACITY = 77;
    public const int INIT_CAPACITY = 30;
    /// <summary>
    /// Slots 0 to 5 are the shortcut bar; AddItem, CheckPackageCapacityForAddItem, AddItemIndex,
    /// RefreshItem and SortPackage start scanning at this index.
    /// </summary>
    public const int SHORT_BAR_COUNT = 6;
    const int PLAYER_CAPACITY = 200;
    /// <summary>
    /// The constructor fixes the length of this slot array, but only indexes below currentCapacity
    /// count as usable.
    /// </summary>
    public ItemPackageEntry[] itemEntrys;
    public int[] itemCountList;
    /// <summary>
    /// Number of usable slots; Expand raises it, and range checks compare against it rather than
    /// the array length.
    /// </summary>
    public int currentCapacity = MAX_CAPACITY;
    /// <summary>
    /// GetExpandPrice and GetExpandMoneyType index these static arrays by currentCapacity. This
    /// class never fills them, so they must be assigned before those getters run.
    /// </summary>
    public static int[] expandPrice;
    public static MoneyType[] expandMoneyType;
    public static int IsSelected;
    /// <summary>
    /// Builds the player package: 200 slots, each set to the shared empty entry, then, outside the
    /// tutorial, a fixed starting set of items. Each AddItem call here asks for at most 140 units,
    /// below the stack limit of 150. So a stackable item that is not yet in the package fills one
    /// new slot per call.
    /// </summary>
    public ItemPackage()
    {
        currentCapacity = MAX_CAPACITY;
        currentCapacity = PLAYER_CAPACITY;
        itemEntrys = new ItemPackageEntry[PLAYER_CAPACITY];
        itemCountList = new int[MAX_ITEM_COUNT];
        for (int i = 0; i < currentCapacity; i++)
        {
            itemEntrys[i] = ItemPackageEntry.emptyPackageEntry;
        }
        // MonoInstance<World>.instance is read here, so the World instance must exist before a
        // player package is built.
        if (!MonoInstance<World>.instance.isTutorial)
        {
            AddItem(105, 140);
            AddItem(106, 140);
            AddItem(107, 140);
            AddItem(108, 140);
            AddItem(109, 140);
            AddItem(110, 140);
            AddItem(111, 140);
            AddItem(112, 140);
            AddItem(113, 140);
            AddItem(114, 140);
            AddItem(115, 140);
            AddItem(116, 140);
            AddItem(117, 140);
            AddItem(118, 140);
            AddItem(119, 140);
            AddItem(4, 140);
            AddItem(5, 140);
            AddItem(1, 140);
            AddItem(62, 140);
            AddItem(63, 140);
            AddItem(64, 140);
            AddItem(65, 140);
            AddItem(66, 140);
            AddItem(67, 140);
            AddItem(68, 140);
            AddItem(69, 140);
            AddItem(70, 140);
            AddItem(71, 140);
            AddItem(72, 140);
            AddItem(73, 140);
            AddItem(74, 140);
            AddItem(75, 140);
            AddItem(76, 140);
            AddItem(77, 140);
            AddItem(78, 140);
            AddItem(79, 140);
            AddItem(80, 140);
            AddItem(81, 140);
            AddItem(82, 140);
            AddItem(83, 140);
            AddItem(84, 140);
            AddItem(85, 140);
            AddItem(86, 140);
            AddItem(87, 140);
            AddItem(121, 140);
            AddItem(41, 5);
            AddItem(26, 5);
            AddItem(25, 5);
            AddItem(23, 5);
            AddItem(38, 5);
            AddItem(24, 5);
            AddItem(39, 5);
            AddItem(49, 5);
            AddItem(34, 5);
            AddItem(40, 5);
            AddItem(43, 5);
            AddItem(8, 5);
            AddItem(42, 5);
            AddItem(Item.woodSword.id, 1);
            AddItem(Item.darkIronPickaxe.id, 1);
            AddItem(9, 5);
            AddItem(186, 5);
            AddItem(187, 5);
            AddItem(188, 5);
            AddItem(245, 5);
            AddItem(11, 5);
            AddItem(239, 5);
            AddItem(189, 5);
            AddItem(190, 5);
            AddItem(16, 5);
            AddItem(192, 5);
            AddItem(191, 5);
            AddItem(193, 5);
            AddItem(194, 5);
            AddItem(195, 5);
            AddItem(196, 5);
            AddItem(202, 5);
            AddItem(203, 5);
            // Extra starting items are added only when GlobalData.GameModel is 1.
            if (GlobalData.GameModel == 1)
            {
                AddItem(282, 5);
                AddItem(284, 5);
                AddItem(12, 5);
                AddItem(322, 5);
                AddItem(319, 5);
                AddItem(320, 5);
                AddItem(321, 5);
                AddItem(346, 5);
                AddItem(306, 5);
                AddItem(345, 5);
                AddItem(290, 5);
                AddItem(316, 5);
            }
            AddItem(226, 5);
            AddItem(227, 5);
            AddItem(228, 5);
            AddItem(229, 5);
            AddItem(230, 5);
            AddItem(231, 5);
            AddItem(232, 5);
            AddItem(233, 5);
            AddItem(234, 5);
            AddItem(58, 140);
            AddItem(60, 140);
            AddItem(244, 5);
            AddItem(198, 5);
            AddItem(200, 5);
        }
    }

    /// <summary>
    /// Allocates exactly capacity slots, all usable and empty, and adds no starting items.
    /// </summary>
    public ItemPackage(int capacity)
    {
        currentCapacity = MAX_CAPACITY;
        currentCapacity = INIT_CAPACITY;
        currentCapacity = capacity;
        itemEntrys = new ItemPackageEntry[capacity];
        itemCountList = new int[MAX_ITEM_COUNT];
        for (int i = 0; i < capacity; i++)
        {
            itemEntrys[i] = ItemPackageEntry.emptyPackageEntry;
        }
    }
    /// <summary>
    /// Adds the item.
    /// </summary>
    /// <returns>The item.</returns>
    /// <param name="id">Identifier.</param>
    /// <param name="count">Count.</param>
    /// <param name="durability">Durability.</param>
    public int AddItem(int id, int count, int durability = -1)
    {
        // A count of zero or less adds nothing and leaves the package unchanged.
        if (count <= 0)
        {
            return 0;
        }
        int maxDurability = -1;
        ItemCommonProperty property = Item.GetItemProperty(id);
        if (property != null)
        {
            // Tools and armor carry durability. Their property must be an ItemToolProperty,
            // because otherwise the as cast yields null.
            if (property.itemType == ItemType.ToolWeapons || property.itemType == ItemType.Armor)
            {
                maxDurability = (property as ItemToolProperty).durability;
            }
        }

        Item item = Item.GetItem(id);
        // Ids with no Item are treated as stackable. An item with canOverlap false never merges
        // and takes one slot per unit.
        bool overlap = item == null || item.canOverlap;
        int itemIncrease = 0;
        int emptyIndex = -1;
        // Single pass that records the first free slot and merges into matching stacks, possibly
        // several, until count is used up.
        for (int i = SHORT_BAR_COUNT; i < currentCapacity; i++)
        {
            // A null slot or a negative id marks a free slot.
            if (itemEntrys[i] == null || itemEntrys[i].id < 0)
            {
                if (emptyIndex == -1)
                {
                    emptyIndex = i;
                }
            }
            if (itemEntrys[i] != null && itemEntrys[i].id == id)
            {
                if (overlap)
                {
                    // For items with durability, a matching stack whose count has fallen to 0 gets
                    // fresh durability values before it is refilled.
                    if (maxDurability > 0 && itemEntrys[i].count == 0)
                    {
                        itemEntrys[i].durability = durability >= 0 ? durability : maxDurability;
                        itemEntrys[i].maxDurability = maxDurability;
                    }
                    // 150 is the stack limit; the else branch fills the stack to exactly 150 and
                    // carries the remainder on.
                    if (itemEntrys[i].count + count <= 150)
                    {
                        itemEntrys[i].count += count;
                        itemCountList[id] += count;
                        itemIncrease += count;
                        count = 0;
                    }
                    else
                    {
                        int remainCount = 150 - itemEntrys[i].count;
                        itemEntrys[i].count += remainCount;
                        itemCountList[id] += remainCount;
                        count -= remainCount;
                        itemIncrease += remainCount;
                    }
                    if (count <= 0)
                    {
                        return itemIncrease;
                    }
                }
            }
        }
        // This second phase runs only if a free slot was seen. It creates a new entry for each
        // slot instead of reusing the shared empty one.
        if (emptyIndex >= 0)
        {
            while (count > 0)
            {
                ItemPackageEntry newItemEntry = new ItemPackageEntry();
                newItemEntry.id = id;
                // Each new stack takes at most 150 units, or exactly 1 for non-stacking items.
                // Example: 320 stackable units make stacks of 150, 150 and 20 if three free slots
                // exist.
                int countToAdd = count <= 150 ? count : 150;
                if (!overlap && countToAdd > 0)
                {
                    countToAdd = 1;
                }
                newItemEntry.count = countToAdd;
                if (maxDurability > 0)
                {
                    newItemEntry.durability = durability >= 0 ? durability : maxDurability;
                    newItemEntry.maxDurability = maxDurability;
                }

                itemCountList[id] += countToAdd;

                itemEntrys[emptyIndex] = newItemEntry;
                count -= countToAdd;
                itemIncrease += countToAdd;
                // Looks for the next free slot after the one just filled, since slots before it
                // were already checked. If none remains, the rest of count is not added.
                int startIndex = emptyIndex + 1;
                emptyIndex = -1;
                for (int i = startIndex; i < currentCapacity; i++)
                {
                    if (itemEntrys[i] == null || itemEntrys[i].id < 0)
                    {
                        if (emptyIndex == -1)
                        {
                            emptyIndex = i;
                            break;
                        }
                    }
                }
                if (emptyIndex < 0)
                {
                    return itemIncrease;
                }
            }
        }
        return itemIncrease;
    }

    /// <summary>
    /// Changes only the total for this id and leaves slot counts as they are; nothing happens when
    /// itemCountList is null.
    /// </summary>
    public void AddItemCount(int itemID, int count)
    {
        if (itemCountList != null)
        {
            itemCountList[itemID] += count;
        }
    }

    /// <summary>
    /// Refills the slot at UIPlayingItemButtonEvent.currentIndex in the world's player package to
    /// full durability and adds one to its count. It then redraws the shortcut bar and, if the
    /// package window is open, the tool tab. Only the slot's count changes; itemCountList is left
    /// as it is.
    /// </summary>
    public void AddItemDurability()
    {
        ItemPackageEntry entry = MonoInstance<World>.instance.itemPackage.GetItemPackageEntry(UIPlayingItemButtonEvent.currentIndex);
        entry.durability = entry.maxDurability;
        entry.count += 1;
        NewUIPlaying._instance.RefreshShortPackage();

        //背包里需要刷新一次
        if (MonoInstance<GameSceneController>.instance.uiPackage.gameObject.activeSelf)
        {
            MonoInstance<GameSceneController>.instance.newUITabTool.RefreshPackage();
        }
    }

    /// <summary>
    /// Returns the first slot from 6 up that holds id, or -1. It scans the whole array rather than
    /// stopping at currentCapacity, and every slot must be non-null.
    /// </summary>
    public int AddItemIndex(int id)
    {
        for (int i = SHORT_BAR_COUNT; i < itemEntrys.Length; i++)
        {
            if (itemEntrys[i].id == id)
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// Adds to the selected slot's count: 1 when UIPurchaseComfirmation.buyModel is 0. Otherwise it
    /// adds 10 when forPriceByid gives 1, 2 or 3, and nothing for other price types. Only the
    /// slot's count changes, not itemCountList. The four tabs are refreshed if the package window
    /// is open, and the shortcut bar always is.
    /// </summary>
    public void AddItemNumber()
    {
        ItemPackageEntry entry = MonoInstance<World>.instance.itemPackage.GetItemPackageEntry(UIPlayingItemButtonEvent.currentIndex);
        int priceType;
        priceType = MonoInstance<UIItemIconFactory>.instance.forPriceByid(entry.id);
        if (UIPurchaseComfirmation.buyModel == 0)
        {
            entry.count += 1;
        }
        else if (priceType == 1)
        {
            entry.count += 10;
        }
        else if (priceType == 2)
        {
            entry.count += 10;
        }
        else if (priceType == 3)
        {
            entry.count += 10;
        }
        if (MonoInstance<GameSceneController>.instance.uiPackage.gameObject.activeSelf)
        {
            MonoInstance<GameSceneController>.instance.newUITabFlower.RefreshPackage();
            MonoInstance<GameSceneController>.instance.newUITabFood.RefreshPackage();
            MonoInstance<GameSceneController>.instance.newUITabFurniture.RefreshPackage();
            MonoInstance<GameSceneController>.instance.newUITabItems.RefreshPackage();
        }
        NewUIPlaying._instance.RefreshShortPackage();
    }
    /// <summary>
    /// Returns how many of the items would not fit into the package.
    /// </summary>
    public int CheckPackageCapacityForAddItem(int id, int count)
    {
        if (count <= 0) return count;
        Item item = Item.GetItem(id);
        bool overlap = item == null || item.canOverlap;

        int emptyIndex = -1;
        for (int i = SHORT_BAR_COUNT; i < currentCapacity; i++)
        {
            if (itemEntrys[i] == null || itemEntrys[i].id < 0)
            {
                if (emptyIndex == -1)
                {
                    emptyIndex = i;
                }
            }
            if (itemEntrys[i] != null && itemEntrys[i].id == id)
            {
                if (overlap)
                {
                    // Existing stacks absorb up to 150 minus their current count, as in AddItem.
                    if (itemEntrys[i].count + count <= 150)
                    {
                        count = 0;
                    }
                    else
                    {
                        int remainCount = 150 - itemEntrys[i].count;
                        count -= remainCount;
                    }
                    if (count <= 0)
                    {
                        return count;
                    }
                }
            }
        }
        // With no free slot anywhere, whatever the stacks could not take is the overflow.
        if (emptyIndex < 0) return count;
        while (count > 0)
        {
            int countToAdd = count <= 150 ? count : 150;
            if (!overlap && countToAdd > 0)
            {
                countToAdd = 1;
            }
            count -= countToAdd;
            int startIndex = emptyIndex + 1;
            emptyIndex = -1;
            for (int i = startIndex; i < currentCapacity; i++)
            {
                if (itemEntrys[i] == null || itemEntrys[i].id < 0)
                {
                    if (emptyIndex == -1)
                    {
                        emptyIndex = i;
                        break;
                    }
                }
            }
            if (emptyIndex < 0)
            {
                return count;
            }
        }
        return count;
    }

    /// <summary>
    /// Empties every usable slot, shortcut bar included, but keeps itemCountList;
    /// RemoveAllItemCount clears the totals separately.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < currentCapacity; i++)
        {
            if (itemEntrys[i] != null && itemEntrys[i].id >= 0)
            {
                itemEntrys[i] = ItemPackageEntry.emptyPackageEntry;
            }
        }
    }

    /// <summary>
    /// Empties the slot at index when it lies within currentCapacity and holds an item; the totals
    /// in itemCountList are kept.
    /// </summary>
    public void ClearItemForId(int index)
    {
        if (index >= 0 && index < currentCapacity)
        {
            if (itemEntrys[index] != null && itemEntrys[index].id >= 0)
            {
                itemEntrys[index] = ItemPackageEntry.emptyPackageEntry;
            }
        }
    }

    /// <summary>
    /// Each usable slot that holds an item is dropped as a falling object at obleTro_Man's
    /// position, keeping its count and durability. Then the total for that id is set to zero and
    /// the slot is emptied. Afterwards the held item is cleared and the shortcut bar is redrawn.
    /// </summary>
    public void DropoutAllItems()
    {
        for (int i = 0; i < currentCapacity; i++)
        {
            if (itemEntrys[i] != null && itemEntrys[i].id >= 0)
            {
                MonoInstance<FallObjectController>.instance.DropoutItem(MonoInstance<World>.instance.obleTro_Man.pos, itemEntrys[i].id, itemEntrys[i].count, itemEntrys[i].durability);
                itemCountList[itemEntrys[i].id] = 0;
                itemEntrys[i] = ItemPackageEntry.emptyPackageEntry;
            }
        }
        MonoInstance<World>.instance.handHolder.SetHoldItem(ItemPackageEntry.emptyPackageEntry, false);
        MonoInstance<GameSceneController>.instance.uiPlaying.RefreshShortPackage();
    }

    /// <summary>
    /// Adds one usable slot while capacity is below 55. It then passes the capacity to
    /// Platform.FlurryInventorySlot and rebuilds the item tab's slots; both calls run even when the
    /// cap stopped the increase.
    /// </summary>
    public void Expand()
    {
        if (currentCapacity < 55)
        {
            currentCapacity++;
        }

        Platform.FlurryInventorySlot(currentCapacity);
        MonoInstance<GameSceneController>.instance.uiTabItems.InstanceNewItems();
    }

    /// <summary>
    /// Looks up the money type at index currentCapacity while that is below 56; otherwise it uses
    /// index expandPrice.Length - 1.
    /// </summary>
    public MoneyType GetExpandMoneyType()
    {
        if (currentCapacity < 56)
        {
            return expandMoneyType[currentCapacity];
        }
        return expandMoneyType[expandPrice.Length - 1];
    }

    /// <summary>
    /// Same indexing as GetExpandMoneyType, applied to expandPrice.
    /// </summary>
    public int GetExpandPrice()
    {
        if (currentCapacity < 56)
        {
            return expandPrice[currentCapacity];
        }
        return expandPrice[expandPrice.Length - 1];
    }

    /// <summary>
    /// Reads the stored total rather than summing slot counts.
    /// </summary>
    public int GetItemCount(int id)
    {
        return itemCountList[id];
    }
    /// <summary>
    /// Gets the item package entry. from the packageEntris with index;
    /// </summary>
    /// <returns>The item package entry.</returns>
    /// <param name="index">Index.</param>
    public ItemPackageEntry GetItemPackageEntry(int index)
    {
        if (index >= 0 && index < currentCapacity)
        {
            return itemEntrys[index];
        }
        return null;
    }

    /// <summary>
    /// Compares count with the stored total, not with slot counts.
    /// </summary>
    public bool IsItemEnough(int id, int count)
    {
        return itemCountList[id] >= count;
    }

    /// <summary>
    /// Lowers the total for itemID only when it holds at least count, then trims slot stacks to
    /// match through RefreshItem; otherwise nothing changes.
    /// </summary>
    public void ReduceItemCount(int itemID, int count)
    {
        if (itemCountList != null)
        {
            if (itemCountList[itemID] >= count)
            {
                itemCountList[itemID] -= count;
                RefreshItem(itemID);
            }
        }
    }

    /// <summary>
    /// Brings slot counts into line with a total that has shrunk. Walking slots from 6 up, each
    /// stack of id keeps at most what remains of the total. Example: a total of 140 with stacks of
    /// 150 and 50 leaves 140 and 0, and the emptied slot keeps its id. Slots below 6 are not
    /// scanned.
    /// </summary>
    public void RefreshItem(int id)
    {
        int count = itemCountList[id];
        for (int i = SHORT_BAR_COUNT; i < itemEntrys.Length; i++)
        {
            if (itemEntrys[i].id != -1 && itemEntrys[i].id == id)
            {
                itemEntrys[i].count = Mathf.Min(itemEntrys[i].count, count);
                count -= itemEntrys[i].count;
            }
        }
    }

    /// <summary>
    /// Zeroes every total for each id without touching the slots.
    /// </summary>
    public void RemoveAllItemCount()
    {
        System.Array.Clear(itemCountList, 0, itemCountList.Length);
    }

    /// <summary>
    /// Removes the smaller of the entry's count and count from this entry, and returns that amount.
    /// An entry left at 0 or below is passed to handHolder.HandleRemoveItem. Otherwise a tool or
    /// armor stack gets full durability back, so with 3 worn tools and a count of 1 the remaining 2
    /// start fresh. A null entry removes nothing.
    /// </summary>
    public int RemoveItem(ItemPackageEntry itemEntry, int count)
    {
        if (itemEntry == null)
        {
            return 0;
        }
        int removeNumber = Mathf.Min(itemEntry.count, count);
        itemCountList[itemEntry.id] -= removeNumber;
        itemEntry.count -= removeNumber;
        if (itemEntry.count <= 0)
        {
            MonoInstance<World>.instance.handHolder.HandleRemoveItem(itemEntry);
            return removeNumber;
        }
        else
        {
            ItemCommonProperty Property = Item.GetItemProperty(itemEntry.id);
            if (Property != null)
            {
                if (Property.itemType == ItemType.ToolWeapons || Property.itemType == ItemType.Armor)
                {
                    itemEntry.durability = (Property as ItemToolProperty).durability;
                }
            }
            return removeNumber;
        }
    }

    /// <summary>
    /// Takes count units of id from slots in order from 0, shortcut bar included, and stops once
    /// count is used up; units not found are ignored. A slot emptied to 0 keeps its id, but the
    /// inner RemoveItem then takes min(0, count) and removes nothing from it.
    /// </summary>
    public void RemoveItem(int id, int count)
    {
        for (int i = 0; i < currentCapacity; i++)
        {
            if (itemEntrys[i] != null && itemEntrys[i].id == id)
            {
                count -= RemoveItem(itemEntrys[i], count);
                if (count <= 0)
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Lowers the total for itemID, clamped at 0, without touching slots; unlike ReduceItemCount it
    /// applies even when the total is smaller than count.
    /// </summary>
    public void RemoveItemCount(int itemID, int count)
    {
        if (itemCountList != null)
        {
            itemCountList[itemID] -= count;

            if (itemCountList[itemID] < 0)
            {
                itemCountList[itemID] = 0;
            }
        }
    }

    /// <summary>
    /// Stores entry at index and, by default, adds its count to the total for that id. Pass false
    /// when that count is already in itemCountList, or it is counted twice. Null entries and
    /// entries with a negative id never change totals.
    /// </summary>
    public void SetItemEntry(int index, ItemPackageEntry entry, bool resetItemCount = true)
    {
        itemEntrys[index] = entry;
        if (resetItemCount && entry != null && entry.id >= 0)
        {
            itemCountList[entry.id] += entry.count;
        }
    }
    /// <summary>
      /// 将空格往后移动，将不为空的物品像前移动；
      /// </summary>
    public void SortPackage()
    {

        // Two positions move forward together: i finds each free slot from 6 up, and
        // nextCheckIndex marks where the search for the next item resumes, so items keep their
        // order. Example: free slot 6, item A at 7, free slot 8 and item B at 9 give A at 6 and B
        // at 7, with 8 and 9 set to the shared empty entry.
        int nextCheckIndex = 0;
        // The last slot is never a target, because nothing after it could move in.
        for (int i = SHORT_BAR_COUNT; i < currentCapacity - 1; i++)
        {
            if (itemEntrys[i] == null || itemEntrys[i].id < 0)
            {
                if (nextCheckIndex < i + 1)
                {
                    nextCheckIndex = i + 1;
                }
                bool endFor = true;
                for (int j = nextCheckIndex; j < currentCapacity; j++)
                {
                    if (itemEntrys[j] != null && itemEntrys[j].id >= 0)
                    {
                        nextCheckIndex = j + 1;

                        itemEntrys[i] = itemEntrys[j];
                        itemEntrys[j] = ItemPackageEntry.emptyPackageEntry;
                        endFor = false;
                        break;
                    }
                }
                // No item is left past i, so every remaining slot is already free.
                if (endFor)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Puts the entry at index2 into shortcut slot index1 as the same object, so changes through
    /// either slot show in both. Shortcut slots that already hold that object, compared by
    /// reference, are cleared first, so one entry sits in at most one shortcut slot. Nothing is
    /// placed when the entry's id is 0 or less. index1 must be below 6, and both indexes below
    /// currentCapacity.
    /// </summary>
    public void SwitchItem(int index1, int index2)
    {
        if (index1 < currentCapacity && index1 < SHORT_BAR_COUNT && index2 < currentCapacity)
        {
            for (int i = 0; i < SHORT_BAR_COUNT; i++)
            {
                if (itemEntrys[i] == itemEntrys[index2])
                {
                    itemEntrys[i] = ItemPackageEntry.emptyPackageEntry;
                
                }
            }
            if (itemEntrys[index2].id > 0)
            {
                itemEntrys[index1] = itemEntrys[index2];
            }
        }
    }
}
/// <summary>
/// One slot's stack: item id, unit count, current and full durability, and a price. A negative id
/// marks an empty slot.
/// </summary>
public class ItemPackageEntry
{
    public int id;
    public int count;
    public int durability;
    public int maxDurability;
    public int Price;
    public ItemPackageEntry()
    {
    }
    /// <summary>
    /// A common item package entry who can be overlaped.
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="count">Count.</param>
    public ItemPackageEntry(int id, int count)
    {
        this.id = id;
        this.count = count;
    }
    /// <summary>
    /// A tool item package entry who can't be overlaped.
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="durability">Durability.</param>
    public ItemPackageEntry(int id, int count, int durability) : this(id, count)
    {

        this.durability = durability;
    }
    public ItemPackageEntry(int id, int count, int durability, int price) : this(id, count, durability)
    {
        this.Price = price;
    }
    /// <summary>
    /// A single shared instance whose fields are all -1 except maxDurability, which is 0. The
    /// package puts it in every empty slot, so writing to its fields through any slot changes them
    /// for all empty slots.
    /// </summary>
    public static readonly ItemPackageEntry emptyPackageEntry = new ItemPackageEntry(-1, -1, -1, -1);
    /// <summary>
    /// Copies id, count and both durability values from other; Price is not copied.
    /// </summary>
    public void Clone(ItemPackageEntry other)
    {
        this.id = other.id;
        this.count = other.count;
        this.durability = other.durability;
        this.maxDurability = other.maxDurability;
    }
    /// <summary>
    /// Lowers durability by one, never below 0.
    /// </summary>
    public void ReduceDurability()
    {
        this.durability = Mathf.Max(this.durability - 1, 0);
    }
}
/// <summary>
/// Pairs a stat index with how full its bar should be, computed as the given value divided by the
/// maximum for that index.
/// </summary>
public struct ItemSpecific
{
    /// <summary>
    /// Maximum value for each stat index, used as the divisor.
    /// </summary>
    static float[] maxSpecific;
    static ItemSpecific()
    {
        maxSpecific = new float[] { 20, 20, 15, 15, 15, 15, 15 };
    }
    public int specificID;
    public float fillAmount;

    /// <summary>
    /// Example: index 0 with specific 10 gives 10 / 20 = 0.5, and index 5 with 30 gives 2, so
    /// values above the maximum are not clamped. Indexes outside 0 to 6 get 0.
    /// </summary>
    public ItemSpecific(int id, float specific)
    {
        specificID = id;
        if (id >= 0 && id < maxSpecific.Length)
        {
            fillAmount = specific / maxSpecific[id];
        }
        else
        {
            fillAmount = 0;
        }
    }
}
/// <summary>
/// Scene component holding item textures with their ids and an atlas reference; no logic runs here.
/// </summary>
public class ItemTexturePacker : MonoBehaviour
{
    public ItemTextureUnion[] textureArrayList;
    public AtlasTexture atlas;
}
/// <summary>
/// Serializable, so Unity can show and store each id and texture pair in the inspector.
/// </summary>
[System.Serializable]
public class ItemTextureUnion
{
    public int id;
    public Texture2D texture;
}
/// <summary>
/// Converter whose queue of compound bundles advances with ticks while fuel burns. It holds at most
/// activedQueueCount bundles, one per compound, and more queue slots can be bought up to 11.
/// </summary>
public class ItemTimedConverter : ItemConverter
{
    public enum ConverterProcessingType
    {
        Start,
        Stationary,
        End,
    }
    /// <summary>
    /// Hard limit on queue slots and also the length of both price tables.
    /// </summary>
    private const int MAX_QUEUE_COUNT = 11;
    /// <summary>
    /// Queue slots currently usable; starts at 1 and grows through AddActivedQueueCount.
    /// </summary>
    private int activedQueueCount = 1;
    /// <summary>
    /// Burning state as of the last Start or End report from UpdateTick, used so each transition is
    /// reported only once.
    /// </summary>
    private bool isLastUpdateBurning;
    private List<CompoundBundle> compoundBundleQueue = new List<CompoundBundle>();
    /// <summary>
    /// Shared by all converters and filled by the first constructor that runs.
    /// </summary>
    private static int[] expandPrice;
    private static MoneyType[] expandMoneyType;
    /// <summary>
    /// Block position of the converter; a negative y counts as no converter placed.
    /// </summary>
    private Vector3i pos;
    /// <summary>
    /// Id of the fuel item waiting to burn, or -1 when none. energyCount is how many units of it
    /// remain, and leftEnergy is the ticks left in the unit now burning.
    /// </summary>
    public int energyItemId = -1;
    public int energyCount;
    public int leftEnergy;

    public ItemTimedConverter(ItemPackage _itemPackage) : base(_itemPackage)
    {
        this.activedQueueCount = 1;
        this.compoundBundleQueue = new List<CompoundBundle>();
        this.energyItemId = -1;

        this.activedQueueCount = 1;
        this.compoundBundleQueue = new List<CompoundBundle>();
        this.energyItemId = -1;

        activedQueueCount = 1;
        // Prices grow with the square of the slot index as 4 * i * i, so going from 1 to 2 slots
        // costs 4 and from 10 to 11 costs 400.
        if (expandPrice == null)
        {
            expandPrice = new int[MAX_QUEUE_COUNT];
            for (int i = 0; i < MAX_QUEUE_COUNT; i++)
            {


                expandPrice[i] = i * i * 4;
            }
        }

        if (expandMoneyType == null)
        {
            expandMoneyType = new MoneyType[MAX_QUEUE_COUNT];
            for (int i = 0; i < MAX_QUEUE_COUNT; i++)
            {
                // The money type alternates by slot index through i & 1, taking enum values 0 and
                // 1.
                expandMoneyType[i] = (MoneyType)(i & 1);
            }
        }
    }
    /// <summary>
    /// Adds the actived queue count.
    /// </summary>
    /// <returns><c>true</c>, if actived queue count was added, <c>false</c> otherwise.</returns>
    public bool AddActivedQueueCount()
    {
        if (activedQueueCount < MAX_QUEUE_COUNT)
        {
            activedQueueCount++;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds the and use compound.  合成新物理，并使用原料；
    /// </summary>
    /// <returns><c>true</c>, if and use compound was added, <c>false</c> otherwise.</returns>
    /// <param name="c">C.</param>
    public bool AddAndUseCompound(Compound c)
    {
        if (AddCompound(c))
        {
            UseMaterials(c);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds the compound.
    /// </summary>
    /// <returns><c>true</c>, if compound was added, <c>false</c> otherwise.</returns>
    /// <param name="c">C.</param>
    public bool AddCompound(Compound c)
    {
        if (IsCompoundOk(c))
        {
            for (int i = 0; i < compoundBundleQueue.Count; i++)
            {
                CompoundBundle entry = compoundBundleQueue[i];
                if (entry.compound == c)
                {
                    if (entry.count < CompoundBundle.MAX_BUNDLE_COUNT)
                    {
                        // CompoundBundle is a reference type, so this raises the count of the
                        // queued bundle itself.
                        entry.count++;
                        return true;
                    }
                    return false;
                }
            }
            if (compoundBundleQueue.Count < this.activedQueueCount)
            {
                // A new bundle starts with one unit, none finished and no progress.
                CompoundBundle cbNew = new CompoundBundle(c);
                cbNew.count++;
                cbNew.finished = 0;
                cbNew.percentage = 0;
                compoundBundleQueue.Add(cbNew);
                return true;
            }

        }
        return false;
    }

    /// <summary>
    /// Adds the compound bundle.
    /// </summary>
    /// <returns><c>true</c>, if compound bundle was added, <c>false</c> otherwise.</returns>
    /// <param name="cBundle">C bundle.</param>
    public bool AddCompoundBundle(CompoundBundle cBundle)
    {
        if (this.compoundBundleQueue.Count < this.activedQueueCount)
        {
            this.compoundBundleQueue.Add(cBundle);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Claims the and remove compound.
    /// </summary>
    /// <returns><c>true</c>, if and remove compound was claimed, <c>false</c> otherwise.</returns>
    /// <param name="index">Index.</param>
    public bool ClaimAndRemoveCompound(int index)
    {
        if (index >= compoundBundleQueue.Count)
        {
            return false;
        }

        CompoundBundle entry = compoundBundleQueue[index];
        // Nothing has finished yet, so there is nothing to claim.
        if (entry.finished == 0)
        {
            return false;
        }

        int claimCount = 0;
        for (int i = 0; i < entry.finished; i++)
        {
            if (!ClaimResult(entry.compound))
            {
                break;
            }
            claimCount++;
        }

        if (claimCount == 0)
        {
            MonoInstance<GameSceneController>.instance.uiMessage.ShowErrorMessage(GlobalStringManager.dict["error_package_full"]);
        }
        // Mathf.Max keeps count from going below 0.
        entry.count = Mathf.Max(0, entry.count - claimCount);
        entry.finished -= claimCount;
        if (entry.count == 0)
        {
            compoundBundleQueue.RemoveAt(index);
        }
        return true;
    }

    /// <summary>
    /// Clear this instance.
    /// </summary>
    public void Clear()
    {
        this.compoundBundleQueue.Clear();
        this.leftEnergy = 0;
        this.energyItemId = -1;
        this.energyCount = 0;
        this.isLastUpdateBurning = false;
    }
    /// <summary>
    /// Gets the actived queue count.
    /// </summary>
    /// <returns>The actived queue count.</returns>
    public int GetActivedQueueCount()
    {
        return activedQueueCount;
    }
    /// <summary>
    /// Gets the current compounds.
    /// </summary>
    /// <returns>The current compounds.</returns>
    public List<CompoundBundle> GetCurrentCompounds()
    {
        return compoundBundleQueue;
    }

    public MoneyType GetExpandMoneyType()
    {
        if (activedQueueCount < MAX_QUEUE_COUNT)
        {
            return expandMoneyType[activedQueueCount];
        }
        return MoneyType.Coin;
    }

    public int GetExpandPrice()
    {
        if (activedQueueCount < MAX_QUEUE_COUNT)
        {
            return expandPrice[activedQueueCount];
        }
        return 0;
    }

    public int GetMaxQueueCount()
    {
        return MAX_QUEUE_COUNT;
    }

    public Vector3i GetPosition()
    {
        return pos;
    }

    /// <summary>
    /// True when the stored position has a y of 0 or more.
    /// </summary>
    public bool IsConverterExist()
    {
        return pos.y >= 0;
    }

    public bool IsFuelBurning()
    {
        return leftEnergy > 0;
    }

    public void SetPosition(Vector3i vec)
    {
        this.pos = vec;
    }

    /// <summary>
    /// Advances the queue by passedTicks and reports whether burning began, stopped or neither. In
    /// each tick, every bundle with unfinished units uses one energy unit and gains one progress
    /// point. When leftEnergy runs out, one fuel item is taken from energyCount and its fuelEnergy
    /// refills leftEnergy. Example: two busy bundles over 5 ticks with ample fuel use 10 energy and
    /// add 5 points to each.
    /// </summary>
    public ConverterProcessingType UpdateTick(int passedTicks)
    {
        // With no energy left and no fuel in stock, nothing changes and Stationary is returned.
        if (leftEnergy > 0 || energyCount > 0)
        {
            if (passedTicks > 0)
            {
                NewUIConverter uiConverter = MonoInstance<GameSceneController>.instance.uiConverter;
                bool isFuelChanged = false;
                bool queueFinishChanged = false;
                bool percentageChanged = false;
                int isProcessing = 0;
                for (int i = 0; i < passedTicks; i++)
                {
                    for (int j = 0; j < compoundBundleQueue.Count; j++)
                    {

                        if (compoundBundleQueue[j].count > compoundBundleQueue[j].finished)
                        {
                            // The next fuel unit is loaded on demand inside the bundle loop, so a
                            // single tick can span two fuel units.
                            if (leftEnergy <= 0)
                            {
                                if (energyCount <= 0)
                                {
                                    // Out of fuel, so the remaining bundles make no progress this
                                    // tick.
                                    break;
                                }
                                energyCount--;
                                leftEnergy = Item.GetItemProperty(energyItemId).fuelEnergy;
                                if (energyCount <= 0)
                                {
                                    // The last unit of the fuel stack was taken, so the fuel slot
                                    // is marked empty.
                                    energyItemId = -1;
                                }
                                isFuelChanged = true;
                            }
                            isProcessing++;
                            leftEnergy--;
                            compoundBundleQueue[j].percentage++;
                            percentageChanged = true;
                            // 10 progress points finish one unit, and progress starts over.
                            if (compoundBundleQueue[j].percentage >= 10)
                            {
                                compoundBundleQueue[j].percentage = 0;
                                compoundBundleQueue[j].finished++;
                                queueFinishChanged = true;
                            }

                        }
                    }
                    // Skips the remaining ticks once all energy and fuel are gone.
                    if (leftEnergy <= 0 && energyCount <= 0)
                    {
                        break;
                    }
                }

                // When no bundle had work, fuel still burns down, but only by one per call
                // regardless of passedTicks.
                if (isProcessing == 0 && leftEnergy > 0)
                {
                    leftEnergy--;
                }
                // In the tutorial, a finished unit is reported to TutorialManager.
                if (queueFinishChanged && MonoInstance<World>.instance.isTutorial)
                {
                    MonoInstance<TutorialManager>.instance.IsConverterFinished = true;
                }
                // Redraws the converter window only when it is open on this converter, and only
                // the parts that changed.
                if (uiConverter.gameObject.active && uiConverter.itemConverter == this)
                {

                    if (isFuelChanged)
                    {
                        uiConverter.RefreshFuel();
                    }

                    if (queueFinishChanged)
                    {
                        uiConverter.RefreshQueue(GetCurrentCompounds());
                    }

                    if (percentageChanged)
                    {
                        uiConverter.RefreshQueuePercentage(GetCurrentCompounds());
                    }
                }
                // Start is returned on the call where energy remains after a period of not
                // burning, and End on the call where it runs out; otherwise the result is
                // Stationary.
                if (!isLastUpdateBurning && leftEnergy > 0)
                {
                    isLastUpdateBurning = true;
                    return ConverterProcessingType.Start;
                }
                else if (isLastUpdateBurning && leftEnergy <= 0)
                {
                    isLastUpdateBurning = false;
                    return ConverterProcessingType.End;
                }
            }

        }
        return ConverterProcessingType.Stationary;
    }
    
}
/// <summary>
/// 工具道具的属性；
/// </summary>
public class ItemToolProperty : ItemCommonProperty
{
    /// <summary>
    /// Durability for each ItemMaterial value, set through SetDurability. It must be set before
    /// durability is read, or indexing the null array throws.
    /// </summary>
    static int[] durabilityList;
    /// <summary>
    /// Computed on each read from the material, so every tool of one material shares the value set
    /// by SetDurability.
    /// </summary>
    public int durability => durabilityList[(int)itemMaterial];
    public ItemMaterial itemMaterial;
    public ToolType toolType;
    public float damage;
    public int defense;

    /// <summary>
    /// Tools and armor pass false and 0 to the base constructor. damage arrives as an int and is
    /// stored as a float.
    /// </summary>
    public ItemToolProperty(ItemType itemType, ToolType toolType, ItemMaterial itemMaterial, int damage = 0, int defense = 0) : base(itemType, false, 0)
    {
        this.toolType = toolType;
        this.itemMaterial = itemMaterial;
        this.damage = damage;
        this.defense = defense;
    }

    /// <summary>
    /// Builds the description's stat list. Saw, pickaxe and Reversed tools get a speed entry from
    /// BlockRemover.GetMaterialSpeedUp. A damage entry is added when damage is above 0, and a
    /// defense entry when defense is above 0; ItemSpecific turns each into a fill ratio. Returns
    /// this so calls can be chained.
    /// </summary>
    public override ItemCommonProperty SetDescription(ItemDescription description)
    {
        this.description = description;
        List<ItemSpecific> miningSpecificList = new List<ItemSpecific>();
        // Relies on ToolType order: only values up to Pickaxe are considered, and any of them
        // other than the three in the switch adds no speed entry.
        if (toolType <= ToolType.Pickaxe)
        {
            int index = -1;
            switch (toolType)
            {
                case ToolType.Saw:
                    index = 2;
                    break;
                case ToolType.Pickaxe:
                    index = 4;
                    break;
                case ToolType.Reversed:
                    index = 3;
                    break;
            }
            if (index >= 0)
            {
                miningSpecificList.Add(new ItemSpecific(index, BlockRemover.GetMaterialSpeedUp(itemMaterial)));
            }
        }
        if (damage > 0)
        {
            miningSpecificList.Add(new ItemSpecific(5, damage));
        }
        if (defense > 0)
        {
            miningSpecificList.Add(new ItemSpecific(0, defense));
        }
        description.specific = miningSpecificList;
        return this;
    }

    /// <summary>
    /// Replaces the shared table for every ItemToolProperty by storing the given array reference.
    /// </summary>
    public static void SetDurability(int[] materialDurability)
    {
        durabilityList = materialDurability;
    }
}
/// <summary>
/// 摇杆组件；
/// </summary>
public class JoyStick : MonoBehaviour
{
    /// <summary>
    /// Camera that renders the joystick, used to find its center on screen.
    /// </summary>
    public Camera uiCamera;
    public Transform directionTr;
    public UISprite anchorSprite;
    public UIPanel uiJoyStick;

    /// <summary>
    /// Offset of the touch from the joystick center in screen pixels; it is passed to MapCon while
    /// the map is shown.
    /// </summary>
    public Vector2 position;
    public int currentTouchID;
    public bool isInActiveState;

    private Vector2 centerPosition;
    public GameObject Map;

    /// <summary>
    /// On press, it measures the touch from the joystick's screen center, shows the anchor sprite,
    /// remembers the touch id and turns the direction arrow. On release, it hides the sprite and
    /// sends a zero move to the map if the map is open.
    /// </summary>
    private void ButtonPress(GameObject go, bool isPressed)
    {
        if (isPressed && UICamera.currentTouch != null)
        {
            Vector3 pos = uiCamera.WorldToScreenPoint(this.transform.position);
            // A screen point with negative z is negated as a whole before its x and y are used.
            if (pos.z < 0)
            {
                pos *= -1;
            }
            centerPosition = new Vector2(pos.x, pos.y);

            position = UICamera.currentTouch.pos - centerPosition;
            if (Map.activeSelf)
            {
                MapCon._instance.GetMove(position);
            }

            isInActiveState = true;
            anchorSprite.enabled = true;
            currentTouchID = UICamera.currentTouchID;
            SetDirection();
        }
        else if (!isPressed)
        {
            isInActiveState = false;
            anchorSprite.enabled = false;
            if (Map.activeSelf)
            {
                MapCon._instance.GetMove(Vector2.zero);
            }
        }
    }

    /// <summary>
    /// Updates the offset on every drag. If no press set things up first, it finds the center and
    /// sets the active state itself.
    /// </summary>
    private void Drag(GameObject go, Vector2 delta)
    {
        if (UICamera.currentTouch != null)
        {
            if (!isInActiveState)
            {
                Vector3 pos = uiCamera.WorldToScreenPoint(this.transform.position);
                if (pos.z < 0)
                {
                    pos *= -1;
                }
                centerPosition = new Vector2(pos.x, pos.y);
                isInActiveState = true;
                anchorSprite.enabled = true;
            }
            position = UICamera.currentTouch.pos - centerPosition;
            currentTouchID = UICamera.currentTouchID;
            SetDirection();
            if (Map.activeSelf)
            {
                MapCon._instance.GetMove(position);
            }

        }
    }

    /// <summary>
    /// Deactivates the joystick's panel and resets the press state.
    /// </summary>
    public void Hide()
    {
        NGUITools.SetActive(uiJoyStick.gameObject, false);
        isInActiveState = false;
        anchorSprite.enabled = false;
    }

    /// <summary>
    /// Vector2.Angle gives 0 to 180 degrees without a sign, so the angle is negated for touches
    /// right of center. Example: an offset of (1, 0) gives 90, which becomes -90 and turns the
    /// arrow 90 degrees clockwise; (0, 1) gives 0.
    /// </summary>
    private void SetDirection()
    {
        float angle = Vector2.Angle(position.normalized, Vector2.up);
        if (position.x > 0)
        {
            angle = -angle;
        }
        directionTr.localRotation = Quaternion.Euler(0, 0, angle);
    }

    /// <summary>
    /// Activates the panel in the released state and rebuilds its draw calls.
    /// </summary>
    public void Show()
    {
        NGUITools.SetActive(uiJoyStick.gameObject, true);
        isInActiveState = false;
        anchorSprite.enabled = false;
        uiJoyStick.RebuildAllDrawCalls();
    }

    /// <summary>
    /// Wires press and drag events through the UIEventListener on this object, so that component
    /// must be present there.
    /// </summary>
    private void Start()
    {
        UIEventListener uiEvent = GetComponent<UIEventListener>();
        uiEvent.onDrag = Drag;
        uiEvent.onPress = ButtonPress;
        isInActiveState = false;
        anchorSprite.enabled = false;
    }
}
/// <summary>
/// Counts kills for each animal id. Ids must lie in 0 to AnimalCreator.ANIMAL_COUNT - 1, or the
/// array access throws.
/// </summary>
public class KillCounter
{
    public int[] killCount = new int[AnimalCreator.ANIMAL_COUNT];

    public void AddKillCount(int id)
    {
        killCount[id]++;
    }

    public int GetKillCount(int id)
    {
        return this.killCount[id];
    }
}
/// <summary>
/// Gives repeatable random values for each block from the world seed, plus a running generator for
/// values that need not repeat.
/// </summary>
public class LCG
{
    /// <summary>
    /// About 1 / 2^32, so multiplying a signed int gives a float from about -0.5 to 0.5.
    /// </summary>
    private const float INV_MAX_INT = 2.328306E-10f;
    /// <summary>
    /// Multiplier and increment of the step x * a + b. int overflow wraps under C#'s default
    /// unchecked arithmetic, which keeps every result in int range.
    /// </summary>
    private const int lcg_a = 1103515245;
    private const int lcg_b = 12345;

    /// <summary>
    /// World seed;
    /// </summary>
    static int seed;
    /// <summary>
    /// Seeded once per run from the clock through System.Random, so this sequence differs between
    /// runs.
    /// </summary>
    static int updateLCG = new System.Random((int)System.DateTime.Now.Ticks).Next();
    public static int UpdateLCG
    {
        // Each read advances the shared state one step and returns it, so two reads give different
        // values.
        get
        {
            updateLCG = updateLCG * lcg_a + lcg_b;
            return updateLCG;
        }
    }
    /// <summary>
    /// Mixes the chunk and block coordinates with the seed by XOR and takes two successive steps as
    /// x and y, each scaled to about -0.5 to 0.5. The same inputs and seed always give the same
    /// point.
    /// </summary>
    public static Vector2 GenerateBlockLocalRandomPos(int chunkX, int chunkZ, int blockX, int blockZ)
    {
        int x = chunkX ^ chunkZ ^ blockX ^ blockZ ^ seed;
        x = x * lcg_a + lcg_b;
        return new Vector2(x * INV_MAX_INT, (x * lcg_a + lcg_b) * INV_MAX_INT);
    }

    /// <summary>
    /// Uses the same mix and first step as GenerateBlockLocalRandomPos, returned as a raw int that
    /// may be negative.
    /// </summary>
    public static int RandomDepth(int chunkX, int chunkZ, int blockX, int blockZ)
    {
        int x = chunkX ^ chunkZ ^ blockX ^ blockZ ^ seed;
        return x * lcg_a + lcg_b;
    }

    /// <summary>
    /// Sets the world seed used by the functions for each block; UpdateLCG does not use it.
    /// </summary>
    public static void SetSeed(int newSeed)
    {
        seed = newSeed;
    }
}
