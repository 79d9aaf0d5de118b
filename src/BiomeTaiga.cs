/// <summary>
/// Taiga biome with one conifer decorator.
/// </summary>
public class BiomeTaiga : Biome {

	public BiomeTaiga(int id) : base(id) {
		this.decoratorList.Add(new ConiferTreeGenerator(2, 4, 3, 70));
	}

	public override byte GetSurfaceBlock (int depth, float density, int randomDepth)
	{
		if (depth == 0) {
			return Block.grassland.blockID;
		} else if (depth < 5 - randomDepth) {
			return Block.dirt.blockID;
		} else {
			return Block.stone.blockID;
		}
	}
}
