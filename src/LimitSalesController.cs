using System;
using UnityEngine;

/// <summary>
/// The limited-time sale: it runs for a day from the first time it is shown, until it is bought.
/// </summary>
public class LimitSalesController
{
    public const string START_TIME_TAG = "LimitSalesStart";

    public const string PURCHASED_TAG = "LimitSalesPurchased";

    public const int SALE_SECONDS = 24 * 3600;

    public bool NeedShowLimitSales()
    {
        return PlayerPrefs.GetInt(PURCHASED_TAG, 0) == 0 && GetLeftTime() > 0;
    }

    public void SetStartTime()
    {
        if (!PlayerPrefs.HasKey(START_TIME_TAG))
        {
            PlayerPrefs.SetString(START_TIME_TAG, DateTime.Now.ToString("o"));
        }
    }

    public int GetLeftTime()
    {
        if (!PlayerPrefs.HasKey(START_TIME_TAG))
        {
            return SALE_SECONDS;
        }
        TimeSpan passed = DateTime.Now - DateTime.Parse(PlayerPrefs.GetString(START_TIME_TAG));
        return Math.Max(0, SALE_SECONDS - (int)passed.TotalSeconds);
    }

    public void OnPurchaseSuccess()
    {
        PlayerPrefs.SetInt(PURCHASED_TAG, 1);
    }
}
