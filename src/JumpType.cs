/// <summary>
/// What a purchase confirmation was opened for: refilling a hotbar item, a blueprint, a furnace queue slot or a shop refresh.
/// </summary>
public enum JumpType
{
    AddItem,
    Drawing,
    Furnance,
    ShopRefresh
}
