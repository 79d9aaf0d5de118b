/*
 * Tracks a login streak in PlayerPrefs and decides whether to show the daily bonus.
 * NeedShowDailyBonus must run first to set continousLoginDays, which starts at -1.
 * SetContinousLoginDays then stores today's date and the streak plus one.
 */
using System;
using System.Globalization;
using UnityEngine;

public class DailyBonusController
{
    public const string CONTINOUS_LOGIN_DAYS_TAG = "ContinousLogin";

    public const string LAST_LOGIN_TAG = "LastLogin";

    public const int MAX_CONTINOUS_LOGIN_DAYS = 7;

    public bool needShowDailyBonus;

    public int continousLoginDays = -1;

    public bool NeedShowDailyBonus()
    {
        if (!PlayerPrefs.HasKey(LAST_LOGIN_TAG))
        {
            continousLoginDays = 0;
            return true;
        }
        string lastLogin = PlayerPrefs.GetString(LAST_LOGIN_TAG);
        // The date is stored without a time, so it parses as midnight of the last login day. A gap
        // of 24 to 48 hours from that point therefore means the login falls on the next calendar
        // day.
        TimeSpan timeSpan = DateTime.Now - DateTime.Parse(lastLogin, CultureInfo.InvariantCulture);
        if (timeSpan.TotalHours >= 24.0 && timeSpan.TotalHours < 48.0)
        {
            continousLoginDays = PlayerPrefs.GetInt(CONTINOUS_LOGIN_DAYS_TAG, 0);
            // After 7 days the streak restarts: a stored 7 becomes 0 here and is saved as 1.
            if (continousLoginDays >= MAX_CONTINOUS_LOGIN_DAYS)
            {
                continousLoginDays = 0;
            }
            return true;
        }
        if (timeSpan.TotalHours >= 48.0)
        {
            continousLoginDays = 0;
            return true;
        }
        // Under 24 hours, which also covers a clock set back, means the same day: the stored
        // streak is loaded and no bonus is due.
        continousLoginDays = PlayerPrefs.GetInt(CONTINOUS_LOGIN_DAYS_TAG, 0);
        return false;
    }

    public void SetContinousLoginDays()
    {
        PlayerPrefs.SetString(LAST_LOGIN_TAG, DateTime.Now.ToString("d", CultureInfo.InvariantCulture));
        PlayerPrefs.SetInt(CONTINOUS_LOGIN_DAYS_TAG, continousLoginDays + 1);
    }
}
