/*
 * Start hooks the click to hand this button, with its magic type, route index and index, to the
 * skill tab.
 */
using UnityEngine;

public class UISkillButtonEvent : MonoBehaviour {
	
	public enum MagicType
	{
		Combat,
		Passive
	}
	
	public NewUITabSkill uiSkill;
	
	public MagicType magicType;
	
	public int routeIndex;
	
	public int index;
	
	void  ButtonClick (GameObject go)
	{
		uiSkill.HandleSkillEvent(this);
	}
	
	// Use this for initialization
	void Start () 
	{
		GetComponent<UIEventListener>().onClick = ButtonClick;
	}
}
