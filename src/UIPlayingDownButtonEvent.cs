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
		UIEventListener component = base.GetComponent < UIEventListener > ();
		component.onPress = new UIEventListener.BoolDelegate ( this.ButtonPress );
	}


	private void Update ()
	{
	}
}
