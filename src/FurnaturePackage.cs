/*
 * Keeps the furniture inventory as ItemPackageEntry slots plus a total per item id in
 * itemCountList. It uses the same stacking rule as the food package: top up stacks of the same id
 * to 150, then fill empty slots from SHORT_BAR_COUNT up to currentCapacity. GetItemCount here
 * returns the stored total without recounting, so the totals are only as correct as the
 * incremental updates made by AddItem, RemoveItem, SetItemEntry and the count methods.
 */
using UnityEngine;

public class FurnaturePackage {
	public const int INIT_CAPACITY = 30;
	public const int MAX_CAPACITY = 62;
	/// <summary>
	/// Length of itemCountList, so every id must be below 1024.
	/// </summary>
	public const int MAX_ITEM_COUNT = 1024;
	private const int MAX_OVERLAP_COUNT = 64;
	/// <summary>
	/// Slots 0 to 5 are left out of adding, lookup and sorting.
	/// </summary>
	public const int SHORT_BAR_COUNT = 6;

	/**当前的容量**/
	public int currentCapacity;

	/** 物品Entry列表 **/
	public ItemPackageEntry[] furnatureEntrys;

	/// <summary>
	/// Totals indexed directly by item id.
	/// </summary>
	public int[] itemCountList;

	/// <summary>
	/// Neither table is assigned in this class, so both must be set before any expansion price is
	/// read.
	/// </summary>
	public static MoneyType[] expandMoneyType;
	public static int[] expandPrice;

	public FurnaturePackage()
	{
		currentCapacity = MAX_CAPACITY;
		currentCapacity = MAX_CAPACITY;
		// One more slot than currentCapacity is allocated. Loops bounded by currentCapacity never
		// reach the last slot, but AddItemIndex, which runs to the array length, does.
		furnatureEntrys = new ItemPackageEntry[MAX_CAPACITY + 1];
		itemCountList = new int[MAX_ITEM_COUNT];
		for (int i = 0; i < MAX_CAPACITY + 1; i++)
		{
			furnatureEntrys[i] = ItemPackageEntry.emptyPackageEntry;
		}

        // The tutorial starts with an empty package.
        if (MonoInstance<World>.instance.isTutorial) return;

        // Seventeen starter items, five each, placed from slot SHORT_BAR_COUNT onward.
        this.AddItem(9, 5, -1);
        this.AddItem(244, 5, -1);
        this.AddItem(186, 5, -1);
        this.AddItem(187, 5, -1);
        this.AddItem(188, 5, -1);
        this.AddItem(245, 5, -1);
        this.AddItem(11, 5, -1);
        this.AddItem(239, 5, -1);
        this.AddItem(189, 5, -1);
        this.AddItem(190, 5, -1);
        this.AddItem(16, 5, -1);

        this.AddItem(192, 5, -1);
        this.AddItem(191, 5, -1);
        this.AddItem(193, 5, -1);
        this.AddItem(194, 5, -1);
        this.AddItem(195, 5, -1);
        this.AddItem(196, 5, -1);
	}

	/// <summary>
	/// Here the array length equals the capacity, and every slot starts as the empty entry.
	/// </summary>
	public FurnaturePackage(int capacity)
	{
		currentCapacity = MAX_CAPACITY;
		currentCapacity = MAX_CAPACITY;
		currentCapacity = capacity;
		furnatureEntrys = new ItemPackageEntry[capacity];
		itemCountList = new int[MAX_ITEM_COUNT];
		for (int i = 0; i < capacity; i++)
		{
			furnatureEntrys[i] = ItemPackageEntry.emptyPackageEntry;
		}
	}

