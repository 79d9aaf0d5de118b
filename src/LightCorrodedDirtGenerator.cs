using System;

/// <summary>
/// Makes glowing patches in the corroded lands: the corroded dirt on top of the ground turns into CorrodedDirtLight.
/// </summary>
public class LightCorrodedDirtGenerator : DecorationGenerator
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

    private int probabilityPercentage;

    public LightCorrodedDirtGenerator(int count, int probabilityPercentage)
    {
        countPerChunk = count;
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
        }
    }
}
