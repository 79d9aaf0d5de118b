using UnityEngine;

/// <summary>
/// An integer 3D vector: a block position or a step between blocks.
/// </summary>
public struct Vector3i
{
    public int x;
    public int y;
    public int z;

    public static readonly Vector3i Up = new Vector3i(0, 1, 0);
    public static readonly Vector3i Down = new Vector3i(0, -1, 0);
    public static readonly Vector3i Left = new Vector3i(-1, 0, 0);
    public static readonly Vector3i Right = new Vector3i(1, 0, 0);
    public static readonly Vector3i Forward = new Vector3i(0, 0, 1);
    public static readonly Vector3i Back = new Vector3i(0, 0, -1);
    /// <summary>
    /// The six neighbours; Down is last, so the tree generators' loops up to Length - 1 leave out the trunk below.
    /// </summary>
    public static readonly Vector3i[] Directions = new Vector3i[] { Left, Right, Forward, Back, Up, Down };

    public Vector3i(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3i operator +(Vector3i a, Vector3i b)
    {
        return new Vector3i(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3i operator -(Vector3i a, Vector3i b)
    {
        return new Vector3i(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static bool operator ==(Vector3i a, Vector3i b)
    {
        return a.x == b.x && a.y == b.y && a.z == b.z;
    }

    public static bool operator !=(Vector3i a, Vector3i b)
    {
        return !(a == b);
    }

    public override bool Equals(object obj)
    {
        return obj is Vector3i && this == (Vector3i)obj;
    }

    public override int GetHashCode()
    {
        return x * 73856093 ^ y * 19349663 ^ z * 83492791;
    }

    /// <summary>
    /// The block that contains the point: each component floored.
    /// </summary>
    public static explicit operator Vector3i(Vector3 v)
    {
        return new Vector3i(MathHelper.FastFloor(v.x), MathHelper.FastFloor(v.y), MathHelper.FastFloor(v.z));
    }

    public static explicit operator Vector3(Vector3i v)
    {
        return new Vector3(v.x, v.y, v.z);
    }
}
