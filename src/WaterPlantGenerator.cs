using System;

/// <summary>
/// Floats patches of a water plant (water lilies, lily pads) on the surface of the water.
/// </summary>
public class WaterPlantGenerator : DecorationGenerator
{
    /// <summary>
    /// Places tried around the centre of one patch.
    /// </summary>
    private const int PATCH_TRIES = 8;

    /// <summary>
    /// A patch spreads up to PATCH_SPREAD - 1 blocks from its centre.
    /// </summary>
    private const int PATCH_SPREAD = 4;

    private BlockType plantType;

    private int countPerChunk;

    private int probabilityPercentage;

    public WaterPlantGenerator(byte blockID, int count, int probabilityPercentage)
    {
        plantType = (BlockType)blockID;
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
                    int y = map.GetPrecipitationHeight(x, z);
                    if (y >= 1 && map.IsAirBlock(x, y, z) && map.GetBlock(x, y - 1, z).IsWater())
                    {
                        map.SetBlockType(x, y, z, plantType);
                    }
                }
            }
        }
    }
}
