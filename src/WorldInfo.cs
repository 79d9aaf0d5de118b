using System.Text;

/// <summary>
/// The record of one saved world.
/// </summary>
public class WorldInfo
{
    public int id;
    public StringBuilder name;
    public int GameMode;
    public int GameDifficulty;

    public WorldInfo(int id, string name, int gameMode, int gameDifficulty)
    {
        this.id = id;
        this.name = new StringBuilder(name);
        GameMode = gameMode;
        GameDifficulty = gameDifficulty;
    }
}
