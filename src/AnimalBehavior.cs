/*
 * Behavior-tree leaf nodes and one health precondition that steer a creature through a shared
 * BevInputData. For each node, _DoEvaluate decides whether it may run, and _DoEnter sets velocity,
 * animation and the curState label. _DoExecute then runs once per tick with data.deltaTime and
 * returns Executing or Finish, and _DoExit clears flags. The magic attack nodes use
 * data.attackType as an in-progress marker: enter sets Projectile, evaluate keeps returning true
 * while it is set, and exit resets it to None and records endTime so the cooldown counts from the
 * end of the attack. Movement nodes only write velocity components and the transform rotation;
 * they never change the position directly.
 */
using UnityEngine;
using System;
using BehaviorTree;

//Animal behaviors


public class AnimalBehavior_MagicAttackTarget : BevNodeTerminal {
    /// <summary>
    /// Wind-up time in seconds before the single shot is fired; the 0.9 default is always replaced
    /// by the constructor argument.
    /// </summary>
    float attackDuration = 0.9f;

    Vector3 direction;
    float timeFlag;
    /// <summary>
    /// TimeManager time when this node last exited; it starts at 0, so the first cooldown check
    /// measures from time 0.
    /// </summary>
    float endTime;
    float cooltime;

    public Entity targetEntity;

    /// <summary>
    /// The creature stands still, turns toward the player for attackDuration seconds, fires one
    /// HagMagic projectile, and then cannot start again until cooltime seconds after exit.
    /// </summary>
    public AnimalBehavior_MagicAttackTarget(BevNode _o_ParentNode, Entity _targetEntity, float _attackDuration, float _cooltime) : base(_o_ParentNode) {
        targetEntity = _targetEntity;
        attackDuration = _attackDuration;
        cooltime = _cooltime;
    }

    protected override void _DoEnter(object input) {
        BevInputData data = (BevInputData)input;
        if (data != null) {
            EntityLiving entity = data.entity;

            timeFlag = 0;

            // Only horizontal velocity is cleared, so a creature that is falling or jumping keeps
            // its vertical motion during the wind-up.
            entity.velocity.x = 0f;
            entity.velocity.z = 0f;
            entity.animationController.PlayAnimAttack();
            data.attackType = EntityAttackType.Projectile;
            data.curState = "Magic Attack";
        }
    }

    /// <summary>
    /// Besides the in-progress case, three checks must all pass. Example: with cooltime 3, endTime
    /// 10 and time 13.5, the gap is 3.5 &gt; 3. With attackRadius 10, the player must be closer
    /// than 8. The player must also lie within 45 degrees of the creature's facing.
    /// </summary>
    protected override bool _DoEvaluate(object input) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return false;

        return data.attackType == EntityAttackType.Projectile ||
            ((MonoInstance<TimeManager>.instance.time - endTime > cooltime) &&
            (Vector3.Distance(data.entity.pos, data.entityPlayer.pos) < data.attackRadius * 0.8f) &&
            (Vector3.Angle(data.entity.transform.forward, data.entityPlayer.pos - data.entity.pos) < 45f));
    }

    protected override BevRunningStatus _DoExecute(object input, object output) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return BevRunningStatus.k_BRS_Finish;

        timeFlag += data.deltaTime;

        var animal = data.entity;

        // Recomputed each tick; on the firing tick it still holds the height difference, so the
        // projectile aims at the player's position in 3D.
        direction = data.entityPlayer.pos - animal.pos;
        // The projectile is created on the first tick where timeFlag exceeds attackDuration, and
        // that same tick returns Finish, so exactly one shot is fired per entry.
        if (timeFlag > attackDuration) {
            MonoInstance<AudioManager>.instance.PlayAttack(data.entity.attackAudio);
            var q = Quaternion.LookRotation(direction);
            // Spawns at the bounding-box centre pushed ahead by one tick of the creature's current
            // velocity.
            MonoInstance<ProjectileFactory>.instance.Create(ProjectileType.HagMagic, animal.aabb.center + animal.velocity * data.deltaTime, q, q, 6f, animal.damage, Entity.CollideLayer.Player, animal.pos, 0);
            return BevRunningStatus.k_BRS_Finish;
        } else {
            // Flattened only for turning, so the creature yaws toward the player without pitching.
            direction.y = 0;
            animal.transform.rotation = Quaternion.Lerp(animal.transform.rotation, Quaternion.LookRotation(direction), data.deltaTime * 5f);
            return BevRunningStatus.k_BRS_Executing;
        }
    }

    /// <summary>
    /// Clearing attackType lets the cooldown branch of _DoEvaluate take over again.
    /// </summary>
    protected override void _DoExit(object input, BevRunningStatus _ui_ExitID) {
        BevInputData data = (BevInputData)input;
        if (data != null) {
            data.attackType = EntityAttackType.None;
            endTime = MonoInstance<TimeManager>.instance.time;
        }
    }

}