	/// <summary>
	/// Returns how many were stored. Anything beyond the free space is not kept, so callers compare
	/// the result with count.
	/// </summary>
	public int AddItem(int id, int count, int durability = -1)
	{
		if (count <= 0)
		{
			return 0;
		}
		int dura = -1;
		ItemCommonProperty itemProperty = Item.GetItemProperty(id);
		// Durability applies only to tools, weapons and armor. A durability argument of 0 or more
		// replaces the template maximum as the starting value.
		if (itemProperty != null && (itemProperty.itemType == ItemType.ToolWeapons || itemProperty.itemType == ItemType.Armor))
		{
			dura = (itemProperty as ItemToolProperty).durability;
		}
		Item item = Item.GetItem(id);
		// Unknown ids are treated as stackable.
		bool canOverPlay = (item == null || item.canOverlap) ? true : false;
		int addItemCount = 0;
		int emptyIndex = -1;
		for (int i = SHORT_BAR_COUNT; i < currentCapacity; i++)
		{
			if (furnatureEntrys[i] == null || furnatureEntrys[i].id < 0)
			{
				if (emptyIndex == -1)
				{
					emptyIndex = i;
				}
			}
			if (furnatureEntrys[i] != null && furnatureEntrys[i].id == id && canOverPlay)
			{
				// Refreshes durability on a matching stack whose count is 0 before refilling it.
				if (dura > 0 && furnatureEntrys[i].count == 0)
				{
					furnatureEntrys[i].durability = ((durability >= 0) ? durability : dura);
					furnatureEntrys[i].maxDurability = dura;
				}
				// For example, a stack at 120 given 50 takes 30 and carries the remaining 20 on to
				// later slots.
				if (furnatureEntrys[i].count + count <= 150)
				{
					furnatureEntrys[i].count += count;
					itemCountList[id] += count;
					addItemCount += count;
					count = 0;
				}
				else
				{
					int tempCount = 150 - furnatureEntrys[i].count;
					furnatureEntrys[i].count += tempCount;
					itemCountList[id] += tempCount;
					count -= tempCount;
					addItemCount += tempCount;
				}
				if (count <= 0)
				{
					return addItemCount;
				}
			}
		}
		if (emptyIndex >= 0)
		{
			// One new stack per empty slot; 400 stackable items fill three slots with 150, 150 and
			// 100.
			while (count > 0)
			{	
				ItemPackageEntry itemPackageEntry = new ItemPackageEntry();
				itemPackageEntry.id = id;
				int tempCount = (count <= 150) ? count : 150;
				// Items that cannot stack take one slot each.
				if (!canOverPlay && tempCount > 0)
				{
					tempCount = 1;
				}
				itemPackageEntry.count = tempCount;
				if (dura > 0)
				{
					itemPackageEntry.durability = ((durability >= 0) ? durability : dura);
					itemPackageEntry.maxDurability = dura;
				}
				itemCountList[id] += tempCount;
				furnatureEntrys[emptyIndex] = itemPackageEntry;
				count -= tempCount;
				addItemCount += tempCount;
				int nextEmptyIndex = emptyIndex + 1;
				emptyIndex = -1;
				for (int j = nextEmptyIndex; j < currentCapacity; j++)
				{
					if (furnatureEntrys[j] == null || furnatureEntrys[j].id < 0)
					{
						if (emptyIndex == -1)
						{
							emptyIndex = j;
							break;
						}
					}
				}
				// No empty slot is left, so the partial amount is returned.
				if (emptyIndex < 0)
				{
					return addItemCount;
				}
			}
		}
		return addItemCount;
	}

	/// <summary>
	/// Raises the total with no clamp and changes no slot.
	/// </summary>
	public void AddItemCount(int itemID, int count)
	{
		if (itemCountList != null)
		{
			itemCountList[itemID] += count;
		}
	}

