using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LibNbt;
using LibNbt.Tags;
using UnityEngine;

/// <summary>
/// The game scene's driver. It loads the game's data, keeps the world's parts (the map of chunks around the player,
/// the player's package, chests, furnaces, portals, the shop), loads and generates the chunks around the player and
/// moves the map along as the player walks, runs the world's ticks (blocks, monsters, the time of day), and saves
/// the world: the chunks in region files and the world's own data (seed, time, player, inventory, portals,
/// furnaces, quests) in one NBT file beside them. It also takes the player into a dungeon's boss arena and back.
/// </summary>
public class World : MonoInstance<World>
{
    // Seconds of play per world tick; a day is DayNightCycleController.totalTicksPerDay ticks.
    private const float TICK_SECONDS = 1f;

    // How many chunks are loaded or generated per frame.
    private const int CHUNKS_PER_FRAME = 4;

    // How many chunks the player may walk away from the map's centre before the map moves with him.
    private const int RECENTER_DISTANCE = 2;

    // Seconds that a hotbar button is held before the stack in hand is dropped.
    private const float DROP_ITEM_TIME = 1f;

    private const string WORLD_FILE_NAME = "World.dat";

    // Where a new player starts (world block column): the middle of chunk (0, 0), the middle of the tutorial
    // arena, the middle of the boss arena; the boss and the arena's way out stand beside it.
    private static readonly Vector3i worldSpawn = new Vector3i(8, 0, 8);
    private static readonly Vector3i tutorialSpawn = new Vector3i(64, 0, 64);
    private static readonly Vector3i bossStageSpawn = new Vector3i(0, 0, 0);
    private static readonly Vector3i bossOffset = new Vector3i(16, 0, 16);
    private static readonly Vector3i bossPortalOffset = new Vector3i(-3, 0, 0);

    /// <summary>
    /// This is static, so it outlives the scene. The block tables are built once per run of the
    /// game, while the other tables are set up on every Awake.
    /// </summary>
    private static bool isBlockTableReady;

    public Map map;
    public S_EssePlayer obleTro_Man;
    public EntityBoss bossEsse;
    public HandHolder handHolder;
    public ItemPackage itemPackage;
    public ChestPackageController chestPackageController;
    public ItemConverterController itemConverterCtrl;
    public TamedEntityManager tamedEntityManager;
    public PortalController portalController;
    public Shop shop;
    public BlockRemover blockRemover;
    public BlockAdder blockAdder;
    public LightProcessor lightProcessor;
    public MeshGenerator meshGenerator;
    public System.Random worldRandom;
    public int timeTicks;
    public bool isTutorial;
    public bool isLoaded;
    public bool IsBackgroundThreadWorking;
    public bool NeedUpdateSkyLight;
    public int playerInChunkX;
    public int playerInChunkZ;

    /// <summary>
    /// The world block at the scene's origin: scene coordinates are world block coordinates minus centerAxis.
    /// </summary>
    public Vector3i centerAxis;
    public int currentHoldItemId = -1;
    public bool isInBossStage;
    public DungeonInfo bossDungeonInfo;
    public int bossStageSeed;

    private int seed;
    private string saveFolder;
    private NbtCompound savedWorld;
    private ChunkTerrainGenerator terrainGenerator;
    // Builds the shop stall and the river foothold near the player of a new world once he is placed.
    private BaseCampGenerator baseCampGenerator;
    private float tickTime;

    // The chunks still to be loaded or generated, nearest to the player first; the chunks that have their blocks,
    // those read from a save, and those lit and meshed.
    private List<Chunk> chunksToLoad = new List<Chunk>();
    private HashSet<Chunk> chunksWithBlocks = new HashSet<Chunk>();
    private HashSet<Chunk> chunksFromFile = new HashSet<Chunk>();
    private HashSet<Chunk> finishedChunks = new HashSet<Chunk>();
    private HashSet<Chunk> bossArenaChunks = new HashSet<Chunk>();

    // The chunk the player is in or is going to; where he is put once it is loaded (world coordinates), and
    // whether only the column is known (he then stands on its ground).
    private int targetChunkX;
    private int targetChunkZ;
    private bool hasPendingPosition;
    private bool isPendingOnGround;
    private Vector3 pendingPosition;

    private Vector3 bossReturnPosition;
    private bool isOnBossPortal;
    private bool isBossRewarded;

    private int lastHotbarPressCount;
    private float dropItemStartTime = -1f;

    private void Awake()
    {
        base.Awake();
        isTutorial = GlobalData.isTutorial;
        GlobalStringManager.Initialize();
        AchievementFileReader.SetAchievementAttribute();
        ItemFileReader.SetItemDrawing();
        GlobalDataFile.Init();
        Item.Init();
        CompundTable.Init();
        if (!isBlockTableReady)
        {
            Block.InitBlockPropertys();
            Block.InitializeAllBlocks();
            isBlockTableReady = true;
        }
        // These exist before LoadWorldData, which registers the saved portals and furnaces into
        // them and fills itemPackage.
        tamedEntityManager = new TamedEntityManager();
        portalController = new PortalController();
        chestPackageController = new ChestPackageController();
        itemConverterCtrl = new ItemConverterController();
        blockRemover = new BlockRemover();
        lightProcessor = new LightProcessor();
        meshGenerator = new MeshGenerator();
        if (!DataReader.ReadInitialData())
        {
            Debug.LogError("Error Occurs when read initial data");
        }
        shop = new Shop();
        itemPackage = new ItemPackage();
        if (isTutorial)
        {
            // Tutorial worlds save in their own folder, apart from the saved worlds.
            saveFolder = SaveHelper.tutorialSavePathRoot + "Tutorial" + GlobalData.worldID;
        }
        else
        {
            saveFolder = SaveHelper.savePathRoot + GlobalData.worldID;
        }
        LoadWorldData();
    }

