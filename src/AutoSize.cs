/*
 * At start, scales local y by manualHeight/720 and sets z to 1. At heights of 720 or less, x also
 * scales by the screen aspect relative to 16:9, so at 1920×1080 x is unchanged.
 */
using UnityEngine;

/// <summary>
/// 自动尺寸控制
/// </summary>
public class AutoSize : MonoBehaviour
{
    public UIRoot uiRoot;

    void Start()
    {
        if (uiRoot.manualHeight > 720)
        {
            base.transform.localScale = new Vector3(base.transform.localScale.x, (base.transform.localScale.y * uiRoot.manualHeight) / 720f, 1f);
        }
        else
        {
            base.transform.localScale = new Vector3((base.transform.localScale.x * Screen.width) / 1280f * 720 / Screen.height, (base.transform.localScale.y * uiRoot.manualHeight) / 720,1);
        }
    }
}
