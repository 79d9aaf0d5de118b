using System.Collections.Generic;
using LibNbt.Tags;
using UnityEngine;

/// <summary>
/// Something that lives and moves in the voxel world: the player or a creature. It keeps its position (pos, the middle
/// of its feet, in scene coordinates: world block coordinates minus World.centerAxis) in step with its transform and its
/// box, falls, and moves the Minecraft way: its box slides along the boxes of the blocks and entities it runs into.
/// </summary>
public class Entity : MonoBehaviour
{
    /// <summary>
    /// Which entities a box or a projectile collides with: the player alone, or the player and every creature.
    /// </summary>
    public enum CollideLayer
    {
        Player,
        All
    }

    /// <summary>
    /// How fast a falling entity gains speed, in blocks per second per second.
    /// </summary>
    public const float GRAVITY = 20f;

    // A longer frame than this is moved as if it were this long, so that nothing jumps through the blocks.
    private const float MAX_DELTA_TIME = 1f / 15;

    // The part of a push (pushVelocity) that dies away each second.
    private const float PUSH_DAMPING = 5f;

    public Vector3 pos;
    public Vector3 velocity;
    public AABB aabb;
    public float width = 0.6f;
    public float Height = 1.8f;
    public float moveSpeed = 2f;
    public float rotateSpeed = 5f;
    public float jumpSpeed = 8f;
    public float swimSpeed = 2f;

    /// <summary>
    /// The highest step the entity hops up on its own when it walks into it (see canAutoSwing).
    /// </summary>
    public float StepHeight = 1f;

    /// <summary>
    /// Whether the entity swims up by itself in water and hops up steps when it walks into them.
    /// </summary>
    public bool canAutoSwing = true;

    public float maxHealth = 20f;
    public float damage = 1f;
    public bool isGravity = true;
    public bool isGrounded;
    public bool isInWater;
    public bool isCollidedHorizontally;
    public bool isCollidedVertically;

    /// <summary>
    /// For the player: it rides a creature. For a creature: the player rides it.
    /// </summary>
    public bool isRiding;

    public bool IsDead;

    /// <summary>
    /// A push from outside (blocks per second along x, y, z), added to the movement and dying away.
    /// </summary>
    public float[] pushVelocity = new float[3];

    /// <summary>
    /// Where the entity stands after its last move (the middle of the bottom of its box).
    /// </summary>
    public Vector3 nextPosition;

    public AnimationController animationController;

    public BuffController buffController;

    protected float health;

    // The chunk whose save holds this entity, if any.
    protected Chunk savedChunk;

    // The position that the box and the transform were last put at; pos set from outside differs from it.
    private Vector3 syncedPos;

    protected virtual void Awake()
    {
        animationController = new AnimationController();
        buffController = new BuffController();
        SetPosition(transform.position);
    }

    private void Update()
    {
        if (!MonoInstance<World>.instance.isLoaded)
        {
            return;
        }
        // Nothing moves while the game is paused (Time.timeScale 0).
        float deltaTime = Mathf.Min(Time.deltaTime, MAX_DELTA_TIME);
        if (deltaTime <= 0f)
        {
            return;
        }
        // When pos was written from outside, the box is rebuilt around it, or collisions would go
        // on from the old place.
        if (pos.x != syncedPos.x || pos.y != syncedPos.y || pos.z != syncedPos.z)
        {
            SetPosition(pos);
        }
        UpdateEntity(deltaTime);
    }

    /// <summary>
    /// One step of the entity's life: by default it falls when gravity holds it and moves by its velocity.
    /// </summary>
    protected virtual void UpdateEntity(float deltaTime)
    {
        isInWater = IsBodyInWater();
        if (isGravity)
        {
            Fall(deltaTime);
        }
        Move(deltaTime);
    }

    public float GetHealth()
    {
        return health;
    }

    public void SetHealth(float health)
    {
        // Health is clamped to 0..maxHealth and IsDead follows it, so setting health above 0
        // brings a dead entity back.
        this.health = Mathf.Clamp(health, 0f, maxHealth);
        IsDead = this.health <= 0f;
    }

    public virtual void OnDamage(DamageType damageType, float damage)
    {
        if (IsDead)
        {
            return;
        }
        SetHealth(health - damage);
    }

    /// <summary>
    /// What the chunk's save keeps of this entity, or null when it is not saved with its chunk.
    /// </summary>
    public virtual NbtCompound GetNbtData()
    {
        return null;
    }

    public void SetSavedChunk(Chunk chunk)
    {
        savedChunk = chunk;
    }

    public void SetUnsaved()
    {
        savedChunk = null;
    }

