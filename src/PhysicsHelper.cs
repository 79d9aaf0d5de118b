using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's own physics over the voxel map: the boxes of blocks, the boxes that collide with a moving box,
/// and ray casts against blocks and entities. Boxes are in scene coordinates (world minus World.centerAxis).
/// </summary>
public static class PhysicsHelper
{
    /// <summary>
    /// A box that a moving box runs into.
    /// </summary>
    public class CollideInfo
    {
        public AABB aabb;

        public CollideInfo(AABB aabb)
        {
            this.aabb = aabb;
        }
    }

    // How far past the point where a ray enters a box its hit point lies: inside what it hit.
    private const float HIT_DEPTH = 0.001f;

    /// <summary>
    /// What a ray hit: the block (its id) or the entity, its box, and the point hit (just inside the box).
    /// </summary>
    public class RayHitInfo
    {
        public BlockEntityUnion blockEntityUnion;
        public AABB hitAABB;
        public Vector3 hitPoint;
    }

    /// <summary>
    /// The box of the block at the world position, shaped by the block's AABB offsets.
    /// </summary>
    public static AABB GetBlockAABB(int worldX, int worldY, int worldZ)
    {
        return GetBlockAABB(worldX, worldY, worldZ, true);
    }

    /// <summary>
    /// The box of the block cell at the world position: shaped by the block there (its AABB offsets for its
    /// metadata) when useBlockShape is true, else the whole cell.
    /// </summary>
    public static AABB GetBlockAABB(int worldX, int worldY, int worldZ, bool useBlockShape)
    {
        World world = MonoInstance<World>.instance;
        // Scene coordinates: the world position minus World.centerAxis.
        float x = worldX - world.centerAxis.x;
        float y = worldY - world.centerAxis.y;
        float z = worldZ - world.centerAxis.z;
        Map map = world.map;
        // An unloaded cell, or useBlockShape false, gives the whole unit cell.
        if (!useBlockShape || !map.IsBlockExist(worldX, worldY, worldZ))
        {
            return new AABB(x, y, z, x + 1f, y + 1f, z + 1f);
        }
        // The six offsets are {minX, minY, minZ, maxX, maxY, maxZ} within the cell.
        float[] offset = map.GetBlock(worldX, worldY, worldZ).GetAABBOffset(map.GetBlockMetaData(worldX, worldY, worldZ));
        return new AABB(x + offset[0], y + offset[1], z + offset[2], x + offset[3], y + offset[4], z + offset[5]);
    }

    /// <summary>
    /// The boxes of the blocks that collide with entities, air walls left out, that overlap aabb.
    /// </summary>
    public static List<CollideInfo> GetCollidingAABBIgnoreAirWall(Entity entity, AABB aabb)
    {
        return GetCollidingAABBs(entity, aabb, true, false, Entity.CollideLayer.All);
    }

