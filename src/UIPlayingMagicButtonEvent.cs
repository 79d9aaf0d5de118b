using UnityEngine;

/// <summary>
/// The HUD's magic button: the player shoots the combat magic learned last where the camera looks.
/// </summary>
public class UIPlayingMagicButtonEvent : MonoBehaviour {

	void Start () {
		GetComponent<UIEventListener>().onClick = ButtonClick;
	}

	void ButtonClick(GameObject go) {
		if(!MonoInstance<World>.instance.obleTro_Man.ShootMagic()) {
			MonoInstance<AudioManager>.instance.PlayButtonError();
		}
	}
}
