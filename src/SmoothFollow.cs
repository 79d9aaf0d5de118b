using UnityEngine;

/// <summary>
/// Keeps a camera behind its target at a distance of raduis and a height above it, easing towards the target's
/// heading and height, and looking at it. The overview map (MapCon) uses it and changes the height by dragging.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float raduis = 20f;
    public float height = 5f;
    public float heightDamping = 2f;
    public float rotationDamping = 3f;

    public void SetHeight(float distanceH)
    {
        height = distanceH;
    }

    private void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        float wantedAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        float currentAngle = LerpAngle(transform.eulerAngles.y, wantedAngle, rotationDamping * Time.deltaTime);
        float currentHeight = Mathf.Lerp(transform.position.y, wantedHeight, heightDamping * Time.deltaTime);

        Vector3 position = target.position - Quaternion.Euler(0f, currentAngle, 0f) * Vector3.forward * raduis;
        position.y = currentHeight;
        transform.position = position;
        transform.LookAt(target);
    }

    // Lerps between two angles in degrees the short way round.
    private static float LerpAngle(float from, float to, float t)
    {
        float delta = (to - from) % 360f;
        if (delta > 180f)
        {
            delta -= 360f;
        }
        else if (delta < -180f)
        {
            delta += 360f;
        }
        return from + delta * Mathf.Clamp01(t);
    }
}
