/*
 * Runs the in-game NGUI panels. Start hides every overlay except the playing HUD, unless the world
 * is in its tutorial. Most Show* methods act only while the HUD is active, and they hide the HUD
 * before opening their overlay. Hide* methods bring the HUD back, or hand control to
 * TutorialManager during the tutorial. Update maps Escape to closing the topmost open layer. The
 * class also drives the loading bar, the black fade mask, pausing through TimeManager, and scene
 * changes through GlobalData.interludeType and the "interlude" scene.
 */
using UnityEngine;

public class GameSceneController : MonoInstance<GameSceneController>
{
	/// <summary>
	/// Set in Start. Update and most other methods dereference it, so they depend on Start having
	/// run first.
	/// </summary>
	private World world;

	public NewUIPlaying uiPlaying;
	public NewUIPackage uiPackage;
	
	public NewUITabItems newUITabItems;
	public NewUITabFood newUITabFood;
	public NewUITabFlower newUITabFlower;
	public NewUITabFurniture newUITabFurniture;
	public NewUITabTool newUITabTool;
	
	public NewUIConverter uiConverter;
	public UIMessage uiMessage;
	public UIPause uiPause;
	public UIShop uiShop;
	public UIChest uiChest;
	public UIPortal uiPortal;
	public UIRevive uiRevive;
	/// <summary>
	/// Start replaces whatever value this field was given with uiPurchaseComfimation_useMoney, so
	/// Update and ShowRevive act on that dialog.
	/// </summary>
	public UIPurchaseComfirmation uiPurchaseComfirmation;
	public UIPurchaseComfirmation uiPurchaseComfimation_useMoney;
	public UIPurchaseComfirmation uiPurchaseComfimation_noMoney;
	public UIInAppPurchase uiInAppPurchase;
	public UIRoot uiRoot;
	public UIVideoComfirmation uiVideoComfirmation;
	public UIVideoComfirmation uiVideoReward;

	public NewUITabItems uiTabItems;
	
	public UISprite blackMask;
	public TweenAlpha blackMaskTweener;
	public Color grassColor;
	public Color grassLandColor;
	public Color leavesColor;
	public Color brickColor;
	public Color[] woodColor;

	public Color corrodedGrassColor;
	public Color corrodedLeavesColor;
	public Color corrodedWoodColor;
		
	public Color globalColor;
	
	public DiggingProgress diggingProgress;
	public UIGainMagic uiGainMagic;

	public UISlider progressBar;
	public GameObject uiProgress;
	public UILabel txtTips;

	public AdDisplayManager adDisplayManager;

	public UImap uiMap;

	//-------------
	void Start ()
	{
		RiseSdk.Instance.ShowBanner(3);
		AdaptiveUI();
		uiPurchaseComfirmation = uiPurchaseComfimation_useMoney;
		world = MonoInstance<World>.instance;
		//display progress
		NGUITools.SetActive (uiProgress, true);
		txtTips.text = GlobalStringManager.tips.Current;

		// Update and ShowRevive read this instance, so it must exist before either can run.
		adDisplayManager = new AdDisplayManager();

		// During the tutorial, panel visibility is left untouched here.
		if(world.isTutorial==false)
		{
			uiPackage.Hide ();
			uiConverter.Hide ();
			uiPause.Hide ();
			uiShop.Hide ();
			uiChest.Hide ();
			uiPortal.Hide ();
			uiRevive.Hide ();
			uiPurchaseComfirmation.Hide ();
			
			uiPlaying.Show ();
		}
		
	}

	//-------------
	void Update ()
	{
		// Each Escape press closes exactly one layer. The checks run from the topmost layer (video
		// reward, video confirmation, full-screen ad) down to the bare HUD, which opens the pause
		// menu instead. Nothing happens before the world has loaded or during the tutorial.
		if(world.isTutorial == false && world.isLoaded == true && Input.GetKeyDown(KeyCode.Escape))
		{
			if(uiVideoReward.gameObject.active)
			{
				uiVideoReward.Hide();
			}
			else if(uiVideoComfirmation.gameObject.active)
			{
				uiVideoComfirmation.Hide();
			}
			else if(adDisplayManager.isShowFullScreen)
			{
				adDisplayManager.HideFullScreenAd();
			}
			else if(uiPause.gameObject.active == true)
			{
				// Closing through OnResume, not uiPause.Hide, also restarts TimeManager.
				OnResume ();
			}
			else if(uiInAppPurchase.gameObject.active == true)
			{
				uiInAppPurchase.Hide();
			}
			else if (uiPurchaseComfirmation.gameObject.active == true) 
			{
				uiPurchaseComfirmation.Hide ();
			}
			else if (uiPackage.gameObject.active == true) 
			{
				uiPackage.HideUIPackage();
			}
			else if (uiChest.gameObject.active == true) 
			{
				HideChestInterface();
			}
			else if(uiConverter.gameObject.active == true)  
			{
				// The converter's fuel dialog closes first and leaves the converter open, so it
				// takes a second Escape to exit the converter.
				if(uiConverter.isShowingDialogFuel)
				{
					uiConverter.HideDialogFuel();
				}
				else
				{
					uiConverter.HandleExitEvent();
			   	}
			}
			else if (uiPortal.gameObject.active == true) 
			{
				HidePortalInterface();
			}
			else if(uiShop.gameObject.active == true)
			{
				uiShop.HandleExitEvent();
			}
			else if(uiPlaying.gameObject.active == true)
			{
				OnPause();
			}
		}
	}
	
