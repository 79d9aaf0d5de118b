/*
 * Plays the game's start through a Device and checks three things. It checks that the game opens
 * on the main menu with the tutorial message and the first tip, and writes no error output. It
 * checks that coins, gems, unlocks and achievement counts changed before quitting in one Device
 * are read back unchanged by a fresh Device. It checks that game data values parse to the same
 * floats under a culture that writes decimals with a comma. Each Device is disposed by its using
 * block, and the second profile Device is created only after the first has quit and been disposed.
 */
using System;
using System.Globalization;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void TheGameStartsToTheMainMenu()
    {
        using (Device device = new Device())
        {
            Assert.Equal("MainMenu", device.Get("Host.scene"));
            Assert.True(device.Find("S_MenuMain").gameObject.activeInHierarchy);
            Assert.Equal("New here? Start with the tutorial!", device.Find("TutorialMessageEntry").description.text);
            Assert.Equal("Tap a block to dig it; hold to dig faster with the right tool.", device.Get("GlobalStringManager.tips").Current);
            Assert.DoesNotContain("Error", device.Output);
        }
    }

    [Fact]
    public void TheProfileSavedByOneRunIsReadByTheNext()
    {
        using (Device first = new Device())
        {
            first.Set("GlobalData.coins", 1234);
            first.Set("GlobalData.gems", 56);
            first.Get("GlobalData.mountUnlockArray")[2] = true;
            first.Get("GlobalData.drawingArray")[1].isUnlocked = true;
            dynamic achievements = first.Get("GlobalData.achievementManager");
            achievements.achievementArray[0].SetLevel(2);
            achievements.AddCraftItemCount(260, 7);
            achievements.AddBreakedBlockCount(4, 30);
            achievements.AddKillCount(5, 3);
            // The quit goes through the quit screen's own handler, after every value is set,
            // because the second Device expects all of them back.
            first.Do("tap UIQuit.Show", "tap UIQuit.HandleQuitEvent");
            Assert.True(first.Get("UnityEngine.Engine.quitRequested"));
        }
        using (Device next = new Device())
        {
            Assert.Equal(1234, next.Get("GlobalData.coins"));
            Assert.Equal(56, next.Get("GlobalData.gems"));
            Assert.True(next.Get("GlobalData.mountUnlockArray")[2]);
            // Untouched neighbours must stay false, so the profile holds just the entries set
            // rather than a whole array turned on.
            Assert.False(next.Get("GlobalData.mountUnlockArray")[3]);
            Assert.True(next.Get("GlobalData.drawingArray")[1].isUnlocked);
            Assert.False(next.Get("GlobalData.drawingArray")[0].isUnlocked);
            dynamic achievements = next.Get("GlobalData.achievementManager");
            Assert.Equal(2, achievements.achievementArray[0].Level);
            Assert.Equal(7, achievements.GetCraftItemCount(260));
            Assert.Equal(30, achievements.GetBreakedBlockCount(4));
            Assert.Equal(3, achievements.GetKillCount(5));
        }
    }

    [Fact]
    public void TheGamesDataIsReadAlikeWhereACommaSeparatesDecimals()
    {
        // Kept so the finally can restore it; otherwise later tests in the same process would run
        // under de-DE.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE writes one half as "0,5", so any parse that follows the current culture would read
        // the data's decimals differently.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            using (Device device = new Device())
            {
                Play.EnterNewWorld(device, true);
                // Dirt's hardness, a dungeon's health ratio, a mount's favour lost a metre, and ripe wheat's saturation.
                Assert.Equal(0.5f, (float)device.Get("Block.blocks")[1].GetBlockHardness());
                // The enum value is built from its number at runtime and cast to dynamic, so the
                // call binds to the game's PortalType.
                dynamic dungeons = Play.World(device).portalController.GetPortalList((dynamic)Enum.ToObject(device.GameType("PortalType"), 1));
                Assert.Equal(1.5f, (float)dungeons[1].dungeonInfo.healthRadio);
                Assert.Equal(0.1f, (float)Play.World(device).tamedEntityManager.entitiesCanBeTamed[0].summoningFavorDecPerMeter);
                Assert.Equal(0.6f, (float)device.Get("Item.itemPropertyList")[282].foodSaturationLevelValue);
            }
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}
