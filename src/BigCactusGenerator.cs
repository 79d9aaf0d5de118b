using System;

/// <summary>
/// The big desert cactus: a trunk minHeight to maxHeight blocks tall on sand, with two arms on opposite sides,
/// each going one block out from the trunk and then armLength blocks up.
/// </summary>
public class BigCactusGenerator : DecorationGenerator
{
    private int minHeight;

    private int maxHeight;

    private int armLength;

    private int countPerChunk;

    private int probabilityPercentage;

    public BigCactusGenerator(int minHeight, int maxHeight, int armLength, int count, int probabilityPercentage)
    {
        this.minHeight = minHeight;
        this.maxHeight = maxHeight;
        this.armLength = armLength;
        countPerChunk = count;
        this.probabilityPercentage = probabilityPercentage;
    }

    /// <summary>
    /// Each of the countPerChunk attempts first passes a roll with chance probabilityPercentage /
    /// 100. A value of 0 never places a cactus, and 100 or more always goes on to pick a spot.
    /// </summary>
    public override void Decorate(Chunk chunk, Random rand)
    {
        Map map = MonoInstance<World>.instance.map;
        // x falls between chunkX * SIZE_X + 8 and chunkX * SIZE_X + 23, and z works the same way
        // on its own axis.
        int startX = chunk.chunkX * Chunk.SIZE_X + 8;
        int startZ = chunk.chunkZ * Chunk.SIZE_Z + 8;
        for (int i = 0; i < countPerChunk; i++)
        {
            if (rand.Next(100) < probabilityPercentage)
            {
                int x = startX + rand.Next(16);
                int z = startZ + rand.Next(16);
                int y = map.GetPrecipitationHeight(x, z);
                // Both bounds are inclusive, so 3 and 5 give 3, 4 or 5. The height is drawn before
                // the checks, so every attempt that passes the roll uses the same three draws
                // whether or not a cactus is placed.
                int height = rand.Next(minHeight, maxHeight + 1);
                // y >= 1 keeps y - 1 inside the map, and the trunk top must stay below SIZE_Y.
                // Because && short-circuits, the 3x3 scan runs only on sand spots that pass the
                // height test.
                if (y >= 1 && y + height < Chunk.SIZE_Y && map.GetBlockType(x, y - 1, z) == BlockType.Sand && IsFree(map, x, y, z, height))
                {
                    GenerateCactus(map, x, y, z, height, rand);
                }
            }
        }
    }

    /// <summary>
    /// Everything within a block of the trunk is air, from the ground to the top.
    /// </summary>
    private bool IsFree(Map map, int x, int y, int z, int height)
    {
        // The 3x3 scan covers the trunk column and both arm columns, from y to y + height - 1.
        for (int j = 0; j < height; j++)
        {
            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dz = -1; dz <= 1; dz++)
                {
                    if (!map.IsAirBlock(x + dx, y + j, z + dz))
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    private void GenerateCactus(Map map, int x, int y, int z, int height, Random rand)
    {
        for (int j = 0; j < height; j++)
        {
            map.SetBlockType(x, y + j, z, BlockType.Cactus);
        }
        // The arms stick out along x or along z, on both sides, from random heights above the ground.
        bool alongX = rand.Next(2) == 0;
        for (int side = -1; side <= 1; side += 2)
        {
            int armX = x + (alongX ? side : 0);
            int armZ = z + (alongX ? 0 : side);
            // Each arm draws its own start, from y + 1 to y + height - 2. For example, height 5
            // gives y + 1 to y + 3. For heights of 1 or 2, Math.Max keeps the bound passed to Next
            // at 1, so the arm starts at y + 1.
            int armY = y + 1 + rand.Next(Math.Max(1, height - 2));
            // j runs up to armLength inclusive, so each arm column holds armLength + 1 blocks. Arm
            // blocks at or above y + height lie outside IsFree's scan, so only the air test below
            // guards them.
            for (int j = 0; j <= armLength && armY + j < Chunk.SIZE_Y; j++)
            {
                if (map.IsAirBlock(armX, armY + j, armZ))
                {
                    map.SetBlockType(armX, armY + j, armZ, BlockType.Cactus);
                }
            }
        }
    }
}
