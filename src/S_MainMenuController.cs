/*
 * Awake fills GlobalData from the data files and from PlayerPrefs before any Start runs. Start
 * then relies on those values: for example, it plays the music only when the Music setting read in
 * Awake is on. Finally it brings up the intro and the main menu.
 */
using UnityEngine;

/// <summary>
/// Drives the main-menu scene: loads what the game needs at start (strings, tips, achievements, blueprints, the
/// profile, the world list, the settings), plays the menu music and brings up the title screen with its intro hints.
/// </summary>
public class S_MainMenuController : MonoInstance<S_MainMenuController>
{
    public S_MenuMain menuMain;
    public S_MenuIntro menuIntro;
    public MenuSelect menuSelect;
    public S_ProduceWorld pnCreateNewWorld;
    public S_MenuCrouseSelect menuCrouseSelect;
    public MenuInAppBuyInMain menuInAppBuy;
    public MenuRate menuRate;
    public UILimitSales limitSales;
    public AudioSource bgAudio;
    public int FirstGamePlay;

    private void Awake()
    {
        base.Awake();
        GlobalStringManager.Initialize();
        AchievementFileReader.SetAchievementAttribute();
        ItemFileReader.SetItemDrawing();
        GlobalDataFile.Init();
        WorldInfoManager.LoadWorldData();
        // A missing FIRSTGAME key reads as 1, so a fresh install counts as a first open; this
        // method never writes the key.
        FirstGamePlay = PlayerPrefs.GetInt("FIRSTGAME", 1);
        GlobalData.firstOpenGame = FirstGamePlay == 1;
        // Online status is taken once here and is not updated afterwards.
        GlobalData.isOnline = Application.internetReachability != NetworkReachability.NotReachable;
        GlobalData.autoJump = PlayerPrefs.GetInt("AutoJump", 1) == 1;
        GlobalData.musicSwitch = PlayerPrefs.GetInt("Music", 1) == 1;
        GlobalData.soundSwitch = PlayerPrefs.GetInt("Sound", 1) == 1;
        // Reverse Y is off unless saved as 1, while the other switches are on unless saved as 0.
        GlobalData.reverseYAxis = PlayerPrefs.GetInt("Reverse_Y_Axis", 0) == 1;
        // The setting is saved as the enum's int. A missing key gives Medium (1), which
        // S_CamController turns into a sensitivity halfway between its minimum and maximum.
        GlobalData.sensitivityLevel = (GlobalData.SensitivityLevel)PlayerPrefs.GetInt("Sensitivity", (int)GlobalData.SensitivityLevel.Medium);
        GlobalData.showIndicator = PlayerPrefs.GetInt("ShowIndicator", 1) == 1;
        GlobalData.showNotification = PlayerPrefs.GetInt("ShowNotification", 1) == 1;
    }

    private void Start()
    {
        if (GlobalData.musicSwitch)
        {
            bgAudio.Play();
        }
        menuIntro.Initialize();
        menuIntro.StartIntro();
        menuIntro.IsEnabled = true;
        menuMain.Show();
    }

    public void EnterMenuRate()
    {
        menuRate.Show();
    }

    public void EnterLS()
    {
        limitSales.Show();
    }

    /// <summary>
    /// Only stops the music; passing true does nothing here.
    /// </summary>
    public void SetMusicEnable(bool musicSwitch)
    {
        if (!musicSwitch)
        {
            bgAudio.Stop();
        }
    }
}
