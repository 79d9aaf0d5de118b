/*
 * Settings panel whose handlers share one pattern: report the change through
 * Platform.FlurrySetting with a per-setting code, play the click, flip the value in GlobalData,
 * save it to PlayerPrefs, then call RefreshButtons to redraw every sprite and label from
 * GlobalData. Sensitivity cycles through three levels instead of toggling. Music and sound also
 * pass the new state to the background-music and button-sound controllers.
 */
using UnityEngine;

public class S_MenuSettings : NewUIBase
{
    [UnityEngine.Serialization.FormerlySerializedAs("imgAutoJump")]
    public UISprite autoJumpImager;
    [UnityEngine.Serialization.FormerlySerializedAs("autoJumpSwitch")]
    public UILabel autoJumpLabel;
    [UnityEngine.Serialization.FormerlySerializedAs("imgIndicator")]
    public UISprite indicatorImager;
    [UnityEngine.Serialization.FormerlySerializedAs("indicatorSwitch")]
    public UILabel indicatorLabel;
    [UnityEngine.Serialization.FormerlySerializedAs("imgMusic")]
    public UISprite musicImager;
    [UnityEngine.Serialization.FormerlySerializedAs("musicSwitch")]
    public UILabel musicLabel;
    [UnityEngine.Serialization.FormerlySerializedAs("imgNotification")]
    public UISprite notificationImager;
    [UnityEngine.Serialization.FormerlySerializedAs("notificationSwitch")]
    public UILabel notificationLabel;
    [UnityEngine.Serialization.FormerlySerializedAs("imgReverseYAsxis")]
    public UISprite reverseYAsxisImager;
    [UnityEngine.Serialization.FormerlySerializedAs("reverseYAxisSwitch")]
    public UILabel reverseYAxisLabel;
    [UnityEngine.Serialization.FormerlySerializedAs("imgSensitivity")]
    public UISprite sensitivityImager;
    [UnityEngine.Serialization.FormerlySerializedAs("sensitivitySwitch")]
    public UILabel sensitivityLabel;
    [UnityEngine.Serialization.FormerlySerializedAs("imgSound")]
    public UISprite soundImager;
    [UnityEngine.Serialization.FormerlySerializedAs("soundSwitch")]
    public UILabel soundLabel;
    /// <summary>
    /// These two sprite names are shared by every on/off switch; RefreshButtons picks one per
    /// switch from its GlobalData flag.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("onSpriteName")]
    public string onSprite_SpriteName;
    [UnityEngine.Serialization.FormerlySerializedAs("offSpriteName")]
    public string offSprite_SpriteName;
    /// <summary>
    /// This is indexed by the sensitivity level, so it needs an entry for each level from 0 to 2.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("sensitivitySpriteNames")]
    public string[] sensitivitySprite_SpriteNames;
    [UnityEngine.Serialization.FormerlySerializedAs("scaleTweener")]
    public TweenScale tweenScale_ts;

    public void ChangeIndicator()
    {
        Platform.FlurrySetting(5);
        MonoInstance<ButtonSoundController>.instance.Play();
        GlobalData.showIndicator = !GlobalData.showIndicator;
        // The value is saved as 1 for on and 0 for off, the same encoding every toggle here uses.
        PlayerPrefs.SetInt("ShowIndicator", !GlobalData.showIndicator ? 0 : 1);
        RefreshButtons();
    }

    public void ChangeNotification()
    {
        Platform.FlurrySetting(7);
        MonoInstance<ButtonSoundController>.instance.Play();
        GlobalData.showNotification = !GlobalData.showNotification;
        PlayerPrefs.SetInt("ShowNotification", !GlobalData.showNotification ? 0 : 1);
        RefreshButtons();
    }

    public void ChangeSensitivity()
    {
        Platform.FlurrySetting(4);
        MonoInstance<ButtonSoundController>.instance.Play();
        // The level cycles 0 to 1 to 2 and back. For example, level 2 becomes (2+1)%3 = 0.
        GlobalData.sensitivityLevel = (GlobalData.SensitivityLevel)
            (((int)GlobalData.sensitivityLevel + 1) % 3);
        PlayerPrefs.SetInt("Sensitivity", (int)GlobalData.sensitivityLevel);
        // "SS" is set to 1 on any sensitivity change, marking that it was changed here at least
        // once.
        PlayerPrefs.SetInt("SS", 1);
        RefreshButtons();
    }

