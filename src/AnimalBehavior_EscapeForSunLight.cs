/*
 * A leaf that walks an entity straight away from the player until it is removed. Entering fixes a
 * horizontal unit direction from the player to the entity and plays the walk animation. Each tick
 * moves at moveSpeed along it and turns toward it; once the entity is away from the player or near
 * the map edge, it is recycled and the node finishes. Exit stops horizontal motion and clears
 * isPanic.
 */
using BehaviorTree;
using UnityEngine;

public class AnimalBehavior_EscapeForSunLight : BevNodeTerminal
{
	protected Vector3 escapeDirection;

	public AnimalBehavior_EscapeForSunLight(BevNode _o_ParentNode) : base(_o_ParentNode)
	{
	}

	protected override void _DoEnter(object input)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData != null)
		{
			this.escapeDirection = new Vector3(bevInputData.entity.pos.x - bevInputData.entityPlayer.pos.x, 0f, bevInputData.entity.pos.z - bevInputData.entityPlayer.pos.z);
			this.escapeDirection.Normalize();
			bevInputData.entity.animationController.PlayAnimWalk();
			bevInputData.curState = "Escape";
		}
	}

	protected override bool _DoEvaluate(object input)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData == null)
		{
			return false;
		}
		// Never eligible in the tutorial. In a boss stage with a boss present, leaving waits for
		// the boss to die; otherwise it needs daytime, and both cases also need zero hatred.
		if(MonoInstance<World>.instance.isTutorial)
		{
			return false;
		}
		if(MonoInstance<World>.instance.isInBossStage && MonoInstance<World>.instance.bossEsse != null)
		{
			return MonoInstance<World>.instance.bossEsse.IsDead && bevInputData.entity.hatred == 0;
		}
		return bevInputData.entity.hatred == 0 && !MonoInstance<DayNightCycleController>.instance.IsAtNight();
	}

	protected override BevRunningStatus _DoExecute(object input, object output)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData != null)
		{
			float deltaTime = bevInputData.deltaTime;
			EntityLiving entity = bevInputData.entity;
			entity.velocity.x = this.escapeDirection.x * entity.moveSpeed;
			entity.velocity.z = this.escapeDirection.z * entity.moveSpeed;
			entity.transform.rotation = Quaternion.Lerp(entity.transform.rotation, Quaternion.LookRotation(this.escapeDirection), deltaTime * entity.rotateSpeed);
			if(!entity.IsAwayFromPlayer() && !entity.IsNearMapEdge())
			{
				return BevRunningStatus.k_BRS_Executing;
			}
			entity.Recycle(false);
		}
		return BevRunningStatus.k_BRS_Finish;
	}

	protected override void _DoExit(object input, BevRunningStatus _ui_ExitID)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData != null)
		{
			bevInputData.entity.velocity.x = 0f;
			bevInputData.entity.velocity.z = 0f;
			bevInputData.isPanic = false;
		}
	}
}
