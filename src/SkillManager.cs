/// <summary>
/// The player's experience and level, and the skills learned with them: each level reached gives a skill point, which
/// learns the passive double jump or a level of a combat magic (the fire, ice and arcane shots, each an EnhanceNode
/// whose level sets the damage of its shot). The experience table comes from the player data file (PlayerFileReader).
/// </summary>
public class SkillManager
{
    // The damage of a shot at each level of its magic (level 0: not learned).
    private static readonly float[] SHOT_DAMAGE = new float[] { 0f, 4f, 6f, 8f };

    /// <summary>
    /// levelExperience[i] is the total experience at which the player reaches level i + 1 (so entry 0 is 0).
    /// </summary>
    public int[] levelExperience = new int[] { 0 };

    public int experience;
    public int Level = 1;
    public bool EnableDoubleJump;

    /// <summary>
    /// The combat magics by route (UISkillButtonEvent.routeIndex): fire, ice and arcane, which shoot the
    /// ProjectileType of the same number.
    /// </summary>
    public EnhanceNode[] combatNodes = new EnhanceNode[] { NewCombatNode(), NewCombatNode(), NewCombatNode() };

    /// <summary>
    /// The route of the magic that the player shoots: the combat magic last learned.
    /// </summary>
    public int currentRoute;

    public void AddExperience(int amount)
    {
        experience += amount;
        while (Level < levelExperience.Length && experience >= levelExperience[Level])
        {
            Level++;
        }
    }

    /// <summary>
    /// The skill points not spent yet: one for each level above the first, less the skill levels learned.
    /// </summary>
    public int GetSkillPoint()
    {
        int spent = GetLevel(UISkillButtonEvent.MagicType.Passive, 0);
        for (int i = 0; i < combatNodes.Length; i++)
        {
            spent += combatNodes[i].level;
        }
        return Level - 1 - spent;
    }

    public int GetLevel(UISkillButtonEvent.MagicType magicType, int routeIndex)
    {
        if (magicType == UISkillButtonEvent.MagicType.Passive)
        {
            return EnableDoubleJump ? 1 : 0;
        }
        return combatNodes[routeIndex].level;
    }

    /// <summary>
    /// Whether a skill point is free and the skill has a level above its own.
    /// </summary>
    public bool CanLearn(UISkillButtonEvent.MagicType magicType, int routeIndex)
    {
        int maxLevel = magicType == UISkillButtonEvent.MagicType.Passive ? 1 : combatNodes[routeIndex].damageList.Length - 1;
        return GetSkillPoint() > 0 && GetLevel(magicType, routeIndex) < maxLevel;
    }

    /// <summary>
    /// Spends a skill point on the next level of the skill; false if it cannot be learned.
    /// </summary>
    public bool Learn(UISkillButtonEvent.MagicType magicType, int routeIndex)
    {
        if (!CanLearn(magicType, routeIndex))
        {
            return false;
        }
        if (magicType == UISkillButtonEvent.MagicType.Passive)
        {
            EnableDoubleJump = true;
        }
        else
        {
            combatNodes[routeIndex].level++;
            currentRoute = routeIndex;
        }
        return true;
    }

    private static EnhanceNode NewCombatNode()
    {
        EnhanceNode node = new EnhanceNode();
        node.damageList = SHOT_DAMAGE;
        return node;
    }
}
