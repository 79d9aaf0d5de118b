/// <summary>
/// Stairs: a lower half slab and an upper half on the side away from the player who placed them (the metadata
/// 1..4 is the side their front faces, as for every block with a front face).
/// </summary>
public class BlockStairs : Block
{
    private static readonly float[] lowerStepOffset = { 0f, 0f, 0f, 1f, 0.5f, 1f };

    // The upper step by the metadata: front to +z, -z, +x, -x; the step is on the opposite half.
    private static readonly float[][] upperStepOffset = new float[][]
    {
        new float[] { 0f, 0.5f, 0f, 1f, 1f, 0.5f },
        new float[] { 0f, 0.5f, 0f, 1f, 1f, 0.5f },
        new float[] { 0f, 0.5f, 0.5f, 1f, 1f, 1f },
        new float[] { 0f, 0.5f, 0f, 0.5f, 1f, 1f },
        new float[] { 0.5f, 0.5f, 0f, 1f, 1f, 1f }
    };

    public BlockStairs(BlockType type, DiggingType material) : base(type, material)
    {
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        int metaData = chunk.GetBlockMetaData(x, y, z);
        meshGenerator.AddBox(chunk, type, x, y, z, blockLight, lowerStepOffset);
        meshGenerator.AddBox(chunk, type, x, y, z, blockLight, upperStepOffset[metaData]);
    }
}
