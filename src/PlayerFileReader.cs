/*
 * Loads the player's attributes from a text resource into the scene's player and returns whether
 * that worked.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Reads the player's attributes (Resources/Player_Basic) into the game scene's player: health, walking speed, jump
/// speed, the damage of a bare-handed blow, and the experience table of the levels.
/// </summary>
public class PlayerFileReader
{
    const string PLAYER_FILE_NAME = "Player_Basic";

    public static bool SetPlayerAttribute()
    {
        try
        {
            S_EssePlayer player = World.instance.obleTro_Man;
            TextAsset textAsset = Resources.Load(PLAYER_FILE_NAME) as TextAsset;
            // Only the second line is read, so the values must sit on the line right after one
            // header line.
            string[] lines = textAsset.text.Trim().Split(new char[] { '\n' });
            string[] values = lines[1].Trim().Split(new char[] { ',' });
            player.maxHealth = float.Parse(values[0], CultureInfo.InvariantCulture);
            player.moveSpeed = float.Parse(values[1], CultureInfo.InvariantCulture);
            player.jumpSpeed = float.Parse(values[2], CultureInfo.InvariantCulture);
            player.damage = float.Parse(values[3], CultureInfo.InvariantCulture);
            // The fifth field holds each level's experience, split on '#': "10#30#60" gives {10,
            // 30, 60}.
            string[] experienceValues = values[4].Trim().Split(new char[] { '#' });
            int[] levelExperience = new int[experienceValues.Length];
            for (int i = 0; i < experienceValues.Length; i++)
            {
                levelExperience[i] = int.Parse(experienceValues[i]);
            }
            player.skillMgr_SM.levelExperience = levelExperience;
            // Health is set after maxHealth is read, so the player starts at full health.
            player.SetHealth(player.maxHealth);
        }
        catch (Exception ex)
        {
            // Any failure, such as a missing asset, too few fields or an unparsable number, is
            // logged and gives false, and fields already set keep their values.
            UnityEngine.Debug.LogError(ex.Message + "\n" + ex.StackTrace);
            return false;
        }
        return true;
    }
}
