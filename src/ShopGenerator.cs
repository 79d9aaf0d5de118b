/// <summary>
/// Builds the shop stall of the base camp: a plank floor at the given level, log corner posts, plank side and back
/// walls, a counter across the front with a gap to walk in, under a roof of coloured wood chosen by the variant.
/// </summary>
public class ShopGenerator
{
    private const int HALF_SIZE = 2;

    private const int WALL_HEIGHT = 3;

    /// <summary>
    /// The roof of each variant.
    /// </summary>
    private static readonly BlockType[] roofTypes = new BlockType[]
    {
        BlockType.RedWood,
        BlockType.BlueWood,
        BlockType.GreenWood,
        BlockType.YellowWood,
        BlockType.OrangeWood
    };

    private Map map;

    public ShopGenerator(Map worldData)
    {
        map = worldData;
    }

    /// <summary>
    /// Builds the stall centred on (x, z) with its floor under level y; returns the chunk it stands in,
    /// or null when the place is not loaded.
    /// </summary>
    public Chunk GenerateBuilding(int x, int y, int z, int variant)
    {
        for (int dx = -HALF_SIZE; dx <= HALF_SIZE; dx++)
        {
            for (int dz = -HALF_SIZE; dz <= HALF_SIZE; dz++)
            {
                if (!map.IsBlockExist(x + dx, y - 1, z + dz) || !map.IsBlockExist(x + dx, y + WALL_HEIGHT, z + dz))
                {
                    return null;
                }
            }
        }

        for (int dx = -HALF_SIZE; dx <= HALF_SIZE; dx++)
        {
            for (int dz = -HALF_SIZE; dz <= HALF_SIZE; dz++)
            {
                int worldX = x + dx;
                int worldZ = z + dz;
                for (int worldY = map.GetPrecipitationHeight(worldX, worldZ); worldY < y - 1; worldY++)
                {
                    map.SetBlockType(worldX, worldY, worldZ, BlockType.Dirt);
                }
                map.SetBlockType(worldX, y - 1, worldZ, BlockType.WoodPlank);
                for (int dy = 0; dy < WALL_HEIGHT; dy++)
                {
                    map.SetBlockType(worldX, y + dy, worldZ, WallBlock(dx, dy, dz));
                }
                map.SetBlockType(worldX, y + WALL_HEIGHT, worldZ, roofTypes[variant]);
            }
        }
        return map.GetChunk(x >> 4, z >> 4);
    }

    private BlockType WallBlock(int dx, int dy, int dz)
    {
        bool onEdgeX = dx == -HALF_SIZE || dx == HALF_SIZE;
        bool onEdgeZ = dz == -HALF_SIZE || dz == HALF_SIZE;
        if (onEdgeX && onEdgeZ)
        {
            return BlockType.Wood;
        }
        if (onEdgeX || dz == HALF_SIZE)
        {
            return BlockType.WoodPlank;
        }
        // The front: a counter one block high, open in the middle.
        if (dz == -HALF_SIZE && dy == 0 && dx != 0)
        {
            return BlockType.WoodPlank;
        }
        return BlockType.Air;
    }
}
