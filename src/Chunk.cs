/*
 * Stores one 16×128×16 column of voxel world as flat byte arrays for block ids, packed light and
 * metadata, plus per-column height, biome and precipitation maps, and per-material vertex lists
 * that ChunkGameObject copies into Unity meshes. Every block accessor packs coordinates as x << 11
 * | y << 4 | z, and UpdateTick decodes the same layout back. SetBlockType keeps updateBlockList in
 * step with blocks whose NeedUpdate is true, and UpdateTick and UpdateTickAfterLoadFromFile walk
 * that list. Random ticks and mob spawning run only once needGenMesh is false. Reset clears
 * per-use state without reallocating the block arrays, and SetPos moves the chunk to new
 * coordinates.
 */
using UnityEngine;
using System.Collections.Generic;

public class Chunk
{
    /// <summary>
    /// Topmost y per column, indexed x * SIZE_Z + z (256 entries); UpdateHeightMap() writes -1 for
    /// an all-air column, so readers must allow a negative value.
    /// </summary>
    public int[] heightMap;
    /// <summary>
    /// Biome index per column, in the same x * SIZE_Z + z layout, used as the key into
    /// Biome.biomeList.
    /// </summary>
    public int[] biomeList;
    /// <summary>
    /// Cached precipitation height per column: -1 means not yet computed, otherwise one above the
    /// topmost non-air block (0 for an all-air column).
    /// </summary>
    public int[] precipitationHeightMap;
    public List<Entity> entityList;
    /// <summary>
    /// Entries may repeat; RemoveChestPackage removes the first entry whose key and package both
    /// compare equal.
    /// </summary>
    public List<KeyValuePair<Vector3i, ItemPackage>> chestList;

    public int chunkX;
    public int chunkZ;
    // vertex Components
    public BetterList<Vector3>[] verticeMap;
    public BetterList<int>[] indeiceMap;
    public BetterList<Vector2>[] uvMap;
    public BetterList<Color32>[] colorMap;
    /// <summary>
    /// Per-material counters, zeroed by ResetGenMeshData together with the vertex lists.
    /// </summary>
    public int[] genMeshVerticeIndexList;
    public int genTextureIndex;

    public ChunkGameObject chunkGameObject;

    /// <summary>
    /// Starts true; RandomUpdateTick, SpawnAnimal and SpawnMonster do nothing until it is cleared,
    /// and Reset sets it again.
    /// </summary>
    public bool needGenMesh = true;
    public bool isBlockDirty;
    public bool markedUpdate;
    public bool isLightDirt;
    public bool isTerrainPopulated;

    /// <summary>
    /// Flat per-block arrays of BLOCKS_COUNT bytes indexed x &lt;&lt; SIZE_YZ_BITS | y &lt;&lt;
    /// SIZE_Z_BITS | z; for x = 1, y = 2, z = 3 that is 2048 + 32 + 3 = 2083.
    /// </summary>
    public byte[] blockIds;
    /// <summary>
    /// Low nibble is sky light, high nibble is block light, so each level ranges 0..15.
    /// </summary>
    public byte[] lights;
    public byte[] blockMetaDatas;

    /// <summary>
    /// world.timeTicks at the last update pass; UpdateTickAfterLoadFromFile uses the difference to
    /// it as elapsed ticks.
    /// </summary>
    public int lastUpdateTicks;
    /// <summary>
    /// Packed block indices of blocks whose NeedUpdate is true, maintained only by SetBlockType.
    /// </summary>
    public BetterList<int> updateBlockList;

    /// <summary>
    /// Highest precipitation height computed so far; no method here lowers it.
    /// </summary>
    public int maxPrecipitationHeight;

    public readonly List<Vector3i> TopSoilBlocks = new List<Vector3i>();

