/// <summary>
/// Block type whose GetDropItem always returns −1, so breaking it drops no item.
/// </summary>
public class BlockAir : Block
{
    public BlockAir(BlockType type)
        : base(type)
	{
	}
	public BlockAir(BlockType type,DiggingType material):base(type,material)
	{
	}
    //*** 2015.11.16 get block drop item ***
    public override int GetDropItem(int metaData)
	{
		return -1;
	}
}
