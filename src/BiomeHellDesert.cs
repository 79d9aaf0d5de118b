/// <summary>
/// Undecorated hell desert: sand at depths 0 to 4 and bedrock below, ignoring randomDepth.
/// </summary>
public class BiomeHellDesert : Biome {

	public BiomeHellDesert(int id) : base(id) {
	}

	public override byte GetSurfaceBlock (int depth, float density, int randomDepth)
	{
		if (depth < 5) {
			return Block.sand.blockID;
		} else {
			return Block.bedrock.blockID;
		}
	}
}
