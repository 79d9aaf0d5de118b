/*
 * Makes a ground block tinted by the biome's grass-land colour that always drops item id 1.
 */
using UnityEngine;

public class BlockGrassLand : Block
{
	public BlockGrassLand(BlockType type) : base(type)
	{
	}

	public BlockGrassLand(BlockType type, Block.DiggingType material) : base(type, material)
	{
	}

	/// <summary>
	/// The biome-based overload avoids the map lookup that the obsolete one does.
	/// </summary>
	public override UnityEngine.Color ColorMultiplier(Biome biome, BlockType type)
	{
		return biome.GetGrassLandColor();
	}

	[System.Obsolete("To avoid data race, directly get color from biome")]
	public override UnityEngine.Color ColorMultiplier(Map map, int worldX, int worldY, int worldZ)
	{
		return Biome.biomeList[map.GetBiomeAt(worldX, worldZ)].GetGrassLandColor();
	}

	public override int GetDropItem(int metaData)
	{
		return 1;
	}
}
