/*
 * Rate prompt panel: showing it marks the prompt as seen in GlobalData and in the PlayerPrefs key
 * "Rate", and ToPnRateGame swaps the like panel for the rate panel.
 */
using UnityEngine;

public class MenuRate : NewUIBase
{
	public GameObject pnLikeGame;

	public GameObject pnRateGame;

	public void HandleRateEvent()
	{
		this.Hide();
	}

	public override void Show()
	{
		base.Show();
		this.pnRateGame.SetActive(false);
		GlobalData.isRateShown = true;
		PlayerPrefs.SetInt("Rate", 1);
	}

	public void ToPnRateGame()
	{
		this.pnLikeGame.SetActive(false);
		this.pnRateGame.SetActive(true);
	}

	public void ToRate()
	{
		RiseSdk.Instance.Rate();
		this.Hide();
	}
}
