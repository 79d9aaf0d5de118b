using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The list of saved worlds, kept in PlayerPrefs: the ids under WORLD_LIST_TAG, and for each world its name
/// (VILLAGE_G), mode (gamemode) and difficulty (gamedifficulty).
/// </summary>
public class WorldInfoManager
{
    public const string WORLD_LIST_TAG = "WorldList";

    public const string DEFAULT_NAME = "Your Village Name.";

    /// <summary>
    /// The PlayerPrefs key (followed by the world's id) of the seed that a world gets when it is created.
    /// </summary>
    public const string SEED_TAG = "worldseed";

    public static List<WorldInfo> worldInfoList = new List<WorldInfo>();

    public static void LoadWorldData()
    {
        worldInfoList = new List<WorldInfo>();
        foreach (string id in PlayerPrefs.GetString(WORLD_LIST_TAG, string.Empty).Split(','))
        {
            if (!string.IsNullOrEmpty(id))
            {
                int worldId = int.Parse(id);
                worldInfoList.Add(new WorldInfo(worldId,
                    PlayerPrefs.GetString("VILLAGE_G" + worldId, DEFAULT_NAME),
                    PlayerPrefs.GetInt("gamemode" + worldId, 0),
                    PlayerPrefs.GetInt("gamedifficulty" + worldId, 0)));
            }
        }
    }

    /// <summary>
    /// A new world with the name, mode and difficulty chosen on the create-world panel.
    /// </summary>
    public static WorldInfo CreateNewWorld()
    {
        int id = 1;
        foreach (WorldInfo info in worldInfoList)
        {
            id = Mathf.Max(id, info.id + 1);
        }
        string name = string.IsNullOrEmpty(S_ProduceWorld.worldName) ? DEFAULT_NAME : S_ProduceWorld.worldName;
        WorldInfo worldInfo = new WorldInfo(id, name, GlobalData.GameModel, GlobalData.GameDifficulty);
        worldInfoList.Add(worldInfo);
        PlayerPrefs.SetInt(SEED_TAG + id, new System.Random().Next());
        SaveWorldData();
        return worldInfo;
    }

    /// <summary>
    /// Forgets the i-th world and deletes its saves.
    /// </summary>
    public static void DeleteWorld(int i)
    {
        string folder = SaveHelper.savePathRoot + worldInfoList[i].id;
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
        worldInfoList.RemoveAt(i);
        SaveWorldData();
    }

    public static WorldInfo GetCurWorldInfo(int worldID)
    {
        return worldInfoList.Find(info => info.id == worldID);
    }

    public static void SaveWorldData()
    {
        List<string> ids = new List<string>();
        foreach (WorldInfo info in worldInfoList)
        {
            ids.Add(info.id.ToString());
            PlayerPrefs.SetString("VILLAGE_G" + info.id, info.name.ToString());
            PlayerPrefs.SetInt("gamemode" + info.id, info.GameMode);
            PlayerPrefs.SetInt("gamedifficulty" + info.id, info.GameDifficulty);
        }
        PlayerPrefs.SetString(WORLD_LIST_TAG, string.Join(",", ids));
    }
}
