/*
 * A wandering flight leaf that is always eligible. Entering plays the fly or glide animation,
 * draws a random duration from flyTimeRange, and picks a heading and a vertical speed. Each tick
 * then flies along the entity's current forward at moveSpeed while turning toward the heading, and
 * finishes once the duration has passed.
 */
using BehaviorTree;
using UnityEngine;

public class AnimalBehavior_Fly : BevNodeTerminal
{
	private const int MAX_XZ_DISTANCE = 40;

	private Vector3 direction;

	private float flyTime;

	private Vector2 flyTimeRange;

	private FlyType flyType;

	private Vector2 heightRange;

	private float timeFlag;
	private float velocityY;

	public AnimalBehavior_Fly(BevNode _o_ParentNode, FlyType _flyType, Vector2 _flyTimeRange, Vector2 _heightRange) : base(_o_ParentNode)
	{
		this.flyTimeRange = _flyTimeRange;
		this.heightRange = _heightRange;
		this.flyType = _flyType;
	}

	protected override void _DoEnter(object input)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData != null)
		{
			if(this.flyType == FlyType.Fly)
			{
				bevInputData.entity.animationController.PlayAnimFly();
			}
			else if(this.flyType == FlyType.Glide)
			{
				bevInputData.entity.animationController.PlayAnimGlide();
			}
			this.flyTime = UnityEngine.Random.Range(this.flyTimeRange.x, this.flyTimeRange.y);
			this.timeFlag = 0f;
			Vector3 heading = bevInputData.entityPlayer.pos - bevInputData.entity.pos;
			// If the player is over 40 units away along X or Z, the entity heads toward the
			// player; otherwise it keeps its current forward. Either way a random 0.3 sideways
			// offset is added, and LookRotation ignores the resulting length.
			if(Mathf.Max(Mathf.Abs(heading.x), Mathf.Abs(heading.z)) > MAX_XZ_DISTANCE)
			{
				heading.y = 0f;
				heading.Normalize();
				Vector2 randomOffset = UnityEngine.Random.insideUnitCircle.normalized * 0.3f;
				this.direction = heading + new Vector3(randomOffset.x, 0f, randomOffset.y);
			}
			else
			{
				heading = bevInputData.entity.transform.forward;
				heading.y = 0f;
				heading.Normalize();
				Vector2 randomOffset = UnityEngine.Random.insideUnitCircle.normalized * 0.3f;
				this.direction = heading + new Vector3(randomOffset.x, 0f, randomOffset.y);
			}

			// t is the height within heightRange: 0 at or below its low end and 1 at or above its
			// high end.
			float t = Mathf.Clamp01((bevInputData.entity.pos.y - this.heightRange.x) / (this.heightRange.y - this.heightRange.x));
			// Integer Random.Range excludes its maximum, so low flyers climb at 0 to 4 and high
			// flyers sink at -5 to -1, with heights in between blending the two.
			this.velocityY = Mathf.Lerp(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(-5, 0), t);
			bevInputData.curState = "fly";
		}
	}

	protected override bool _DoEvaluate(object input)
	{
		return true;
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
		entity.velocity.x = bevInputData.entity.transform.forward.x * bevInputData.entity.moveSpeed;
		entity.velocity.y = this.velocityY;
		entity.velocity.z = bevInputData.entity.transform.forward.z * bevInputData.entity.moveSpeed;
		if(this.flyType == FlyType.Fly)
		{
			entity.transform.rotation = Quaternion.Lerp(entity.transform.rotation, Quaternion.LookRotation(this.direction), deltaTime * entity.rotateSpeed);
		}
		else if(this.flyType == FlyType.Glide)
		{
			// Gliding turns at a tenth of rotateSpeed, so it holds its course longer.
			entity.transform.rotation = Quaternion.Lerp(entity.transform.rotation, Quaternion.LookRotation(this.direction), deltaTime * entity.rotateSpeed * 0.1f);
		}
		this.timeFlag += deltaTime;
		if(this.timeFlag > this.flyTime)
		{
			return BevRunningStatus.k_BRS_Finish;
		}
		return BevRunningStatus.k_BRS_Executing;
	}
}
