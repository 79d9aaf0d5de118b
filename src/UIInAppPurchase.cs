/*
 * Drives the coin and gem shop panel. Show records the active currency tab and a close callback,
 * refreshes tab sprites and balance labels, and pauses the TimeManager; Hide resumes it and runs
 * the callback. Entry rows call Purchase, which finds the row's index and then acts by platform.
 * On Android it either requests a native video and grants a fixed reward (gem tab) or trades gems
 * for coins (coin tab); elsewhere it credits the tab's currency directly. Native payment results
 * arrive through RiseSdkListener and are credited as gems.
 */
using UnityEngine;

public class UIInAppPurchase : MonoBehaviour
{
    public MoneyType purchaseType;
    public UISprite[] btTabs;
    public UISprite[] btTitles;
    public GameObject tabVideo;
    public UIInAppPurchaseEntry[] uiInAppPurchaseEntrys;
    /// <summary>
    /// coinCount, gemCount and payGemCount are indexed by an entry's position in
    /// uiInAppPurchaseEntrys, so each must be at least as long as that array.
    /// </summary>
    public int[] coinCount;
    public int[] gemCount;
    public UILabel txtCoin;
    public UILabel txtGem;
    public string normalTabGemSpriteName;
    public string normalTabGoldSpriteName;
    public string normalTabSpriteName;
    public string highLightTabSpriteName;
    public string normalCoinTitleSpriteName;
    public string highLightCoinTitleSpriteName;
    public string normalGemTitleSpriteName;
    public string highLightGemTitleSpriteName;
    /// <summary>
    /// Set by Show and invoked on every Hide; it stays null when Show was given no callback.
    /// </summary>
    private PurchaseCallBack purchaseCallBack;
    public int[] payGemCount;
    public int s = 1;

    public void GetVideoReward()
    {
        GlobalData.GetVideoReward();
    }

    public virtual void Hide()
    {
        NGUITools.SetActive(base.gameObject, false);
        if (this.purchaseCallBack != null)
        {
            this.purchaseCallBack();
        }
        if (MonoInstance<TimeManager>.instance != null)
        {
            MonoInstance<TimeManager>.instance.Resume();
        }
    }

    private void OnDestroy()
    {
        // Removes the handler that Start registered, so a destroyed panel no longer receives
        // payment events.
        RiseSdkListener.OnPaymentEvent -= new System.Action<RiseSdk.PaymentResult, int>(this.OnPaymentResult);
    }

    private void OnPaymentResult(RiseSdk.PaymentResult resultCode, int billId)
    {
        RiseSdk.PaymentResult result2 = resultCode;
        // Only a successful result is credited, and billId is used directly as an index into
        // gemCount.
        if (result2 == RiseSdk.PaymentResult.SUCCESS)
        {
            this.OnPurchaseConfirm(billId, MoneyType.Gem);
        }
    }

    public void OnPurchaseConfirm(int index, MoneyType moneyType)
    {
        // Any type other than Coin is treated as gems.
        if (moneyType == MoneyType.Coin)
        {
            GlobalData.coins += this.coinCount[index];
        }
        else
        {
            GlobalData.gems += this.gemCount[index];
        }
        // Both this panel's labels and the playing HUD's labels are refreshed before saving, so
        // the shown balance matches what is stored.
        this.RefreshMoney();
        if (NewUIPlaying._instance != null) NewUIPlaying._instance.RefreshMoney();
        GlobalDataFile.SaveData();
    }

