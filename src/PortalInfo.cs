using System.Text;

/// <summary>
/// One entry of the portal screen: a portal base the player placed (key is its block position), or a dungeon.
/// A portal is active once it was opened with an amethyst; dungeons are always open.
/// </summary>
public class PortalInfo
{
    public StringBuilder name;
    public Vector3i key;
    public bool isActive;
    public bool isDungeon;

    public PortalInfo(StringBuilder name, Vector3i key, bool isDungeon)
    {
        this.name = name;
        this.key = key;
        this.isDungeon = isDungeon;
        this.isActive = isDungeon;
    }
}
