/*
 * Runs a purchase dialog with two modes, picked by the static buyModel. Mode 0 trades ten of a
 * cost block from the item package; mode 1 pays coins or gems from GlobalData. Each Show overload
 * sets the mode, labels, price and callback, then showModelPn hides the playing screen's money
 * display and turns on the matching model panel. OnComfirm runs the callback only after the cost
 * is paid. When money is short it opens the in-app purchase screen with RefreshMoney as its
 * callback instead. Hide shows the money display again.
 */
using UnityEngine;

public class UIPurchaseComfirmation : MonoBehaviour {

	public string coinSpriteName;
	public string gemSpriteName;
	public UILabel txtDescription;
	public UILabel txtPrice;
	public UILabel txtPriceBuy;
	public UILabel txCost;
	public UILabel txCostBuy;
	public UILabel txBuyNumbers;
	public UISprite imgMoneyType;
	public UISprite imgBuyRewards;
	public UISprite imgMoneyTypeBuy;
	public UISprite imgCostType;
	public UILabel txtCoin;
	public UILabel txtGem;

	public UIShop uiShop;

	protected int blockType;
	protected int blockCostType;
	protected string blockTypeNmae;
	protected string blockCostTypeName;

	protected int price;

	protected MoneyType moneyType;

	protected PurchaseCallBack purchaseCallBack;

	protected JumpType jumpType;

	public GameObject uiPurchaseComfirmation;
	public GameObject[] model;
	/// <summary>
	/// Static, so one value is shared by every dialog, including the main-menu subclass.
	/// </summary>
	public static int buyModel = 0;//0表示用石块兑换，1表示花金钱买

	/// <summary>
	/// Set by the block-trade Show. While it is true, OnComfirm leaves the dialog open after
	/// handling the confirm.
	/// </summary>
	bool isNeedCraft = false;
	public GameObject moneyObj;

	// Use this for initialization
	void Start () {
	}

	public void Hide() {
		NGUITools.SetActive(gameObject, false);
		NewUIPlaying._instance.money.SetActive(true);
	}


	public void NewHide()
	{
		NGUITools.SetActive(gameObject, false);
		NewUIPlaying._instance.money.SetActive(true);
	}

	public virtual void OnComfirm() {
		if (buyModel == 0)
		{
			// The trade always costs exactly ten of blockCostType, whatever item is being bought.
			if(MonoInstance<World>.instance.itemPackage.GetItemCount(blockCostType) < 10) {
				HomeKey.showToast("You don't have enough " + blockCostTypeName + " !");
			}
			else {
				MonoInstance<World>.instance.itemPackage.ReduceItemCount(blockCostType, 10);
				purchaseCallBack();
			}
		}
		else if (buyModel == 1)//花钱去购买
		{
			// Checks price against the balance of the chosen currency. If it is short, the
			// matching in-app purchase screen opens and the callback does not run.
			if((moneyType == MoneyType.Coin ? GlobalData.coins : GlobalData.gems) < price) {
				if(moneyType == MoneyType.Coin) {
					ShowInAppPurchaseCoin();
				} else {
					ShowInAppPurchaseGem();
				}
			} else {
				if(moneyType == MoneyType.Coin) {
					GlobalData.coins -= price;
				} else {
					GlobalData.gems -= price;
				}
				// The playing screen, this dialog and the shop (when set) all show balances, so
				// each is refreshed after the deduction.
				NewUIPlaying._instance.RefreshMoney();

				RefreshMoney();
				purchaseCallBack();
			}
		}
		if (!isNeedCraft) {
			Hide();
		}
	}

	/// <summary>
	/// The buttons on the two model panels force the mode before confirming, so a dialog opened in
	/// one mode can still pay in the other.
	/// </summary>
	public void OnComfirmCarft()
	{
		buyModel = 0;
		OnComfirm();
	}
	public void OnComfirmBuy()
	{
		buyModel = 1;
		OnComfirm();
	}
	
	public virtual void ShowInAppPurchaseCoin() {
		MonoInstance<GameSceneController>.instance.uiInAppPurchase.Show(MoneyType.Coin, RefreshMoney);
		Platform.FlurryPurchaseJump(0);
	}

