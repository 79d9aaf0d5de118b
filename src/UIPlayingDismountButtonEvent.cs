/*
 * Makes the dismount button a toggle: a click dismounts the player's character while it is riding,
 * and otherwise summons the tamed entity.
 */
using UnityEngine;

public class UIPlayingDismountButtonEvent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UIEventListener listener = GetComponent<UIEventListener>();
		listener.onClick = ButtonClick;
	}

	void ButtonClick(GameObject go) {
		if(MonoInstance<World>.instance.obleTro_Man.isRiding) {
			MonoInstance<World>.instance.obleTro_Man.Dismount();
		} else {
			MonoInstance<World>.instance.tamedEntityManager.Summon();
		}
	}
	
}
