using System;
using System.Collections.Generic;
using BehaviorTree;
using Constant;
using LibNbt.Tags;
using UnityEngine;

/// <summary>
/// A creature, animal or monster, made from the prefab of its AnimalType and kept in AnimalCreator's pools. Its
/// behaviour tree (bevRoot) decides what it does each step. It can be tamed and then ridden by the player, it is saved
/// with the chunk it stands in, and when it dies it gives the player experience and drops its items.
/// </summary>
public class EntityLiving : ESSEClass
{
    // How many seconds a creature stays angry with the player after a hit.
    private const int HATRED_TIME = 20;

    public AnimalType animalType;

    /// <summary>
    /// Whether the creature behaves as a peaceful animal or as a monster, when its class adds no nodes of its own to
    /// the behaviour tree.
    /// </summary>
    public EntityLivingType livingType;

    public BevNode bevRoot;

    /// <summary>
    /// How close the player must be for a melee hit.
    /// </summary>
    public float attackRadius = 2f;

    /// <summary>
    /// The distances (x: nearest, y: farthest) at which a monster goes after the player.
    /// </summary>
    public Vector2 moveToTargetRange = new Vector2(0f, 16f);

    // The melee attack: when the hit lands after it starts, how long it lasts, and the wait before the next one.
    public float hitTime = 0.3f;
    public float attackDuration = 0.8f;
    public float cooltime = 1.5f;

    /// <summary>
    /// How long the body stays after death before it vanishes.
    /// </summary>
    public float disappearTime = 1f;

    /// <summary>
    /// The damage the creature takes is the damage dealt divided by its defense.
    /// </summary>
    public float defense = 1f;

    /// <summary>
    /// The experience the player gains by killing it.
    /// </summary>
    public int experience = 5;

    /// <summary>
    /// How many more seconds the creature stays angry with the player (0: not angry).
    /// </summary>
    public int hatred;

    /// <summary>
    /// The hits taken since the last rage attack; at maxRage the creature charges.
    /// </summary>
    public int rage;

    public int maxRage = 3;
    public bool isTamed;

    /// <summary>
    /// How much the tamed creature likes the player.
    /// </summary>
    public float favorability;

    /// <summary>
    /// The world tick (World.timeTicks) at which the creature was last alive in the world.
    /// </summary>
    public int lastTimeTick;

    public AudioClip attackAudio;
    public AudioClip deathAudio;

    /// <summary>
    /// The point of the model where the effects over the creature show (hearts, annoyance, smoke).
    /// </summary>
    public Transform particleSpawnPos;

    /// <summary>
    /// What the creature may drop when it dies, each item with its chance in percent.
    /// </summary>
    public List<DropoutUnion> dropoutItems;

    protected BevInputData bevInputData;

    private float hatredTimer;

    protected override void Awake()
    {
        base.Awake();
        bevInputData = new BevInputData();
        bevInputData.entity = this;
    }

    /// <summary>
    /// Makes the creature new at its pos, as it comes out of the pool: full health, untamed, calm, no status, and a
    /// behaviour tree that is built anew before its next step.
    /// </summary>
    public virtual void Reset()
    {
        SetPosition(pos);
        velocity = Vector3.zero;
        for (int i = 0; i < pushVelocity.Length; i++)
        {
            pushVelocity[i] = 0f;
        }
        SetHealth(maxHealth);
        isTamed = false;
        favorability = 0f;
        isRiding = false;
        isGrounded = false;
        isInWater = false;
        hatred = 0;
        hatredTimer = 0f;
        rage = 0;
        // Taken out of any old save; UpdateSavedChunk puts it into its current chunk on its next
        // step.
        if (savedChunk != null)
        {
            savedChunk.RemoveEntity(this);
            SetUnsaved();
        }
        buffController.ResetAllEffect();
        animationController.StopAllAnimation();
        bevInputData.attackType = EntityAttackType.None;
        bevInputData.isHited = false;
        bevInputData.isPanic = false;
        bevRoot = null;
    }

