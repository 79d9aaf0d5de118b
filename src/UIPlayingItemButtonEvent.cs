/*
 * Handles an item-slot button. A press selects slot index in NewUIPlaying and records it in the
 * shared static currentIndex. A release or dragging off the button cancels the pending item drop.
 */
using UnityEngine;

public class UIPlayingItemButtonEvent : MonoBehaviour {

	public NewUIPlaying uiPlaying;
	public int index;
	public static int currentIndex;

	// Use this for initialization
	void Start () {
		UIEventListener listener = GetComponent<UIEventListener>();
		listener.onDragOut = DragOut;
		listener.onPress  = ButtonPress;
	}
	/// <summary>
	/// Counts presses across every slot button. On the fifth press it resets to zero, requests a
	/// "custom" ad through RiseSdk and sets HomeKey.handAd.
	/// </summary>
	public static int ADNumbers2 = 0;
	void ButtonPress(GameObject go, bool isPressed) {
		if(isPressed) {
			uiPlaying.SetSelect(index, true);
			currentIndex = index;

			ADNumbers2++;
			if(ADNumbers2 == 5)
			{
				ADNumbers2 = 0;

				RiseSdk.Instance.ShowAd("custom");
				HomeKey.handAd = true;
			}
		} else {
			MonoInstance<World>.instance.CancelDropItem();
		}
	}
	
	void DragOut(GameObject go1, GameObject go2) {
		MonoInstance<World>.instance.CancelDropItem();
	}
}
