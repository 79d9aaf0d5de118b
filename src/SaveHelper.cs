using System;
using System.IO;
using LibNbt;
using LibNbt.Tags;
using UnityEngine;

/// <summary>
/// Where saves go: each world in its own folder, the player's profile (Global.dat) beside them.
/// </summary>
public class SaveHelper
{
    public static string savePathRoot
    {
        get { return Application.persistentDataPath + "/MyData/"; }
    }

    public static string tutorialSavePathRoot
    {
        get { return Application.persistentDataPath + "/MyData/"; }
    }

    public static string protectedSavePathRoot
    {
        get { return Application.persistentDataPath + "/MyData/"; }
    }

    /// <summary>
    /// When the world was last saved, or empty if it never was.
    /// </summary>
    public static string GetWorldDate(int id)
    {
        string folder = savePathRoot + id;
        if (!Directory.Exists(folder))
        {
            return string.Empty;
        }
        DateTime date = Directory.GetLastWriteTime(folder);
        foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
        {
            if (File.GetLastWriteTime(file) > date)
            {
                date = File.GetLastWriteTime(file);
            }
        }
        return date.ToString("yyyy-MM-dd HH:mm");
    }

    /// <summary>
    /// Writes a test chunk's data as an NBT file, to check that saving works on the device.
    /// </summary>
    public static void SaveTestNbt(int chunkX, int chunkZ, byte[] data)
    {
        NbtFile file = new NbtFile();
        file.RootTag = new NbtCompound("test");
        file.RootTag.Tags.Add(new NbtInt("x", chunkX));
        file.RootTag.Tags.Add(new NbtInt("z", chunkZ));
        file.RootTag.Tags.Add(new NbtByteArray("data", data));
        file.SaveFile(Application.persistentDataPath + "/test" + chunkX + "." + chunkZ + ".nbt");
    }
}
