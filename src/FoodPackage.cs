/*
 * Keeps the food inventory as an array of ItemPackageEntry slots plus itemCountList, a running
 * total per item id, and keeps the two in step as items are added, removed, dropped and compacted.
 * AddItem places items and CheckPackageCapacityForAddItem only simulates placing them, using the
 * same rule: first top up existing stacks of the same id to 150, then open new stacks in empty
 * slots, scanning from SHORT_BAR_COUNT up to currentCapacity. Most methods adjust the totals
 * incrementally rather than recounting. GetItemCount recounts from the slots outside the tutorial,
 * while IsItemEnough trusts the stored total.
 */
using UnityEngine;

public class FoodPackage {

    public const int INIT_CAPACITY = 30;
    /// <summary>
    /// Slot count used by the parameterless constructor; loops stop at currentCapacity, not at this
    /// value.
    /// </summary>
    public const int MAX_CAPACITY = 62;
    /// <summary>
    /// Length of itemCountList, so every item id passed to these methods must be below 1024 or
    /// indexing throws.
    /// </summary>
    public const int MAX_ITEM_COUNT = 1024;
    private const int MAX_OVERLAP_COUNT = 64;
    /// <summary>
    /// Slots 0 to 5 are skipped by AddItem, AddItemIndex, CheckPackageCapacityForAddItem and
    /// SortPackage, but Clear, DropoutAllItems and RemoveItem(int, int) walk from slot 0.
    /// </summary>
    public const int SHORT_BAR_COUNT = 6;

    /// <summary>
    /// Upper bound for every slot loop except AddItemIndex, which runs to the array length instead.
    /// </summary>
    public int currentCapacity;
    public ItemPackageEntry[] foodEntrys;
    /// <summary>
    /// Indexed directly by item id; it holds totals kept by the add and remove methods and is not
    /// recomputed from the slots except in GetItemCount.
    /// </summary>
    public int[] itemCountList;

    /// <summary>
    /// Both tables are indexed by currentCapacity and are never assigned in this class, so they
    /// must be filled before GetExpandMoneyType or GetExpandPrice runs.
    /// </summary>
    public static MoneyType[] expandMoneyType;
    public static int[] expandPrice;

    /// <summary>
    /// Allocates MAX_CAPACITY slots and sets every one to the empty entry before any AddItem call,
    /// because AddItem reads each slot's id.
    /// </summary>
    public FoodPackage() {
        currentCapacity = MAX_CAPACITY;
        currentCapacity = MAX_CAPACITY;
        foodEntrys = new ItemPackageEntry[MAX_CAPACITY];
        itemCountList = new int[MAX_ITEM_COUNT];
        for (int i = 0; i < MAX_CAPACITY; i++) {
            foodEntrys[i] = ItemPackageEntry.emptyPackageEntry;
        }
        // In the tutorial the package stays empty.
        if (MonoInstance<World>.instance.isTutorial) return;
        // Twelve starter items, five of each, all placed by AddItem from slot SHORT_BAR_COUNT
        // onward. An item that cannot stack takes five separate slots.
        this.AddItem(282, 5, -1);
        this.AddItem(284, 5, -1);
        this.AddItem(12, 5, -1);
        this.AddItem(322, 5, -1);
        this.AddItem(319, 5, -1);
        this.AddItem(320, 5, -1);
        this.AddItem(321, 5, -1);
        this.AddItem(346, 5, -1);
        this.AddItem(306, 5, -1);
        this.AddItem(345, 5, -1);
        this.AddItem(290, 5, -1);
        this.AddItem(316, 5, -1);
    }

    /// <summary>
    /// Sizes both the array and currentCapacity to the argument and adds no starter items.
    /// </summary>
    public FoodPackage(int capacity) {
        currentCapacity = MAX_CAPACITY;
        currentCapacity = MAX_CAPACITY;
        currentCapacity = capacity;
        foodEntrys = new ItemPackageEntry[capacity];
        itemCountList = new int[MAX_ITEM_COUNT];
        for (int i = 0; i < capacity; i++) {
            foodEntrys[i] = ItemPackageEntry.emptyPackageEntry;
        }
    }

