/// <summary>
/// Scatters patches of a plant block (grass, flowers, mushrooms, berry bushes...) on the free top of suitable ground:
/// grassland or dirt, or the corroded dirts when onCorrodedGround is set.
/// </summary>
public class PlantGenerator : PatchGenerator
{
    private BlockType plantType;

    private int metaData;

    private bool onCorrodedGround;

    public PlantGenerator(BlockType plantType, int count, int metaData, int probabilityPercentage, bool onCorrodedGround)
        : base(count, probabilityPercentage)
    {
        this.plantType = plantType;
        this.metaData = metaData;
        this.onCorrodedGround = onCorrodedGround;
    }

    protected override void PlaceAt(Map map, int x, int z)
    {
        int y = map.GetPrecipitationHeight(x, z);
        if (y >= 1 && map.IsAirBlock(x, y, z) && IsSuitableGround(map.GetBlockType(x, y - 1, z)))
        {
            map.SetBlockType(x, y, z, plantType);
            map.SetBlockMetaData(x, y, z, metaData);
        }
    }

    private bool IsSuitableGround(BlockType ground)
    {
        if (onCorrodedGround)
        {
            return ground == BlockType.CorrodedDirtSurface || ground == BlockType.CorrodedDirt || ground == BlockType.CorrodedDirtLight;
        }
        return ground == BlockType.GrassLand || ground == BlockType.Dirt;
    }
}
