/*
 * A boss that changes form once its health drops under a percentage line. AddExtraBevTreeNode puts
 * air wander and a magic attack, both gated on that line, ahead of the ground behaviours.
 * UpdateEntity turns gravity off under the same line. MoveEntity clips each move against two
 * collision queries, then decides whether to step up, crawl up a wall or stop vertically.
 */
using UnityEngine;
using System.Collections.Generic;
using Constant;

public class EntityVampire : EntityBoss {
    public float crawlSpeed;
    public Transform magicSpawnPosition;
    /// <summary>
    /// This is a percent of maxHealth, not a fraction: 40 with maxHealth 500 puts the line at 200
    /// health.
    /// </summary>
    public float healthLinePercentage;
    public float magicAttackRadius;
    public float magicHitTime;
    public float magicAttackDuration;
    public float magicCooltime;

    public EntityVampire() {
    }

    protected override void AddExtraBevTreeNode() {

        // Both gated nodes are added before every other child of bevRoot, and each gate rebuilds
        // the same threshold that UpdateEntity uses.
        BehaviorTree.BevNode bevVampireMagic = new AnimalBehavior_VampireMagicAttack(bevRoot, new AnimalBehavior_PreconditionHealthLowerThan(healthLinePercentage * maxHealth / 100.0f), magicSpawnPosition, magicAttackRadius, magicHitTime, magicAttackDuration, magicCooltime);
        bevRoot.AddChildNode(bevVampireMagic);
        
        BehaviorTree.BevNode bevWander = new AnimalBehavior_WanderInAir(bevRoot, new AnimalBehavior_PreconditionHealthLowerThan(healthLinePercentage * maxHealth / 100.0f), new Vector2(10.0f, 14.0f), new Vector2(25.0f, 30.0f));
        bevRoot.AddChildNode(bevWander);

        BehaviorTree.BevNode bevRage = new AnimalBehavior_RageAttack(bevRoot, MonoInstance<World>.instance.obleTro_Man, new Vector3(2.0f, 6.0f, 2.0f), hitTime, attackDuration, cooltime);
        bevRoot.AddChildNode(bevRage);

        BehaviorTree.BevNode bevPanic = new AnimalBehavior_Panic(bevRoot);
        bevRoot.AddChildNode(bevPanic);

        BehaviorTree.BevNode bevAttack = new AnimalBehavior_AttackTarget(bevRoot, MonoInstance<World>.instance.obleTro_Man, new Vector3(0.5f, 1.0f, 0.5f), hitTime, attackDuration, cooltime);
        bevRoot.AddChildNode(bevAttack);

        BehaviorTree.BevNode bevCoolDown = new AnimalBehavior_CoolDown(bevRoot);
        bevRoot.AddChildNode(bevCoolDown);

        BehaviorTree.BevNode bevMoveTo = new AnimalBehavior_MoveToTarget(bevRoot, null);
        bevRoot.AddChildNode(bevMoveTo);

        BehaviorTree.BevNodeWeightedRandomSelector wrSelector = new BehaviorTree.BevNodeWeightedRandomSelector(bevRoot);
        bevRoot.AddChildNode(wrSelector);

        BehaviorTree.BevNode bevWanderGround = new AnimalBehavior_Wander(wrSelector, new Vector2(3.0f, 6.0f));
        wrSelector.AddChildNode(bevWanderGround, 2);

        BehaviorTree.BevNode bevIdle = new AnimalBehavior_Idle(wrSelector, new Vector2(2.0f, 4.0f), AnimalBehavior_Idle.IdleAnimationType.Idle);
        wrSelector.AddChildNode(bevIdle, 1);
    }
    
    // Below its health line the vampire flies: gravity no longer holds it as it wanders in the air and casts.
    protected override void UpdateEntity(float deltaTime) {
        isGravity = GetHealth() >= healthLinePercentage * maxHealth / 100.0f;
        base.UpdateEntity(deltaTime);
    }

