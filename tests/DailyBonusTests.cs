/*
 * Checks how the daily bonus controller turns the last login date and the streak kept in
 * PlayerPrefs into whether to show the bonus and the current streak. Each step writes those two
 * values directly, then calls NeedShowDailyBonus, which the assertions show also sets
 * continousLoginDays. GameTest gives each test an empty data folder, so the first call finds no
 * login saved.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class DailyBonusTests : GameTest
{
    [Fact]
    public void StreakFollowsTheDaysBetweenLogins()
    {
        DailyBonusController controller = new DailyBonusController();
        Assert.True(controller.NeedShowDailyBonus());
        Assert.Equal(0, controller.continousLoginDays);

        controller.SetContinousLoginDays();
        Assert.False(controller.NeedShowDailyBonus());
        Assert.Equal(1, controller.continousLoginDays);

        PlayerPrefs.SetString(DailyBonusController.LAST_LOGIN_TAG, DateTime.Now.AddDays(-1).ToString("d", CultureInfo.InvariantCulture));
        PlayerPrefs.SetInt(DailyBonusController.CONTINOUS_LOGIN_DAYS_TAG, 3);
        Assert.True(controller.NeedShowDailyBonus());
        Assert.Equal(3, controller.continousLoginDays);

        // With yesterday's login still stored, a streak of 7 reads back as 0.
        PlayerPrefs.SetInt(DailyBonusController.CONTINOUS_LOGIN_DAYS_TAG, 7);
        Assert.True(controller.NeedShowDailyBonus());
        Assert.Equal(0, controller.continousLoginDays);

        // A three-day gap between logins resets a streak of 4 to 0.
        PlayerPrefs.SetString(DailyBonusController.LAST_LOGIN_TAG, DateTime.Now.AddDays(-3).ToString("d", CultureInfo.InvariantCulture));
        PlayerPrefs.SetInt(DailyBonusController.CONTINOUS_LOGIN_DAYS_TAG, 4);
        Assert.True(controller.NeedShowDailyBonus());
        Assert.Equal(0, controller.continousLoginDays);

        // A login kept while the device was in one language is read the same in another.
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo("fa-IR");
            controller.SetContinousLoginDays();
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Assert.False(controller.NeedShowDailyBonus());
            Assert.Equal(1, controller.continousLoginDays);
        }
        finally
        {
            // Restored in finally so that a failed assertion does not leave the culture changed
            // for later tests.
            CultureInfo.CurrentCulture = culture;
        }
    }
}
