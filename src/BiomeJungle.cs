/// <summary>
/// Jungle biome with plant, berry tree and tree decorators. The density check can empty a cell
/// before the grassland, dirt and stone layering is applied.
/// </summary>
public class BiomeJungle : Biome {

	public BiomeJungle(int id) : base(id) {
		this.decoratorList.Add(new PlantGenerator(BlockType.Grass, 3, 0, 100, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.Flower, 1, 0, 30, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.Carnation, 1, 0, 40, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.BerryTree, 2, 1, 40, false));
		this.decoratorList.Add(new TreeGenerator(4, 6, 1, 70));
	}

	public override byte GetSurfaceBlock (int depth, float density, int randomDepth)
	{
		// Density below -0.25 returns air at any depth, overriding the layers; exactly -0.25 is
		// still solid.
		if (density < -0.25f) {
			return Block.air.blockID;
		}
		if (depth == 0) {
			return Block.grassland.blockID;
		} else if (depth < 6 - randomDepth) {
			return Block.dirt.blockID;
		} else {
			return Block.stone.blockID;
		}
	}
}
