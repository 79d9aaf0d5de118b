/*
 * Fire block that ages, burns out and spreads. Two tables indexed by block type value record how
 * much a type keeps nearby fire alive and how readily it catches fire. On each update the fire
 * checks that it may stay, ages its metadata up to 15, and goes out when nothing nearby burns.
 * Otherwise it gives each face neighbour a chance to become fire or be consumed to air.
 */
using UnityEngine;
public class BlockFire : Block
{
	private int[] abilityToCatchFire;
	private int[] chanceToEncourageFire;
	private Vector3i[] neighborsOffsetList;
	public BlockFire(BlockType type) : base(type)
	{
		this.chanceToEncourageFire = new int[Block.MAX_COUNT];
		this.abilityToCatchFire = new int[Block.MAX_COUNT];
		this.neighborsOffsetList = new Vector3i[]
		{
			new Vector3i(1, 0, 0),
			new Vector3i(-1, 0, 0),
			new Vector3i(0, 1, 0),
			new Vector3i(0, -1, 0),
			new Vector3i(0, 0, 1),
			new Vector3i(0, 0, -1)
		};
		// Type value 5 gets encourage 5 and catch 50, and type value 3 gets 30 and 60; every other
		// type stays 0 in both tables. The other constructor sets the same rates.
		this.SetBurnRate(5, 5, 50);
		this.SetBurnRate(3, 30, 60);
	}
	public BlockFire(BlockType type, DiggingType material) : base(type, material)
	{
		this.chanceToEncourageFire = new int[Block.MAX_COUNT];
		this.abilityToCatchFire = new int[Block.MAX_COUNT];
		this.neighborsOffsetList = new Vector3i[]
		{
			new Vector3i(1, 0, 0),
			new Vector3i(-1, 0, 0),
			new Vector3i(0, 1, 0),
			new Vector3i(0, -1, 0),
			new Vector3i(0, 0, 1),
			new Vector3i(0, 0, -1)
		};
		this.SetBurnRate(5, 5, 50);
		this.SetBurnRate(3, 30, 60);
	}
	public bool CanBlockCatchFire(BlockType blockType)
	{
		return this.chanceToEncourageFire[(int)blockType] > 0;
	}
	public bool CanBlockCatchFire(Map map, int x, int y, int z)
	{
		return this.chanceToEncourageFire[(int)map.GetBlockType(x, y, z)] > 0;
	}
	private bool CanNeighborBurn(World world, int x, int y, int z)
	{
		for (int i = 0; i < this.neighborsOffsetList.Length; i++)
		{
			Vector3i neighbor = new Vector3i(x, y, z) + this.neighborsOffsetList[i];
			if (this.CanBlockCatchFire(world.map, neighbor.x, neighbor.y, neighbor.z))
			{
				return true;
			}
		}
		return false;
	}
	public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
	{
		return attachBlock.CanAttachFire();
	}
	public bool CanPlaceBlockAt(World world, int x, int y, int z)
	{
		// The fire may stay if the block below is neither Air nor Fire, or if any face neighbour's
		// type has a non-zero encourage chance.
		return this.DoesBlockHaveSolidTopSurface(world.map, x, y - 1, z) || this.CanNeighborBurn(world, x, y, z);
	}
	public bool DoesBlockHaveSolidTopSurface(Map map, int x, int y, int z)
	{
		BlockType blockType = map.GetBlockType(x, y, z);
		return blockType != BlockType.Air && blockType != BlockType.Fire;
	}
	public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
	{
		meshGenerator.AddFire(chunk, blockX, blockY, blockZ, x, y, z, blockLight);
	}
	private int GetChanceOfNeighborsEncouragingFire(World world, int x, int y, int z)
	{
		int maxChance = 0;
		// Only an existing cell of type value 0 can score. The result is the highest encourage
		// chance among its existing neighbours, and 0 otherwise.
		if (world.map.IsBlockExist(x, y, z) && (byte)world.map.GetBlockType(x, y, z) == 0)
		{
			for (int i = 0; i < this.neighborsOffsetList.Length; i++)
			{
				Vector3i neighbor = new Vector3i(x, y, z) + this.neighborsOffsetList[i];
				if (world.map.IsBlockExist(neighbor.x, neighbor.y, neighbor.z))
				{
					int chance = this.chanceToEncourageFire[(int)world.map.GetBlockType(neighbor.x, neighbor.y, neighbor.z)];
					if (chance > maxChance)
					{
						maxChance = chance;
					}
				}
			}
		}
		return maxChance;
	}
	public override int GetDropItem(int metaData)
	{
		return -1;
	}
	public override bool NeedUpdate()
	{
		return true;
	}
	private void SetBurnRate(int blockType, int chanceToEncourage, int abilityToCatch)
	{
		this.chanceToEncourageFire[blockType] = chanceToEncourage;
		this.abilityToCatchFire[blockType] = abilityToCatch;
	}
	private void TryToCatchBlockOnFire(World world, int x, int y, int z, int maxRandom, int metaData)
	{
		int abilityToCatch = this.abilityToCatchFire[(int)world.map.GetBlockType(x, y, z)];
		// Integer Range excludes the upper bound. A catch value of 60 against 300 succeeds 60
		// times in 300, or 20%; against 250, used for the cells above and below, 24%.
		if (UnityEngine.Random.Range(0, maxRandom) < abilityToCatch)
		{
			// Older fire ignites less often: metadata 0 passes 5 in 10 and metadata 15 passes 5 in
			// 25. A failed roll consumes the block to Air instead.
			if (UnityEngine.Random.Range(0, metaData + 10) < 5)
			{
				// Range(0, 5) / 4 is 1 only when the roll is 4, so the new fire is one stage older
				// with a 1-in-5 chance, capped at 15.
				int fireMetaData = metaData + UnityEngine.Random.Range(0, 5) / 4;
				if (fireMetaData > 15)
				{
					fireMetaData = 15;
				}
				world.map.SetBlockType(x, y, z, BlockType.Fire);
				world.map.SetBlockMetaData(x, y, z, fireMetaData);
				world.map.MarkBlockUpdate(x, y, z);
			}
			else
			{
				world.map.SetBlockType(x, y, z, BlockType.Air);
				world.map.MarkBlockUpdate(x, y, z);
			}
		}
	}
	public override void UpdateTick(World world, Chunk chunk, int x, int y, int z)
	{
		int worldX = (chunk.chunkX << 4) + x;
		int worldY = y;
		int worldZ = (chunk.chunkZ << 4) + z;
		if (!this.CanPlaceBlockAt(world, worldX, worldY, worldZ))
		{
			chunk.SetBlockType(x, y, z, BlockType.Air);
			chunk.markedUpdate = true;
			Debug.Log("!canPlaceBlockAt");
		}
		else
		{
			int metaData = chunk.GetBlockMetaData(x, y, z);
			// Range(0, 3) / 2 is 1 only when the roll is 2, so the fire ages one stage with a
			// 1-in-3 chance. The checks below still use the value read before this write.
			if (metaData < 15 && UnityEngine.Random.Range(0, 3) / 2 == 1)
			{
				chunk.SetBlockMetaData(x, y, z, (byte)(metaData + 1));
			}
			if (!this.CanNeighborBurn(world, worldX, worldY, worldZ))
			{
				// With nothing burnable around, the fire survives while its metadata is 5 or less.
				if (metaData > 5)
				{
					chunk.SetBlockType(x, y, z, BlockType.Air);
					chunk.markedUpdate = true;
					Debug.Log("!canNeighborBurn");
				}
			}
			else if (!this.CanBlockCatchFire(world.map, worldX, worldY - 1, worldZ) && metaData == 15 && UnityEngine.Random.Range(0, 4) == 0)
			{
				// Reached only when a neighbour can burn. A fully aged fire whose block below
				// cannot burn goes out with a 1-in-4 chance per update.
				chunk.SetBlockType(x, y, z, BlockType.Air);
				chunk.markedUpdate = true;
			}
			else
			{
				this.TryToCatchBlockOnFire(world, worldX + 1, worldY, worldZ, 300, metaData);
				this.TryToCatchBlockOnFire(world, worldX - 1, worldY, worldZ, 300, metaData);
				this.TryToCatchBlockOnFire(world, worldX, worldY - 1, worldZ, 250, metaData);
				this.TryToCatchBlockOnFire(world, worldX, worldY + 1, worldZ, 250, metaData);
				this.TryToCatchBlockOnFire(world, worldX, worldY, worldZ - 1, 300, metaData);
				this.TryToCatchBlockOnFire(world, worldX, worldY, worldZ + 1, 300, metaData);
			}
		}
	}
}
