/// <summary>
/// The water of seas and rivers that the terrain is made with. It lies still; when a block next to or under it
/// is dug away it turns into a water source (BlockWaterStill) that flows into the gap.
/// </summary>
public class BlockWater : Block
{
    public BlockWater(BlockType type) : base(type)
    {
    }

    public override DiggingConvertType ConvertAfterDiggingAround(BlockFromDirection direction, int metaData)
    {
        if (direction == BlockFromDirection.Up)
        {
            return DiggingConvertType.None;
        }
        return DiggingConvertType.WaterStill;
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        meshGenerator.AddLiquid(chunk, type, blockX, blockY, blockZ, x, y, z, blockLight, 0.875f);
    }

    public override int GetDropItem(int metaData)
    {
        return -1;
    }
}
