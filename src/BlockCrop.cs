/*
 * Crop block whose metadata is a growth stage. OnBlockAdd resets the stage to 0, and the update
 * ticks raise it, capped at maxMetaData. Each step has a one-in-growthProbability chance, or
 * one-in-growthWetProbability when the block below has non-zero metadata. The crop can only be
 * placed on top of FarmLand, and it turns to air when the block below is dug.
 */
using UnityEngine;
public class BlockCrop : Block
{
	private int growthProbability;
	private int growthWetProbability;
	protected int maxMetaData;
	public BlockCrop(BlockType type, int maxMetaData, int growthProbability, int growthWetProbability) : base(type)
	{
		this.maxMetaData = maxMetaData;
		this.growthProbability = growthProbability;
		this.growthWetProbability = growthWetProbability;
	}
	public BlockCrop(BlockType type, DiggingType material, int maxMetaData, int growthProbability, int growthWetProbability) : base(type, material)
	{
		this.maxMetaData = maxMetaData;
		this.growthProbability = growthProbability;
		this.growthWetProbability = growthWetProbability;
	}
	public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
	{
		return direction == BlockFromDirection.Down && attachBlock.type == BlockType.FarmLand;
	}
	public override DiggingConvertType ConvertAfterDiggingAround(BlockFromDirection direction, int metaData)
	{
		if (direction == BlockFromDirection.Down)
		{
			return DiggingConvertType.Air;
		}
		return DiggingConvertType.None;
	}
	public override bool NeedUpdate()
	{
		return true;
	}
	public override void OnBlockAdd(World world, int worldX, int worldY, int worldZ)
	{
		world.map.SetBlockMetaData(worldX, worldY, worldZ, 0);
	}
	public override void UpdateTick(World world, Chunk chunk, int x, int y, int z)
	{
		// This guard keeps y - 1 a valid index for the look at the block below.
		if (y >= 1)
		{
			int metaData = chunk.GetBlockMetaData(x, y, z);
			if (metaData < this.maxMetaData)
			{
				// Example: with growthProbability 20 and growthWetProbability 10, a crop above
				// metadata 1 grows on 1 tick in 10, and above metadata 0 on 1 tick in 20.
				int probability = (chunk.GetBlockMetaData(x, y - 1, z) != 0) ? this.growthWetProbability : this.growthProbability;
				if (world.worldRandom.Next(probability) == 0)
				{
					metaData = Mathf.Min(this.maxMetaData, metaData + 1);
					chunk.SetBlockMetaData(x, y, z, (byte)metaData);
					chunk.markedUpdate = true;
				}
			}
		}
	}
	public override void UpdateTick(World world, Chunk chunk, int x, int y, int z, int passedTicks)
	{
		if (y >= 1)
		{
			int metaData = chunk.GetBlockMetaData(x, y, z);
			if (metaData < this.maxMetaData)
			{
				int probability = (chunk.GetBlockMetaData(x, y - 1, z) != 0) ? this.growthWetProbability : this.growthProbability;
				// Catch-up path: 23 passed ticks at probability 5 give 4 stages at once. When
				// fewer ticks than the probability have passed, it falls back to a single random
				// roll.
				int growth = passedTicks / probability;
				if (growth == 0)
				{
					if (world.worldRandom.Next(probability) == 0)
					{
						growth = 1;
					}
				}
				if (growth != 0)
				{
					// The clamp keeps the stage at most maxMetaData, so the byte cast below cannot
					// wrap as long as maxMetaData fits in a byte.
					metaData = Mathf.Min(this.maxMetaData, metaData + growth);
					chunk.SetBlockMetaData(x, y, z, (byte)metaData);
					chunk.markedUpdate = true;
				}
			}
		}
	}
}
