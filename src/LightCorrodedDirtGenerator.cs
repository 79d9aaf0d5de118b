/// <summary>
/// Makes glowing patches in the corroded lands: the corroded dirt on top of the ground turns into CorrodedDirtLight.
/// </summary>
public class LightCorrodedDirtGenerator : PatchGenerator
{
    public LightCorrodedDirtGenerator(int count, int probabilityPercentage) : base(count, probabilityPercentage)
    {
    }

    protected override void PlaceAt(Map map, int x, int z)
    {
        int y = map.GetPrecipitationHeight(x, z) - 1;
        if (y >= 0)
        {
            BlockType ground = map.GetBlockType(x, y, z);
            if (ground == BlockType.CorrodedDirtSurface || ground == BlockType.CorrodedDirt)
            {
                map.SetBlockType(x, y, z, BlockType.CorrodedDirtLight);
            }
        }
    }
}