/// <summary>
/// Walks straight toward the player at moveSpeed on the horizontal plane and keeps returning
/// Executing; it has no finish condition of its own.
/// </summary>
public class AnimalBehavior_MoveToTarget : BevNodeTerminal {
    protected Vector3 direction;
    float timeFlag;

    public Entity targetEntity;

    public AnimalBehavior_MoveToTarget(BevNode _o_ParentNode, Entity _targetEntity) : base(_o_ParentNode) {
        targetEntity = _targetEntity;
    }

    protected override void _DoEnter(object input) {
        BevInputData data = (BevInputData)input;
        if (data != null) {
            data.entity.animationController.PlayAnimWalk();
            data.curState = "Move to target";
        }
    }

    protected override bool _DoEvaluate(object input) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return false;

        // && binds tighter than ||. Example with moveToTargetRange (2, 20): at distance 25 with
        // hatred 0 it fails, while hatred 1 makes it pass at any distance. A tamed creature never
        // passes.
        var d = Vector3.Distance(data.entity.pos, data.entityPlayer.pos);
        return (d > data.moveToTargetRange.x && d < data.moveToTargetRange.y || data.entity.hatred > 0) &&
            !(data.entity.isTamed);
    }

    protected override BevRunningStatus _DoExecute(object input, object output) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return BevRunningStatus.k_BRS_Finish;

        var animal = data.entity;
        float deltaTime = data.deltaTime;

        direction = data.entityPlayer.pos - animal.pos;
        // Dropping y before normalising keeps horizontal speed at exactly moveSpeed, whatever the
        // height gap. If both positions share x and z, the vector stays zero and the creature
        // stops.
        direction.y = 0;
        direction.Normalize();

        animal.velocity.x = direction.x * animal.moveSpeed;
        animal.velocity.z = direction.z * animal.moveSpeed;

        // Turns a fraction deltaTime * rotateSpeed of the way each tick, so higher rotateSpeed
        // turns faster; a value of 1 or more snaps at once.
        animal.transform.rotation = Quaternion.Lerp(animal.transform.rotation, Quaternion.LookRotation(direction), deltaTime * animal.rotateSpeed);
        return BevRunningStatus.k_BRS_Executing;
    }
}


/// <summary>
/// Hopping variant of MoveToTarget: it uses the same direction, but moves slowly on the ground and
/// jumps when moveTimer reports ready.
/// </summary>
public class AnimalBehavior_MoveToTarget_Box : AnimalBehavior_MoveToTarget {
    Regulator moveTimer;

    public AnimalBehavior_MoveToTarget_Box(BevNode _o_ParentNode, Entity _targetEntity) : base(_o_ParentNode, _targetEntity) {
        moveTimer = new Regulator(0.6f);
    }

    protected override void _DoEnter(object input) {
        base._DoEnter(input);

        // The timer restarts on every entry, so hop timing does not carry over from an earlier
        // run.
        moveTimer.Reset();
    }

    protected override BevRunningStatus _DoExecute(object input, object output) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return BevRunningStatus.k_BRS_Finish;

