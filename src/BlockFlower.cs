/*
 * Flower block with one fixed collision box for every metadata value, drawn as crossed faces. It
 * can only be placed on GrassLand or Dirt below it, and becomes air when that block is dug.
 */
using UnityEngine;
public class BlockFlower : Block
{
	private float[] flowerAABBOffset;
	public BlockFlower(BlockType type) : base(type)
	{
		// Returned for every metadata value. The other constructor repeats these six values, so
		// edit both together.
		this.flowerAABBOffset = new float[]
		{
			0.3f,
			0,
			0.3f,
			0.7f,
			0.9f,
			0.7f
		};
	}
	public BlockFlower(BlockType type, DiggingType material) : base(type, material)
	{
		this.flowerAABBOffset = new float[]
		{
			0.3f,
			0,
			0.3f,
			0.7f,
			0.9f,
			0.7f
		};
	}
	public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
	{
		return direction == BlockFromDirection.Down && (attachBlock.type == BlockType.GrassLand || attachBlock.type == BlockType.Dirt);
	}
	public override DiggingConvertType ConvertAfterDiggingAround(BlockFromDirection direction, int metaData)
	{
		if (direction == BlockFromDirection.Down)
		{
			return DiggingConvertType.Air;
		}
		return DiggingConvertType.None;
	}
	public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
	{
		meshGenerator.AddCrossFace(chunk, this.type, blockX, blockY, blockZ, x, y, z, blockLight, 0);
	}
	public override float[] GetAABBOffset(int metaData)
	{
		return this.flowerAABBOffset;
	}
}
