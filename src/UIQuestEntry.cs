/*
 * Fills one quest row with its description, experience, coin and progress text, picks a reward
 * icon from the bonus type, and sets the confirm button's enabled state and sprite by completion
 * before activating the row. Awake caches the UIButtons on the confirm object, so Show must not
 * run before Awake.
 */
using UnityEngine;

public class UIQuestEntry : MonoBehaviour {

	public UIPause uiPause;
	
	public UILabel description;
	
	public UILabel txtBonusType;
	
	public UISprite imgBonusType;
	
	public GameObject btComfirm;
	
	
	public UILabel txtExperience;
	
	public UILabel txtCoin;
	
	public UILabel txtProgress;
	
	public UILabel txtCompleted;

	private UIButton[] btComfirmArray;
	
	
	public void Awake()
	{
		btComfirmArray = btComfirm.GetComponents<UIButton>();
	}

	public void Hide()
	{
		NGUITools.SetActive(gameObject, false);
	}

	public void Show(string description, string exp, int bonusType, string coin, string progress, bool isCompleted)
	{
		this.description.text = description;
		
		txtExperience.text = exp;
		
		txtCoin.text = coin;
		
		txtProgress.text = progress;
		
		// Types 0 and 1 use fixed sprite names, and any other value indexes the icon factory's
		// sprite names, so it must lie inside that array. The text label is turned off in every
		// branch.
		if(bonusType == 0)
		{
			txtBonusType.enabled = false;
			imgBonusType.enabled = true;
			imgBonusType.spriteName = "jinbi";
		}
		else if(bonusType == 1)
		{
			txtBonusType.enabled = false;
			imgBonusType.enabled = true;
			imgBonusType.spriteName = "zuanshi";
		}
		else
		{
			txtBonusType.enabled = false;
			imgBonusType.enabled = true;
			imgBonusType.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[bonusType];
		}
		
		if(isCompleted)
		{
			txtProgress.enabled = false;
			foreach(UIButton button in btComfirmArray)
			{
				button.isEnabled = true;
				button.transform.GetComponent<UISprite>().spriteName = "anniu1";
			}
		}
		else
		{
			txtProgress.enabled = true;
			foreach(UIButton button in btComfirmArray)
			{
				button.isEnabled = false;
				button.transform.GetComponent<UISprite>().spriteName = "ui_bt_high";
			}
		}
		
		NGUITools.SetActive(gameObject, true);
	}
}
