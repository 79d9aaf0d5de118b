/*
 * Places conifer trees in two ways: Decorate makes random attempts around a chunk, and Generate
 * grows one tree at a given spot using the world's shared random source. Both pick a level count
 * and trunk height and check the column with CheckValidity. GenerateTree then writes a Wood trunk
 * and stacked square leaf layers that widen downward, so the canopy forms a cone.
 */
using System;

public class ConiferTreeGenerator : DecorationGenerator, ITreeGenerator
{
    private int countPerChunk;

    private int maxLevelCount;

    private int minHeight;

    private int probabilityPercentage;

    private int size;

    public ConiferTreeGenerator(int minHeight, int maxLevelCount, int count, int probabilityPercentage)
    {
        this.minHeight = minHeight;
        this.maxLevelCount = maxLevelCount;
        countPerChunk = count;
        this.probabilityPercentage = probabilityPercentage;
    }

    /// <summary>
    /// Walks the column upward from y for height blocks. Each block must be Air, Snow or Sapling,
    /// and the top block also needs at least four Air neighbours among Vector3i.Directions, leaving
    /// out the array's last entry. Any other block type falls out of the switch into return false.
    /// </summary>
    private bool CheckValidity(int x, int y, int z, int height)
    {
        for (int i = 0; i < height; i++)
        {
            switch (MonoInstance<World>.instance.map.GetBlockType(x, y + i, z))
            {
                case BlockType.Air:
                case BlockType.Snow:
                case BlockType.Sapling:
                    if (i == height - 1)
                    {
                        int airCount = 0;
                        for (int j = 0; j < Vector3i.Directions.Length - 1; j++)
                        {
                            if (MonoInstance<World>.instance.map.GetBlockType(x + Vector3i.Directions[j].x, y + i + Vector3i.Directions[j].y, z + Vector3i.Directions[j].z) == BlockType.Air)
                            {
                                airCount++;
                            }
                        }
                        if (airCount >= 4)
                        {
                            continue;
                        }
                        return false;
                    }
                    continue;
            }
            return false;
        }
        return true;
    }

    public override void Decorate(Chunk chunk, Random rand)
    {
        // Attempts are spread over a 16-wide square shifted 8 blocks from the chunk origin on X
        // and Z, so trees can land in neighbouring chunks.
        int startX = chunk.chunkX * Chunk.SIZE_X + 8;
        int startZ = chunk.chunkZ * Chunk.SIZE_Z + 8;
        for (int i = 0; i < countPerChunk; i++)
        {
            // Each of the countPerChunk attempts passes with probabilityPercentage-in-100 odds;
            // for example, 3 attempts at 50 pass 1.5 times on average before the site checks.
            if (rand.Next(100) < probabilityPercentage)
            {
                int x = startX + rand.Next(16);
                int z = startZ + rand.Next(16);
                int surfaceY = MonoInstance<World>.instance.map.GetPrecipitationHeight(x, z);
                if (MonoInstance<World>.instance.map.GetBlockType(x, surfaceY - 1, z) == BlockType.Snow)
                {
                    // On a snow layer the position steps down into the snow block, which
                    // CheckValidity accepts, so the ground test looks at the block beneath it.
                    surfaceY--;
                }
                // Next excludes its upper bound, so levelCount runs from 1 to maxLevelCount - 1.
                // The height adds 0 or 1 plus three blocks per level: minHeight 4 with two levels
                // gives 10 or 11.
                int levelCount = rand.Next(1, maxLevelCount);
                int height = minHeight + rand.Next(2) + levelCount * 3;
                // A tree is placed only when the surface is between 1 and 99 and the block under
                // it is Dirt or GrassLand.
                if (surfaceY >= 1 && surfaceY < 100)
                {
                    BlockType blockType = MonoInstance<World>.instance.map.GetBlockType(x, surfaceY - 1, z);
                    switch (blockType)
                    {
                        case BlockType.Dirt:
                        case BlockType.GrassLand:
                            if (CheckValidity(x, surfaceY, z, height))
                            {
                                GenerateTree(x, surfaceY, z, height, levelCount, rand);
                            }
                            break;
                    }
                }
            }
        }
    }

    public bool Generate(int worldX, int worldY, int worldZ)
    {
        // Unlike Decorate, this checks no ground type or height range; the result tells the caller
        // whether the column passed CheckValidity.
        System.Random worldRandom = MonoInstance<World>.instance.worldRandom;
        int levelCount = worldRandom.Next(1, maxLevelCount);
        int height = minHeight + worldRandom.Next(2) + levelCount * 3;
        if (!CheckValidity(worldX, worldY, worldZ, height))
        {
            return false;
        }
        // updateHeight makes each leaf placement raise its chunk's maxPrecipitationHeight.
        GenerateTree(worldX, worldY, worldZ, height, levelCount, worldRandom, updateHeight: true);
        return true;
    }

    private void GenerateTree(int x, int y, int z, int height, int levelCount, Random rand, bool updateHeight = false)
    {
        for (int i = 0; i < height; i++)
        {
            MonoInstance<World>.instance.map.SetBlockType(x, y + i, z, BlockType.Wood);
        }
        // The leaf base sits two blocks above the trunk top. Trace with height 10 from y0: the
        // trunk fills y0..y0+9; level 0 has layers at y0+10 (radius 1) and y0+9 (radius 2, where
        // only Air is replaced, so the trunk stays); level 1 has layers at y0+7 (radius 2) and
        // y0+6 (radius 3).
        y += height + 1;
        for (int j = 0; j < levelCount; j++)
        {
            for (int k = -1; k >= -2; k--)
            {
                // The upper layer of every level after the first is left out one time in eight.
                // Because of short-circuiting, the extra random draw happens only for those
                // layers.
                if (j <= 0 || k != -1 || rand.Next(8) != 0)
                {
                    int radius = j - k;
                    for (int dx = -radius; dx <= radius; dx++)
                    {
                        for (int dz = -radius; dz <= radius; dz++)
                        {
                            int worldX = x + dx;
                            int worldY = y + k - j * 3;
                            int worldZ = z + dz;
                            // The arithmetic shift and the mask split a world coordinate into a
                            // chunk index and a 0-15 local offset, flooring negatives: x = -1
                            // gives chunk -1, local 15.
                            int chunkIndexX = worldX >> 4;
                            int chunkIndexZ = worldZ >> 4;
                            int chunkX = worldX & 0xF;
                            int blockY = worldY;
                            int chunkZ = worldZ & 0xF;
                            Chunk chunk = MonoInstance<World>.instance.map.GetChunk(chunkIndexX, chunkIndexZ);
                            BlockType blockType = chunk.GetBlockType(chunkX, blockY, chunkZ);
                            // Blocks on the square's border are skipped one time in sixteen, which
                            // roughens the edges.
                            if ((dx == -radius || dz == -radius || dx == radius || dz == radius) && rand.Next(16) == 0)
                            {
                                continue;
                            }
                            switch (blockType)
                            {
                                // Only Air becomes leaves, so the trunk, the terrain and nearby
                                // trees are left as they are.
                                case BlockType.Air:
                                    chunk.SetBlockType(chunkX, blockY, chunkZ, BlockType.Leaves);
                                    if (updateHeight && chunk.maxPrecipitationHeight < blockY)
                                    {
                                        chunk.maxPrecipitationHeight = blockY;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }
}
