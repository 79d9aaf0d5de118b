/*
 * A melee attack leaf for a behavior tree. Entering launches a dash toward the player, plays the
 * attack animation and sets the shared attackType, which keeps evaluation true until the attack
 * ends. Each tick then adds deltaTime, lands at most one hit after hitTime and finishes after
 * attackDuration. Exit stops horizontal motion, clears attackType and stamps endTime, which starts
 * the cooldown checked by evaluation.
 */
using BehaviorTree;
using UnityEngine;

public class AnimalBehavior_AttackTarget : BevNodeTerminal
{
	private Vector3 attackDashSpeed;

	private float attackDuration;

	protected EntityAttackType attackType;

	private float cooltime;

	private Vector3 direction;

	private float endTime;

	private float hitTime;

	private bool isHitted;

	public Entity targetEntity;

	private float timeFlag;

	public AnimalBehavior_AttackTarget(BevNode _o_ParentNode, Entity _targetEntity, Vector3 _dashSpeed, float _hitTime, float _attackDuration, float _cooltime) : base(_o_ParentNode)
	{
		this.attackDuration = 0.8f;
		this.attackDashSpeed = new Vector3(2f, 2f, 2f);
		this.attackDashSpeed = _dashSpeed;
		this.targetEntity = _targetEntity;
		this.hitTime = _hitTime;
		this.attackDuration = _attackDuration;
		this.cooltime = _cooltime;
		this.attackType = EntityAttackType.Normal;
	}

	protected override void _DoEnter(object input)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData != null)
		{
			EntityLiving entity = bevInputData.entity;
			this.timeFlag = 0f;
			this.direction = bevInputData.entityPlayer.pos - entity.pos;
			this.direction.y = 0f;
			this.direction.Normalize();
			// The vertical part is a fixed hop and only the horizontal part follows the direction,
			// so a dash of (2, 2, 2) toward +x gives a velocity of (2, 2, 0).
			entity.velocity.y = this.attackDashSpeed.y;
			entity.velocity.x = this.direction.x * this.attackDashSpeed.x;
			entity.velocity.z = this.direction.z * this.attackDashSpeed.z;
			entity.animationController.PlayAnimAttack();
			bevInputData.attackType = this.attackType;
			this.isHitted = false;
            bevInputData.curState = "Attack";
		}
	}

	protected override bool _DoEvaluate(object input)
	{
		BevInputData bevInputData = (BevInputData)input;
		// Starts only for an untamed entity whose cooldown has passed, with the player inside 80%
		// of attackRadius and within 45 degrees of forward; an attackRadius of 2 needs a distance
		// under 1.6.
		return bevInputData != null && (bevInputData.attackType == this.attackType || (!bevInputData.entity.isTamed && (MonoInstance<TimeManager>.instance.time - this.endTime > this.cooltime && Vector3.Distance(bevInputData.entity.pos, bevInputData.entityPlayer.pos) < bevInputData.attackRadius * 0.8f) && Vector3.Angle(bevInputData.entity.transform.forward, bevInputData.entityPlayer.pos - bevInputData.entity.pos) < 45f));
	}

	protected override BevRunningStatus _DoExecute(object input, object output)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData == null)
		{
			return BevRunningStatus.k_BRS_Finish;
		}
		this.timeFlag += bevInputData.deltaTime;
		// This is checked before the hit, so a hitTime at or above attackDuration never hits.
		if(this.timeFlag > this.attackDuration)
		{
			return BevRunningStatus.k_BRS_Finish;
		}
		EntityLiving entity = bevInputData.entity;
		if(!this.isHitted && this.timeFlag > this.hitTime)
		{
			MonoInstance<AudioManager>.instance.PlayAttack(bevInputData.entity.attackAudio);
			// The hit test is looser than the start test, using the full radius and 60 degrees,
			// and the attack sound plays even on a miss.
			if(Vector3.Distance(bevInputData.entity.pos, bevInputData.entityPlayer.pos) < bevInputData.attackRadius && Vector3.Angle(bevInputData.entity.transform.forward, bevInputData.entityPlayer.pos - bevInputData.entity.pos) < 60f && entity.CheckAttack(bevInputData.entityPlayer))
			{
				bevInputData.entityPlayer.OnDamage(DamageType.Entity, entity.damage);
			}
			this.isHitted = true;
		}
		float deltaTime = bevInputData.deltaTime;
		// Turns toward the direction fixed on enter, not toward the player's current position.
		entity.transform.rotation = Quaternion.Lerp(entity.transform.rotation, Quaternion.LookRotation(this.direction), deltaTime * 5f);
		return BevRunningStatus.k_BRS_Executing;
	}

	protected override void _DoExit(object input, BevRunningStatus _ui_ExitID)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData != null)
		{
			bevInputData.entity.velocity.x = 0f;
			bevInputData.entity.velocity.z = 0f;
			bevInputData.attackType = EntityAttackType.None;
			this.endTime = MonoInstance<TimeManager>.instance.time;
		}
	}
}
