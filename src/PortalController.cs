using System.Collections.Generic;
using System.Text;

/// <summary>
/// The portal network: every portal base the player placed (Register on placing, UnRegister on breaking), the
/// dungeon list read from Dungeon_Basic, opening a portal (paid with one amethyst, which builds its frame of portal
/// blocks at the base's corners) and closing it again (which takes the frame down).
/// </summary>
public class PortalController
{
    /// <summary>
    /// This is only the name builder's starting capacity.
    /// </summary>
    private const int NAME_CAPACITY = 25;

    // The frame blocks of an open portal, beside the base's corners, level with it.
    private static readonly Vector3i[] frameOffsets =
    {
        new Vector3i(-1, 0, -1),
        new Vector3i(-1, 0, 1),
        new Vector3i(1, 0, -1),
        new Vector3i(1, 0, 1)
    };

    private List<PortalInfo> portalList = new List<PortalInfo>();
    private List<PortalInfo> dungeonList = new List<PortalInfo>();

    public void Register(Vector3i p)
    {
        // Placing on a key already registered adds nothing, so each base key has at most one
        // entry.
        if (FindPortal(p) == null)
        {
            // The number is Count + 1 at the time of placing. After one of three portals is
            // broken, the next one is again named "Portal 3".
            portalList.Add(new PortalInfo(new StringBuilder("Portal " + (portalList.Count + 1), NAME_CAPACITY), p, false));
        }
    }

    public void UnRegister(Vector3i p)
    {
        PortalInfo info = FindPortal(p);
        if (info != null)
        {
            portalList.Remove(info);
        }
    }

    public List<PortalInfo> GetPortalList(PortalType type)
    {
        if (type == PortalType.Main)
        {
            // This is the live list, not a copy. Changes made by the caller change the network.
            return portalList;
        }
        return dungeonList;
    }

    public void SetDungeonList(List<PortalInfo> dungeonInfos)
    {
        // The caller's list is kept as it is, not copied.
        dungeonList = dungeonInfos;
    }

    public void OpenPortal(Vector3i p)
    {
        MonoInstance<GameSceneController>.instance.ShowPortalInterface(p);
    }

    /// <summary>
    /// Opens the portal at key if the player has an amethyst to pay with.
    /// </summary>
    public void TryCreate(Vector3i key)
    {
        PortalInfo info = FindPortal(key);
        ItemPackage package = MonoInstance<World>.instance.itemPackage;
        // An unknown base, an open portal or a missing amethyst returns before anything is paid or
        // changed.
        if (info == null || info.isActive || !package.IsItemEnough(Item.amethystOre.id, 1))
        {
            return;
        }
        package.RemoveItem(Item.amethystOre.id, 1);
        info.isActive = true;
        Map map = MonoInstance<World>.instance.map;
        // Metadata 1 marks the base as open. Destroy sets it back to 0.
        map.SetBlockMetaData(key.x, key.y, key.z, 1);
        MarkChunkChanged(map, key.x, key.z);
        for (int i = 0; i < frameOffsets.Length; i++)
        {
            Vector3i p = key + frameOffsets[i];
            // Frame blocks go only where the block is replaceable. An occupied corner is left
            // alone, so a portal can open with fewer than four frame blocks.
            if (map.IsBlockExist(p.x, p.y, p.z) && map.GetBlock(p.x, p.y, p.z).IsReplaceable())
            {
                PlaceFrameBlock(map, p);
            }
        }
    }

    /// <summary>
    /// Closes the portal that the block at key belongs to: its base (type PortalBase) or one of its frame blocks
    /// (type Portal).
    /// </summary>
    public void Destroy(Vector3i key, BlockType type)
    {
        // A frame spot can lie beside two bases two blocks apart. The base registered first is the
        // one closed.
        PortalInfo info = type == BlockType.PortalBase ? FindPortal(key) : FindPortalByFrame(key);
        if (info == null || !info.isActive)
        {
            return;
        }
        info.isActive = false;
        Map map = MonoInstance<World>.instance.map;
        Vector3i baseKey = info.key;
        // The base may already have been broken. Only a block that is still a PortalBase gets its
        // metadata reset.
        if (map.IsBlockExist(baseKey.x, baseKey.y, baseKey.z) && map.GetBlockType(baseKey.x, baseKey.y, baseKey.z) == BlockType.PortalBase)
        {
            map.SetBlockMetaData(baseKey.x, baseKey.y, baseKey.z, 0);
            MarkChunkChanged(map, baseKey.x, baseKey.z);
        }
        for (int i = 0; i < frameOffsets.Length; i++)
        {
            Vector3i p = baseKey + frameOffsets[i];
            // Only blocks still of type Portal are removed, so a block that has replaced a frame
            // block stays.
            if (map.IsBlockExist(p.x, p.y, p.z) && map.GetBlockType(p.x, p.y, p.z) == BlockType.Portal)
            {
                RemoveFrameBlock(map, p);
            }
        }
    }

