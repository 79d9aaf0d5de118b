/*
 * Shows a tutorial message that zooms in when shown, stays until ShowOver is called, then zooms
 * out and deactivates itself. Show resets the zoom and flags, and Update runs the two phases in
 * order, ending each phase when the zoom animation's Update returns true.
 */
using UnityEngine;

public class TutorialMessageEntry : MonoBehaviour {
	
	public UILabel description;
	
	public UIAnimationZoom zoomAnimation;

	public UISprite imgIcon;
	
	private bool zoomInFlag;
	
	private bool zoomOutFlag;
	
	private bool isShowOver;

	public void Hide()
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	public bool IsValid()
	{
		// True only while the object is inactive.
		return !gameObject.active;
	}
	
	public void Show(string message, Vector3 position)
	{
		description.text = message;
		transform.localPosition = position;
		NGUITools.SetActive(gameObject, true);
		zoomInFlag = true;
		zoomOutFlag = false;
		zoomAnimation.direction = UIAnimationZoom.ZoomDirection.In;
		zoomAnimation.Reset();
		isShowOver = false;
	}
	
	public void ShowOver()
	{
		isShowOver = true;
	}
	
	private void Update()
	{
		if(zoomInFlag)
		{
			if(zoomAnimation.Update()) 
				zoomInFlag = false;
		}
		else
		{
			// A ShowOver call made during zoom-in is kept, and zoom-out starts once zoom-in ends.
			if(!zoomInFlag && !zoomOutFlag && isShowOver)
			{
				zoomOutFlag = true;
				zoomAnimation.direction = UIAnimationZoom.ZoomDirection.Out;
				zoomAnimation.Reset();
			}
			if(zoomOutFlag)
			{
				if(zoomAnimation.Update()) 
				{
					zoomOutFlag = false;
					Hide();
				}
			}
		}
	}
}
