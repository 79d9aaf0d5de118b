/*
 * Block that, when hit, plays the block interface sound, opens the crafting interface through
 * GameSceneController, and returns true.
 */
using UnityEngine;
public class BlockCraftingTable : Block
{
	public BlockCraftingTable(BlockType type) : base(type)
	{
	}
	public BlockCraftingTable(BlockType type, DiggingType material) : base(type, material)
	{
	}
	public override bool OnHit(AABB hitAABB)
	{
		MonoInstance<AudioManager>.instance.PlayBlockInterface();
		MonoInstance<GameSceneController>.instance.ShowCraftingInterface();
		return true;
	}
}
