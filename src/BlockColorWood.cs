/*
 * Tints this block with the colour that the biome's GetWoodColor returns for the block's type.
 */
using UnityEngine;
public class BlockColorWood : Block
{
	public BlockColorWood(BlockType type) : base(type)
	{
	}
	public BlockColorWood(BlockType type, DiggingType material) : base(type, material)
	{
	}
	public override Color ColorMultiplier(Biome biome, BlockType type)
	{
		return biome.GetWoodColor(type);
	}
}
