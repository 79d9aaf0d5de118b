using UnityEngine;

/// <summary>
/// The package screen's tab of magic skills: the player's level and the skill buttons of the combat and passive
/// trees, of which the tapped one is marked selected.
/// </summary>
public class NewUITabSkill : MonoBehaviour
{
    public UISkillEntry[] skillEntrys;
    public UILabel txtLevel;
    public UISkillButtonEvent currentSkill;

    public void HandleSkillEvent(UISkillButtonEvent skillButton)
    {
        MonoInstance<AudioManager>.instance.PlayButtonSound();
        currentSkill = skillButton;
        for (int i = 0; i < skillEntrys.Length; i++)
        {
            if (skillEntrys[i].buttonEvent == skillButton)
            {
                skillEntrys[i].SetSelected();
            }
            else
            {
                skillEntrys[i].SetUnselected();
            }
        }
    }

    private void OnEnable()
    {
        if (MonoInstance<World>.instance.obleTro_Man == null) return;

        txtLevel.text = MonoInstance<World>.instance.obleTro_Man.skillMgr_SM.Level.ToString();
    }
}
