/*
 * One entry in the tutorial selection list. Start hooks its click to ButtonClick, which enters the
 * tutorial through the selection menu and plays the button sound, and SetInfo shows the world's
 * name.
 */
using UnityEngine;

public class UISelectTutorialEntry : MonoBehaviour 
{

	public UILabel nameLabel;

	public S_MenuCrouseSelect uiTutorialSelect;
	
	void  ButtonClick (GameObject go)
	{
		uiTutorialSelect.EnterTutorialToTwo();
		
		MonoInstance<ButtonSoundController>.instance.Play();
	}
	
	public void Hide()
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	public void SetInfo(WorldInfo worldInfo)
	{
		nameLabel.text = worldInfo.name.ToString();
	}
	
	public void Show()
	{
		NGUITools.SetActive(gameObject, true);
	}
	
	// Use this for initialization
	void Start () 
	{
		GetComponent<UIEventListener>().onClick = ButtonClick;
	}
}
