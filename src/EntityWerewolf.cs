/*
 * A boss whose extra behaviour tree holds, in order: a rage attack, panic, an attack on the
 * world's obleTro_Man, cooldown, moving to target, and a weighted random choice between ground
 * wander and idle. It adds no airborne or magic branches and overrides nothing else.
 */
using UnityEngine;

public class EntityWerewolf : EntityBoss
{
    public EntityWerewolf()
    {
    }

	protected override void AddExtraBevTreeNode()
	{
		BehaviorTree.BevNode bevRage = new AnimalBehavior_RageAttack(this.bevRoot, MonoInstance<World>.instance.obleTro_Man, new Vector3(2f, 6f, 2f), this.hitTime, this.attackDuration, this.cooltime);
		this.bevRoot.AddChildNode(bevRage);
		BehaviorTree.BevNode bevPanic = new AnimalBehavior_Panic(this.bevRoot);
		this.bevRoot.AddChildNode(bevPanic);
		// Passes Vector3.zero where the wolf and vampire give a non-zero box to the attack node.
		BehaviorTree.BevNode bevAttack = new AnimalBehavior_AttackTarget(this.bevRoot, MonoInstance<World>.instance.obleTro_Man, Vector3.zero, this.hitTime, this.attackDuration, this.cooltime);
		this.bevRoot.AddChildNode(bevAttack);
		BehaviorTree.BevNode bevCoolDown = new AnimalBehavior_CoolDown(this.bevRoot);
		this.bevRoot.AddChildNode(bevCoolDown);
		BehaviorTree.BevNode bevMoveTo = new AnimalBehavior_MoveToTarget(this.bevRoot, null);
		this.bevRoot.AddChildNode(bevMoveTo);
		BehaviorTree.BevNodeWeightedRandomSelector wrSelector = new BehaviorTree.BevNodeWeightedRandomSelector(this.bevRoot);
		this.bevRoot.AddChildNode(wrSelector);
		BehaviorTree.BevNode bevWander = new AnimalBehavior_Wander(wrSelector, new Vector2(3f, 6f));
		wrSelector.AddChildNode(bevWander, 2f);
		BehaviorTree.BevNode bevIdle = new AnimalBehavior_Idle(wrSelector, new Vector2(2f, 4f), AnimalBehavior_Idle.IdleAnimationType.Idle);
		wrSelector.AddChildNode(bevIdle, 1f);
	}
}
