using UnityEngine;

/// <summary>
/// Makes the portal's base block, registered with the portal controller by position when placed.
/// Hitting it outside the boss stage opens the portal at its world position. Breaking it destroys
/// and unregisters the portal there, and with nonzero metadata it also drops amethyst ore.
/// </summary>
public class BlockPortalBase : Block
{
	public BlockPortalBase(BlockType type) : base(type)
	{
	}

	public BlockPortalBase(BlockType type, Block.DiggingType material) : base(type, material)
	{
	}

	public override int GetExtraDropItem(int metaData)
	{
		if (metaData == 0)
		{
			return -1;
		}
		return Item.amethystOre.id;
	}

	public override void OnBlockAdd(World world, int worldX, int worldY, int worldZ)
	{
		Vector3i p = new Vector3i(worldX, worldY, worldZ);
		MonoInstance<World>.instance.portalController.Register(p);
	}

	public override void OnBlockDestroy(World world, int worldX, int worldY, int worldZ)
	{
		// Destroy runs before UnRegister, so the controller can still find this base while tearing
		// the portal down.
		world.portalController.Destroy(new Vector3i(worldX, worldY, worldZ), type);
		world.portalController.UnRegister(new Vector3i(worldX, worldY, worldZ));
	}

	public override bool OnHit(AABB hitAABB)
	{
		if (!MonoInstance<World>.instance.isInBossStage)
		{
			MonoInstance<AudioManager>.instance.PlayBlockInterface();
			// The hit box position is in scene space; adding the world's centerAxis gives the
			// block's world position, the reverse of BlockPortalSpace.
			Vector3i p = (Vector3i)hitAABB.getPos() + MonoInstance<World>.instance.centerAxis;
			MonoInstance<World>.instance.portalController.OpenPortal(p);
		}
		return true;
	}
}
