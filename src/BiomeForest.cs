/// <summary>
/// Forest biome with six plant decorators and a tree decorator. Each column is grassland on top,
/// then dirt, then stone.
/// </summary>
public class BiomeForest : Biome {

	public BiomeForest(int id) : base(id) {
		this.decoratorList.Add(new PlantGenerator(BlockType.Grass, 3, 0, 100, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.Flower, 1, 0, 30, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.Carnation, 2, 0, 20, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.Rose, 2, 0, 10, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.Mushroom, 2, 0, 100, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.BerryTree, 2, 1, 10, false));
		this.decoratorList.Add(new TreeGenerator(4, 6, 3, 70));
	}

	public override byte GetSurfaceBlock (int depth, float density, int randomDepth)
	{
		if (depth == 0) {
			return Block.grassland.blockID;
		} else if (depth < 7 - randomDepth) {
			return Block.dirt.blockID;
		} else {
			return Block.stone.blockID;
		}
	}
}
