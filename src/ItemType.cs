/// <summary>
/// Kind of an item (Item_Basic column 7). CompundTable folds the values above 2 down by one, so its five recipe
/// lists are Blocks, Mis, ToolWeapons, Armor and Food (Item.ITEM_TYPE_COUNT).
/// </summary>
public enum ItemType
{
    Blocks = 0,
    Mis = 1,
    ToolWeapons = 2,
    Armor = 4,
    Food = 5
}
