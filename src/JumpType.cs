/// <summary>
/// What a purchase confirmation was opened for: refilling a hotbar item, a blueprint, a furnace queue slot, a shop
/// refresh or a mount.
/// </summary>
public enum JumpType
{
    /// <summary>
    /// Members take the values 0 to 4 in this order; inserting one shifts the later values.
    /// </summary>
    AddItem,
    Drawing,
    Furnance,
    ShopRefresh,
    Mount
}
