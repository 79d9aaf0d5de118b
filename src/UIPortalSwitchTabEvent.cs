/*
 * Tab button that switches the portal screen to the PortalType set on it when clicked.
 */
using UnityEngine;

public class UIPortalSwitchTabEvent : MonoBehaviour {

	public UIPortal uiPortal;
	public PortalType type;

	// Use this for initialization
	void Start () {
		UIEventListener listener = GetComponent<UIEventListener>();
		listener.onClick = ButtonClick;
	}
	
	void ButtonClick(GameObject go) {
		uiPortal.SwitchTab(type);
	}
	
}