    /// <summary>
    /// Allocates the block and column arrays first, then one empty vertex, index, uv and color list
    /// per material slot; BlockMaterialHolder's instance must already exist, since the slot count
    /// is read from it.
    /// </summary>
    public Chunk(int x, int z)
    {
        chunkX = x;
        chunkZ = z;
        InitializeBlocks();
        int typeCount = MonoInstance<BlockMaterialHolder>.instance.obleTro_Material_Count;
        this.verticeMap = new BetterList<Vector3>[typeCount];
        this.indeiceMap = new BetterList<int>[typeCount];
        this.uvMap = new BetterList<Vector2>[typeCount];
        this.colorMap = new BetterList<Color32>[typeCount];
        this.genMeshVerticeIndexList = new int[typeCount];
        for (int i = 0; i < typeCount; i++)
        {
            this.verticeMap[i] = new BetterList<Vector3>();
            this.indeiceMap[i] = new BetterList<int>();
            this.uvMap[i] = new BetterList<Vector2>();
            this.colorMap[i] = new BetterList<Color32>();
        }
    }

    public void AddChestPackage(Vector3i key, ItemPackage package)
    {
        KeyValuePair<Vector3i, ItemPackage> chest = new KeyValuePair<Vector3i, ItemPackage>(key, package);
        chestList.Add(chest);
    }

    /// <summary>
    /// Sets the entity's back-reference to this chunk; adding the same entity twice leaves two list
    /// entries.
    /// </summary>
    public void AddEntity(Entity entity)
    {
        entityList.Add(entity);
        entity.SetSavedChunk(this);
    }

    public int GetBiomeAt(int x, int z)
    {
        return this.biomeList[x * Chunk.SIZE_Z + z];
    }

    /// <summary>
    /// Looks the stored id up in Block.blocks, so every id in blockIds needs an entry there.
    /// </summary>
    public Block GetBlock(int x, int y, int z)
    {
        return Block.blocks[this.blockIds[x << SIZE_YZ_BITS | y << SIZE_Z_BITS | z]];
    }

    /// <summary>
    /// Returns the high nibble; a packed value of 0xA3 yields 10.
    /// </summary>
    public byte GetBlockLight(int x, int y, int z)
    {
        return (byte)((this.lights[x << SIZE_YZ_BITS | y << SIZE_Z_BITS | z] >> 4) & 0x0F);
    }

    public int GetBlockMetaData(int x, int y, int z)
    {
        return this.blockMetaDatas[x << SIZE_YZ_BITS | y << SIZE_Z_BITS | z];
    }

    public BlockType GetBlockType(int x, int y, int z)
    {
        return (BlockType)blockIds[x << SIZE_YZ_BITS | y << SIZE_Z_BITS | z];
    }

    public int GetHeight(int x, int z)
    {
        return heightMap[x * SIZE_Z + z];
    }

    /// <summary>
    /// Sky light is dimmed by the day/night SkyLightReduce and floored at 0, then the larger of sky
    /// and block light wins. For packed 0x5C with reduce 8: sky 12 becomes 4, block is 5, result 5.
    /// </summary>
    public byte GetLightValue(int x, int y, int z)
    {
        int index = x << SIZE_YZ_BITS | y << SIZE_Z_BITS | z;
        byte packedLight = this.lights[index];
        int skyLight = packedLight & 0x0F;
        skyLight = Mathf.Max(0, skyLight - MonoInstance<DayNightCycleController>.instance.SkyLightReduce);
        int blockLight = (packedLight & 0xF0) >> 4;
        return (skyLight <= blockLight) ? ((byte)blockLight) : ((byte)skyLight);
    }

    /// <summary>
    /// Fills the cache lazily: on -1 it scans down from y = 127 to the first non-air block and
    /// stores y + 1, so an all-air column stores 0; later calls return the cached value until it is
    /// reset.
    /// </summary>
    public int GetPrecipitationHeight(int x, int z)
    {
        int precpitactionHeight = this.precipitationHeightMap[x * Chunk.SIZE_Z + z];
        if (precpitactionHeight < 0)
        {
            int y;
            for (y = SIZE_Y_MASK; y >= 0; y--)
            {
                if (this.GetBlockType(x, y, z) != BlockType.Air)
                {
                    break;
                }
            }

            precipitationHeightMap[x * Chunk.SIZE_Z + z] = y + 1;
            precpitactionHeight = precipitationHeightMap[x * Chunk.SIZE_Z + z];
            if (precpitactionHeight > maxPrecipitationHeight)
            {
                maxPrecipitationHeight = precpitactionHeight;
            }
        }

        return precpitactionHeight;
    }