    private void Start()
    {
        // This is the map width in chunks: level 0 gives 8, level 2 gives 16.
        int width = 8 + 4 * GlobalData.mapSizeLevel;
        map = new Map(width, width);
        blockAdder = new BlockAdder(this, map);
        terrainGenerator = new ChunkTerrainGenerator(seed);
        LCG.SetSeed(seed);
        DayNightCycleController dayNightCycle = MonoInstance<DayNightCycleController>.instance;
        if (savedWorld == null)
        {
            // A new world begins in the morning.
            dayNightCycle.Initialize(0);
            timeTicks = dayNightCycle.SetToDayTime(0);
            if (!isTutorial)
            {
                // Only a new world outside the tutorial gets the base camp. It is built once the
                // player is placed.
                baseCampGenerator = new BaseCampGenerator(map, seed);
            }
        }
        // For a new world this restarts the cycle at the morning tick just found. For a saved
        // world it starts at the saved time.
        dayNightCycle.Initialize(timeTicks);
        MonoInstance<GameSceneController>.instance.uiPortal.Initialize(portalController);
        MonoInstance<MissionController>.instance.Initialize(savedWorld != null ? savedWorld.Get<NbtList>("missions") : null);
        MonoInstance<AnimalCreator>.instance.IncreaseMaxCountByMapSize(GlobalData.mapSizeLevel);
        // The count is taken now so that presses counted before this scene do not start a drop.
        lastHotbarPressCount = UIPlayingItemButtonEvent.ADNumbers2;

        // A saved player position was set in Awake. Only without one does the player start at the
        // spawn, on the ground.
        if (!hasPendingPosition)
        {
            Vector3i spawn = isTutorial ? tutorialSpawn : worldSpawn;
            SetPendingPosition(new Vector3(spawn.x + 0.5f, 0f, spawn.z + 0.5f), true);
        }
        // A chunk is 16 blocks wide. FastFloor keeps negative positions right: x -0.5 is block -1
        // and chunk -1.
        int chunkX = MathHelper.FastFloor(pendingPosition.x) >> 4;
        int chunkZ = MathHelper.FastFloor(pendingPosition.z) >> 4;
        map.InitializeGridChunks(chunkX, chunkZ);
        List<Chunk> chunks = map.GetAllChunks();
        for (int i = 0; i < chunks.Count; i++)
        {
            GameObject chunkObject = new GameObject("Chunk" + i);
            chunkObject.transform.parent = transform;
            chunks[i].chunkGameObject = chunkObject.AddComponent<ChunkGameObject>();
            chunks[i].chunkGameObject.Init();
        }
        // The scene's origin is the corner of the player's chunk. For tutorialSpawn that is chunk
        // (4, 4) and centerAxis (64, 0, 64), which puts the player at scene (0.5, y, 0.5).
        centerAxis = new Vector3i(chunkX << 4, 0, chunkZ << 4);
        chunksToLoad.AddRange(chunks);
        SetLoadTarget(chunkX, chunkZ);
    }

    private void Update()
    {
        ProcessLoading();
        if (!isLoaded)
        {
            return;
        }
        Vector3 playerPos = obleTro_Man.pos;
        // The scene position plus centerAxis gives the world block, and >> 4 gives its chunk.
        playerInChunkX = (MathHelper.FastFloor(playerPos.x) + centerAxis.x) >> 4;
        playerInChunkZ = (MathHelper.FastFloor(playerPos.z) + centerAxis.z) >> 4;
        // The map follows the player once he is RECENTER_DISTANCE chunks from its centre in x or
        // z, e.g. from centre 5 to chunk 7. The tutorial and the arena never move.
        if (!isTutorial && !isInBossStage
            && (Mathf.Abs(playerInChunkX - map.GetChunkRectCenterX()) >= RECENTER_DISTANCE
                || Mathf.Abs(playerInChunkZ - map.GetChunkRectCenterZ()) >= RECENTER_DISTANCE))
        {
            MoveMap(playerInChunkX, playerInChunkZ, true);
        }

        tickTime += Time.deltaTime;
        // A long frame runs several ticks: 2.5 seconds give two ticks and keep 0.5.
        while (tickTime >= TICK_SECONDS)
        {
            tickTime -= TICK_SECONDS;
            Tick();
        }

        if (isInBossStage)
        {
            UpdateBossStage();
        }
        UpdateDropItem();
    }

    private void LateUpdate()
    {
        List<Chunk> chunks = map.GetAllChunks();
        for (int i = 0; i < chunks.Count; i++)
        {
            Chunk chunk = chunks[i];
            // After a sky light change, every finished chunk is rebuilt.
            if (NeedUpdateSkyLight && finishedChunks.Contains(chunk))
            {
                chunk.markedUpdate = true;
            }
            if (chunk.isLightDirt)
            {
                chunk.isLightDirt = false;
                chunk.markedUpdate = true;
            }
        }
        NeedUpdateSkyLight = false;
        map.GenMesh(this);
        for (int i = 0; i < chunks.Count; i++)
        {
            // needGenMesh is cleared only for chunks whose mesh has reached Unity. The others are
            // tried again next frame.
            if (chunks[i].chunkGameObject.hasConvertToUnityMesh)
            {
                chunks[i].needGenMesh = false;
            }
        }
    }

    /// <summary>
    /// One world tick: the blocks that change by themselves, monsters, and the time of day.
    /// </summary>
    private void Tick()
    {
        timeTicks++;
        map.UpdateTick(this);
        map.RandomUpdateTick(this);
        if (!isTutorial)
        {
            // The tutorial has no monsters.
            map.SpawnMonster(this);
        }
        MonoInstance<DayNightCycleController>.instance.SetTime(timeTicks);
    }

    /// <summary>
    /// Sleeping in a bed: when the sky is dark, the time jumps to the next morning.
    /// </summary>
    public void SkipNight()
    {
        DayNightCycleController dayNightCycle = MonoInstance<DayNightCycleController>.instance;
        // In daylight the bed does nothing.
        if (!dayNightCycle.IsSkyDark())
        {
            return;
        }
        timeTicks = dayNightCycle.SetToDayTime(timeTicks);
        dayNightCycle.ForceSetTime(timeTicks);
        NeedUpdateSkyLight = true;
        MonoInstance<GameSceneController>.instance.TweenBlackMask();
    }

    /// <summary>
    /// The dead player lives again, with full health, where he is.
    /// </summary>
    public void Revive()
    {
        obleTro_Man.SetHealth(obleTro_Man.maxHealth);
        obleTro_Man.velocity = Vector3.zero;
    }

    /// <summary>
    /// The hotbar button was let go (or the finger slid off it) before the stack was dropped.
    /// </summary>
    public void CancelDropItem()
    {
        // -1 means no press is being timed.
        dropItemStartTime = -1f;
        lastHotbarPressCount = UIPlayingItemButtonEvent.ADNumbers2;
    }

