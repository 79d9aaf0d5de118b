using System;

/// <summary>
/// A decorator that scatters patches over a chunk: countPerChunk tries, each a patch with probabilityPercentage
/// chance, of PATCH_TRIES places around a random centre; what happens at each place is the subclass's.
/// </summary>
public abstract class PatchGenerator : DecorationGenerator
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

    protected PatchGenerator(int count, int probabilityPercentage)
    {
        countPerChunk = count;
        this.probabilityPercentage = probabilityPercentage;
    }

    public override void Decorate(Chunk chunk, Random rand)
    {
        Map map = MonoInstance<World>.instance.map;
        // Centres fall from the chunk origin + 8 to + 23, so patches also reach into the
        // neighbouring chunks.
        int startX = chunk.chunkX * Chunk.SIZE_X + 8;
        int startZ = chunk.chunkZ * Chunk.SIZE_Z + 8;
        for (int i = 0; i < countPerChunk; i++)
        {
            // rand.Next(100) is 0..99, so 100 always places a patch and 0 never does.
            if (rand.Next(100) < probabilityPercentage)
            {
                int centerX = startX + rand.Next(16);
                int centerZ = startZ + rand.Next(16);
                for (int j = 0; j < PATCH_TRIES; j++)
                {
                    // The difference of two Next(4) draws is -3..+3, most often 0, so places
                    // cluster at the centre. The order of these draws fixes where patches land for
                    // a given seed.
                    int x = centerX + rand.Next(PATCH_SPREAD) - rand.Next(PATCH_SPREAD);
                    int z = centerZ + rand.Next(PATCH_SPREAD) - rand.Next(PATCH_SPREAD);
                    PlaceAt(map, x, z);
                }
            }
        }
    }

    /// <summary>
    /// Decorates the column (x, z) of the world, if it suits.
    /// </summary>
    protected abstract void PlaceAt(Map map, int x, int z);
}
