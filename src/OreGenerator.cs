using System;

/// <summary>
/// Buries veins of an ore block in the stone of a chunk (a row of Biome_OreDistribution): count veins per chunk,
/// each a random walk of up to veinSize blocks starting between minY and maxY.
/// </summary>
public class OreGenerator : DecorationGenerator
{
    private BlockType oreType;

    private int countPerChunk;

    private int veinSize;

    private int minY;

    private int maxY;

    public OreGenerator(BlockType oreType, int count, int veinSize, int minY, int maxY)
    {
        this.oreType = oreType;
        countPerChunk = count;
        this.veinSize = veinSize;
        this.minY = minY;
        this.maxY = maxY;
    }

    public override void Decorate(Chunk chunk, Random rand)
    {
        for (int i = 0; i < countPerChunk; i++)
        {
            int x = rand.Next(Chunk.SIZE_X);
            int y = rand.Next(minY, maxY + 1);
            int z = rand.Next(Chunk.SIZE_Z);
            for (int j = 0; j < veinSize; j++)
            {
                if (x >= 0 && x < Chunk.SIZE_X && y >= 0 && y < Chunk.SIZE_Y && z >= 0 && z < Chunk.SIZE_Z && chunk.GetBlockType(x, y, z) == BlockType.Stone)
                {
                    chunk.SetBlockType(x, y, z, oreType);
                }
                // One step to a random face neighbour.
                switch (rand.Next(6))
                {
                    case 0:
                        x++;
                        break;
                    case 1:
                        x--;
                        break;
                    case 2:
                        y++;
                        break;
                    case 3:
                        y--;
                        break;
                    case 4:
                        z++;
                        break;
                    default:
                        z--;
                        break;
                }
            }
        }
    }
}
