/*
 * Shop screen with a row of ten sale slots, the player's package for selling, money counters and a
 * countdown to the next automatic restock. Show fetches the shop and player from World before
 * activating, since Update reads the shop every frame. Buying and selling go through Shop, then
 * the sales, package and money views are refreshed. The sell panel tracks one selected package
 * entry and an amount between one and that entry's count.
 */
using UnityEngine;
using System.Text;

public class UIShop : MonoBehaviour 
{
	private const string SOLD_OUT_TEXT = "SOLD OUT";
	
	private const int MIN_SELL_AMOUNT = 1;
	
	public float salesScrollExtWidth = 500f;

	public UIShopPackage uiShopPackage;
	
	public UIShopSaleItemEntry[] saleItemList;
	
	public UISprite sellImgIcon;
	
	public UILabel sellTxtNum;
	
	public UILabel sellPrice;
	
	public UILabel playerCoins;
	
	public UILabel playerGems;
	
	public UIScrollView salesScrollView;
	
	public UIPanel salesScrollViewPanel;
	
	public UIArrowGroup leftArrow;
	
	public UIArrowGroup rightArrow;
	
	public string coinSpriteName;
	
	public string gemSpriteName;
	
	public UILabel leftTime;
	
	private Shop shop;
	
	private S_EssePlayer player;
	
	private ItemPackageEntry sellItemEntry;
	
	private int sellAmount;
	
	private int lastLeftSeconds = -1;
	
	private StringBuilder sbLeftTime;
	
	void Awake()
	{
		sbLeftTime = new StringBuilder(20);
	}
	
	public void BuyItem(UIShopSaleItemEntry saleEntry)
	{
		MonoInstance<AudioManager>.instance.PlayButtonSound();
		// Assumes at least ten sale slots, and a slot's index is the shop's sale index. Views
		// refresh only when the purchase succeeds.
		for(int i = 0; i < 10; i++)
		{
			if(saleEntry == saleItemList[i])
			{
				if(shop.BuyFromShop(player, i))
				{
					RefreshSales();
					uiShopPackage.RefreshPackage();
					RefreshMoney();
				}
				break;
			}
		}
	}
	
	public void ClearSellItem()
	{
		sellItemEntry = null;
		sellAmount = 1;
		sellImgIcon.enabled = false;
		sellTxtNum.enabled = false;
		sellPrice.text = "0";
	}
	
	public void HandleExitEvent()
	{
		Hide();
		MonoInstance<GameSceneController>.instance.uiPlaying.Show();
	}

	public void Hide()
	{
		NGUITools.SetActive(this.gameObject, false);
	}
	
	public void MinusSellAmount()
	{
		// The amount never drops below MIN_SELL_AMOUNT, and the price shown is amount times unit
		// price, e.g. going from 3 to 2 at 20 each shows 40.
		if(sellItemEntry != null && sellItemEntry.id >=0 && sellAmount > MIN_SELL_AMOUNT)
		{
			sellAmount--;
			sellTxtNum.text = "x" + sellAmount;
			sellPrice.text = (sellAmount*Item.GetItemPrice(sellItemEntry.id)).ToString();
		}
	}
	
	public void PlusSellAmount()
	{
		// Capped at the entry's current count.
		if(sellItemEntry != null && sellItemEntry.id >= 0 && sellAmount < sellItemEntry.count)
		{
			sellAmount++;
			sellTxtNum.text = "x" + sellAmount;
			sellPrice.text = (sellAmount * Item.GetItemPrice(sellItemEntry.id)).ToString();
		}
	}
	
	public void RefreshMoney()
	{
		playerCoins.text = GlobalData.coins.ToString();
		playerGems.text = GlobalData.gems.ToString();
	}
	
	public void RefreshSales(bool refreshItems = false)
	{	
		// Only a true argument rerolls the goods and scrolls back to the start; otherwise the
		// existing entries are just redrawn.
		if(refreshItems) 
		{
			shop.RefreshSales();
			salesScrollView.ResetPosition();
		}
		for(int i = 0; i < 10; i++)
		{
			ShopEntry entry = shop.GetSaleEntry(i);
			saleItemList[i].imgBt.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[entry.itemID];
			saleItemList[i].txtNum.text = "x" + entry.amount;
			saleItemList[i].imgPrice.spriteName = entry.moneyType == MoneyType.Coin ? coinSpriteName : gemSpriteName;
			saleItemList[i].txtPrice.text = entry.price.ToString();
			if(entry.isSoldOut) 
			{
				saleItemList[i].ShowSoldOut();
			}
			else
			{
				saleItemList[i].HideSoldOut();
			}
		}
	}
	
