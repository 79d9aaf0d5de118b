/*
 * A death leaf chosen when an untamed entity's health is zero or below. Entering stops horizontal
 * motion, plays the death animation and sound, grants player experience and drops items. Ticks
 * then wait disappearTime seconds before spawning smoke and recycling the entity.
 */
using BehaviorTree;

public class AnimalBehavior_Die : BevNodeTerminal
{
	private float timeFlag;

	public AnimalBehavior_Die(BevNode _o_ParentNode) : base(_o_ParentNode)
	{
	}

	protected override void _DoEnter(object input)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData != null)
		{
			EntityLiving entity = bevInputData.entity;
			this.timeFlag = 0f;
			entity.velocity.x = 0f;
			entity.velocity.z = 0f;
			entity.animationController.PlayDieAnim();
			// Rewards are given in enter rather than execute, so they happen once per entry and
			// not every tick.
			entity.AddPlayerExperience();
			entity.DropItems();
			bevInputData.curState = "Die";
			MonoInstance<AudioManager>.instance.PlayAnimalAudio(entity.deathAudio);
		}
	}

	protected override bool _DoEvaluate(object input)
	{
		BevInputData bevInputData = (BevInputData)input;
		return bevInputData != null && bevInputData.entity.GetHealth() <= 0f && !bevInputData.entity.isTamed;
	}

	protected override BevRunningStatus _DoExecute(object input, object output)
	{
		BevInputData bevInputData = (BevInputData)input;
		if(bevInputData == null)
		{
			return BevRunningStatus.k_BRS_Finish;
		}
		this.timeFlag += bevInputData.deltaTime;
		if(this.timeFlag > bevInputData.entity.disappearTime)
		{
			bevInputData.entity.SpawnSmoke();
			bevInputData.entity.Recycle(true);
			return BevRunningStatus.k_BRS_Finish;
		}
		return BevRunningStatus.k_BRS_Executing;
	}
}
