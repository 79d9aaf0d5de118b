/// <summary>
/// Snow biome with conifer, snow house, flower and sugarbeet decorators. Each column is grassland,
/// then dirt, then stone.
/// </summary>
public class BiomeSnow : Biome {

	public BiomeSnow(int id) : base(id) {
		this.decoratorList.Add(new ConiferTreeGenerator(2, 4, 1, 3));
		this.decoratorList.Add(new SnowHouseGenerator(7, 3));
		this.decoratorList.Add(new PlantGenerator(BlockType.LightFlower, 1, 0, 1, false));
		this.decoratorList.Add(new SugarbeetGenerator(4, 1, 1));
	}

	public override byte GetSurfaceBlock (int depth, float density, int randomDepth)
	{
		// The top block is grassland rather than a snow block. With randomDepth 1, dirt covers
		// depths 1 to 3.
		if (depth == 0) {
			return Block.grassland.blockID;
		} else if (depth < 5 - randomDepth) {
			return Block.dirt.blockID;
		} else {
			return Block.stone.blockID;
		}
	}
}