        var animal = data.entity;
        float deltaTime = data.deltaTime;

        direction = data.entityPlayer.pos - animal.pos;
        direction.y = 0;
        direction.Normalize();

        animal.velocity.x = direction.x * data.entity.moveSpeed;
        animal.velocity.z = direction.z * data.entity.moveSpeed;

        // On the ground, horizontal speed drops to 20%: moveSpeed 4 gives 0.8. When the regulator
        // is ready, an upward velocity of 5 starts a hop. In the air, the full moveSpeed applies,
        // so most ground is covered while airborne.
        if (animal.isGrounded) {
            animal.velocity.x *= 0.2f;
            animal.velocity.z *= 0.2f;

            if (moveTimer.IsReady(deltaTime))
                animal.velocity.y = 5f;
        }

        animal.transform.rotation = Quaternion.Lerp(animal.transform.rotation, Quaternion.LookRotation(direction), deltaTime * animal.rotateSpeed);
        return BevRunningStatus.k_BRS_Executing;
    }

}


/// <summary>
/// Hit reaction: the creature leaps up and away from the player for a fixed 0.8 seconds, then
/// records that it has panicked.
/// </summary>
public class AnimalBehavior_Panic : BevNodeTerminal {
    const float PANIC_DURATION = 0.8f;

    Vector3 panicSpeed;
    float timeFlag;

    public AnimalBehavior_Panic(BevNode _o_ParentNode) : base(_o_ParentNode) {
        // x and z scale the horizontal flee direction; y is the upward launch speed applied once
        // on entry.
        panicSpeed = new Vector3(5f, 7f, 5f);
    }

    protected override void _DoEnter(object input) {
        BevInputData data = (BevInputData)input;
        if (data != null) {
            var entity = data.entity;
            timeFlag = 0f;
            entity.velocity.y = panicSpeed.y;
            // Points from the player to the creature, so the leap carries the creature away from
            // the player.
            Vector3 dir = entity.pos - data.entityPlayer.pos;
            dir.y = 0;
            dir.Normalize();
            entity.velocity.x = dir.x * panicSpeed.x;
            entity.velocity.z = dir.z * panicSpeed.z;

            entity.animationController.PlayAnimWalk();
            data.curState = "Panic";
        }
    }

    protected override bool _DoEvaluate(object input) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return false;

        // Runs only after a hit is flagged; _DoExit clears the flag so a single hit triggers one
        // panic.
        return data.isHited;
    }

    protected override BevRunningStatus _DoExecute(object input, object output) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return BevRunningStatus.k_BRS_Finish;

        timeFlag += data.deltaTime;

        // Velocity is set only on entry; during the run, the node just counts time, and velocity
        // is left to whatever else acts on the entity.
        if (timeFlag > PANIC_DURATION)
            return BevRunningStatus.k_BRS_Finish;
        else
            return BevRunningStatus.k_BRS_Executing;
    }

    protected override void _DoExit(object input, BevRunningStatus _ui_ExitID) {
        BevInputData data = (BevInputData)input;
        if (data != null) {
            data.entity.velocity.x = 0f;
            data.entity.velocity.z = 0f;
            data.isHited = false;
            // Horizontal motion stops on exit, and isPanic stays set in the shared data for later
            // use.
            data.isPanic = true;
        }
    }

}


/// <summary>
/// Passes only while health is strictly below the threshold: with minHealth 30, health 29.9 passes
/// and health 30 fails.
/// </summary>
public class AnimalBehavior_PreconditionHealthLowerThan : BevNodePrecondition {
    float targetHealth;

    public AnimalBehavior_PreconditionHealthLowerThan(float minHealth) {
        targetHealth = minHealth;
    }

    public override bool ExternalCondition(object input) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return false;

        return data.entity.GetHealth() < targetHealth;
    }
}

/// <summary>
/// Attack from AnimalBehavior_AttackTarget with attackType set to Rage; it is only allowed when the
/// rage meter is full.
/// </summary>
public class AnimalBehavior_RageAttack : AnimalBehavior_AttackTarget {

