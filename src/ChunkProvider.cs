/*
 * Saves and loads chunks to and from region files on disk, each file holding a 32 by 32 block of
 * chunks and named after its region coordinates. Saving copies a chunk's block ids and metadata
 * from the in-memory x-y-z order into a y-major order. It wraps them with heights, biomes,
 * entities and chest contents in one NBT compound, compresses that with LZ4 and writes it into the
 * chunk's slot; loading reads the compound back into the chunk. The batch methods first group
 * chunks by region, so each region file is opened and closed once per group. Awake must run before
 * any save or load, because it sets the region directory and creates the compressor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LibNbt;
using LibNbt.Tags;
using LZ4Sharp;
using UnityEngine;

/// <summary>
/// Singleton component whose file paths are fixed from GlobalData.isTutorial and GlobalData.worldID
/// as they stand when Awake runs; the field default is always replaced there.
/// </summary>
public class ChunkProvider : MonoInstance<ChunkProvider> {
    /// <summary>
    /// 申请的缓冲区大小（字节）
    /// </summary>
    private const int BUFFER_SIZE = 4096;

    /// <summary>
    /// 区域进位标志（低比特位）
    /// </summary>
    private const int REGION_BITS_X = 4;

    /// <summary>
    /// 区域进位标志（高比特位）
    /// </summary>
    private const int REGION_BITS_Y = 8;

    /// <summary>
    /// 区域偏移x值
    /// </summary>
    private const int REGION_SIZE_SHIFT_X = 5;

    /// <summary>
    /// 区域偏移z值
    /// </summary>
    private const int REGION_SIZE_SHIFT_Z = 5;

    /// <summary>
    /// 区域块数量（x值）
    /// </summary>
    private const int REGION_SIZE_X = 32;

    /// <summary>
    /// 区域块数量（z值）
    /// </summary>
    private const int REGION_SIZE_Z = 32;

    /// <summary>
    /// 压缩对象
    /// </summary>
    private ILZ4Compressor compressor;

    /// <summary>
    /// 区域文件根目录
    /// </summary>
    private string regionFilePathRoot = "MyData/Region/";

    //================================================================
    //  Function
    //================================================================

    /// <summary>
    /// 初始化
    /// </summary>
    private void Awake() {
        base.Awake();
        if (GlobalData.isTutorial) {
            // Tutorial worlds live under a separate root with "Tutorial" before the world id, so a
            // tutorial save and a normal save with the same id never share region files.
            regionFilePathRoot = SaveHelper.tutorialSavePathRoot + "Tutorial" + GlobalData.worldID.ToString() + "/Region/";
        }
        else {
            regionFilePathRoot = SaveHelper.savePathRoot + GlobalData.worldID.ToString() + "/Region/";
        }

        compressor = LZ4CompressorFactory.CreateNew();
    }

    /// <summary>
    /// 根据区块坐标获得对应区域文件名
    /// </summary>
    /// <returns></returns>
    private string GetRegionFileName(int chunkX, int chunkZ) {
        // The arithmetic right shift floors toward negative infinity, so chunk x 33 maps to region
        // 1 and chunk x -1 to region -1 rather than 0; chunks -32 through -1 therefore share one
        // file.
        return this.regionFilePathRoot + (chunkX >> REGION_SIZE_SHIFT_X) + "." + (chunkZ >> REGION_SIZE_SHIFT_Z) + ".region";
    }

    /// <summary>
    /// 将区块分组
    /// </summary>
    private List<List<Chunk>> GroupChunks(List<Chunk> chunks) {
        // Precondition: chunks is non-empty, since chunks[0] is read unchecked; both callers test
        // Count >= 1 first. Each group is keyed by its first chunk's region and every later chunk
        // is compared against the keys in order, so input order is kept inside each group.
        var groups = new List<List<Chunk>>();
        groups.Add(new List<Chunk>());
        groups[0].Add(chunks[0]);
        for (var i = 1; i < chunks.Count; i++) {
            var isFound = false;
            for (var j = 0; j < groups.Count; j++) {
                if (IsChunkGroupKeyEqual(chunks[i],groups[j][0])) {
                    groups[j].Add(chunks[i]);
                    isFound = true;
                    break;
                }
            }
            // No existing group matched, so this chunk starts a new region group and becomes its
            // key.
            if (isFound == false) {
                groups.Add(new List<Chunk>());
                groups[groups.Count - 1].Add(chunks[i]);
            }
        }
        return groups;
    }

    /// <summary>
    /// 判断该区块是否存在
    /// 只用作测试，因为检测到区块没有被生成并不意味着区块没有被保存
    /// </summary>
    public bool IsChunkExist(int chunkX, int chunkZ) {
        return false;
    }

    /// <summary>
    /// 判断两个区块是否在同一的区域中
    /// </summary>
    private bool IsChunkGroupKeyEqual(Chunk chunk1, Chunk chunk2) {
        // Chunks (31, 0) and (0, 0) share a region because both shifts give 0, while (32, 0) and
        // (31, 0) do not.
        return (chunk1.chunkX >> REGION_SIZE_SHIFT_X) == (chunk2.chunkX >> REGION_SIZE_SHIFT_X) &&
               (chunk1.chunkZ >> REGION_SIZE_SHIFT_Z) == (chunk2.chunkZ >> REGION_SIZE_SHIFT_Z);
    }

    /// <summary>
    /// 判断该区块是否已被保存
    /// </summary>
    public bool IsChunkSaved(int chunkX, int chunkZ) {
        var regionFileName = GetRegionFileName(chunkX, chunkZ);
        // The File.Exists check is skipped only when the world is a tutorial and the platform is
        // Android; in that one case the RegionFile is opened without it.
        if (!GlobalData.isTutorial || Application.platform != RuntimePlatform.Android) {
            if (!File.Exists(regionFileName)) {
                return false;
            }
        }
        var regionFile = new RegionFile(regionFileName);
        // Masking with 31 gives the slot inside the region and also works for negatives: chunk x
        // -1 becomes slot 31 and chunk x 33 slot 1, matching the region GetRegionFileName picks.
        var chunkX_inRegion = (chunkX & (REGION_SIZE_X - 1));
        var chunkZ_inRegion = (chunkZ & (REGION_SIZE_Z - 1));
        var isFound = regionFile.IsChunkSaved(chunkX_inRegion, chunkZ_inRegion);
        regionFile.Close();
        return isFound;
    }

    /// <summary>
    /// 加载该区块
    /// </summary>
    public bool LoadChunk(Chunk chunk, int chunkX, int chunkZ) {
        // Returns true only if the read completes without throwing; any exception, including the
        // one raised for an empty slot, is logged and turned into false, and the finally block
        // closes the file either way. A stream whose first byte is not a compound tag still
        // returns true with the chunk unchanged.
        var result = false;
        RegionFile regionFile = null;
        try {
            regionFile = new RegionFile(GetRegionFileName(chunkX, chunkZ));
            LoadChunkFromFile(chunk, regionFile, chunkX, chunkZ);
            result = true;
        }
        catch (Exception e) {
            Debug.Log(e);
        }
        finally {
            if (regionFile != null) {
                regionFile.Close();
            }
        }
        return result;
    }

    /// <summary>
    /// Shared by single and grouped loading; it throws instead of returning a flag, so each caller
    /// decides how a failure is reported.
    /// </summary>
    private void LoadChunkFromFile(Chunk chunk, RegionFile regionFile, int chunkX, int chunkZ) {
        var chunkX_inRegion = (chunkX & (REGION_SIZE_X - 1));
        var chunkZ_inRegion = (chunkZ & (REGION_SIZE_Z - 1));
        var dataStream = regionFile.GetChunkDataInputStream(chunkX_inRegion, chunkZ_inRegion);
        // A null stream means the slot holds no data; throwing here is what makes LoadChunk return
        // false.
        if (dataStream == null) {
            throw new NullReferenceException();
        }
        var chunkNbt = new NbtCompound();

        dataStream.Seek(0, SeekOrigin.Begin);
        // The first byte must be the compound tag type that SaveChunkToFile writes; otherwise
        // nothing is read and the chunk keeps its current contents.
        if (dataStream.ReadByte() == (byte) NbtTagType.TAG_Compound) {
            chunkNbt.ReadTag(dataStream);
            // Any nonzero stored value counts as populated; saving writes only 0 or 1.
            chunk.isTerrainPopulated = !(chunkNbt.Get<NbtInt>("terrainPopulated").Value == 0);
            chunk.lastUpdateTicks = chunkNbt.Get<NbtInt>("lastUpdateTicks").Value;
            var blockTypes = chunkNbt.Get<NbtByteArray>("blocks");
            var blockMetaDatas = chunkNbt.Get<NbtByteArray>("blockMetas");
            var blockHeights = chunkNbt.Get<NbtByteArray>("blockHeights");
            var blockBiomes = chunkNbt.Get<NbtByteArray>("blockBiomes");
            var entityList = chunkNbt.Get<NbtList>("entities");

            // Converts the stored y-major layout back to the chunk's x-y-z layout. After each z
            // increment iWithOffset is x*2048 + z and xWithOffset is x*16 + z; the bit ranges
            // never overlap, so OR acts as addition. For x 1, z 2, y 3 the chunk index is 2048 +
            // 48 + 2 = 2098 and the saved index 768 + 16 + 2 = 786.
            for (var x = 0; x < 16; x++) {
                var iWithOffset = (x << 11);
                // Starting one below lets the increment at the top of the z loop land exactly on
                // x*2048 + z.
                iWithOffset -= 1;
                var xWithOffset = (x << REGION_BITS_X);
                xWithOffset -= 1;
                for (var z = 0; z < 16; z++) {
                    iWithOffset += 1;
                    xWithOffset += 1;
                    for (var y = 0; y < 128; y++) {
                        var index = iWithOffset | (y << REGION_BITS_X);
                        var savedIndex = xWithOffset | (y << REGION_BITS_Y);

                        // 方块ID和元数据
                        var blockID = blockTypes.Value[savedIndex];
                        chunk.blockIds[index] = blockID;
                        chunk.blockMetaDatas[index] = blockMetaDatas.Value[savedIndex];
                        // Blocks whose type reports NeedUpdate are added to updateBlockList by
                        // their chunk index.
                        if (Block.blocks[blockID].NeedUpdate()) {
                            chunk.updateBlockList.Add(index);
                        }
                    }
                }
            }
            // Heights and biomes are stored one byte per column at x*16 + z, the same order
            // SaveChunkToFile writes.
            for (var x = 0; x < 16; x++) {
                for (var z = 0; z < 16; z++) {
                    var xzWithOffset = x * 16 + z;
                    chunk.SetHeight(x, z, blockHeights.Value[xzWithOffset]);
                    // Every column's precipitation height is reset to -1 rather than loaded.
                    chunk.precipitationHeightMap[x * 16 + z] = -1;
                    chunk.biomeList[xzWithOffset] = blockBiomes.Value[xzWithOffset];
                }
            }

            // The chunk's existing entity list is cleared only when the saved list has entries;
            // the entities are then rebuilt from their compounds through EsseFactory.
            if (entityList.Tags.Count > 0) {
                chunk.entityList.Clear();
            }
            for (var i = 0; i < entityList.Tags.Count; i++) {
                var entityNbt = entityList.Get<NbtCompound>(i);
                MonoInstance<EsseFactory>.instance.CreateEntityFromNbtCompound(entityNbt);
            }

            // 读取箱子内容
            var chestNbtData = chunkNbt.Get<NbtList>("chests");
            for (var i = 0; i < chestNbtData.Tags.Count; i++) {
                var indivChestNbtData = chestNbtData.Get<NbtCompound>(i);
                var chestPosition = new Vector3i(
                    indivChestNbtData.Get<NbtInt>("x").Value,
                    indivChestNbtData.Get<NbtInt>("y").Value,
                    indivChestNbtData.Get<NbtInt>("z").Value
                );
                // A null result from Register skips this chest's inventory entirely.
                var chest = MonoInstance<World>.instance.chestPackageController.Register(chestPosition);
                if (chest != null) {
                    var itemNbtData = indivChestNbtData.Get<NbtList>("inventory");
                    // Reads one entry per slot up to the registered chest's current capacity;
                    // SaveChunkToFile writes one entry per slot as well, with -1 fields for empty
                    // slots.
                    for (var j = 0; j < chest.currentCapacity; j++) {
                        var entry = new ItemPackageEntry(-1, -1);
                        var entryNbtData = itemNbtData.Get<NbtCompound>(j);
                        entry.id = entryNbtData.Get<NbtInt>("id").Value;
                        entry.count = entryNbtData.Get<NbtInt>("count").Value;
                        entry.durability = entryNbtData.Get<NbtInt>("durability").Value;
                        entry.maxDurability = entryNbtData.Get<NbtInt>("max").Value;
                        chest.SetItemEntry(j, entry, false);
                    }
                }
            }
        }
    }

    public void LoadChunks(List<Chunk> chunks) {
        // Null or empty input does nothing; otherwise each region group is loaded through one open
        // region file.
        if (chunks != null && chunks.Count >= 1) {
            var groupedChunks = GroupChunks(chunks);
            for (var i = 0; i < groupedChunks.Count; i++) {
                LoadGroupedChunks(groupedChunks[i]);
            }
        }
    }

    private void LoadGroupedChunks(List<Chunk> chunks) {
        var chunkX = chunks[0].chunkX;
        var chunkZ = chunks[0].chunkZ;
        // The region file comes from the first chunk; GroupChunks guarantees the rest of the group
        // share that region.
        var regionFile = new RegionFile(GetRegionFileName(chunkX,chunkZ));
        for (var i = 0; i < chunks.Count; i++) {
            var chunk = chunks[i];
            // Failures are per chunk: an exception is logged and the loop moves on, so one bad
            // slot does not stop the rest of the group.
            try {
                LoadChunkFromFile(chunk,regionFile,chunk.chunkX,chunk.chunkZ);
            }
            catch (Exception e) {
                Debug.Log(e);
            }
        }
        regionFile.Close();
    }

    /// <summary>
    /// 保存该区块
    /// </summary>
    public void SaveChunk(Chunk chunk, bool needRecycle = true) {
        // 32768 = 16 x 16 x 128 blocks, one byte each for ids and metadata; heights and biomes
        // need one byte per column.
        var blockTypeData = new byte[32768];
        var blockMetaData = new byte[32768];
        var blockHeightData = new byte[16 * 16];
        var blockBiomeData = new byte[16 * 16];
        var buffer = new byte[BUFFER_SIZE];

        var regionFile = new RegionFile(GetRegionFileName(chunk.chunkX, chunk.chunkZ));
        SaveChunkToFile(chunk, regionFile, blockTypeData, blockMetaData, blockHeightData, blockBiomeData, buffer,
            needRecycle);
        regionFile.Close();
    }

    /// <summary>
    /// 保存区块
    /// </summary>
    public void SaveChunks(List<Chunk> chunks, bool needRecycle = true) {
        // Grouping by region lets each region file be opened once and the scratch arrays be shared
        // across the group.
        if (chunks != null && chunks.Count >= 1) {
            var groupedChunks = GroupChunks(chunks);
            for (var i = 0; i < groupedChunks.Count; i++) {
                SaveGroupedChunks(groupedChunks[i], needRecycle);
            }
        }
    }

    private void SaveChunkToFile(Chunk chunk, RegionFile regionFile, byte[] blockTypeData, byte[] blockMetaData,
        byte[] blockHeightData, byte[] blockBiomeData, byte[] buffer, bool needRecycle = true) {
        // The dirty flag is cleared at the start, before any data is written.
        chunk.isBlockDirty = false;
        // Null or wrongly sized scratch arrays are replaced so the loops below can index them
        // directly.
        if (blockTypeData == null || blockTypeData.Length != 32768) {
            blockTypeData = new byte[32768];
        }
        if (blockMetaData == null || blockMetaData.Length != 32768) {
            blockMetaData = new byte[32768];
        }
        if (blockHeightData == null || blockHeightData.Length != 16 * 16) {
            blockHeightData = new byte[32768];
        }
        if (blockBiomeData == null || blockBiomeData.Length != 16 * 16) {
            blockBiomeData = new byte[32768];
        }
        if (buffer == null || buffer.Length != BUFFER_SIZE) {
            buffer = new byte[BUFFER_SIZE];
        }
        // Same bit layout as the load loop run in reverse: chunk index x*2048 + y*16 + z is copied
        // to saved index y*256 + x*16 + z. All 32768 entries are overwritten, so a reused array
        // carries nothing over from the previous chunk.
        for (var x = 0; x < 16; x++) {
            var iWithOffset = (x << 11);
            iWithOffset -= 1;
            var xWithOffset = (x << REGION_BITS_X);
            xWithOffset -= 1;
            for (var z = 0; z < 16; z++) {
                iWithOffset += 1;
                xWithOffset += 1;
                for (var y = 0; y < 128; y++) {
                    var index = iWithOffset | (y << REGION_BITS_X);
                    var savedIndex = xWithOffset | (y << REGION_BITS_Y);
                    blockTypeData[savedIndex] = chunk.blockIds[index];
                    blockMetaData[savedIndex] = chunk.blockMetaDatas[index];
                }
            }
        }
        for (var x = 0; x < 16; x++) {
            for (var z = 0; z < 16; z++) {
                var xzWithOffset = x * 16 + z;
                // Heights and biome ids are cast to byte, so only values 0 through 255 survive
                // unchanged.
                blockHeightData[xzWithOffset] = (byte) chunk.GetHeight(x, z);
                blockBiomeData[xzWithOffset] = (byte) chunk.GetBiomeAt(x, z);
            }
        }

        var chunkNbt = new NbtCompound("chunk");
        // The flag is stored as an int, 1 for populated and 0 otherwise.
        chunkNbt.Tags.Add(new NbtInt("terrainPopulated", !chunk.isTerrainPopulated ? 0 : 1));
        chunkNbt.Tags.Add(new NbtInt("lastUpdateTicks", chunk.lastUpdateTicks));
        chunkNbt.Tags.Add(new NbtByteArray("blocks", blockTypeData));
        chunkNbt.Tags.Add(new NbtByteArray("blockMetas", blockMetaData));
        chunkNbt.Tags.Add(new NbtByteArray("blockHeights", blockHeightData));
        chunkNbt.Tags.Add(new NbtByteArray("blockBiomes", blockBiomeData));

        var entityListNbt = new NbtList("entities", new NbtTag[0], NbtTagType.TAG_Compound);
        // Entities that return null NBT are not saved, but are still recycled when needRecycle is
        // true.
        if (chunk.entityList.Count > 0) {
            for (var i = 0; i < chunk.entityList.Count; i++) {
                var entityNbt = chunk.entityList[i].GetNbtData();
                if (entityNbt != null) {
                    entityListNbt.Tags.Add(entityNbt);
                }
                if (needRecycle) {
                    MonoInstance<EsseFactory>.instance.Recycle(chunk.entityList[i]);
                }
            }
        }
        chunkNbt.Tags.Add(entityListNbt);

        // 保存箱子内容
        var chestListNbt = new NbtList("chests", new NbtTag[0], NbtTagType.TAG_Compound);
        // Each chest is saved with its position key and one entry per slot up to currentCapacity;
        // an empty slot gets all four fields set to -1.
        if (chunk.chestList.Count > 0) {
            for (var i = 0; i < chunk.chestList.Count; i++) {
                var chestPair = chunk.chestList[i];
                var indivChestNbt = new NbtCompound();
                indivChestNbt.Tags.Add(new NbtInt("x", chestPair.Key.x));
                indivChestNbt.Tags.Add(new NbtInt("y", chestPair.Key.y));
                indivChestNbt.Tags.Add(new NbtInt("z", chestPair.Key.z));
                var chest = chestPair.Value;
                var itemListNbt = new NbtList("inventory", new NbtTag[0], NbtTagType.TAG_Compound);
                for (var j = 0; j < chest.currentCapacity; j++) {
                    var entry = chest.GetItemPackageEntry(j);
                    var entryNbt = new NbtCompound("entry");
                    entryNbt.Tags.Add(new NbtInt("id", entry != null ? entry.id : -1));
                    entryNbt.Tags.Add(new NbtInt("count", entry != null ? entry.count : -1));
                    entryNbt.Tags.Add(new NbtInt("durability", entry != null ? entry.durability : -1));
                    entryNbt.Tags.Add(new NbtInt("max", entry != null ? entry.maxDurability : -1));
                    itemListNbt.Tags.Add(entryNbt);
                }
                indivChestNbt.Tags.Add(itemListNbt);
                // With needRecycle each chest is unregistered as it is saved and the chest list is
                // cleared after the loop; without it the chests stay registered.
                if (needRecycle) {
                    MonoInstance<World>.instance.chestPackageController.Unregister(chestPair.Key, false);
                }
                chestListNbt.Tags.Add(indivChestNbt);
            }
        }
        if (needRecycle) {
            chunk.chestList.Clear();
        }
        chunkNbt.Tags.Add(chestListNbt);

        byte[] data = null;
        // The whole compound is serialized and LZ4-compressed before writing, so the next chunk in
        // a group can overwrite the shared scratch arrays without affecting this one.
        using (var ms = new MemoryStream()) {
            chunkNbt.WriteTag(ms);
            ms.Seek(0, SeekOrigin.Begin);
            data = compressor.Compress(ms.ToArray());
        }
        var chunkX_inRegion = (chunk.chunkX & (REGION_SIZE_X - 1));
        var chunkZ_inRegion = (chunk.chunkZ & (REGION_SIZE_Z - 1));
        // The compressed bytes go into the chunk's slot inside the region, found with the same
        // masking as loading.
        regionFile.Write(chunkX_inRegion, chunkZ_inRegion, data, data.Length);
    }

    private void SaveGroupedChunks(List<Chunk> chunks, bool needRecycle = true) {
        // Scratch arrays are allocated once per group and reused by each SaveChunkToFile call.
        var blockTypeData = new byte[32768];
        var blockMetaData = new byte[32768];
        var blockHeightData = new byte[16 * 16];
        var blockBiomeData = new byte[16 * 16];
        var buffer = new byte[BUFFER_SIZE];

        var chunkX = chunks[0].chunkX;
        var chunkZ = chunks[0].chunkZ;
        var regionFile = new RegionFile(GetRegionFileName(chunkX, chunkZ));
        for (var i = 0; i < chunks.Count; i++) {
            var chunk = chunks[i];
            SaveChunkToFile(chunk, regionFile, blockTypeData, blockMetaData, blockHeightData, blockBiomeData, buffer,
                needRecycle);
        }
        // Closed only after every chunk in the group has been written.
        regionFile.Close();
    }
}
