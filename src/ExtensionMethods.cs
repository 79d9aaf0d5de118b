using UnityEngine;

/// <summary>
/// Extension methods on engine and NGUI types that the game uses (MathHelper's obsolete helpers point here).
/// </summary>
public static class ExtensionMethods
{
    /// <summary>
    /// The horizontal part (x, z) of a world position or direction.
    /// </summary>
    public static Vector2 ToVector2(this Vector3 self)
    {
        return new Vector2(self.x, self.z);
    }

    /// <summary>
    /// A horizontal vector (x, 0, y) from a 2D one.
    /// </summary>
    public static Vector3 ToVector3(this Vector2 self)
    {
        return new Vector3(self.x, 0f, self.y);
    }

    /// <summary>
    /// Each 2D point becomes a horizontal point at height 0, in the same order; an empty array
    /// gives an empty array.
    /// </summary>
    public static Vector3[] ToVector3(this Vector2[] self)
    {
        Vector3[] result = new Vector3[self.Length];
        for (int i = 0; i < self.Length; i++)
        {
            result[i] = self[i].ToVector3();
        }
        return result;
    }

    /// <summary>
    /// Scales the anchor's pixel offset by the factor (the screen's width against the layout's).
    /// </summary>
    public static void Resize(this UIRect.AnchorPoint self, float factor)
    {
        // The result is rounded to whole pixels: an offset of 10 with a factor of 1.5 becomes 15,
        // and 5 with 1.25 becomes 6.
        self.absolute = Mathf.RoundToInt(self.absolute * factor);
    }
}
