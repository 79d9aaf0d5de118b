/*
 * A ranged attack leaf that launches one dragon fireball at the player. Entering halts the entity,
 * plays the attack animation and sets the shared attackType to Projectile, which keeps evaluation
 * true until exit. Each tick adds deltaTime, fires once after hitTime, turns toward the player and
 * finishes after attackDuration. Exit clears attackType and stamps endTime for the cooldown.
 */
using BehaviorTree;
using UnityEngine;

public class AnimalBehavior_DragonAttackTarget : BevNodeTerminal
{
	private float attackDuration;

	private float cooltime;

	private Vector3 direction;

	private float endTime;

	private bool hited;

	private float hitTime;

	private float timeFlag;

	private Transform trMagicSpawn;

	public AnimalBehavior_DragonAttackTarget(BevNode _o_ParentNode, Transform _trMagicSpawn, float _hitTime, float _attackDuration, float _cooltime) : base(_o_ParentNode)
	{
		this.attackDuration = 0.9f;
		this.trMagicSpawn = _trMagicSpawn;
		this.hitTime = _hitTime;
		this.attackDuration = _attackDuration;
		this.cooltime = _cooltime;
	}

	protected override void _DoEnter(object input)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData != null)
		{
			EntityLiving entity = bevInputData.entity;
			this.timeFlag = 0f;
			this.hited = false;
			entity.velocity = Vector3.zero;
			entity.animationController.PlayAnimAttack();
			bevInputData.attackType = EntityAttackType.Projectile;
			bevInputData.curState = "Dragon Attack";
		}
	}

	protected override bool _DoEvaluate(object input)
	{
		BevInputData bevInputData = (BevInputData)input;
		// Unlike the melee leaf there is no tamed or facing test: a passed cooldown and a player
		// within 80% of attackRadius are enough.
		return bevInputData != null && (bevInputData.attackType == EntityAttackType.Projectile || (MonoInstance<TimeManager>.instance.time - this.endTime > this.cooltime && Vector3.Distance(bevInputData.entity.pos, bevInputData.entityPlayer.pos) < bevInputData.attackRadius * 0.8f));
	}

	protected override BevRunningStatus _DoExecute(object input, object output)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData == null)
		{
			return BevRunningStatus.k_BRS_Finish;
		}
		this.timeFlag += bevInputData.deltaTime;
		EntityLiving entity = bevInputData.entity;

		// This comes before the duration check, so the shot still fires on a tick that passes both
		// hitTime and attackDuration.
		if(!this.hited && this.timeFlag > this.hitTime)
		{
			MonoInstance<AudioManager>.instance.PlayAttack(bevInputData.entity.attackAudio);
			// Aimed from the spawn point rather than the entity; the start is shifted by one tick
			// of the entity's velocity.
			this.direction = bevInputData.entityPlayer.pos - trMagicSpawn.position;
			Quaternion rotation = Quaternion.LookRotation(this.direction);
			MonoInstance<ProjectileFactory>.instance.Create(ProjectileType.DragonFireBall, trMagicSpawn.position + entity.velocity * bevInputData.deltaTime, rotation, rotation, 12f, entity.damage, Entity.CollideLayer.Player, entity.pos, 0);
			this.hited = true;
		}
		if(this.timeFlag > this.attackDuration)
		{
			return BevRunningStatus.k_BRS_Finish;
		}
		// The facing target is recomputed every tick, so the dragon keeps tracking a moving
		// player.
		this.direction = bevInputData.entityPlayer.pos - entity.pos;
		entity.transform.rotation = Quaternion.Lerp(entity.transform.rotation, Quaternion.LookRotation(this.direction), bevInputData.deltaTime * 5f);
		return BevRunningStatus.k_BRS_Executing;
	}

	protected override void _DoExit(object input, BevRunningStatus _ui_ExitID)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData != null)
		{
			bevInputData.attackType = EntityAttackType.None;
			this.endTime = MonoInstance<TimeManager>.instance.time;
		}
	}
}
