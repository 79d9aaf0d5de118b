/*
 * Makes a small lamp drawn as crossed faces with a narrow hitbox. It can be placed on any block
 * that can be dug. It turns to air when the block beneath it is dug.
 */
using UnityEngine;

public class BlockLamp : Block
{
	/// <summary>
	/// A box inset 0.3 on the horizontal sides and 0.9 tall, built once per instance and returned
	/// for every metadata value.
	/// </summary>
	private float[] flowerAABBOffset;

	public BlockLamp(BlockType type) : base(type)
	{
		flowerAABBOffset = new float[6]
		{
			0.3f,
			0f,
			0.3f,
			0.7f,
			0.9f,
			0.7f
		};
	}

	public BlockLamp(BlockType type, Block.DiggingType material) : base(type, material)
	{
		flowerAABBOffset = new float[6]
		{
			0.3f,
			0f,
			0.3f,
			0.7f,
			0.9f,
			0.7f
		};
	}

	public override bool CanPlaceBlockAt(Block attachBlock, Block.BlockFromDirection direction)
	{
		// Direction is not checked, only that the attached block can be dug.
		return attachBlock.CanDigging();
	}

	public override Block.DiggingConvertType ConvertAfterDiggingAround(Block.BlockFromDirection direction, int metaData)
	{
		// Only the block below supports it; digging any other neighbour leaves it.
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
		return flowerAABBOffset;
	}
}
