/*
 * World selection menu. Show creates list entries for any saved worlds that lack one, then
 * RefreshWorldList binds entry i to world i of WorldInfoManager.worldInfoList and hides spare
 * entries. Selecting and deleting map an entry back to its world by position, so entry order must
 * match world order. Normal and Edit modes swap the edit sprite and are passed to each entry.
 * EnterWorld copies the world's settings into GlobalData, shows an ad and loads the interlude
 * scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class MenuSelect : NewUIBase
{
	public enum SelectMode
	{
		Normal,
		Edit
	}

	[FormerlySerializedAs("imgEdit")]
	public UISprite editImager;

	[FormerlySerializedAs("normalSpriteName")]
	public string unselectSpriteName;

	[FormerlySerializedAs("editSpriteName")]
	public string selectSpriteName;

	[FormerlySerializedAs("worldList")]
	public UIScrollView listWord_ts;

	[FormerlySerializedAs("listFirstPos")]
	public Transform firstPosition;

	[FormerlySerializedAs("listSecondPos")]
	public Transform secondPosition;

	public float listOffset;

	[FormerlySerializedAs("worldEntryPrefab")]
	public GameObject worldPre;

	public MenuSelect.SelectMode mode;

	/// <summary>
	/// Set on entry from the "WORLD"+id PlayerPrefs value, which defaults to 1 when the key is
	/// absent.
	/// </summary>
	public static int IsFirstEnterWorld;

	public GameObject NewFinger;

	public UIButton btClose;

	public UIButton btShowAd;

	public UIButton btDailyBouns;

	public UIButton achievement;

	public UIButton btEdit;

	/// <summary>
	/// Entry pool that only grows; entries beyond the world count are hidden rather than destroyed.
	/// </summary>
	private List<UISelectWorldEntry> uiWorldEntrys = new List<UISelectWorldEntry>();

	public void ChangeMode()
	{
		MonoInstance<ButtonSoundController>.instance.Play();
		if (this.mode == MenuSelect.SelectMode.Normal)
		{
			this.mode = MenuSelect.SelectMode.Edit;
		}
		else if (this.mode == MenuSelect.SelectMode.Edit)
		{
			this.mode = MenuSelect.SelectMode.Normal;
		}
		this.editImager.spriteName = ((this.mode != MenuSelect.SelectMode.Normal) ? this.selectSpriteName : this.unselectSpriteName);
		this.RefreshWorldList();
	}

	public void CreateNewWorld()
	{
		MonoInstance<ButtonSoundController>.instance.Play();
		WorldInfo worldInfo = WorldInfoManager.CreateNewWorld();
		if (worldInfo != null)
		{
			// Flags the new world as first-entered before EnterWorld reads that flag.
			PlayerPrefs.SetInt("WORLD" + worldInfo.id, 1);
		}
		PlayerPrefs.SetInt("FIRSTGAME", 0);
		MonoInstance<S_MainMenuController>.instance.FirstGamePlay = 0;
		if (worldInfo != null)
		{
			this.EnterWorld(worldInfo);
		}
	}

	public void DeleteWorld(UISelectWorldEntry entry)
	{
		MonoInstance<ButtonSoundController>.instance.Play();
		for (int i = 0; i < this.uiWorldEntrys.Count; i++)
		{
			if (this.uiWorldEntrys[i] == entry)
			{
				// Deletes by the entry's position, relying on entry i showing world i; the refresh
				// right after shifts later worlds up one entry.
				WorldInfoManager.DeleteWorld(i);
				this.RefreshWorldList();
				if (MonoInstance<BigSelect>.instance != null)
				{
					// Clears the world info BigSelect displays, since the deleted world may have
					// been shown there.
					MonoInstance<BigSelect>.instance.setWorldInfo(string.Empty, string.Empty, string.Empty);
				}
				return;
			}
		}
	}

	private void EnterWorld(WorldInfo worldInfo)
	{
		PlayerPrefs.SetInt("FirstRate", 1);
		RiseSdk.Instance.ShowAd("custom");
		HomeKey.handAd = true;
		// All GlobalData fields are set before the interlude scene is loaded, so later scenes see
		// the chosen world, difficulty and mode.
		GlobalData.GameDifficulty = worldInfo.GameDifficulty;
		GlobalData.GameModel = worldInfo.GameMode;
		GlobalData.worldID = worldInfo.id;
		MenuSelect.IsFirstEnterWorld = PlayerPrefs.GetInt("WORLD" + worldInfo.id, 1);
		GlobalData.interludeType = GlobalData.InterludeType.ToGame;
		GlobalData.isTutorial = false;
		Application.LoadLevel("interlude");
		Platform.CloseFeatureView();
	}

	public override void Hide()
	{
		base.Hide();
		Platform.CloseFeatureView();
	}

	private void InstanceItems()
	{
		List<WorldInfo> worldInfoList = WorldInfoManager.worldInfoList;
		// Adds only the missing entries; each goes below firstPosition by listOffset times its
		// overall index, so with 2 existing entries and offset 100 the next sits 200 lower.
		if (this.uiWorldEntrys.Count < worldInfoList.Count)
		{
			int entryCount = this.uiWorldEntrys.Count;
			int worldCount = worldInfoList.Count;
			for (int i = 0; i < worldCount - entryCount; i++)
			{
				GameObject gameObject = NGUITools.AddChild(this.listWord_ts.gameObject, this.worldPre);
				gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
				gameObject.transform.localPosition = this.firstPosition.localPosition + new Vector3(0f, -this.listOffset * (float)(i + entryCount), 0f);
				UISelectWorldEntry entry = gameObject.GetComponent<UISelectWorldEntry>();
				// Gives each new entry a reference to this menu.
				entry.uiSelect = this;
				this.uiWorldEntrys.Add(entry);
			}
		}
	}

	private void RefreshWorldList()
	{
		List<WorldInfo> worldInfoList = WorldInfoManager.worldInfoList;
		for (int i = 0; i < this.uiWorldEntrys.Count; i++)
		{
			if (i < worldInfoList.Count)
			{
				this.uiWorldEntrys[i].SetInfo(worldInfoList[i], this.mode);
				this.uiWorldEntrys[i].Show();
			}
			else
			{
				this.uiWorldEntrys[i].Hide();
			}
		}
	}

	public void SelectWorld(UISelectWorldEntry entry)
	{
		List<WorldInfo> worldInfoList = WorldInfoManager.worldInfoList;
		MonoInstance<ButtonSoundController>.instance.Play();
		for (int i = 0; i < this.uiWorldEntrys.Count; i++)
		{
			if (this.uiWorldEntrys[i] == entry)
			{
				this.EnterWorld(worldInfoList[i]);
				return;
			}
		}
	}

	public void NewSelectWorld()
	{
		// Enters the world of the entry BigSelect currently holds; if that entry is not in the
		// list, nothing happens.
		UISelectWorldEntry uISelectWorldEntry = MonoInstance<BigSelect>.instance.uISelectWorldEntry;
		List<WorldInfo> worldInfoList = WorldInfoManager.worldInfoList;
		MonoInstance<ButtonSoundController>.instance.Play();
		if (this.uiWorldEntrys.Count == 0)
		{
			return;
		}
		for (int i = 0; i < this.uiWorldEntrys.Count; i++)
		{
			if (this.uiWorldEntrys[i] == uISelectWorldEntry)
			{
				this.EnterWorld(worldInfoList[i]);
				return;
			}
		}
	}

	public override void Show()
	{
		// Entries are created before the refresh so every world has an entry to bind to.
		this.InstanceItems();
		base.Show();
		// Opening the menu always resets to Normal mode.
		this.mode = MenuSelect.SelectMode.Normal;
		this.editImager.spriteName = ((this.mode != MenuSelect.SelectMode.Normal) ? this.selectSpriteName : this.unselectSpriteName);
		this.RefreshWorldList();
		this.listWord_ts.ResetPosition();
		Platform.ShowFeatureView(0);
		// These three buttons are always hidden while this menu is shown.
		this.btDailyBouns.gameObject.SetActive(false);
		this.achievement.gameObject.SetActive(false);
		this.btShowAd.gameObject.SetActive(false);
	}

	public void ToCreateNewWorldPn()
	{
		// Hides this menu and activates the create-new-world panel on the main menu controller.
		this.Hide();
		MonoInstance<S_MainMenuController>.instance.pnCreateNewWorld.gameObject.SetActive(true);
	}
}
