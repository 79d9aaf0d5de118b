/*
 * Runs the pause screen's quest list. Show turns the panel on and fills one pooled UIQuestEntry
 * row for each mission in MissionController.ActivedMission. Hide turns it off, closes the feature
 * view and hides the full-screen ad. During the tutorial the skip button is hidden while this
 * screen is open and shown again on Hide. Each row keeps a back-reference to this panel, so its
 * check button can call FinishMission, which finishes the mission at that row's position.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPause : MonoBehaviour {

	public UIPanel uiPanel;

	public Transform firstItemPos;
	public Vector2 itemPosOffset;
	public GameObject prefabItem;
	public UIScrollView itemScrollView;
	public UIQuestEntry[] questEntrys;

	public GameObject btSkip;

	public void Show() {
		if(MonoInstance<World>.instance.isTutorial) {
			NGUITools.SetActive(btSkip, false);
		}
		
		NGUITools.SetActive(gameObject, true);
		
		InstanceItems();
		RefreshQuests();
	}
	
	public void Hide() {
		if(MonoInstance<World>.instance.isTutorial) {
			NGUITools.SetActive(btSkip, true);
		}
		
		NGUITools.SetActive(gameObject, false);
		Platform.CloseFeatureView();
		MonoInstance<GameSceneController>.instance.adDisplayManager.ShowFullScreenAd(false);
	}
	
	void InstanceItems(){
		List<TopologyNode> missions = MonoInstance<MissionController>.instance.ActivedMission;
		if(missions != null) {
			// The pool grows only when it is missing or smaller than the mission count. Existing
			// rows are copied across and only the new slots are instantiated.
			if(questEntrys == null || questEntrys.Length < missions.Count) {
				int originSize = 0;
				if(questEntrys != null) {
					originSize = questEntrys.Length;
				}
				
				// The size rounds up to the next multiple of three above the count. 4 missions
				// give (4/3+1)*3 = 6 slots, and 3 missions also give 6, so an exact multiple still
				// gets a spare block.
				UIQuestEntry[] newEntrys = new UIQuestEntry[(missions.Count / 3 + 1) * 3];
				for (int i = 0; i < newEntrys.Length; i++) {
					if(i < originSize) {
						newEntrys[i] = questEntrys[i];
					} else {
						GameObject newObj = NGUITools.AddChild(itemScrollView.gameObject, prefabItem);
						// Row i sits at firstItemPos plus the x offset and i times the y step, so
						// existing rows keep their places as the pool grows.
						newObj.transform.localPosition = firstItemPos.localPosition
							+ new Vector3(itemPosOffset.x, itemPosOffset.y * i);
						newEntrys[i] = newObj.GetComponent<UIQuestEntry>();
						newEntrys[i].uiPause = this;
						newObj.name = "item" + i;
					}
				}
				
				questEntrys = newEntrys;
			}
		}
	}
	
	public void RefreshQuests() {
		List<TopologyNode> missions = MonoInstance<MissionController>.instance.ActivedMission;
		if(missions != null) {
			if(questEntrys == null || questEntrys.Length < missions.Count) {
				InstanceItems();
			}
			
			// Rows past the mission count are hidden, not destroyed, so the pool only ever grows.
			for (int i = 0; i < questEntrys.Length; i++) {
				if(i < missions.Count) {
					questEntrys[i].Show(
						missions[i].mission.GetDescription(), 
						missions[i].mission.BonusExperience.ToString(), 
						missions[i].mission.BonusType, 
						missions[i].mission.BonusAmount.ToString(), 
						missions[i].mission.GetProgress(),
						missions[i].mission.IsCompleted);
				} else {
					questEntrys[i].Hide();
				}
			}
			
			uiPanel.RebuildAllDrawCalls();
		}
	}
	
	public void FinishMission(UIQuestEntry questEntry) {
		MonoInstance<AudioManager>.instance.PlayButtonSound();
		
		List<TopologyNode> missions = MonoInstance<MissionController>.instance.ActivedMission;
		// Counts the rows whose GameObject is active, which are the rows RefreshQuests filled. The
		// finish goes ahead only when this matches the mission count, so a list that no longer
		// lines up with ActivedMission is ignored.
		int shownEntryCount = 0;
		for (int i = 0; i < questEntrys.Length; i++) {
			
			if(questEntrys[i].gameObject.active) {
				shownEntryCount++;
			}
		}
		
		if(missions != null && questEntrys != null && questEntrys.Length >= missions.Count
			&& missions.Count == shownEntryCount)
		{
			for (int i = 0; i < questEntrys.Length; i++) {
				// A row's position in the pool is its mission index, the same order RefreshQuests
				// used to fill it.
				if (questEntrys[i] == questEntry) {
					
					if(i < missions.Count) {
						missions[i].mission.OnFinish();
					}
					break;
				}
			}
		}
	}
}