    /// <summary>
    /// Moves the entity by (x, y, z), as far as the blocks and entities in the way let it: the box is moved along y,
    /// then x, then z, each time only up to what it runs into. Running into a step while on the ground or in water
    /// makes an entity that can (canAutoSwing) hop up; in water it swims up. Sets isGrounded and the collision flags.
    /// </summary>
    public virtual void MoveEntity(float x, float y, float z)
    {
        // The push is in blocks per second, so it is scaled by the frame time, clamped as in
        // Update.
        float dt = Mathf.Min(Time.deltaTime, MAX_DELTA_TIME);
        x += pushVelocity[0] * dt;
        y += pushVelocity[1] * dt;
        z += pushVelocity[2] * dt;

        float wantedX = x;
        float wantedY = y;
        float wantedZ = z;
        AABB startAabb = aabb.copy();
        // One query with the box stretched over the whole move finds every box met along the way.
        // The three axes are then clipped against that list.
        List<PhysicsHelper.CollideInfo> list = PhysicsHelper.GetCollidingAABBs(this, aabb.AddCoord(x, y, z), false, true, CollideLayer.All);
        // Y goes first, so the sideways moves are tested at the height the entity really ends up
        // at. Each loop stops once its move is cut to zero.
        for (int i = 0; i < list.Count && y != 0f; i++)
        {
            y = list[i].aabb.CalculateYOffset(aabb, y);
        }
        // Each axis moves the box before the next axis is tested: x from the new height, z from
        // both.
        aabb.Offset(0f, y, 0f);
        for (int i = 0; i < list.Count && x != 0f; i++)
        {
            x = list[i].aabb.CalculateXOffset(aabb, x);
        }
        aabb.Offset(x, 0f, 0f);
        for (int i = 0; i < list.Count && z != 0f; i++)
        {
            z = list[i].aabb.CalculateZOffset(aabb, z);
        }
        aabb.Offset(0f, 0f, z);

        // This is set on every move in water, replacing what gravity took, so the entity rises at
        // swimSpeed until something stops it.
        if (canAutoSwing && isInWater)
        {
            velocity[1] = swimSpeed;
        }

        bool isJumping = false;
        if (StepHeight > 0.1f && canAutoSwing && (isGrounded || isInWater))
        {
            if (!Mathf.Approximately(x, wantedX) || !Mathf.Approximately(z, wantedZ))
            {
                // This is the start box moved up StepHeight plus 0.01, along the blocked axes
                // only. The 0.01 keeps it clear of the step's top face, so a free raised box means
                // the step can be climbed.
                AABB raised = startAabb.copy().Offset(!Mathf.Approximately(x, wantedX) ? wantedX : 0f, StepHeight + 0.01f, !Mathf.Approximately(z, wantedZ) ? wantedZ : 0f);
                if (PhysicsHelper.GetCollidingAABBs(this, raised, false, true, CollideLayer.All).Count == 0)
                {
                    velocity[1] = jumpSpeed;
                    isJumping = true;
                }
            }
        }
        nextPosition = aabb.getPos();

        isCollidedHorizontally = !Mathf.Approximately(wantedX, x) || !Mathf.Approximately(wantedZ, z);
        isCollidedVertically = !Mathf.Approximately(wantedY, y);
        // Only a downward move cut short counts as ground. Hitting a ceiling sets
        // isCollidedVertically alone.
        isGrounded = !Mathf.Approximately(wantedY, y) && wantedY < 0f;

        // Hitting a floor or ceiling ends the vertical speed, so gravity does not pile up while
        // standing. A hop just started keeps its jumpSpeed.
        if (!Mathf.Approximately(y, wantedY) && !isJumping)
        {
            velocity[1] = 0f;
        }
        PushEntity(x, y, z);
    }

    /// <summary>
    /// Carries the entity's position and transform along by (x, y, z), the distance its box has just moved.
    /// </summary>
    public void PushEntity(float x, float y, float z)
    {
        pos = new Vector3(pos.x + x, pos.y + y, pos.z + z);
        // Marked as synced, so Update does not take this move for a position set from outside.
        syncedPos = pos;
        transform.position = pos;
    }

    /// <summary>
    /// Puts the entity at position: its pos, its box and its transform.
    /// </summary>
    protected void SetPosition(Vector3 position)
    {
        pos = position;
        syncedPos = position;
        float halfWidth = width * 0.5f;
        // Width 0.6 and Height 1.8 give a box 0.3 either side of pos and 1.8 up from the feet.
        aabb = new AABB(pos.x - halfWidth, pos.y, pos.z - halfWidth, pos.x + halfWidth, pos.y + Height, pos.z + halfWidth);
        transform.position = pos;
    }

    protected void Fall(float deltaTime)
    {
        // At 60 frames a second this takes 0.33 blocks per second off the vertical speed each
        // frame.
        velocity.y -= GRAVITY * deltaTime;
    }

    /// <summary>
    /// Moves the entity by its velocity for deltaTime, and lets its push die away.
    /// </summary>
    protected void Move(float deltaTime)
    {
        MoveEntity(velocity.x * deltaTime, velocity.y * deltaTime, velocity.z * deltaTime);
        // At deltaTime 1/60 a push keeps about 0.92 of itself, and at 1/15 about 0.67. Max keeps
        // the factor from turning negative once 5 * deltaTime passes 1.
        float damping = Mathf.Max(0f, 1f - PUSH_DAMPING * deltaTime);
        for (int i = 0; i < pushVelocity.Length; i++)
        {
            pushVelocity[i] *= damping;
        }
    }

    /// <summary>
    /// Whether the middle of the entity's body is in water.
    /// </summary>
    protected bool IsBodyInWater()
    {
        Block block = GetBlockAt(new Vector3(pos.x, pos.y + Height * 0.5f, pos.z));
        return block != null && block.IsWater();
    }

    /// <summary>
    /// The block at a point in scene coordinates, or null outside the loaded map.
    /// </summary>
    protected Block GetBlockAt(Vector3 point)
    {
        World world = MonoInstance<World>.instance;
        // FastFloor sends -0.5 to block -1, not 0, before the scene point is shifted into world
        // block coordinates.
        return world.map.GetBlock(MathHelper.FastFloor(point.x) + world.centerAxis.x, MathHelper.FastFloor(point.y) + world.centerAxis.y, MathHelper.FastFloor(point.z) + world.centerAxis.z);
    }
}
