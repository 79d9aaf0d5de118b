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
        if (!PlayerPrefs.HasKey("LastLogin"))
        {
            continousLoginDays = 0;
            return true;
        }
        string b = PlayerPrefs.GetString("LastLogin");
        TimeSpan timeSpan = DateTime.Now - DateTime.Parse(b, CultureInfo.InvariantCulture);
        if (timeSpan.TotalHours >= 24.0 && timeSpan.TotalHours < 48.0)
        {
            continousLoginDays = PlayerPrefs.GetInt("ContinousLogin", 0);
            if (continousLoginDays >= 7)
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
        continousLoginDays = PlayerPrefs.GetInt("ContinousLogin", 0);
        return false;
    }

    public void SetContinousLoginDays()
    {
        PlayerPrefs.SetString("LastLogin", DateTime.Now.ToString("d", CultureInfo.InvariantCulture));
        PlayerPrefs.SetInt("ContinousLogin", continousLoginDays + 1);
    }
}
