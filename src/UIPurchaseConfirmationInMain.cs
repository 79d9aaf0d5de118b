/*
 * Main-menu version of the confirmation dialog. Confirming trades price units of blockType from
 * the item package and runs the callback on success. The in-app purchase hooks play the button
 * sound, open the main menu's buy screen, show objMoney and close the feature view.
 */
using UnityEngine;

public class UIPurchaseConfirmationInMain : UIPurchaseComfirmation {

	public GameObject objMoney;

	public override void OnComfirm()
	{
		if(MonoInstance<World>.instance.itemPackage.GetItemCount(blockType) < price) {
			HomeKey.showToast("You don't have enough " + blockTypeNmae + " !");
		} else {
			MonoInstance<World>.instance.itemPackage.ReduceItemCount(blockType, price);
			purchaseCallBack();
		}

		// Closes the dialog whether or not the trade went through.
		Hide();
	}

	public override void ShowInAppPurchaseCoin() {
		txtPrice.gameObject.SetActive(true); imgMoneyType.gameObject.SetActive(true);
		MonoInstance<ButtonSoundController>.instance.Play();
		MonoInstance<S_MainMenuController>.instance.menuInAppBuy.Show(MoneyType.Coin, RefreshMoney);
		NGUITools.SetActive(objMoney, true);
		Platform.CloseFeatureView();
	}
	
	public override void ShowInAppPurchaseGem() {
		txtPrice.gameObject.SetActive(true); imgMoneyType.gameObject.SetActive(true);
		MonoInstance<ButtonSoundController>.instance.Play();
		MonoInstance<S_MainMenuController>.instance.menuInAppBuy.Show(MoneyType.Gem, RefreshMoney);
		NGUITools.SetActive(objMoney, true);
		Platform.CloseFeatureView();
	}

}
