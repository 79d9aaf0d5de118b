/*
 * Builds the spider's behaviour tree as bevRoot's children, in the order they are added: panic,
 * fleeing the sunlight, the poison spit, the bite, cooling down, chasing the player, then a
 * weighted random choice of wandering or idling.
 */
using BehaviorTree;
using UnityEngine;

/// <summary>
/// The spider: a monster that spits poison at the player (AnimalBehavior_SpiderMagicAttack) from magicSpawnPosition
/// when it is within magicAttackRadius, and bites it when it is close.
/// </summary>
public class EntitySpider : EntityLiving
{
    public Transform magicSpawnPosition;
    /// <summary>
    /// The spit's reach. The bite node is not given it, only the Vector3 below and the base
    /// hitTime, attackDuration and cooltime.
    /// </summary>
    public float magicAttackRadius;
    public float magicHitTime;
    public float magicAttackDuration;
    public float magicCooltime;

    protected override void AddExtraBevTreeNode()
    {
        S_EssePlayer player = MonoInstance<World>.instance.obleTro_Man;
        bevRoot.AddChildNode(new AnimalBehavior_Panic(bevRoot));
        bevRoot.AddChildNode(new AnimalBehavior_EscapeForSunLight(bevRoot));
        bevRoot.AddChildNode(new AnimalBehavior_SpiderMagicAttack(bevRoot, magicSpawnPosition, magicAttackRadius, magicHitTime, magicAttackDuration, magicCooltime));
        bevRoot.AddChildNode(new AnimalBehavior_AttackTarget(bevRoot, player, new Vector3(1f, 4f, 1f), hitTime, attackDuration, cooltime));
        bevRoot.AddChildNode(new AnimalBehavior_CoolDown(bevRoot));
        bevRoot.AddChildNode(new AnimalBehavior_MoveToTarget(bevRoot, player));
        BevNodeWeightedRandomSelector wrSelector = new BevNodeWeightedRandomSelector(bevRoot);
        bevRoot.AddChildNode(wrSelector);
        // Wander has weight 2 and idle has weight 1, so by weight wandering is chosen two times in
        // three.
        wrSelector.AddChildNode(new AnimalBehavior_Wander(wrSelector, new Vector2(3f, 6f)), 2f);
        wrSelector.AddChildNode(new AnimalBehavior_Idle(wrSelector, new Vector2(2f, 4f), AnimalBehavior_Idle.IdleAnimationType.Idle), 1f);
    }
}