    // Every press of a hotbar button counts UIPlayingItemButtonEvent.ADNumbers2 on (the interstitial's count); a
    // press held for DROP_ITEM_TIME drops the stack in hand in front of the player.
    private void UpdateDropItem()
    {
        // A change in the counter is how a new press is seen, and each press restarts the timer.
        if (UIPlayingItemButtonEvent.ADNumbers2 != lastHotbarPressCount)
        {
            lastHotbarPressCount = UIPlayingItemButtonEvent.ADNumbers2;
            dropItemStartTime = MonoInstance<TimeManager>.instance.realtime;
        }
        if (dropItemStartTime < 0f || MonoInstance<TimeManager>.instance.realtime - dropItemStartTime < DROP_ITEM_TIME)
        {
            return;
        }
        // The timer is cleared first, so one held press drops only once.
        dropItemStartTime = -1f;
        ItemPackageEntry entry = handHolder.holdItemEntry;
        // An empty hand drops nothing.
        if (entry == null || entry.id < 0 || entry.count <= 0)
        {
            return;
        }
        MonoInstance<FallObjectController>.instance.DropoutItem(obleTro_Man.pos, entry.id, entry.count, entry.durability);
        // The whole stack goes, then the hand is emptied.
        itemPackage.RemoveItem(entry, entry.count);
        handHolder.SetHoldItem(ItemPackageEntry.emptyPackageEntry, false);
        MonoInstance<GameSceneController>.instance.uiPlaying.RefreshShortPackage();
    }

    /// <summary>
    /// Takes the player to a point of the world (world block coordinates), out of the boss arena if he is in one;
    /// the chunks there are loaded first when they are not.
    /// </summary>
    public void TransportPlayer(Vector3 transportPoint)
    {
        int chunkX = MathHelper.FastFloor(transportPoint.x) >> 4;
        int chunkZ = MathHelper.FastFloor(transportPoint.z) >> 4;
        // From the arena the map is rebuilt from nothing, because its chunks are not world chunks.
        // This gives it a new centerAxis.
        if (isInBossStage)
        {
            LeaveBossStage();
            SetPendingPosition(transportPoint, false);
            MoveMap(chunkX, chunkZ, false);
            BeginReload(chunkX, chunkZ);
        }
        else if (IsChunkReady(chunkX, chunkZ))
        {
            // When the chunk there is already finished, the player is placed at once with no
            // loading.
            PlacePlayer(transportPoint);
            MonoInstance<GameSceneController>.instance.TweenBlackMask();
        }
        else
        {
            // Otherwise the chunks that still fit the moved map are kept, and the player waits for
            // the rest.
            SetPendingPosition(transportPoint, false);
            MoveMap(chunkX, chunkZ, true);
            BeginReload(chunkX, chunkZ);
        }
    }

    /// <summary>
    /// Pays the dungeon's entry items and takes the player into its boss arena: a new small map of the dungeon's
    /// biome, walled in, with the boss and a way out (the boss portal). From inside an arena it does nothing.
    /// </summary>
    public void EnterBossStage(DungeonPortalInfo dungeonPortalInfo, int index)
    {
        if (isInBossStage)
        {
            return;
        }
        DungeonInfo info = dungeonPortalInfo.dungeonInfo;
        // The entry items are taken before anything else, and they are not given back when the
        // player leaves.
        for (int i = 0; i < info.consumableItems.Count; i++)
        {
            itemPackage.RemoveItem(info.consumableItems[i].id, info.consumableItems[i].count);
        }
        // This is kept in world coordinates. While the player is in the arena, WriteWorldFile
        // saves it as his position.
        bossReturnPosition = obleTro_Man.pos + (Vector3)centerAxis;
        // The map moves while isInBossStage is still false, so ReleaseChunk saves the world chunks
        // instead of dropping them.
        MoveMap(bossStageSpawn.x >> 4, bossStageSpawn.z >> 4, false);
        MonoInstance<AnimalCreator>.instance.RecycleAllUnused();

        isInBossStage = true;
        bossDungeonInfo = info;
        // The seed comes from worldRandom, so the arenas of one world follow its seed.
        bossStageSeed = worldRandom.Next();
        bossEsse = null;
        isBossRewarded = false;
        isOnBossPortal = false;
        // The file is written after isInBossStage is set, so it holds bossReturnPosition, not the
        // arena.
        WriteWorldFile();
        // The arena chunks are taken after the move, from the map's new chunks.
        bossArenaChunks = new HashSet<Chunk>(map.GetAllChunksInBossStage());
        // Fills the map's list of the chunks where the arena's monsters appear.
        map.GetAllVisibleChunksInBossStage();
        SetPendingPosition(new Vector3(bossStageSpawn.x + 0.5f, 0f, bossStageSpawn.z + 0.5f), true);
        BeginReload(bossStageSpawn.x >> 4, bossStageSpawn.z >> 4);
        MonoInstance<AudioManager>.instance.PlayDungeonMusic();
    }

    private void LeaveBossStage()
    {
        // Chunks released while isInBossStage is still true are dropped, not saved. Only then is
        // the flag cleared.
        MonoInstance<AnimalCreator>.instance.RecycleAllUnused();
        List<Chunk> chunks = map.GetAllChunks();
        for (int i = 0; i < chunks.Count; i++)
        {
            ReleaseChunk(chunks[i]);
        }
        isInBossStage = false;
        bossDungeonInfo = null;
        bossEsse = null;
        bossArenaChunks.Clear();
        MonoInstance<AudioManager>.instance.StopDungeonMusic();
    }