    protected override void UpdateEntity(float deltaTime)
    {
        // A ridden creature does nothing by itself: its rider carries it.
        if (!isRiding)
        {
            World world = MonoInstance<World>.instance;
            // Only kept up to date while the creature moves by itself.
            lastTimeTick = world.timeTicks;
            buffController.Update(deltaTime);
            CalmDown(deltaTime);
            // The tree is built on the first step and again after each Reset.
            if (bevRoot == null)
            {
                BuildBevTree();
            }
            // The player is read afresh each step.
            bevInputData.entityPlayer = world.obleTro_Man;
            bevInputData.deltaTime = deltaTime;
            bevInputData.attackRadius = attackRadius;
            bevInputData.moveToTargetRange = moveToTargetRange;
            // Tick runs only when the tree accepts the current input.
            if (bevRoot.Evaluate(bevInputData))
            {
                bevRoot.Tick(bevInputData, null);
            }
            if (!gameObject.activeSelf)
            {
                // The tree has just sent the creature back to the pool.
                return;
            }
            // Gravity and movement come after the tree has set the velocity for this step.
            base.UpdateEntity(deltaTime);
        }
        // This runs even while the creature is ridden, so the chunk that saves it follows it as
        // the player carries it.
        UpdateSavedChunk();
    }

    public void SetTamingState(float favorability, int probability)
    {
        this.favorability = favorability;
        // Range(0, 100) gives 0 to 99, so probability is a percent: 0 never tames and 100 always
        // does. favorability is kept either way.
        isTamed = UnityEngine.Random.Range(0, 100) < probability;
        if (isTamed)
        {
            SpawnFavorParticle();
        }
    }

    public override void OnDamage(DamageType damageType, float damage)
    {
        if (IsDead)
        {
            return;
        }
        // Damage 6 against defense 2 takes 3 health.
        SetHealth(health - damage / defense);
        bevInputData.isHited = true;
        // Each hit restarts the anger at 20 seconds, along with its second count.
        hatred = HATRED_TIME;
        hatredTimer = 0f;
        rage++;
        // A kill is counted once only, because after death the check above turns away every later
        // hit.
        if (IsDead && GlobalData.achievementManager != null)
        {
            GlobalData.achievementManager.AddKillCount((int)animalType);
        }
    }

    /// <summary>
    /// Whether a melee hit on the player lands: the player is alive and no block stands between them.
    /// </summary>
    public bool CheckAttack(S_EssePlayer entityPlayer)
    {
        if (entityPlayer.IsDead)
        {
            return false;
        }
        Vector3 from = new Vector3(pos.x, pos.y + Height * 0.5f, pos.z);
        Vector3 to = new Vector3(entityPlayer.pos.x, entityPlayer.pos.y + entityPlayer.Height * 0.5f, entityPlayer.pos.z);
        // Points fall about every quarter block: 2 blocks apart gives 9 steps and tests at 1/9 to
        // 8/9. Both ends, the two bodies' own middles, are skipped.
        int steps = (int)(Vector3.Distance(from, to) * 4f) + 1;
        for (int i = 1; i < steps; i++)
        {
            Block block = GetBlockAt(Vector3.Lerp(from, to, (float)i / steps));
            if (block != null && block.IsCollideWithEntity())
            {
                return false;
            }
        }
        return true;
    }

    public void AddPlayerExperience()
    {
        MonoInstance<World>.instance.obleTro_Man.skillMgr_SM.AddExperience(experience);
    }

    public void DropItems()
    {
        for (int i = 0; i < dropoutItems.Count; i++)
        {
            // The same percent roll is made for each item: 100 always drops one and 0 never does.
            if (UnityEngine.Random.Range(0, 100) < dropoutItems[i].probabilityPercentage)
            {
                MonoInstance<FallObjectController>.instance.DropoutItem(pos, dropoutItems[i].id, 1, -1);
            }
        }
    }

    public void SpawnSmoke()
    {
        MonoInstance<SimpleEffectPool>.instance.CreateSimple(SimpleEffectType.Smoke, particleSpawnPos);
    }

