/*
 * A portal that leads to a dungeon: the base gets position (-1, -1, -1) and isDungeon true, and
 * the dungeon's data is kept alongside.
 */
using System.Text;

public class DungeonPortalInfo : PortalInfo
{
    public DungeonInfo dungeonInfo;

    public DungeonPortalInfo(StringBuilder name, DungeonInfo dungeonInfo)
        : base(name, new Vector3i(-1, -1, -1), isDungeon: true)
    {
        this.dungeonInfo = dungeonInfo;
    }
}