	/// <summary>
	/// Returns the first slot at or after SHORT_BAR_COUNT holding id, searching to the array
	/// length, or -1.
	/// </summary>
	public int AddItemIndex(int id)
	{
		for (int i = SHORT_BAR_COUNT; i < furnatureEntrys.Length; i++)
		{
			if (furnatureEntrys[i].id == id)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Simulates AddItem without changing anything and returns how many would not fit, or 0 when
	/// all fit.
	/// </summary>
	public int CheckPackageCapacityForAddItem(int id, int count)
	{
		if (count > 0)
		{
			Item item = Item.GetItem(id);
			bool canOverPlay = (item == null || item.canOverlap) ? true : false;
			int emptyIndex = -1;
			for (int i = SHORT_BAR_COUNT; i < currentCapacity; i++)
			{
				if (furnatureEntrys[i] == null || furnatureEntrys[i].id < 0)
				{
					if (emptyIndex == -1)
					{
						emptyIndex = i;
					}
				}
				if (furnatureEntrys[i] != null && furnatureEntrys[i].id == id && canOverPlay)
				{
					if (furnatureEntrys[i].count + count <= 150)
					{
						count = 0;
					}
					else
					{
						int tempCount = 150 - furnatureEntrys[i].count;
						count -= tempCount;
						
					}
					if (count <= 0)
					{
						return count;
					}
				}
			}
			// No empty slot exists, so what is left after topping up cannot be placed.
			if (emptyIndex < 0)
			{
				return count;
			}
			while (count > 0){
				int tempCount = (count <= 150) ? count : 150;
				if (!canOverPlay && tempCount > 0)
				{
					tempCount = 1;
				}
				count -= tempCount;
				int nextEmptyIndex = emptyIndex + 1;
				emptyIndex = -1;
				for (int j = nextEmptyIndex; j < currentCapacity; j++)
				{
					if (furnatureEntrys[j] == null || furnatureEntrys[j].id < 0)
					{
						if (emptyIndex == -1)
						{
							emptyIndex = j;
							break;
						}
					}
				}
				if (emptyIndex < 0)
				{
					return count;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// The totals in itemCountList are not reset here.
	/// </summary>
	public void Clear()
	{
		for (int i = 0; i < currentCapacity; i++)
		{
			if (furnatureEntrys[i] != null && furnatureEntrys[i].id >= 0)
			{
				furnatureEntrys[i] = ItemPackageEntry.emptyPackageEntry;
			}
		}
	}

	/// <summary>
	/// Drops each occupied slot at obleTro_Man's position, zeroes its id's total and empties it,
	/// then clears the held item and refreshes the short bar.
	/// </summary>
	public void DropoutAllItems()
	{
		for (int i = 0; i < currentCapacity; i++)
		{
			if (furnatureEntrys[i] != null && furnatureEntrys[i].id >= 0)
			{
				MonoInstance<FallObjectController>.instance.DropoutItem(MonoInstance<World>.instance.obleTro_Man.pos, furnatureEntrys[i].id, furnatureEntrys[i].count, furnatureEntrys[i].durability);
				itemCountList[furnatureEntrys[i].id] = 0;
				furnatureEntrys[i] = ItemPackageEntry.emptyPackageEntry;
			}
		}
		MonoInstance<World>.instance.handHolder.SetHoldItem(ItemPackageEntry.emptyPackageEntry, false);
		MonoInstance<GameSceneController>.instance.uiPlaying.RefreshShortPackage();
	}

	/// <summary>
	/// Capacity stops growing at 55, yet the report through Platform and the item tab rebuild still
	/// run.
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
	/// Indexed by the current capacity below 55; otherwise it falls back to the index of
	/// expandPrice's last element.
	/// </summary>
	public MoneyType GetExpandMoneyType()
	{
		if (currentCapacity < 55)
		{
			return expandMoneyType[currentCapacity];
		}
		return expandMoneyType[expandPrice.Length - 1];
	}

	/// <summary>
	/// Indexed by the current capacity below 56; otherwise it returns the last price.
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
	/// Returns the stored total with no recount from the slots.
	/// </summary>
	public int GetItemCount(int id)
	{
		return itemCountList[id];
	}

	/// <summary>
	/// Returns null for any index outside 0 to currentCapacity - 1.
	/// </summary>
	public ItemPackageEntry GetItemPackageEntry(int index)
	{
		if (index >= 0 && index < currentCapacity)
		{
			return furnatureEntrys[index];
		}
		return null;
	}

	public bool IsItemEnough(int id, int count)
	{
		return itemCountList[id] >= count;
	}

	public void RemoveAllItemCount()
	{
		System.Array.Clear(itemCountList, 0, itemCountList.Length);
	}

	/// <summary>
	/// Removes min(stack count, count) and returns that amount. A stack left at 0 is passed to
	/// handHolder.HandleRemoveItem.
	/// </summary>
	public int RemoveItem(ItemPackageEntry itemEntry, int count)
	{
		if (itemEntry == null)
		{
			return 0;
		}
		int removeCount = Mathf.Min(itemEntry.count, count);
		itemCountList[itemEntry.id] -= removeCount;
		itemEntry.count -= removeCount;
		if (itemEntry.count <= 0)
		{
			MonoInstance<World>.instance.handHolder.HandleRemoveItem(itemEntry);
			return removeCount;
		}
		// A partly used tool, weapon or armor stack has its durability reset to the template's
		// value.
		ItemCommonProperty itemProperty = Item.GetItemProperty(itemEntry.id);
		if (itemProperty != null && (itemProperty.itemType == ItemType.ToolWeapons || itemProperty.itemType == ItemType.Armor))
		{
			itemEntry.durability = (itemProperty as ItemToolProperty).durability;
		}
		return removeCount;
	}

	/// <summary>
	/// Walks every slot from 0 and drains matching stacks until count reaches 0.
	/// </summary>
	public void RemoveItem(int id, int count)
	{
		for (int i = 0; i < currentCapacity; i++)
		{
			if (furnatureEntrys[i] != null && furnatureEntrys[i].id == id)
			{
				count -= RemoveItem(furnatureEntrys[i], count);
				if (count <= 0)
				{
					return;
				}
			}
		}
	}

	/// <summary>
	/// The total is clamped at 0.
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
	/// Adds the entry's count to its id's total; the slot's previous count is not subtracted.
	/// </summary>
	public void SetItemEntry(int index, ItemPackageEntry entry, bool resetItemCount = true)
	{
		furnatureEntrys[index] = entry;
		if (resetItemCount && entry != null && entry.id >= 0)
		{
			itemCountList[entry.id] += entry.count;
		}
	}

	/// <summary>
	/// Compacts occupied slots from SHORT_BAR_COUNT toward the front, keeping their order, and
	/// stops at the first gap with no item after it.
	/// </summary>
	public void SortPackage()
	{
		int checkIndex = 0;
		for (int i = SHORT_BAR_COUNT; i < currentCapacity - 1; i++)
		{
			if (furnatureEntrys[i] == null || furnatureEntrys[i].id < 0)
			{
				if (checkIndex < i + 1)
				{
					checkIndex = i + 1;
				}
				bool hasItem = true;
				for (int j = checkIndex; j < currentCapacity; j++)
				{
					if (furnatureEntrys[j] != null && furnatureEntrys[j].id >= 0)
					{
						checkIndex = j + 1;
						furnatureEntrys[i] = furnatureEntrys[j];
						furnatureEntrys[j] = ItemPackageEntry.emptyPackageEntry;
						hasItem = false;
						break;
					}
				}
				if (hasItem)
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// Puts furniture entry index2 into short-bar position index1 of World's itemPackage, first
	/// clearing any short-bar slot that holds the same reference.
	/// </summary>
	public void SwitchItem(int index1, int index2)
	{
		if (index1 < currentCapacity && index1 < SHORT_BAR_COUNT && index2 < currentCapacity)
		{
			for (int i = 0; i < SHORT_BAR_COUNT; i++)
			{
				if (MonoInstance<World>.instance.itemPackage.itemEntrys[i] == furnatureEntrys[index2])
				{
					MonoInstance<World>.instance.itemPackage.itemEntrys[i] = ItemPackageEntry.emptyPackageEntry;
				}
			}
			// An entry with id 0 or below is not placed.
			if (furnatureEntrys[index2].id > 0)
			{
				MonoInstance<World>.instance.itemPackage.itemEntrys[index1] = furnatureEntrys[index2];
			}
		}
	}
}
