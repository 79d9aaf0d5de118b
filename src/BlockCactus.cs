/// <summary>
/// Block that can be placed only on top of Sand or another block of its own type, so it can stack,
/// and that turns to air when the block beneath it is dug.
/// </summary>
public class BlockCactus : Block
{
    public BlockCactus(BlockType type)
        : base(type)
	{
	}
	public BlockCactus(BlockType type,DiggingType material):base(type,material)
	{
	}
    //*** 2015.11.16 fix bug : 仙人掌只能种在沙地 ***
    public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
    {
        return direction == BlockFromDirection.Down && (attachBlock.type == BlockType.Sand || attachBlock.type == type);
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
