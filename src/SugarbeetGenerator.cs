/// <summary>
/// Wild sugarbeets of the snow lands: patches of the crop, at growth stage metaData, each on a block of farmland
/// dug into the grassland or dirt.
/// </summary>
public class SugarbeetGenerator : PatchGenerator
{
    private int metaData;

    public SugarbeetGenerator(int count, int metaData, int probabilityPercentage) : base(count, probabilityPercentage)
    {
        this.metaData = metaData;
    }

    protected override void PlaceAt(Map map, int x, int z)
    {
        int y = map.GetPrecipitationHeight(x, z);
        if (y >= 1 && map.IsAirBlock(x, y, z))
        {
            BlockType ground = map.GetBlockType(x, y - 1, z);
            if (ground == BlockType.GrassLand || ground == BlockType.Dirt)
            {
                map.SetBlockType(x, y - 1, z, BlockType.FarmLand);
                map.SetBlockMetaData(x, y - 1, z, 0);
                map.SetBlockType(x, y, z, BlockType.Sugarbeet);
                map.SetBlockMetaData(x, y, z, metaData);
            }
        }
    }
}