    /// <summary>
    /// Takes the creature out of the world and back to its pool; isDead tells whether it died or only went away.
    /// </summary>
    public void Recycle(bool isDead)
    {
        IsDead = isDead;
        // The creature leaves its chunk's save first, so the chunk does not save a creature that
        // is back in the pool.
        if (savedChunk != null)
        {
            savedChunk.RemoveEntity(this);
            SetUnsaved();
        }
        MonoInstance<AnimalCreator>.instance.Recycle(this);
    }

    /// <summary>
    /// Whether the creature is farther from the player (across the ground) than AnimalCreator keeps creatures.
    /// </summary>
    public bool IsAwayFromPlayer()
    {
        Vector3 playerPos = MonoInstance<World>.instance.obleTro_Man.pos;
        // Measured across the ground only, so height makes no difference.
        return Vector2.Distance(new Vector2(pos.x, pos.z), new Vector2(playerPos.x, playerPos.z)) > AnimalCreator.distanceXZToRecycle;
    }

    /// <summary>
    /// Whether the creature stands in the outer ring of chunks of the loaded map.
    /// </summary>
    public bool IsNearMapEdge()
    {
        World world = MonoInstance<World>.instance;
        Map map = world.map;
        int x = MathHelper.FastFloor(pos.x) + world.centerAxis.x;
        int z = MathHelper.FastFloor(pos.z) + world.centerAxis.z;
        // One chunk in from each edge: with the rect starting at block 0 and 16-wide chunks, x 0
        // to 15 counts as near.
        return x < map.chunkRectMinBlockX + Chunk.SIZE_X || x >= map.chunkRectMaxBlockX - Chunk.SIZE_X
            || z < map.chunkRectMinBlockZ + Chunk.SIZE_Z || z >= map.chunkRectMaxBlockZ - Chunk.SIZE_Z;
    }

    /// <summary>
    /// What the chunk's save keeps of the creature (nothing for a dead one): its kind, place, health, taming, status,
    /// and the World.centerAxis that its place is measured from.
    /// </summary>
    public override NbtCompound GetNbtData()
    {
        // A dead creature is not saved with its chunk.
        if (IsDead)
        {
            return null;
        }
        // pos is measured from centerAxis, so the axis is saved with it. For example, x 3.5 with
        // axisX 1000 lies in block 1003.
        Vector3i centerAxis = MonoInstance<World>.instance.centerAxis;
        NbtCompound nbt = new NbtCompound("entity");
        nbt.Tags.Add(new NbtInt("id", entityID));
        AddFloat(nbt, "x", pos.x);
        AddFloat(nbt, "y", pos.y);
        AddFloat(nbt, "z", pos.z);
        AddFloat(nbt, "yaw", transform.eulerAngles.y);
        AddFloat(nbt, "health", health);
        nbt.Tags.Add(new NbtInt("lastTimeTick", lastTimeTick));
        nbt.Tags.Add(new NbtInt("tamed", isTamed ? 1 : 0));
        AddFloat(nbt, "favorability", favorability);
        nbt.Tags.Add(new NbtInt("buff", (int)buffController.buffType));
        nbt.Tags.Add(new NbtInt("buffLevel", buffController.buffLevel));
        AddFloat(nbt, "buffTime", buffController.buffPassedTime);
        nbt.Tags.Add(new NbtInt("axisX", centerAxis.x));
        nbt.Tags.Add(new NbtInt("axisY", centerAxis.y));
        nbt.Tags.Add(new NbtInt("axisZ", centerAxis.z));
        return nbt;
    }

