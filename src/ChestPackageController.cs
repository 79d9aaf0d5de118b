using System.Collections.Generic;

/// <summary>
/// The packages of the chests in the loaded chunks, by block position. A chest's package is also listed in its
/// chunk (Chunk.chestList), which saves it with the chunk.
/// </summary>
public class ChestPackageController
{
    private const int CHEST_CAPACITY = 30;

    private Dictionary<Vector3i, ItemPackage> packages = new Dictionary<Vector3i, ItemPackage>();

    /// <summary>
    /// The package of the chest at pos, made empty when the chest is new; null when its chunk is not loaded.
    /// </summary>
    public ItemPackage Register(Vector3i pos)
    {
        ItemPackage package;
        // A second registration returns the same package, so the chunk never lists a chest twice.
        if (packages.TryGetValue(pos, out package))
        {
            return package;
        }
        Map map = MonoInstance<World>.instance.map;
        // No package is made for an unloaded chunk, since there would be no chunk to save it with.
        if (!map.IsChunkExist(pos.x >> 4, pos.z >> 4))
        {
            return null;
        }
        package = new ItemPackage(CHEST_CAPACITY);
        packages.Add(pos, package);
        map.GetChunk(pos.x >> 4, pos.z >> 4).AddChestPackage(pos, package);
        return package;
    }

    public ItemPackage GetPackage(Vector3i pos)
    {
        ItemPackage package;
        // Leaves package null for an unregistered position and never creates one.
        packages.TryGetValue(pos, out package);
        return package;
    }

    /// <summary>
    /// Forgets the chest at pos; removeFromChunk also takes it out of its chunk's list (the chest is gone), which
    /// is left alone when the chunk itself is being unloaded.
    /// </summary>
    public void Unregister(Vector3i pos, bool removeFromChunk)
    {
        ItemPackage package;
        if (!packages.TryGetValue(pos, out package))
        {
            return;
        }
        // The chest is forgotten here even when its chunk is gone, so a later Register makes a
        // new, empty package.
        packages.Remove(pos);
        Map map = MonoInstance<World>.instance.map;
        if (removeFromChunk && map.IsChunkExist(pos.x >> 4, pos.z >> 4))
        {
            map.GetChunk(pos.x >> 4, pos.z >> 4).RemoveChestPackage(pos, package);
        }
    }
}