    public AnimalBehavior_RageAttack(BevNode _o_ParentNode, Entity _targetEntity, Vector3 _dashSpeed, float _hitTime, float _attackDuration, float _cooltime) : base(_o_ParentNode, _targetEntity, _dashSpeed, _hitTime, _attackDuration, _cooltime) {
        attackType = EntityAttackType.Rage;
    }

    /// <summary>
    /// The base conditions must hold first. Rage must then reach maxRage, and rage above maxRage
    /// also passes.
    /// </summary>
    protected override bool _DoEvaluate(object input) {
        if (base._DoEvaluate(input) == false)
            return false;
        BevInputData data = (BevInputData)input;
        if (data == null)
            return false;

        return data.entity.rage >= data.entity.maxRage;
    }

    protected override void _DoExit(object input, BevRunningStatus _ui_ExitID) {
        base._DoExit(input, _ui_ExitID);
        BevInputData data = (BevInputData)input;
        if (data != null) {
            // Rage is emptied after the base exit, so the next rage attack needs the meter
            // refilled.
            data.entity.rage = 0;
        }
    }
}


/// <summary>
/// Holds the creature in place with animations stopped for as long as it carries the Sleep buff.
/// </summary>
public class AnimalBehavior_Sleep : BevNodeTerminal {
    public AnimalBehavior_Sleep(BevNode _o_ParentNode) : base(_o_ParentNode) {

    }

    protected override void _DoEnter(object input) {
        BevInputData data = (BevInputData)input;
        if (data != null) {
            var animal = data.entity;
            animal.velocity.x = 0;
            animal.velocity.z = 0;
            animal.animationController.StopAllAnimation();
        }
    }

    protected override bool _DoEvaluate(object input) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return false;

        // Only the Sleep buff qualifies.
        return data.entity.buffController.GetBuff() == BuffType.Sleep;
    }

    protected override BevRunningStatus _DoExecute(object input, object output) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return BevRunningStatus.k_BRS_Finish;

        // Horizontal velocity is zeroed on every tick as well as on entry. The node always returns
        // Executing, so it ends only when it stops being selected.
        var animal = data.entity;
        animal.velocity.x = 0;
        animal.velocity.z = 0;
        return BevRunningStatus.k_BRS_Executing;
    }

}


/// <summary>
/// Fires one Poison projectile from a spawn transform at hitTime seconds into the attack, turns to
/// track the player, and finishes after attackDuration seconds.
/// </summary>
public class AnimalBehavior_SpiderMagicAttack : BevNodeTerminal {
    float attackDuration = 0.9f;

    Transform trMagicSpawn;

    Vector3 direction;
    float timeFlag;
    float endTime;

    float attackRadius;

    float hitTime;
    /// <summary>
    /// Guards the single shot; reset on entry so each attack can fire once.
    /// </summary>
    bool hited;

    float cooltime;

    public AnimalBehavior_SpiderMagicAttack(BevNode _o_ParentNode, Transform _trMagicSpawn, float _attackRadius, float _hitTime, float _attackDuration, float _cooltime) : base(_o_ParentNode) {
        trMagicSpawn = _trMagicSpawn;
        attackRadius = _attackRadius;
        hitTime = _hitTime;
        attackDuration = _attackDuration;
        cooltime = _cooltime;
    }

    protected override void _DoEnter(object input) {
        BevInputData data = (BevInputData)input;
        if (data != null) {
            EntityLiving entity = data.entity;

            timeFlag = 0;
            hited = false;

            entity.velocity = Vector3.zero;
            entity.animationController.PlayAnimAttack();
            data.attackType = EntityAttackType.Projectile;
            data.curState = "Spider Attack";
        }
    }

    protected override bool _DoEvaluate(object input) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return false;

