using UnityEngine;

/// <summary>
/// The click sound of the menu's buttons, silent while sound is switched off.
/// </summary>
public class ButtonSoundController : MonoInstance<ButtonSoundController>
{
    public AudioSource clickAudio;
    private bool isEnabled = true;

    private void Start()
    {
        SetEnable(GlobalData.soundSwitch);
    }

    public void Play()
    {
        if (isEnabled)
        {
            clickAudio.Play();
        }
    }

    public void SetEnable(bool soundSwitch)
    {
        isEnabled = soundSwitch;
    }
}
