using UnityEngine;

/// <summary>
/// The player: walks where the joystick or the keys point it (relative to the camera), jumps, double-jumps once the
/// skill is learned, flies with gravity off, climbs ladders and swims (InputHandler drives these), rides a tamed
/// creature, fights with what it holds, takes damage and dies. Its experience and level are in skillMgr_SM; its
/// health, speeds, damage and the experience table come from the player data file (PlayerFileReader).
/// </summary>
public class S_EssePlayer : Entity
{
    // Falling faster than this when landing plays the landing sound.
    private const float JUMP_DOWN_SPEED = 10f;

    // A magic shot starts this far in front of the eyes (clear of the player's own box) and flies this fast.
    private const float MAGIC_SPAWN_DISTANCE = 1.5f;
    private const float MAGIC_SPEED = 15f;

    /// <summary>
    /// How many times the player has died; reviving for gems costs twice as many gems.
    /// </summary>
    public static int DeadNumber;

    public PlayerFlyState flyState = PlayerFlyState.nofly;
    public bool isDoubleJumped;
    public bool isInLadder;
    public bool isOnWater;

    [System.NonSerialized]
    public EntityLiving ridingEntity;

    public SkillManager skillMgr_SM = new SkillManager();

    protected override void UpdateEntity(float deltaTime)
    {
        bool wasOnWater = isOnWater;
        bool wasGrounded = isGrounded;
        float fallSpeed = -velocity.y;

        // InputHandler does the player's swimming by isOnWater; isInWater stays false, so canAutoSwing only makes the
        // player hop up steps, as the Auto-jump setting asks.
        isOnWater = IsBodyInWater();
        canAutoSwing = GlobalData.autoJump;
        if (IsDead)
        {
            velocity.x = 0f;
            velocity.z = 0f;
        }
        if (isGravity && !isInLadder)
        {
            Fall(deltaTime);
        }
        Move(deltaTime);

        if (isGrounded)
        {
            isDoubleJumped = false;
            if (!wasGrounded && fallSpeed > JUMP_DOWN_SPEED)
            {
                MonoInstance<AudioManager>.instance.PlayJumpDownAudio();
            }
        }
        if (isOnWater != wasOnWater)
        {
            if (isOnWater)
            {
                MonoInstance<AudioManager>.instance.PlaySwimSound();
            }
            else
            {
                MonoInstance<AudioManager>.instance.StopSwimSound();
            }
        }
        if (isRiding)
        {
            ridingEntity.pos = pos;
            if (velocity.x != 0f || velocity.z != 0f)
            {
                ridingEntity.transform.rotation = Quaternion.LookRotation(new Vector3(velocity.x, 0f, velocity.z));
            }
        }
    }

    /// <summary>
    /// Sets the walking velocity from the input: targetVelocity.z is forward and targetVelocity.x sideways, as seen
    /// from the camera, each at most 1 together; on a mount, the mount's speed is used.
    /// </summary>
    public void SetVelocityByInput(Vector3 targetVelocity, Transform cameraTransform)
    {
        if (targetVelocity.sqrMagnitude > 1f)
        {
            targetVelocity.Normalize();
        }
        Vector3 forward = cameraTransform.forward;
        forward.y = 0f;
        forward.Normalize();
        Vector3 right = cameraTransform.right;
        right.y = 0f;
        right.Normalize();
        float speed = isRiding ? ridingEntity.moveSpeed : moveSpeed;
        Vector3 move = (forward * targetVelocity.z + right * targetVelocity.x) * speed;
        velocity.x = move.x;
        velocity.z = move.z;
    }

    public float GetJumpSpeed()
    {
        return jumpSpeed;
    }

    /// <summary>
    /// The damage of a blow: the player's own plus that of the weapon in hand.
    /// </summary>
    public float GetDamage()
    {
        float result = damage;
        ItemToolProperty weapon = Item.GetItemProperty(MonoInstance<World>.instance.currentHoldItemId) as ItemToolProperty;
        if (weapon != null)
        {
            result += weapon.damage;
        }
        return result;
    }

    /// <summary>
    /// Shoots the combat magic of skillMgr_SM.currentRoute where the camera looks, at the damage of its level; false
    /// when that magic is not learned.
    /// </summary>
    public bool ShootMagic()
    {
        EnhanceNode node = skillMgr_SM.combatNodes[skillMgr_SM.currentRoute];
        if (IsDead || node.level == 0)
        {
            return false;
        }
        ProjectileType type = (ProjectileType)skillMgr_SM.currentRoute;
        Transform eyes = Camera.mainCamera.transform;
        MonoInstance<ProjectileFactory>.instance.Create(type, eyes.position + eyes.forward * MAGIC_SPAWN_DISTANCE, eyes.rotation, eyes.rotation, MAGIC_SPEED, node.GetDamage(), CollideLayer.All, pos, node.level);
        MonoInstance<AudioManager>.instance.PlayMagicAudio(type);
        OnActionComplete(PlayerAction.Attack);
        return true;
    }

    public void OnActionComplete(PlayerAction action)
    {
        OnActionComplete(action, 0f);
    }

    /// <summary>
    /// The player has jumped or struck: its model plays the action, and the tool in hand loses wear points of
    /// durability (used up at none, as when digging).
    /// </summary>
    public void OnActionComplete(PlayerAction action, float wear)
    {
        if (action == PlayerAction.Attack)
        {
            animationController.PlayAnimAttack();
        }
        else
        {
            animationController.PlayAnimJump();
        }
        if (wear <= 0f)
        {
            return;
        }
        ItemPackageEntry holdItemEntry = HandHolder._instance.holdItemEntry;
        if (holdItemEntry.maxDurability <= 0 || holdItemEntry.durability <= 0)
        {
            return;
        }
        holdItemEntry.durability = Mathf.Max(holdItemEntry.durability - Mathf.RoundToInt(wear), 0);
        if (holdItemEntry.durability == 0)
        {
            MonoInstance<World>.instance.itemPackage.RemoveItem(holdItemEntry, 1);
        }
        MonoInstance<GameSceneController>.instance.uiPlaying.RefreshShortPackage();
    }

    public override void OnDamage(DamageType damageType, float damage)
    {
        if (IsDead)
        {
            return;
        }
        SetHealth(health - damage);
        if (!IsDead)
        {
            MonoInstance<AudioManager>.instance.PlayPlayerHitAudio();
            return;
        }
        DeadNumber++;
        Dismount();
        velocity = Vector3.zero;
        MonoInstance<AudioManager>.instance.PlayPlayerDeathAudio();
        MonoInstance<GameSceneController>.instance.ShowRevive();
    }

    /// <summary>
    /// Gets on the creature (isMount) and rides it from where it stands, or gets off it.
    /// </summary>
    public void Mount(EntityLiving entity, bool isMount)
    {
        if (isMount)
        {
            Dismount();
            ridingEntity = entity;
            isRiding = true;
            entity.isRiding = true;
            entity.velocity = Vector3.zero;
            velocity = Vector3.zero;
            pos = entity.pos;
        }
        else
        {
            entity.isRiding = false;
            entity.velocity = Vector3.zero;
            ridingEntity = null;
            isRiding = false;
        }
    }

    public void Dismount()
    {
        if (isRiding)
        {
            Mount(ridingEntity, false);
        }
    }
}
