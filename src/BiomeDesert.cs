/// <summary>
/// Desert biome with cactus, big cactus and sand castle decorators; each column is sand down to
/// depth 10 minus randomDepth, then stone.
/// </summary>
public class BiomeDesert : Biome {

	public BiomeDesert(int id) : base(id) {
		this.decoratorList.Add (new CactusGenerator (3, 4, 10));
		this.decoratorList.Add (new BigCactusGenerator (3, 7, 2, 2, 2));
		this.decoratorList.Add (new SandCastleGenerator (7, 10, 2));
	}

	public override byte GetSurfaceBlock (int depth, float density, int randomDepth)
	{
		// For example, randomDepth 3 gives sand at depths 0 to 6 and stone from 7.
		if (depth < 10 - randomDepth) {
			return Block.sand.blockID;
		} else {
			return Block.stone.blockID;
		}
	}
}
