/// <summary>
/// The two lists of the portal screen: the portals the player built, and the dungeons.
/// </summary>
public enum PortalType
{
    Main,
    Dungeon
}