    public void Purchase(UIInAppPurchaseEntry purchaseEntry)
    {
        int index = -1;
        // There is no break, so if an entry appears twice the last match wins; an entry not in the
        // array leaves index at -1 and nothing is bought.
        for (int i = 0; i < this.uiInAppPurchaseEntrys.Length; i++)
        {
            if (purchaseEntry == this.uiInAppPurchaseEntrys[i])
            {
                index = i;
            }
        }
        if (index >= 0)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (purchaseType == MoneyType.Gem)
                {
                    // Gem tab on Android: with no network, the native side is asked to show an ad
                    // with a check argument. Otherwise a native video is requested, and 1 gem and
                    // 10 coins are credited at once, without waiting for a video callback.
                    if (Application.internetReachability == NetworkReachability.NotReachable)
                    {
                        AndroidJavaClass jc = new AndroidJavaClass("com.nordato.runsub.Tomrun");
                        jc.CallStatic("onShowAd", "checknet");
                    }
                    else
                    {
                        AndroidJavaClass jc = new AndroidJavaClass("com.nordato.runsub.Tomrun");
                        jc.CallStatic("onShowVideo");
                        GlobalData.gems += 1;
                        GlobalData.coins += 10;
                        RefreshMoney();
                        if (NewUIPlaying._instance != null) NewUIPlaying._instance.RefreshMoney();
                        GlobalDataFile.SaveData();
                    }

                    // Set on both gem branches, whether or not the network was reachable.
                    HomeKey.handAd = true;
                }
                else
                {
                    // Coin tab example: payGemCount[2]=5 with 7 gems leaves 2 gems and then adds
                    // coinCount[2] coins through OnPurchaseConfirm; with 4 gems nothing changes
                    // and a toast appears.
                    int gems = payGemCount[index];
                    if (GlobalData.gems >= gems)
                    {
                        GlobalData.gems -= gems;
                        this.OnPurchaseConfirm(index, MoneyType.Coin);
                    }
                    else
                    {
                        HomeKey.showToast("your  don't have enough gem !");
                    }

                }
            }
            else {
                // Off Android, the selected tab's currency is credited with no payment step.
                this.OnPurchaseConfirm(index, this.purchaseType);
            }
        }
        if (NewUIPlaying._instance != null) NewUIPlaying._instance.RefreshMoney();
    }

    public void RefreshMoney()
    {
        this.txtCoin.text = GlobalData.coins.ToString();
        this.txtGem.text = GlobalData.gems.ToString();
    }

    private void RefreshTab()
    {
        // The selected tab gets normalTabSpriteName and the other tab gets its currency-specific
        // sprite; every entry is then switched to show the matching currency.
        if (this.purchaseType == MoneyType.Coin)
        {
            this.btTabs[0].spriteName = this.normalTabSpriteName;
            this.btTabs[1].spriteName = this.normalTabGemSpriteName;
        }
        else
        {
            this.btTabs[0].spriteName = this.normalTabGoldSpriteName;
            this.btTabs[1].spriteName = this.normalTabSpriteName;
        }
        for (int i = 0; i < this.uiInAppPurchaseEntrys.Length; i++)
        {
            this.uiInAppPurchaseEntrys[i].SetMoneyType(this.purchaseType);
        }
    }

    public void Show(MoneyType purchaseType, PurchaseCallBack callBack)
    {
        this.purchaseType = purchaseType;
        this.purchaseCallBack = callBack;
        this.RefreshTab();
        this.RefreshMoney();
        NGUITools.SetActive(base.gameObject, true);
        if (MonoInstance<TimeManager>.instance != null)
        {
            MonoInstance<TimeManager>.instance.Stop();
        }
    }

    public void ShowAd()
    {
        Platform.ShowVideoAd(base.gameObject.name, "GetVideoReward", base.gameObject);
    }

    private void Start()
    {
        // Removing before adding ensures this instance registers the handler at most once.
        RiseSdkListener.OnPaymentEvent -= new System.Action<RiseSdk.PaymentResult, int>(this.OnPaymentResult);
        RiseSdkListener.OnPaymentEvent += new System.Action<RiseSdk.PaymentResult, int>(this.OnPaymentResult);
    }

    public void SwitchTabCoin()
    {
        // Refreshes only on an actual change; balance labels are not refreshed here.
        if (this.purchaseType != MoneyType.Coin)
        {
            this.purchaseType = MoneyType.Coin;
            this.RefreshTab();
        }       
    }

    public void SwitchTabGem()
    {
        if (this.purchaseType != MoneyType.Gem)
        {
            this.purchaseType = MoneyType.Gem;
            this.RefreshTab();
        }
    }
}
