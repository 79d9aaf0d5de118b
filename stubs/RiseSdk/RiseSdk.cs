// Stand-in for the RiseSdk ad, billing and analytics SDK and its Android glue (Platform, HomeKey): no ad is shown,
// no video is ever ready, every purchase answers unpaid, analytics go nowhere, a toast is written to the log.
using System;
using UnityEngine;

public class RiseSdk
{
    public enum PaymentResult
    {
        SUCCESS,
        FAILED
    }

    public static RiseSdk Instance { get; } = new RiseSdk();

    public void ShowAd(string tag)
    {
    }

    public void ShowBanner(int position)
    {
    }

    public void CloseBanner()
    {
    }

    public void OnExit()
    {
    }

    public void Rate()
    {
    }
}

public static class RiseSdkListener
{
    public static event Action<RiseSdk.PaymentResult, int> OnPaymentEvent;

    internal static void Answer(RiseSdk.PaymentResult result, int billId)
    {
        if (OnPaymentEvent != null)
        {
            OnPaymentEvent(result, billId);
        }
    }
}

public static class Platform
{
    public static void Purchase(int billId)
    {
        RiseSdkListener.Answer(RiseSdk.PaymentResult.FAILED, billId);
    }

    public static bool IsVideoReady()
    {
        return false;
    }

    public static void ShowVideoAd(string name, string callback, GameObject receiver)
    {
    }

    public static bool IsFullScreenReady()
    {
        return false;
    }

    public static void ShowFullScreen()
    {
    }

    public static void ShowFullScreenExit()
    {
    }

    public static void CloseFullScreen()
    {
    }

    public static void ShowFeatureView(int position)
    {
    }

    public static void CloseFeatureView()
    {
    }

    public static void OnGameFinished()
    {
    }

    public static void FlurrySetting(int setting)
    {
    }

    public static void FlurryDailyBonus(int day)
    {
    }

    public static void FlurryLimitedSales(int step)
    {
    }

    public static void FlurryPurchaseJump(int tab)
    {
    }

    public static void FlurryCraft(int itemId)
    {
    }

    public static void FlurryInventorySlot(int capacity)
    {
    }
}

public static class HomeKey
{
    // Set after every ad so that the pause it causes is not taken for the home key.
    public static bool handAd;

    public static void showToast(string text)
    {
        Debug.Log("Toast: " + text);
    }
}