    /// <summary>
    /// Adds the creature's own behaviour below Die and Sleep. By default, that of its livingType: a monster flees the
    /// daylight unless angry, hunts the player and hits it; an animal runs away when hit; both wander and idle.
    /// </summary>
    protected virtual void AddExtraBevTreeNode()
    {
        S_EssePlayer player = MonoInstance<World>.instance.obleTro_Man;
        bevRoot.AddChildNode(new AnimalBehavior_Panic(bevRoot));
        if (livingType == EntityLivingType.Monster)
        {
            bevRoot.AddChildNode(new AnimalBehavior_EscapeForSunLight(bevRoot));
            bevRoot.AddChildNode(new AnimalBehavior_AttackTarget(bevRoot, player, new Vector3(1f, 4f, 1f), hitTime, attackDuration, cooltime));
            bevRoot.AddChildNode(new AnimalBehavior_CoolDown(bevRoot));
            bevRoot.AddChildNode(new AnimalBehavior_MoveToTarget(bevRoot, player));
        }
        else
        {
            bevRoot.AddChildNode(new AnimalBehavior_Escape(bevRoot));
        }
        BevNodeWeightedRandomSelector wrSelector = new BevNodeWeightedRandomSelector(bevRoot);
        bevRoot.AddChildNode(wrSelector);
        // An animal wanders 2 times in 4 and idles or eats 1 in 4 each; a monster wanders 2 in 3.
        wrSelector.AddChildNode(new AnimalBehavior_Wander(wrSelector, new Vector2(3f, 6f)), 2f);
        wrSelector.AddChildNode(new AnimalBehavior_Idle(wrSelector, new Vector2(2f, 4f), AnimalBehavior_Idle.IdleAnimationType.Idle), 1f);
        if (livingType == EntityLivingType.Animal)
        {
            wrSelector.AddChildNode(new AnimalBehavior_Idle(wrSelector, new Vector2(2f, 4f), AnimalBehavior_Idle.IdleAnimationType.Eat), 1f);
        }
    }

    /// <summary>
    /// Shows that the creature has taken to the player.
    /// </summary>
    protected virtual void SpawnFavorParticle()
    {
        MonoInstance<SimpleEffectPool>.instance.CreateSimple(SimpleEffectType.Favor, particleSpawnPos);
    }

    // The saves have no float tag: a float is kept as the int with the same bits.
    private static void AddFloat(NbtCompound compound, string name, float value)
    {
        // The bits are kept exactly: 1.0f is stored as 1065353216.
        compound.Tags.Add(new NbtInt(name, BitConverter.SingleToInt32Bits(value)));
    }

    private void BuildBevTree()
    {
        bevRoot = new BevNode(null);
        bevRoot.AddChildNode(new AnimalBehavior_Die(bevRoot));
        bevRoot.AddChildNode(new AnimalBehavior_Sleep(bevRoot));
        AddExtraBevTreeNode();
    }

    // Anger wears off one point a second.
    private void CalmDown(float deltaTime)
    {
        if (hatred <= 0)
        {
            return;
        }
        hatredTimer += deltaTime;
        // Subtracting keeps the leftover, so a hatred of 20 lasts 20 seconds whatever the frame
        // length.
        if (hatredTimer >= 1f)
        {
            hatredTimer -= 1f;
            hatred--;
        }
    }

    /// <summary>
    /// Keeps the creature in the save of the chunk it stands in; one that has left the loaded map goes back to the pool.
    /// </summary>
    public void UpdateSavedChunk()
    {
        World world = MonoInstance<World>.instance;
        // The shift floors negative blocks too, so block -1 lies in chunk -1.
        int chunkX = (MathHelper.FastFloor(pos.x) + world.centerAxis.x) >> Chunk.SIZE_X_BITS;
        int chunkZ = (MathHelper.FastFloor(pos.z) + world.centerAxis.z) >> Chunk.SIZE_Z_BITS;
        if (!world.map.IsChunkExist(chunkX, chunkZ))
        {
            // A creature outside the loaded chunks went away rather than died.
            Recycle(false);
            return;
        }
        Chunk chunk = world.map.GetChunk(chunkX, chunkZ);
        if (chunk != savedChunk)
        {
            if (savedChunk != null)
            {
                // It leaves the old chunk first, so one chunk saves it, not two.
                savedChunk.RemoveEntity(this);
            }
            // A chunk that lists it already is only recorded, so the creature is not listed twice.
            if (chunk.entityList.Contains(this))
            {
                SetSavedChunk(chunk);
            }
            else
            {
                chunk.AddEntity(this);
            }
        }
    }
}