    public void OpenCredit()
    {
        MonoInstance<ButtonSoundController>.instance.Play();
    }

    /// <summary>
    /// This method reads only GlobalData and writes only widgets, so it can be called at any time
    /// to bring the panel back in line with the stored settings.
    /// </summary>
    public void RefreshButtons()
    {
        autoJumpImager.spriteName = GlobalData.autoJump ? onSprite_SpriteName : offSprite_SpriteName;
        autoJumpLabel.text = GlobalData.autoJump ? "ON" : "OFF";

        musicImager.spriteName = GlobalData.musicSwitch ? onSprite_SpriteName : offSprite_SpriteName;
        musicLabel.text = GlobalData.musicSwitch ? "ON" : "OFF";

        soundImager.spriteName = GlobalData.soundSwitch ? onSprite_SpriteName : offSprite_SpriteName;
        soundLabel.text = GlobalData.soundSwitch ? "ON" : "OFF";

        reverseYAsxisImager.spriteName = GlobalData.reverseYAxis ? onSprite_SpriteName : offSprite_SpriteName;
        reverseYAxisLabel.text = GlobalData.reverseYAxis ? "ON" : "OFF";

        sensitivityImager.spriteName = sensitivitySprite_SpriteNames[(int)GlobalData.sensitivityLevel];
        // The sensitivity label shows the enum member's name rather than ON/OFF.
        sensitivityLabel.text = GlobalData.sensitivityLevel.ToString();

        indicatorImager.spriteName = GlobalData.showIndicator ? onSprite_SpriteName : offSprite_SpriteName;
        indicatorLabel.text = GlobalData.showIndicator ? "ON" : "OFF";

        notificationImager.spriteName = GlobalData.showNotification ? onSprite_SpriteName : offSprite_SpriteName;
        notificationLabel.text = GlobalData.showNotification ? "ON" : "OFF";
    }

    public void ReverseYAxis()
    {
        Platform.FlurrySetting(3);
        MonoInstance<ButtonSoundController>.instance.Play();
        GlobalData.reverseYAxis = !GlobalData.reverseYAxis;
        PlayerPrefs.SetInt("Reverse_Y_Axis", !GlobalData.reverseYAxis ? 0 : 1);
        RefreshButtons();
    }

    public override void Show()
    {
        base.Show();
        RefreshButtons();
        // The panel refreshes before the scale tween is rewound and replayed, so it opens with
        // current values and the same animation on every show.
        tweenScale_ts.ResetToBeginning();
        tweenScale_ts.PlayForward();
    }

    public void SwitchAutoJump()
    {
        Platform.FlurrySetting(0);
        MonoInstance<ButtonSoundController>.instance.Play();
        GlobalData.autoJump = !GlobalData.autoJump;
        PlayerPrefs.SetInt("AutoJump", !GlobalData.autoJump ? 0 : 1);
        RefreshButtons();
    }

    public void SwitchMusic()
    {
        Platform.FlurrySetting(1);
        MonoInstance<ButtonSoundController>.instance.Play();
        GlobalData.musicSwitch = !GlobalData.musicSwitch;
        PlayerPrefs.SetInt("Music", !GlobalData.musicSwitch ? 0 : 1);
        RefreshButtons();
        // Music is enabled or disabled on the menu controller first; Play is called on the
        // background source only when music has just been turned on.
        MonoInstance<S_MainMenuController>.instance.SetMusicEnable(GlobalData.musicSwitch);
        if (GlobalData.musicSwitch)
        {
            MonoInstance<S_MainMenuController>.instance.bgAudio.Play();
        }
    }

    public void SwitchSound()
    {
        Platform.FlurrySetting(2);
        // The flag is flipped and passed to the sound controller before the click plays, the
        // reverse of the other handlers' order, so this click plays under the new setting.
        GlobalData.soundSwitch = !GlobalData.soundSwitch;
        MonoInstance<ButtonSoundController>.instance.SetEnable(GlobalData.soundSwitch);
        MonoInstance<ButtonSoundController>.instance.Play();
        PlayerPrefs.SetInt("Sound", !GlobalData.soundSwitch ? 0 : 1);
        RefreshButtons();
    }
}
