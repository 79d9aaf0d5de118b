/*
 * A hopping variant of the sunlight escape that keeps the parent's evaluation and exit and resets
 * moveTimer on each entry. On the ground it moves at 20% of moveSpeed and jumps with a vertical
 * speed of 5 when moveTimer reports ready; in the air it moves at full speed. Only distance from
 * the player, not the map edge, ends it.
 */
using BehaviorTree;
using UnityEngine;

public class AnimalBehavior_EscapeForSunLight_Box : AnimalBehavior_EscapeForSunLight
{
	private Regulator moveTimer;

	public AnimalBehavior_EscapeForSunLight_Box(BevNode _o_ParentNode) : base(_o_ParentNode)
	{
		this.moveTimer = new Regulator(0.6f);
	}

	protected override void _DoEnter(object input)
	{
		base._DoEnter(input);
		this.moveTimer.Reset();
	}

	protected override BevRunningStatus _DoExecute(object input, object output)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData == null)
		{
			return BevRunningStatus.k_BRS_Finish;
		}
		float deltaTime = bevInputData.deltaTime;
		EntityLiving entity = bevInputData.entity;
		entity.velocity.x = this.escapeDirection.x * entity.moveSpeed;
		entity.velocity.z = this.escapeDirection.z * entity.moveSpeed;
		if(entity.isGrounded)
		{
			entity.velocity.x *= 0.2f;
			entity.velocity.z *= 0.2f;
			if(this.moveTimer.IsReady(deltaTime))
			{
				entity.velocity.y = 5f;
			}
		}
		entity.transform.rotation = Quaternion.Lerp(entity.transform.rotation, Quaternion.LookRotation(this.escapeDirection), deltaTime * entity.rotateSpeed);
		if(entity.IsAwayFromPlayer())
		{
			entity.Recycle(false);
			return BevRunningStatus.k_BRS_Finish;
		}
		return BevRunningStatus.k_BRS_Executing;
	}
}
