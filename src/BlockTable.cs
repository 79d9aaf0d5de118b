/// <summary>
/// A table: a board on four legs.
/// </summary>
public class BlockTable : Block
{
    /// <summary>
    /// Each row is a box, its minimum x, y, z then its maximum, in block units: the board spans y
    /// 0.875 to 1, and each leg, 0.125 square and 0.0625 in from two edges, rises to 0.875.
    /// </summary>
    private static readonly float[][] tableParts = new float[][]
    {
        new float[] { 0f, 0.875f, 0f, 1f, 1f, 1f },
        new float[] { 0.0625f, 0f, 0.0625f, 0.1875f, 0.875f, 0.1875f },
        new float[] { 0.8125f, 0f, 0.0625f, 0.9375f, 0.875f, 0.1875f },
        new float[] { 0.0625f, 0f, 0.8125f, 0.1875f, 0.875f, 0.9375f },
        new float[] { 0.8125f, 0f, 0.8125f, 0.9375f, 0.875f, 0.9375f }
    };

    public BlockTable(BlockType type, DiggingType material) : base(type, material)
    {
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        for (int i = 0; i < tableParts.Length; i++)
        {
            // Every part is its own box, lit by the same blockLight.
            meshGenerator.AddBox(chunk, type, x, y, z, blockLight, tableParts[i]);
        }
    }
}
