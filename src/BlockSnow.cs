/// <summary>
/// A thin layer of snow lying on a solid block; it comes off when that block is dug away.
/// </summary>
public class BlockSnow : Block
{
    /// <summary>
    /// Min x, y, z then max x, y, z within the cell: a full-width layer 1/8 tall.
    /// </summary>
    private static readonly float[] snowAABBOffset = { 0f, 0f, 0f, 1f, 0.125f, 1f };

    public BlockSnow(BlockType type, DiggingType material) : base(type, material)
    {
    }

    public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
    {
        // Rests only on top of a solid block.
        return direction == BlockFromDirection.Down && attachBlock.IsSolid();
    }

    public override DiggingConvertType ConvertAfterDiggingAround(BlockFromDirection direction, int metaData)
    {
        // Only losing the block underneath removes the snow; losing a block on another side leaves
        // it.
        if (direction == BlockFromDirection.Down)
        {
            return DiggingConvertType.Air;
        }
        return DiggingConvertType.None;
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        meshGenerator.AddBox(chunk, type, x, y, z, blockLight, snowAABBOffset);
    }

    public override float[] GetAABBOffset(int metaData)
    {
        // The shared array is returned, so callers must not change it.
        return snowAABBOffset;
    }
}
