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
		foreach(UIButton temp in skillButtons)
		{
			temp.defaultColor = Color.white;
			temp.hover = Color.white;
			temp.pressed = Color.grey;
			temp.UpdateColor(true, true);
		}
	}
	
	public void SetSelected()
	{
		imgBack.spriteName = selectSpriteName;
	}
	
	public void SetUnselectable()
	{
		
		foreach(UIButton temp in skillButtons)
		{
			temp.defaultColor = Color.grey;
			temp.hover = Color.grey;
			temp.pressed = new Color(0.25f, 0.25f, 0.25f, 1f);
			temp.UpdateColor(true, true);
		}
	}
	
	public void SetUnselected()
	{
		imgBack.spriteName = normalSpriteName;
	}
}
