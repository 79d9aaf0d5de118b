/*
 * Places corroded trees on corroded ground, either through random attempts per chunk in Decorate
 * or at a given spot through Generate, using the world's shared random source. After the column
 * check, GenerateTree writes a Wood trunk and then, for each level, a small randomly filled block
 * of CorrodedLeaves pushed to one side of the trunk. ShuffleLeaves refills the shared leavesFlag
 * array on every level to decide which cells of that block get leaves.
 */
using System;

public class CorrodedTreeGenerator : DecorationGenerator, ITreeGenerator
{
    private const int LEAVES_COUNT = 10;

    private int countPerChunk;

    /// <summary>
    /// 36 flags, one per cell walked by GenerateTree. ShuffleLeaves rewrites them before each
    /// level.
    /// </summary>
    private bool[] leavesFlag;

    private int maxLevelCount;

    private int minHeight;

    private int probabilityPercentage;

    public CorrodedTreeGenerator(int minHeight, int maxLevelCount, int count, int probabilityPercentage)
    {
        this.minHeight = minHeight;
        this.maxLevelCount = maxLevelCount;
        countPerChunk = count;
        this.probabilityPercentage = probabilityPercentage;
        leavesFlag = new bool[36];
    }

    /// <summary>
    /// Same column rule as the conifer check but without Snow: each block from y upward for height
    /// blocks must be Air or Sapling. The top block also needs at least four Air neighbours among
    /// Vector3i.Directions, leaving out its last entry.
    /// </summary>
    private bool CheckValidity(int x, int y, int z, int height)
    {
        for (int i = 0; i < height; i++)
        {
            switch (MonoInstance<World>.instance.map.GetBlockType(x, y + i, z))
            {
                case BlockType.Air:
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
        // Attempts fall in a 16-wide square offset 8 blocks from the chunk origin, so trees may
        // reach into neighbouring chunks.
        int startX = chunk.chunkX * Chunk.SIZE_X + 8;
        int startZ = chunk.chunkZ * Chunk.SIZE_Z + 8;
        for (int i = 0; i < countPerChunk; i++)
        {
            if (rand.Next(100) < probabilityPercentage)
            {
                int x = startX + rand.Next(16);
                int z = startZ + rand.Next(16);
                int surfaceY = MonoInstance<World>.instance.map.GetPrecipitationHeight(x, z);
                // levelCount runs from 1 to maxLevelCount - 1 because Next excludes its upper
                // bound. With minHeight 5 and three levels, the trunk is 14 or 15 tall.
                int levelCount = rand.Next(1, maxLevelCount);
                int height = minHeight + rand.Next(2) + levelCount * 3;
                // The surface must be between 1 and 99, and only the three corroded dirt types
                // below it accept a tree.
                if (surfaceY >= 1 && surfaceY < 100)
                {
                    BlockType blockType = MonoInstance<World>.instance.map.GetBlockType(x, surfaceY - 1, z);
                    switch (blockType)
                    {
                        case BlockType.CorrodedDirt:
                        case BlockType.CorrodedDirtLight:
                        case BlockType.CorrodedDirtSurface:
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
        // No ground type is checked here. False means the column failed CheckValidity and nothing
        // was placed.
        System.Random worldRandom = MonoInstance<World>.instance.worldRandom;
        int levelCount = worldRandom.Next(1, maxLevelCount);
        int height = minHeight + worldRandom.Next(2) + levelCount * 3;
        if (!CheckValidity(worldX, worldY, worldZ, height))
        {
            return false;
        }
        GenerateTree(worldX, worldY, worldZ, height, levelCount, worldRandom, updateHeight: true);
        return true;
    }

    private void GenerateTree(int x, int y, int z, int height, int levelCount, Random rand, bool updateHeight = false)
    {
        for (int i = 0; i < height; i++)
        {
            MonoInstance<World>.instance.map.SetBlockType(x, y + i, z, BlockType.Wood);
        }
        // Leaf levels are measured from one block above the trunk top, and each level sits three
        // blocks lower than the one before.
        y += height;
        int direction = 0;
        for (int level = 0; level < levelCount; level++)
        {
            // Adding 1 to 3 modulo 4 means each level faces a different side from the level just
            // before it.
            direction = (direction + rand.Next(3) + 1) % 4;
            ShuffleLeaves(rand);
            int offsetX = 0;
            int offsetY = -2;
            int offsetZ = 0;
            int cellX = 0;
            int cellY = 0;
            int cellZ = 0;
            int rowLength = 4;
            // Directions 0 and 2 use 4-wide X rows and 3 Z rows, on the -Z or +Z side of the
            // trunk. Directions 1 and 3 use 3-wide rows and 4 Z rows, on the +X or -X side. The
            // start of the other axis shifts by 0 or 1 at random.
            switch (direction)
            {
                case 0:
                    offsetX = -2 + rand.Next(2);
                    offsetZ = -2;
                    rowLength = 4;
                    break;
                case 1:
                    offsetX = 0;
                    offsetZ = -2 + rand.Next(2);
                    rowLength = 3;
                    break;
                case 2:
                    offsetX = -2 + rand.Next(2);
                    offsetZ = 0;
                    rowLength = 4;
                    break;
                case 3:
                    offsetX = -2;
                    offsetZ = -2 + rand.Next(2);
                    rowLength = 3;
                    break;
            }
            // The cell counter advances before each flag is used, so flag k lands on cell k + 1 in
            // row order: flag 0 lands at cellX 1, with rowLength 4 flag 3 wraps to cellZ 1, and
            // flag 35 wraps to cellY 3.
            for (int k = 0; k < leavesFlag.Length; k++)
            {
                cellX++;
                if (cellX >= rowLength)
                {
                    cellX = 0;
                    cellZ++;
                    if (cellZ >= 7 - rowLength)
                    {
                        cellZ = 0;
                        cellY++;
                    }
                }
                if (leavesFlag[k])
                {
                    int worldX = x + cellX + offsetX;
                    // offsetY -2 puts cellY 0 of level 0 one block below the trunk top, so that
                    // level spans four heights, from there up to two above the trunk top.
                    int worldY = y + cellY + offsetY - level * 3;
                    int worldZ = z + cellZ + offsetZ;
                    int chunkIndexX = worldX >> 4;
                    int chunkIndexZ = worldZ >> 4;
                    int chunkX = worldX & 0xF;
                    int blockY = worldY;
                    int chunkZ = worldZ & 0xF;
                    Chunk chunk = MonoInstance<World>.instance.map.GetChunk(chunkIndexX, chunkIndexZ);
                    // Only Air is replaced, so the trunk and the terrain survive. With
                    // updateHeight, the chunk's maxPrecipitationHeight is raised to the new leaf.
                    if (chunk.GetBlockType(chunkX, blockY, chunkZ) == BlockType.Air)
                    {
                        chunk.SetBlockType(chunkX, blockY, chunkZ, BlockType.CorrodedLeaves);
                        if (updateHeight && chunk.maxPrecipitationHeight < blockY)
                        {
                            chunk.maxPrecipitationHeight = blockY;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets between 6 and 14 leading flags true (10, plus 0 to 4, minus 0 to 4) and clears the
    /// rest. It then swaps each later slot with a random earlier one to scatter them; the swaps
    /// keep the number of true flags the same.
    /// </summary>
    private void ShuffleLeaves(Random rand)
    {
        int leavesCount = LEAVES_COUNT + rand.Next(5) - rand.Next(5);
        Array.Clear(leavesFlag, 0, leavesFlag.Length);
        for (int i = 0; i < leavesCount; i++)
        {
            leavesFlag[i] = true;
        }
        for (int j = leavesCount; j < leavesFlag.Length; j++)
        {
            int swapIndex = rand.Next(j);
            bool temp = leavesFlag[j];
            leavesFlag[j] = leavesFlag[swapIndex];
            leavesFlag[swapIndex] = temp;
        }
    }
}
