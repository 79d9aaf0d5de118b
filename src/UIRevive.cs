/*
 * Shows and hides the revive panel by activating or deactivating its object; the money sprite and
 * label fields are not touched here.
 */
using UnityEngine;

public class UIRevive : MonoBehaviour {
	
	
	public UISprite imgMoney;
	
	public UILabel txtMoney;
	
	public string coinSpriteName;
	
	public string gemSpriteName;
	
	public void Hide()
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	public void Show()
	{
		int i_Lv = MonoInstance<World>.instance.obleTro_Man.skillMgr_SM.Level;
		base.gameObject.SetActive(true);
	}
}
