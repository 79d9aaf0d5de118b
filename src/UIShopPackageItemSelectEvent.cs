/*
 * Start hooks this object's click so it passes its slot entry to UIShopPackage.SetSelect.
 */
using UnityEngine;

public class UIShopPackageItemSelectEvent : MonoBehaviour {
    
	public UIShopPackage uiShopPackage;
	
	public NewUIItemPackageEntry itemEntry;
	
	void  ButtonClick (GameObject go)
	{
		uiShopPackage.SetSelect(itemEntry);
	}
	
	// Use this for initialization
	void Start () 
	{
		GetComponent<UIEventListener>().onClick = ButtonClick;
	}
}