    // In the arena: stepping onto the boss portal opens the portal screen (the way out), and the dungeon's coins
    // are given once the boss is dead.
    private void UpdateBossStage()
    {
        Vector3 pos = obleTro_Man.pos;
        int x = MathHelper.FastFloor(pos.x) + centerAxis.x;
        // The check looks 0.1 below the feet, so the block stood on is found even when the feet
        // rest exactly on its top.
        int y = MathHelper.FastFloor(pos.y - 0.1f) + centerAxis.y;
        int z = MathHelper.FastFloor(pos.z) + centerAxis.z;
        bool isOnPortal = map.IsBlockExist(x, y, z) && map.GetBlockType(x, y, z) == BlockType.PortalBoss;
        // The portal screen opens on stepping onto the portal, not on every frame of standing
        // there.
        if (isOnPortal && !isOnBossPortal)
        {
            MonoInstance<GameSceneController>.instance.ShowPortalBossInterface();
        }
        isOnBossPortal = isOnPortal;

        // Coins are given once per arena and saved at once.
        if (!isBossRewarded && bossEsse != null && bossEsse.IsDead)
        {
            isBossRewarded = true;
            if (bossDungeonInfo.coinRewards > 0)
            {
                GlobalData.coins += bossDungeonInfo.coinRewards;
                GlobalDataFile.SaveData();
                MonoInstance<GameSceneController>.instance.uiPlaying.RefreshMoney();
            }
        }
    }

    // The arena is loaded: the boss appears and the way out is set into the ground beside the player.
    private void StartBossFight()
    {
        Vector3i bossPos = bossStageSpawn + bossOffset;
        // The boss stands on the ground of column (16, 16), converted to scene coordinates.
        Vector3 bossScenePos = new Vector3(bossPos.x + 0.5f, GetGroundHeight(bossPos.x, bossPos.z), bossPos.z + 0.5f) - (Vector3)centerAxis;
        bossEsse = MonoInstance<AnimalCreator>.instance.SpawnBoss(bossDungeonInfo.monsterID, bossScenePos, bossDungeonInfo.dropoutItems,
            bossDungeonInfo.healthRadio, bossDungeonInfo.damageRadio, bossDungeonInfo.defenseRadio);

        Vector3i portalPos = bossStageSpawn + bossPortalOffset;
        // One below the ground height is the top block of the ground, so the portal replaces it
        // and lies flush.
        int portalY = GetGroundHeight(portalPos.x, portalPos.z) - 1;
        Chunk chunk = map.GetChunk(portalPos.x >> 4, portalPos.z >> 4);
        chunk.SetBlockType(portalPos.x & 15, portalY, portalPos.z & 15, BlockType.PortalBoss);
        chunk.SetBlockMetaData(portalPos.x & 15, portalY, portalPos.z & 15, 0);
        chunk.markedUpdate = true;
    }

    /// <summary>
    /// Saves the world: the loaded chunks (their entities taken away when needRecycle, as when leaving the scene)
    /// and the world's own data. Nothing of the boss arena is saved; the player is saved where he entered it.
    /// </summary>
    public void SaveWorldData(bool needRecycle)
    {
        // Arena chunks are never saved. In the arena only the world file is written.
        if (!isInBossStage)
        {
            List<Chunk> chunks = new List<Chunk>();
            List<Chunk> allChunks = map.GetAllChunks();
            for (int i = 0; i < allChunks.Count; i++)
            {
                // Chunks still waiting in chunksToLoad hold nothing, so they are left out.
                if (chunksWithBlocks.Contains(allChunks[i]))
                {
                    chunks.Add(allChunks[i]);
                }
            }
            MonoInstance<ChunkProvider>.instance.SaveChunks(chunks, needRecycle);
        }
        WriteWorldFile();
    }

    private void OnApplicationPause(bool isPaused)
    {
        // The world is saved when the app goes to the background. It is not saved while loading,
        // when the player is not yet placed.
        if (isPaused && isLoaded)
        {
            SaveWorldData(false);
        }
    }

    /// <summary>
    /// Moves the map so that chunk (chunkX, chunkZ) is its centre. The chunks that stay in it are kept when
    /// keepChunks (the others are saved and let go); a map rebuilt from nothing also gets a new centerAxis.
    /// </summary>
    private void MoveMap(int chunkX, int chunkZ, bool keepChunks)
    {
        int width = map.chunkRectWidthX;
        // The rectangle starts half a width before the centre: width 8 and chunkX 10 give chunks 6
        // to 13.
        int minX = chunkX - (width >> 1);
        int minZ = chunkZ - (map.chunkRectWidthZ >> 1);
        List<Chunk> chunks = map.GetAllChunks();
        List<Chunk> keptChunks = new List<Chunk>();
        List<Vector3i> keptPositions = new List<Vector3i>();
        List<Chunk> freeChunks = new List<Chunk>();
        for (int i = 0; i < chunks.Count; i++)
        {
            Chunk chunk = chunks[i];
            if (keepChunks && chunk.chunkX >= minX && chunk.chunkX < minX + width
                && chunk.chunkZ >= minZ && chunk.chunkZ < minZ + map.chunkRectWidthZ)
            {
                keptChunks.Add(chunk);
                keptPositions.Add(new Vector3i(chunk.chunkX, 0, chunk.chunkZ));
                // A chunk that was on the map's edge is decorated once its new neighbours are there.
                if (!chunk.isTerrainPopulated)
                {
                    finishedChunks.Remove(chunk);
                }
            }
            else
            {
                // Every chunk not kept is freed and reused below for a new position. The counts
                // match because the map's size does not change.
                ReleaseChunk(chunk);
                freeChunks.Add(chunk);
            }
        }

        map.ResetMapCenter(chunkX, chunkZ);
        for (int i = 0; i < map.chunkRectWidthX; i++)
        {
            for (int j = 0; j < map.chunkRectWidthZ; j++)
            {
                int x = minX + i;
                int z = minZ + j;
                int keptIndex = keptPositions.FindIndex(p => p.x == x && p.z == z);
                Chunk chunk;
                if (keptIndex >= 0)
                {
                    chunk = keptChunks[keptIndex];
                }
                else
                {
                    chunk = freeChunks[freeChunks.Count - 1];
                    freeChunks.RemoveAt(freeChunks.Count - 1);
                    chunksToLoad.Add(chunk);
                }
                chunk.SetPos(x, z);
                map.SetRectLocalChunk(chunk, i, j);
            }
        }
        if (!keepChunks)
        {
            // When chunks are kept, centerAxis stays, so their game objects stay where they are in
            // the scene.
            centerAxis = new Vector3i(chunkX << 4, 0, chunkZ << 4);
        }
        SortChunksToLoad();
    }

