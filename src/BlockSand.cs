/// <summary>
/// Sand: it needs something under it, and comes off when the block below is dug away.
/// </summary>
public class BlockSand : Block
{
    public BlockSand(BlockType type, DiggingType material) : base(type, material)
    {
    }

    public override DiggingConvertType ConvertAfterDiggingAround(BlockFromDirection direction, int metaData)
    {
        if (direction == BlockFromDirection.Down)
        {
            return DiggingConvertType.Air;
        }
        return DiggingConvertType.None;
    }
}