	public virtual void ShowInAppPurchaseGem() {
		MonoInstance<GameSceneController>.instance.uiInAppPurchase.Show(MoneyType.Gem, RefreshMoney);
		Platform.FlurryPurchaseJump(1);	}

	public void RefreshMoney() {
		txtCoin.text = GlobalData.coins.ToString();
		txtGem.text = GlobalData.gems.ToString();

		if(uiShop != null) {
			uiShop.RefreshMoney();
		}
	}

	public void Show(string description, int price, MoneyType moneyType, PurchaseCallBack callBack, JumpType jumpType) {
		buyModel = 1;
		isNeedCraft = false;
		txtDescription.text = description;
		this.price = price;
		this.moneyType = moneyType;
		
		this.purchaseCallBack = callBack;
		this.jumpType = jumpType;
		
		txtPriceBuy.text = price.ToString();

		if(moneyType == MoneyType.Coin) {
			imgMoneyTypeBuy.spriteName = coinSpriteName;
		} else if(moneyType == MoneyType.Gem) {
			imgMoneyTypeBuy.spriteName = gemSpriteName;
		}

		NGUITools.SetActive(gameObject, true);
		showModelPn();
	}

	public void Show(string description, int price, int blockType, PurchaseCallBack callBack, JumpType jumpType) {
		buyModel = 0;
		isNeedCraft = true;
		txtDescription.text = description;
		moneyType = MoneyType.Coin;
		
		this.purchaseCallBack = callBack;
		this.jumpType = jumpType;

		// Here price picks a cost tier, not an amount. Values 1, 2 and 3 choose the block to trade
		// and set the money price to 100, 200 and 200. Any other value keeps the earlier
		// blockCostType and price.
		if (price == 1) {
			txtPrice.text = "x 1";
			blockCostType = 4;
			blockCostTypeName=" Stone Blocks";
			imgMoneyType.spriteName = "1_Stone";

			txCostBuy.text = ""+100;
			this.price = 100;//耗费
			txBuyNumbers.text = "x " + 10;//兑换数量
		}
		else if (price == 2) {
			txtPrice.text = "x 1";
			blockCostType = 1;
			blockCostTypeName=" Dirt Blocks";
			imgMoneyType.spriteName = "5_Dirt";

			txCostBuy.text = ""+200;
			this.price = 200;//耗费
			txBuyNumbers.text = "x " + 10;//兑换数量
		}
		else if (price == 3) {
			txtPrice.text = "x 1";
			blockCostType = 5;
			blockCostTypeName=" Wood Blocks";
			imgMoneyType.spriteName = "4_Wood";

			txCostBuy.text = ""+200;
			this.price = 200;//耗费
			txBuyNumbers.text = "x " + 10;//兑换数量
		}
			 

		// Shows the owned count against the ten required, in red when short: owning 7 shows 7/10
		// in red.
		int temp = MonoInstance<World>.instance.itemPackage.GetItemCount(blockCostType);
		if (temp >= 10) {
			txCost.text=temp+"/"+10;
		}
		else
		{
			txCost.text="[ff0000]"+temp+"[-]/"+10;
		}


		// Replaces the tier's sprite with the icon of the item being bought; the reward image
		// reuses it.
		imgMoneyType.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[blockType];
		imgBuyRewards.spriteName= imgMoneyType.spriteName;

		// These two items are traded one at a time instead of ten.
		if (blockType== Item.woodSword.id|| blockType== Item.darkIronPickaxe.id) {
			txBuyNumbers.text ="x " + 1;//兑换数量
		}

		imgCostType.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[blockCostType];

		NGUITools.SetActive(gameObject, true);
		showModelPn();

	}

	public void showModelPn()
	{
		NewUIPlaying._instance.money.SetActive(false);

		RefreshMoney();

		foreach (var item in model) {
			item.SetActive(false);
		}
		if (buyModel == 0) {
			model[0].SetActive(true);
		} else if (buyModel == 1) {
			model[1].SetActive(true);
		}
	}
}