        // Unlike MagicAttackTarget, there is no facing check, and the range comes from this node's
        // own attackRadius rather than data.attackRadius.
        return data.attackType == EntityAttackType.Projectile ||
            ((MonoInstance<TimeManager>.instance.time - endTime > cooltime) &&
            (Vector3.Distance(data.entity.pos, data.entityPlayer.pos) < attackRadius * 0.8f));
    }

    protected override BevRunningStatus _DoExecute(object input, object output) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return BevRunningStatus.k_BRS_Finish;

        timeFlag += data.deltaTime;

        var animal = data.entity;
        // Vertical velocity is zeroed every tick, so the creature neither falls nor rises while
        // attacking.
        animal.velocity.y = 0f;

        // Example with hitTime 0.4, attackDuration 0.9 and deltaTime 0.1: the shot fires on the
        // tick where timeFlag first exceeds 0.4, and the node finishes once it exceeds 0.9. If
        // timeFlag never passes hitTime before the finishing tick, no shot is fired.
        if (hited == false && timeFlag > hitTime) {
            MonoInstance<AudioManager>.instance.PlayAttack(data.entity.attackAudio);

            var dp = data.entityPlayer.pos;
            // Aims at the player's vertical middle rather than at the feet.
            dp.y += data.entityPlayer.Height / 2f;
            direction = dp - trMagicSpawn.position;
            var q = Quaternion.LookRotation(direction);
            MonoInstance<ProjectileFactory>.instance.Create(ProjectileType.Poison, trMagicSpawn.position + animal.velocity * data.deltaTime, q, q, 12f, animal.damage, Entity.CollideLayer.Player, animal.pos, 0);
            hited = true;
        }

        if (timeFlag > attackDuration) {
            return BevRunningStatus.k_BRS_Finish;
        } else {
            direction = data.entityPlayer.pos - animal.pos;
            direction.y = 0;
            animal.transform.rotation = Quaternion.Lerp(animal.transform.rotation, Quaternion.LookRotation(direction), data.deltaTime * 5f);
            return BevRunningStatus.k_BRS_Executing;
        }
    }

    protected override void _DoExit(object input, BevRunningStatus _ui_ExitID) {
        BevInputData data = (BevInputData)input;
        if (data != null) {
            data.attackType = EntityAttackType.None;
            endTime = MonoInstance<TimeManager>.instance.time;
        }
    }

}


/// <summary>
/// Same timing as the spider attack, but it takes a precondition, plays the additional attack
/// animation, and fires a Vampire projectile.
/// </summary>
public class AnimalBehavior_VampireMagicAttack : BevNodeTerminal {
    float attackDuration = 0.9f;

    Transform trMagicSpawn;

    Vector3 direction;
    float timeFlag;
    float endTime;

    float attackRadius;

    float hitTime;
    bool hited;

    float cooltime;

    public AnimalBehavior_VampireMagicAttack(BevNode _o_ParentNode, BevNodePrecondition _o_NodePrecondition, Transform _trMagicSpawn, float _attackRadius, float _hitTime, float _attackDuration, float _cooltime) : base(_o_ParentNode, _o_NodePrecondition) {
        trMagicSpawn = _trMagicSpawn;
        attackRadius = _attackRadius;
        hitTime = _hitTime;
        attackDuration = _attackDuration;
        cooltime = _cooltime;
    }

    protected override void _DoEnter(object input) {
        BevInputData data = (BevInputData)input;
        if (data != null) {
            EntityLiving entity = data.entity;

            timeFlag = 0;
            hited = false;

            entity.velocity = Vector3.zero;
            entity.animationController.PlayAnimAdditionAttack();
            data.attackType = EntityAttackType.Projectile;
            data.curState = "Vampire Attack";
        }
    }

    protected override bool _DoEvaluate(object input) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return false;