	public void SetRenderLevel (int level)
	{}
	public void ShowChestInterface (Vector3i key)
	{
		// A missing package shows an error message. An open portal panel blocks the chest from
		// opening.
		if (uiPlaying.gameObject.active == true) 
		{
			var pkg = world.chestPackageController.GetPackage (key);
			
			if (pkg == null) 
			{
				MonoInstance<GameSceneController>.instance.uiMessage.ShowErrorMessage(GlobalStringManager.dict["error_data_missing"]);
			} 
			else if(uiPortal.gameObject.active == false)
			{
				// The arithmetic right shift turns block coordinates into chunk indices and floors
				// negative values. For example, if SIZE_X_BITS were 4, x = 37 gives chunk 2 and x
				// = -1 gives chunk -1.
				int cx = key.x >> Chunk.SIZE_X_BITS;
				int cz = key.z >> Chunk.SIZE_Z_BITS;
					
				var chunk = world.map.GetChunk (cx, cz);

				uiPlaying.Hide ();
				uiChest.Show (pkg, chunk);
			}
		}
		
	}
	
	public void ShowPortalInterface (Vector3i key)
	{
		if (uiPlaying.gameObject.active == true) 
			if (uiPortal.gameObject.active == false) 
			{
				uiPlaying.Hide ();
				uiPortal.Show (key);
			}
	}
	
	public void ShowPortalBossInterface()
	{
		if (uiPlaying.gameObject.active == true) 
			if (uiPortal.gameObject.active == false) 
			{
				uiPlaying.Hide ();
				uiPortal.ShowInBossStage();
			}
	}

	public void ShowFurnanceInterface (AABB aabb, bool isOven)
	{
		if (uiPlaying.gameObject.active == true) {
			if (uiConverter.gameObject.active == false) {
				
				// The converter is found by its bounding box. isOven is passed through unchanged
				// to pick how the converter panel is shown.
				var itemConverter = world.itemConverterCtrl.GetItemConverterByAABB (aabb);
				
				if (itemConverter != null) {
					uiPlaying.Hide ();
					uiConverter.ShowItemConverter (itemConverter, isOven);
				}
				else
				{
					uiMessage.ShowErrorMessage(GlobalStringManager.dict["error_data_missing"]);
				}
				
			}
		}
	}
	
	public void ShowCraftingInterface ()
	{
		if (uiPlaying.gameObject.active == true) 
			if (uiPackage.gameObject.active == false) 
			{
				uiPlaying.Hide ();
				uiPackage.ShowCrafting ();
			}
	}
	
	public void ShowMissionDescription (Mission mission)
	{

		uiMessage.ShowMessage (mission.GetDescription(), false);
	}
	
	public void ShowMissionCompleted (Mission mission)
	{
		// The true flag marks a completion message, while ShowMissionDescription passes false.
		uiMessage.ShowMessage (mission.GetDescription() + " is completed", true);
	}
	
	public void ShowRevive ()
	{
		// Closes every open panel, including the HUD, before the revive panel appears. The package
		// uses HideAfterDeath, and pause goes through OnResume so time resumes.
		if (uiPackage.gameObject.active == true) 
		{
			uiPackage.HideAfterDeath ();
		}

		if (uiConverter.gameObject.active == true) 
		{
			uiConverter.Hide ();
		}

		if (uiPause.gameObject.active == true) 
		{
			OnResume ();
		}

		if (uiShop.gameObject.active == true) 

		uiShop.Hide ();
		if (uiChest.gameObject.active == true) 
		
				uiChest.Hide ();
		if (uiPortal.gameObject.active == true) 
				uiPortal.Hide ();
		if (uiPlaying.gameObject.active == true) 
				uiPlaying.Hide ();
		if (uiPurchaseComfirmation.gameObject.active == true) 
				uiPurchaseComfirmation.Hide ();

		uiRevive.Show ();

		// The full-screen ad is requested right after the revive panel is shown.
		adDisplayManager.ShowFullScreenAd(true);
			
	}

