/// <summary>
/// Mountain biome with grass, flower, berry tree and tree decorators. Low density gives air;
/// otherwise the column has a thin soil over stone.
/// </summary>
public class BiomeMountain : Biome {

	public BiomeMountain(int id) : base(id) {
		this.decoratorList.Add(new PlantGenerator(BlockType.Grass, 2, 0, 100, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.Sunflower, 2, 0, 40, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.Clove, 2, 0, 40, false));
		this.decoratorList.Add(new PlantGenerator(BlockType.BerryTree, 3, 1, 5, false));
		this.decoratorList.Add(new TreeGenerator(4, 6, 1, 2));
	}

	public override byte GetSurfaceBlock (int depth, float density, int randomDepth)
	{
		// Density below -0.25 returns air regardless of depth.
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
