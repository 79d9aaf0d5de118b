using UnityEngine;

/// <summary>
/// Flowing water; its metadata is the decay it has left. Like flowing lava (BlockLavaFlow) it falls down when it
/// can, and otherwise spreads to the sides one level lower until the decay runs out.
/// </summary>
public class BlockWaterFlow : BlockWaterStill
{
    public BlockWaterFlow(BlockType type) : base(type)
    {
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        // Height follows the decay: 7 gives 0.875 and 3 gives 0.375. Decay 0 is drawn as 1
        // (0.125), so a thin layer still shows.
        float height = 0.875f * Mathf.Max(1, chunk.GetBlockMetaData(x, y, z)) / maxDecay;
        meshGenerator.AddLiquid(chunk, type, blockX, blockY, blockZ, x, y, z, blockLight, height);
    }

    /// <summary>
    /// Falling water takes any flowing water below it, whatever its decay.
    /// </summary>
    protected OccupyType IsBlockWaterCanFlowTo(Map map, Vector3i pos)
    {
        if (!map.IsBlockExist(pos.x, pos.y, pos.z))
        {
            return OccupyType.Forbid;
        }
        Block block = map.GetBlock(pos.x, pos.y, pos.z);
        if (block.type == BlockType.WaterFlow)
        {
            return OccupyType.Override;
        }
        // Still water below takes nothing, and the water does not spread to the sides either.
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

    public override void UpdateTick(World world, Chunk chunk, int x, int y, int z)
    {
        Vector3i pos = new Vector3i((chunk.chunkX << 4) + x, y, (chunk.chunkZ << 4) + z);
        int metaData = chunk.GetBlockMetaData(x, y, z);
        switch (IsBlockWaterCanFlowTo(world.map, pos + Vector3i.Down))
        {
            case OccupyType.Override:
                // Only water below with less than full decay is rewritten. A full column is left
                // alone and does not mark the chunk every tick.
                if (chunk.GetBlockMetaData(x, y - 1, z) < maxDecay)
                {
                    chunk.SetBlockType(x, y - 1, z, BlockType.WaterFlow);
                    chunk.SetBlockMetaData(x, y - 1, z, maxDecay);
                    chunk.markedUpdate = true;
                }
                break;
            case OccupyType.Stone:
                chunk.SetBlockType(x, y - 1, z, BlockType.Stone);
                chunk.markedUpdate = true;
                break;
            case OccupyType.Forbid:
                // The sides get one level less, so decay 1 stops spreading and decay 2 gives sides
                // of 1.
                if (metaData >= 2)
                {
                    SpreadToSides(world, pos, metaData - 1);
                }
                break;
        }
    }
}
