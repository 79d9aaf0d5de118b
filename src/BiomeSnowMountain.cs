/// <summary>
/// Snow mountain with a single flower decorator, using the same layering as the mountain biome.
/// </summary>
public class BiomeSnowMountain : Biome {

	public BiomeSnowMountain(int id) : base(id) {
		this.decoratorList.Add(new PlantGenerator(BlockType.LightFlower, 1, 0, 1, false));
	}

	public override byte GetSurfaceBlock (int depth, float density, int randomDepth)
	{
		// Density below -0.25 returns air at any depth; otherwise grassland, dirt to depth 4 minus
		// randomDepth, then stone.
		if (density < -0.25f) {
			return Block.air.blockID;
		}
		if (depth == 0) {
			return Block.grassland.blockID;
		} else if (depth < 4 - randomDepth) {
			return Block.dirt.blockID;
		} else {
			return Block.stone.blockID;
		}
	}
}
