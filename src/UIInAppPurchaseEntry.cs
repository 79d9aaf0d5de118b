/*
 * One shop offer row. Its button passes the row itself to the owning UIInAppPurchase, which
 * resolves it by its position in the entry array. SetMoneyType switches which icon, multiplier,
 * amount and price widgets are visible for the coin or gem tab.
 */
using UnityEngine;

public class UIInAppPurchaseEntry : MonoBehaviour
{
    public UIInAppPurchase uiInAppPurchase;
    public UISprite imgCoin;
    public UILabel imgCoinMultipler;
    public UILabel imgCoinAmount;
    public UISprite imgGem;
    public UILabel imgGemMultipler;
    public UILabel imgGemAmount;
    public UISprite imgDollar;
    public UISprite imgDollar2;
    public UILabel imgMoneyAmount;
    public UILabel imgMoneyAmount2;
    /// <summary>
    /// Passes this instance rather than an index; the panel locates it by reference.
    /// </summary>
    public void OnPurchase()
    {
        this.uiInAppPurchase.Purchase(this);
    }

    public void SetMoneyType(MoneyType moneyType)
    {
            // state is reused in chained assignments, so each group of three widgets gets one
            // value.
            bool state;
            // Coin shows the coin widgets with the second price pair (imgDollar2,
            // imgMoneyAmount2); any other type shows the gem widgets with the first pair.
            if (moneyType == MoneyType.Coin)
            {
                this.imgCoinAmount.enabled = state = true;
                this.imgCoinMultipler.enabled = state;
                this.imgCoin.enabled = state;
                this.imgGemAmount.enabled = state = false;
                this.imgGemMultipler.enabled = state;
                this.imgGem.enabled = state;
                this.imgDollar.enabled = false;
                this.imgDollar2.enabled = true;
                this.imgMoneyAmount2.enabled = true;
                this.imgMoneyAmount.enabled = false;
            }
            else
            {
                this.imgCoinAmount.enabled = state = false;
                this.imgCoinMultipler.enabled = state;
                this.imgCoin.enabled = state;
                this.imgGemAmount.enabled = state = true;
                this.imgGemMultipler.enabled = state;
                this.imgGem.enabled = state;
                this.imgMoneyAmount2.enabled = false;
                this.imgMoneyAmount.enabled = true;
                this.imgDollar.enabled = true;
                this.imgDollar2.enabled = false;
            }
      
    }
}
