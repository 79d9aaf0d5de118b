/*
 * Plain block whose colour comes from the biome for its type.
 */
using UnityEngine;
public class BlockBrick : Block
{
    public BlockBrick(BlockType type)
        : base(type)
	{
	}
	public BlockBrick(BlockType type,DiggingType material):base(type,material)
	{
	}
	public override Color ColorMultiplier(Biome biome, BlockType type)
	{
		return biome.GetBrickColor(type);
	}
}