    /// <summary>
    /// Returns how many items were actually stored, which can be less than count when the slots run
    /// out. The rest is not kept anywhere, so callers compare the result with what they asked for.
    /// </summary>
    public int AddItem(int id, int count, int durability = -1) {
        if (count <= 0) {
            return 0;
        }
        int dura = -1;
        ItemCommonProperty itemProperty = Item.GetItemProperty(id);
        // Only tools, weapons and armor carry durability. For them dura becomes the template's
        // maximum, and a durability argument of 0 or more overrides the starting value.
        if (itemProperty != null && (itemProperty.itemType == ItemType.ToolWeapons || itemProperty.itemType == ItemType.Armor)) {
            dura = (itemProperty as ItemToolProperty).durability;
        }
        Item item = Item.GetItem(id);
        // Ids with no Item record are treated as stackable.
        bool canOverPlay = (item == null || item.canOverlap) ? true : false;
        int addItemCount = 0;
        int emptyIndex = -1;
        // One pass both tops up matching stacks and remembers the first empty slot, which is used
        // later if anything is left over.
        for (int i = SHORT_BAR_COUNT; i < currentCapacity; i++) {
            if (foodEntrys[i] == null || foodEntrys[i].id < 0) {
                if (emptyIndex == -1) {
                    emptyIndex = i;
                }
            }
            if (foodEntrys[i] != null && foodEntrys[i].id == id && canOverPlay) {
                // A matching stack whose count is 0 gets its durability reset before it is
                // refilled.
                if (dura > 0 && foodEntrys[i].count == 0) {
                    foodEntrys[i].durability = ((durability >= 0) ? durability : dura);
                    foodEntrys[i].maxDurability = dura;
                }
                // Stacks hold at most 150. For example, a stack of 140 plus 25 becomes 150, and
                // the remaining 15 carry on to later matches or to empty slots.
                if (foodEntrys[i].count + count <= 150) {
                    foodEntrys[i].count += count;
                    itemCountList[id] += count;
                    addItemCount += count;
                    count = 0;
                } else {
                    int tempCount = 150 - foodEntrys[i].count;
                    foodEntrys[i].count += tempCount;
                    itemCountList[id] += tempCount;
                    count -= tempCount;
                    addItemCount += tempCount;
                }
                if (count <= 0) {
                    return addItemCount;
                }
            }
        }
        // Each pass fills one empty slot and then looks forward for the next. Adding 320 of a
        // stackable id to an empty package gives stacks of 150, 150 and 20.
        if (emptyIndex >= 0) {
            while (count > 0) {
                ItemPackageEntry itemPackageEntry = new ItemPackageEntry();
                itemPackageEntry.id = id;
                int tempCount = (count <= 150) ? count : 150;
                // An item that cannot stack puts one item in each new slot, so count n needs n
                // empty slots.
                if (!canOverPlay && tempCount > 0) {
                    tempCount = 1;
                }
                itemPackageEntry.count = tempCount;
                if (dura > 0) {
                    itemPackageEntry.durability = ((durability >= 0) ? durability : dura);
                    itemPackageEntry.maxDurability = dura;
                }
                itemCountList[id] += tempCount;
                foodEntrys[emptyIndex] = itemPackageEntry;
                count -= tempCount;
                addItemCount += tempCount;
                // The search resumes after the slot just filled. Earlier slots were either full or
                // already checked in the first pass.
                int nextEmptyIndex = emptyIndex + 1;
                emptyIndex = -1;
                for (int j = nextEmptyIndex; j < currentCapacity; j++) {
                    if (foodEntrys[j] == null || foodEntrys[j].id < 0) {
                        if (emptyIndex == -1) {
                            emptyIndex = j;
                            break;
                        }
                    }
                }
                if (emptyIndex < 0) {
                    return addItemCount;
                }
            }
        }
        return addItemCount;
    }

    /// <summary>
    /// Raises the total without clamping and without touching any slot.
    /// </summary>
    public void AddItemCount(int itemID, int count) {
        if (itemCountList != null) {
            itemCountList[itemID] += count;
        }
    }

