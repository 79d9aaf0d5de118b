/*
 * Plays the main menu's jobs through the start's commands and checks both what shows on screen and
 * the GlobalData values, first in the same run and then in a second Device that reads back what
 * the first one kept. Each test taps and types through Device.Do, reads widgets with Find and
 * values with Get, and a few set state first: CreateWorld makes worlds in a Device of its own, and
 * some tests write a save file under dataDir or a PlayerPrefs value. Worlds are numbered from 1 in
 * the order they are created, so the first world made in a test has worldID 1.
 */
using System;
using System.Globalization;
using System.IO;
using Xunit;

/// <summary>
/// The main menu's jobs, each played through the start as the player would tap them.
/// </summary>
public class MenuTests : GameTest
{
    [Fact]
    public void CreatingAWorldKeepsItsRecordAndEntersIt()
    {
        using (Device device = new Device())
        {
            // The arrows go left, right, right, left and end on the difficulty they started from;
            // the asserts below show that this is EASY, stored as 1.
            device.Do("tap MenuSelect.Show", "tap MenuSelect.ToCreateNewWorldPn", "type S_ProduceWorld.inputFiled Stone Town",
                "tap S_ProduceWorld.SelectSurvivalModel", "tap S_ProduceWorld.LeftArrow", "tap S_ProduceWorld.RightArrow",
                "tap S_ProduceWorld.RightArrow", "tap S_ProduceWorld.LeftArrow");
            Assert.Equal("EASY", device.Find("S_ProduceWorld").difficuiltyText.text);
            Assert.Equal(1, device.Get("GlobalData.GameDifficulty"));
            // SetHard jumps straight to difficulty 3, whatever the arrows left.
            device.Do("tap S_ProduceWorld.SetHard", "tap S_ProduceWorld.CreateNewWorld");
            // Entering a world is detected by the interlude scene's load message in the output.
            Assert.Contains("Scene interlude loaded.", device.Output);
            Assert.Equal(1, device.Get("GlobalData.worldID"));
            Assert.Equal(1, device.Get("GlobalData.GameModel"));
            Assert.Equal(3, device.Get("GlobalData.GameDifficulty"));
            Assert.False(device.Get("GlobalData.isTutorial"));
        }
        // A fresh Device reads the world list back, so the name, mode and difficulty must have
        // been saved by the create in the first run.
        using (Device next = new Device())
        {
            dynamic world = next.Get("WorldInfoManager.worldInfoList")[0];
            Assert.Equal("Stone Town", world.name.ToString());
            Assert.Equal(1, world.GameMode);
            Assert.Equal(3, world.GameDifficulty);
        }
    }

    [Fact]
    public void TheWorldListShowsRenamesDeletesAndEntersWorlds()
    {
        // First is created in survival mode and Second in the default mode, each in its own
        // Device, so First is world 1 and Second is world 2.
        CreateWorld("First", true);
        CreateWorld("Second", false);
        // MyData/1 is First's folder. A region file there makes its entry show a save date, while
        // Second, which has none, shows NOT CREATED.
        string firstSaves = Path.Combine(dataDir, "MyData", "1", "Region");
        Directory.CreateDirectory(firstSaves);
        File.WriteAllText(Path.Combine(firstSaves, "0.0.region"), "saved");
        using (Device device = new Device())
        {
            device.Do("tap MenuSelect.Show");
            // Only the first ten characters, the yyyy-MM-dd date, are compared, so the time of day
            // does not matter.
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), device.Find("UISelectWorldEntry#0").txtTime.text.Substring(0, 10));
            // For this entry txtSize shows the mode name.
            Assert.Equal("Survival", device.Find("UISelectWorldEntry#0").txtSize.text);
            Assert.Equal("NOT CREATED", device.Find("UISelectWorldEntry#1").txtTime.text);

            // ChangeMode turns on the list's edit state, where the delete images show and the name
            // fields take typing; the second tap below turns it off before an entry is entered.
            device.Do("tap MenuSelect.ChangeMode");
            Assert.True(device.Find("UISelectWorldEntry#1").imgDelete.gameObject.activeSelf);
            // Second is renamed while it is still entry #1. Then entry #0 (First) is deleted,
            // which removes its whole data folder and moves Second up to #0.
            device.Do("type UISelectWorldEntry#1.inputField Renamed", "tap UISelectWorldEntry#0.Delete");
            Assert.False(Directory.Exists(Path.Combine(dataDir, "MyData", "1")));
            Assert.Equal(1, device.Get("WorldInfoManager.worldInfoList").Count);
            Assert.Equal("Renamed", device.Find("UISelectWorldEntry#0").inputField.value);

