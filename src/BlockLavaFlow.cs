/*
 * Makes flowing lava that extends still lava: it drops straight down when it can and otherwise
 * spreads to the sides with one less metadata level each step. It turns water it reaches into
 * stone and reports a flow direction from its neighbours' levels. Metadata holds the level;
 * maxDecay (5) is the strongest.
 */
using UnityEngine;

public class BlockLavaFlow : BlockLavaStill
{
	public BlockLavaFlow(BlockType type) : base(type)
	{
	}

	public BlockLavaFlow(BlockType type, Block.DiggingType material) : base(type, material)
	{
	}

	public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
	{
		meshGenerator.AddLavaFlow(chunk, blockX, blockY, blockZ, x, y, z, blockLight);
	}

	public override int GetDropItem(int metaData)
	{
		return -1;
	}

	/// <summary>
	/// If lava sits directly above, the flow points straight down. Otherwise each of the four
	/// horizontal lava neighbours adds its offset times (its metadata - own metadata). With own
	/// level 3, an east neighbour at 4 adds (1,0,0) and a west neighbour at 2 adds
	/// (-1)*(-1)=(1,0,0). The sum (2,0,0) normalises to (1,0,0).
	/// </summary>
	public Vector3 GetFlowDirection(Map map, int worldX, int worldY, int worldZ)
	{
		Vector3 flowDirection = Vector3.zero;
		int blockMetaData = map.GetBlockMetaData(worldX, worldY, worldZ);
		if (map.IsBlockExist(worldX, worldY + 1, worldZ))
		{
			switch (map.GetBlockType(worldX, worldY + 1, worldZ))
			{
			case BlockType.LavaStill:
			case BlockType.LavaFlow:
				return new Vector3(0f, -1f, 0f);
			}
		}
		for (int i = 0; i < 4; i++)
		{
			// Reset each pass, so neighborX++ and neighborZ++ mean +1 from this block.
			int neighborX = worldX;
			int neighborZ = worldZ;
			switch (i)
			{
			case 0:
				neighborX = worldX - 1;
				break;
			case 1:
				neighborZ = worldZ - 1;
				break;
			case 2:
				neighborX++;
				break;
			case 3:
				neighborZ++;
				break;
			}
			if (!map.IsBlockExist(neighborX, worldY, neighborZ))
			{
				continue;
			}
			switch (map.GetBlockType(neighborX, worldY, neighborZ))
			{
			case BlockType.LavaStill:
			case BlockType.LavaFlow:
			{
				int neighborMetaData = map.GetBlockMetaData(neighborX, worldY, neighborZ);
				int decayDifference = 0;
				decayDifference = neighborMetaData - blockMetaData;
				flowDirection += new Vector3((neighborX - worldX) * decayDifference, 0f, (neighborZ - worldZ) * decayDifference);
				break;
			}
			}
		}
		// Equal levels all round leave a zero vector, which Unity's Normalize keeps at zero.
		flowDirection.Normalize();
		return flowDirection;
	}

	/// <summary>
	/// The same rules as IsBlockLavaCanOccupy except that existing LavaFlow gets no level
	/// comparison, so the caller checks the level below itself.
	/// </summary>
	protected OccupyType IsBlockLavaCanFlowTo(Map map, Vector3i pos)
	{
		if (!map.IsBlockExist(pos.x, pos.y, pos.z))
		{
			return OccupyType.Forbid;
		}
		Block block = map.GetBlock(pos.x, pos.y, pos.z);
		if (block.IsSolid())
		{
			return OccupyType.Forbid;
		}
		if (block.type == BlockType.LavaStill)
		{
			return OccupyType.None;
		}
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

	public override void UpdateTick(World world, Chunk chunk, int x, int y, int z)
	{
		Vector3i pos = new Vector3i((chunk.chunkX << 4) + x, y, (chunk.chunkZ << 4) + z);
		int blockMetaData = chunk.GetBlockMetaData(x, y, z);
		OccupyType occupyType = IsBlockLavaCanFlowTo(world.map, pos + Vector3i.Down);
		switch (occupyType)
		{
		case OccupyType.Override:
			// A cell below already at maxDecay is not rewritten; falling lava is reset to full
			// strength.
			if (chunk.GetBlockMetaData(x, y - 1, z) < maxDecay)
			{
				chunk.SetBlockType(x, y - 1, z, BlockType.LavaFlow);
				chunk.SetBlockMetaData(x, y - 1, z, maxDecay);
				chunk.markedUpdate = true;
			}
			break;
		case OccupyType.Stone:
			// Water below becomes stone, and the lava itself does not move further down.
			chunk.SetBlockType(x, y - 1, z, BlockType.Stone);
			chunk.markedUpdate = true;
			break;
		case OccupyType.Forbid:
			// Sideways spread happens only when the way down is blocked, and only at level 2 or
			// more, so a spread chain from still lava goes 4, 3, 2, 1 and stops.
			if (blockMetaData >= 2)
			{
				for (int i = 0; i < directions.Length; i++)
				{
					Vector3i side = pos + directions[i];
					// A side cell that is already LavaFlow is taken over only if its level is
					// below blockMetaData - 1, so weaker flow never overwrites stronger flow.
					switch (IsBlockLavaCanOccupy(world.map, side, blockMetaData - 1))
					{
					case OccupyType.Stone:
						world.map.SetBlockType(side.x, side.y, side.z, BlockType.Stone);
						// Side cells may lie in another chunk, so they are written through the
						// map, and that chunk is found by shifting by 4; x = -1 gives chunk -1.
						world.map.GetChunk(side.x >> 4, side.z >> 4).markedUpdate = true;
						break;
					case OccupyType.Override:
						world.map.SetBlockType(side.x, side.y, side.z, BlockType.LavaFlow);
						world.map.SetBlockMetaData(side.x, side.y, side.z, blockMetaData - 1);
						world.map.GetChunk(side.x >> 4, side.z >> 4).markedUpdate = true;
						break;
					}
				}
			}
			break;
		}
	}
}