    /// <summary>
    /// Same as GetPrecipitationHeight but also treats AirWall as empty. Both read and write the
    /// same cache, so whichever of the two fills a column first fixes the value the other returns
    /// until the entry is reset to -1.
    /// </summary>
    public int GetPrecipitationHeightInBossStage(int x, int z)
    {
        int precpitactionHeight = this.precipitationHeightMap[x * Chunk.SIZE_Z + z];
        if (precpitactionHeight < 0)
        {
            int y;
            for (y = SIZE_Y_MASK; y >= 0; y--)
            {
                if (this.GetBlockType(x, y, z) != BlockType.Air && this.GetBlockType(x, y, z) != BlockType.AirWall)
                {
                    break;
                }
            }

            precipitationHeightMap[x * Chunk.SIZE_Z + z] = y + 1;
            precpitactionHeight = precipitationHeightMap[x * Chunk.SIZE_Z + z];
            if (precpitactionHeight > maxPrecipitationHeight)
            {
                maxPrecipitationHeight = precpitactionHeight;
            }
        }

        return precpitactionHeight;
    }

    /// <summary>
    /// Returns the low nibble; a packed value of 0xA3 yields 3.
    /// </summary>
    public byte GetSkyLight(int x, int y, int z)
    {
        return (byte)(lights[x << SIZE_YZ_BITS | y << SIZE_Z_BITS | z] & 0x0F);
    }

    /// <summary>
    /// Precipitation entries start at -1 so the first query computes them; every biome entry starts
    /// at 1.
    /// </summary>
    private void InitializeBlocks()
    {
        blockIds = new byte[Chunk.BLOCKS_COUNT];
        lights = new byte[Chunk.BLOCKS_COUNT];
        blockMetaDatas = new byte[Chunk.BLOCKS_COUNT];
        lastUpdateTicks = 0;
        updateBlockList = new BetterList<int>();
        heightMap = new int[SIZE_X * SIZE_Z];
        biomeList = new int[SIZE_X * SIZE_Z];
        precipitationHeightMap = new int[SIZE_X * SIZE_Z];
        for (int i = 0; i < SIZE_X; i++)
        {
            for (int j = 0; j < SIZE_Z; j++)
            {
                biomeList[i * SIZE_Z + j] = 1;
                this.precipitationHeightMap[i * SIZE_Z + j] = -1;
            }
        }

        entityList = new List<Entity>();
        chestList = new List<KeyValuePair<Vector3i, ItemPackage>>();
    }

    /// <summary>
    /// Tries two blocks in one random column: the top block from heightMap and the one above it,
    /// skipping heights outside 0..127. The column comes from 16 random bits, x from bits 0–3 and z
    /// from bits 6–9; 423 gives x = 7, z = 6.
    /// </summary>
    public void RandomUpdateTick(World world)
    {
        if (needGenMesh == false)
        {
            for (int i = 0; i < 2; i++)
            {
                int randomBits = MonoInstance<World>.instance.worldRandom.Next(65536);
                int x = randomBits & SIZE_X_MASK;
                int z = (randomBits >> 6) & SIZE_Z_MASK;
                // A column with heightMap -1 skips i = 0 and still tries y = 0.
                int height = heightMap[x * SIZE_Z + z] + i;
                if (height < 0 || height >= SIZE_Y)
                {
                    continue;
                }
                int index = x << SIZE_YZ_BITS | height << SIZE_Z_BITS | z;
                Block block = Block.blocks[blockIds[index]];
                if (block.NeedRandomUpdate())
                {
                    block.UpdateTick(world, this, x, height, z);
                }
            }
        }
    }

    /// <summary>
    /// Builds a pair equal to the stored one; both the key and the package must match for anything
    /// to be removed.
    /// </summary>
    public void RemoveChestPackage(Vector3i key, ItemPackage package)
    {
        KeyValuePair<Vector3i, ItemPackage> chest = new KeyValuePair<Vector3i, ItemPackage>(key, package);
        chestList.Remove(chest);
    }

    /// <summary>
    /// SetUnsaved runs only when the entity was actually in the list.
    /// </summary>
    public void RemoveEntity(Entity entity)
    {
        if (this.entityList.Remove(entity))
        {
            entity.SetUnsaved();
        }
    }

