/*
 * Represents one row of the portal list. ResetPortal stores the portal index and the enterable
 * flag that UIPortal reads back, picks the background sprite and turns the row back on. A click
 * hands the row to UIPortal.SetSelect.
 */
using UnityEngine;

public class UIPortalEntry : MonoBehaviour {

	public UILabel portalName;
	public UIPortal uiPortal;
	public UISprite imgBackground;

	public string normalSpriteName;
	public string selectedSpriteName;
	public string inactiveSpriteName;

	public bool isActived;

	public int index;

	// Use this for initialization
	void Start () {
		UIEventListener listener = GetComponent<UIEventListener>();
		listener.onClick = ButtonClick;
	}

	void ButtonClick(GameObject go) {
		uiPortal.SetSelect(this);
	}
	
	public void ResetPortal(int index, string name, bool isActived, bool isSelected) {
		this.index = index;
		portalName.text = name;
		this.isActived = isActived;

		// An inactive row keeps the inactive sprite even when it is the selected row.
		if(!isActived) {
			imgBackground.spriteName = inactiveSpriteName;
		} else if(isSelected) {
			imgBackground.spriteName = selectedSpriteName;
		} else {
			imgBackground.spriteName = normalSpriteName;
		}

		if(!gameObject.active) {
			NGUITools.SetActive(gameObject, true);
		}
	}

	public void Hide() {
		NGUITools.SetActive(gameObject, false);
	}
	
	/// <summary>
	/// Raises both widgets by 21. ResetDepth subtracts the same amount, so the two calls must be
	/// paired or the depths drift.
	/// </summary>
	public void SetDepthUp() {
		portalName.depth += 21;
		imgBackground.depth += 21;
	}
	
	public void ResetDepth() {
		portalName.depth -= 21;
		imgBackground.depth -= 21;
	}
}
