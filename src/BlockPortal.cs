/// <summary>
/// Makes a portal block that gives an amethyst ore extra drop and tells the portal controller it
/// was destroyed, but only when its metadata is nonzero.
/// </summary>
public class BlockPortal : Block
{
	public BlockPortal(BlockType type) : base(type)
	{
	}

	public BlockPortal(BlockType type, Block.DiggingType material) : base(type, material)
	{
	}

	public override int GetExtraDropItem(int metaData)
	{
		if (metaData == 0)
		{
			return -1;
		}
		return Item.amethystOre.id;
	}

	public override void OnBlockDestroy(World world, int worldX, int worldY, int worldZ)
	{
		if (world.map.GetBlockMetaData(worldX, worldY, worldZ) > 0)
		{
			world.portalController.Destroy(new Vector3i(worldX, worldY, worldZ), type);
		}
	}
}
