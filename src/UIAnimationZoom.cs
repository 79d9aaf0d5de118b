using UnityEngine;

/// <summary>
/// Zooms a widget in from nothing or out to nothing; its owner moves it on each frame with Update().
/// </summary>
[System.Serializable]
public class UIAnimationZoom
{
    public enum ZoomDirection
    {
        In,
        Out
    }

    public ZoomDirection direction;
    public Transform target;
    public float duration = 0.3f;
    private float elapsed;

    public void Reset()
    {
        elapsed = 0f;
        Apply();
    }

    /// <summary>
    /// Moves the zoom on by one frame; true once it is over.
    /// </summary>
    public bool Update()
    {
        elapsed += Time.deltaTime;
        Apply();
        return elapsed >= duration;
    }

    private void Apply()
    {
        float t = Mathf.Clamp01(elapsed / duration);
        float scale = direction == ZoomDirection.In ? t : 1f - t;
        target.localScale = new Vector3(scale, scale, 1f);
    }
}
