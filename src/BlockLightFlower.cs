/*
 * Makes a plant block based on BlockFlower that takes a full-block hitbox. It can only be placed
 * on top of the same five soil types as grass. It turns to air when the block below is dug.
 */
using UnityEngine;

public class BlockLightFlower : BlockFlower
{
	/// <summary>
	/// Spans the whole block, 0 to 1 on every axis, unlike the narrower boxes of other plants.
	/// </summary>
	private float[] lightFlowerAABBOffset;

	public BlockLightFlower(BlockType type) : base(type)
	{
		lightFlowerAABBOffset = new float[6]
		{
			0f,
			0f,
			0f,
			1f,
			1f,
			1f
		};
	}

	public BlockLightFlower(BlockType type, Block.DiggingType material) : base(type, material)
	{
		lightFlowerAABBOffset = new float[6]
		{
			0f,
			0f,
			0f,
			1f,
			1f,
			1f
		};
	}

	public override bool CanPlaceBlockAt(Block attachBlock, Block.BlockFromDirection direction)
	{
		// Must attach from Down onto GrassLand, Dirt or one of the corroded dirt types.
		return direction == Block.BlockFromDirection.Down && (attachBlock.type == BlockType.GrassLand || attachBlock.type == BlockType.Dirt || attachBlock.type == BlockType.CorrodedDirt || attachBlock.type == BlockType.CorrodedDirtSurface || attachBlock.type == BlockType.CorrodedDirtLight);
	}

	public override Block.DiggingConvertType ConvertAfterDiggingAround(Block.BlockFromDirection direction, int metaData)
	{
		if (direction == Block.BlockFromDirection.Down)
		{
			return Block.DiggingConvertType.Air;
		}
		return Block.DiggingConvertType.None;
	}

	public override float[] GetAABBOffset(int metaData)
	{
		return lightFlowerAABBOffset;
	}
}