    /// <summary>
    /// Leaves blockIds, lights, metadata, height maps and the precipitation cache as they are;
    /// chunkGameObject must be assigned before this is called.
    /// </summary>
    public void Reset()
    {
        needGenMesh = true;
        isTerrainPopulated = false;

        chunkGameObject.Reset();

        lastUpdateTicks = 0;
        updateBlockList.Clear();

        this.entityList.Clear();
        this.chestList.Clear();
    }

    /// <summary>
    /// Empties every material's vertex, uv, color and index lists and zeroes the per-material
    /// counters before a mesh is rebuilt.
    /// </summary>
    public void ResetGenMeshData()
    {
        for (int i = 0; i < genMeshVerticeIndexList.Length; i++)
        {
            genMeshVerticeIndexList[i] = 0;
        }

        for (int i = 0; i < this.verticeMap.Length; i++)
        {
            verticeMap[i].Clear();
            uvMap[i].Clear();
            colorMap[i].Clear();
            indeiceMap[i].Clear();
        }
    }

    /// <summary>
    /// Keeps the sky nibble and writes light into the high nibble; bits of light above 0x0F are
    /// dropped by the byte cast after the shift, so 0x1F stores 0xF.
    /// </summary>
    public void SetBlockLight(int x, int y, int z, byte light)
    {
        int index = x << SIZE_YZ_BITS | y << SIZE_Z_BITS | z;
        byte packedLight = this.lights[index];
        packedLight = (byte)(packedLight & 0x0F);
        light = (byte)(light << 4);
        this.lights[index] = (byte)(packedLight | light);
    }

    /// <summary>
    /// Copies raw ids only; updateBlockList, heightMap and the precipitation cache stay as they
    /// were. blockIDList may be no longer than BLOCKS_COUNT.
    /// </summary>
    public void SetBlockList(byte[] blockIDList)
    {
        System.Array.Copy(blockIDList, blockIds, blockIDList.Length);
    }

    /// <summary>
    /// data is truncated to a byte, so 300 stores 44.
    /// </summary>
    public void SetBlockMetaData(int x, int y, int z, int data)
    {
        this.blockMetaDatas[x << SIZE_YZ_BITS | y << SIZE_Z_BITS | z] = (byte)data;
    }

    /// <summary>
    /// The index is removed if the old block needed updates and added if the new one does, so
    /// replacing an updating block with the same type removes and re-adds its index.
    /// </summary>
    public void SetBlockType(int x, int y, int z, BlockType type)
    {
        int index = x << SIZE_YZ_BITS | y << SIZE_Z_BITS | z;
        if (Block.blocks[blockIds[index]].NeedUpdate())
        {
            updateBlockList.Remove(index);
        }

        blockIds[index] = (byte)type;
        if (Block.blocks[(int)type].NeedUpdate())
        {
            updateBlockList.Add(index);
        }
    }

    public void SetHeight(int x, int z, int height)
    {
        heightMap[x * Chunk.SIZE_Z + z] = height;
    }

    /// <summary>
    /// Changes coordinates only; block data is kept.
    /// </summary>
    public void SetPos(int x, int z)
    {
        chunkX = x;
        chunkZ = z;
    }

    /// <summary>
    /// Keeps the block nibble; light is ORed in unmasked, so it must stay within 0..15 to leave
    /// block light intact.
    /// </summary>
    public void SetSkyLight(int x, int y, int z, byte light)
    {
        int index = x << SIZE_YZ_BITS | y << SIZE_Z_BITS | z;
        byte packedLight = this.lights[index];
        packedLight = (byte)(packedLight & 0xF0);
        this.lights[index] = (byte)(packedLight | light);
    }

    public void SetX(int x)
    {
        chunkX = x;
    }

    public void SetZ(int z)
    {
        chunkZ = z;
    }

