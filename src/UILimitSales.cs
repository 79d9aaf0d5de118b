/*
 * Limited-time offer panel. Show starts the offer timer on GlobalData.limitSalesController, shows
 * the money bar and replays the scale tween, and Update redraws the countdown. Buying goes through
 * the native purchase on Android. Elsewhere the controller is told of success at once and the buy
 * buttons are disabled.
 */
using System.Text;
using UnityEngine;

public class UILimitSales : NewUIBase
{
    public UILabel leftTime;
    /// <summary>
    /// Last value written to the label; it starts at -1 so that the first call normally redraws.
    /// </summary>
    private int lastLeftSeconds = -1;
    public UILabel txtCoin;
    public UILabel txtGem;
    public GameObject objMoney;
    public GameObject objBtBuy;
    public TweenScale scaleTweener;

    private StringBuilder sbLeftTime;

    private void Awake()
    {
        // Created in Awake so it exists before Show or Update, then reused for every redraw.
        this.sbLeftTime = new StringBuilder(20);
    }

    public void ForbidButtonBuy()
    {
        // Only UIButton components on objBtBuy itself are disabled, not those on child objects.
        foreach (UIButton button in this.objBtBuy.GetComponents<UIButton>())
        {
            button.isEnabled = false;
        }
    }

    public override void Hide()
    {
        base.Hide();
        NGUITools.SetActive(this.objMoney, false);
    }

    public void OnBuy()
    {
        MonoInstance<ButtonSoundController>.instance.Play();
        if (Application.platform == RuntimePlatform.Android)
        {
            Platform.FlurryLimitedSales(1);
            Platform.Purchase(12);
        }
        else
        {
            GlobalData.limitSalesController.OnPurchaseSuccess();
            this.ForbidButtonBuy();
        }
    }

    private void RefreshMoney()
    {
        this.txtCoin.text = GlobalData.coins.ToString();
        this.txtGem.text = GlobalData.gems.ToString();
    }

    private void SetLeftTime()
    {
        int leftTime = GlobalData.limitSalesController.GetLeftTime();
        // Rebuilds the text only when the remaining seconds change, even though Update calls this
        // every frame.
        if (this.lastLeftSeconds != leftTime)
        {
            // 0xe10 is 3600: for example, 3725 s gives 1 h, 2 min and 5 s, shown as TIME LEFT:
            // 01:02:05.
            int num2 = leftTime / 0xe10;
            int num3 = (leftTime % 0xe10) / 60;
            int num4 = leftTime % 60;
            this.sbLeftTime.Length = 0;
            this.sbLeftTime.Append("TIME LEFT: ");
            this.sbLeftTime.AppendFormat("{0:D2}:{1:D2}:{2:D2}", num2, num3, num4);
            this.leftTime.text = this.sbLeftTime.ToString();
            this.lastLeftSeconds = leftTime;
        }
    }

    public override void Show()
    {
        base.Show();
        // Restarts the offer timer on every Show, before the first countdown draw.
        GlobalData.limitSalesController.SetStartTime();
        this.SetLeftTime();
        this.RefreshMoney();
        NGUITools.SetActive(this.objMoney, true);
        this.scaleTweener.ResetToBeginning();
        this.scaleTweener.PlayForward();
        Platform.FlurryLimitedSales(0);
    }

    public void ShowInAppPurchaseCoin()
    {
        // RefreshMoney is passed as the close callback, so these balances update when the shop
        // hides.
        MonoInstance<S_MainMenuController>.instance.menuInAppBuy.Show(MoneyType.Coin, new PurchaseCallBack(this.RefreshMoney));
    }

    public void ShowInAppPurchaseGem()
    {
        MonoInstance<S_MainMenuController>.instance.menuInAppBuy.Show(MoneyType.Gem, new PurchaseCallBack(this.RefreshMoney));
    }

    private void Update()
    {
        this.SetLeftTime();
    }
}
