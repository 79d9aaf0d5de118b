/*
 * A behavior-tree leaf that holds an entity facing the player for coolTime seconds while the walk
 * animation plays. It is eligible when the player is inside 80% of attackRadius and within 45
 * degrees of the entity's forward, which is the melee attack's range test without its cooldown.
 */
using BehaviorTree;
using UnityEngine;

public class AnimalBehavior_CoolDown : BevNodeTerminal
{
	protected float coolTime;
	private Vector3 direction;
	private float timeFlag;

	public AnimalBehavior_CoolDown(BevNode _o_ParentNode) : base(_o_ParentNode)
	{
	}

	protected override void _DoEnter(object input)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData != null)
		{
			this.timeFlag = this.coolTime;
			// The facing target is captured once on enter and flattened to the horizontal.
			this.direction = bevInputData.entityPlayer.pos - bevInputData.entity.pos;
			this.direction.y = 0f;
			bevInputData.curState = "Cool Down";
			bevInputData.entity.animationController.PlayAnimWalk();
		}
	}

	protected override bool _DoEvaluate(object input)
	{
		BevInputData bevInputData = (BevInputData)input;
		return bevInputData != null && (Vector3.Distance(bevInputData.entity.pos, bevInputData.entityPlayer.pos) < bevInputData.attackRadius * 0.8f && Vector3.Angle(bevInputData.entity.transform.forward, bevInputData.entityPlayer.pos - bevInputData.entity.pos) < 45f);
	}

	protected override BevRunningStatus _DoExecute(object input, object output)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData == null)
		{
			return BevRunningStatus.k_BRS_Finish;
		}
		EntityLiving entity = bevInputData.entity;
		float deltaTime = bevInputData.deltaTime;
		entity.transform.rotation = Quaternion.Lerp(entity.transform.rotation, Quaternion.LookRotation(this.direction), deltaTime * 5f);
		// Counts down from coolTime; with coolTime 0, the first tick with a positive deltaTime
		// finishes.
		this.timeFlag -= deltaTime;
		if(this.timeFlag < 0f)
		{
			this.timeFlag = -1f;
			return BevRunningStatus.k_BRS_Finish;
		}
		return BevRunningStatus.k_BRS_Executing;
	}
}