    /// <summary>
    /// Picks a random column clamped to 2..15, so the 2×2 read of columns x-1..x and z-1..z stays
    /// inside the 16×16 maps, then a random animal from that column's biome, and queues it one
    /// above the highest of those columns. maxHeight starts at 0, so negative heights spawn at y =
    /// 1.
    /// </summary>
    public void SpawnAnimal()
    {
        if (needGenMesh == false && MonoInstance<AnimalCreator>.instance.GetCurrentAnimalCount() < MonoInstance<AnimalCreator>.instance.GetMaxAnimalCount())
        {
            int randomBits = MonoInstance<World>.instance.worldRandom.Next(65536);
            int x = Mathf.Clamp(randomBits & SIZE_X_MASK, 2, 15);
            int z = Mathf.Clamp((randomBits >> 6) & SIZE_Z_MASK, 2, 15);
            List<EntityGroupEntry> animalSpawnList = Biome.biomeList[biomeList[x * Chunk.SIZE_Z + z]].GetSpawnListByType(EntityLivingType.Animal);
            if (animalSpawnList.Count >= 1)
            {
                int index = MonoInstance<World>.instance.worldRandom.Next(animalSpawnList.Count);
                EntityLiving living = MonoInstance<EsseFactory>.instance.GetEntityByID(animalSpawnList[index].entityID) as EntityLiving;
                int maxHeight = 0;
                for (int i = 0; i < 2; i++)
                {
                    int columnX = x - i;
                    for (int j = 0; j < 2; j++)
                    {
                        int columnZ = z - j;
                        int columnHeight = heightMap[columnX * SIZE_Z + columnZ];
                        if (maxHeight < columnHeight)
                        {
                            maxHeight = columnHeight;
                        }
                    }
                }

                // World x is local x plus chunkX * 16 minus centerAxis.x; z is built the same way.
                Vector3 pos = new Vector3((float)((x + (this.chunkX << SIZE_X_BITS)) - MonoInstance<World>.instance.centerAxis.x), maxHeight + 1.0f, (float)((z + (this.chunkZ << SIZE_Z_BITS)) - MonoInstance<World>.instance.centerAxis.z));
                MonoInstance<AnimalCreator>.instance.AddCreateRequest(new AnimalCreateRequest(living.animalType, pos, Quaternion.identity, living.maxHealth, living.lastTimeTick));
            }
        }
    }

    /// <summary>
    /// Unlike SpawnAnimal, it rolls a per-entry chance and checks the cap for that animal type
    /// instead of the total animal count.
    /// </summary>
    public void SpawnMonster(World world)
    {
        if (needGenMesh == false)
        {
            int randomBits = MonoInstance<World>.instance.worldRandom.Next(65536);
            int x = Mathf.Clamp(randomBits & SIZE_X_MASK, 2, 15);
            int z = Mathf.Clamp((randomBits >> 6) & SIZE_Z_MASK, 2, 15);
            Biome biome = Biome.biomeList[this.biomeList[x * SIZE_Z + z]];
            List<EntityGroupEntry> monsterSpawnList = biome.GetSpawnListByType(EntityLivingType.Monster);
            if (monsterSpawnList.Count >= 1)
            {
                // Chunk distance to the player; beyond a Manhattan distance of 4 the chance is
                // halved.
                int spanX = MonoInstance<World>.instance.playerInChunkX - chunkX;
                int spanZ = MonoInstance<World>.instance.playerInChunkZ - chunkZ;
                int spawnDivisor = 1;
                if (Mathf.Abs(spanX) + Mathf.Abs(spanZ) > 4)
                {
                    spawnDivisor = 2;
                }

                // monsterSpawnIndex lives on the shared Biome object, so successive calls from any
                // chunk in that biome step through its monster entries in order instead of
                // choosing at random.
                biome.monsterSpawnIndex = (biome.monsterSpawnIndex + 1) % monsterSpawnList.Count;
                // Chance is probabilityPermillage / spawnDivisor out of 1000 with integer
                // division: permillage 25 when far away gives 12, i.e. 1.2%.
                if (MonoInstance<World>.instance.worldRandom.Next(1000) < (monsterSpawnList[biome.monsterSpawnIndex].probabilityPermillage / spawnDivisor))
                {
                    EntityLiving living = MonoInstance<EsseFactory>.instance.GetEntityByID(monsterSpawnList[biome.monsterSpawnIndex].entityID) as EntityLiving;
                    if (MonoInstance<AnimalCreator>.instance.GetCurrentCount(living.animalType) < MonoInstance<AnimalCreator>.instance.GetMaxCount(living.animalType))
                    {
                        int maxHeight = 0;
                        for (int i = 0; i < 2; i++)
                        {
                            int columnX = x - i;
                            for (int j = 0; j < 2; j++)
                            {
                                int columnZ = z - j;
                                int columnHeight = heightMap[columnX * SIZE_Z + columnZ];
                                if (maxHeight < columnHeight)
                                {
                                    maxHeight = columnHeight;
                                }
                            }
                        }

                        Vector3 pos = new Vector3((float)((x + (this.chunkX << SIZE_X_BITS)) - MonoInstance<World>.instance.centerAxis.x), maxHeight + 1.0f, (float)((z + (this.chunkZ << SIZE_Z_BITS)) - MonoInstance<World>.instance.centerAxis.z));
                        MonoInstance<AnimalCreator>.instance.AddCreateRequest(new AnimalCreateRequest(living.animalType, pos, Quaternion.identity, living.maxHealth, living.lastTimeTick));
                    }
                }
            }
        }
    }

