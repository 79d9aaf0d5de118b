/*
 * Glass can only be placed against a block that can be dug, and its mesh comes from the mesh
 * generator's glass routine.
 */
using UnityEngine;

public class BlockGlass : Block
{
    public BlockGlass(BlockType type) : base(type)
    {
    }

    public BlockGlass(BlockType type, Block.DiggingType material) : base(type, material)
    {
    }

    public override bool CanPlaceBlockAt(Block attachBlock, Block.BlockFromDirection direction)
    {
        // The direction is ignored; only the block it attaches to matters.
        return attachBlock.CanDigging();
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        meshGenerator.AddGlass(chunk, blockX, blockY, blockZ, x, y, z, blockLight, type);
    }
}
