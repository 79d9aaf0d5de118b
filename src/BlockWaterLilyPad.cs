/// <summary>
/// A lily pad floating on water: a flat leaf that can only be put on water and goes when the water below does.
/// </summary>
public class BlockWaterLilyPad : Block
{
    private static readonly float[] padAABBOffset = { 0f, 0f, 0f, 1f, 0.03125f, 1f };

    public BlockWaterLilyPad(BlockType type) : base(type)
    {
    }

    public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
    {
        return direction == BlockFromDirection.Down && attachBlock.IsWater();
    }

    public override DiggingConvertType ConvertAfterDiggingAround(BlockFromDirection direction, int metaData)
    {
        if (direction == BlockFromDirection.Down)
        {
            return DiggingConvertType.Air;
        }
        return DiggingConvertType.None;
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        meshGenerator.AddBox(chunk, type, x, y, z, blockLight, padAABBOffset);
    }

    public override float[] GetAABBOffset(int metaData)
    {
        return padAABBOffset;
    }
}