        return data.attackType == EntityAttackType.Projectile ||
            ((MonoInstance<TimeManager>.instance.time - endTime > cooltime) &&
            (Vector3.Distance(data.entity.pos, data.entityPlayer.pos) < attackRadius * 0.8f));
    }

    protected override BevRunningStatus _DoExecute(object input, object output) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return BevRunningStatus.k_BRS_Finish;

        timeFlag += data.deltaTime;

        var animal = data.entity;
        animal.velocity.y = 0f;

        if (hited == false && timeFlag > hitTime) {
            MonoInstance<AudioManager>.instance.PlayAttack(data.entity.attackAudio);

            var dp = data.entityPlayer.pos;
            dp.y += data.entityPlayer.Height / 2f;
            direction = dp - trMagicSpawn.position;
            var q = Quaternion.LookRotation(direction);
            MonoInstance<ProjectileFactory>.instance.Create(ProjectileType.Vampire, trMagicSpawn.position +
                animal.velocity * data.deltaTime, q, q, 12f, animal.damage, Entity.CollideLayer.Player, animal.pos, 0);
            hited = true;
        }

        if (timeFlag > attackDuration) {
            return BevRunningStatus.k_BRS_Finish;
        } else {
            // Unlike the spider, the direction keeps its y component, so the creature also pitches
            // toward the player while turning.
            direction = data.entityPlayer.pos - animal.pos;
            animal.transform.rotation = Quaternion.Lerp(animal.transform.rotation, Quaternion.LookRotation(direction), data.deltaTime * 5f);
            return BevRunningStatus.k_BRS_Executing;
        }
    }

    protected override void _DoExit(object input, BevRunningStatus _ui_ExitID) {
        BevInputData data = (BevInputData)input;
        if (data != null) {
            data.attackType = EntityAttackType.None;
            endTime = MonoInstance<TimeManager>.instance.time;
        }
    }

}


/// <summary>
/// Idle fallback: it always evaluates true, walks in one random horizontal direction for a random
/// time, and then finishes.
/// </summary>
public class AnimalBehavior_Wander : BevNodeTerminal {
    protected Vector3 direction;
    protected float timeFlag;

    protected float wanderTime;

    protected Vector2 wanderTimeRange;

    public AnimalBehavior_Wander(BevNode _o_ParentNode, Vector2 _wanderTimeRange) : base(_o_ParentNode) {
        wanderTimeRange = _wanderTimeRange;
    }

    protected override void _DoEnter(object input) {
        BevInputData data = (BevInputData)input;
        if (data != null) {
            data.entity.animationController.PlayAnimWalk();
            // A new duration is drawn on every entry from the float range, with both ends
            // included.
            wanderTime = UnityEngine.Random.Range(wanderTimeRange.x, wanderTimeRange.y);
            timeFlag = 0;
            // The random point is normalised to a unit direction, so walking speed equals
            // moveSpeed.
            Vector2 dir = UnityEngine.Random.insideUnitCircle.normalized;
            direction = new Vector3(dir.x, 0, dir.y);

            data.curState = "Wander";
        }
    }

    protected override bool _DoEvaluate(object input) {
        return true;
    }

    protected override BevRunningStatus _DoExecute(object input, object output) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return BevRunningStatus.k_BRS_Finish;

        float deltaTime = data.deltaTime;

        var animal = data.entity;
        animal.velocity.x = direction.x * data.entity.moveSpeed;
        animal.velocity.z = direction.z * data.entity.moveSpeed;
        animal.transform.rotation = Quaternion.Lerp(animal.transform.rotation, Quaternion.LookRotation(direction), deltaTime * animal.rotateSpeed);

        timeFlag += deltaTime;
        if (timeFlag > wanderTime)
            return BevRunningStatus.k_BRS_Finish;
        else
            return BevRunningStatus.k_BRS_Executing;
    }

}


/// <summary>
/// Flying wander: it picks a heading like AnimalBehavior_Wander and also drifts up or down based on
/// where the creature sits within heightRange.
/// </summary>
public class AnimalBehavior_WanderInAir : BevNodeTerminal {
    Vector3 direction;
    float timeFlag;

    float wanderTime;

    Vector2 wanderTimeRange;

    float velocityY;

    Vector2 heightRange;

    public AnimalBehavior_WanderInAir(BevNode _o_ParentNode, BevNodePrecondition _o_NodePrecondition, Vector2 _wanderTimeRange, Vector2 _heightRange):base(_o_ParentNode,_o_NodePrecondition) {
        wanderTimeRange = _wanderTimeRange;
        heightRange = _heightRange;
    }