    public override string ToString()
    {
        return string.Format("Chunk_{0},{1}", chunkX, chunkZ);
    }

    /// <summary>
    /// Clears the top soil list before handing the chunk to ChunkProvider for saving.
    /// </summary>
    public void Unload()
    {
        TopSoilBlocks.Clear();
        MonoInstance<ChunkProvider>.instance.SaveChunk(this, true);
    }

    /// <summary>
    /// Unlike GetPrecipitationHeight, it always rescans and overwrites the cache.
    /// </summary>
    public int UpdateAndGetPrecipitationHeight(int x, int z)
    {
        int y;
        for (y = SIZE_Y_MASK; y >= 0; y--)
        {
            if (this.GetBlockType(x, y, z) != BlockType.Air)
            {
                break;
            }
        }

        precipitationHeightMap[x * Chunk.SIZE_Z + z] = y + 1;
        if (y + 1 > maxPrecipitationHeight)
        {
            maxPrecipitationHeight = y + 1;
        }

        return precipitationHeightMap[x * Chunk.SIZE_Z + z];
    }

    /// <summary>
    /// Recomputes every column's topmost non-air y (-1 when all air) and resets each precipitation
    /// entry to -1, so the next precipitation query rescans that column.
    /// </summary>
    public void UpdateHeightMap()
    {
        for (int i = 0; i < SIZE_X; i++)
        {
            for (int j = 0; j < Chunk.SIZE_Z; j++)
            {
                this.precipitationHeightMap[i * Chunk.SIZE_Z + j] = -1;
                int y;
                for (y = SIZE_Y_MASK; y >= 0; y--)
                {
                    if (this.GetBlockType(i, y, j) != BlockType.Air)
                    {
                        break;
                    }
                }

                heightMap[i * SIZE_Z + j] = y;
            }
        }
    }

    /// <summary>
    /// Single-column variant with a different test: it stops at the first block whose
    /// RenderAsNormalBlock is true, so it can land lower than the full rebuild, which stops at any
    /// non-air block.
    /// </summary>
    public void UpdateHeightMap(int x, int z)
    {
        int y;
        for (y = SIZE_Y_MASK; y >= 0; y--)
        {
            if (this.GetBlock(x, y, z).RenderAsNormalBlock())
            {
                break;
            }
        }

        heightMap[x * SIZE_Z + z] = y;
    }

    /// <summary>
    /// Decodes each packed index back to coordinates: 2083 gives x = 2083 &gt;&gt; 11 = 1, y =
    /// (2083 &gt;&gt; 4) &amp; 127 = 2, z = 2083 &amp; 15 = 3.
    /// </summary>
    public void UpdateTick(World world)
    {
        lastUpdateTicks = world.timeTicks;
        for (int i = 0; i < updateBlockList.size; i++)
        {
            int index = updateBlockList[i];
            Block.blocks[blockIds[index]].UpdateTick(world, this, index >> SIZE_YZ_BITS & SIZE_X_MASK, index >> SIZE_Z_BITS & SIZE_Y_MASK, index & SIZE_Z_MASK);
        }
    }

