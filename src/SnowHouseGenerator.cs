using System;

/// <summary>
/// An igloo on fairly flat snowy ground: a hollow dome of solid snow, size blocks across, on a solid snow floor,
/// with a doorway on its south side. Built in probabilityPermillage of the chunks.
/// </summary>
public class SnowHouseGenerator : DecorationGenerator
{
    private int size;

    private int probabilityPermillage;

    public SnowHouseGenerator(int size, int probability)
    {
        this.size = size;
        probabilityPermillage = probability;
    }

    public override void Decorate(Chunk chunk, Random rand)
    {
        if (rand.Next(1000) >= probabilityPermillage)
        {
            return;
        }
        Map map = MonoInstance<World>.instance.obleTro_Map;
        int radius = size / 2;
        int centerX = chunk.chunkX * 16 + 16 - 1;
        int centerZ = chunk.chunkZ * 16 + 16 - 1;

        // The ground may differ by two blocks at most; the floor is laid on its highest point.
        int minY = Chunk.SIZE_Y;
        int floorY = -1;
        for (int x = centerX - radius; x <= centerX + radius; x++)
        {
            for (int z = centerZ - radius; z <= centerZ + radius; z++)
            {
                int y = map.GetPrecipitationHeight(x, z);
                if (y < 1 || y > 100)
                {
                    return;
                }
                minY = Math.Min(minY, y);
                floorY = Math.Max(floorY, y);
                if (floorY - minY > 2)
                {
                    return;
                }
            }
        }

        for (int dx = -radius; dx <= radius; dx++)
        {
            for (int dz = -radius; dz <= radius; dz++)
            {
                int x = centerX + dx;
                int z = centerZ + dz;
                if (dx * dx + dz * dz > (radius + 0.5f) * (radius + 0.5f))
                {
                    continue;
                }
                for (int y = map.GetPrecipitationHeight(x, z); y < floorY; y++)
                {
                    map.SetBlockType(x, y, z, BlockType.SolidSnow);
                }
                map.SetBlockType(x, floorY - 1, z, BlockType.SolidSnow);
                for (int dy = 0; dy <= radius; dy++)
                {
                    float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
                    if (distance > radius + 0.5f)
                    {
                        continue;
                    }
                    BlockType type = BlockType.Air;
                    if (distance > radius - 0.5f)
                    {
                        type = BlockType.SolidSnow;
                    }
                    // The doorway: two blocks high, through the south wall.
                    if (dx == 0 && dz < 0 && dy < 2)
                    {
                        type = BlockType.Air;
                    }
                    map.SetBlockType(x, floorY + dy, z, type);
                }
            }
        }
    }
}
