/*
 * Leaves block tinted with the biome's corroded-leaves colour, taken from a given biome or, in the
 * obsolete overload, looked up from map coordinates. GetDropItem returns -1 for every metadata
 * value.
 */
using UnityEngine;
public class BlockCorrodedLeaves : Block
{
	public BlockCorrodedLeaves(BlockType type) : base(type)
	{
	}
	public BlockCorrodedLeaves(BlockType type, DiggingType material) : base(type, material)
	{
	}
	public override Color ColorMultiplier(Biome biome, BlockType type)
	{
		return biome.GetCorrodedLeavesColor();
	}
    [System.Obsolete("To avoid data race, directly get color from biome")]
    public override Color ColorMultiplier(Map map, int worldX, int worldY, int worldZ)
	{
		// Indexes Biome.biomeList with the map's biome id for the x and z column; worldY plays no
		// part.
		return Biome.biomeList[map.GetBiomeAt(worldX, worldZ)].GetCorrodedLeavesColor();
	}
	public override int GetDropItem(int metaData)
	{
		return -1;
	}
}
