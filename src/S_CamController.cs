using UnityEngine;

/// <summary>
/// Turns the game camera by a drag of a finger or of the mouse: sideways drags turn it around the vertical axis,
/// vertical drags tilt it up or down within the clamps. It follows the settings (camera sensitivity, reverse Y axis).
/// The component sits on the camera rig, the object that holds the camera at the player's eyes.
/// </summary>
public class S_CamController : MonoBehaviour
{
    public float angleUpClamp = 60f;
    public float angleDownClamp = 60f;

    // Degrees turned for a drag across the whole screen (x: width, y: height), at the lowest and highest sensitivity.
    private static Vector2 minSensitivity = new Vector2(180f, 90f);
    private static Vector2 maxSensitivity = new Vector2(360f, 180f);

    public void UpdateRotate(Vector2 deltaPos)
    {
        // Low, Medium, High are 0, 1, 2.
        Vector2 sensitivity = Vector2.Lerp(minSensitivity, maxSensitivity, (int)GlobalData.sensitivityLevel / 2f);
        float pitch = -deltaPos.y / Screen.height * sensitivity.y;
        float yaw = deltaPos.x / Screen.width * sensitivity.x;
        if (GlobalData.reverseYAxis)
        {
            pitch = -pitch;
        }
        pitch = Mathf.Clamp(pitch, -10f, 10f);
        yaw = Mathf.Clamp(yaw, -10f, 10f);

        Vector3 angles = transform.eulerAngles;
        float x = angles.x + pitch;
        while (x > 180f)
        {
            x -= 360f;
        }
        while (x < -180f)
        {
            x += 360f;
        }
        x = Mathf.Clamp(x, -angleUpClamp, angleDownClamp);
        transform.eulerAngles = new Vector3(x, angles.y + yaw, 0f);
    }
}