	private bool SalesScrollBegin()
	{
		// Counts as the left end when near it: with a clipSoftness.x of 40, any x of 20 or more is
		// the start.
		return salesScrollView.transform.localPosition.x >= salesScrollViewPanel.clipSoftness.x-20;
	}
	
	private bool SalesScrollEnd()
	{
		// With softness 40 and the default extra width of 500, an x of -520 or less counts as the
		// end.
		return salesScrollView.transform.localPosition.x <= -(salesScrollViewPanel.clipSoftness.x+salesScrollExtWidth-20);
	}
	
	public void SellItem()
	{
		if(sellItemEntry != null && sellItemEntry.id >= 0)
		{
			shop.SellToShop(player, sellItemEntry, sellAmount);
			// Checked again after the sale: if the entry no longer holds an item, the sell panel
			// is cleared; otherwise the amount goes back to one.
			if(sellItemEntry != null && sellItemEntry.id >=0)
			{
				sellAmount = 1;
				sellTxtNum.text = "x" + sellAmount;
				sellPrice.text = (sellAmount * Item.GetItemPrice(sellItemEntry.id)).ToString();
			}
			else
			{
				ClearSellItem();
			}
			uiShopPackage.RefreshPackage();
			RefreshMoney();
		}
	}
	
	public void SetSellItem(ItemPackageEntry itemEntry)
	{
		// A null or empty entry (id below zero) blanks the panel without resetting sellAmount.
		if(itemEntry == null || itemEntry.id < 0)
		{
			sellImgIcon.enabled = false;
			sellTxtNum.enabled = false;
			sellItemEntry = null;
			sellPrice.text = "0";
		}
		else
		{
			sellItemEntry = itemEntry;
			sellAmount = 1;
			sellImgIcon.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[itemEntry.id];
			sellTxtNum.text = "x" + sellAmount;
			sellPrice.text = (sellAmount*Item.GetItemPrice(itemEntry.id)).ToString();
			sellImgIcon.enabled = true;
			sellTxtNum.enabled = true;
		}
	}
	
	public void Show()
	{
		shop = MonoInstance<World>.instance.shop;
		player = MonoInstance<World>.instance.obleTro_Man;
		NGUITools.SetActive(this.gameObject, true);
		uiShopPackage.Show();
		salesScrollView.ResetPosition();
		leftArrow.Hide();
		rightArrow.Show();
		RefreshSales();
		RefreshMoney();
		ClearSellItem();
	}
	
	public void ShowInAppPurchaseCoin()
	{
		// RefreshMoney is passed so the counters update after a purchase; the analytics call gets
		// 0 for coins and 1 for gems.
		MonoInstance<GameSceneController>.instance.uiInAppPurchase.Show(MoneyType.Coin, RefreshMoney);
		Platform.FlurryPurchaseJump(0);
	}
	
	public void ShowInAppPurchaseGem()
	{
		MonoInstance<GameSceneController>.instance.uiInAppPurchase.Show(MoneyType.Gem, RefreshMoney);
		Platform.FlurryPurchaseJump(1);
	}
	
	private void Update()
	{
		if(SalesScrollBegin())
		{
			leftArrow.Hide();
		}
		else
		{
			leftArrow.Show();
		}
		
		if(SalesScrollEnd())
		{
			rightArrow.Hide();
		}
		else
		{
			rightArrow.Show();
		}
		
		int leftSeconds = shop.GetLeftTime();
		
		// The text is rebuilt only when the second changes, reusing one StringBuilder; 3725
		// seconds shows as 01:02:05.
		if(lastLeftSeconds != leftSeconds)
		{
			int hour = leftSeconds/3600;
			int minute = leftSeconds%3600/60;
			int second = leftSeconds%60;
			
			sbLeftTime.Length = 0;
			sbLeftTime.AppendFormat("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
			leftTime.text = sbLeftTime.ToString();
			
			lastLeftSeconds = leftSeconds;
		}
		
		// At zero, the refresh time is reset and new goods are rolled and shown.
		if(leftSeconds == 0)
		{
			shop.ResetLastRefreshTime();
			RefreshSales(true);
		}
	}

}
