/// <summary>
/// Chest block tied to a storage package keyed by its world position. Adding it registers a
/// package. Destroying it drops each stored entry as a falling item at the chest and unregisters
/// the package. A hit plays the open sound and shows the chest interface for that position.
/// </summary>
public class BlockChest : Block
{
    public BlockChest(BlockType type)
        : base(type)
	{
	}
	public BlockChest(BlockType type,DiggingType material):base(type,material)
	{
	}
	public override void OnBlockAdd(World world, int worldX, int worldY, int worldZ)
	{
		world.chestPackageController.Register(new Vector3i(worldX, worldY, worldZ));
	}
	public override void OnBlockDestroy(World world, int worldX, int worldY, int worldZ)
	{
		ItemPackage package = world.chestPackageController.GetPackage(new Vector3i(worldX, worldY, worldZ));
		if (package != null)
		{
			ItemPackageEntry[] itemEntrys = package.itemEntrys;
			for (int i = 0; i < itemEntrys.Length; i++)
			{
				// Null slots and ids below 0 are empty and drop nothing.
				if (itemEntrys[i] != null && itemEntrys[i].id >= 0)
				{
					MonoInstance<FallObjectController>.instance.CreateFallObject(PhysicsHelper.GetBlockAABB(worldX, worldY, worldZ, false),
                                                                                 itemEntrys[i].id, itemEntrys[i].count, itemEntrys[i].durability);
				}
			}
			world.chestPackageController.Unregister(new Vector3i(worldX, worldY, worldZ), true);
		}
	}
    //*** 2015.11.16 on hit ***
    public override bool OnHit(AABB hitAABB)
	{
		MonoInstance<AudioManager>.instance.PlayChestOpen();
		// The hit box position is centerAxis-relative, so centerAxis is added to get the world key
		// used to register the package.
		Vector3i worldPos = (Vector3i)hitAABB.getPos() + MonoInstance<World>.instance.centerAxis;
		MonoInstance<GameSceneController>.instance.ShowChestInterface(worldPos);
		return true;
	}
}
