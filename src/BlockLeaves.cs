/*
 * Makes a leaf block tinted by the biome leaves colour that can give an extra drop when broken:
 * item 34 at 5%, or else an orange at 2%.
 */
using UnityEngine;

public class BlockLeaves : Block
{
	private const float orangeDropRatio = 0.02f;

	private const float saplingDropRatio = 0.05f;

	public BlockLeaves(BlockType type) : base(type)
	{
	}

	public BlockLeaves(BlockType type, Block.DiggingType material) : base(type, material)
	{
	}

	public override UnityEngine.Color ColorMultiplier(Biome biome, BlockType type)
	{
		return biome.GetLeavesColor();
	}

	[System.Obsolete("To avoid data race, directly get color from biome")]
	public override UnityEngine.Color ColorMultiplier(Map map, int worldX, int worldY, int worldZ)
	{
		return Biome.biomeList[map.GetBiomeAt(worldX, worldZ)].GetLeavesColor();
	}

	public override int GetExtraDropItem(int metaData)
	{
		// Checked first, so the orange roll happens only when this one fails; the orange chance is
		// about 0.95 × 0.02 = 1.9%.
		if (MathHelper.IsProbabilityTrue(saplingDropRatio))
		{
			return 34;
		}
		if (MathHelper.IsProbabilityTrue(orangeDropRatio))
		{
			return Item.orange.id;
		}
		return -1;
	}
}
