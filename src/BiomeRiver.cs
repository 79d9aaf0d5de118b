/// <summary>
/// River biome with decorators for the two water lily blocks and for reeds. Each column is sand at
/// depths 0 to 2 and stone below.
/// </summary>
public class BiomeRiver : Biome {

	public BiomeRiver(int id) : base(id) {
		this.decoratorList.Add(new WaterPlantGenerator(Block.waterLily.blockID, 2, 20));
		this.decoratorList.Add(new WaterPlantGenerator(Block.waterLilyPad.blockID, 10, 20));
		this.decoratorList.Add(new RiverBankPlantGenerator(BlockType.Reed, 2, 4, 1, 50, 2, 30));
	}

	public override byte GetSurfaceBlock (int depth, float density, int randomDepth)
	{
		// Density and randomDepth are ignored, so the sand depth is always three blocks.
		if (depth < 3) {
			return Block.sand.blockID;
		} else {
			return Block.stone.blockID;
		}
	}
}
