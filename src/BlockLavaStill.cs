/*
 * Makes a still lava source and holds the shared rules for how lava fills a cell. Each tick it
 * fills the cell below with full-strength flowing lava, turns water below to stone, or, when the
 * way down is blocked, spreads sideways at maxDecay - 1. BlockLavaFlow reuses the enum and the
 * occupy check.
 */
using UnityEngine;

public class BlockLavaStill : Block
{
	/// <summary>
	/// None means lava is already there and nothing to do, Forbid means blocked, Override means
	/// write flowing lava, Stone means water that hardens.
	/// </summary>
	protected enum OccupyType
	{
		None,
		Forbid,
		Override,
		Stone
	}

	/// <summary>
	/// The strongest level; new still lava gets it in OnBlockAdd, and each sideways step lowers the
	/// level by one.
	/// </summary>
	public int maxDecay;

	public BlockLavaStill(BlockType type) : base(type)
	{
		maxDecay = 5;
	}

	public BlockLavaStill(BlockType type, DiggingType material) : base(type, material)
	{
		maxDecay = 5;
	}

	public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
	{
		meshGenerator.AddLavaStill(chunk, blockX, blockY, blockZ, x, y, z, blockLight);
	}

	public override int GetDropItem(int metaData)
	{
		return -1;
	}

	protected OccupyType IsBlockLavaCanOccupy(Map map, Vector3i pos, int metaData)
	{
		// A position with no block, such as one outside loaded chunks, is blocked.
		if (!map.IsBlockExist(pos.x, pos.y, pos.z))
		{
			return OccupyType.Forbid;
		}
		Block block = map.GetBlock(pos.x, pos.y, pos.z);
		if (block.type == BlockType.LavaFlow)
		{
			// Existing flowing lava is replaced only by a strictly higher level; an equal level is
			// blocked.
			if (map.GetBlockMetaData(pos.x, pos.y, pos.z) < metaData)
			{
				return OccupyType.Override;
			}
			return OccupyType.Forbid;
		}
		if (block.IsSolid())
		{
			return OccupyType.Forbid;
		}
		if (block.type == BlockType.LavaStill)
		{
			return OccupyType.None;
		}
		// Any other non-solid, non-water block, such as air, can be replaced.
		if (block.type != BlockType.WaterFlow && block.type != BlockType.WaterStill && block.type != BlockType.Water)
		{
			return OccupyType.Override;
		}
		return OccupyType.Stone;
	}

	public override bool NeedUpdate()
	{
		return true;
	}

	public override void OnBlockAdd(World world, int worldX, int worldY, int worldZ)
	{
		world.map.SetBlockMetaData(worldX, worldY, worldZ, maxDecay);
	}

	public override void UpdateTick(World world, Chunk chunk, int x, int y, int z)
	{
		Vector3i pos = new Vector3i((chunk.chunkX << 4) + x, y, (chunk.chunkZ << 4) + z);
		// The cell below is local y - 1 in the same chunk, since chunk coordinates cover only x
		// and z.
		OccupyType occupyType = IsBlockLavaCanOccupy(world.map, pos + Vector3i.Down, maxDecay);
		switch (occupyType)
		{
		case OccupyType.Override:
			chunk.SetBlockType(x, y - 1, z, BlockType.LavaFlow);
			chunk.SetBlockMetaData(x, y - 1, z, maxDecay);
			chunk.markedUpdate = true;
			break;
		case OccupyType.Stone:
			chunk.SetBlockType(x, y - 1, z, BlockType.Stone);
			chunk.markedUpdate = true;
			break;
		case OccupyType.Forbid:
		{
			// Reached only when the cell below is blocked; if it is already lava (None), the
			// source does not spread sideways.
			for (int i = 0; i < directions.Length; i++)
			{
				Vector3i side = pos + directions[i];
				switch (IsBlockLavaCanOccupy(world.map, side, maxDecay - 1))
				{
				case OccupyType.Stone:
					world.map.SetBlockType(side.x, side.y, side.z, BlockType.Stone);
					world.map.GetChunk(side.x >> 4, side.z >> 4).markedUpdate = true;
					break;
				case OccupyType.Override:
					world.map.SetBlockType(side.x, side.y, side.z, BlockType.LavaFlow);
					world.map.SetBlockMetaData(side.x, side.y, side.z, maxDecay - 1);
					world.map.GetChunk(side.x >> 4, side.z >> 4).markedUpdate = true;
					break;
				}
			}
			break;
		}
		}
	}
}
