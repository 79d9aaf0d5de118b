/// <summary>
/// What a tool or armour piece is made of (Item_Basic column 9; row index of Item_Material). The tool materials
/// 0..5 each have a dig speed-up; the armour materials 6..9 pick the player's armour skin (EquipMaterialController).
/// </summary>
public enum ItemMaterial
{
    Wood = 0,
    Stone = 1,
    DarkIron = 2,
    Gold = 3,
    Amethyst = 4,
    MagicCrystal = 5,
    Wool = 6,
    DarkIronArmor = 7,
    GoldArmor = 8,
    AmethystArmor = 9
}