    // A chunk leaves the map: a world chunk is saved (with its entities and chests); an arena chunk is dropped.
    private void ReleaseChunk(Chunk chunk)
    {
        if (chunksWithBlocks.Contains(chunk))
        {
            // In the arena, the chests of its chunks are unregistered without being saved.
            if (isInBossStage)
            {
                for (int i = 0; i < chunk.chestList.Count; i++)
                {
                    chestPackageController.Unregister(chunk.chestList[i].Key, false);
                }
            }
            else
            {
                chunk.Unload();
            }
        }
        chunk.Reset();
        // Until it is loaded again at its new place, the chunk is empty.
        Array.Clear(chunk.blockIds, 0, chunk.blockIds.Length);
        // The chunk leaves every set, so it is loaded and finished again from the start.
        chunksToLoad.Remove(chunk);
        chunksWithBlocks.Remove(chunk);
        chunksFromFile.Remove(chunk);
        finishedChunks.Remove(chunk);
    }

    // The player waits (no play) until the chunks around (chunkX, chunkZ) are loaded.
    private void BeginReload(int chunkX, int chunkZ)
    {
        // Update runs no ticks or play until UpdateLoadingProgress sets isLoaded again.
        isLoaded = false;
        SetLoadTarget(chunkX, chunkZ);
        MonoInstance<GameSceneController>.instance.ShowProgress();
    }

    private void SetLoadTarget(int chunkX, int chunkZ)
    {
        targetChunkX = chunkX;
        targetChunkZ = chunkZ;
        playerInChunkX = chunkX;
        playerInChunkZ = chunkZ;
        SortChunksToLoad();
    }

    private void SortChunksToLoad()
    {
        // While loading, the target chunk is used, because the player is not placed yet.
        int x = isLoaded ? playerInChunkX : targetChunkX;
        int z = isLoaded ? playerInChunkZ : targetChunkZ;
        chunksToLoad.Sort((a, b) => GetChunkDistance(a, x, z).CompareTo(GetChunkDistance(b, x, z)));
    }

    private static int GetChunkDistance(Chunk chunk, int chunkX, int chunkZ)
    {
        // This is Chebyshev distance: (3, -5) from (0, 0) is 5, so chunks load in square rings.
        return Mathf.Max(Mathf.Abs(chunk.chunkX - chunkX), Mathf.Abs(chunk.chunkZ - chunkZ));
    }

    private void SetPendingPosition(Vector3 position, bool isOnGround)
    {
        pendingPosition = position;
        isPendingOnGround = isOnGround;
        hasPendingPosition = true;
    }

    private void PlacePlayer(Vector3 position)
    {
        // The position is converted from world to scene coordinates.
        obleTro_Man.pos = position - (Vector3)centerAxis;
        obleTro_Man.velocity = Vector3.zero;
    }

    // The height of the first cell above the column's ground (air walls do not count as ground).
    private int GetGroundHeight(int x, int z)
    {
        // The search goes from the top down, skipping Air and AirWall. A ground top at 63 gives
        // 64, and an empty column gives 1.
        int y = Chunk.SIZE_Y - 1;
        while (y > 0 && (map.GetBlockType(x, y, z) == BlockType.Air || map.GetBlockType(x, y, z) == BlockType.AirWall))
        {
            y--;
        }
        return y + 1;
    }

    private bool IsChunkReady(int chunkX, int chunkZ)
    {
        return map.IsChunkExist(chunkX, chunkZ) && finishedChunks.Contains(map.GetChunk(chunkX, chunkZ));
    }

    /// <summary>
    /// Loads or generates some chunks, finishes those whose neighbours are there, and lets the player play once
    /// the chunks around him are ready.
    /// </summary>
    private void ProcessLoading()
    {
        // At most CHUNKS_PER_FRAME chunks load per frame, nearest first.
        for (int i = 0; i < CHUNKS_PER_FRAME && chunksToLoad.Count > 0; i++)
        {
            Chunk chunk = chunksToLoad[0];
            chunksToLoad.RemoveAt(0);
            LoadChunkBlocks(chunk);
        }
        // This is true while chunks wait to be loaded.
        IsBackgroundThreadWorking = chunksToLoad.Count > 0;

        List<Chunk> chunks = map.GetAllChunks();
        for (int i = 0; i < chunks.Count; i++)
        {
            // A chunk is finished only when every neighbour that is in the map has its blocks. At
            // the map's edge, missing neighbours do not hold it back.
            if (chunksWithBlocks.Contains(chunks[i]) && !finishedChunks.Contains(chunks[i]) && AreNeighborsLoaded(chunks[i]))
            {
                FinishChunk(chunks[i]);
            }
        }

        if (!isLoaded)
        {
            UpdateLoadingProgress();
        }
    }

    private void LoadChunkBlocks(Chunk chunk)
    {
        ChunkProvider chunkProvider = MonoInstance<ChunkProvider>.instance;
        // Arena chunks are never read from a save. A saved chunk that fails to load is generated
        // anew.
        if (!isInBossStage && chunkProvider.IsChunkSaved(chunk.chunkX, chunk.chunkZ) && chunkProvider.LoadChunk(chunk, chunk.chunkX, chunk.chunkZ))
        {
            chunksFromFile.Add(chunk);
        }
        else
        {
            byte[] blockIds;
            if (isInBossStage && !bossArenaChunks.Contains(chunk))
            {
                // Outside the arena there is nothing.
                blockIds = new byte[Chunk.BLOCKS_COUNT];
            }
            else
            {
                blockIds = terrainGenerator.Generate(chunk);
            }
            chunk.SetBlockList(blockIds);
            // A generated chunk starts with no metadata and lists only the blocks that need ticks.
            Array.Clear(chunk.blockMetaDatas, 0, chunk.blockMetaDatas.Length);
            chunk.updateBlockList.Clear();
            for (int i = 0; i < Chunk.BLOCKS_COUNT; i++)
            {
                if (Block.blocks[chunk.blockIds[i]].NeedUpdate())
                {
                    chunk.updateBlockList.Add(i);
                }
            }
            chunk.UpdateHeightMap();
        }
        chunksWithBlocks.Add(chunk);
    }

    private bool AreNeighborsLoaded(Chunk chunk)
    {
        for (int dx = -1; dx <= 1; dx++)
        {
            for (int dz = -1; dz <= 1; dz++)
            {
                int x = chunk.chunkX + dx;
                int z = chunk.chunkZ + dz;
                if (map.IsChunkExist(x, z) && !chunksWithBlocks.Contains(map.GetChunk(x, z)))
                {
                    return false;
                }
            }
        }
        return true;
    }

