using UnityEngine;

/// <summary>
/// Makes a thin wall-mounted ladder whose facing is stored in its metadata, 1 to 5. The metadata
/// picks the hitbox from a five-entry table. It also picks the one neighbour whose digging turns
/// the ladder to air. It can attach only to a solid block and from neither Down nor the direction
/// with value 0.
/// </summary>
public class BlockLadder : Block
{
    /// <summary>
    /// Indexed by metadata - 1; each box is 0.1 thick on one face, except the fifth, which is a 0.2
    /// slab centred between 0.4 and 0.6.
    /// </summary>
    private static float[][] ladderAABBOffset = new float[5][]
    {
        new float[6]
        {
            0f,
            0f,
            0f,
            1f,
            1f,
            0.1f
        },
        new float[6]
        {
            0f,
            0f,
            0.9f,
            1f,
            1f,
            1f
        },
        new float[6]
        {
            0.9f,
            0f,
            0f,
            1f,
            1f,
            1f
        },
        new float[6]
        {
            0f,
            0f,
            0f,
            0.1f,
            1f,
            1f
        },
        new float[6]
        {
            0f,
            0f,
            0.4f,
            1f,
            1f,
            0.6f
        }
    };

    public BlockLadder(BlockType type) : base(type)
    {
    }

    public BlockLadder(BlockType type, Block.DiggingType material) : base(type, material)
    {
    }

    public override bool CanPlaceBlockAt(Block attachBlock, Block.BlockFromDirection direction)
    {
        // Both the direction with enum value 0 and Down are refused, and the supporting block must
        // be solid.
        return (int)direction != 0 && direction != Block.BlockFromDirection.Down && attachBlock.IsSolid();
    }

    public override Block.DiggingConvertType ConvertAfterDiggingAround(Block.BlockFromDirection direction, int metaData)
    {
        // Each metadata value pairs with one direction: 1 Back, 2 Forward, 3 Right, 4 Left and 5
        // Down. Only digging that paired neighbour returns Air; for example, metadata 3 breaks
        // only when the Right neighbour is dug.
        if (direction != Block.BlockFromDirection.Back || metaData != 1)
        {
            if (direction != Block.BlockFromDirection.Forward || metaData != 2)
            {
                if (direction != Block.BlockFromDirection.Right || metaData != 3)
                {
                    if (direction != Block.BlockFromDirection.Left || metaData != 4)
                    {
                        if (direction != Block.BlockFromDirection.Down || metaData != 5)
                        {
                            return Block.DiggingConvertType.None;
                        }
                    }
                }
            }
        }
        return Block.DiggingConvertType.Air;
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        meshGenerator.AddLadder(chunk, blockX, blockY, blockZ, x, y, z, blockLight);
    }

    public override float[] GetAABBOffset(int metaData)
    {
        // Metadata outside 1..5, including 0, has no hitbox and gives null.
        if (metaData >= 1 && metaData <= ladderAABBOffset.Length)
        {
            return ladderAABBOffset[metaData - 1];
        }
        return null;
    }

    /// <summary>
    /// Tells the base class that placement sets a facing in metadata.
    /// </summary>
    public override bool IsDirectional()
    {
        return true;
    }
}
