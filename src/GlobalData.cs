using UnityEngine;

/// <summary>
/// What the whole game shares: the world being entered, the player's money and unlocks, and the settings.
/// </summary>
public class GlobalData
{
    public enum InterludeType
    {
        ToMainUI,
        ToGame
    }

    public enum SensitivityLevel
    {
        Low,
        Medium,
        High
    }

    public static InterludeType interludeType;
    public static int worldID;
    public static bool isTutorial;
    public static int GameModel;
    public static int GameDifficulty;
    public static int mapSizeLevel;

    public static int coins;
    public static int gems;
    public static bool isAdFree;
    public static bool[] mountUnlockArray = new bool[8];
    public static CompoundDrawing[] drawingArray;
    public static AchievementManager achievementManager;
    public static DailyBonusController dailyBonusController = new DailyBonusController();
    public static LimitSalesController limitSalesController = new LimitSalesController();

    public static bool firstOpenGame;
    public static bool isRateShown;
    public static bool isOnline;

    public static bool autoJump;
    public static bool musicSwitch;
    public static bool soundSwitch;
    public static bool reverseYAxis;
    public static SensitivityLevel sensitivityLevel;
    public static bool showIndicator;
    public static bool showNotification;

    /// <summary>
    /// The seed of a chunk's decoration: the same for the same chunk of the same world.
    /// </summary>
    public static int GenerateSeed(int chunkX, int chunkZ)
    {
        return (worldID * 73856093) ^ (chunkX * 19349663) ^ (chunkZ * 83492791);
    }

    /// <summary>
    /// The reward of a watched video: 3 gems for the first videos, then 50 coins.
    /// </summary>
    public static void GetVideoReward()
    {
        int videoAdCount = PlayerPrefs.GetInt("VideoAdCount", 0);
        if (videoAdCount <= 5)
        {
            gems += 3;
        }
        else
        {
            coins += 50;
        }
        PlayerPrefs.SetInt("VideoAdCount", videoAdCount + 1);
        GlobalDataFile.SaveData();
    }
}