    // Decorates the chunk (when all its neighbours are in the map), catches a saved chunk up on the time it was
    // away, lights it and builds its mesh.
    private void FinishChunk(Chunk chunk)
    {
        // In the map's rectangle of chunks, both diagonal corners being present means all eight
        // neighbours are.
        bool isInside = map.IsChunkExist(chunk.chunkX - 1, chunk.chunkZ - 1) && map.IsChunkExist(chunk.chunkX + 1, chunk.chunkZ + 1);
        // In the arena, decorations (which reach into the next chunks in x and z) stay in the arena's chunks.
        if (isInside && !chunk.isTerrainPopulated
            && (!isInBossStage || (bossArenaChunks.Contains(chunk) && bossArenaChunks.Contains(map.GetChunk(chunk.chunkX + 1, chunk.chunkZ + 1)))))
        {
            terrainGenerator.Populate(chunk);
            MarkNeighborsForMesh(chunk, true);
        }
        // Only a chunk read from file catches up on time and gets animals. Remove makes this
        // happen once.
        if (chunksFromFile.Remove(chunk))
        {
            chunk.UpdateTickAfterLoadFromFile(this);
            MonoInstance<AnimalCreator>.instance.SpawnRandomAnimalsOnChunkLoaded(chunk);
        }
        lightProcessor.CalculateChunkLight(chunk);
        ChunkGameObject chunkGameObject = chunk.chunkGameObject;
        // newPos is in scene coordinates, relative to centerAxis.
        chunkGameObject.newPos = new Vector3((chunk.chunkX << Chunk.SIZE_X_BITS) - centerAxis.x, -centerAxis.y, (chunk.chunkZ << Chunk.SIZE_Z_BITS) - centerAxis.z);
        meshGenerator.GenMesh(chunk);
        chunkGameObject.CreateFromChunk(chunk);
        chunkGameObject.transform.position = chunkGameObject.newPos;
        chunk.needGenMesh = false;
        chunk.markedUpdate = false;
        finishedChunks.Add(chunk);
        // The neighbours now get this chunk's faces and light on their edges.
        MarkNeighborsForMesh(chunk, false);
    }

    // The finished chunks beside the chunk are meshed again (their edge faces and light depend on it); with
    // diagonals, also those that a decoration may have reached into.
    private void MarkNeighborsForMesh(Chunk chunk, bool withDiagonals)
    {
        for (int dx = -1; dx <= 1; dx++)
        {
            for (int dz = -1; dz <= 1; dz++)
            {
                if ((dx == 0 && dz == 0) || (!withDiagonals && dx != 0 && dz != 0))
                {
                    continue;
                }
                int x = chunk.chunkX + dx;
                int z = chunk.chunkZ + dz;
                if (map.IsChunkExist(x, z) && finishedChunks.Contains(map.GetChunk(x, z)))
                {
                    map.GetChunk(x, z).markedUpdate = true;
                    if (withDiagonals)
                    {
                        // A decoration may have changed blocks there, so they are rebuilt as well.
                        map.GetChunk(x, z).isBlockDirty = true;
                    }
                }
            }
        }
    }

    // Shows how far the chunks around the target are loaded; once those next to it are finished, the player is
    // put in place and plays.
    private void UpdateLoadingProgress()
    {
        int nearCount = 0;
        int nearLoaded = 0;
        bool isTargetReady = true;
        // Progress counts the chunks in the 5 by 5 square around the target that have blocks. 10
        // of 25 gives 0.4, and with none in the map it is 1.
        for (int dx = -2; dx <= 2; dx++)
        {
            for (int dz = -2; dz <= 2; dz++)
            {
                int x = targetChunkX + dx;
                int z = targetChunkZ + dz;
                if (!map.IsChunkExist(x, z))
                {
                    continue;
                }
                Chunk chunk = map.GetChunk(x, z);
                nearCount++;
                if (chunksWithBlocks.Contains(chunk))
                {
                    nearLoaded++;
                }
                // The player waits for the 3 by 3 chunks around the target to be finished.
                if (Mathf.Abs(dx) <= 1 && Mathf.Abs(dz) <= 1 && !finishedChunks.Contains(chunk))
                {
                    isTargetReady = false;
                }
            }
        }
        GameSceneController scene = MonoInstance<GameSceneController>.instance;
        scene.SetLoadedProgress(nearCount > 0 ? (float)nearLoaded / nearCount : 1f);
        if (!isTargetReady)
        {
            return;
        }
        if (hasPendingPosition)
        {
            if (isPendingOnGround)
            {
                // For a ground spawn, y becomes the first free cell above the column's ground.
                pendingPosition.y = GetGroundHeight(MathHelper.FastFloor(pendingPosition.x), MathHelper.FastFloor(pendingPosition.z));
            }
            PlacePlayer(pendingPosition);
            hasPendingPosition = false;
        }
        if (baseCampGenerator != null)
        {
            // pendingPosition still holds the spawn, though hasPendingPosition is cleared. The
            // camp is built once, and the chunks it touched are lit and meshed again.
            baseCampGenerator.GenerateBuildings(pendingPosition);
            for (int i = 0; i < baseCampGenerator.populatedChunks.Count; i++)
            {
                Chunk chunk = baseCampGenerator.populatedChunks[i];
                chunk.UpdateHeightMap();
                lightProcessor.CalculateChunkLight(chunk);
                chunk.markedUpdate = true;
                chunk.isBlockDirty = true;
                MarkNeighborsForMesh(chunk, true);
            }
            baseCampGenerator = null;
        }
        isLoaded = true;
        // The fight starts once per arena, because bossEsse is null only before it.
        if (isInBossStage && bossEsse == null)
        {
            StartBossFight();
        }
        scene.HideProgress();
        scene.TweenBlackMask();
    }

