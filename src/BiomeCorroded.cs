/// <summary>
/// Corroded biome: reads its grass and wood colours from GameSceneController.instance, which must
/// already be set, registers four decorators, and layers corroded dirt surface, corroded dirt and
/// stone by depth.
/// </summary>
public class BiomeCorroded : Biome {

	public BiomeCorroded(int id) : base(id) {
		this.grassColor = GameSceneController.instance.corrodedGrassColor;
		this.woodColor = GameSceneController.instance.corrodedWoodColor;

		this.decoratorList.Add (new LightCorrodedDirtGenerator (2, 10));
		this.decoratorList.Add(new PlantGenerator(BlockType.LightFlower, 2, 0, 10, true));
		this.decoratorList.Add(new PlantGenerator(BlockType.Grass, 3, 0, 100, true));
		this.decoratorList.Add (new CorrodedTreeGenerator (2, 4, 3, 20));
	}

	public override byte GetSurfaceBlock (int depth, float density, int randomDepth)
	{
		if (depth == 0) {
			return Block.corrodedDirtSurface.blockID;
		} else if (depth < 5 - randomDepth) {
			return Block.corrodedDirt.blockID;
		} else {
			return Block.stone.blockID;
		}
	}
}
