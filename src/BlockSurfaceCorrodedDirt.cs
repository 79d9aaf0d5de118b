/// <summary>
/// The top layer of the corroded land; like grassland over dirt, digging it gives the corroded dirt beneath.
/// </summary>
public class BlockSurfaceCorrodedDirt : Block
{
    public BlockSurfaceCorrodedDirt(BlockType type, DiggingType material) : base(type, material)
    {
    }

    public override int GetDropItem(int metaData)
    {
        return (int)BlockType.CorrodedDirt;
    }
}
