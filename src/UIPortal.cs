/*
 * Runs the portal screen, with Main and Dungeon tabs over one shared pool of UIPortalEntry rows.
 * Initialize must run first: it creates the pool list and hooks the name field's submit. Show
 * finds the portal the player opened the screen from by its key and keeps it as currentPortalInfo;
 * that portal is left out of the list and decides whether the other rows can be entered. Tapping a
 * row calls SetSelect, which redraws the list. EnterCurrentSelectedPortal passes the chosen row's
 * portal index to TransportTo, which teleports the player or enters a boss stage.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPortal : NewUIBase {
	
	/// <summary>
	/// Block size used when InstanceItems grows the row pool.
	/// </summary>
	private const int MIN_PORTAL_ENTRYS_COUNT = 5;

	public UIPanel uiPanel;
	public PortalController portalController;
	public UIScrollView portalList;
	public Transform listFirstPos;
	public float listOffset;
	public GameObject portalEntryPrefab;

	public UISprite imgCrystal;

	public UIInput inputField;
	
	/// <summary>
	/// The portal the screen was opened from. It is left out of the list, sets the crystal image
	/// and the name field, and must be active for any row to be enterable.
	/// </summary>
	private PortalInfo currentPortalInfo;
	private List<UIPortalEntry> uiPortalEntrys;

	//UI for tutorial
	public GameObject buttonMask;
	public GameObject itemListButtonMask;
	
	public GameObject portalState;
	public GameObject dungeonDescription;

	public UISprite mainBackground;
	public UISprite mainTitle;
	public UISprite dungeonBackground;
	public UISprite dungeonTitle;

	//widget of dungenDescription
	public UIButton btDungeonTab;
	public UILabel txtDungeonDescription;
	public UILabel txtDungeonLevelLimited;
	public GameObject objNormalRewards;
	public GameObject objCoinRewards;
	public NewUIItemPackageEntry[] dungeonRequirements;
	public NewUIItemPackageEntry[] dungeonRewards;
	public UILabel coinRewards;

	public UISprite imgPortalState;
	public UISprite imgPortalEnter;
	public UISprite imgPortalEnterTitle;
	public UISprite imgTabDungeon;
	public UISprite imgDungeonTitle;

	//Sprite names
	public string normalTabSpriteName;
	public string highLightTabSpriteName;
	public string normalMainTitleSpriteName;
	public string highLightMainTitleSpriteName;
	public string normalDungeonTitleSpriteName;
	public string highLightDungeonTitleSpriteName;

	private PortalType portalType;
	
	//用在传送的时候，protal list和dungeon list index不一定匹配
	private int dungeonPortalIndex;
	/// <summary>
	/// Pool row of the current selection, or -1 for none. It is reset to -1 on every Show and tab
	/// switch, because the same row may then show a different portal.
	/// </summary>
	private int currentSelectedIndex;

	public void Initialize(PortalController portalController) {
		uiPortalEntrys = new List<UIPortalEntry>();
		this.portalController = portalController;
		
		inputField.onSubmit.Add(new EventDelegate(OnInputFinished));
	}

	public void UnlockPortal() {
		buttonMask.active = false;
		itemListButtonMask.active = false;
		portalList.enabled = true;
	}

	void InstanceItems() {
		List<PortalInfo> mainPortalInfos = portalController.GetPortalList(PortalType.Main);
		List<PortalInfo> dungeonPortalInfos = portalController.GetPortalList(PortalType.Dungeon);
		// The pool covers the longer of the two tab lists, so switching tabs never needs new rows.
		int maxCount = mainPortalInfos.Count;
		if (maxCount < dungeonPortalInfos.Count) {
			maxCount = dungeonPortalInfos.Count;
		}
		
		int instanceCount = 0;
		if (uiPortalEntrys.Count < maxCount) {
			// Rounds the target up to the multiple of five above the longest list, then subtracts
			// the rows already there. With 7 portals and an empty pool, (7/5+1)*5 = 10 rows are
			// made; with 10 portals, 15. Even an empty list yields five rows on the first call.
			instanceCount = (maxCount / MIN_PORTAL_ENTRYS_COUNT + 1) * MIN_PORTAL_ENTRYS_COUNT - uiPortalEntrys.Count;
		}
		
		int originSize = uiPortalEntrys.Count;
		for (int i = 0; i < instanceCount; i++) {
			GameObject newObj = NGUITools.AddChild(portalList.gameObject, portalEntryPrefab);
			newObj.transform.localPosition = listFirstPos.localPosition
				+ new Vector3(0, listOffset * (i + originSize));
			UIPortalEntry portalEntry = newObj.GetComponent<UIPortalEntry>();
			portalEntry.uiPortal = this;
			uiPortalEntrys.Add(portalEntry);
		}
		
	}
	
	public void Show(Vector3i key) {
		btDungeonTab.isEnabled = true;
		inputField.isEnabled = true;

		InstanceItems();
		base.Show();
		
		// Outside the tutorial, or once the tutorial has unlocked portals, the masks are cleared.
		// Otherwise scrolling stays off until UnlockPortal runs.
		if(!MonoInstance<World>.instance.isTutorial || MonoInstance<TutorialManager>.instance.unlockPortal) {
			buttonMask.active = false;
			itemListButtonMask.active = false;
		} else {
			portalList.enabled = false;
		}

		portalType = PortalType.Main;
		mainBackground.spriteName = highLightTabSpriteName;
		mainTitle.spriteName = highLightMainTitleSpriteName;
		dungeonBackground.spriteName = normalTabSpriteName;
		dungeonTitle.spriteName = normalDungeonTitleSpriteName;

		portalList.ResetPosition();
		currentSelectedIndex = -1;
		RefreshPortalList(key);
		NGUITools.SetActive(dungeonDescription, false);
	}

	/// <summary>
	/// Shows the list while in a boss stage. The dungeon tab and the name field are disabled. The
	/// current portal is taken from the dungeon list at dungeonPortalIndex, which TransportTo
	/// stored when the stage was entered, instead of being looked up by key.
	/// </summary>
	public void ShowInBossStage() {
		btDungeonTab.isEnabled = false;
		inputField.isEnabled = false;

		InstanceItems();
		base.Show();
		
		if(!MonoInstance<World>.instance.isTutorial || MonoInstance<TutorialManager>.instance.unlockPortal) {
			buttonMask.active = false;
			itemListButtonMask.active = false;
		}

		portalType = PortalType.Main;
		mainBackground.spriteName = highLightTabSpriteName;
		mainTitle.spriteName = highLightMainTitleSpriteName;
		dungeonBackground.spriteName = normalTabSpriteName;
		dungeonTitle.spriteName = normalDungeonTitleSpriteName;
		
		portalList.ResetPosition();
		currentSelectedIndex = -1;
		currentPortalInfo = portalController.GetPortalList(PortalType.Dungeon)[dungeonPortalIndex];
		RefreshPortalList();
		NGUITools.SetActive(dungeonDescription, false);
	}
	
	void RefreshPortalList(Vector3i key) {
		currentPortalInfo = null;
		List<PortalInfo> infos = portalController.GetPortalList(portalType);
		for (int i = 0; i < infos.Count; i++) {
			if(infos[i].key == key) {
				currentPortalInfo = infos[i];
				break;
			}
		}

		// If no portal of this type has the key, the interface is closed instead, so the
		// parameterless refresh always has a current portal.
		if(currentPortalInfo == null) {
			MonoInstance<GameSceneController>.instance.HidePortalInterface();
		} else {
			RefreshPortalList();
		}
	}

	/// <summary>
	/// Fills the pool with two cursors: i walks the rows and j walks the portals. A row is held
	/// while j skips the current portal and any inactive portals. With portals [A current, B
	/// inactive, C, D], rows 0 and 1 show C and D with indices 2 and 3, and all later rows are
	/// hidden.
	/// </summary>
	void RefreshPortalList() {
		List<PortalInfo> infos = portalController.GetPortalList(portalType);

		int j = 0;
		for (int i = 0; i < uiPortalEntrys.Count; i++) {
			if(j >= infos.Count) {
				uiPortalEntrys[i].Hide();
				continue;
			}
			
			if(infos[j] == currentPortalInfo) {
				j++; 
				// Undoes the loop's increment, so the same row is retried with the next portal.
				i--;
				continue;
			}
			
			if(!infos[j].isActive) {
				j++;
				i--;
				continue;
			}
			
			if(portalType == PortalType.Main) {
				// A Main row is enterable whenever the current portal is active. The j passed in
				// is the portal-list index that TransportTo later uses.
				uiPortalEntrys[i].ResetPortal(j, infos[j++].name.ToString(), currentPortalInfo.isActive, i == currentSelectedIndex);
			} else {
				// A Dungeon row also needs CheckDungeonPortalState to pass for its dungeon.
				uiPortalEntrys[i].ResetPortal(j, infos[j].name.ToString(),
					portalController.CheckDungeonPortalState(infos[j]) && currentPortalInfo.isActive,
					i == currentSelectedIndex);
				j++;
			}
		}
		
		imgCrystal.enabled = currentPortalInfo.isActive;
		
		inputField.defaultText = currentPortalInfo.name.ToString();
		inputField.value = currentPortalInfo.name.ToString();
		inputField.label.text = currentPortalInfo.name.ToString();
		
		uiPanel.RebuildAllDrawCalls();
	}
	
	/// <summary>
	/// Toggles the current portal; it does nothing in a boss stage. An active portal is destroyed
	/// and refunds one amethyst ore when CheckPackageCapacityForAddItem returns zero or less;
	/// otherwise the package-full error is shown. An inactive portal is built through TryCreate.
	/// </summary>
	public void ChangePortalState() {
		if(MonoInstance<World>.instance.isInBossStage) {
			return;
		}
		
		ItemPackage package = MonoInstance<World>.instance.itemPackage;
		if(currentPortalInfo.isActive) {
			if(package.CheckPackageCapacityForAddItem(Item.amethystOre.id, 1) <= 0) {
				portalController.Destroy(currentPortalInfo.key, BlockType.PortalBase);
				package.AddItem(Item.amethystOre.id, 1, -1);
			} else {
				MonoInstance<GameSceneController>.instance.uiMessage.ShowErrorMessage(GlobalStringManager.dict["error_package_full"]);
			}
		} else {
			portalController.TryCreate(currentPortalInfo.key);
		}
		
		RefreshPortalList();
	}
	
	void OnInputFinished() {
		// Empties the existing name buffer and appends the submitted text, so the rename changes
		// the PortalInfo's own name object in place.
		currentPortalInfo.name.Length = 0;
		currentPortalInfo.name.Append(inputField.value);
	}
	
	public PortalType GetCurrentPortalType() {
		return portalType;
	}
	
	public bool IsActived() {
		return currentPortalInfo.isActive;
	}

	public UIPortalEntry GetFirstPortalEntry() {
		// Once Show has run, InstanceItems has made at least five rows, so index 0 exists.
		return uiPortalEntrys[0];
	}

	/// <summary>
	/// Tapping the tab already shown is ignored. Switching to Dungeon swaps the state panel for the
	/// description panel and clears it until a row is picked.
	/// </summary>
	public void SwitchTab(PortalType type) {
		if(type == portalType) {
			return;
		}

		portalType = type;
		if(type == PortalType.Main) {
			NGUITools.SetActive(portalState, true);
			NGUITools.SetActive(dungeonDescription, false);
			mainBackground.spriteName = highLightTabSpriteName;
			mainTitle.spriteName = highLightMainTitleSpriteName;
			dungeonBackground.spriteName = normalTabSpriteName;
			dungeonTitle.spriteName = normalDungeonTitleSpriteName;
		} else {
			NGUITools.SetActive(portalState, false);
			NGUITools.SetActive(dungeonDescription, true);
			mainBackground.spriteName = normalTabSpriteName;
			mainTitle.spriteName = normalMainTitleSpriteName;
			dungeonBackground.spriteName = highLightTabSpriteName;
			dungeonTitle.spriteName = highLightDungeonTitleSpriteName;
			ClearDungeonInfo();
		}

		portalList.ResetPosition();
		currentSelectedIndex = -1;
		RefreshPortalList();
	}

	public void SetSelect(UIPortalEntry portalEntry) {
		MonoInstance<AudioManager>.instance.PlayButtonSound();
		
		bool isChangePortal = false;
		// Only choosing a different row triggers a redraw; tapping the selected row again just
		// plays the sound.
		for (int i = 0; i < uiPortalEntrys.Count; i++) {
			if(uiPortalEntrys[i] == portalEntry) {
				if(currentSelectedIndex != i) {
					isChangePortal = true;
				}
				currentSelectedIndex = i;
				break;
			}
		}

		if(isChangePortal) {
			if(portalType == PortalType.Dungeon) {
				RefreshDungeonInfo();
			}
			
			RefreshPortalList();
		}
	}

	void ClearDungeonInfo() {
		string emptyString = string.Empty;

		txtDungeonLevelLimited.text = emptyString;
		txtDungeonDescription.text = emptyString;
		NGUITools.SetActive(objCoinRewards, false);
		for (int i = 0; i < dungeonRequirements.Length; i++) {
			dungeonRequirements[i].Hide();
		}
		for (int i = 0; i < dungeonRewards.Length; i++) {
			dungeonRewards[i].Hide();
		}
	}

	void RefreshDungeonInfo() {
		if(currentSelectedIndex < 0) {
			ClearDungeonInfo();
			return;
		}

		// Reads the portal index stored on the row, not the row number, because rows skip the
		// current and inactive portals.
		int index = uiPortalEntrys[currentSelectedIndex].index;
		DungeonPortalInfo dungeonPortalInfo = portalController.GetPortalList(portalType)[index] as DungeonPortalInfo;
		if(dungeonPortalInfo == null) {
			return;
		}

		DungeonInfo info = dungeonPortalInfo.dungeonInfo;
		if(info == null) {
			return;
		}

		txtDungeonDescription.text = info.description;
		txtDungeonLevelLimited.text = info.levelLimit.ToString();
		// Fills no more requirement slots than exist. Each label shows owned/required, read from
		// the item package.
		int count = Mathf.Min(info.consumableItems.Count, dungeonRequirements.Length);
		for (int i = 0; i < dungeonRequirements.Length; i++) {
			if(i < count) {
				dungeonRequirements[i].Show();
				dungeonRequirements[i].txtNum.text = info.consumableItems[i].count.ToString();
				dungeonRequirements[i].txtNum.text = MonoInstance<World>.instance.itemPackage.GetItemCount(info.consumableItems[i].id) + "/" + info.consumableItems[i].count.ToString();
				dungeonRequirements[i].imgBt.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[info.consumableItems[i].id];
			} else {
				dungeonRequirements[i].Hide();
			}
		}
		// A dungeon with coin rewards shows only the coin panel. Otherwise its unique drop items
		// fill the reward slots, capped at the slot count.
		if(info.coinRewards > 0) {
			NGUITools.SetActive(objCoinRewards, true);
			NGUITools.SetActive(objNormalRewards, false);
			coinRewards.text = "x" + info.coinRewards;
		} else {
			NGUITools.SetActive(objCoinRewards, false);
			NGUITools.SetActive(objNormalRewards, true);
			count = Mathf.Min(info.uniqueDropoutItemIDs.Count, dungeonRewards.Length);
			for (int i = 0; i < dungeonRewards.Length; i++) {
				if(i < count) {
					dungeonRewards[i].Show();
					dungeonRewards[i].imgBt.spriteName = MonoInstance<UIItemIconFactory>.instance.spriteNames[info.uniqueDropoutItemIDs[i]];
				} else {
					dungeonRewards[i].Hide();
				}
			}
		}
	}

	public void TransportTo(int index) {
		if(portalType == PortalType.Main) {
			// Lands the player near the portal block, one unit up and with x and z shifted by a
			// random amount between -0.5 and 1.5. A key of (10,5,3) gives y = 6, x between 9.5 and
			// 11.5, and z between 2.5 and 4.5.
			Vector3 transportPoint = (Vector3)(portalController.GetPortalList(portalType)[index].key)
				+ new Vector3(Random.Range(-0.5f, 1.5f), 1f, Random.Range(-0.5f, 1.5f));
			MonoInstance<World>.instance.TransportPlayer(transportPoint);
			MonoInstance<GameSceneController>.instance.HidePortalInterface();
		} else {
			// Saved so ShowInBossStage can find this dungeon's portal again.
			dungeonPortalIndex = index;
			List<PortalInfo> infos = portalController.GetPortalList(portalType);
			MonoInstance<World>.instance.EnterBossStage(infos[index] as DungeonPortalInfo, index);
			MonoInstance<GameSceneController>.instance.HidePortalInterface();
		}
	}

	public int CurrentSelected() {
		return currentSelectedIndex;
	}
	
	/// <summary>
	/// Shows an error when nothing is selected or the selected row cannot be entered; the message
	/// depends on the tab.
	/// </summary>
	public void EnterCurrentSelectedPortal() {
		if(currentSelectedIndex < 0) {
			MonoInstance<GameSceneController>.instance.uiMessage.ShowErrorMessage(GlobalStringManager.dict["error_portal_not_select"]);
			return;
		}

		for (int i = 0; i < uiPortalEntrys.Count; i++) {
			if(i == currentSelectedIndex) {
				if(!uiPortalEntrys[i].isActived) {
					if(portalType == PortalType.Main) {
						MonoInstance<GameSceneController>.instance.uiMessage.ShowErrorMessage(GlobalStringManager.dict["error_portal_unative"]);
					} else {
						MonoInstance<GameSceneController>.instance.uiMessage.ShowErrorMessage(GlobalStringManager.dict["error_dungeon_unsatisfied"]);
					}
				} else {
					TransportTo(uiPortalEntrys[i].index);
				}
				break;
			}
		}
	}
}
