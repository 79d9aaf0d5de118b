/// <summary>
/// Farmland on the random-update list that keeps a wet flag in its metadata. The flag is 1 while
/// water lies in the 7×7 square at its own height and 0 otherwise. Once dry, the block reverts to
/// Dirt on a later tick unless Wheat or Sugarbeet is on top.
/// </summary>
public class BlockFarmLand : Block
{
	public BlockFarmLand(BlockType type) : base(type)
	{
	}
	public BlockFarmLand(BlockType type, DiggingType material) : base(type, material)
	{
	}
	public override int GetDropItem(int metaData)
	{
		return 1;
	}
	public override bool NeedRandomUpdate()
	{
		return true;
	}
	public override void UpdateTick(World world, Chunk chunk, int x, int y, int z)
	{
		int worldX = (chunk.chunkX << 4) + x;
		int worldY = y;
		int worldZ = (chunk.chunkZ << 4) + z;
		int blockMetaData = chunk.GetBlockMetaData(x, y, z);
		bool changed = false;
		// Offsets -3..3 on x and z cover 49 cells. The first water found sets metadata 1 and
		// leaves both loops.
		for (int i = -3; i <= 3; i++)
		{
			for (int j = -3; j <= 3; j++)
			{
				int nearX = worldX + i;
				int nearZ = worldZ + j;
				if (world.map.IsBlockExist(nearX, y, nearZ) && world.map.GetBlock(nearX, worldY, nearZ).IsWater())
				{
					world.map.SetBlockMetaData(worldX, worldY, worldZ, 1);
					changed = true;
					break;
				}
			}
			if (changed)
			{
				break;
			}
		}
		// Drying takes two ticks: a tick first moves 1 to 0, and only a later tick that sees 0
		// turns the block into Dirt.
		if (!changed && blockMetaData == 1)
		{
			changed = true;
			chunk.SetBlockMetaData(x, y, z, 0);
		}
		else if (!changed && blockMetaData == 0 && y < 127)
		{
			BlockType blockType = chunk.GetBlockType(x, y + 1, z);
			if (blockType != BlockType.Wheat && blockType != BlockType.Sugarbeet)
			{
				changed = true;
				chunk.SetBlockType(x, y, z, BlockType.Dirt);
			}
		}
		if (changed)
		{
			chunk.markedUpdate = true;
		}
	}
}
