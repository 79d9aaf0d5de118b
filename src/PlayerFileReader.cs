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
            string[] str1 = textAsset.text.Trim().Split(new char[] { '\n' });
            string[] str2 = str1[1].Trim().Split(new char[] { ',' });
            player.maxHealth = float.Parse(str2[0], CultureInfo.InvariantCulture);
            player.moveSpeed = float.Parse(str2[1], CultureInfo.InvariantCulture);
            player.jumpSpeed = float.Parse(str2[2], CultureInfo.InvariantCulture);
            player.damage = float.Parse(str2[3], CultureInfo.InvariantCulture);
            string[] str3 = str2[4].Trim().Split(new char[] { '#' });
            int[] levelExperience = new int[str3.Length];
            for (int i = 0; i < str3.Length; i++)
            {
                levelExperience[i] = int.Parse(str3[i]);
            }
            player.skillMgr_SM.levelExperience = levelExperience;
            player.SetHealth(player.maxHealth);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogError(ex.Message + "\n" + ex.StackTrace);
            return false;
        }
        return true;
    }
}
