/// <summary>
/// Random-update dirt block that becomes GrassLand when the cell above has type value 0 and an
/// existing neighbour in Block.directions is GrassLand. The first match ends the search.
/// </summary>
public class BlockDirt : Block
{
	public BlockDirt(BlockType type) : base(type)
	{
	}
	public BlockDirt(BlockType type, DiggingType material) : base(type, material)
	{
	}
	public override bool NeedRandomUpdate()
	{
		return true;
	}
	public override void UpdateTick(World world, Chunk chunk, int x, int y, int z)
	{
		// Converts local to world coordinates: chunk 2 with x 3 gives 35. Neighbours are then
		// looked up through the map in world coordinates.
		int worldX = (chunk.chunkX << 4) + x;
		int worldY = y;
		int worldZ = (chunk.chunkZ << 4) + z;
		if (y < 127 && (byte)chunk.GetBlockType(x, y + 1, z) == 0)
		{
			Vector3i pos = new Vector3i(worldX, worldY, worldZ);
			for (int i = 0; i < Block.directions.Length; i++)
			{
				Vector3i neighbor = pos + Block.directions[i];
				if (world.map.IsBlockExist(neighbor.x, neighbor.y, neighbor.z))
				{
					if (world.map.GetBlockType(neighbor.x, neighbor.y, neighbor.z) == BlockType.GrassLand)
					{
						chunk.SetBlockType(x, y, z, BlockType.GrassLand);
						chunk.markedUpdate = true;
						break;
					}
				}
			}
		}
	}
}
