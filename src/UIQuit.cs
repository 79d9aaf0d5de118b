/*
 * Quit dialog that saves global data, notifies the platform and exits the app on confirm. Show
 * lays out the title and buttons before calling the base Show. With a full-screen ad ready, it
 * shows that ad and anchors the title to the top edge and the buttons to the bottom; otherwise
 * both are anchored around the centre. Hide also closes the full-screen ad.
 */
using UnityEngine;

public class UIQuit : NewUIBase {
	
	public UIWidget titleContainer;
	public UIWidget btContainer;
	
	public float titlePositionTopNormal;
	public float titlePositionTopNoAd;
	
	
	public float titlePositionBottomNormal;
	public float titlePositionBottomNoAd;
	
	public float btPositionTopNormal;
	public float btPositionTopNoAd;
	
	public float btPositionBottomNormal;
	public float btPositionBottomNoAd;
	
	public void HandleQuitEvent()
	{
		GlobalDataFile.SaveData();
		
		Platform.OnGameFinished();
		
		Application.Quit();
	}
	
	public override void Hide ()
	{
		base.Hide ();
		Platform.CloseFullScreen();
	}
	
	public override void Show ()
	{
		
		if(Platform.IsFullScreenReady())
		{
			Platform.ShowFullScreenExit();
			
			titleContainer.topAnchor.Set(1, titlePositionTopNormal);
			titleContainer.bottomAnchor.Set(1, titlePositionBottomNormal);
			btContainer.topAnchor.Set(0, btPositionTopNormal);
			btContainer.bottomAnchor.Set(0, btPositionBottomNormal);

		}
		else
		{ 
			titleContainer.topAnchor.Set(0.5f, titlePositionTopNoAd);
			titleContainer.bottomAnchor.Set(0.5f, titlePositionBottomNoAd);
			btContainer.topAnchor.Set(0.5f, btPositionTopNoAd);
			btContainer.bottomAnchor.Set(0.5f, btPositionBottomNoAd);
		}
		base.Show ();
	}
	
}
