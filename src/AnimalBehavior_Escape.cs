/*
 * A panic flight leaf that runs while the shared isPanic flag is set. Entering picks a random
 * horizontal unit direction and plays the run animation. Each tick moves at 2.5 times moveSpeed
 * toward it and turns smoothly, finishing after 2 seconds. Exit stops horizontal motion and clears
 * isPanic, so the node stays ineligible until something sets it again.
 */
using BehaviorTree;
using UnityEngine;

public class AnimalBehavior_Escape : BevNodeTerminal
{
    private const float escapeDuration = 2f;

    private const float escapeSpeedUp = 2.5f;

    private Vector3 escapeDirection;

    private float timeFlag;

    public AnimalBehavior_Escape(BevNode _o_ParentNode) : base(_o_ParentNode)
    {
    }

    protected override void _DoEnter(object input)
    {
        BevInputData bevInputData = (BevInputData)input;
        if(bevInputData != null)
        {
            this.timeFlag = 0f;
            // Normalizing the point from insideUnitCircle makes the speed independent of how far
            // from the centre it fell.
            Vector2 randomDirection = UnityEngine.Random.insideUnitCircle.normalized;
            this.escapeDirection = new Vector3(randomDirection.x, 0f, randomDirection.y);
            bevInputData.entity.animationController.PlayAnimRun();
            bevInputData.curState = "Escape";
        }
    }

    protected override bool _DoEvaluate(object input)
    {
        BevInputData bevInputData = (BevInputData)input;
        return bevInputData != null && bevInputData.isPanic;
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
        // With a moveSpeed of 3, the horizontal speed is 7.5.
        entity.velocity.x = this.escapeDirection.x * entity.moveSpeed * escapeSpeedUp;
        entity.velocity.z = this.escapeDirection.z * entity.moveSpeed * escapeSpeedUp;
        // Turning is smoothed by deltaTime times rotateSpeed, so the body catches up with the flee
        // direction over several ticks.
        entity.transform.rotation = Quaternion.Lerp(entity.transform.rotation, Quaternion.LookRotation(this.escapeDirection), deltaTime * entity.rotateSpeed);
        this.timeFlag += bevInputData.deltaTime;
        if(this.timeFlag > escapeDuration)
        {
            return BevRunningStatus.k_BRS_Finish;
        }
        return BevRunningStatus.k_BRS_Executing;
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
