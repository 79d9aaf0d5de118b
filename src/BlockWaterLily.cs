/// <summary>
/// A water lily: a flower that grows out of water, so it can only be put on water.
/// </summary>
public class BlockWaterLily : BlockFlower
{
    public BlockWaterLily(BlockType type) : base(type)
    {
    }

    public override bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
    {
        return direction == BlockFromDirection.Down && attachBlock.IsWater();
    }
}
