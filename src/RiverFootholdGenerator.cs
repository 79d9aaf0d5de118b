/// <summary>
/// Gives a player who stands in water something to stand on: the water just under level y, within radius blocks
/// of (x, z), becomes wooden planks.
/// </summary>
public class RiverFootholdGenerator
{
    private Map map;

    public RiverFootholdGenerator(Map worldData)
    {
        map = worldData;
    }

    /// <summary>
    /// Lays the foothold; returns the chunk of (x, z) when anything was laid, else null.
    /// </summary>
    public Chunk GenerateBuilding(int x, int y, int z, int radius)
    {
        bool isBuilt = false;
        for (int dx = -radius; dx <= radius; dx++)
        {
            for (int dz = -radius; dz <= radius; dz++)
            {
                if (map.IsBlockExist(x + dx, y - 1, z + dz) && map.GetBlock(x + dx, y - 1, z + dz).IsWater())
                {
                    map.SetBlockType(x + dx, y - 1, z + dz, BlockType.WoodPlank);
                    isBuilt = true;
                }
            }
        }
        if (!isBuilt)
        {
            return null;
        }
        return map.GetChunk(x >> 4, z >> 4);
    }
}
