using System.Collections.Generic;

/// <summary>
/// Keeps the map's light levels (Chunk.lights: sky light in the low four bits, block light in the high four) right
/// when blocks change. Light spreads one level less per step into every cell that is not a normal block; full sky
/// light also goes straight down without loss. Torches, lamps and fire give 15, light flowers 11, a burning
/// furnace or oven 15. Every chunk whose light changes is marked isLightDirt, so that it is meshed again.
/// </summary>
public class LightProcessor
{
    /// <summary>
    /// A queued cell. Darkening uses level as the old light there; spreading reads the current map
    /// value instead.
    /// </summary>
    private struct LightNode
    {
        public int x;
        public int y;
        public int z;
        public int level;

        public LightNode(int x, int y, int z, int level)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.level = level;
        }
    }

    // Neighbour offsets in BlockFromDirection order: Up, Down, Left, Forward, Right, Back.
    private const int DOWN = 1;
    private static readonly int[] offsetX = { 0, 0, -1, 0, 1, 0 };
    /// <summary>
    /// Index DOWN (1) is the only face with negative y, so GetPassedLevel can tell a straight-down
    /// step.
    /// </summary>
    private static readonly int[] offsetY = { 1, -1, 0, 0, 0, 0 };
    private static readonly int[] offsetZ = { 0, 0, 0, 1, 0, -1 };

    /// <summary>
    /// The sky and block passes share both queues; every Process method drains its queue to empty
    /// before returning.
    /// </summary>
    private Queue<LightNode> darkenQueue = new Queue<LightNode>();
    private Queue<LightNode> spreadQueue = new Queue<LightNode>();

    /// <summary>
    /// The block at the position now gives lightValue (0 when it gives none or stops light): the light that came
    /// through or from it is taken away and the light around spreads again.
    /// </summary>
    public void RecalculateBlockLightAround(int worldX, int worldY, int worldZ, int lightValue)
    {
        Recalculate(false, worldX, worldY, worldZ, lightValue);
    }

    /// <summary>
    /// The cell at the position now has sky light lightValue (0 under a block placed there, 15 when it opened to
    /// the sky); the sky light around it is worked out again.
    /// </summary>
    public void RecalculateSkyLightAround(int worldX, int worldY, int worldZ, int lightValue)
    {
        Recalculate(true, worldX, worldY, worldZ, lightValue);
    }

    /// <summary>
    /// A normal block was placed at blockY above the column's old top (height): the cells from blockY down to
    /// height + 1 lose the direct sky light, and get what reaches them from the side.
    /// </summary>
    public void RecalculateSkyLightAroundOnTop(int worldX, int worldZ, int height, int blockY)
    {
        Map map = MonoInstance<World>.instance.map;
        // Stops above height, where the column was already covered.
        for (int y = blockY; y > height; y--)
        {
            if (map.IsBlockExist(worldX, y, worldZ))
            {
                int oldLevel = GetLight(map, true, worldX, y, worldZ);
                SetLight(map, true, worldX, y, worldZ, 0);
                darkenQueue.Enqueue(new LightNode(worldX, y, worldZ, oldLevel));
            }
        }
        ProcessDarken(map, true);
        ProcessSpread(map, true);
    }

    /// <summary>
    /// Lights a chunk whose blocks were just generated or loaded: sky light down every column to its first normal
    /// block, the blocks' own light, then both spread, also to and from the loaded chunks around it.
    /// </summary>
    public void CalculateChunkLight(Chunk chunk)
    {
        Map map = MonoInstance<World>.instance.map;
        int chunkBlockX = chunk.chunkX << Chunk.SIZE_X_BITS;
        int chunkBlockZ = chunk.chunkZ << Chunk.SIZE_Z_BITS;
        int[] tops = new int[Chunk.SIZE_X * Chunk.SIZE_Z];
        for (int x = 0; x < Chunk.SIZE_X; x++)
        {
            for (int z = 0; z < Chunk.SIZE_Z; z++)
            {
                // top stays -1 for a column with no normal block, so every cell of it gets sky
                // light 15.
                int top = -1;
                for (int y = Chunk.SIZE_Y - 1; y >= 0; y--)
                {
                    if (top < 0 && chunk.GetBlock(x, y, z).RenderAsNormalBlock())
                    {
                        top = y;
                    }
                    // The first normal block and every cell under it get sky light 0.
                    chunk.SetSkyLight(x, y, z, (byte)(top < 0 ? 15 : 0));
                    int emission = GetEmission(map, chunkBlockX + x, y, chunkBlockZ + z);
                    chunk.SetBlockLight(x, y, z, (byte)emission);
                    if (emission > 0)
                    {
                        spreadQueue.Enqueue(new LightNode(chunkBlockX + x, y, chunkBlockZ + z, emission));
                    }
                }
                tops[x * Chunk.SIZE_Z + z] = top;
            }
        }
        // Block light is spread fully before the sky pass starts, since both passes use
        // spreadQueue.
        AddBorderLight(map, false, chunkBlockX, chunkBlockZ);
        ProcessSpread(map, false);

        // Open-sky cells spread sideways only where a neighbouring column is covered at their height.
        for (int x = 0; x < Chunk.SIZE_X; x++)
        {
            for (int z = 0; z < Chunk.SIZE_Z; z++)
            {
                int top = tops[x * Chunk.SIZE_Z + z];
                int highestNeighborTop = top;
                // Faces 2 to 5 are the four sideways neighbours.
                for (int i = 2; i < 6; i++)
                {
                    int nx = x + offsetX[i];
                    int nz = z + offsetZ[i];
                    int neighborTop;
                    if (nx >= 0 && nx < Chunk.SIZE_X && nz >= 0 && nz < Chunk.SIZE_Z)
                    {
                        neighborTop = tops[nx * Chunk.SIZE_Z + nz];
                    }
                    else
                    {
                        // Outside the chunk, the neighbour's top comes from the map.
                        neighborTop = map.GetHeight(chunkBlockX + nx, chunkBlockZ + nz);
                    }
                    highestNeighborTop = neighborTop > highestNeighborTop ? neighborTop : highestNeighborTop;
                }
                // Only cells from top + 1 up to the highest neighbour top face a covered cell;
                // higher ones border only open sky at 15. With top 60 and neighbour tops 58 and
                // 64, cells 61 to 64 are queued.
                for (int y = top + 1; y <= highestNeighborTop; y++)
                {
                    spreadQueue.Enqueue(new LightNode(chunkBlockX + x, y, chunkBlockZ + z, 15));
                }
            }
        }
        AddBorderLight(map, true, chunkBlockX, chunkBlockZ);
        ProcessSpread(map, true);
    }

    /// <summary>
    /// Queues the lit cells of the neighbouring chunks that touch the chunk, so that their light comes in.
    /// </summary>
    private void AddBorderLight(Map map, bool isSky, int chunkBlockX, int chunkBlockZ)
    {
        for (int i = 0; i < Chunk.SIZE_X; i++)
        {
            for (int y = 0; y < Chunk.SIZE_Y; y++)
            {
                AddLitCell(map, isSky, chunkBlockX - 1, y, chunkBlockZ + i);
                AddLitCell(map, isSky, chunkBlockX + Chunk.SIZE_X, y, chunkBlockZ + i);
                AddLitCell(map, isSky, chunkBlockX + i, y, chunkBlockZ - 1);
                AddLitCell(map, isSky, chunkBlockX + i, y, chunkBlockZ + Chunk.SIZE_Z);
            }
        }
    }

    private void AddLitCell(Map map, bool isSky, int x, int y, int z)
    {
        if (map.IsBlockExist(x, y, z))
        {
            int level = GetLight(map, isSky, x, y, z);
            // A level-1 cell would pass 0, so it is not queued.
            if (level > 1)
            {
                spreadQueue.Enqueue(new LightNode(x, y, z, level));
            }
        }
    }

    /// <summary>
    /// The light that a block gives by itself (the same levels that BlockAdder and BlockFurnance set).
    /// </summary>
    private int GetEmission(Map map, int x, int y, int z)
    {
        switch (map.GetBlockType(x, y, z))
        {
            case BlockType.Torch:
            case BlockType.Fire:
            case BlockType.Lamp:
                return 15;
            case BlockType.LightFlower:
                return 11;
            case BlockType.Furnance:
            case BlockType.Oven:
                // Furnaces and ovens give light only while their converter is processing.
                return MonoInstance<World>.instance.itemConverterCtrl.IsConverterProcessing(new Vector3i(x, y, z)) ? 15 : 0;
        }
        return 0;
    }

    private int GetLight(Map map, bool isSky, int x, int y, int z)
    {
        return isSky ? map.GetSkyLight(x, y, z) : map.GetBlockLight(x, y, z);
    }

    /// <summary>
    /// The level that a cell of the given level passes to its neighbour on the given side.
    /// </summary>
    private int GetPassedLevel(bool isSky, int face, int level)
    {
        // Only full sky light keeps its level going down: 15 above stays 15 below, while 14 passes
        // 13 in any direction.
        if (isSky && face == DOWN && level == 15)
        {
            return 15;
        }
        return level - 1;
    }

    /// <summary>
    /// Takes away the light that came through the darkened cells, and queues the cells lit from elsewhere that
    /// border them so that their light spreads back in.
    /// </summary>
    private void ProcessDarken(Map map, bool isSky)
    {
        while (darkenQueue.Count > 0)
        {
            LightNode node = darkenQueue.Dequeue();
            for (int face = 0; face < 6; face++)
            {
                int x = node.x + offsetX[face];
                int y = node.y + offsetY[face];
                int z = node.z + offsetZ[face];
                if (!map.IsBlockExist(x, y, z))
                {
                    continue;
                }
                int level = GetLight(map, isSky, x, y, z);
                // node.level is the old level, because the map already holds 0 there.
                int passedLevel = GetPassedLevel(isSky, face, node.level);
                // A neighbour at or below what this cell passed may have been lit through it, so
                // it is cleared and followed further. A brighter one has another source, so it is
                // queued to spread back.
                if (level != 0 && level <= passedLevel)
                {
                    SetLight(map, isSky, x, y, z, 0);
                    darkenQueue.Enqueue(new LightNode(x, y, z, level));
                    if (!isSky)
                    {
                        // A cleared emitter gets its own light back at once and spreads it again.
                        int emission = GetEmission(map, x, y, z);
                        if (emission > 0)
                        {
                            SetLight(map, false, x, y, z, emission);
                            spreadQueue.Enqueue(new LightNode(x, y, z, emission));
                        }
                    }
                }
                else if (level > passedLevel)
                {
                    spreadQueue.Enqueue(new LightNode(x, y, z, level));
                }
            }
        }
    }

    private void ProcessSpread(Map map, bool isSky)
    {
        while (spreadQueue.Count > 0)
        {
            LightNode node = spreadQueue.Dequeue();
            // The current map level is read, so a cell raised again after it was queued spreads
            // the higher value.
            int nodeLevel = GetLight(map, isSky, node.x, node.y, node.z);
            for (int face = 0; face < 6; face++)
            {
                int passedLevel = GetPassedLevel(isSky, face, nodeLevel);
                int x = node.x + offsetX[face];
                int y = node.y + offsetY[face];
                int z = node.z + offsetZ[face];
                // Normal blocks never take light, and a passed level of 0 or less stops here.
                if (passedLevel <= 0 || !map.IsBlockExist(x, y, z) || map.GetBlock(x, y, z).RenderAsNormalBlock())
                {
                    continue;
                }
                // Light only rises here, which ends the loop: a cell can rise at most 15 times.
                if (GetLight(map, isSky, x, y, z) < passedLevel)
                {
                    SetLight(map, isSky, x, y, z, passedLevel);
                    spreadQueue.Enqueue(new LightNode(x, y, z, passedLevel));
                }
            }
        }
    }

    private void Recalculate(bool isSky, int worldX, int worldY, int worldZ, int lightValue)
    {
        Map map = MonoInstance<World>.instance.map;
        // Positions outside the map's existing blocks are ignored.
        if (!map.IsBlockExist(worldX, worldY, worldZ))
        {
            return;
        }
        darkenQueue.Enqueue(new LightNode(worldX, worldY, worldZ, GetLight(map, isSky, worldX, worldY, worldZ)));
        // Cleared before darkening so that its neighbours are not lit again from it.
        SetLight(map, isSky, worldX, worldY, worldZ, 0);
        ProcessDarken(map, isSky);
        // Set only after darkening, which could otherwise clear it through a neighbour.
        SetLight(map, isSky, worldX, worldY, worldZ, lightValue);
        if (lightValue > 0)
        {
            spreadQueue.Enqueue(new LightNode(worldX, worldY, worldZ, lightValue));
        }
        ProcessSpread(map, isSky);
    }

    private void SetLight(Map map, bool isSky, int x, int y, int z, int level)
    {
        if (isSky)
        {
            map.SetSkyLight(x, y, z, (byte)level);
        }
        else
        {
            map.SetBlockLight(x, y, z, (byte)level);
        }
        // Every call marks the chunk for meshing again, even when the level is unchanged.
        map.MarkBlockLightDirt(x, y, z);
    }
}