    // 从文件读取chunk数据后需要调用此函数进行一次更新,
    public void UpdateTickAfterLoadFromFile(World world)
    {
        // Elapsed ticks since the stored lastUpdateTicks, passed to each block; lastUpdateTicks
        // has to hold the loaded value before this runs.
        int tickOffset = world.timeTicks - lastUpdateTicks;
        lastUpdateTicks = world.timeTicks;
        for (int i = 0; i < updateBlockList.size; i++)
        {
            int index = updateBlockList[i];
            Block.blocks[blockIds[index]].UpdateTick(world, this, index >> SIZE_YZ_BITS & SIZE_X_MASK, index >> SIZE_Z_BITS & SIZE_Y_MASK, index & SIZE_Z_MASK, tickOffset);
        }
    }

    #region size

    /// <summary>
    /// x and z span 4 bits and y spans 7, giving 16×128×16 = 32768 blocks; the masks are written as
    /// literals equal to size − 1, so they must change together with these bit counts.
    /// </summary>
    public const int SIZE_X_BITS = 4;
    public const int SIZE_Y_BITS = 7;
    public const int SIZE_Z_BITS = 4;
    public const int SIZE_YZ_BITS = SIZE_Y_BITS + SIZE_Z_BITS;

    public const int SIZE_X = 1 << SIZE_X_BITS;
    public const int SIZE_Y = 1 << SIZE_Y_BITS;
    public const int SIZE_Z = 1 << SIZE_Z_BITS;

    public const int SIZE_X_MASK = 0xF;
    public const int SIZE_Y_MASK = 0x7F;
    public const int SIZE_Z_MASK = 0xF;

    public const int BLOCKS_COUNT = SIZE_X * SIZE_Y * SIZE_Z;

    #endregion
}

/// <summary>
/// Unity-side view of a chunk: one child object per material slot, each with its own MeshFilter and
/// MeshRenderer.
/// </summary>
public class ChunkGameObject : MonoBehaviour
{
    public Shader[] shaders;
    public GameObject[] ojHolders;
    private MeshFilter[] meshFilters;
    private MeshRenderer[] meshRenders;

    public Vector3 newPos;
    public bool hasConvertToUnityMesh;

    /// <summary>
    /// Clears every material's mesh and refills only slots with indices. Vertices are assigned
    /// before triangles so the indices refer to existing vertices. Init must have run first,
    /// because meshFilters is allocated there.
    /// </summary>
    public void CreateFromChunk(Chunk chunk)
    {
        for (int i = 0; i < ojHolders.Length; i++)
        {
            this.meshFilters[i].mesh.Clear();
            if (chunk.indeiceMap[i].size > 0)
            {
                this.meshFilters[i].mesh.vertices = chunk.verticeMap[i].ToArray();
                this.meshFilters[i].mesh.uv = chunk.uvMap[i].ToArray();
                this.meshFilters[i].mesh.colors32 = chunk.colorMap[i].ToArray();
                this.meshFilters[i].mesh.triangles = chunk.indeiceMap[i].ToArray();
            }
        }

        gameObject.SetActiveRecursively(true);
        hasConvertToUnityMesh = true;
    }

    /// <summary>
    /// Creates one child per material slot, named by its slot number and placed at the parent's
    /// origin, using the matching shared material; slot 0's child goes on layer 13.
    /// </summary>
    public void Init()
    {
        int typeCount = MonoInstance<BlockMaterialHolder>.instance.obleTro_Material_Count;
        this.meshFilters = new MeshFilter[typeCount];
        this.meshRenders = new MeshRenderer[typeCount];
        this.ojHolders = new GameObject[typeCount];
        for (int i = 0; i < ojHolders.Length; i++)
        {
            this.ojHolders[i] = new GameObject(i.ToString());
            this.ojHolders[i].transform.parent = transform;
            this.ojHolders[i].transform.localPosition = Vector3.zero;
            if (i == 0)
            {
                this.ojHolders[i].layer = 13;
            }
        }

        for (int i = 0; i < ojHolders.Length; i++)
        {
            this.meshFilters[i] = this.ojHolders[i].AddComponent<MeshFilter>();
            this.meshRenders[i] = this.ojHolders[i].AddComponent<MeshRenderer>();
            this.meshRenders[i].sharedMaterial = MonoInstance<BlockMaterialHolder>.instance.obleTro_Materials[i];
        }
    }

    /// <summary>
    /// Only clears the flag; meshes stay until the next CreateFromChunk.
    /// </summary>
    public void Reset()
    {
        hasConvertToUnityMesh = false;
    }
}
