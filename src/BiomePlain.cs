/// <summary>
/// Plain biome that decorates with several plant types, berry trees, trees and houses. Each column
/// is grassland, then a deep dirt band, then stone.
/// </summary>
public class BiomePlain : Biome {

	public BiomePlain(int id) : base(id) {
		this.decoratorList.Add(new PlantGenerator(BlockType.Grass, 10, 0, 100, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.Flower, 2, 0, 20, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.Sunflower, 2, 0, 20, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.Carnation, 2, 0, 20, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.Clove, 2, 0, 20, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.BerryTree, 4, 1, 2, false));
		this.decoratorList.Add(new TreeGenerator(4, 6, 1, 3));
		this.decoratorList.Add(new HouseGenerator(4, 4, 3));
	}

	public override byte GetSurfaceBlock (int depth, float density, int randomDepth)
	{
		if (depth == 0) {
			return Block.grassland.blockID;
		} else if (depth < 8 - randomDepth) {
			return Block.dirt.blockID;
		} else {
			return Block.stone.blockID;
		}
	}
}
