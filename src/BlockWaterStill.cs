/// <summary>
/// A water source. Like lava (BlockLavaStill) it flows every tick: down into the cell below if it can, otherwise
/// to the four sides as flowing water (BlockWaterFlow) one decay level lower. Water that reaches lava turns that
/// lava into stone.
/// </summary>
public class BlockWaterStill : Block
{
    /// <summary>
    /// Only Forbid below lets water spread to the sides; None below stops it altogether.
    /// </summary>
    protected enum OccupyType
    {
        None,
        Forbid,
        Override,
        Stone
    }

    public int maxDecay;

    public BlockWaterStill(BlockType type) : base(type)
    {
        maxDecay = 7;
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        meshGenerator.AddLiquid(chunk, type, blockX, blockY, blockZ, x, y, z, blockLight, 0.875f);
    }

    public override int GetDropItem(int metaData)
    {
        return -1;
    }

    /// <summary>
    /// What water of the given decay does to the cell: nothing (it is water already), cannot go there, takes it,
    /// or turns the lava there into stone. Blocks that cannot be replaced stop it.
    /// </summary>
    protected OccupyType IsBlockWaterCanOccupy(Map map, Vector3i pos, int metaData)
    {
        if (!map.IsBlockExist(pos.x, pos.y, pos.z))
        {
            return OccupyType.Forbid;
        }
        Block block = map.GetBlock(pos.x, pos.y, pos.z);
        if (block.type == BlockType.WaterFlow)
        {
            // Only strictly weaker flowing water is overridden. Water of equal decay is left as it
            // is, so it is not rewritten tick after tick.
            if (map.GetBlockMetaData(pos.x, pos.y, pos.z) < metaData)
            {
                return OccupyType.Override;
            }
            return OccupyType.None;
        }
        if (block.IsWater())
        {
            return OccupyType.None;
        }
        if (block.IsLava())
        {
            return OccupyType.Stone;
        }
        if (!block.IsReplaceable())
        {
            return OccupyType.Forbid;
        }
        return OccupyType.Override;
    }

    public override bool NeedUpdate()
    {
        return true;
    }

    public override void OnBlockAdd(World world, int worldX, int worldY, int worldZ)
    {
        // Newly placed water of either kind starts at full decay.
        world.map.SetBlockMetaData(worldX, worldY, worldZ, maxDecay);
    }

    public override void UpdateTick(World world, Chunk chunk, int x, int y, int z)
    {
        Vector3i pos = new Vector3i((chunk.chunkX << 4) + x, y, (chunk.chunkZ << 4) + z);
        // This is measured against full decay, so any flowing water below that is not full is
        // filled up to 7 as the water falls.
        switch (IsBlockWaterCanOccupy(world.map, pos + Vector3i.Down, maxDecay))
        {
            case OccupyType.Override:
                chunk.SetBlockType(x, y - 1, z, BlockType.WaterFlow);
                chunk.SetBlockMetaData(x, y - 1, z, maxDecay);
                chunk.markedUpdate = true;
                break;
            case OccupyType.Stone:
                chunk.SetBlockType(x, y - 1, z, BlockType.Stone);
                chunk.markedUpdate = true;
                break;
            case OccupyType.Forbid:
                // Sides start one level under the source at 6, and flowing water passes on one
                // less each time, down to 1.
                SpreadToSides(world, pos, maxDecay - 1);
                break;
        }
    }

    /// <summary>
    /// Lets water of the given decay into the four cells beside the position.
    /// </summary>
    protected void SpreadToSides(World world, Vector3i pos, int metaData)
    {
        for (int i = 0; i < directions.Length; i++)
        {
            Vector3i side = pos + directions[i];
            // None and Forbid leave the side as it is.
            switch (IsBlockWaterCanOccupy(world.map, side, metaData))
            {
                case OccupyType.Stone:
                    world.map.SetBlockType(side.x, side.y, side.z, BlockType.Stone);
                    // The side may lie in a neighbouring chunk, so it is set through the map and
                    // that chunk is the one marked.
                    world.map.GetChunk(side.x >> 4, side.z >> 4).markedUpdate = true;
                    break;
                case OccupyType.Override:
                    world.map.SetBlockType(side.x, side.y, side.z, BlockType.WaterFlow);
                    world.map.SetBlockMetaData(side.x, side.y, side.z, metaData);
                    world.map.GetChunk(side.x >> 4, side.z >> 4).markedUpdate = true;
                    break;
            }
        }
    }
}
