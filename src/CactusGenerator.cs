using System;

/// <summary>
/// Plants cactus columns, minHeight to maxHeight blocks tall, on the sand of the desert, where nothing stands next to them.
/// </summary>
public class CactusGenerator : DecorationGenerator
{
    private int minHeight;

    private int maxHeight;

    private int countPerChunk;

    public CactusGenerator(int minHeight, int maxHeight, int count)
    {
        this.minHeight = minHeight;
        this.maxHeight = maxHeight;
        countPerChunk = count;
    }

    public override void Decorate(Chunk chunk, Random rand)
    {
        Map map = MonoInstance<World>.instance.map;
        // The +8 shifts the area: with 16-block chunks, chunk 2 gets cacti on x 40 to 55, reaching
        // half into the next chunk.
        int startX = chunk.chunkX * Chunk.SIZE_X + 8;
        int startZ = chunk.chunkZ * Chunk.SIZE_Z + 8;
        for (int i = 0; i < countPerChunk; i++)
        {
            int x = startX + rand.Next(16);
            int z = startZ + rand.Next(16);
            int y = map.GetPrecipitationHeight(x, z);
            // The upper bound of Next is exclusive, and the +1 lets maxHeight itself come up.
            int height = rand.Next(minHeight, maxHeight + 1);
            // y >= 1 keeps the sand check inside the map, and the size check keeps the top block
            // below SIZE_Y.
            if (y >= 1 && y + height < Chunk.SIZE_Y && map.GetBlockType(x, y - 1, z) == BlockType.Sand && IsFree(map, x, y, z, height))
            {
                for (int j = 0; j < height; j++)
                {
                    map.SetBlockType(x, y + j, z, BlockType.Cactus);
                }
            }
        }
    }

    /// <summary>
    /// The column and the four columns beside it are air all the way up.
    /// </summary>
    private bool IsFree(Map map, int x, int y, int z, int height)
    {
        for (int j = 0; j < height; j++)
        {
            // The four neighbours must be air too, so the cactus touches nothing, not even another
            // cactus.
            if (!map.IsAirBlock(x, y + j, z) || !map.IsAirBlock(x + 1, y + j, z) || !map.IsAirBlock(x - 1, y + j, z) || !map.IsAirBlock(x, y + j, z + 1) || !map.IsAirBlock(x, y + j, z - 1))
            {
                return false;
            }
        }
        return true;
    }
}