    /// <summary>
    /// The boxes that overlap aabb: those of the blocks that collide with entities (air walls too unless
    /// ignoreAirWall) and, when includeEntity, those of the entities of the layer, other than entity itself.
    /// </summary>
    public static List<CollideInfo> GetCollidingAABBs(Entity entity, AABB aabb, bool ignoreAirWall, bool includeEntity, Entity.CollideLayer layer)
    {
        List<CollideInfo> list = new List<CollideInfo>();
        World world = MonoInstance<World>.instance;
        Map map = world.map;
        // Flooring both ends takes in every cell the box touches. A box from 0.2 to 1.0 spans
        // cells 0 and 1; intersectWith then decides whether a mere touch counts.
        int minX = MathHelper.FastFloor(aabb.minX);
        int maxX = MathHelper.FastFloor(aabb.maxX);
        int minY = MathHelper.FastFloor(aabb.minY);
        int maxY = MathHelper.FastFloor(aabb.maxY);
        int minZ = MathHelper.FastFloor(aabb.minZ);
        int maxZ = MathHelper.FastFloor(aabb.maxZ);
        for (int x = minX; x <= maxX; x++)
        {
            for (int y = minY; y <= maxY; y++)
            {
                for (int z = minZ; z <= maxZ; z++)
                {
                    // The loop runs over scene cells; the map is read in world coordinates.
                    int worldX = x + world.centerAxis.x;
                    int worldY = y + world.centerAxis.y;
                    int worldZ = z + world.centerAxis.z;
                    if (!map.IsBlockExist(worldX, worldY, worldZ))
                    {
                        continue;
                    }
                    Block block = map.GetBlock(worldX, worldY, worldZ);
                    if (!block.IsCollideWithEntity() || (ignoreAirWall && block.type == BlockType.AirWall))
                    {
                        continue;
                    }
                    AABB blockAABB = GetBlockAABB(worldX, worldY, worldZ, true);
                    if (blockAABB.intersectWith(aabb))
                    {
                        list.Add(new CollideInfo(blockAABB));
                    }
                }
            }
        }
        if (includeEntity)
        {
            // The player is only checked for the Player or All layer; other entities only for All.
            if (layer == Entity.CollideLayer.Player || layer == Entity.CollideLayer.All)
            {
                AddCollidingEntity(list, entity, world.obleTro_Man, aabb);
            }
            if (layer == Entity.CollideLayer.All)
            {
                List<EntityLiving>[] entityTable = MonoInstance<AnimalCreator>.instance.usingEntityTable;
                for (int i = 0; i < entityTable.Length; i++)
                {
                    for (int j = 0; j < entityTable[i].Count; j++)
                    {
                        AddCollidingEntity(list, entity, entityTable[i][j], aabb);
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Casts the ray through the map, block by block up to blockDistance, and against the entities' boxes up
    /// to entityDistance (when hitEntity); the nearest hit wins. Blocks are hit when they can be ray-checked,
    /// or when they are water or lava and hitLiquid is set. A box that holds the ray's origin is not hit.
    /// </summary>
    public static bool RayCast(Ray ray, out RayHitInfo rayHitInfo, float blockDistance, float entityDistance, bool hitLiquid, bool hitEntity)
    {
        rayHitInfo = null;
        World world = MonoInstance<World>.instance;
        Map map = world.map;
        Vector3 origin = ray.origin;
        // Normalised, so ray distances are in blocks and compare directly with blockDistance and
        // entityDistance.
        Vector3 direction = ray.direction.normalized;
        float hitDistance = float.MaxValue;

        // Walk the cells the ray passes through, in order, until a block's box is hit.
        int x = MathHelper.FastFloor(origin.x);
        int y = MathHelper.FastFloor(origin.y);
        int z = MathHelper.FastFloor(origin.z);
        int stepX;
        int stepY;
        int stepZ;
        float deltaX;
        float deltaY;
        float deltaZ;
        // Grid traversal: each next* is the ray distance to the next border on its axis, and the
        // smallest one decides which cell comes next.
        float nextX = FirstCrossing(origin.x, direction.x, x, out stepX, out deltaX);
        float nextY = FirstCrossing(origin.y, direction.y, y, out stepY, out deltaY);
        float nextZ = FirstCrossing(origin.z, direction.z, z, out stepZ, out deltaZ);
        float distance = 0f;
        // With a zero direction every next* stays at float.MaxValue, and the z branch then sets
        // distance to MaxValue, which ends the walk.
        while (distance <= blockDistance)
        {
            int worldX = x + world.centerAxis.x;
            int worldY = y + world.centerAxis.y;
            int worldZ = z + world.centerAxis.z;
            if (map.IsBlockExist(worldX, worldY, worldZ))
            {
                Block block = map.GetBlock(worldX, worldY, worldZ);
                if (block.CanRayCheck() || (hitLiquid && (block.IsWater() || block.IsLava())))
                {
                    AABB blockAABB = GetBlockAABB(worldX, worldY, worldZ, true);
                    float blockHitDistance;
                    // A block's box can be smaller than its cell, so the ray can pass the cell
                    // without a hit and the walk goes on.
                    if (IntersectRay(blockAABB, origin, direction, out blockHitDistance) && blockHitDistance <= blockDistance)
                    {
                        rayHitInfo = CreateHitInfo(new BlockEntityUnion((int)block.type, null), blockAABB, origin + direction * (blockHitDistance + HIT_DEPTH));
                        hitDistance = blockHitDistance;
                        break;
                    }
                }
            }
            // On ties, y steps before x, and z before both, one axis at a time.
            if (nextX < nextY && nextX < nextZ)
            {
                x += stepX;
                distance = nextX;
                nextX += deltaX;
            }
            else if (nextY < nextZ)
            {
                y += stepY;
                distance = nextY;
                nextY += deltaY;
            }
            else
            {
                z += stepZ;
                distance = nextZ;
                nextZ += deltaZ;
            }
        }

        // Entities are tested after the block walk. One closer than the block hit replaces it, and
        // with no block hit hitDistance is still float.MaxValue.
        if (hitEntity)
        {
            List<EntityLiving>[] entityTable = MonoInstance<AnimalCreator>.instance.usingEntityTable;
            for (int i = 0; i < entityTable.Length; i++)
            {
                for (int j = 0; j < entityTable[i].Count; j++)
                {
                    EntityLiving entity = entityTable[i][j];
                    float entityHitDistance;
                    if (IntersectRay(entity.aabb, origin, direction, out entityHitDistance) && entityHitDistance <= entityDistance && entityHitDistance < hitDistance)
                    {
                        // Entity hits carry id -1 with the entity itself.
                        rayHitInfo = CreateHitInfo(new BlockEntityUnion(-1, entity), entity.aabb, origin + direction * (entityHitDistance + HIT_DEPTH));
                        hitDistance = entityHitDistance;
                    }
                }
            }
        }
        return rayHitInfo != null;
    }

    private static void AddCollidingEntity(List<CollideInfo> list, Entity self, Entity other, AABB aabb)
    {
        if (other != self && other.aabb.intersectWith(aabb))
        {
            list.Add(new CollideInfo(other.aabb));
        }
    }

    private static RayHitInfo CreateHitInfo(BlockEntityUnion blockEntityUnion, AABB hitAABB, Vector3 hitPoint)
    {
        RayHitInfo rayHitInfo = new RayHitInfo();
        rayHitInfo.blockEntityUnion = blockEntityUnion;
        rayHitInfo.hitAABB = hitAABB;
        rayHitInfo.hitPoint = hitPoint;
        return rayHitInfo;
    }

    // Along one axis: the ray distance to the first cell border, the step between cells and the ray distance
    // between two borders.
    private static float FirstCrossing(float origin, float direction, int cell, out int step, out float delta)
    {
        // For example, origin 2.3, direction 0.5 and cell 2 give delta 2 and a first border at (3
        // - 2.3) * 2 = 1.4. Direction -0.5 gives (2.3 - 2) * 2 = 0.6.
        if (direction > 0f)
        {
            step = 1;
            delta = 1f / direction;
            return (cell + 1 - origin) * delta;
        }
        if (direction < 0f)
        {
            step = -1;
            delta = -1f / direction;
            return (origin - cell) * delta;
        }
        // A ray parallel to this axis never crosses its borders.
        step = 0;
        delta = float.MaxValue;
        return float.MaxValue;
    }

    // The slab test: the ray distance at which the ray enters the box, if it does so ahead of its origin.
    private static bool IntersectRay(AABB aabb, Vector3 origin, Vector3 direction, out float distance)
    {
        float enter = float.MinValue;
        float exit = float.MaxValue;
        distance = 0f;
        if (!ClipSlab(origin.x, direction.x, aabb.minX, aabb.maxX, ref enter, ref exit)
            || !ClipSlab(origin.y, direction.y, aabb.minY, aabb.maxY, ref enter, ref exit)
            || !ClipSlab(origin.z, direction.z, aabb.minZ, aabb.maxZ, ref enter, ref exit))
        {
            return false;
        }
        // A negative enter means the origin is inside the box or the box lies behind it; either
        // way it is not a hit.
        if (enter > exit || enter < 0f)
        {
            return false;
        }
        distance = enter;
        return true;
    }

    private static bool ClipSlab(float origin, float direction, float min, float max, ref float enter, ref float exit)
    {
        // A ray parallel to the slab only meets the box if its origin lies between the slab's
        // planes.
        if (direction == 0f)
        {
            return origin >= min && origin <= max;
        }
        float t1 = (min - origin) / direction;
        float t2 = (max - origin) / direction;
        // With a negative direction the max plane is met first, so the two are swapped to keep t1
        // as the entry.
        if (t1 > t2)
        {
            float t = t1;
            t1 = t2;
            t2 = t;
        }
        enter = Mathf.Max(enter, t1);
        exit = Mathf.Min(exit, t2);
        return true;
    }
}
