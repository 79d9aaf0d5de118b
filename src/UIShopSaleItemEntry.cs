/*
 * View for one sale slot whose labels and sprites UIShop fills. The two methods switch between the
 * normal and sold-out look: sold out disables the icon button, swaps the price background and
 * shows the sold-out mark.
 */
using UnityEngine;

public class UIShopSaleItemEntry : MonoBehaviour 
{
	
	public UISprite imgBt;
	
	public UIButton btIcon;
	
	public UILabel txtNum;
	
	public UILabel txtPrice;
	
	public UISprite imgBack;
	
	public UISprite imgPrice;
	
	public UISprite imgSoldOut;
	
	public UISprite imgPriceBack;
	
	public string normalPriceBackSpriteName;
	
	public string soldOutPriceBackSpriteName;
	
	public void HideSoldOut()
	{
		btIcon.isEnabled = true;
		imgPriceBack.spriteName = normalPriceBackSpriteName;
		imgSoldOut.enabled = false;
	}
	
	public void ShowSoldOut()
	{
		btIcon.isEnabled = false;
		imgPriceBack.spriteName = soldOutPriceBackSpriteName;
		imgSoldOut.enabled = true;
	}
}
