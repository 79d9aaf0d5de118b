/*
 * Check button on a quest row that asks the row's pause screen to finish that row's mission.
 */
using UnityEngine;

public class UIQuestCheckButtonEvent : MonoBehaviour {

	public UIQuestEntry uiQuestEntry;

	// Use this for initialization
	void Start () {
		UIEventListener listener = GetComponent<UIEventListener>();
		listener.onClick = ButtonClick;
	}

	void ButtonClick(GameObject go) {
		uiQuestEntry.uiPause.FinishMission(uiQuestEntry);
	}
}
