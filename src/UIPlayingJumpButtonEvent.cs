/*
 * Forwards the jump button's touch events to the InputHandler. A press or drag-over reports the
 * button as down, a click reports it as up, and drag-end or drag-out cancel it.
 */
using UnityEngine;

public class UIPlayingJumpButtonEvent : MonoBehaviour {

	public InputHandler inputHandler;

	// Use this for initialization
	void Start () {
		UIEventListener listener = GetComponent<UIEventListener>();
		listener.onDragOver = DragOver;
		listener.onDragOut = DragOut;
		listener.onDragEnd = DragEnd;
		listener.onClick = ButtonClick;
		listener.onPress = ButtonPress;
	}

	void ButtonClick(GameObject go) {
		inputHandler.OnBtUp();
	}
	
	void ButtonPress(GameObject go, bool isPressed) {
		inputHandler.OnBtDown(isPressed);
	}
	
	void DragEnd(GameObject go) {
		inputHandler.OnBtCancel();
	}
	
	void DragOut(GameObject go1, GameObject go2) {
		inputHandler.OnBtCancel();
	}
	
	/// <summary>
	/// Dragging back onto the button sends a press again, so sliding off and back on restores the
	/// held state that DragOut cancelled.
	/// </summary>
	void DragOver(GameObject go1, GameObject go2) {
		inputHandler.OnBtDown(true);
	}
	
	void OnDoubleClick() {
	}
}