            device.Do("tap MenuSelect.ChangeMode", "tap UISelectWorldEntry#0.ButtonClick");
            Assert.Contains("Scene interlude loaded.", device.Output);
            // The entry entered is Second, world 2, created without survival, so its mode is 0.
            Assert.Equal(2, device.Get("GlobalData.worldID"));
            Assert.Equal(0, device.Get("GlobalData.GameModel"));
        }
        // The rename has to be saved as well as shown.
        using (Device next = new Device())
        {
            dynamic worlds = next.Get("WorldInfoManager.worldInfoList");
            Assert.Equal(1, worlds.Count);
            Assert.Equal("Renamed", worlds[0].name.ToString());
        }
    }

    [Fact]
    public void TheCourseEntersTheTutorialWorld()
    {
        using (Device device = new Device())
        {
            // The tutorial course is entered as world 1, with isTutorial set.
            device.Do("tap S_MenuCrouseSelect.Show", "tap UISelectTutorialEntry#0.OnClick");
            Assert.Contains("Scene interlude loaded.", device.Output);
            Assert.True(device.Get("GlobalData.isTutorial"));
            Assert.Equal(1, device.Get("GlobalData.worldID"));
        }
    }

    [Fact]
    public void TheIntroHintsFollowThePlayer()
    {
        using (Device first = new Device())
        {
            // With no world yet, the first start's hint points to the tutorial.
            Assert.Equal("New here? Start with the tutorial!", first.Find("TutorialMessageEntry").description.text);
            // The wait gives the hint time to hide. Once the course list has opened, the intro
            // turns itself off.
            first.Do("tap S_MenuCrouseSelect.Show", "wait 15");
            Assert.False(first.Find("TutorialMessageEntry").gameObject.activeSelf);
            Assert.False(first.Find("S_MenuIntro").IsEnabled);
        }
        CreateWorld("Home", false);
        using (Device later = new Device())
        {
            // Once a world exists, the hint begins at the Play button instead.
            Assert.Equal("Tap Play to see your worlds.", later.Find("TutorialMessageEntry").description.text);
            later.Do("tap MenuSelect.Show", "wait 15");
            // After Play the hint moves on to the create button and stays shown; only tapping that
            // button ends the intro.
            Assert.Equal("Tap here to create a new world.", later.Find("TutorialMessageEntry").description.text);
            Assert.True(later.Find("TutorialMessageEntry").gameObject.activeSelf);
            later.Do("tap MenuSelect.ToCreateNewWorldPn", "wait 15");
            Assert.False(later.Find("TutorialMessageEntry").gameObject.activeSelf);
            Assert.False(later.Find("S_MenuIntro").IsEnabled);
        }
    }

    [Fact]
    public void SettingsAreKeptAcrossARestart()
    {
        using (Device device = new Device())
        {
            // Music plays on a first start.
            Assert.True(device.Find("S_MainMenuController").bgAudio.isPlaying);
            // Each setting is tapped once; the values read after the restart are the ones these
            // taps left.
            device.Do("tap S_MenuSettings.Show", "tap S_MenuSettings.SwitchAutoJump", "tap S_MenuSettings.SwitchMusic",
                "tap S_MenuSettings.SwitchSound", "tap S_MenuSettings.ReverseYAxis", "tap S_MenuSettings.ChangeSensitivity",
                "tap S_MenuSettings.ChangeIndicator", "tap S_MenuSettings.ChangeNotification");
            // Switching music off stops the menu's background audio at once, not only on the next
            // start.
            Assert.False(device.Find("S_MainMenuController").bgAudio.isPlaying);
            Assert.Equal("OFF", device.Find("S_MenuSettings").musicLabel.text);
        }
        using (Device next = new Device())
        {
            Assert.False(next.Get("GlobalData.autoJump"));
            Assert.False(next.Get("GlobalData.musicSwitch"));
            Assert.False(next.Get("GlobalData.soundSwitch"));
            Assert.True(next.Get("GlobalData.reverseYAxis"));
            Assert.Equal(2, (int)next.Get("GlobalData.sensitivityLevel"));
            Assert.False(next.Get("GlobalData.showIndicator"));
            Assert.False(next.Get("GlobalData.showNotification"));
            // Music stays off after the restart, and switching it back on starts the audio again.
            Assert.False(next.Find("S_MainMenuController").bgAudio.isPlaying);
            next.Do("tap S_MenuSettings.Show", "tap S_MenuSettings.SwitchMusic");
            Assert.True(next.Find("S_MainMenuController").bgAudio.isPlaying);
        }
    }

    [Fact]
    public void TheDailyRewardPaysOnceADayAlongTheStreak()
    {
        using (Device device = new Device())
        {
            device.Do("tap MenuDailyReward.Show");
            // On a first start the first day's entry is waiting to be claimed.
            Assert.True(device.Find("UIDailyBonusEntry#0").imgNeedClaim.activeSelf);
            // Claim is tapped twice but pays only once: 50 coins, and the button is disabled after
            // the first claim.
            device.Do("tap MenuDailyReward.Claim", "tap MenuDailyReward.Claim");
            Assert.Equal(50, device.Get("GlobalData.coins"));
            Assert.True(device.Find("UIDailyBonusEntry#0").imgClaimed.activeSelf);
            Assert.False(device.Find("MenuDailyReward").claimBt.isEnabled);
        }
        using (Device nextDay = new Device())
        {
            // Setting LastLogin to yesterday, as an invariant short date, makes this start count
            // as the streak's next day, which adds 100 coins for 150 in all.
            nextDay.Call("UnityEngine.PlayerPrefs", "SetString", "LastLogin", DateTime.Now.AddDays(-1).ToString("d", CultureInfo.InvariantCulture));
            nextDay.Do("tap MenuDailyReward.Show", "tap MenuDailyReward.Claim");
            Assert.Equal(150, nextDay.Get("GlobalData.coins"));
        }
    }

    [Fact]
    public void TheRatePromptComesAfterTheFirstWorld()
    {
        using (Device first = new Device())
        {
            // With no world yet, the rate prompt stays hidden.
            Assert.False(first.Find("MenuRate").gameObject.activeSelf);
        }
        CreateWorld("Home", false);
        using (Device device = new Device())
        {
            // Once a world exists, the next start shows the prompt and records that it was shown.
            Assert.True(device.Find("MenuRate").gameObject.activeSelf);
            Assert.True(device.Get("GlobalData.isRateShown"));
            device.Do("tap MenuRate.ToPnRateGame");
            Assert.True(device.Find("MenuRate").pnRateGame.activeSelf);
            // Going on to rate closes the whole prompt.
            device.Do("tap MenuRate.ToRate");
            Assert.False(device.Find("MenuRate").gameObject.activeSelf);
        }
    }

    [Fact]
    public void GemsBuyCoinsOnlyWhenThereAreEnough()
    {
        using (Device device = new Device())
        {
            // Coin pack #0 is paid in gems. With none, the purchase only shows the toast, which is
            // matched word for word, and pays no coins.
            device.Do("tap MenuInAppBuyInMain.ShowTabCoin", "tap UIInAppPurchaseEntry#0.OnPurchase");
            Assert.Contains("Toast: your  don't have enough gem !", device.Output);
            Assert.Equal(0, device.Get("GlobalData.coins"));
            device.Set("GlobalData.gems", 30);
            // With 30 gems, the pack costs 10 and gives 100 coins, leaving 30 - 10 = 20 gems.
            device.Do("tap UIInAppPurchaseEntry#0.OnPurchase");
            Assert.Equal(20, device.Get("GlobalData.gems"));
            Assert.Equal(100, device.Get("GlobalData.coins"));
            Assert.Equal("100", device.Find("MenuInAppBuyInMain").txtCoin.text);
        }
        // Both balances are kept across the restart.
        using (Device next = new Device())
        {
            Assert.Equal(100, next.Get("GlobalData.coins"));
            Assert.Equal(20, next.Get("GlobalData.gems"));
        }
    }

    [Fact]
    public void NothingIsPaidWithoutBillingOrVideo()
    {
        using (Device device = new Device())
        {
            device.Do("tap UIPurchaseConfirmationInMain.ShowInAppPurchaseGem");
            Assert.True(device.Find("MenuInAppBuyInMain").gameObject.activeSelf);
            // A gem pack, an ad reward and the limited sale are all tried. None of them pays in
            // this run, the sale's timer stays at a full 24 hours, and the sale still asks to be
            // shown.
            device.Do("tap UIInAppPurchaseEntry#0.OnPurchase", "tap MenuInAppBuyInMain.ShowAd", "tap UILimitSales.Show", "tap UILimitSales.OnBuy");
            Assert.Equal("TIME LEFT: 24:00:00", device.Find("UILimitSales").leftTime.text);
            Assert.Equal(0, device.Get("GlobalData.gems"));
            Assert.Equal(0, device.Get("GlobalData.coins"));
            Assert.True(device.Get("GlobalData.limitSalesController").NeedShowLimitSales());
        }
    }

    /// <summary>
    /// Creates and saves a world in its own Device, which is closed before the caller starts again.
    /// survival taps the survival mode; otherwise the default mode, GameModel 0, stays.
    /// </summary>
    private static void CreateWorld(string name, bool survival)
    {
        using (Device device = new Device())
        {
            device.Do("tap MenuSelect.ToCreateNewWorldPn", "type S_ProduceWorld.inputFiled " + name);
            if (survival)
            {
                device.Do("tap S_ProduceWorld.SelectSurvivalModel");
            }
            device.Do("tap S_ProduceWorld.CreateNewWorld");
        }
    }
}
