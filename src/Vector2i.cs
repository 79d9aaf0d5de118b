/// <summary>
/// An integer 2D vector on the horizontal plane (x, z): a column or chunk offset.
/// </summary>
public struct Vector2i
{
    public int x;
    public int z;

    /// <summary>
    /// The four straight neighbours.
    /// </summary>
    public static readonly Vector2i[] Directions = new Vector2i[]
    {
        new Vector2i(1, 0),
        new Vector2i(0, 1),
        new Vector2i(-1, 0),
        new Vector2i(0, -1)
    };
    /// <summary>
    /// The four diagonal neighbours.
    /// </summary>
    public static readonly Vector2i[] DiagonalDirections = new Vector2i[]
    {
        new Vector2i(1, 1),
        new Vector2i(-1, 1),
        new Vector2i(-1, -1),
        new Vector2i(1, -1)
    };
    /// <summary>
    /// All eight neighbours.
    /// </summary>
    public static readonly Vector2i[] AllDirections = new Vector2i[]
    {
        new Vector2i(1, 0),
        new Vector2i(1, 1),
        new Vector2i(0, 1),
        new Vector2i(-1, 1),
        new Vector2i(-1, 0),
        new Vector2i(-1, -1),
        new Vector2i(0, -1),
        new Vector2i(1, -1)
    };

    public Vector2i(int x, int z)
    {
        this.x = x;
        this.z = z;
    }
}