    protected override void _DoEnter(object input) {
        BevInputData data = (BevInputData)input;
        if (data != null) {
            data.entity.animationController.PlayAnimWalk();
            wanderTime = UnityEngine.Random.Range(wanderTimeRange.x, wanderTimeRange.y);
            timeFlag = 0;
            Vector2 dir = UnityEngine.Random.insideUnitCircle.normalized;
            direction = new Vector3(dir.x, 0, dir.y);

            data.curState = "Wander";
        }
    }

    protected override bool _DoEvaluate(object input) {
        return true;
    }

    protected override BevRunningStatus _DoExecute (object input, object output) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return BevRunningStatus.k_BRS_Finish;

        float deltaTime = data.deltaTime;

        var animal = data.entity;
        animal.velocity.x = direction.x * data.entity.moveSpeed;
        animal.velocity.z = direction.z * data.entity.moveSpeed;
        animal.transform.rotation = Quaternion.Lerp(animal.transform.rotation, Quaternion.LookRotation(direction), deltaTime * animal.rotateSpeed);

        // The creature's height is mapped to 0..1. With heightRange (5, 15), y 10 gives 0.5; y 5
        // or below gives 0, and y 15 or above gives 1.
        var t = Mathf.Clamp01((data.entity.pos.y - heightRange.x) / (heightRange.y - heightRange.x));
        // With int arguments, Random.Range excludes the maximum, so the ends are 0 or 1 upward and
        // -2 or -1 downward. Both ends are redrawn every tick. Low in the range the creature tends
        // to climb, and high in the range it tends to sink.
        velocityY = Mathf.Lerp(UnityEngine.Random.Range(0, 2), UnityEngine.Random.Range(-2, 0), t);
        animal.velocity.y = velocityY;

        timeFlag += deltaTime;
        if (timeFlag > wanderTime)
            return BevRunningStatus.k_BRS_Finish;
        else
            return BevRunningStatus.k_BRS_Executing;
    }
}

/// <summary>
/// Hopping variant of AnimalBehavior_Wander, with the same grounded slow-down and timed hops as
/// AnimalBehavior_MoveToTarget_Box.
/// </summary>
public class AnimalBehavior_Wander_Box : AnimalBehavior_Wander {
    Regulator moveTimer;

    public AnimalBehavior_Wander_Box(BevNode _o_ParentNode, Vector2 _wanderTimeRange) : base(_o_ParentNode, _wanderTimeRange) {
        moveTimer = new Regulator(0.6f);
    }

    protected override void _DoEnter(object input) {
        base._DoEnter(input);

        // The base entry picks the direction and duration; the regulator then restarts so hops
        // time from this entry.
        moveTimer.Reset();
    }

    protected override BevRunningStatus _DoExecute(object input, object output) {
        BevInputData data = (BevInputData)input;
        if (data == null)
            return BevRunningStatus.k_BRS_Finish;

        float deltaTime = data.deltaTime;

        var animal = data.entity;
        animal.velocity.x = direction.x * data.entity.moveSpeed;
        animal.velocity.z = direction.z * data.entity.moveSpeed;

        // On the ground, speed drops to 20% and a hop of upward speed 5 starts when the regulator
        // is ready; in the air, the full moveSpeed applies.
        if (animal.isGrounded) {
            animal.velocity.x *= 0.2f;
            animal.velocity.z *= 0.2f;

            if (moveTimer.IsReady(deltaTime))
                animal.velocity.y = 5f;
        }

        animal.transform.rotation = Quaternion.Lerp(animal.transform.rotation, Quaternion.LookRotation(direction), deltaTime * animal.rotateSpeed);

        timeFlag += deltaTime;
        if (timeFlag > wanderTime)
            return BevRunningStatus.k_BRS_Finish;
        else
            return BevRunningStatus.k_BRS_Executing;
    }

}
