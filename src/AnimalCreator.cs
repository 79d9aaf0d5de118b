/*
 * Keeps a pool of animal entities for each animal type. AddCreateRequest and AddRecycleRequest put
 * work on two queues, as SpawnAnimalsOnChunkLoaded does. Update empties the recycle queue first
 * and then the create queue. Create either reuses a stored instance of the requested type or
 * instantiates a new prefab, then positions it, resets it and adds it to the active list. Recycle
 * deactivates an entity and moves it back to the stored list. The per-type caps come from
 * maxCountList: ModelInit sets it in Awake, IncreaseMaxCountByMapSize scales it, and GetMaxCount
 * divides it during boss stages.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 动物创建类处理动物
/// </summary>
public class AnimalCreator : MonoInstance<AnimalCreator>
{
    /// <summary>
    /// Sizes both per-type tables. Every AnimalType cast to int must be below it, and every
    /// maxCountList array must hold this many entries; each array assigned here has 19.
    /// </summary>
    public const int ANIMAL_COUNT = 19;
    public const float distanceXZToRecycle = 128;
    public PrefabListFacade prefabListFacade;
    
    /// <summary>
    /// Pending work that Update drains once per frame. Every enqueue and every drain of these
    /// queues happens inside a lock on the queue itself.
    /// </summary>
    Queue<AnimalCreateRequest> createRequest;
    Queue<EntityLiving> recycleRequest;
    /// <summary>
    /// Per type, the inactive instances waiting for reuse. Create takes index 0 and Recycle appends
    /// at the end.
    /// </summary>
    private List<EntityLiving>[] storedEntityTable = new List<EntityLiving>[ANIMAL_COUNT];             //各种动物的回收
    /// <summary>
    /// Per type, the instances currently in play. GetCurrentCount and TotalCreatedEntity count
    /// these.
    /// </summary>
    private List<EntityLiving>[] _usingEntityTable = new List<EntityLiving>[ANIMAL_COUNT];             //各种动物的重用

    /// <summary>
    /// Indexed by (int)AnimalType. ModelInit replaces this initial table in every case except one:
    /// a game model other than 0 combined with a difficulty outside 0–3.
    /// </summary>
    public int[] maxCountList = new[] { 7, 2, 2, 1, 7, 2, 7, 1, 5, 7, 1, 1, 1, 1, 4, 4, 7, 7, 1 };    //各种动物的最大数量

    /// <summary>
    /// IncreaseMaxCountByMapSize scales this along with the per-type caps; in this class only
    /// GetMaxAnimalCount reads it.
    /// </summary>
    private int maxAnimalCount = 2;    //允许的最大动物数量（小动物+大动物）


    //动物的刷新范围
    public Vector2 createRange = new Vector2(16, 32);

    /// <summary>
    /// Read only by SpawnRandomAnimalsOnChunkLoaded. It is seeded from the current millisecond, a
    /// value from 0 to 999.
    /// </summary>
    private System.Random animalRG;



    /// <summary>
    /// 生成动物请求
    /// </summary>
    /// <param name="request"></param>
    public void AddCreateRequest(AnimalCreateRequest request)
    {
        // Update dequeues while holding this same lock, so an enqueue never interleaves with its
        // drain loop.
        lock (createRequest)
        {
            createRequest.Enqueue(request);
        }
    }

    /// <summary>
    /// 回收动物请求
    /// </summary>
    /// <param name="entity"></param>
    public void AddRecycleRequest(EntityLiving entity)
    {
        lock (recycleRequest)
        {
            recycleRequest.Enqueue(entity);
        }
    }

    void Awake()
    {
        base.Awake();
        // ModelInit only assigns maxCountList, so it can run before the tables and queues below
        // exist.
        ModelInit();
        for (int i = 0; i < _usingEntityTable.Length; i++)
        {
            _usingEntityTable[i] = new List<EntityLiving>();
            this.storedEntityTable[i] = new List<EntityLiving>();
        }
        createRequest = new Queue<AnimalCreateRequest>();
        recycleRequest = new Queue<EntityLiving>();
        animalRG = new System.Random(DateTime.Now.Millisecond);
    }

    /// <summary>
    /// 根据请求创建动物，优先从回收池中取出
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    public EntityLiving Create(AnimalCreateRequest request)
    {
        // The request's type serves as both the prefab index and the pool index.
        int i = (int)request.animalType;
        EntityLiving entity = null;
        List<EntityLiving> currUsingEntityList = _usingEntityTable[i];
        List<EntityLiving> currStoredEntityList = this.storedEntityTable[i];

        //检查回收利用池中是否有未使用实体, 有则取出使用，没有则生产一个新的
        if (currStoredEntityList.Count == 0)
        {
            // The pool is empty, so prefab i is instantiated under this object. Its type is set
            // here so that Recycle can later find the matching pool.
            GameObject anim = prefabListFacade.Instantiate(i);

            anim.transform.parent = this.transform;
            entity = anim.GetComponent<EntityLiving>();
            entity.animalType = request.animalType;
        }
        else
        {
            // Reuses the oldest stored instance, which keeps the animalType it was given when it
            // was first instantiated.
            entity = currStoredEntityList[0];
            currStoredEntityList.RemoveAt(0);
        }
        if (request.checkAxis)
        {
            // The difference between the request's own centerAxis and the world's current one is
            // added to x and z. For example, a request center of (32,0,16) and a world center of
            // (16,0,0) add 16 to both x and z. The request's centerAxis is overwritten with that
            // difference.
            request.centerAxis = request.centerAxis - World.instance.centerAxis;
            request.position = new Vector3(request.position.x + request.centerAxis.x, request.position.y, request.position.z + request.centerAxis.z);
        }
        entity.pos = request.position;
        entity.transform.rotation = request.rotation;
        // Reset runs first, and the request's health, tick, buff and taming values are applied to
        // the entity afterwards.
        entity.Reset();
        entity.SetHealth(request.health);
        entity.lastTimeTick = request.lastTimeTick;
        // BuffType.None leaves the buff controller as Reset left it.
        if (request.buffType != BuffType.None)
        {
            entity.buffController.Reset(request.buffType,  request.buffLevel, request.buffPassedTime);
        }
        if (request.setTamingFlag)
        {
            entity.SetTamingState(request.favorability, request.probability);
        }
        // The entity is reactivated only after all its state has been set.
        entity.gameObject.SetActiveRecursively(true);

        // Once the entity is in the active list, it counts toward GetCurrentCount and the spawn
        // caps.
        currUsingEntityList.Add(entity);
        // In its chunk's save from the start: the world may be saved before its first step.
        entity.UpdateSavedChunk();

        return entity;
    }

    public int GetCurrentAnimalCount()
    {
        // Counts queued requests as well as active entities, so animals that are queued but not
        // yet created already take up room under the caps.
        int count = createRequest.Count;
        for (int i = 0; i < _usingEntityTable.Length; i++)
        {
            count += _usingEntityTable[i].Count;
        }
        return count;
    }

    public int GetCurrentCount(AnimalType type)
    {
        int index = (int)type;
        // Adds queued requests of this type to the active count, so a request queued earlier in
        // the same spawn pass already counts.
        int count = _usingEntityTable[index].Count;
        lock (createRequest)
        {
            foreach (AnimalCreateRequest request in createRequest)
            {
                if (request.animalType == type)
                {
                    count++;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// 获取允许的最大动物数量
    /// </summary>
    /// <returns></returns>
    public int GetMaxAnimalCount()
    {
        return this.maxAnimalCount;
    }


    /// <summary>
    /// 取得某种动物的最大数量
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetMaxCount(AnimalType type)
    {
        // The divisor applies only during a boss stage. Map size level 1 halves the cap and level
        // 2 divides it by 3, truncating; a cap of 7 becomes 3 or 2. Any other level keeps the full
        // cap.
        int divisor = 1;
        if (GlobalData.mapSizeLevel == 1)
        {
            divisor = 2;
        }
        else if (GlobalData.mapSizeLevel == 2)
        {
            divisor = 3;
        }
        if (World.instance.isInBossStage)
        {
            return this.maxCountList[(int)type] / divisor;
        }
        return this.maxCountList[(int)type];
    }

    public EntityLiving GetTargetEntity(int entityID)
    {
        EntityLiving entity = EsseFactory.instance.GetEntityByID(entityID) as EntityLiving;
        int animalType = (int)entity.animalType;
        if (this._usingEntityTable[animalType].Count > 0)
        {
            return this._usingEntityTable[animalType][0];
        }
        return null;
    }

    /// <summary>
    /// 当地图大小改变后增加所有动物上限数量 
    /// </summary>
    public void IncreaseMaxCountByMapSize(int mapSizeLevel)
    {
        // Multiplies every per-type cap and the overall cap in place. Level 1 doubles them, level
        // 2 quadruples them, and any other level leaves them unchanged. Each call multiplies
        // again: at level 2 a cap of 7 becomes 28, then 112.
        int multiplier = 0;
        switch (mapSizeLevel)
        {
            case 1:
                multiplier = 2;
                break;
            case 2:
                multiplier = 4;
                break;
            default:
                multiplier = 1;
                break;
        }

        for (int i = 0; i < this.maxCountList.Length; i++)
        {
            this.maxCountList[i] *= multiplier;
        }
        this.maxAnimalCount *= multiplier;
    }



    /// <summary>
    /// 根据游戏模式及难度初始化动物生成参数
    /// </summary>
    public void ModelInit()
    {
        // Replaces maxCountList outright, which discards any scaling applied earlier. Game model 0
        // uses one table whatever the difficulty. Otherwise difficulty 0–3 picks a table, and
        // higher difficulties raise only entries 7, 16, 17 and 18; any other difficulty leaves the
        // list as it is.
        int gameModel = GlobalData.GameModel;
        int gameDifficulty = GlobalData.GameDifficulty;
        #region GameModel-Common
        if (gameModel == 0)
        {
            this.maxCountList = new[] { 7, 4, 2, 0, 8, 1, 7, 0, 8, 9, 1, 1, 1, 4, 7, 0, 0, 0, 0 };
        }
        else
        {
            #region GameModel-Hard
            switch (gameDifficulty)
            {
                case 0:
                    this.maxCountList = new[] { 7, 2, 2, 1, 7, 2, 7, 0, 5, 7, 1, 1, 1, 1, 4, 4, 0, 0, 0 };
                    break;
                case 1:
                    this.maxCountList = new[] { 7, 2, 2, 1, 7, 2, 7, 0, 5, 7, 1, 1, 1, 1, 4, 4, 0, 2, 2 };
                    break;
                case 2:
                    this.maxCountList = new[] { 7, 2, 2, 1, 7, 2, 7, 1, 5, 7, 1, 1, 1, 1, 4, 4, 1, 4, 4 };
                    break;
                case 3:
                    this.maxCountList = new[] { 7, 2, 2, 1, 7, 2, 7, 2, 5, 7, 1, 1, 1, 1, 4, 4, 2, 8, 8 };
                    break;
                default:
                    break;
            }
            #endregion
        }
        #endregion
    }

    public void Recycle(EntityLiving entity)
    {
        // The entity's own type selects the pools. Remove does nothing if the entity is not
        // active, but the entity is still added to the stored list.
        int animalType = (int)entity.animalType;
        List<EntityLiving> currUsingEntityList = _usingEntityTable[animalType];
        List<EntityLiving> currStoredEntityList = this.storedEntityTable[animalType];

        entity.gameObject.SetActiveRecursively(false);
        entity.buffController.ResetAllEffect();

        currUsingEntityList.Remove(entity);
        currStoredEntityList.Add(entity);

    }

    public void RecycleAllUnused()
    {
        // For every type, each active animal that is not being ridden is deactivated and stored.
        // Ridden animals stay active and stay in the active list.
        for (int i = 0; i < ANIMAL_COUNT; i++)
        {
            bool anyRidden = false;
            for (int j = 0; j < this._usingEntityTable[i].Count; j++)
            {
                if (!this._usingEntityTable[i][j].isRiding)
                {
                    this._usingEntityTable[i][j].gameObject.SetActiveRecursively(false);
                    this.storedEntityTable[i].Add(this._usingEntityTable[i][j]);
                }
                else
                {
                    anyRidden = true;
                }
            }
            // If nothing is ridden, the list is cleared in one step. Otherwise the non-ridden
            // entries are gathered first and removed afterwards, because removing them inside an
            // index loop would skip entries.
            if (!anyRidden)
            {
                this._usingEntityTable[i].Clear();
            }
            else
            {
                List<EntityLiving> list = new List<EntityLiving>();
                for (int k = 0; k < this._usingEntityTable[i].Count; k++)
                {
                    if (!this._usingEntityTable[i][k].isRiding)
                    {
                        list.Add(this._usingEntityTable[i][k]);
                    }
                }
                for (int k = 0; k < list.Count; k++)
                {
                    this._usingEntityTable[i].Remove(list[k]);
                }
            }
        }
    }

    public void SpawnAnimalsOnChunkLoaded(Map map,System.Random random, Biome biome, int worldX, int worldZ)
    {
        List<EntityGroupEntry> spawnListByType = biome.GetSpawnListByType(EntityLivingType.Animal);

        for (int i = 0; i < spawnListByType.Count; i++)
        {
            int index = (spawnListByType[i].entityID);
            EntityLiving entity = EsseFactory.instance.GetEntityByID(index) as EntityLiving;
            // The template looked up by ID supplies the type, health and tick. An entry spawns
            // only if the active plus queued count for its type is under the cap and a 0–999 roll
            // falls below probabilityPermillage; 250 gives a 25% chance. The cap is checked once
            // per entry, not once per group member.
            if ((GetCurrentCount(entity.animalType) < GetMaxCount(entity.animalType)) && random.Next(1000) < spawnListByType[i].probabilityPermillage)
            {
                // The group center falls 8 to 23 blocks past worldX and worldZ, because Next(16)
                // returns 0–15.
                int worldStartX = worldX + random.Next(16) + 8;
                int worldStartZ = worldZ + random.Next(16) + 8;
                // Group size runs from minGroupCount to maxGroupCount inclusive; the +1 is needed
                // because Next's upper bound is exclusive.
                for (int k = random.Next(spawnListByType[i].minGroupCount, spawnListByType[i].maxGroupCount + 1); k > 0; k--)
                {
                    // Each member is scattered −3 to +3 blocks from the center on each axis.
                    int x = worldStartX + random.Next(4) - random.Next(4);
                    int z = worldStartZ + random.Next(4) - random.Next(4);
                    // Starts one block above the terrain and climbs past liquid or colliding
                    // blocks to the first free block. If it reaches Chunk.SIZE_Y or hits a null
                    // block, this member is dropped.
                    int height = map.GetHeight(x, z);
                    height++;
                    bool isEnd = false;
                    while (true)
                    {
                        if (height == Chunk.SIZE_Y)
                        {
                            isEnd = true;
                            break;
                        }
                        Block block = map.GetBlock(x, height, z);
                        if (block == null)
                        {
                            isEnd = true;
                            break;
                        }
                        if (!block.IsLiquidType() && !block.IsCollideWithEntity())
                        {
                            break;
                        }
                        height++;
                    }
                    if (height != Chunk.SIZE_Y && !isEnd)
                    {
                        // Converts absolute world coordinates into coordinates relative to the
                        // current world center.
                        x -= World.instance.centerAxis.x;
                        z -= World.instance.centerAxis.z;

                        // Adds a 0.00–0.99 fraction to x and z. The request is queued rather than
                        // created, so the animal appears on the next Update with the template's
                        // maximum health and tick.
                        Vector3 position = new Vector3(x + (random.Next(100) / 100f), height, z + (random.Next(100) / 100f));
                        //实际计算的点大约保留小数后边2位， 所以保留两位小数就足够了
                        AddCreateRequest(new AnimalCreateRequest(entity.animalType, position,
                            Quaternion.identity, entity.maxHealth, entity.lastTimeTick));
                    }
                }
            }
        }
    }

    public EntityBoss SpawnBoss(int entityID, Vector3 position, List<DropoutUnion> dropoutItems, float healthRadio,
                        float damageRadio, float defenseRadio)
    {
        // Uses Create directly instead of the queue, so the boss exists and can be configured
        // before this returns. The type's prefab must carry an EntityBoss component for the cast
        // to succeed.
        EntityLiving entity = EsseFactory.instance.GetEntityByID(entityID) as EntityLiving;
        EntityBoss boss = Create(new AnimalCreateRequest(entity.animalType, position, Quaternion.identity,
                    entity.maxHealth, entity.lastTimeTick)) as EntityBoss;
        boss.dropoutItems = dropoutItems;
        boss.ResetByRadio(healthRadio, damageRadio, defenseRadio);
        return boss;
    }

    public void SpawnRandomAnimalsOnChunkLoaded(Chunk chunk)
    {
        // About one call in ten spawns animals, since Next(10) returns 0–9, and only after the
        // world has loaded.
        if (World.instance.isLoaded && (animalRG.Next(10) == 0))
        {
            chunk.SpawnAnimal();
        }
    }
    void Update()
    {
        // Recycles are handled before creates, so instances freed this frame are already in the
        // stored pool when queued creates look for one.
        lock (recycleRequest)
        {
            while (recycleRequest.Count>0)
            {
                Recycle(recycleRequest.Dequeue());
            }
        }
        lock (createRequest)
        {
            while (createRequest.Count > 0)
            {
                Create(createRequest.Dequeue());
            }
        }
    }

    public int TotalCreatedEntity
    {
        get
        {
            // Counts active entities only, unlike GetCurrentAnimalCount, which also counts queued
            // requests.
            int count = 0;
            for (int i = 0; i < _usingEntityTable.Length; i++)
            {
                count += _usingEntityTable[i].Count;
            }
            return count;
        }
    }
    public List<EntityLiving>[] usingEntityTable
    {
        get
        {
            // Returns the internal array itself, so callers see the live lists and can change
            // them.
            return this._usingEntityTable;
        }
    }
}
