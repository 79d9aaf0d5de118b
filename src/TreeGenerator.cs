/*
 * Places broadleaf trees in two ways. Decorate scatters them over a newly generated chunk with the
 * random source it is given. Generate grows one at a given spot with the world's random source.
 * Both draw a height, test the column with CheckValidity and build through GenerateTree. Only
 * Generate lets the new leaves raise the chunk's precipitation height.
 */
using System;

/// <summary>
/// The broadleaf tree of the plains, forests, jungles and mountains: a trunk of Wood between minHeight and maxHeight
/// blocks tall, crowned by two wide and two narrow layers of Leaves. Grows on grassland or dirt, and from saplings.
/// </summary>
public class TreeGenerator : DecorationGenerator, ITreeGenerator
{
    /// <summary>
    /// Number of placement attempts per chunk; each attempt goes ahead with a chance of
    /// probabilityPercentage in 100.
    /// </summary>
    private int countPerChunk;

    private int maxHeight;

    private int minHeight;

    private int probabilityPercentage;

    public TreeGenerator(int minHeight, int maxHeight, int count, int probabilityPercentage)
    {
        this.minHeight = minHeight;
        this.maxHeight = maxHeight;
        countPerChunk = count;
        this.probabilityPercentage = probabilityPercentage;
    }

    /// <summary>
    /// The trunk column must be free (air, a tall grass or the growing sapling) and the crown must fit under the top of the world.
    /// </summary>
    private bool CheckValidity(Map map, int x, int y, int z, int height)
    {
        // The top leaf layer lies at y + height, so that row must still be inside the world: with
        // y 120 and height 5, row 125 must be below Chunk.SIZE_Y.
        if (y + height >= Chunk.SIZE_Y)
        {
            return false;
        }
        // Only the trunk cells are tested; the leaves later fill just the air cells they find.
        for (int i = 0; i < height; i++)
        {
            switch (map.GetBlockType(x, y + i, z))
            {
                case BlockType.Air:
                case BlockType.Grass:
                case BlockType.Sapling:
                    continue;
            }
            return false;
        }
        return true;
    }

    public override void Decorate(Chunk chunk, Random rand)
    {
        Map map = MonoInstance<World>.instance.map;
        // The sample area starts 8 blocks into the chunk on both axes, and each attempt adds 0 to
        // 15 to that.
        int startX = chunk.chunkX * Chunk.SIZE_X + 8;
        int startZ = chunk.chunkZ * Chunk.SIZE_Z + 8;
        for (int i = 0; i < countPerChunk; i++)
        {
            if (rand.Next(100) < probabilityPercentage)
            {
                int x = startX + rand.Next(16);
                int z = startZ + rand.Next(16);
                int surfaceY = map.GetPrecipitationHeight(x, z);
                // When the top block is a tall grass, the tree starts in that cell instead, so it
                // stands on the ground beneath.
                if (surfaceY >= 2 && map.GetBlockType(x, surfaceY - 1, z) == BlockType.Grass)
                {
                    surfaceY--;
                }
                // The upper bound of Next is exclusive, hence the + 1; the height is drawn whether
                // or not the tree is built.
                int height = rand.Next(minHeight, maxHeight + 1);
                // Trees are tried only on surfaces from 1 to 99.
                if (surfaceY >= 1 && surfaceY < 100)
                {
                    BlockType blockType = map.GetBlockType(x, surfaceY - 1, z);
                    switch (blockType)
                    {
                        case BlockType.Dirt:
                        case BlockType.GrassLand:
                            if (CheckValidity(map, x, surfaceY, z, height))
                            {
                                GenerateTree(map, x, surfaceY, z, height, rand, false);
                            }
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Used for growth at a given spot: true when the tree was built; on false no block is changed.
    /// </summary>
    public bool Generate(int worldX, int worldY, int worldZ)
    {
        Map map = MonoInstance<World>.instance.map;
        Random worldRandom = MonoInstance<World>.instance.worldRandom;
        int height = worldRandom.Next(minHeight, maxHeight + 1);
        if (!CheckValidity(map, worldX, worldY, worldZ, height))
        {
            return false;
        }
        GenerateTree(map, worldX, worldY, worldZ, height, worldRandom, true);
        return true;
    }

    private void GenerateTree(Map map, int x, int y, int z, int height, Random rand, bool updateHeight)
    {
        for (int i = 0; i < height; i++)
        {
            map.SetBlockType(x, y + i, z, BlockType.Wood);
        }
        // top is one above the last Wood block; leaves fill top - 3 to top. With y 64 and height
        // 5: Wood at 64 to 68, a 5x5 layer at 66 and 67, and 3x3 layers at 68 and 69.
        int top = y + height;
        for (int leavesY = top - 3; leavesY <= top; leavesY++)
        {
            int radius = (leavesY < top - 1) ? 2 : 1;
            for (int dx = -radius; dx <= radius; dx++)
            {
                for (int dz = -radius; dz <= radius; dz++)
                {
                    // Corners are cut off at the very top and now and then below it.
                    if ((dx == -radius || dx == radius) && (dz == -radius || dz == radius) && (leavesY == top || rand.Next(2) == 0))
                    {
                        continue;
                    }
                    int worldX = x + dx;
                    int worldZ = z + dz;
                    // Only air is filled, so the trunk and any other block inside the crown stay
                    // as they are.
                    if (map.IsAirBlock(worldX, leavesY, worldZ))
                    {
                        map.SetBlockType(worldX, leavesY, worldZ, BlockType.Leaves);
                        // worldX >> 4 and worldZ >> 4 select the chunk that holds the leaf, which
                        // may be a neighbour of the trunk's chunk.
                        Chunk chunk = map.GetChunk(worldX >> 4, worldZ >> 4);
                        if (updateHeight && chunk.maxPrecipitationHeight < leavesY)
                        {
                            chunk.maxPrecipitationHeight = leavesY;
                        }
                    }
                }
            }
        }
    }
}
