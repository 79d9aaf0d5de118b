using UnityEngine;

/// <summary>
/// An axis-aligned bounding box in scene coordinates (world block coordinates minus World.centerAxis):
/// the box of a block or of an entity, used for collisions and ray hits.
/// </summary>
public class AABB
{
    public float minX;
    public float minY;
    public float minZ;
    public float maxX;
    public float maxY;
    public float maxZ;

    public AABB(float minX, float minY, float minZ, float maxX, float maxY, float maxZ)
    {
        this.minX = minX;
        this.minY = minY;
        this.minZ = minZ;
        this.maxX = maxX;
        this.maxY = maxY;
        this.maxZ = maxZ;
    }

    public Vector3 center
    {
        get
        {
            return new Vector3((minX + maxX) * 0.5f, (minY + maxY) * 0.5f, (minZ + maxZ) * 0.5f);
        }
    }

    /// <summary>
    /// The position the box stands on: the middle of its bottom face (an entity's pos; for a block,
    /// flooring it gives the block's cell).
    /// </summary>
    public Vector3 getPos()
    {
        return new Vector3((minX + maxX) * 0.5f, minY, (minZ + maxZ) * 0.5f);
    }

    public AABB copy()
    {
        return new AABB(minX, minY, minZ, maxX, maxY, maxZ);
    }

    /// <summary>
    /// A new box stretched by the motion (x, y, z): it covers everything the box passes through.
    /// </summary>
    public AABB AddCoord(float x, float y, float z)
    {
        float newMinX = minX;
        float newMinY = minY;
        float newMinZ = minZ;
        float newMaxX = maxX;
        float newMaxY = maxY;
        float newMaxZ = maxZ;
        if (x < 0f)
        {
            newMinX += x;
        }
        else
        {
            newMaxX += x;
        }
        if (y < 0f)
        {
            newMinY += y;
        }
        else
        {
            newMaxY += y;
        }
        if (z < 0f)
        {
            newMinZ += z;
        }
        else
        {
            newMaxZ += z;
        }
        return new AABB(newMinX, newMinY, newMinZ, newMaxX, newMaxY, newMaxZ);
    }

    /// <summary>
    /// Moves this box and returns it.
    /// </summary>
    public AABB Offset(float x, float y, float z)
    {
        minX += x;
        minY += y;
        minZ += z;
        maxX += x;
        maxY += y;
        maxZ += z;
        return this;
    }

    /// <summary>
    /// How far the moving box aabb may go along x (at most x) before it runs into this box.
    /// </summary>
    public float CalculateXOffset(AABB aabb, float x)
    {
        if (aabb.maxY > minY && aabb.minY < maxY && aabb.maxZ > minZ && aabb.minZ < maxZ)
        {
            if (x > 0f && aabb.maxX <= minX)
            {
                float distance = minX - aabb.maxX;
                if (distance < x)
                {
                    x = distance;
                }
            }
            else if (x < 0f && aabb.minX >= maxX)
            {
                float distance = maxX - aabb.minX;
                if (distance > x)
                {
                    x = distance;
                }
            }
        }
        return x;
    }

    /// <summary>
    /// How far the moving box aabb may go along y (at most y) before it runs into this box.
    /// </summary>
    public float CalculateYOffset(AABB aabb, float y)
    {
        if (aabb.maxX > minX && aabb.minX < maxX && aabb.maxZ > minZ && aabb.minZ < maxZ)
        {
            if (y > 0f && aabb.maxY <= minY)
            {
                float distance = minY - aabb.maxY;
                if (distance < y)
                {
                    y = distance;
                }
            }
            else if (y < 0f && aabb.minY >= maxY)
            {
                float distance = maxY - aabb.minY;
                if (distance > y)
                {
                    y = distance;
                }
            }
        }
        return y;
    }

    /// <summary>
    /// How far the moving box aabb may go along z (at most z) before it runs into this box.
    /// </summary>
    public float CalculateZOffset(AABB aabb, float z)
    {
        if (aabb.maxX > minX && aabb.minX < maxX && aabb.maxY > minY && aabb.minY < maxY)
        {
            if (z > 0f && aabb.maxZ <= minZ)
            {
                float distance = minZ - aabb.maxZ;
                if (distance < z)
                {
                    z = distance;
                }
            }
            else if (z < 0f && aabb.minZ >= maxZ)
            {
                float distance = maxZ - aabb.minZ;
                if (distance > z)
                {
                    z = distance;
                }
            }
        }
        return z;
    }

    /// <summary>
    /// Whether the two boxes overlap (touching faces do not count).
    /// </summary>
    public bool intersectWith(AABB other)
    {
        return other.maxX > minX && other.minX < maxX && other.maxY > minY && other.minY < maxY && other.maxZ > minZ && other.minZ < maxZ;
    }
}