    private void LoadWorldData()
    {
        string path = saveFolder + "/" + WORLD_FILE_NAME;
        if (!File.Exists(path))
        {
            // A world keeps the seed it got when it was created; the tutorial gets a new one on each entry.
            seed = isTutorial ? new System.Random().Next() : PlayerPrefs.GetInt(WorldInfoManager.SEED_TAG + GlobalData.worldID, new System.Random().Next());
            // worldRandom follows the seed.
            worldRandom = new System.Random(seed);
            return;
        }
        NbtFile file = new NbtFile();
        file.LoadFile(path);
        savedWorld = file.RootTag;
        seed = savedWorld.Get<NbtInt>("seed").Value;
        worldRandom = new System.Random(seed);
        timeTicks = savedWorld.Get<NbtInt>("time").Value;

        NbtCompound player = savedWorld.Get<NbtCompound>("player");
        if (player != null)
        {
            // The saved position is in world coordinates with its own y, so the player is not put
            // on the ground.
            SetPendingPosition(new Vector3(GetFloat(player, "x"), GetFloat(player, "y"), GetFloat(player, "z")), false);
            obleTro_Man.SetHealth(GetFloat(player, "health"));
            obleTro_Man.skillMgr_SM.AddExperience(player.Get<NbtInt>("experience").Value);
            byte[] skills = player.Get<NbtByteArray>("skills").Value;
            obleTro_Man.skillMgr_SM.EnableDoubleJump = skills[0] == 1;
            for (int i = 0; i < obleTro_Man.skillMgr_SM.combatNodes.Length; i++)
            {
                obleTro_Man.skillMgr_SM.combatNodes[i].level = skills[i + 1];
            }
            obleTro_Man.skillMgr_SM.currentRoute = player.Get<NbtInt>("magic").Value;
        }

        itemPackage.Clear();
        itemPackage.RemoveAllItemCount();
        NbtList inventory = savedWorld.Get<NbtList>("inventory");
        for (int i = 0; i < inventory.Tags.Count; i++)
        {
            NbtCompound entryNbt = inventory.Get<NbtCompound>(i);
            // An id of -1 marks an empty slot, as WriteWorldFile saves it.
            if (entryNbt.Get<NbtInt>("id").Value >= 0)
            {
                ItemPackageEntry entry = new ItemPackageEntry(entryNbt.Get<NbtInt>("id").Value, entryNbt.Get<NbtInt>("count").Value, entryNbt.Get<NbtInt>("durability").Value);
                entry.maxDurability = entryNbt.Get<NbtInt>("max").Value;
                // Saved slots start after the hotbar: entry i goes to slot SHORT_BAR_COUNT + i.
                itemPackage.SetItemEntry(ItemPackage.SHORT_BAR_COUNT + i, entry);
            }
        }
        NbtList shortBar = savedWorld.Get<NbtList>("shortBar");
        for (int i = 0; i < shortBar.Tags.Count; i++)
        {
            int index = shortBar.Get<NbtInt>(i).Value;
            // The hotbar is read after the package, since its slots point to those entries. -1 is
            // an empty slot.
            itemPackage.SetItemEntry(i, index >= 0 ? itemPackage.itemEntrys[index] : ItemPackageEntry.emptyPackageEntry, false);
        }

        NbtList portals = savedWorld.Get<NbtList>("portals");
        for (int i = 0; i < portals.Tags.Count; i++)
        {
            NbtCompound portalNbt = portals.Get<NbtCompound>(i);
            Vector3i key = GetPosition(portalNbt);
            // The portal is registered first, then its info is found by key to set its name and
            // state.
            portalController.Register(key);
            PortalInfo info = portalController.GetPortalList(PortalType.Main).Find(portal => portal.key == key);
            info.name.Length = 0;
            info.name.Append(Encoding.UTF8.GetString(portalNbt.Get<NbtByteArray>("name").Value));
            info.isActive = portalNbt.Get<NbtInt>("active").Value != 0;
        }

        NbtList converters = savedWorld.Get<NbtList>("converters");
        for (int i = 0; i < converters.Tags.Count; i++)
        {
            NbtCompound converterNbt = converters.Get<NbtCompound>(i);
            Vector3i pos = GetPosition(converterNbt);
            itemConverterCtrl.Register(pos);
            ItemTimedConverter converter = itemConverterCtrl.GetItemConverterByPos(pos);
            // Active queue slots are added up to the saved count. A converter that already has as
            // many gets none.
            for (int j = converter.GetActivedQueueCount(); j < converterNbt.Get<NbtInt>("queueCount").Value; j++)
            {
                converter.AddActivedQueueCount();
            }
            converter.energyItemId = converterNbt.Get<NbtInt>("energyId").Value;
            converter.energyCount = converterNbt.Get<NbtInt>("energyCount").Value;
            converter.leftEnergy = converterNbt.Get<NbtInt>("leftEnergy").Value;
            NbtList queue = converterNbt.Get<NbtList>("queue");
            for (int j = 0; j < queue.Tags.Count; j++)
            {
                NbtCompound bundleNbt = queue.Get<NbtCompound>(j);
                CompoundBundle bundle = new CompoundBundle(CompundTable.GetCompund(bundleNbt.Get<NbtInt>("compound").Value));
                bundle.count = bundleNbt.Get<NbtInt>("count").Value;
                bundle.finished = bundleNbt.Get<NbtInt>("finished").Value;
                bundle.percentage = bundleNbt.Get<NbtInt>("percentage").Value;
                converter.AddCompoundBundle(bundle);
            }
        }
    }

