/*
 * Start hooks the click so it asks UIShop to buy the sale slot this object refers to.
 */
using UnityEngine;

public class UIShopSaleSelectEvent : MonoBehaviour 
{
	public UIShop uiShop;
	
	public UIShopSaleItemEntry saleEntry;
	
	void  ButtonClick (GameObject go)
	{
		uiShop.BuyItem(saleEntry);
	}
	
	// Use this for initialization
	void Start ()
	{
		GetComponent<UIEventListener>().onClick = ButtonClick;
	}
}
