using System;
using System.IO;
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
}
