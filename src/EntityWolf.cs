/*
 * An ordinary living creature, not a boss, with the same behaviour order as the werewolf: rage,
 * panic, attack, cooldown, move to target, then a weighted random pick of wander or idle. It also
 * replaces the favour particle with the annoying effect.
 */
using UnityEngine;
using Constant;

public class EntityWolf : EntityLiving
{
    public EntityWolf() : base() {

    }

    protected override void AddExtraBevTreeNode() {

        BehaviorTree.BevNode bevRage = new AnimalBehavior_RageAttack(bevRoot, MonoInstance<World>.instance.obleTro_Man, new Vector3(2.0f, 6.0f, 2.0f), hitTime, attackDuration, cooltime);
        bevRoot.AddChildNode(bevRage);

        BehaviorTree.BevNode bevPanic = new AnimalBehavior_Panic(bevRoot);
        bevRoot.AddChildNode(bevPanic);

        // Its attack box, (1, 4, 1), is larger than the vampire's (0.5, 1, 0.5).
        BehaviorTree.BevNode bevAttack = new AnimalBehavior_AttackTarget(bevRoot, MonoInstance<World>.instance.obleTro_Man, new Vector3(1.0f, 4.0f, 1.0f), hitTime, attackDuration, cooltime);
        bevRoot.AddChildNode(bevAttack);

        BehaviorTree.BevNode bevCoolDown = new AnimalBehavior_CoolDown(bevRoot);
        bevRoot.AddChildNode(bevCoolDown);

        BehaviorTree.BevNode bevMoveTo = new AnimalBehavior_MoveToTarget(bevRoot, null);
        bevRoot.AddChildNode(bevMoveTo);

        BehaviorTree.BevNodeWeightedRandomSelector wrSelector = new BehaviorTree.BevNodeWeightedRandomSelector(bevRoot);
        bevRoot.AddChildNode(wrSelector);

        BehaviorTree.BevNode bevWander = new AnimalBehavior_Wander(wrSelector, new Vector2(3.0f, 6.0f));
        // Wander weighs 2 against idle's 1 in the random selector.
        wrSelector.AddChildNode(bevWander, 2);

        BehaviorTree.BevNode bevIdle = new AnimalBehavior_Idle(wrSelector, new Vector2(2.0f, 4.0f), AnimalBehavior_Idle.IdleAnimationType.Idle);
        wrSelector.AddChildNode(bevIdle, 1);
    }

    protected override void SpawnFavorParticle() {
        MonoInstance<SimpleEffectPool>.instance.CreateSimple(SimpleEffectType.Annoying, particleSpawnPos);
    }
}