    private void WriteWorldFile()
    {
        NbtFile file = new NbtFile();
        file.RootTag = new NbtCompound("World");
        file.RootTag.Tags.Add(new NbtInt("seed", seed));
        file.RootTag.Tags.Add(new NbtInt("time", timeTicks));

        Vector3 playerPos;
        bool isPlayerPlaced = true;
        // In the arena, the player is saved where he entered it.
        if (isInBossStage)
        {
            playerPos = bossReturnPosition;
        }
        else if (hasPendingPosition)
        {
            playerPos = pendingPosition;
            // A ground spawn not yet placed is left out (no player tag). The next load then starts
            // at the spawn again and finds its ground then.
            isPlayerPlaced = !isPendingOnGround;
        }
        else
        {
            playerPos = obleTro_Man.pos + (Vector3)centerAxis;
        }
        if (isPlayerPlaced)
        {
            NbtCompound player = new NbtCompound("player");
            AddFloat(player, "x", playerPos.x);
            AddFloat(player, "y", playerPos.y);
            AddFloat(player, "z", playerPos.z);
            AddFloat(player, "health", obleTro_Man.GetHealth());
            player.Tags.Add(new NbtInt("experience", obleTro_Man.skillMgr_SM.experience));
            // What was learned with it: the double jump, then each combat magic's level; and the magic shot.
            byte[] skills = new byte[obleTro_Man.skillMgr_SM.combatNodes.Length + 1];
            skills[0] = (byte)(obleTro_Man.skillMgr_SM.EnableDoubleJump ? 1 : 0);
            for (int i = 0; i < obleTro_Man.skillMgr_SM.combatNodes.Length; i++)
            {
                skills[i + 1] = (byte)obleTro_Man.skillMgr_SM.combatNodes[i].level;
            }
            player.Tags.Add(new NbtByteArray("skills", skills));
            player.Tags.Add(new NbtInt("magic", obleTro_Man.skillMgr_SM.currentRoute));
            file.RootTag.Tags.Add(player);
        }

        // The hotbar's slots hold entries of the package's other slots: they are saved as those slots' indexes.
        NbtList inventory = new NbtList("inventory", new NbtTag[0], NbtTagType.TAG_Compound);
        for (int i = ItemPackage.SHORT_BAR_COUNT; i < itemPackage.currentCapacity; i++)
        {
            ItemPackageEntry entry = itemPackage.itemEntrys[i];
            NbtCompound entryNbt = new NbtCompound();
            entryNbt.Tags.Add(new NbtInt("id", entry != null ? entry.id : -1));
            entryNbt.Tags.Add(new NbtInt("count", entry != null ? entry.count : -1));
            entryNbt.Tags.Add(new NbtInt("durability", entry != null ? entry.durability : -1));
            entryNbt.Tags.Add(new NbtInt("max", entry != null ? entry.maxDurability : -1));
            inventory.Tags.Add(entryNbt);
        }
        file.RootTag.Tags.Add(inventory);
        NbtList shortBar = new NbtList("shortBar", new NbtTag[0], NbtTagType.TAG_Int);
        for (int i = 0; i < ItemPackage.SHORT_BAR_COUNT; i++)
        {
            ItemPackageEntry entry = itemPackage.itemEntrys[i];
            int index = -1;
            // The hotbar entry is found by reference among the package slots. An empty hand or no
            // match saves -1.
            for (int j = ItemPackage.SHORT_BAR_COUNT; j < itemPackage.currentCapacity && entry != null && entry.id >= 0; j++)
            {
                if (itemPackage.itemEntrys[j] == entry)
                {
                    index = j;
                    break;
                }
            }
            shortBar.Tags.Add(new NbtInt(string.Empty, index));
        }
        file.RootTag.Tags.Add(shortBar);

        NbtList portals = new NbtList("portals", new NbtTag[0], NbtTagType.TAG_Compound);
        List<PortalInfo> portalList = portalController.GetPortalList(PortalType.Main);
        for (int i = 0; i < portalList.Count; i++)
        {
            NbtCompound portalNbt = new NbtCompound();
            AddPosition(portalNbt, portalList[i].key);
            portalNbt.Tags.Add(new NbtByteArray("name", Encoding.UTF8.GetBytes(portalList[i].name.ToString())));
            portalNbt.Tags.Add(new NbtInt("active", portalList[i].isActive ? 1 : 0));
            portals.Tags.Add(portalNbt);
        }
        file.RootTag.Tags.Add(portals);

        NbtList converters = new NbtList("converters", new NbtTag[0], NbtTagType.TAG_Compound);
        List<ItemTimedConverter> converterList = itemConverterCtrl.GetConverters();
        for (int i = 0; i < converterList.Count; i++)
        {
            ItemTimedConverter converter = converterList[i];
            // Converters that no longer exist are skipped.
            if (!converter.IsConverterExist())
            {
                continue;
            }
            NbtCompound converterNbt = new NbtCompound();
            AddPosition(converterNbt, converter.GetPosition());
            converterNbt.Tags.Add(new NbtInt("queueCount", converter.GetActivedQueueCount()));
            converterNbt.Tags.Add(new NbtInt("energyId", converter.energyItemId));
            converterNbt.Tags.Add(new NbtInt("energyCount", converter.energyCount));
            converterNbt.Tags.Add(new NbtInt("leftEnergy", converter.leftEnergy));
            NbtList queue = new NbtList("queue", new NbtTag[0], NbtTagType.TAG_Compound);
            List<CompoundBundle> bundles = converter.GetCurrentCompounds();
            for (int j = 0; j < bundles.Count; j++)
            {
                NbtCompound bundleNbt = new NbtCompound();
                bundleNbt.Tags.Add(new NbtInt("compound", bundles[j].compound.id));
                bundleNbt.Tags.Add(new NbtInt("count", bundles[j].count));
                bundleNbt.Tags.Add(new NbtInt("finished", bundles[j].finished));
                bundleNbt.Tags.Add(new NbtInt("percentage", bundles[j].percentage));
                queue.Tags.Add(bundleNbt);
            }
            converterNbt.Tags.Add(queue);
            converters.Tags.Add(converterNbt);
        }
        file.RootTag.Tags.Add(converters);

        file.RootTag.Tags.Add(MonoInstance<MissionController>.instance.GetNbtData());
        file.SaveFile(saveFolder + "/" + WORLD_FILE_NAME);
    }

    // NBT here has no float tag: a float is kept as the int with the same bits.
    private static void AddFloat(NbtCompound compound, string name, float value)
    {
        // Example: 1.0f is saved as 1065353216 and read back exactly.
        compound.Tags.Add(new NbtInt(name, BitConverter.SingleToInt32Bits(value)));
    }

    private static float GetFloat(NbtCompound compound, string name)
    {
        return BitConverter.Int32BitsToSingle(compound.Get<NbtInt>(name).Value);
    }

    private static void AddPosition(NbtCompound compound, Vector3i pos)
    {
        compound.Tags.Add(new NbtInt("x", pos.x));
        compound.Tags.Add(new NbtInt("y", pos.y));
        compound.Tags.Add(new NbtInt("z", pos.z));
    }

    private static Vector3i GetPosition(NbtCompound compound)
    {
        return new Vector3i(compound.Get<NbtInt>("x").Value, compound.Get<NbtInt>("y").Value, compound.Get<NbtInt>("z").Value);
    }
}
