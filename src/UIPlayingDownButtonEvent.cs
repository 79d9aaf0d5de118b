/*
 * Passes press and release of the attached button to the input handler's fly-down method.
 */
using UnityEngine;

public class UIPlayingDownButtonEvent : MonoBehaviour
{
	public InputHandler inputHandler;


	private void ButtonPress ( GameObject go, bool isPressed )
	{
		this.inputHandler.OnFlyDown ( isPressed );
	}


	private void Start ()
	{
		UIEventListener listener = base.GetComponent < UIEventListener > ();
		// Needs a UIEventListener on this object, and replaces any onPress delegate already
		// assigned.
		listener.onPress = new UIEventListener.BoolDelegate ( this.ButtonPress );
	}


	private void Update ()
	{
	}
}
