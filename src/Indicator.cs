using UnityEngine;

/// <summary>
/// A waypoint that the compass points at: whether it is set, and where it stands on the ground (x, z).
/// </summary>
public class Indicator
{
    public bool isActived;
    public Vector2 showPosition;
}
