/*
 * One item slot widget with a count label, a background that also marks selection, and a
 * durability bar. Hide keeps the object active but blanks the icon sprite, while HideAll and
 * ShowAll toggle the whole object. Show does not restore the icon sprite that Hide cleared.
 */
using System;
using UnityEngine;

public class NewUIItemPackageEntry : MonoBehaviour
{
	public void Hide()
	{
		this.imgBt.spriteName = string.Empty;
		if (this.txtNum != null)
		{
			this.txtNum.gameObject.SetActive(false);
		}
		// The background is hidden only when hideBack is set; otherwise it stays visible.
		if (this.hideBack && this.imgBack != null)
		{
			this.imgBack.enabled = false;
		}
		if (this.durabilityBar != null)
		{
			this.durabilityBar.Hide();
		}
	}

	public void HideAll()
	{
		NGUITools.SetActive(base.gameObject, false);
	}

	public void HideDurabilityBar()
	{
		if (this.durabilityBar != null)
		{
			this.durabilityBar.Hide();
		}
	}

	/// <summary>
	/// Selection is read back from the background sprite name, so it is always false without a
	/// background.
	/// </summary>
	public bool IsSelected()
	{
		return this.imgBack != null && this.imgBack.spriteName.Equals(this.selectSpriteName);
	}

	/// <summary>
	/// Inverse of SetDepthUp. Unlike Hide, it requires every part, including the durability bar's
	/// sprite, to be present.
	/// </summary>
	public void ResetDepth()
	{
		this.imgBt.depth -= 21;
		this.txtNum.depth -= 21;
		this.imgBack.depth -= 21;
		UISprite durabilitySprite = this.durabilityBar.GetComponent<UISprite>();
		durabilitySprite.depth -= 21;
	}

	public void SetDepthUp()
	{
		this.imgBt.depth += 21;
		this.txtNum.depth += 21;
		this.imgBack.depth += 21;
		UISprite durabilitySprite = this.durabilityBar.GetComponent<UISprite>();
		durabilitySprite.depth += 21;
	}

	public void SetDurabilityBar(float ratio)
	{
		this.durabilityBar.SetDurability(ratio);
	}

	public void SetSelected()
	{
		if (this.imgBack != null)
		{
			this.imgBack.spriteName = this.selectSpriteName;
		}
	}

	public void SetUnselected()
	{
		if (this.imgBack != null)
		{
			this.imgBack.spriteName = this.unselectSpriteName;
		}
	}

	public void Show()
	{
		if (this.txtNum != null)
		{
			this.txtNum.gameObject.SetActive(true);
		}
		if (this.hideBack && this.imgBack != null)
		{
			this.imgBack.enabled = true;
		}
		if (this.durabilityBar != null)
		{
			this.durabilityBar.Show();
		}
	}

	public void ShowAll()
	{
		NGUITools.SetActive(base.gameObject, true);
	}

	public UISprite imgBt;

	public UILabel txtNum;

	public UISprite imgBack;

	public NewUIDurabilityBar durabilityBar;

	public bool hideBack;

	public string selectSpriteName;

	public string unselectSpriteName;
}
