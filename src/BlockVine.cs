using UnityEngine;

/// <summary>
/// A vine hanging on the sides of solid blocks. Its metadata has one bit for each side it hangs on (set by
/// BlockAdder): Up 32, Down 16, Left 2, Forward 1, Right 8, Back 4. It comes off when a block it hangs on is dug.
/// </summary>
public class BlockVine : Block
{
    // By BlockFromDirection: the metadata bit of the side, and the thin layer of the vine on that side.
    private static readonly int[] sideBits = { 32, 16, 2, 1, 8, 4 };
    /// <summary>
    /// Same order as sideBits. Each entry is a slab 1/16 thick against that face, in min x, y, z
    /// then max x, y, z.
    /// </summary>
    private static readonly float[][] sideOffsets = new float[][]
    {
        new float[] { 0f, 0.9375f, 0f, 1f, 1f, 1f },
        new float[] { 0f, 0f, 0f, 1f, 0.0625f, 1f },
        new float[] { 0f, 0f, 0f, 0.0625f, 1f, 1f },
        new float[] { 0f, 0f, 0.9375f, 1f, 1f, 1f },
        new float[] { 0.9375f, 0f, 0f, 1f, 1f, 1f },
        new float[] { 0f, 0f, 0f, 1f, 1f, 0.0625f }
    };

    // By metadata: the box around all the sides the vine hangs on (null when it hangs on none).
    private static readonly float[][] aabbOffsets = new float[64][];

    /// <summary>
    /// Metadata 0 is skipped and stays null. Each box starts inverted (min 1, max 0), so the first
    /// set side defines it. For example, metadata 1 gives { 0, 0, 0.9375, 1, 1, 1 }.
    /// </summary>
    static BlockVine()
    {
        for (int metaData = 1; metaData < aabbOffsets.Length; metaData++)
        {
            float[] offset = new float[] { 1f, 1f, 1f, 0f, 0f, 0f };
            for (int i = 0; i < sideBits.Length; i++)
            {
                if ((metaData & sideBits[i]) != 0)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        offset[j] = Mathf.Min(offset[j], sideOffsets[i][j]);
                        offset[j + 3] = Mathf.Max(offset[j + 3], sideOffsets[i][j + 3]);
                    }
                }
            }
            aabbOffsets[metaData] = offset;
        }
    }

    public BlockVine(BlockType type, DiggingType material) : base(type, material)
    {
    }

    public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
    {
        // Can hang on any side of a solid block except the block below it.
        return direction != BlockFromDirection.Down && attachBlock.IsSolid();
    }

    public override DiggingConvertType ConvertAfterDiggingAround(BlockFromDirection direction, int metaData)
    {
        // sideBits is indexed by (int)direction, so its order must follow BlockFromDirection's
        // values.
        if ((metaData & sideBits[(int)direction]) != 0)
        {
            return DiggingConvertType.Air;
        }
        return DiggingConvertType.None;
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        int metaData = chunk.GetBlockMetaData(x, y, z);
        for (int i = 0; i < sideBits.Length; i++)
        {
            if ((metaData & sideBits[i]) != 0)
            {
                // A vine on two sides draws two separate slabs.
                meshGenerator.AddBox(chunk, type, x, y, z, blockLight, sideOffsets[i]);
            }
        }
    }

    public override float[] GetAABBOffset(int metaData)
    {
        // Metadata must be 0 to 63. For 0, which has no sides, the base box is used.
        return aabbOffsets[metaData] ?? base.GetAABBOffset(metaData);
    }
}
