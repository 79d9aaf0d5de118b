/*
 * Confirmation panel for watching a video ad for a reward. ShowVideoAd asks the platform to play
 * an ad and names this object and GetVideoReward as the callback target. GetVideoReward grants the
 * reward, opens the reward panel and refreshes the purchase money when those are set, then hides
 * this panel.
 */
using UnityEngine;

public class UIVideoComfirmation : NewUIBase {

	public UILabel priceText;

	public UISprite type;

	public UIVideoComfirmation rewardPanel;

	public UIInAppPurchase purchase;
	
	public void ClickShow()
	{
		if(!Platform.IsVideoReady())
		{
			Platform.ShowVideoAd(gameObject.name, "GetVideoReward", gameObject);
		}
		else
		{
			Show();
		}
	}

	public void GetVideoReward()
	{
		GlobalData.GetVideoReward();
		if(rewardPanel != null)
		{
			rewardPanel.Show();
		}
		if(purchase != null)
		{
			purchase.RefreshMoney();
		}
		Hide();
	}

	public void Show()
	{
		// A saved VideoAdCount up to 5 shows price 3 with one sprite; above 5 it shows price 50
		// with the other.
		if (PlayerPrefs.GetInt ("VideoAdCount", 0) <= 5) {
						if (type != null) {
								type.spriteName = "ui_image_baoshi";
						}               
						if (priceText != null) {
								priceText.text = "3";
						}       
				} else {
						if (type != null) {
								type.spriteName = "ui_image_jingbi";
						}               
						if (priceText != null) {
								priceText.text = "50";
						}       
				}
		base.Show ();
	}

	public void ShowVideoAd()
	{
		Platform.ShowVideoAd(gameObject.name, "GetVideoReward", gameObject);
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
}
