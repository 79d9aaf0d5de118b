/// <summary>
/// Undecorated sand mountain: air where density is below -0.25, otherwise sand at every depth with
/// no stone.
/// </summary>
public class BiomeSandMountain : Biome {

	public BiomeSandMountain(int id) : base(id) {

	}

	public override byte GetSurfaceBlock (int depth, float density, int randomDepth)
	{
		if (density < -0.25f) {
			return Block.air.blockID;
		} else {
			return Block.sand.blockID;
		}
	}
}
