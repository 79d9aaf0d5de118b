using System;

/// <summary>
/// Wild sugarbeets of the snow lands: patches of the crop, at growth stage metaData, each on a block of farmland
/// dug into the grassland or dirt.
/// </summary>
public class SugarbeetGenerator : DecorationGenerator
{
    /// <summary>
    /// Places tried around the centre of one patch.
    /// </summary>
    private const int PATCH_TRIES = 8;

    /// <summary>
    /// A patch spreads up to PATCH_SPREAD - 1 blocks from its centre.
    /// </summary>
    private const int PATCH_SPREAD = 4;

    private int countPerChunk;

    private int metaData;

    private int probabilityPercentage;

    public SugarbeetGenerator(int count, int metaData, int probabilityPercentage)
    {
        countPerChunk = count;
        this.metaData = metaData;
        this.probabilityPercentage = probabilityPercentage;
    }

    public override void Decorate(Chunk chunk, Random rand)
    {
        Map map = MonoInstance<World>.instance.obleTro_Map;
        int startX = chunk.chunkX * 16 + 8;
        int startZ = chunk.chunkZ * 16 + 8;
        for (int i = 0; i < countPerChunk; i++)
        {
            if (rand.Next(100) < probabilityPercentage)
            {
                int centerX = startX + rand.Next(16);
                int centerZ = startZ + rand.Next(16);
                for (int j = 0; j < PATCH_TRIES; j++)
                {
                    int x = centerX + rand.Next(PATCH_SPREAD) - rand.Next(PATCH_SPREAD);
                    int z = centerZ + rand.Next(PATCH_SPREAD) - rand.Next(PATCH_SPREAD);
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
        }
    }
}
