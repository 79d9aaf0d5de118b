using BehaviorTree;
using UnityEngine;

/// <summary>
/// The pumpkin: a box of a monster that moves by hops (the _Box behaviours): it hops away from the daylight unless
/// angry, hops after the player and hits it, or hops about.
/// </summary>
public class EntityPumpkin : EntityLiving
{
    protected override void AddExtraBevTreeNode()
    {
        S_EssePlayer player = MonoInstance<World>.instance.obleTro_Man;
        bevRoot.AddChildNode(new AnimalBehavior_Panic(bevRoot));
        bevRoot.AddChildNode(new AnimalBehavior_EscapeForSunLight_Box(bevRoot));
        bevRoot.AddChildNode(new AnimalBehavior_AttackTarget(bevRoot, player, new Vector3(1f, 4f, 1f), hitTime, attackDuration, cooltime));
        bevRoot.AddChildNode(new AnimalBehavior_CoolDown(bevRoot));
        bevRoot.AddChildNode(new AnimalBehavior_MoveToTarget_Box(bevRoot, player));
        BevNodeWeightedRandomSelector wrSelector = new BevNodeWeightedRandomSelector(bevRoot);
        bevRoot.AddChildNode(wrSelector);
        wrSelector.AddChildNode(new AnimalBehavior_Wander_Box(wrSelector, new Vector2(3f, 6f)), 2f);
        wrSelector.AddChildNode(new AnimalBehavior_Idle(wrSelector, new Vector2(2f, 4f), AnimalBehavior_Idle.IdleAnimationType.Idle), 1f);
    }
}