    /// <summary>
    /// Returns the first slot at or after SHORT_BAR_COUNT holding id, or -1. It reads each slot's
    /// id without a null check.
    /// </summary>
    public int AddItemIndex(int id) {
        for (int i = SHORT_BAR_COUNT; i < foodEntrys.Length; i++) {
            if (foodEntrys[i].id == id) {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Dry run of AddItem that changes nothing. It returns 0 when everything fits, otherwise the
    /// number that would not fit; for example, 25 more of an id whose only stack holds 140, with no
    /// empty slot, returns 15. A count of 0 or less is returned unchanged.
    /// </summary>
    public int CheckPackageCapacityForAddItem(int id, int count) {
        if (count > 0) {
            Item item = Item.GetItem(id);
            bool canOverPlay = (item == null || item.canOverlap) ? true : false;
            int emptyIndex = -1;
            for (int i = SHORT_BAR_COUNT; i < currentCapacity; i++) {
                if (foodEntrys[i] == null || foodEntrys[i].id < 0) {
                    if (emptyIndex == -1) {
                        emptyIndex = i;
                    }
                }
                if (foodEntrys[i] != null && foodEntrys[i].id == id && canOverPlay) {
                    if (foodEntrys[i].count + count <= 150) {
                        count = 0;
                    } else {
                        int tempCount = 150 - foodEntrys[i].count;
                        count -= tempCount;
                    }
                    if (count <= 0) {
                        return count;
                    }
                }
            }
            if (emptyIndex < 0) {
                return count;
            }
            while (count > 0) {
                int tempCount = (count <= 150) ? count : 150;
                if (!canOverPlay && tempCount > 0) {
                    tempCount = 1;
                }
                count -= tempCount;
                int nextEmptyIndex = emptyIndex + 1;
                emptyIndex = -1;
                for (int j = nextEmptyIndex; j < currentCapacity; j++) {
                    if (foodEntrys[j] == null || foodEntrys[j].id < 0) {
                        if (emptyIndex == -1) {
                            emptyIndex = j;
                            break;
                        }
                    }
                }
                if (emptyIndex < 0) {
                    return count;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Empties every occupied slot but leaves itemCountList untouched; RemoveAllItemCount clears
    /// the totals separately.
    /// </summary>
    public void Clear() {
        for (int i = 0; i < currentCapacity; i++) {
            if (foodEntrys[i] != null && foodEntrys[i].id >= 0) {
                foodEntrys[i] = ItemPackageEntry.emptyPackageEntry;
            }
        }
    }

    /// <summary>
    /// Drops each occupied slot's stack, with its durability, at obleTro_Man's position, including
    /// the short-bar slots. It zeroes that id's total and empties the slot.
    /// </summary>
    public void DropoutAllItems() {
        for (int i = 0; i < currentCapacity; i++) {
            if (foodEntrys[i] != null && foodEntrys[i].id >= 0) {
                MonoInstance<FallObjectController>.instance.DropoutItem(MonoInstance<World>.instance.obleTro_Man.pos, foodEntrys[i].id, foodEntrys[i].count, foodEntrys[i].durability);
                itemCountList[foodEntrys[i].id] = 0;
                foodEntrys[i] = ItemPackageEntry.emptyPackageEntry;
            }
        }
        // Once everything has been dropped, the held item is cleared and the short bar redrawn, so
        // neither still shows an item that was dropped.
        MonoInstance<World>.instance.handHolder.SetHoldItem(ItemPackageEntry.emptyPackageEntry, false);
        MonoInstance<GameSceneController>.instance.uiPlaying.RefreshShortPackage();
    }

    /// <summary>
    /// Grows by one only while below 55, but the new capacity is still reported through Platform
    /// and the item tab is rebuilt either way.
    /// </summary>
    public void Expand() {
        if (currentCapacity < 55) {
            currentCapacity++;
        }
        Platform.FlurryInventorySlot(currentCapacity);
        MonoInstance<GameSceneController>.instance.uiTabItems.InstanceNewItems();
    }

    /// <summary>
    /// The price of the next slot is stored at the index equal to the current capacity. From 55 on,
    /// the fallback uses expandPrice's last index, so expandMoneyType must be at least that long.
    /// </summary>
    public MoneyType GetExpandMoneyType() {
        if (currentCapacity < 55) {
            return expandMoneyType[currentCapacity];
        }
        return expandMoneyType[expandPrice.Length - 1];
    }

    /// <summary>
    /// Reads the table directly below 56; from 56 on, it uses the last price.
    /// </summary>
    public int GetExpandPrice() {
        if (currentCapacity < 56) {
            return expandPrice[currentCapacity];
        }
        return expandPrice[expandPrice.Length - 1];
    }

    /// <summary>
    /// Outside the tutorial, it sums the stacks from the first matching slot at or after
    /// SHORT_BAR_COUNT up to currentCapacity and stores the sum. For example, stacks of 150 and 30
    /// give 180. Stacks in slots 0 to 5 are not counted. In the tutorial, or when no slot holds the
    /// id, it returns the stored total unchanged.
    /// </summary>
    public int GetItemCount(int id) {
        if (!MonoInstance<World>.instance.isTutorial) {
            int index = AddItemIndex(id);
            if (index >= 0) {
                int count = 0;
                for (int i = index; i < currentCapacity; i++) {
                    if (foodEntrys[i] != null && foodEntrys[i].id == id) {
                        count += foodEntrys[i].count;
                    }
                }
                itemCountList[id] = count;
            }
        }
        return itemCountList[id];
    }

    /// <summary>
    /// Returns null for an index outside 0 to currentCapacity - 1.
    /// </summary>
    public ItemPackageEntry GetItemPackageEntry(int index) {
        if (index >= 0 && index < currentCapacity) {
            return foodEntrys[index];
        }
        return null;
    }

    /// <summary>
    /// Compares against the stored total without recounting the slots.
    /// </summary>
    public bool IsItemEnough(int id, int count) {
        return itemCountList[id] >= count;
    }

    public void RemoveAllItemCount() {
        System.Array.Clear(itemCountList, 0, itemCountList.Length);
    }

    /// <summary>
    /// Takes at most the stack's own count; asking for 8 from a stack of 5 removes and returns 5.
    /// </summary>
    public int RemoveItem(ItemPackageEntry itemEntry, int count) {
        if (itemEntry == null) {
            return 0;
        }
        int removeCount = Mathf.Min(itemEntry.count, count);
        itemCountList[itemEntry.id] -= removeCount;
        itemEntry.count -= removeCount;
        // An emptied stack goes to handHolder.HandleRemoveItem and is otherwise left in its slot
        // with count 0.
        if (itemEntry.count <= 0) {
            MonoInstance<World>.instance.handHolder.HandleRemoveItem(itemEntry);
            return removeCount;
        }
        ItemCommonProperty itemProperty = Item.GetItemProperty(itemEntry.id);
        // A stack of tools, weapons or armor that still has items is reset to the template's full
        // durability.
        if (itemProperty != null && (itemProperty.itemType == ItemType.ToolWeapons || itemProperty.itemType == ItemType.Armor)) {
            itemEntry.durability = (itemProperty as ItemToolProperty).durability;
        }
        return removeCount;
    }

    /// <summary>
    /// Drains matching stacks in slot order, starting at slot 0, until the request is met. Asking
    /// for 200 with stacks of 150 and 80 empties the first and leaves 30 in the second.
    /// </summary>
    public void RemoveItem(int id, int count) {
        for (int i = 0; i < currentCapacity; i++) {
            if (foodEntrys[i] != null && foodEntrys[i].id == id) {
                count -= RemoveItem(foodEntrys[i], count);
                if (count <= 0) {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Lowers the total but never below 0, unlike AddItemCount, which has no limit.
    /// </summary>
    public void RemoveItemCount(int itemID, int count) {
        if (itemCountList != null) {
            itemCountList[itemID] -= count;
            if (itemCountList[itemID] < 0) {
                itemCountList[itemID] = 0;
            }
        }
    }

    /// <summary>
    /// Adds the new entry's count to its id's total; the count of whatever the slot held before is
    /// not subtracted.
    /// </summary>
    public void SetItemEntry(int index, ItemPackageEntry entry, bool resetItemCount = true) {
        foodEntrys[index] = entry;
        if (resetItemCount && entry != null && entry.id >= 0) {
            itemCountList[entry.id] += entry.count;
        }
    }

    /// <summary>
    /// Shifts occupied slots from SHORT_BAR_COUNT upward into earlier gaps, keeping their order.
    /// For example, slots empty, X, empty, Y become X, Y, empty, empty.
    /// </summary>
    public void SortPackage() {
        int checkIndex = 0;
        for (int i = SHORT_BAR_COUNT; i < currentCapacity - 1; i++) {
            if (foodEntrys[i] == null || foodEntrys[i].id < 0) {
                // checkIndex only moves forward, so each later slot is looked at once and slots
                // already moved are not found again.
                if (checkIndex < i + 1) {
                    checkIndex = i + 1;
                }
                bool hasItem = true;
                for (int j = checkIndex; j < currentCapacity; j++) {
                    if (foodEntrys[j] != null && foodEntrys[j].id >= 0) {
                        checkIndex = j + 1;
                        foodEntrys[i] = foodEntrys[j];
                        foodEntrys[j] = ItemPackageEntry.emptyPackageEntry;
                        hasItem = false;
                        break;
                    }
                }
                // No occupied slot remains after this gap, so the rest of the package is already
                // compact.
                if (hasItem) {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// index1 must be a short-bar position; the target is the short bar of World's itemPackage, not
    /// this package's own slots.
    /// </summary>
    public void SwitchItem(int index1, int index2) {
        if (index1 < currentCapacity && index1 < SHORT_BAR_COUNT && index2 < currentCapacity) {
            for (int i = 0; i < SHORT_BAR_COUNT; i++) {
                // Matching is by reference, so any short-bar slot already holding this same entry
                // is cleared first and the entry is never shown there twice.
                if (MonoInstance<World>.instance.itemPackage.itemEntrys[i] == foodEntrys[index2]) {
                    MonoInstance<World>.instance.itemPackage.itemEntrys[i] = ItemPackageEntry.emptyPackageEntry;
                }
            }
            // Only an entry with an id above 0 is placed.
            if (foodEntrys[index2].id > 0) {
                MonoInstance<World>.instance.itemPackage.itemEntrys[index1] = foodEntrys[index2];
            }
        }
    }
}
