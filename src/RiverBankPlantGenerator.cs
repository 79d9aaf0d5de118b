/*
 * Grows columns of a plant on sand, dirt or grassland beside water. Each of countPerChunk rounds
 * that passes the percentage roll makes tries random picks in a 16x16 area. A pick needs air at
 * the surface, suitable ground below and water on a nearby column top.
 */
using System;

/// <summary>
/// Grows stands of a bank plant (reeds) on the land along the water: columns minHeight to maxHeight blocks tall
/// on sand, dirt or grassland that has water within waterDistance blocks.
/// </summary>
public class RiverBankPlantGenerator : DecorationGenerator
{
    private BlockType plantType;

    private int minHeight;

    private int maxHeight;

    private int countPerChunk;

    private int tries;

    private int waterDistance;

    private int probabilityPercentage;

    public RiverBankPlantGenerator(BlockType plantType, int minHeight, int maxHeight, int count, int tries, int waterDistance, int probabilityPercentage)
    {
        this.plantType = plantType;
        this.minHeight = minHeight;
        this.maxHeight = maxHeight;
        countPerChunk = count;
        this.tries = tries;
        this.waterDistance = waterDistance;
        this.probabilityPercentage = probabilityPercentage;
    }

    public override void Decorate(Chunk chunk, Random rand)
    {
        Map map = MonoInstance<World>.instance.map;
        // With a SIZE_X of 16, chunk 2 gives an area of x 40 to 55, shifted 8 blocks into the next
        // chunk.
        int startX = chunk.chunkX * Chunk.SIZE_X + 8;
        int startZ = chunk.chunkZ * Chunk.SIZE_Z + 8;
        for (int i = 0; i < countPerChunk; i++)
        {
            // Next(100) gives 0 to 99, so a probabilityPercentage of 30 lets about 30 of 100
            // rounds run.
            if (rand.Next(100) >= probabilityPercentage)
            {
                continue;
            }
            for (int j = 0; j < tries; j++)
            {
                int x = startX + rand.Next(16);
                int z = startZ + rand.Next(16);
                int y = map.GetPrecipitationHeight(x, z);
                // Next's upper bound is exclusive, so minHeight 1 and maxHeight 3 give a height of
                // 1, 2 or 3.
                int height = rand.Next(minHeight, maxHeight + 1);
                if (y < 1 || y + height >= Chunk.SIZE_Y || !map.IsAirBlock(x, y, z))
                {
                    continue;
                }
                BlockType ground = map.GetBlockType(x, y - 1, z);
                if ((ground == BlockType.Sand || ground == BlockType.Dirt || ground == BlockType.GrassLand) && IsNearWater(map, x, z))
                {
                    // Growth stops at the first block that is not air, so a column can be shorter
                    // than height.
                    for (int k = 0; k < height && map.IsAirBlock(x, y + k, z); k++)
                    {
                        map.SetBlockType(x, y + k, z, plantType);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Some column within waterDistance blocks has water on top.
    /// </summary>
    private bool IsNearWater(Map map, int x, int z)
    {
        for (int dx = -waterDistance; dx <= waterDistance; dx++)
        {
            for (int dz = -waterDistance; dz <= waterDistance; dz++)
            {
                // One below the precipitation height is the column's top block. The search covers
                // (2 * waterDistance + 1)^2 columns, which is 9 for a distance of 1.
                int topY = map.GetPrecipitationHeight(x + dx, z + dz) - 1;
                if (topY >= 0 && map.GetBlock(x + dx, topY, z + dz).IsWater())
                {
                    return true;
                }
            }
        }
        return false;
    }
}
