/// <summary>
/// Makes an ore block whose drop item id can be given at construction; a negative id, the default
/// -1, falls back to the base block's drop.
/// </summary>
public class BlockOre : Block
{
	private int dropItemID;

	public BlockOre(BlockType type) : base(type)
	{
		dropItemID = -1;
	}

	public BlockOre(BlockType type, Block.DiggingType material) : base(type, material)
	{
		dropItemID = -1;
	}

	public BlockOre(BlockType type, Block.DiggingType material, int dropItem) : base(type, material)
	{
		dropItemID = dropItem;
	}

	public override int GetDropItem(int metaData)
	{
		if (dropItemID < 0)
		{
			return base.GetDropItem(metaData);
		}
		return dropItemID;
	}
}
