/*
 * World decoration that, with a per-mille chance per chunk, raises a sand castle near the chunk's
 * far corner. It first scans a square around the centre and gives up if any ground is above 100 or
 * the heights differ by more than 2. Otherwise it levels the square with sand to the highest
 * ground found, raises notched walls of height blocks along its edges, and builds a tower at each
 * corner with a battlement band, a roof ring and turret blocks. All reads and writes go through
 * the World singleton's map.
 */
using UnityEngine;

public class SandCastleGenerator : DecorationGenerator
{
    private int height;
    /// <summary>
    /// This chance is in thousandths: Decorate builds when rand.Next(1000) is below it, so 50 means
    /// 5 percent.
    /// </summary>
    private int probabilityPermillage;
    private int size;

    public SandCastleGenerator(int height, int size, int probability)
    {
        this.height = height;
        this.size = size;
        this.probabilityPermillage = probability;
    }

    public override void Decorate(Chunk chunk, System.Random rand)
    {
        if (rand.Next(1000) < probabilityPermillage)
        {
            // The centre sits on the chunk's last column, so the castle reaches into neighbouring
            // chunks. With a chunk width of 16, chunkX 2 gives 2*16+16-1 = 47.
            int centerX = (chunk.chunkX * Chunk.SIZE_X) + Chunk.SIZE_X - 1;
            int centerZ = (chunk.chunkZ * Chunk.SIZE_Z) + Chunk.SIZE_Z - 1;
            int y = Chunk.SIZE_Y;
            int topY = -1;
            // The scan reaches size+2 past the footprint on each side. y and topY track the lowest
            // and highest precipitation height seen, and the method returns as soon as either test
            // fails.
            for (int i = (centerX - size) - 2; i <= (centerX + size) + 2; i++)
            {
                for (int j = (centerZ - size) - 2; j <= (centerZ + size) + 2; j++)
                {
                    int precipitationHeight = MonoInstance<World>.instance.map.GetPrecipitationHeight(i,
                        j);
                    if (precipitationHeight < y)
                    {
                        y = precipitationHeight;
                    }
                    if (precipitationHeight > topY)
                    {
                        topY = precipitationHeight;
                    }
                    if (precipitationHeight > 100)
                    {
                        return;
                    }
                    // For example, heights of 64 and 67 give a spread of 3, so nothing is built.
                    if ((topY - y) > 2)
                    {
                        return;
                    }
                }
            }
            for (int k = centerX - size; k <= (centerX + size); k++)
            {
                for (int m = centerZ - size; m <= (centerZ + size); m++)
                {
                    // Each column is levelled by filling sand from its current surface up to, but
                    // not including, topY.
                    for (int n = MonoInstance<World>.instance.map.GetPrecipitationHeight(k, m); n < topY; n++)
                    {
                        MonoInstance<World>.instance.map.SetBlockType(k, n, m, BlockType.Sand);
                    }
                    int offsetX = Mathf.Abs(k - centerX);
                    int offsetZ = Mathf.Abs(m - centerZ);
                    // This matches edge cells only, excluding the four corners, which the tower
                    // branch handles.
                    if (((offsetX == size) && (offsetZ != size)) || ((offsetX != size) && (offsetZ ==
                        size)))
                    {
                        int wallTop = topY + height;
                        // This is the distance along the wall from the centre line, taken on the
                        // axis that is not at the edge.
                        int alongWall = (offsetX != size) ? offsetX : offsetZ;
                        // The top is lowered by one within 2 of the centre line and on 2 of every
                        // 6 cells beyond, which leaves notches. For example, alongWall 6 gives
                        // (6-2)%6 = 4, which is lowered; alongWall 8 gives 0, which stays at full
                        // height.
                        if (alongWall < 2)
                        {
                            wallTop--;
                        }
                        else if (((alongWall - 2)%6) > 3)
                        {
                            wallTop--;
                        }
                        for (int wallY = topY; wallY <= wallTop; wallY++)
                        {
                            MonoInstance<World>.instance.map.SetBlockType(k, wallY, m, BlockType.Sand);
                        }
                    }
                    // Only corner cells get a tower.
                    if (((Mathf.Abs(k - centerX) == size) && (Mathf.Abs(m - centerZ) == size)) ||
                        ((Mathf.Abs(k - centerX) == size) && (Mathf.Abs(m - centerZ) == size)))
                    {
                        for (int diagonal = 0; diagonal < Vector2i.DiagonalDirections.Length; diagonal++)
                        {
                            // Diagonal neighbours are filled from their surface up to
                            // topY+height+1, one above the full wall top.
                            for (int cornerY = MonoInstance<World>.instance.map.GetPrecipitationHeight(k +
                                Vector2i.DiagonalDirections[diagonal].x, m + Vector2i.DiagonalDirections[
                                    diagonal].z); cornerY <= ((topY + height) + 1); cornerY++)
                            {
                                MonoInstance<World>.instance.map.SetBlockType((k +
                                    Vector2i.DiagonalDirections[diagonal].x), cornerY, (m +
                                        Vector2i.DiagonalDirections[diagonal].z), BlockType.Sand);
                            }
                        }
                        for (int direction = 0; direction < Vector2i.Directions.Length; direction++)
                        {
                            // Side neighbours are filled only up to topY+height-3. The next loop
                            // adds a band at topY+height and +1, so a two-block gap is left below
                            // it.
                            for (int sideY = MonoInstance<World>.instance.map.GetPrecipitationHeight(k +
                                Vector2i.Directions[direction].x, m + Vector2i.Directions[direction].z);
                                sideY < ((topY + height) - 2); sideY++)
                            {
                                MonoInstance<World>.instance.map.SetBlockType((k + Vector2i.Directions[
                                    direction].x), sideY, (m + Vector2i.Directions[direction].z),
                                        BlockType.Sand);
                            }
                            for (int battlementY = topY + height; battlementY <= ((topY + height) + 1); 
                                battlementY++)
                            {
                                MonoInstance<World>.instance.map.SetBlockType((k + Vector2i.Directions[
                                    direction].x), battlementY, (m + Vector2i.Directions[direction].z),
                                        BlockType.Sand);
                            }
                        }
                        // A 5x5 ring two above the wall top, with the centre column left out.
                        int roofY = (topY + height) + 2;
                        for (int dx = -2; dx <= 2; dx++)
                        {
                            for (int dz = -2; dz <= 2; dz++)
                            {
                                if ((dx != 0) || (dz != 0))
                                {
                                    MonoInstance<World>.instance.map.SetBlockType((k + dx), roofY, (
                                        m + dz), BlockType.Sand);
                                }
                            }
                        }
                        // Single blocks at twice each diagonal offset, one level above the roof
                        // ring.
                        int turretY = (topY + height) + 3;
                        for (int diagonal = 0; diagonal < Vector2i.DiagonalDirections.Length; diagonal++)
                        {
                            MonoInstance<World>.instance.map.SetBlockType((k + (
                                Vector2i.DiagonalDirections[diagonal].x*2)), turretY, (m + (
                                    Vector2i.DiagonalDirections[diagonal].z*2)), BlockType.Sand);
                        }
                    }
                }
            }
        }
    }
}
