using UnityEngine;

/// <summary>
/// The wireframe that outlines the block being aimed at; its GameObject is active while it is shown.
/// </summary>
public class AABBWireFrame : MonoInstance<AABBWireFrame>
{
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
