/// <summary>
/// A sapling (dropped by leaves): planted like a flower, it grows into the tree of its biome when the chunk's
/// random tick reaches it and there is room.
/// </summary>
public class BlockSapling : BlockFlower
{
    // How far from its trunk a grown tree may reach.
    private const int TREE_RADIUS = 4;

    // Grows saplings in biomes that have no trees of their own.
    private static ITreeGenerator defaultTreeGenerator = new TreeGenerator(4, 6, 1, 100);

    public BlockSapling(BlockType type) : base(type)
    {
    }

    /// <summary>
    /// Puts the sapling into the chunk's random ticks.
    /// </summary>
    public override bool NeedRandomUpdate()
    {
        return true;
    }

    public override void UpdateTick(World world, Chunk chunk, int x, int y, int z)
    {
        Map map = world.map;
        int worldX = (chunk.chunkX << 4) + x;
        int worldZ = (chunk.chunkZ << 4) + z;
        // The first tree decorator of the biome wins. Without one, the default generator is used.
        ITreeGenerator treeGenerator = defaultTreeGenerator;
        Biome biome = Biome.biomeList[chunk.GetBiomeAt(x, z)];
        for (int i = 0; i < biome.decoratorList.Count; i++)
        {
            if (biome.decoratorList[i] is ITreeGenerator)
            {
                treeGenerator = (ITreeGenerator)biome.decoratorList[i];
                break;
            }
        }
        // A 9 x 9 square of columns around the trunk. i / size is the x offset and i % size the z
        // offset: i = 0 gives (-4, -4), i = 80 gives (+4, +4).
        int size = TREE_RADIUS * 2 + 1;
        int[] oldHeights = new int[size * size];
        for (int i = 0; i < oldHeights.Length; i++)
        {
            // Heights are taken before growing so that only the columns the tree rises above are
            // relit.
            oldHeights[i] = UpdateColumnHeight(map, worldX + i / size - TREE_RADIUS, worldZ + i % size - TREE_RADIUS);
        }
        // When Generate fails, nothing has changed, so the sapling simply waits for a later tick.
        if (!treeGenerator.Generate(worldX, y, worldZ))
        {
            return;
        }
        // The columns that the tree now covers lose their sky light below it.
        for (int i = 0; i < oldHeights.Length; i++)
        {
            int columnX = worldX + i / size - TREE_RADIUS;
            int columnZ = worldZ + i % size - TREE_RADIUS;
            int height = UpdateColumnHeight(map, columnX, columnZ);
            if (height > oldHeights[i])
            {
                world.lightProcessor.RecalculateSkyLightAroundOnTop(columnX, columnZ, oldHeights[i], height);
            }
            // -1 marks a column outside the map, which has no chunk to mark.
            if (height >= 0)
            {
                Chunk columnChunk = map.GetChunk(columnX >> 4, columnZ >> 4);
                columnChunk.isBlockDirty = true;
                columnChunk.markedUpdate = true;
            }
        }
    }

    /// <summary>
    /// Sets the column's height to its top normal block and returns it (-1 outside the map).
    /// </summary>
    private int UpdateColumnHeight(Map map, int worldX, int worldZ)
    {
        // Only y = 0 is tested; it stands for the whole column.
        if (!map.IsBlockExist(worldX, 0, worldZ))
        {
            return -1;
        }
        Chunk chunk = map.GetChunk(worldX >> 4, worldZ >> 4);
        chunk.UpdateHeightMap(worldX & 15, worldZ & 15);
        return chunk.GetHeight(worldX & 15, worldZ & 15);
    }
}
