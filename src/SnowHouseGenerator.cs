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
        // The chance is per mille: probability 5 builds in 5 of 1000 chunks.
        if (rand.Next(1000) >= probabilityPermillage)
        {
            return;
        }
        Map map = MonoInstance<World>.instance.map;
        // An even size rounds down in effect: size 6 gives radius 3, a dome 7 blocks across.
        int radius = size / 2;
        // The centre is the chunk's last column: chunkX 1 gives x 31.
        int centerX = chunk.chunkX * Chunk.SIZE_X + Chunk.SIZE_X - 1;
        int centerZ = chunk.chunkZ * Chunk.SIZE_Z + Chunk.SIZE_Z - 1;

        int floorY = HouseGenerator.FindFloor(map, centerX, centerZ, radius);
        // A negative floor means no suitable ground was found, and nothing is built.
        if (floorY < 0)
        {
            return;
        }

        for (int dx = -radius; dx <= radius; dx++)
        {
            for (int dz = -radius; dz <= radius; dz++)
            {
                int x = centerX + dx;
                int z = centerZ + dz;
                // Only columns within radius + 0.5 of the centre belong to the round footprint.
                if (dx * dx + dz * dz > (radius + 0.5f) * (radius + 0.5f))
                {
                    continue;
                }
                // Where the ground lies below the floor, snow fills the gap up to it.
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
                    // The shell is the band between radius - 0.5 and radius + 0.5, about one block
                    // thick. Everything inside is set to air.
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