	public void HideRevive ()
	{
		uiRevive.Hide ();
		uiPlaying.Show ();
	}

	public void BackToTitle()
	{
		// Revives the player and saves the world before leaving. TimeManager is resumed in case
		// the game was paused, and interludeType tells the interlude scene to go to the main UI.
		RiseSdk.Instance.CloseBanner();
		World.instance.Revive();
		world.SaveWorldData(true);

		TimeManager.instance.Resume();
		GlobalData.interludeType = GlobalData.InterludeType.ToMainUI;
		Application.LoadLevel("interlude");
		Platform.CloseFullScreen();
		Platform.CloseFeatureView();
	}
	public void EnterNewWorldFromTutorial()
	{
		// Takes the last entry of worldInfoList. With an empty list, nothing is loaded, but
		// timeScale is still reset to 1 because that line runs before the null check.
		WorldInfo worldInfo = WorldInfoManager.worldInfoList.Count > 0 ? WorldInfoManager.worldInfoList[WorldInfoManager.worldInfoList.Count - 1] : null;
		Time.timeScale = 1;
		if (worldInfo != null) 
		{
			GlobalData.worldID = worldInfo.id;
			// Reads 1 when no value has ever been stored under this key.
			MenuSelect.IsFirstEnterWorld = PlayerPrefs.GetInt ("WORLD" + worldInfo.id, 1);

			GlobalData.interludeType = GlobalData.InterludeType.ToGame;
			
			GlobalData.isTutorial = false;
			
			Application.LoadLevel ("interlude");

			Platform.CloseFeatureView();
		}
	}


	public void ShowProgress ()
	{
		NGUITools.SetActive (uiProgress, true);

		// Advances to the next tip each time loading is shown again.
		txtTips.text = GlobalStringManager.tips.Next;
		
		
	}
	
	public void HideProgress ()
	{
		NGUITools.SetActive (uiProgress, false);
	}

	public void SetLoadedProgress (float loadedProgress)
	{

		// NGUI slider values run from 0 to 1, so callers pass a fraction.
		progressBar.value = loadedProgress;
	}
	
	public void OnPause()
	{
		// Stops TimeManager and clears the mission hint. OnResume only reverses the first two
		// steps and leaves the hint cleared.
		uiPause.Show();
		TimeManager.instance.Stop();
        uiPlaying.ClearMissionHint();
	}
	
	public void OnResume()
	{
		uiPause.Hide ();
		TimeManager.instance.Resume();
	}
	
	public void BtPause()
	{
		// The pause button also requests an ad and sets HomeKey.handAd before pausing.
		RiseSdk.Instance.ShowAd("custom");
		HomeKey.handAd = true;

		OnPause ();
	}
	
	//black mask
	public void HideBlackMask()
	{
		// Outside the tutorial, the HUD comes back only if the player is alive. During the
		// tutorial, TutorialManager decides what shows next.
		if (world.isTutorial == false) 
		{
			if(world.obleTro_Man.IsDead==false)
				uiPlaying.Show ();
		} 
		else
		{
			TutorialManager.instance.ChangeAfterDark();
		}
		
		blackMask.enabled = false;
	}
	
	public void TweenBlackMask()
	{
		blackMask.enabled = true;
		// Rewinding first makes every call replay the whole fade from its start.
		blackMaskTweener.ResetToBeginning();
		blackMaskTweener.PlayForward();
	}

	void AdaptiveUI()
	{
		// Reference resolution is 1280x720. On a screen taller than 16:9, manualHeight is scaled
		// so the full 1280 width fits. For example, 1024x768 gives a ratio of 0.75, which is above
		// 0.5625, so manualHeight = round(1280/1024*768) = 960. Any other aspect keeps 720.
		int width = 1280;
		int height = 720;
		if(uiRoot != null)
		{
			if(((float)Screen.height / Screen.width) > ((float)height / width))
			{
				uiRoot.manualHeight = Mathf.RoundToInt((float)width / Screen.width * Screen.height);
			}
			else
			{
				uiRoot.manualHeight = height;
			}
		}
	}

	public void HideChestInterface()
	{
		uiChest.Hide();

		// During the tutorial, TutorialManager restores the HUD itself.
		if(world.isTutorial)
		{
			TutorialManager.instance.ShowUIPlaying();
		}
		else
		{
			uiPlaying.Show ();
		}
	}

	public void HidePortalInterface()
	{
		uiPortal.Hide();

		if(world.isTutorial)
		{
			TutorialManager.instance.ShowUIPlaying();
		}
		else
		{
			uiPlaying.Show ();
		}
	}
}
