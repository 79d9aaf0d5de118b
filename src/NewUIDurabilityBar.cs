/*
 * Scales a sprite's width to show a durability ratio, treating the width at Awake as full: with
 * 120 as full, a ratio of 0.5 gives 60.
 */
using UnityEngine;

public class NewUIDurabilityBar : MonoBehaviour
{
	private void Awake()
	{
		this.maxWidth = (float)this.uiSprite.width;
	}

	public void Hide()
	{
		this.uiSprite.enabled = false;
	}

	public void SetDurability(float ratio)
	{
		this.uiSprite.width = (int)(this.maxWidth * ratio);
	}

	public void Show()
	{
		this.uiSprite.enabled = true;
	}

	private float maxWidth;

	public UISprite uiSprite;
}
