/*
 * Keeps a fixed rectangle of chunks around a centre chunk in one flat array and turns world block
 * coordinates into a chunk plus local coordinates, using a 16×16 block footprint per chunk (x >> 4
 * for the chunk, x & 15 for the offset). The rectangle's bounds are held twice, in chunk units and
 * in block units, and IsBlockExist and IsChunkExist test against them. The constructor only sizes
 * the array, so InitializeGridChunks or SetChunk must fill every cell before the per-chunk loops
 * run (GenMesh, UpdateTick, SpawnMonster, SaveDirtChunks). The boss-stage methods pick inner or
 * border subsets of the grid, using a margin of twice GlobalData.mapSizeLevel.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;
using BlockFromDirection = Block.BlockFromDirection;
using DiggingConvertType = Block.DiggingConvertType;
public class Map
{
    /// <summary>
    /// Flat chunk grid indexed as localX * chunkRectWidthZ + localZ; with a Z width of 16, local
    /// (2, 3) is cell 35.
    /// </summary>
    private Chunk[] loadedChunks;
    /// <summary>
    /// Chunk-unit bounds of the rectangle; each max is exclusive and equals min plus the matching
    /// width.
    /// </summary>
    public int chunkRectMinX;
    public int chunkRectMinZ;
    public int chunkRectMaxX;
    public int chunkRectMaxZ ;
    /// <summary>
    /// Block-unit copies of the chunk bounds, each shifted left by 4 (times 16); chunk -3 gives
    /// block -48. IsBlockExist reads these.
    /// </summary>
    public int chunkRectMinBlockX ;
    public int chunkRectMinBlockZ ;
    public int chunkRectMaxBlockX ;
    public int chunkRectMaxBlockZ ;
    public int chunkRectWidthX = 16;
    public int chunkRectWidthZ = 16;
    public int chunkBlockCountX = 16;
    public int chunkBlockCountZ = 16;
    /// <summary>
    /// Exclusive upper y bound checked by IsBlockExist.
    /// </summary>
    public int maxHeight = 128;
    public Queue<Chunk> chunksNeedToMesh = new Queue<Chunk>();
    /// <summary>
    /// Inner boss-arena chunks that SpawnMonster draws from in a boss stage;
    /// GetAllVisibleChunksInBossStage adds to it on each call.
    /// </summary>
    private List<Chunk> saveChunksInBossStage = new List<Chunk>();
    /// <summary>
    /// Starts the rectangle at chunk (0, 0) with the max equal to the width; the array cells stay
    /// null and the min block bounds stay 0 until InitializeGridChunks runs.
    /// </summary>
    public Map(int widthX, int widthZ)
    {
        this.chunkRectWidthX = widthX;
        this.chunkRectWidthZ = widthZ;
        this.loadedChunks = new Chunk[this.chunkRectWidthX * this.chunkRectWidthZ];
        this.chunkRectMaxX = this.chunkRectWidthX;
        this.chunkRectMaxZ = this.chunkRectWidthZ;
        this.chunkRectMaxBlockX = this.chunkRectMaxX << 4;
        this.chunkRectMaxBlockZ = this.chunkRectMaxZ << 4;
    }
    /// <summary>
    /// Rebuilds meshes for chunks flagged by MarkBlockUpdate. It skips a flagged chunk only when
    /// needGenMesh is already set and the world reports its background thread busy, and it clears
    /// the flag in both cases.
    /// </summary>
    public void GenMesh(World world)
    {
        for (int i = 0; i < this.loadedChunks.Length; i++)
        {
            if (this.loadedChunks[i].markedUpdate)
            {
                Chunk chunk = this.loadedChunks[i];
                chunk.markedUpdate = false;
                if (!chunk.needGenMesh || !world.IsBackgroundThreadWorking)
                {
                    chunk.needGenMesh = true;
                    world.meshGenerator.GenMesh(chunk);
                    chunk.chunkGameObject.CreateFromChunk(chunk);
                    // Applies the newPos that the chunk's game object holds after CreateFromChunk.
                    chunk.chunkGameObject.transform.position = chunk.chunkGameObject.newPos;
                }
            }
        }
    }
    /// <summary>
    /// Returns every cell in array order (X outer, Z inner), widthX × widthZ entries.
    /// </summary>
    public List<Chunk> GetAllChunks()
    {
        List<Chunk> chunks = new List<Chunk>();
        for (int i = 0; i < this.chunkRectWidthX; i++)
        {
            for (int j = 0; j < this.chunkRectWidthZ; j++)
            {
                chunks.Add(this.GetRectLocalChunk(i, j));
            }
        }
        return chunks;
    }
    /// <summary>
    /// Keeps only chunks at least stageMargin from every edge. With mapSizeLevel 2 and a width of
    /// 16, the margin is 4, so i and j run from 4 to 11 and the result holds 64 chunks.
    /// </summary>
    public List<Chunk> GetAllChunksInBossStage()
    {
        int stageMargin = GlobalData.mapSizeLevel << 1;
        List<Chunk> chunks = new List<Chunk>();
        for (int i = stageMargin; i < this.chunkRectWidthX - stageMargin; i++)
        {
            for (int j = stageMargin; j < this.chunkRectWidthZ - stageMargin; j++)
            {
                chunks.Add(this.GetRectLocalChunk(i, j));
            }
        }
        return chunks;
    }
    /// <summary>
    /// Collects only two corner squares, margin × margin each, at the low-X/low-Z corner and the
    /// high-X/high-Z corner, not the whole border ring. With margin 4 this gives 32 chunks.
    /// </summary>
    public List<Chunk> GetAllUnusedChunksInBossStage()
    {
        int stageMargin = GlobalData.mapSizeLevel << 1;
        List<Chunk> chunks = new List<Chunk>();
        for (int i = 0; i < stageMargin; i++)
        {
            for (int j = 0; j < stageMargin; j++)
            {
                chunks.Add(this.GetRectLocalChunk(i, j));
            }
        }
        for (int k = this.chunkRectWidthX - stageMargin; k < this.chunkRectWidthX; k++)
        {
            for (int l = this.chunkRectWidthZ - stageMargin; l < this.chunkRectWidthZ; l++)
            {
                chunks.Add(this.GetRectLocalChunk(k, l));
            }
        }
        return chunks;
    }

    /// <summary>
    /// Leaves out the outermost ring of chunks; a 16×16 grid yields 14×14 = 196.
    /// </summary>
    public List<Chunk> GetAllVisibleChunks()
    {
        List<Chunk> chunks = new List<Chunk>();
        for (int i = 1; i < this.chunkRectWidthX - 1; i++)
        {
            for (int j = 1; j < this.chunkRectWidthZ - 1; j++)
            {
                chunks.Add(this.GetRectLocalChunk(i, j));
            }
        }
        return chunks;
    }
    /// <summary>
    /// Returns the boss arena less one ring. As a side effect, it also appends the arena less two
    /// rings to saveChunksInBossStage. With margin 4 and width 16 it returns i in 5..10 (36 chunks)
    /// and appends i in 6..9 (16 chunks).
    /// </summary>
    public List<Chunk> GetAllVisibleChunksInBossStage()
    {
        int stageMargin = GlobalData.mapSizeLevel << 1;
        List<Chunk> chunks = new List<Chunk>();
        for (int i = stageMargin + 1; i < this.chunkRectWidthX - stageMargin - 1; i++)
        {
            for (int j = stageMargin + 1; j < this.chunkRectWidthZ - stageMargin - 1; j++)
            {
                chunks.Add(this.GetRectLocalChunk(i, j));
            }
        }
        for (int k = stageMargin + 2; k < this.chunkRectWidthX - stageMargin - 2; k++)
        {
            for (int l = stageMargin + 2; l < this.chunkRectWidthZ - stageMargin - 2; l++)
            {
                this.saveChunksInBossStage.Add(this.GetRectLocalChunk(k, l));
            }
        }
        return chunks;
    }
    /// <summary>
    /// There is no bounds check here, so x and z must already satisfy IsBlockExist.
    /// </summary>
    public int GetBiomeAt(int x, int z)
    {
        // Arithmetic shift and mask floor correctly for negatives: x = -1 gives chunk -1 and local
        // 15.
        int chunkX = x >> 4;
        int chunkZ = z >> 4;
        int localBlockX = x & 15;
        int localBlockZ = z & 15;
        return this.GetChunk(chunkX, chunkZ).GetBiomeAt(localBlockX, localBlockZ);
    }
    
    /// <summary>
    /// Returns null outside the rectangle or height range.
    /// </summary>
    public Block GetBlock(int x, int y, int z)
    {
        if (!this.IsBlockExist(x, y, z))
        {
            return null;
        }
        int chunkX = x >> 4;
        int chunkZ = z >> 4;
        int localBlockX = x & 15;
        int localBlockY = y;
        int localBlockZ = z & 15;
        return this.GetChunk(chunkX, chunkZ).GetBlock(localBlockX, localBlockY, localBlockZ);
    }
    /// <summary>
    /// Unlike GetBlock, this and the following light and metadata getters do not check bounds.
    /// Callers must keep coordinates inside IsBlockExist.
    /// </summary>
    public byte GetBlockLight(int x, int y, int z)
    {
        
        int chunkX = x >> 4;
        int chunkZ = z >> 4;
        int localBlockX = x & 15;
        int localBlockY = y;
        int localBlockZ = z & 15;
        return this.GetChunk(chunkX, chunkZ).GetBlockLight(localBlockX, localBlockY, localBlockZ);
    }
    public byte GetBlockLightValue(int x, int y, int z)
    {
        
        int chunkX = x >> 4;
        int chunkZ = z >> 4;
        int localBlockX = x & 15;
        int localBlockY = y;
        int localBlockZ = z & 15;
        return this.GetChunk(chunkX, chunkZ).GetLightValue(localBlockX, localBlockY, localBlockZ);
    }
    public int GetBlockMetaData(int x, int y, int z)
    {
        
        int chunkX = x >> 4;
        int chunkZ = z >> 4;
        int localBlockX = x & 15;
        int localBlockY = y;
        int localBlockZ = z & 15;
        return this.GetChunk(chunkX, chunkZ).GetBlockMetaData(localBlockX, localBlockY, localBlockZ);
    }
    /// <summary>
    /// Out-of-range coordinates are only logged and the lookup still proceeds. IsAirBlock checks
    /// bounds before calling this.
    /// </summary>
    public BlockType GetBlockType(int x, int y, int z)
    {
        if (!this.IsBlockExist(x, y, z))
        {
            Debug.LogWarning(string.Concat(x, ",", y, ",", z));
        }
        int chunkX = x >> 4;
        int chunkZ = z >> 4;
        int localBlockX = x & 15;
        int localBlockY = y;
        int localBlockZ = z & 15;
        return this.GetChunk(chunkX, chunkZ).GetBlockType(localBlockX, localBlockY, localBlockZ);
    }
    /// <summary>
    /// Converts world chunk coordinates to an array cell. With min (-8, -8) and a Z width of 16,
    /// chunk (0, 0) maps to 8*16 + 8 = 136. There is no range check, so use IsChunkExist first.
    /// </summary>
    public Chunk GetChunk(int chunkX, int chunkZ)
    {
        Chunk result = this.loadedChunks[(chunkX - this.chunkRectMinX) * this.chunkRectWidthZ + chunkZ - this.chunkRectMinZ];
        return result;
    }
    /// <summary>
    /// Integer midpoint of the chunk rectangle; min -8 and max 8 give 0.
    /// </summary>
    public int GetChunkRectCenterX()
    {
        return (this.chunkRectMaxX + this.chunkRectMinX) / 2;
    }
    public int GetChunkRectCenterZ()
    {
        return (this.chunkRectMaxZ + this.chunkRectMinZ) / 2;
    }
    /// <summary>
    /// Passes y = 1 only so IsBlockExist tests the x/z column. The method returns -1 outside the
    /// rectangle.
    /// </summary>
    public int GetHeight(int worldX, int worldZ)
    {
        if (!this.IsBlockExist(worldX, 1, worldZ))
        {
            return -1;
        }
        int chunkX = worldX >> 4;
        int chunkZ = worldZ >> 4;
        int localBlockX = worldX & 15;
        int localBlockZ = worldZ & 15;
        return this.GetChunk(chunkX, chunkZ).GetHeight(localBlockX, localBlockZ);
    }
    public int GetPrecipitationHeight(int worldX, int worldZ)
    {
        if (!this.IsBlockExist(worldX, 1, worldZ))
        {
            return -1;
        }
        int chunkX = worldX >> 4;
        int chunkZ = worldZ >> 4;
        int localBlockX = worldX & 15;
        int localBlockZ = worldZ & 15;
        return this.GetChunk(chunkX, chunkZ).GetPrecipitationHeight(localBlockX, localBlockZ);
    }
    /// <summary>
    /// Same column check as GetPrecipitationHeight, but it defers to the chunk's boss-stage
    /// variant.
    /// </summary>
    public int GetPrecipitationHeightInBossStage(int worldX, int worldZ)
    {
        if (!this.IsBlockExist(worldX, 1, worldZ))
        {
            return -1;
        }
        int chunkX = worldX >> 4;
        int chunkZ = worldZ >> 4;
        int localBlockX = worldX & 15;
        int localBlockZ = worldZ & 15;
        return this.GetChunk(chunkX, chunkZ).GetPrecipitationHeightInBossStage(localBlockX, localBlockZ);
    }
    /// <summary>
    /// Takes coordinates relative to the rectangle (0 to width-1), with no min offset applied.
    /// </summary>
    public Chunk GetRectLocalChunk(int localX, int localZ)
    {
        return this.loadedChunks[localX * this.chunkRectWidthZ + localZ];
    }
    public byte GetSkyLight(int x, int y, int z)
    {
        
        int chunkX = x >> 4;
        int chunkZ = z>> 4;
        int localBlockX = x & 15;
        int localBlockY = y;
        int localBlockZ =z& 15;
        return this.GetChunk(chunkX, chunkZ).GetSkyLight(localBlockX, localBlockY, localBlockZ);
    }
    /// <summary>
    /// Centres the rectangle on the player chunk and fills every cell with a new Chunk carrying its
    /// world chunk coordinates. With player chunk 10 and width 16, min is 2, max is 18 and the
    /// block range is 32..287.
    /// </summary>
    public void InitializeGridChunks(int playerChunkX, int playerChunkZ)
    {
       
        this.chunkRectMinX = playerChunkX - (this.chunkRectWidthX >> 1);
        this.chunkRectMaxX = this.chunkRectMinX + this.chunkRectWidthX;
        this.chunkRectMinZ = playerChunkZ - (this.chunkRectWidthZ >> 1);
        this.chunkRectMaxZ = this.chunkRectMinZ + this.chunkRectWidthZ;
        this.chunkRectMinBlockX = this.chunkRectMinX << 4;
        this.chunkRectMaxBlockX = this.chunkRectMaxX << 4;
        this.chunkRectMinBlockZ = this.chunkRectMinZ << 4;
        this.chunkRectMaxBlockZ = this.chunkRectMaxZ << 4;
        for (int i = 0; i < this.chunkRectWidthX; i++)
        {
            for (int j = 0; j < this.chunkRectWidthZ; j++)
            {
                this.loadedChunks[i * this.chunkRectWidthZ + j] = new Chunk(i + this.chunkRectMinX, j + this.chunkRectMinZ); 
            }
        }
    }
    /// <summary>
    /// False both outside the map and for non-air blocks.
    /// </summary>
    public bool IsAirBlock(int x, int y, int z)
    {
        if (!this.IsBlockExist(x, y, z))
        {
            return false;
        }
        return this.GetBlockType(x, y, z) == BlockType.Air;
    }
    /// <summary>
    /// Half-open bounds on every axis: 0 ≤ y &lt; maxHeight, and x and z lie within the block
    /// rectangle.
    /// </summary>
    public bool IsBlockExist(int x, int y, int z)
    {
        return y >= 0 && y < this.maxHeight && x >= this.chunkRectMinBlockX && x < this.chunkRectMaxBlockX && z >= this.chunkRectMinBlockZ && z < this.chunkRectMaxBlockZ;
    }
    public bool IsChunkExist(int chunkX, int chunkZ)
    {
        return chunkX >= this.chunkRectMinX && chunkX < this.chunkRectMaxX && chunkZ >= this.chunkRectMinZ && chunkZ < this.chunkRectMaxZ;
    }
    /// <summary>
    /// Marks the whole containing chunk; y matters only for the bounds check. Out-of-range
    /// positions are ignored.
    /// </summary>
    public void MarkBlockLightDirt(int x, int y, int z)
    {
        if (this.IsBlockExist(x, y, z))
        {
            int chunkX = x >> 4;
            int chunkZ = z >> 4;
            this.GetChunk(chunkX, chunkZ).isLightDirt = true;
        }
    }
    /// <summary>
    /// Sets the chunk flag that GenMesh consumes on its next pass.
    /// </summary>
    public void MarkBlockUpdate(int x, int y, int z)
    {
        if (this.IsBlockExist(x, y, z))
        {
            int chunkX = x >> 4;
            int chunkZ = z >> 4;
            this.GetChunk(chunkX, chunkZ).markedUpdate = true;
        }
    }
    public void RandomUpdateTick(World world)
    {
        // In a boss stage only the arena's chunks hold blocks.
        List<Chunk> chunks = world.isInBossStage ? this.GetAllChunksInBossStage() : this.GetAllChunks();
        for (int i = 0; i < chunks.Count; i++)
        {
            // Next(50) returns 0 to 49, so each chunk gets a 1-in-50 chance per call.
            if (world.worldRandom.Next(50) == 0)
            {
                chunks[i].RandomUpdateTick(world);
            }
        }
    }
    /// <summary>
    /// Uses the same bounds math as InitializeGridChunks, but keeps the existing Chunk objects and
    /// only rewrites their chunkX and chunkZ. Their block data is not touched here.
    /// </summary>
    public void ResetMapCenter(int chunkX, int chunkZ)
    {
        this.chunkRectMinX = chunkX - (this.chunkRectWidthX >> 1);
        this.chunkRectMaxX = this.chunkRectMinX + this.chunkRectWidthX;
        this.chunkRectMinZ = chunkZ - (this.chunkRectWidthZ >> 1);
        this.chunkRectMaxZ = this.chunkRectMinZ + this.chunkRectWidthZ;
        this.chunkRectMinBlockX = this.chunkRectMinX << 4;
        this.chunkRectMaxBlockX = this.chunkRectMaxX << 4;
        this.chunkRectMinBlockZ = this.chunkRectMinZ << 4;
        this.chunkRectMaxBlockZ = this.chunkRectMaxZ << 4;
        for (int i = 0; i < this.chunkRectWidthX; i++)
        {
            for (int j = 0; j < this.chunkRectWidthZ; j++)
            {
                this.loadedChunks[i * this.chunkRectWidthZ + j].chunkX = this.chunkRectMinX + i; 
                this.loadedChunks[i * this.chunkRectWidthZ + j].chunkZ = this.chunkRectMinZ + j; 
            }
        }
    }
    /// <summary>
    /// Hands every chunk with isBlockDirty set to ChunkProvider.SaveChunk; the flag is not reset in
    /// this method.
    /// </summary>
    public void SaveDirtChunks()
    {
        for (int i = 0; i < this.loadedChunks.Length; i++)
        {
            if (this.loadedChunks[i].isBlockDirty)
            {
                MonoInstance<ChunkProvider>.instance.SaveChunk(this.loadedChunks[i], false);
            }
        }
    }
    /// <summary>
    /// Asks the block at this position what it turns into when digging happens next to it from the
    /// given direction, given its metadata. Air goes through the world's blockRemover, still water
    /// or lava replaces the block and triggers OnBlockAdd, and any other result leaves the block as
    /// it is.
    /// </summary>
    public void SetBlockAfterDigging(int x, int y, int z, BlockFromDirection direction)
    {
        if (this.IsBlockExist(x, y, z))
        {
            int chunkX = x >> 4;
            int chunkZ = z >> 4;
            int localBlockX = x & 15;
            int localBlockY = y;
            int localBlockZ = z & 15;
            DiggingConvertType diggingConvertType = this.GetChunk(chunkX, chunkZ).GetBlock(localBlockX, localBlockY, localBlockZ).ConvertAfterDiggingAround(direction, this.GetChunk(chunkX, chunkZ).GetBlockMetaData(localBlockX, localBlockY, localBlockZ));
            switch (diggingConvertType)
            {
                case DiggingConvertType.Air:
                    MonoInstance<World>.instance.blockRemover.RemoveBlockAt(x, y, z);
                    break;
                case DiggingConvertType.WaterStill:
                    this.GetChunk(chunkX, chunkZ).SetBlockType(localBlockX, localBlockY, localBlockZ, BlockType.WaterStill);
                    // OnBlockAdd runs after SetBlockType, so GetBlock returns the new liquid block
                    // rather than the old one.
                    this.GetChunk(chunkX, chunkZ).GetBlock(localBlockX, localBlockY, localBlockZ).OnBlockAdd(MonoInstance<World>.instance, x, y, z);
                    break;
                case DiggingConvertType.LavaStill:
                    this.GetChunk(chunkX, chunkZ).SetBlockType(localBlockX, localBlockY, localBlockZ, BlockType.LavaStill);
                    this.GetChunk(chunkX, chunkZ).GetBlock(localBlockX, localBlockY, localBlockZ).OnBlockAdd(MonoInstance<World>.instance, x, y, z);
                    break;
            }
        }
    }
    /// <summary>
    /// This and the other setters silently ignore positions outside the map.
    /// </summary>
    public void SetBlockLight(int x, int y, int z, byte light)
    {
        if (this.IsBlockExist(x, y, z))
        {
            int chunkX = x >> 4;
            int chunkZ = z >> 4;
            int localBlockX = x & 15;
            int localBlockY = y;
            int localBlockZ = z & 15;
            this.GetChunk(chunkX, chunkZ).SetBlockLight(localBlockX, localBlockY, localBlockZ, light);
        }
    }
    public void SetBlockMetaData(int x, int y, int z, int data)
    {
        if (this.IsBlockExist(x, y, z))
        {
            int chunkX = x >> 4;
            int chunkZ = z >> 4;
            int localBlockX = x & 15;
            int localBlockY = y;
            int localBlockZ = z & 15;
            this.GetChunk(chunkX, chunkZ).SetBlockMetaData(localBlockX, localBlockY, localBlockZ, data);
        }
    }
    public void SetBlockType(int x, int y, int z, BlockType blockType)
    {
        if (this.IsBlockExist(x, y, z))
        {
            int chunkX = x >> 4;
            int chunkZ = z >> 4;
            int localBlockX = x & 15;
            int localBlockY = y;
            int localBlockZ = z & 15;
            Chunk chunk = this.GetChunk(chunkX, chunkZ);
            // Array cells stay null until filled, hence the null check.
            if (chunk != null)
            {
                chunk.SetBlockType(localBlockX, localBlockY, localBlockZ, blockType);
            }
        }
    }

    /// <summary>
    /// Places the chunk by its own world coordinates, which must lie inside the current rectangle.
    /// </summary>
    public void SetChunk(Chunk chunk)
    {
        this.loadedChunks[(chunk.chunkX - this.chunkRectMinX) * this.chunkRectWidthZ + chunk.chunkZ - this.chunkRectMinZ] = chunk;
    }
    public void SetRectLocalChunk(Chunk chunk, int loclaX, int localZ)
    {
        this.loadedChunks[loclaX * this.chunkRectWidthZ + localZ] = chunk;
    }
    public void SetSkyLight(int x, int y, int z, byte light)
    {
        if (this.IsBlockExist(x, y, z))
        {
            int chunkX = x >> 4;
            int chunkZ = z >> 4;
            int localBlockX = x & 15;
            int localBlockY = y;
            int localBlockZ = z & 15;
            this.GetChunk(chunkX, chunkZ).SetSkyLight(localBlockX, localBlockY, localBlockZ, light);
        }
    }
    /// <summary>
    /// Gives each candidate chunk a 1-in-300 chance per call. The boss-stage flag is read from
    /// MonoInstance&lt;World&gt;.instance, not from the world argument.
    /// </summary>
    public void SpawnMonster(World world)
    {
        if (MonoInstance<World>.instance.isInBossStage)
        {
            for (int j = 0; j < saveChunksInBossStage.Count; j++)
            {
                if (world.worldRandom.Next(300) == 0)
                {
                    saveChunksInBossStage[j].SpawnMonster(world);
                }
            }
        }
        else
        {
            for (int i = 0; i < this.loadedChunks.Length; i++)
            {
                if (world.worldRandom.Next(300) == 0)
                {
                    this.loadedChunks[i].SpawnMonster(world);
                }
            }
        }
    }
    /// <summary>
    /// Ticks every cell, so the whole grid must be filled.
    /// </summary>
    public void UpdateTick(World world)
    {
        for (int i = 0; i < this.loadedChunks.Length; i++)
        {
            this.loadedChunks[i].UpdateTick(world);
        }
    }
}