    public override void MoveEntity(float x, float y, float z) {
        // The push velocity is scaled by the frame time and folded into the requested move, so it
        // goes through the same collision clipping.
        float dt = UnityEngine.Time.deltaTime;
        x += pushVelocity[0] * dt;
        y += pushVelocity[1] * dt;
        z += pushVelocity[2] * dt;
        
        float wantedX = x;
        float wantedY = y;
        float wantedZ = z;
        AABB startAabb = this.aabb.copy();
        // In the first pass, the swept box is queried with GetCollidingAABBIgnoreAirWall and each
        // axis is clipped against the unmoved box. The result sets collideHorizontally, and the
        // clipped x, y and z become the starting move of the second pass.
        List<PhysicsHelper.CollideInfo> list = PhysicsHelper.GetCollidingAABBIgnoreAirWall(this, this.aabb.AddCoord(x, y, z));
        bool collideHorizontally = false;
        for(int i = 0; i < list.Count && y != 0.0f; ++i) {
            y = list[i].aabb.CalculateYOffset(aabb, y);
        }
        for(int i = 0; i < list.Count && x != 0.0f; ++i) {
            x = list[i].aabb.CalculateXOffset(aabb, x);
        }
        for(int j = 0; j < list.Count && z != 0.0f; ++j) {
            z = list[j].aabb.CalculateZOffset(aabb, z);
        }
        collideHorizontally = !Mathf.Approximately(wantedX, x) || !Mathf.Approximately(wantedZ, z);
        // The second pass, against all layers, resolves Y, then X, then Z, offsetting the box
        // after each axis so later axes test from the moved position; each loop stops early once
        // its axis is cut to zero.
        list = PhysicsHelper.GetCollidingAABBs(this, this.aabb.AddCoord(x, y, z), false, true, Entity.CollideLayer.All);
        for(int i = 0; i < list.Count && y != 0.0f; ++i) {
            y = list[i].aabb.CalculateYOffset(aabb, y);
        }
        this.aabb.Offset(0f, y, 0f);
        for(int i = 0; i < list.Count && x != 0.0f; ++i) {
            x = list[i].aabb.CalculateXOffset(aabb, x);
        }
        this.aabb.Offset(x, 0f, 0f);
        for(int j = 0; j < list.Count && z != 0.0f; ++j) {
            z = list[j].aabb.CalculateZOffset(aabb, z);
        }
        this.aabb.Offset(0.0f, 0.0f, z);

        if(canAutoSwing && isInWater) {
            velocity[1] = swimSpeed;
        }

        bool canHopUp = canAutoSwing && (isGrounded || isInWater);
        bool isJumping = false;
        if(StepHeight > 0.1f) {
            if(canHopUp) {
                if(!Mathf.Approximately(x, wantedX) || !Mathf.Approximately(z, wantedZ)) {
                    // The step-up test moves the starting box the full wanted amount only along
                    // the blocked horizontal axes and raises it by StepHeight plus 0.01; if
                    // nothing collides there, the entity jumps.
                    if(PhysicsHelper.GetCollidingAABBs(this, startAabb.copy().Offset(!Mathf.Approximately(x, wantedX) ? wantedX : 0.0f, StepHeight + 0.01f, !Mathf.Approximately(z, wantedZ) ? wantedZ : 0.0f), false, true, Entity.CollideLayer.All).Count == 0)
                    {
                        velocity[1] = jumpSpeed;
                        isJumping = true;
                    }
                }
            }
        }
        nextPosition = aabb.getPos();

        isCollidedHorizontally = !Mathf.Approximately(wantedX, x) || !Mathf.Approximately(wantedZ, z);
        isCollidedVertically = !Mathf.Approximately(wantedY, y);
        // Grounded is set only when a downward move was cut short; a clipped upward move sets
        // isCollidedVertically but not isGrounded.
        isGrounded = !Mathf.Approximately(wantedY, y) && wantedY < 0.0f;

        // Crawling also needs the first pass to have blocked horizontally, so a block found only
        // by the all-layer query stops the vampire without climbing. Setting isJumping keeps the
        // vertical velocity from being zeroed below.
        if(!isJumping && isCollidedHorizontally) {
            if(collideHorizontally) {
                isJumping = true;
                velocity[1] = crawlSpeed;
            }
        }

        if(!Mathf.Approximately(y, wantedY) && !isJumping) {
            velocity[1] = 0;
        }
        PushEntity(x, y, z);
    }
}
