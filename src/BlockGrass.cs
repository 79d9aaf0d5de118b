/*
 * Makes a grass plant that can only be placed on top of one of five soil types. It is drawn as
 * crossed faces tinted by the biome grass colour. It vanishes when the block under it is dug. It
 * sometimes drops an item.
 */
using UnityEngine;

public class BlockGrass : Block
{
	/// <summary>
	/// Used both as the side inset of the hitbox and as the drop chance.
	/// </summary>
	private const float dropRatio = 0.1f;

	/// <summary>
	/// Six values between 0 and 1; the first three are each below the last three, giving a box
	/// narrower and shorter than a full block.
	/// </summary>
	private float[] grassAABBOffset;

	public BlockGrass(BlockType type) : base(type)
	{
		grassAABBOffset = new float[6]
		{
			dropRatio,
			0f,
			dropRatio,
			0.9f,
			0.8f,
			0.9f
		};
	}

	public BlockGrass(BlockType type, Block.DiggingType material) : base(type, material)
	{
		grassAABBOffset = new float[6]
		{
			dropRatio,
			0f,
			dropRatio,
			0.9f,
			0.8f,
			0.9f
		};
	}

	public override bool CanPlaceBlockAt(Block attachBlock, Block.BlockFromDirection direction)
	{
		// Direction must be Down, so grass only sits on top of GrassLand, Dirt or one of the three
		// corroded dirt types.
		return direction == Block.BlockFromDirection.Down && (attachBlock.type == BlockType.GrassLand || attachBlock.type == BlockType.Dirt || attachBlock.type == BlockType.CorrodedDirt || attachBlock.type == BlockType.CorrodedDirtLight || attachBlock.type == BlockType.CorrodedDirtSurface);
	}

	public override UnityEngine.Color ColorMultiplier(Biome biome, BlockType type)
	{
		// Takes the biome directly so callers need no map lookup, which the obsolete overload
		// below still does.
		return biome.GetGrassColor();
	}

	[System.Obsolete("To avoid data race, directly get color from biome")]
	public override UnityEngine.Color ColorMultiplier(Map map, int worldX, int worldY, int worldZ)
	{
		return Biome.biomeList[map.GetBiomeAt(worldX, worldZ)].GetGrassColor();
	}

	public override Block.DiggingConvertType ConvertAfterDiggingAround(Block.BlockFromDirection direction, int metaData)
	{
		// Digging the supporting block below turns grass to air; other neighbours leave it alone.
		if (direction == Block.BlockFromDirection.Down)
		{
			return Block.DiggingConvertType.Air;
		}
		return Block.DiggingConvertType.None;
	}

	public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
	{
		meshGenerator.AddCrossFace(chunk, type, blockX, blockY, blockZ, x, y, z, blockLight, 0);
	}

	public override float[] GetAABBOffset(int metaData)
	{
		return grassAABBOffset;
	}

	public override int GetDropItem(int metaData)
	{
		// Drops with a 10% chance per break, or always when the tutorial forces full drops;
		// otherwise it returns -1, the same value BlockOre treats as unset.
		if (MathHelper.IsProbabilityTrue(dropRatio) || (MonoInstance<World>.instance.isTutorial && MonoInstance<TutorialManager>.instance.fullDropProbability))
		{
			return 12;
		}
		return -1;
	}
}
