/// <summary>
/// A torch standing on a solid block; it lights its surroundings (level 15, see BlockAdder and LightProcessor)
/// and comes off when the block under it is dug away.
/// </summary>
public class BlockTorch : Block
{
    /// <summary>
    /// A post 1/8 wide (0.4375 to 0.5625), centred in the cell and 0.625 tall.
    /// </summary>
    private static readonly float[] torchAABBOffset = { 0.4375f, 0f, 0.4375f, 0.5625f, 0.625f, 0.5625f };

    public BlockTorch(BlockType type, DiggingType material) : base(type, material)
    {
    }

    public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
    {
        // Stands only on top of a solid block.
        return direction == BlockFromDirection.Down && attachBlock.IsSolid();
    }

    public override DiggingConvertType ConvertAfterDiggingAround(BlockFromDirection direction, int metaData)
    {
        // Only losing the block underneath removes the torch.
        if (direction == BlockFromDirection.Down)
        {
            return DiggingConvertType.Air;
        }
        return DiggingConvertType.None;
    }

    public override void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
        meshGenerator.AddBox(chunk, type, x, y, z, blockLight, torchAABBOffset);
    }

    public override float[] GetAABBOffset(int metaData)
    {
        // The shared array is returned, so callers must not change it.
        return torchAABBOffset;
    }
}
