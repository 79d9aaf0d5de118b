using UnityEngine;

/// <summary>
/// Makes the boss portal block, which never gives an extra drop.
/// </summary>
public class BlockPortalBoss : Block
{
    public BlockPortalBoss(BlockType type) : base(type)
    {
    }

    public BlockPortalBoss(BlockType type, Block.DiggingType material) : base(type, material)
    {
    }

    public override int GetExtraDropItem(int metaData)
    {
        return -1;
    }
}
