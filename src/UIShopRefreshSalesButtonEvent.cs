/*
 * Refresh button for the shop's goods. A click opens the purchase confirmation with the configured
 * price and currency, passing RefreshShopSales as the callback that rerolls the goods and updates
 * the money counters.
 */
using UnityEngine;

public class UIShopRefreshSalesButtonEvent : MonoBehaviour {
	
	public UIShop uiShop;
	
	public int price;
	
	public MoneyType moneyType;
	
	void ButtonClick (GameObject go)
	{
		MonoInstance<GameSceneController>.instance.uiPurchaseComfirmation.Show(
            GlobalStringManager.dict["purchase_refresh_sales"], 
            price, 
            moneyType, 
            RefreshShopSales,
            JumpType.ShopRefresh
			);
	}
	
	private void RefreshShopSales()
	{
		uiShop.RefreshSales(true);
		uiShop.RefreshMoney();
	}
	
	// Use this for initialization
	void Start () 
	{
		GetComponent<UIEventListener>().onClick = ButtonClick;
	}
}
