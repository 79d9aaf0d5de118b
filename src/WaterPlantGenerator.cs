/// <summary>
/// Floats patches of a water plant (water lilies, lily pads) on the surface of the water.
/// </summary>
public class WaterPlantGenerator : PatchGenerator
{
    private BlockType plantType;

    public WaterPlantGenerator(byte blockID, int count, int probabilityPercentage) : base(count, probabilityPercentage)
    {
        plantType = (BlockType)blockID;
    }

    protected override void PlaceAt(Map map, int x, int z)
    {
        int y = map.GetPrecipitationHeight(x, z);
        if (y >= 1 && map.IsAirBlock(x, y, z) && map.GetBlock(x, y - 1, z).IsWater())
        {
            map.SetBlockType(x, y, z, plantType);
        }
    }
}
