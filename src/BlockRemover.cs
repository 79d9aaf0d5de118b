using System.Collections.Generic;

/// <summary>
/// Takes blocks out of the world (World.blockRemover): drops what the block gives, lets it clean up, puts air in its
/// place, lights the cell again, pops the neighbours that depended on it and marks the chunks for meshing and saving.
/// Also keeps the dig speed-up of each tool material (Item_Material).
/// </summary>
public class BlockRemover
{
    /// <summary>
    /// Indexed by (int)ItemMaterial and null until SetMaterialSpeedUp runs, so GetMaterialSpeedUp
    /// throws before that call or for a material past the array's end.
    /// </summary>
    private static float[] materialSpeedUp;

    // The six neighbours (Up, Down, Left, Forward, Right, Back) and the side on which each of them sees the removed
    // block.
    private static readonly Vector3i[] neighborOffsets =
    {
        new Vector3i(0, 1, 0),
        new Vector3i(0, -1, 0),
        new Vector3i(-1, 0, 0),
        new Vector3i(0, 0, 1),
        new Vector3i(1, 0, 0),
        new Vector3i(0, 0, -1)
    };
    /// <summary>
    /// Pairs with neighborOffsets by index: the neighbour above sees the removed block on its Down
    /// side, and so on. Keep the two arrays in the same order.
    /// </summary>
    private static readonly Block.BlockFromDirection[] removedBlockSide =
    {
        Block.BlockFromDirection.Down,
        Block.BlockFromDirection.Up,
        Block.BlockFromDirection.Right,
        Block.BlockFromDirection.Back,
        Block.BlockFromDirection.Left,
        Block.BlockFromDirection.Forward
    };

    public static void SetMaterialSpeedUp(float[] speedUpOfMaterial)
    {
        // Keeps the caller's array itself, so later changes to it show here.
        materialSpeedUp = speedUpOfMaterial;
    }

    /// <summary>
    /// How many times faster a mining tool of the material digs.
    /// </summary>
    public static float GetMaterialSpeedUp(ItemMaterial itemMaterial)
    {
        return materialSpeedUp[(int)itemMaterial];
    }

    public void RemoveBlockAt(int x, int y, int z)
    {
        RemoveBlockAt(x, y, z, false);
    }

    /// <summary>
    /// Removes the block at the world position. When isReplaced (another block is put in its place) nothing drops.
    /// </summary>
    public void RemoveBlockAt(int x, int y, int z, bool isReplaced)
    {
        World world = MonoInstance<World>.instance;
        Map map = world.map;
        // Positions outside the map are ignored before any chunk is looked up.
        if (!map.IsBlockExist(x, y, z))
        {
            return;
        }
        // Chunks are 16 wide. Shift and mask also work for negative coordinates: x = -1 gives
        // chunk -1, local 15.
        int chunkX = x >> 4;
        int chunkZ = z >> 4;
        int localX = x & 15;
        int localZ = z & 15;
        Chunk chunk = map.GetChunk(chunkX, chunkZ);
        Block block = chunk.GetBlock(localX, y, localZ);
        // Removing air does nothing: no drop, no relighting, no remeshing.
        if (block.type == BlockType.Air)
        {
            return;
        }
        // Read before 0 is written below, because the drops and the block's own clean-up depend on
        // it.
        int metaData = chunk.GetBlockMetaData(localX, y, localZ);
        if (!isReplaced)
        {
            AABB aabb = PhysicsHelper.GetBlockAABB(x, y, z);
            int dropItem = block.GetDropItem(metaData);
            // A negative item means the block drops nothing.
            if (dropItem >= 0)
            {
                MonoInstance<FallObjectController>.instance.CreateFallObject(aabb, dropItem, block.GetDropQuantity(metaData));
            }
            int extraDropItem = block.GetExtraDropItem(metaData);
            if (extraDropItem >= 0)
            {
                MonoInstance<FallObjectController>.instance.CreateFallObject(aabb, extraDropItem, 1);
            }
            GlobalData.achievementManager.AddBreakedBlockCount(block.blockID);
        }
        // Runs while the block and its metadata are still in the chunk.
        block.OnBlockDestroy(world, x, y, z);
        chunk.SetBlockType(localX, y, localZ, BlockType.Air);
        chunk.SetBlockMetaData(localX, y, localZ, 0);

        // The cell is open to the sky when no normal block is left above it.
        chunk.UpdateHeightMap(localX, localZ);
        // The height map is refreshed before relighting because the sky-light level is chosen from
        // it. Above the top normal block the level is 15, otherwise 0.
        chunk.UpdateAndGetPrecipitationHeight(localX, localZ);
        world.lightProcessor.RecalculateSkyLightAround(x, y, z, y > chunk.GetHeight(localX, localZ) ? 15 : 0);
        world.lightProcessor.RecalculateBlockLightAround(x, y, z, 0);

        chunk.isBlockDirty = true;
        chunk.markedUpdate = true;
        // A border cell shares faces with the next chunk, so that mesh is rebuilt too. localX
        // cannot be both 0 and 15, so else-if is enough.
        if (localX == 0 && map.IsChunkExist(chunkX - 1, chunkZ))
        {
            map.GetChunk(chunkX - 1, chunkZ).markedUpdate = true;
        }
        else if (localX == 15 && map.IsChunkExist(chunkX + 1, chunkZ))
        {
            map.GetChunk(chunkX + 1, chunkZ).markedUpdate = true;
        }
        if (localZ == 0 && map.IsChunkExist(chunkX, chunkZ - 1))
        {
            map.GetChunk(chunkX, chunkZ - 1).markedUpdate = true;
        }
        else if (localZ == 15 && map.IsChunkExist(chunkX, chunkZ + 1))
        {
            map.GetChunk(chunkX, chunkZ + 1).markedUpdate = true;
        }
        // Relighting can reach other chunks. Those flagged isLightDirt are remeshed and the flag
        // is cleared.
        List<Chunk> chunkList = map.GetAllChunks();
        for (int i = 0; i < chunkList.Count; i++)
        {
            if (chunkList[i].isLightDirt)
            {
                chunkList[i].isLightDirt = false;
                chunkList[i].markedUpdate = true;
            }
        }

        // Neighbours are handled last, once air is in place and the light is settled.
        for (int i = 0; i < neighborOffsets.Length; i++)
        {
            Vector3i neighbor = new Vector3i(x, y, z) + neighborOffsets[i];
            map.SetBlockAfterDigging(neighbor.x, neighbor.y, neighbor.z, removedBlockSide[i]);
        }
    }
}
