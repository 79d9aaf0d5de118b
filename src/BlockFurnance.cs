/*
 * Makes a furnace block drive a timed item converter kept in the world's converter controller,
 * keyed by block position. Placing the block registers a converter and breaking it unregisters it,
 * except in the boss stage. Breaking also drops the finished outputs, the unused inputs and any
 * stored energy. Hitting it opens the furnace interface. Each tick advances the converter, and
 * when processing starts or ends the block light around it and the nearby chunk meshes are
 * refreshed.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlockFurnance : Block
{
	/// <summary>
	/// Passed to the furnace interface on hit, so one class serves both variants; the shorter
	/// constructors leave it false.
	/// </summary>
	private bool isOven;

	public BlockFurnance(BlockType type) : base(type)
	{
		isOven = false;
	}

	public BlockFurnance(BlockType type, Block.DiggingType material) : base(type, material)
	{
		isOven = false;
	}

	public BlockFurnance(BlockType type, Block.DiggingType material, bool isOven) : base(type, material)
	{
		this.isOven = isOven;
	}

	/// <summary>
	/// Always true, so UpdateTick runs and the converter can advance.
	/// </summary>
	public override bool NeedUpdate()
	{
		return true;
	}

	public override void OnBlockAdd(World world, int worldX, int worldY, int worldZ)
	{
		// No converter is registered in the boss stage, so the other methods find none there and
		// return early or do nothing.
		if (!world.isInBossStage)
		{
			world.itemConverterCtrl.Register(new Vector3i(worldX, worldY, worldZ));
		}
	}

	public override void OnBlockDestroy(World world, int worldX, int worldY, int worldZ)
	{
		if (!world.isInBossStage)
		{
			// A null result means no converter is registered here, so nothing drops but Unregister
			// still runs.
			ItemTimedConverter itemConverterByPos = world.itemConverterCtrl.GetItemConverterByPos(new Vector3i(worldX, worldY, worldZ));
			if (itemConverterByPos != null)
			{
				List<CompoundBundle> currentCompounds = itemConverterByPos.GetCurrentCompounds();
				for (int i = 0; i < currentCompounds.Count; i++)
				{
					CompoundBundle compoundBundle = currentCompounds[i];
					if (compoundBundle.finished > 0)
					{
						// Output already produced drops as itemTo times finished.
						MonoInstance<FallObjectController>.instance.CreateFallObject(PhysicsHelper.GetBlockAABB(worldX, worldY, worldZ), compoundBundle.compound.itemTo, compoundBundle.finished);
					}
					for (int j = 0; j < compoundBundle.compound.itemFromList.Length; j++)
					{
						// Inputs for units not yet processed are returned: for each input, its
						// per-unit need times (count - finished). With count 5, finished 2 and a
						// need of 3, this drops 2 outputs and 9 of that input.
						MonoInstance<FallObjectController>.instance.CreateFallObject(PhysicsHelper.GetBlockAABB(worldX, worldY, worldZ), compoundBundle.compound.itemFromList[j], compoundBundle.compound.itemNeedCountList[j] * (compoundBundle.count - compoundBundle.finished));
					}
				}
				if (itemConverterByPos.energyCount > 0)
				{
					MonoInstance<FallObjectController>.instance.CreateFallObject(PhysicsHelper.GetBlockAABB(worldX, worldY, worldZ), itemConverterByPos.energyItemId, itemConverterByPos.energyCount);
				}
			}
			// Runs after the drops because they read the converter that this removes.
			world.itemConverterCtrl.Unregister(new Vector3i(worldX, worldY, worldZ));
		}
	}

	public override bool OnHit(AABB hitAABB)
	{
		// The interface opens unless both the tutorial is active and it forbids the furnace; the
		// hit is reported as handled either way.
		if (!MonoInstance<World>.instance.isTutorial || !MonoInstance<TutorialManager>.instance.forbidFurnance)
		{
			MonoInstance<AudioManager>.instance.PlayBlockInterface();
			MonoInstance<GameSceneController>.instance.ShowFurnanceInterface(hitAABB, isOven);
		}
		return true;
	}

	public override void UpdateTick(World world, Chunk chunk, int x, int y, int z)
	{
		// A single tick is the default step for the converter.
		UpdateTick(world, chunk, x, y, z, 1);
	}

	public override void UpdateTick(World world, Chunk chunk, int x, int y, int z, int passedTicks)
	{
		// Chunks are 16 wide, so the world position is the chunk index shifted left by 4 plus the
		// local offset: chunkX 2 and x 3 give 35.
		int worldX = (chunk.chunkX << 4) + x;
		int worldZ = (chunk.chunkZ << 4) + z;
		Vector3i pos = new Vector3i(worldX, y, worldZ);
		ItemTimedConverter itemConverterByPos = MonoInstance<World>.instance.itemConverterCtrl.GetItemConverterByPos(pos);
		if (itemConverterByPos == null)
		{
			return;
		}
		// Only the Start and End transitions need work; on any other result nothing changes.
		switch (itemConverterByPos.UpdateTick(passedTicks))
		{
		case ItemTimedConverter.ConverterProcessingType.Start:
		{
			// Start relights the area around the block with value 15, so the lit furnace gives off
			// light.
			world.lightProcessor.RecalculateBlockLightAround(worldX, y, worldZ, 15);
			chunk.markedUpdate = true;
			// Neighbouring chunks whose light is dirty are also rebuilt, since the new light can
			// cross into them; a neighbour that throws is skipped and the loop goes on.
			for (int k = 0; k < Vector2i.AllDirections.Length; k++)
			{
				try
				{
					int neighborChunkX = chunk.chunkX + Vector2i.AllDirections[k].x;
					int neighborChunkZ = chunk.chunkZ + Vector2i.AllDirections[k].z;
					if (world.map.IsChunkExist(neighborChunkX, neighborChunkZ))
					{
						Chunk neighborChunk = world.map.GetChunk(neighborChunkX, neighborChunkZ);
						if (neighborChunk.isLightDirt)
						{
							neighborChunk.markedUpdate = true;
						}
					}
				}
				catch
				{
				}
			}
			break;
		}
		case ItemTimedConverter.ConverterProcessingType.End:
		{
			// End relights with 0 so the glow goes away, then refreshes the same set of chunks as
			// Start.
			world.lightProcessor.RecalculateBlockLightAround(worldX, y, worldZ, 0);
			chunk.markedUpdate = true;
			for (int l = 0; l < Vector2i.AllDirections.Length; l++)
			{
				try
				{
					int neighborChunkX = chunk.chunkX + Vector2i.AllDirections[l].x;
					int neighborChunkZ = chunk.chunkZ + Vector2i.AllDirections[l].z;
					if (world.map.IsChunkExist(neighborChunkX, neighborChunkZ))
					{
						Chunk neighborChunk = world.map.GetChunk(neighborChunkX, neighborChunkZ);
						if (neighborChunk.isLightDirt)
						{
							neighborChunk.markedUpdate = true;
						}
					}
				}
				catch
				{
				}
			}
			break;
		}
		}
	}
}
