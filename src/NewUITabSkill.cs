using UnityEngine;

/// <summary>
/// The package screen's tab of magic skills: the player's level and free skill points, and a button for each skill of
/// the combat and passive trees showing its level and whether a point can be spent on it. The tapped skill is marked
/// selected with what its next level gives (ChangeExtraDescription); the learn button spends a point on it.
/// </summary>
public class NewUITabSkill : MonoBehaviour
{
    public UISkillEntry[] skillEntrys;
    public UILabel txtLevel;
    public UILabel txtSkillPoint;
    public UILabel txtDescription;
    public UISkillButtonEvent currentSkill;

    private bool isStarted;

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
        RefreshDescription();
    }

    /// <summary>
    /// The learn button: spends a skill point on the selected skill.
    /// </summary>
    public void LearnSkill()
    {
        if (currentSkill == null || !MonoInstance<World>.instance.obleTro_Man.skillMgr_SM.Learn(currentSkill.magicType, currentSkill.routeIndex))
        {
            MonoInstance<AudioManager>.instance.PlayButtonError();
            return;
        }
        MonoInstance<AudioManager>.instance.PlayButtonSound();
        Refresh();
    }

    // The first time the tab shows, its skill entries wake after it: it is filled once they have, at Start.
    private void Start()
    {
        isStarted = true;
        Refresh();
    }

    private void OnEnable()
    {
        if (!isStarted || MonoInstance<World>.instance.obleTro_Man == null) return;

        Refresh();
    }

    private void Refresh()
    {
        SkillManager skillManager = MonoInstance<World>.instance.obleTro_Man.skillMgr_SM;
        txtLevel.text = skillManager.Level.ToString();
        txtSkillPoint.text = skillManager.GetSkillPoint().ToString();
        for (int i = 0; i < skillEntrys.Length; i++)
        {
            UISkillButtonEvent button = skillEntrys[i].buttonEvent;
            skillEntrys[i].SetLevel(skillManager.GetLevel(button.magicType, button.routeIndex));
            if (skillManager.CanLearn(button.magicType, button.routeIndex))
            {
                skillEntrys[i].SetSelectable();
            }
            else
            {
                skillEntrys[i].SetUnselectable();
            }
        }
        RefreshDescription();
    }

    // What the next level of the selected combat magic gives.
    private void RefreshDescription()
    {
        txtDescription.text = string.Empty;
        if (currentSkill != null && currentSkill.magicType == UISkillButtonEvent.MagicType.Combat)
        {
            NodeCombat node = MonoInstance<World>.instance.obleTro_Man.skillMgr_SM.combatNodes[currentSkill.routeIndex];
            node.ChangeExtraDescription();
            txtDescription.text = node.extraDescription.ToString();
        }
    }
}
