/*
 * A behavior-tree leaf that stands an entity still for a random time. Entering plays the idle or
 * eat animation, draws idleTime from idleTimeRange and zeroes horizontal velocity. Each tick adds
 * deltaTime and finishes once the total exceeds idleTime. Evaluation always returns true.
 */
using BehaviorTree;
using UnityEngine;

public class AnimalBehavior_Idle : BevNodeTerminal
{
	/// <summary>
	/// Chooses which animation plays on entry; Idle is the constructor default.
	/// </summary>
	public enum IdleAnimationType
	{
		Idle,
		Eat
	}

	private AnimalBehavior_Idle.IdleAnimationType idleAnimationType;

	private float idleTime;

	private Vector2 idleTimeRange;

	private float timeFlag;

	public AnimalBehavior_Idle(BevNode _o_ParentNode, Vector2 _idleTimeRange, AnimalBehavior_Idle.IdleAnimationType idleAnimationType = AnimalBehavior_Idle.IdleAnimationType.Idle) : base(_o_ParentNode)
	{
		this.idleTimeRange = _idleTimeRange;
		this.idleAnimationType = idleAnimationType;
	}

	protected override void _DoEnter(object input)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData != null)
		{
			if(this.idleAnimationType == AnimalBehavior_Idle.IdleAnimationType.Idle)
			{
				bevInputData.entity.animationController.PlayAnimIdle();
			}
			else if(this.idleAnimationType == AnimalBehavior_Idle.IdleAnimationType.Eat)
			{
				bevInputData.entity.animationController.PlayAnimEat();
			}
			// Float Random.Range includes both ends, so a range of (2, 5) can give any time from 2
			// to 5 seconds, such as 3.7.
			this.idleTime = UnityEngine.Random.Range(this.idleTimeRange.x, this.idleTimeRange.y);
			this.timeFlag = 0f;
			bevInputData.entity.velocity.x = 0f;
			bevInputData.entity.velocity.z = 0f;
			bevInputData.curState = "Idle";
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
		this.timeFlag += bevInputData.deltaTime;
		if(this.timeFlag > this.idleTime)
		{
			return BevRunningStatus.k_BRS_Finish;
		}
		return BevRunningStatus.k_BRS_Executing;
	}
}
