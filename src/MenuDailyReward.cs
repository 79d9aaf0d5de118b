/*
 * Daily login reward panel built on NGUI. Show calls RefreshDailyBonus, which reads the pending
 * flag and the login-day index from GlobalData.dailyBonusController and sets each entry's state.
 * Claim relies on that cached index, so it only grants correctly after a refresh. Claim adds the
 * reward to GlobalData and saves. It then marks the entry, has the controller advance, and
 * re-reads whether a claim is still pending to set the button.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class MenuDailyReward : NewUIBase
{
	[FormerlySerializedAs("entryList")]
	public UIDailyBonusEntry[] dailyRewardList;

	[FormerlySerializedAs("entryWidgets")]
	public UIWidget[] dailyRewardWidgets;

	[FormerlySerializedAs("btClaim")]
	public UIButton claimBt;

	[FormerlySerializedAs("txtCoin")]
	public UILabel coinText;

	[FormerlySerializedAs("txtGem")]
	public UILabel gemText;

	[FormerlySerializedAs("objMoney")]
	public GameObject moneyObj;

	[FormerlySerializedAs("obj7thMoney")]
	public GameObject sevenMoneyObj;

	[FormerlySerializedAs("obj7thMount")]
	public GameObject sevenMountObj;

	[FormerlySerializedAs("groupedOnline")]
	public GameObject g_Online;

	[FormerlySerializedAs("txtOffline")]
	public UILabel offlineText;

	/// <summary>
	/// Cached from the controller; it gates Claim and drives the claim button's enabled state and
	/// sprite.
	/// </summary>
	private bool needShowDailyBonus;

	/// <summary>
	/// Zero-based index into dailyRewardList for today's reward; Claim reports it plus one as the
	/// day number.
	/// </summary>
	private int continousLoginDays;

	[FormerlySerializedAs("scaleTweener")]
	public TweenScale twennScale_ts;

	[FormerlySerializedAs("BtClaimedSpriteName")]
	public string sn_Claimed;

	[FormerlySerializedAs("BtUnClaimedSpriteName")]
	public string sn_Unclaimed;

	public void Claim()
	{
		// Does nothing unless a bonus is pending, and the flag is re-read after granting, so a
		// second tap grants nothing more.
		if (needShowDailyBonus)
		{
			if (dailyRewardList[continousLoginDays].bonusType == UIDailyBonusEntry.BonusType.Coin)
			{
				GlobalData.coins += dailyRewardList[continousLoginDays].bonusAmount;
			}
			else if (dailyRewardList[continousLoginDays].bonusType == UIDailyBonusEntry.BonusType.Gem)
			{
				GlobalData.gems += dailyRewardList[continousLoginDays].bonusAmount;
			}
			else if (dailyRewardList[continousLoginDays].bonusType == UIDailyBonusEntry.BonusType.Mount)
			{
				// For Mount entries, bonusAmount is an index into mountUnlockArray, not a
				// quantity.
				GlobalData.mountUnlockArray[dailyRewardList[continousLoginDays].bonusAmount] = true;
			}
			else if (dailyRewardList[continousLoginDays].bonusType == UIDailyBonusEntry.BonusType.Mix)
			{
				// Mix pays both extra amounts; RefreshDailyBonus turns entry 6 into Mix once mount
				// 4 is unlocked.
				GlobalData.coins += dailyRewardList[continousLoginDays].extraCoinAmount;
				GlobalData.gems += dailyRewardList[continousLoginDays].extraGemAmount;
			}
			// Persists the new balances before any UI or analytics step.
			GlobalDataFile.SaveData();
			dailyRewardList[continousLoginDays].Check();
			this.RefreshMoney();
			this.claimBt.transform.GetComponent<UISprite>().spriteName = this.sn_Claimed;
			Platform.FlurryDailyBonus(this.continousLoginDays + 1);
			// The controller advances its own state; continousLoginDays is not re-read here, so
			// the cached index stays until the next RefreshDailyBonus.
			GlobalData.dailyBonusController.SetContinousLoginDays();
			this.needShowDailyBonus = GlobalData.dailyBonusController.NeedShowDailyBonus();
			this.claimBt.isEnabled = this.needShowDailyBonus;
			MonoInstance<ButtonSoundController>.instance.Play();
		}
	}

	public override void Hide()
	{
		base.Hide();
		NGUITools.SetActive(this.moneyObj, false);
	}

	public void RefreshDailyBonus()
	{
		this.needShowDailyBonus = GlobalData.dailyBonusController.NeedShowDailyBonus();
		this.continousLoginDays = GlobalData.dailyBonusController.continousLoginDays;
		// Entries before the index show as claimed, the entry at the index shows as claimable only
		// while a bonus is pending, and later ones show as unclaimed. With index 2 and a pending
		// bonus, 0–1 are claimed, 2 needs claiming and 3 onward are unclaimed.
		for (int i = 0; i < this.dailyRewardList.Length; i++)
		{
			if (i < this.continousLoginDays)
			{
				this.dailyRewardList[i].SetClaimed();
			}
			else if (i == this.continousLoginDays && this.needShowDailyBonus)
			{
				this.dailyRewardList[i].SetNeedClaim();
			}
			else
			{
				this.dailyRewardList[i].SetUnclaimed();
			}
		}
		// Once mount 4 is owned, the seventh reward shows money instead of the mount and its type
		// becomes Mix; the else branch never sets the type back.
		if (GlobalData.mountUnlockArray[4])
		{
			NGUITools.SetActive(this.sevenMoneyObj, true);
			NGUITools.SetActive(this.sevenMountObj, false);
			this.dailyRewardList[6].bonusType = UIDailyBonusEntry.BonusType.Mix;
		}
		else
		{
			NGUITools.SetActive(this.sevenMoneyObj, false);
			NGUITools.SetActive(this.sevenMountObj, true);
		}
		this.claimBt.isEnabled = this.needShowDailyBonus;
		if (this.needShowDailyBonus)
		{
			this.claimBt.transform.GetComponent<UISprite>().spriteName = this.sn_Unclaimed;
		}
		else
		{
			this.claimBt.transform.GetComponent<UISprite>().spriteName = this.sn_Claimed;
		}
	}

	private void RefreshMoney()
	{
		this.coinText.text = GlobalData.coins.ToString();
		this.gemText.text = GlobalData.gems.ToString();
	}

	public void ResizeHorizontal(float factor)
	{
		// Applies the same factor to both horizontal anchors of each reward widget; vertical
		// anchors are untouched.
		for (int i = 0; i < this.dailyRewardWidgets.Length; i++)
		{
			UIWidget widget = this.dailyRewardWidgets[i];
			widget.leftAnchor.Resize(factor);
			widget.rightAnchor.Resize(factor);
		}
	}

	public override void Show()
	{
		base.Show();
		// Refreshes the data before revealing the money display so the labels show current totals.
		this.RefreshDailyBonus();
		this.RefreshMoney();
		NGUITools.SetActive(this.moneyObj, true);
		// The online group and the offline label are mutually exclusive.
		if (GlobalData.isOnline)
		{
			NGUITools.SetActive(this.g_Online, true);
			this.offlineText.enabled = false;
		}
		else
		{
			NGUITools.SetActive(this.g_Online, false);
			this.offlineText.enabled = true;
		}
		// Restarts the scale tween from its beginning each time the panel opens.
		this.twennScale_ts.ResetToBeginning();
		this.twennScale_ts.PlayForward();
	}
}