    /// <summary>
    /// A dungeon can be entered when the player's level reaches its limit and the package holds what it asks for.
    /// </summary>
    public bool CheckDungeonPortalState(PortalInfo portalInfo)
    {
        // Main-network portals are never DungeonPortalInfo, so they always give false here.
        DungeonPortalInfo dungeonPortalInfo = portalInfo as DungeonPortalInfo;
        if (dungeonPortalInfo == null || dungeonPortalInfo.dungeonInfo == null)
        {
            return false;
        }
        DungeonInfo info = dungeonPortalInfo.dungeonInfo;
        if (MonoInstance<World>.instance.obleTro_Man.skillMgr_SM.Level < info.levelLimit)
        {
            return false;
        }
        ItemPackage package = MonoInstance<World>.instance.itemPackage;
        // This only checks the items and removes none. An empty list passes once the level is high
        // enough.
        for (int i = 0; i < info.consumableItems.Count; i++)
        {
            if (!package.IsItemEnough(info.consumableItems[i].id, info.consumableItems[i].count))
            {
                return false;
            }
        }
        return true;
    }

    private PortalInfo FindPortal(Vector3i key)
    {
        for (int i = 0; i < portalList.Count; i++)
        {
            if (portalList[i].key == key)
            {
                return portalList[i];
            }
        }
        return null;
    }

    private PortalInfo FindPortalByFrame(Vector3i framePos)
    {
        for (int i = 0; i < portalList.Count; i++)
        {
            for (int j = 0; j < frameOffsets.Length; j++)
            {
                if (portalList[i].key + frameOffsets[j] == framePos)
                {
                    return portalList[i];
                }
            }
        }
        return null;
    }

    private void PlaceFrameBlock(Map map, Vector3i p)
    {
        World world = MonoInstance<World>.instance;
        // Chunks are 16 blocks wide. The arithmetic shift also works below zero: x = -1 gives
        // chunk -1, local 15.
        Chunk chunk = map.GetChunk(p.x >> 4, p.z >> 4);
        chunk.SetBlockType(p.x & 15, p.y, p.z & 15, BlockType.Portal);
        chunk.SetBlockMetaData(p.x & 15, p.y, p.z & 15, 1);
        int height = chunk.GetHeight(p.x & 15, p.z & 15);
        // Sky light is recalculated from the old height before the column's height is raised to
        // the new block.
        if (p.y > height)
        {
            world.lightProcessor.RecalculateSkyLightAroundOnTop(p.x, p.z, height, p.y);
            chunk.SetHeight(p.x & 15, p.z & 15, p.y);
        }
        else
        {
            world.lightProcessor.RecalculateSkyLightAround(p.x, p.y, p.z, 0);
        }
        world.lightProcessor.RecalculateBlockLightAround(p.x, p.y, p.z, 0);
        MarkChunkChanged(map, p.x, p.z);
    }

    private void RemoveFrameBlock(Map map, Vector3i p)
    {
        World world = MonoInstance<World>.instance;
        Chunk chunk = map.GetChunk(p.x >> 4, p.z >> 4);
        chunk.SetBlockType(p.x & 15, p.y, p.z & 15, BlockType.Air);
        chunk.SetBlockMetaData(p.x & 15, p.y, p.z & 15, 0);
        // The height map must be updated first so that the test below sees the new height. A block
        // left above it gets full sky light (15).
        chunk.UpdateHeightMap(p.x & 15, p.z & 15);
        world.lightProcessor.RecalculateSkyLightAround(p.x, p.y, p.z, p.y > chunk.GetHeight(p.x & 15, p.z & 15) ? 15 : 0);
        world.lightProcessor.RecalculateBlockLightAround(p.x, p.y, p.z, 0);
        MarkChunkChanged(map, p.x, p.z);
    }

    // The chunk is saved again and meshed again, with its neighbours when the block lies on its edge.
    private void MarkChunkChanged(Map map, int x, int z)
    {
        Chunk chunk = map.GetChunk(x >> 4, z >> 4);
        chunk.isBlockDirty = true;
        chunk.markedUpdate = true;
        // Only a block at local 0 or 15 touches a neighbour. For example, x = 16 is local 0 of
        // chunk 1 and also remeshes chunk 0.
        int neighborX = (x & 15) == 0 ? -1 : ((x & 15) == 15 ? 1 : 0);
        int neighborZ = (z & 15) == 0 ? -1 : ((z & 15) == 15 ? 1 : 0);
        if (neighborX != 0 && map.IsChunkExist((x >> 4) + neighborX, z >> 4))
        {
            // The neighbour's blocks are unchanged, so it is only remeshed and not marked
            // block-dirty.
            map.GetChunk((x >> 4) + neighborX, z >> 4).markedUpdate = true;
        }
        if (neighborZ != 0 && map.IsChunkExist(x >> 4, (z >> 4) + neighborZ))
        {
            map.GetChunk(x >> 4, (z >> 4) + neighborZ).markedUpdate = true;
        }
    }
}
