using System;

/// <summary>
/// A wooden house on fairly flat ground in the plains: a plank floor, walls of logs and planks height blocks tall
/// with a glass window in three walls and a doorway in the fourth, under a flat plank roof.
/// It spans size blocks each way from its centre. Built in probabilityPermillage of the chunks.
/// </summary>
public class HouseGenerator : DecorationGenerator
{
    private int height;

    private int size;

    private int probabilityPermillage;

    public HouseGenerator(int height, int size, int probability)
    {
        this.height = height;
        this.size = size;
        probabilityPermillage = probability;
    }

    public override void Decorate(Chunk chunk, Random rand)
    {
        // Building goes ahead with a chance of probabilityPermillage in 1000: a value of 25 builds
        // in about 25 of every 1000 chunks.
        if (rand.Next(1000) >= probabilityPermillage)
        {
            return;
        }
        Map map = MonoInstance<World>.instance.map;
        // The centre is the chunk's last block on x and z, so the house reaches size blocks into
        // the neighbouring chunks. For example, were SIZE_X 16, chunk 2 would give x 47.
        int centerX = chunk.chunkX * Chunk.SIZE_X + Chunk.SIZE_X - 1;
        int centerZ = chunk.chunkZ * Chunk.SIZE_Z + Chunk.SIZE_Z - 1;

        int floorY = FindFloor(map, centerX, centerZ, size);
        if (floorY < 0)
        {
            return;
        }

        for (int x = centerX - size; x <= centerX + size; x++)
        {
            for (int z = centerZ - size; z <= centerZ + size; z++)
            {
                // Ground below the floor is filled with dirt so the house stands on solid ground.
                // The layer just under the floor is then overwritten with planks.
                for (int y = map.GetPrecipitationHeight(x, z); y < floorY; y++)
                {
                    map.SetBlockType(x, y, z, BlockType.Dirt);
                }
                // The floor is at floorY - 1, the walls run from floorY to floorY + height - 1,
                // and the roof is at floorY + height.
                map.SetBlockType(x, floorY - 1, z, BlockType.WoodPlank);
                for (int y = floorY; y < floorY + height; y++)
                {
                    map.SetBlockType(x, y, z, WallBlock(x - centerX, y - floorY, z - centerZ));
                }
                map.SetBlockType(x, floorY + height, z, BlockType.WoodPlank);
            }
        }
    }

    /// <summary>
    /// What stands at an offset from the centre of the floor: logs at the corners, planks along the walls with a
    /// window in the middle of the east, west and north walls and a doorway in the south wall, air inside.
    /// </summary>
    private BlockType WallBlock(int dx, int dy, int dz)
    {
        bool onEdgeX = dx == -size || dx == size;
        bool onEdgeZ = dz == -size || dz == size;
        if (onEdgeX && onEdgeZ)
        {
            return BlockType.Wood;
        }
        if (!onEdgeX && !onEdgeZ)
        {
            return BlockType.Air;
        }
        // This is checked before the window rule so that the doorway's second layer (dy 1) stays
        // air instead of glass.
        if (dz == -size && dx == 0 && dy < 2)
        {
            return BlockType.Air;
        }
        // Windows sit on the second layer in the middle of each wall: dx 0 on a z edge, or dz 0 on
        // an x edge.
        if ((dx == 0 || dz == 0) && dy == 1)
        {
            return BlockType.Glass;
        }
        return BlockType.WoodPlank;
    }

    /// <summary>
    /// The height of the floor for a building spanning radius blocks each way from (centerX, centerZ): the
    /// ground's highest point, or -1 when the ground differs by more than two blocks or is out of range.
    /// </summary>
    public static int FindFloor(Map map, int centerX, int centerZ, int radius)
    {
        // minY starts above any real height so that the first column sets it.
        int minY = Chunk.SIZE_Y;
        int floorY = -1;
        for (int x = centerX - radius; x <= centerX + radius; x++)
        {
            for (int z = centerZ - radius; z <= centerZ + radius; z++)
            {
                int y = map.GetPrecipitationHeight(x, z);
                // Any column whose height is outside 1 to 100 rejects the whole site.
                if (y < 1 || y > 100)
                {
                    return -1;
                }
                minY = Math.Min(minY, y);
                floorY = Math.Max(floorY, y);
                // The site is rejected as soon as the highest and lowest columns differ by more
                // than 2: heights 5 and 8 fail, while 5 and 7 pass with a floor of 7.
                if (floorY - minY > 2)
                {
                    return -1;
                }
            }
        }
        return floorY;
    }
}
