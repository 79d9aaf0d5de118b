/*
 * Keeps a global table of item definitions indexed by id. Every Item constructor writes itself
 * into itemList at its id, so the static fields below fill the table when the class is first used.
 * Init loads material and basic data through ItemFileReader once. The lookups reject indices
 * outside 0 to ItemPackage.MAX_ITEM_COUNT - 1.
 */
using UnityEngine;

public class Item
{
	public int id;			// Item's Arrary index;
	public const int ITEM_TYPE_COUNT = 5;			// length for enum ItemType
	
	/// <summary>
	/// Slots with no constructed item stay null; a second item built with the same id replaces the
	/// first.
	/// </summary>
	public static Item[] itemList;								// all the items will put in here after initial
	public static ItemCommonProperty[] itemPropertyList = new ItemCommonProperty[ItemPackage.MAX_ITEM_COUNT];

	public static Item amethystOre = new Item(287);
	public static Item arrow = new Item(281);
	public static Item berries = new Item(345);
	public static Item bread = new Item(306);
	public static Item compass = new Item(347, false);
	public static Item darkIronOre = new Item(285);
	public static Item darkIronPickaxe = new Item(291, false);
	public static Item emptyBottle = new Item(326, false);
	public static Item emptyBucket = new Item(313, false);
	public static Item goldOre = new Item(286);
	public static Item indicator = new Item(348);
	public static Item indicatorBlue = new Item(351);
	public static Item indicatorRed = new Item(349);
	public static Item indicatorYellow = new Item(350);
	public static Item magicCrystal = new Item(288);
	public static Item milkBottle = new Item(327, false);
	public static Item orange = new Item(284);
	public static Item ripeSugarbeet = new Item(356);
	public static Item ripeWheat = new Item(282);
	public static Item waterBucket = new Item(15, false);
	public static Item woodHoe = new Item(263, false);
	public static Item woodStick = new Item(258);
	public static Item woodSword = new Item(260, false);
	public static Item wool = new Item(283);

	/// <summary>
	/// False for tools and containers here, such as buckets and the wood sword.
	/// </summary>
	public bool canOverlap = true;			// could overlap in one package grid or not
	
	public static bool hasInit = false;
	

	public int price = 0;
	
	/// <summary>
	/// The id must be below ItemPackage.MAX_ITEM_COUNT, or the array store throws; the table is
	/// created on the first construction.
	/// </summary>
	public Item(int _id, bool canOverlap = true)
	{
		if(itemList == null) {		// for the first time of instance
			itemList = new Item[ItemPackage.MAX_ITEM_COUNT];
		}
		this.id = _id;
		itemList[id] = this;
		this.canOverlap = canOverlap;		// overlap by default
	}

	/// <summary>
	/// Returns null for an index out of range or for an id no item was built with.
	/// </summary>
	public static Item GetItem(int index)
	{
		if (index >= 0 && index < ItemPackage.MAX_ITEM_COUNT) {
			return itemList[index];
		}
		return null;
	}
	
	/// <summary>
	/// Gives 0 both for an out-of-range index and for an empty slot, so a 0 result does not prove
	/// the item exists.
	/// </summary>
	public static int GetItemPrice(int index)
	{
		if (index >= 0 && index < ItemPackage.MAX_ITEM_COUNT)
		{
			if (Item.itemList[index] != null)
				return Item.itemList[index].price;
			else
				return 0;
		}
		else
			return 0;
	}

	public static ItemCommonProperty GetItemProperty(int index)
	{
		if (index >= 0 && index < ItemPackage.MAX_ITEM_COUNT) {
			return Item.itemPropertyList[index];
		}
		return null;
	}

	/// <summary>
	/// Both readers are called in order; the second is skipped if the first returns false.
	/// </summary>
	public static void Init()
	{
		if (!hasInit) {
			if (!ItemFileReader.SetItemMaterial()
                || !ItemFileReader.SetItemBasic()) {
				Debug.LogError("Error Occurs when read item data");
			}
			// Set even after a read error, so a failed load is not retried by later calls.
			hasInit = true;
		}
		return;
	}
	
	public void SetPrice(int price)
	{
		this.price = price;
	}
}
