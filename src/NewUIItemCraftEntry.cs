/*
 * One compound list entry. Its type selects which selected and unselected sprite names the button
 * uses, and the depth helpers raise its widgets by 21 or lower them back.
 */
using UnityEngine;

public class NewUIItemCraftEntry : MonoBehaviour
{
	public void Hide()
	{
		NGUITools.SetActive(base.gameObject, false);
	}

	public void ResetDepth()
	{
		this.imgBt.depth -= 21;
		this.imgIcon.depth -= 21;
		this.txtNum.depth -= 21;
		this.txtName.depth -= 21;
	}

	public void SetDepthUp()
	{
		this.imgBt.depth += 21;
		this.imgIcon.depth += 21;
		this.txtNum.depth += 21;
		this.txtName.depth += 21;
	}

	public void SetSelected()
	{
		this.imgBt.spriteName = this.selectedSpriteNames[this.type];
	}

	/// <summary>
	/// Type 2 shares sprites with type 0. The stored type takes effect only at the next SetSelected
	/// or SetUnselected call.
	/// </summary>
	public void SetType(int type)
	{
		if (type == 2)
		{
			type = 0;
		}
		this.type = type;
	}

	public void SetUnselected()
	{
		this.imgBt.spriteName = this.unselectedSpriteNames[this.type];
	}

	public void Show()
	{
		NGUITools.SetActive(base.gameObject, true);
	}

	public UIButton bt;

	public UISprite imgBt;

	public UISprite imgIcon;

	public UILabel txtNum;

	public UILabel txtName;

	public string[] selectedSpriteNames;

	public string[] unselectedSpriteNames;

	public int type;
}
