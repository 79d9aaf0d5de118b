/*
 * Passes double-clicks on the attached button to the input handler's fly-button method.
 */
using UnityEngine;

public class UIPlayingFlyButtonEvent : MonoBehaviour
{
	public InputHandler inputHandler;


	private void FlyOnDoubleClick ( GameObject obj )
	{
		this.inputHandler.OnFlyBtnDoubleClick ();
	}


	private void Start ()
	{
		// Needs a UIEventListener on this object, and replaces any existing onDoubleClick
		// delegate.
		base.GetComponent < UIEventListener > ().onDoubleClick = new UIEventListener.VoidDelegate ( this.FlyOnDoubleClick );
	}


	private void Update ()
	{
	}
}
