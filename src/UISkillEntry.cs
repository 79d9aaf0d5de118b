/*
 * Skill slot view. SetLevel shows the level, and SetSelected and SetUnselected swap the background
 * sprite. SetSelectable and SetUnselectable recolour every UIButton on the object, as cached in
 * Awake.
 */
using UnityEngine;

public class UISkillEntry : MonoBehaviour 
{
	
	public UISkillButtonEvent buttonEvent;
	
	public UILabel skillLevel;
	
	public UISprite imgBack;
	
	public string normalSpriteName;
	
	public string selectSpriteName;

	private UIButton[] skillButtons;
	
	public void Awake()
	{
		skillButtons = GetComponents<UIButton>();
	}
	
	public void SetLevel(int level)
	{
		skillLevel.text = level.ToString();
	}
	
	public void SetSelectable()
	{
		foreach(UIButton button in skillButtons)
		{
			// Selectable buttons are white normally and on hover, and grey when pressed.
			button.defaultColor = Color.white;
			button.hover = Color.white;
			button.pressed = Color.grey;
			button.UpdateColor(true, true);
		}
	}
	
	public void SetSelected()
	{
		imgBack.spriteName = selectSpriteName;
	}
	
	public void SetUnselectable()
	{
		
		foreach(UIButton button in skillButtons)
		{
			button.defaultColor = Color.grey;
			button.hover = Color.grey;
			// Unselectable buttons stay grey on hover and darken further when pressed.
			button.pressed = new Color(0.25f, 0.25f, 0.25f, 1f);
			button.UpdateColor(true, true);
		}
	}
	
	public void SetUnselected()
	{
		imgBack.spriteName = normalSpriteName;
	}
}
