using UnityEngine;

/// <summary>
/// Moves a widget from its offset toward a target offset (both relative to where it stands at first);
/// its owner moves it on each frame with Update().
/// </summary>
[System.Serializable]
public class UIAnimationTranslate
{
    public Transform target;
    public float duration = 0.3f;
    private Vector3 origin;
    private bool hasOrigin;
    private Vector3 startOffset;
    private Vector3 offset;
    private Vector3 targetOffset;
    private float elapsed;

    /// <summary>
    /// Puts the widget at offset and makes targetOffset the place to move to.
    /// </summary>
    public void Reset(Vector3 offset, Vector3 targetOffset)
    {
        this.startOffset = offset;
        this.offset = offset;
        this.targetOffset = targetOffset;
        elapsed = 0f;
        Apply();
    }

    /// <summary>
    /// Moves the place to move to by targetOffset; the move starts again from where the widget is.
    /// </summary>
    public void AddTargetOffset(Vector3 targetOffset)
    {
        startOffset = offset;
        this.targetOffset += targetOffset;
        elapsed = 0f;
    }

    /// <summary>
    /// Moves the widget on by one frame; true once it has arrived.
    /// </summary>
    public bool Update()
    {
        elapsed += Time.deltaTime;
        offset = Vector3.Lerp(startOffset, targetOffset, elapsed / duration);
        Apply();
        return elapsed >= duration;
    }

    private void Apply()
    {
        if (!hasOrigin)
        {
            origin = target.localPosition;
            hasOrigin = true;
        }
        target.localPosition = origin + offset;
    }
}
