using UnityEngine;

/// <summary>
/// The sun or the moon: turns about the world's x axis with the time of day.
/// </summary>
public class CelestialBody : MonoBehaviour
{
    /// <summary>
    /// Where the body stands at midnight: 0 for the sun (straight below), 180 for the moon (straight above).
    /// </summary>
    public float midnightAngle;

    /// <summary>
    /// dayTime runs from 0 (midnight) through 1 (noon) to 2 (the next midnight).
    /// </summary>
    public void SetTime(float dayTime)
    {
        // The angle grows 180 degrees per dayTime unit: the sun is at -90 at 0, at 0 at 0.5, and
        // at 90 at noon.
        transform.localEulerAngles = new Vector3(dayTime * 180f - 90f + midnightAngle, 0f, 0f);
    }
}
