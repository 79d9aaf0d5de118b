using BehaviorTree;
using UnityEngine;

/// <summary>
/// The hag: a monster that keeps away from the daylight unless angry, and casts its magic at the player
/// (AnimalBehavior_MagicAttackTarget) from within its attackRadius instead of hitting it.
/// </summary>
public class EntityHag : EntityLiving
{
    protected override void AddExtraBevTreeNode()
    {
        S_EssePlayer player = MonoInstance<World>.instance.obleTro_Man;
        bevRoot.AddChildNode(new AnimalBehavior_Panic(bevRoot));
        bevRoot.AddChildNode(new AnimalBehavior_EscapeForSunLight(bevRoot));
        bevRoot.AddChildNode(new AnimalBehavior_MagicAttackTarget(bevRoot, player, attackDuration, cooltime));
        bevRoot.AddChildNode(new AnimalBehavior_CoolDown(bevRoot));
        bevRoot.AddChildNode(new AnimalBehavior_MoveToTarget(bevRoot, player));
        BevNodeWeightedRandomSelector wrSelector = new BevNodeWeightedRandomSelector(bevRoot);
        bevRoot.AddChildNode(wrSelector);
        wrSelector.AddChildNode(new AnimalBehavior_Wander(wrSelector, new Vector2(3f, 6f)), 2f);
        wrSelector.AddChildNode(new AnimalBehavior_Idle(wrSelector, new Vector2(2f, 4f), AnimalBehavior_Idle.IdleAnimationType.Idle), 1f);
    }
}
