using System;

/// <summary>
/// Scatters patches of a plant block (grass, flowers, mushrooms, berry bushes...) on the free top of suitable ground:
/// grassland or dirt, or the corroded dirts when onCorrodedGround is set.
/// </summary>
public class PlantGenerator : DecorationGenerator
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

    private int metaData;

    private int probabilityPercentage;

    private bool onCorrodedGround;

    public PlantGenerator(BlockType plantType, int count, int metaData, int probabilityPercentage, bool onCorrodedGround)
    {
        this.plantType = plantType;
        countPerChunk = count;
        this.metaData = metaData;
        this.probabilityPercentage = probabilityPercentage;
        this.onCorrodedGround = onCorrodedGround;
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
                    if (y >= 1 && map.IsAirBlock(x, y, z) && IsSuitableGround(map.GetBlockType(x, y - 1, z)))
                    {
                        map.SetBlockType(x, y, z, plantType);
                        map.SetBlockMetaData(x, y, z, metaData);
                    }
                }
            }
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
