/*
 * Main menu panel. Awake picks a default map-size tier from screen resolution and memory, then
 * lets the saved choice override it. Show refreshes the achievement badge, drops the input mask
 * unless the intro is running, and may open the rate dialog. The daily-bonus and limited-sale
 * helpers decide from saved flags whether to open their screens. Escape hands off to the SDK exit
 * handler.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class S_MenuMain : NewUIBase
{
    [UnityEngine.Serialization.FormerlySerializedAs("imgAchievementPrompt")]
    public UISprite imgAccomplishmentPrompt;
    [UnityEngine.Serialization.FormerlySerializedAs("imgDailyBonusPrompt")]
    public UISprite imgDailyRewardTip;
    [UnityEngine.Serialization.FormerlySerializedAs("imgMoreGamesPrompt")]
    public UISprite imgMoreGamesTip;
    [UnityEngine.Serialization.FormerlySerializedAs("imgLimitSales")]
    public UISprite LimitImager;
    [UnityEngine.Serialization.FormerlySerializedAs("imgTutotial")]
    public UISprite CourseImager;
    [UnityEngine.Serialization.FormerlySerializedAs("Btplay")]
    public UIButton btPlay;
    [UnityEngine.Serialization.FormerlySerializedAs("btOption")]
    public UIButton btOption;
    public UISprite finger;
    public GameObject groupedTutorial;
    public GameObject maskCollider;
    [HideInInspector]
    public bool showedDailyBonus;
    [HideInInspector]
    public bool showedLimitSales;

    private void Awake()
    {
        int defaultMapSize;
        // Tier 0 applies if width is under 800, height under 480 or memory under 512; tier 1
        // applies against 1024, 600 and 1280; otherwise tier 2. For example, a 1280x720 device
        // with 1024 MB falls to tier 1 because its memory is under 1280.
        if (((Screen.width < 800) || (Screen.height < 480)) ||
            (SystemInfo.systemMemorySize < 512))
        {
            defaultMapSize = 0;
        }
        else if (((Screen.width < 1024) || (Screen.height < 600)) ||
                 (SystemInfo.systemMemorySize < 1280))
        {
            defaultMapSize = 1;
        }
        else
        {
            defaultMapSize = 2;
        }
        GlobalData.mapSizeLevel = PlayerPrefs.GetInt("MapSize", defaultMapSize);
        showedDailyBonus = false;
        showedLimitSales = false;
    }

    private void CheckAchievement()
    {
        if (GlobalData.achievementManager != null)
        {
            imgAccomplishmentPrompt.enabled = GlobalData.achievementManager.HasUnchecked();
        }
    }

    private bool CheckDailyBonus()
    {
        // This is only considered for a returning player, once per panel instance, while FIRSTGAME
        // is 0. It returns true when the bonus is due, and may open the rate dialog along the way
        // if FirstRate was never stored.
        if (!GlobalData.firstOpenGame && !showedDailyBonus &&
            (PlayerPrefs.GetInt("FIRSTGAME", 0) == 0))
        {
            if (!GlobalData.dailyBonusController.NeedShowDailyBonus())
            {
                return false;
            }
            if (!GlobalData.isRateShown && (PlayerPrefs.GetInt("FirstRate", 0) == 0))
            {
                MonoInstance<S_MainMenuController>.instance.EnterMenuRate();
            }
            return true;
        }
        return false;
    }

    private void CheckLimitSales()
    {
        if (GlobalData.firstOpenGame)
        {
            LimitImager.gameObject.SetActiveRecursively(false);
        }
        else
        {
            bool num = GlobalData.limitSalesController.NeedShowLimitSales();
            // The sale screen opens at most once per panel instance. The badge is hidden only when
            // no sale is due.
            if (!showedLimitSales && num)
            {
                MonoInstance<S_MainMenuController>.instance.EnterLS();
                showedLimitSales = true;
            }
            else if (!num)
            {
                LimitImager.gameObject.SetActiveRecursively(false);
            }
        }
    }

    public override void Show()
    {
        base.Show();
        if (!MonoInstance<S_MainMenuController>.instance.menuIntro.IsEnabled)
        {
            maskCollider.gameObject.active = false;
        }
        CheckAchievement();
        // The rate dialog opens only when FirstRate is exactly 1, which S_ProduceWorld.EnterWorld
        // stores, and the dialog has not already been shown this session.
        if ((PlayerPrefs.GetInt("FirstRate", 0) != 0) && !GlobalData.isRateShown &&
            (PlayerPrefs.GetInt("FirstRate", 0) == 1))
        {
            MonoInstance<S_MainMenuController>.instance.EnterMenuRate();
        }
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            RiseSdk.Instance.OnExit();
        }
    }
}
