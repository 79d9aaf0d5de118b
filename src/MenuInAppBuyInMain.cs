/*
 * Main-menu entry points to the purchase panel: each plays the click sound, then switches tab if
 * the panel is active, or logs a jump event (0 coin, 1 gem) and opens on that currency.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class MenuInAppBuyInMain : UIInAppPurchase
{
	[FormerlySerializedAs("objMoney")]
	public GameObject crashObj;

	public override void Hide()
	{
		base.Hide();
	}

	public void ShowTabCoin()
	{
		MonoInstance<ButtonSoundController>.instance.Play();
		if (base.gameObject.active)
		{
			this.SwitchTabCoin();
		}
		else
		{
			Platform.FlurryPurchaseJump(0);
			base.Show(MoneyType.Coin, null);
		}
	}

	public void ShowTabGem()
	{
		MonoInstance<ButtonSoundController>.instance.Play();
		if (base.gameObject.active)
		{
			this.SwitchTabGem();
		}
		else
		{
			Platform.FlurryPurchaseJump(1);
			base.Show(MoneyType.Gem, null);
		}
	}
}
