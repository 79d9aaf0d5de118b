using UnityEngine;

/// <summary>
/// A tree trunk, tinted with the wood colour of its biome.
/// </summary>
public class BlockWood : Block
{
    public BlockWood(BlockType type, DiggingType material) : base(type, material)
    {
    }

    public override Color ColorMultiplier(Biome biome, BlockType type)
    {
        return biome.woodColor;
    }
}
