/*
 * At start, pins local x to 115 and scales local y by manualHeight/720; 1440 doubles it.
 */
using UnityEngine;

/// <summary>
/// 自动位置, 用于右上角的地图及设置按钮
/// </summary>
public class AutoPosition : MonoBehaviour
{
    public UIRoot uiRoot;

    void Start()
    {
        float heightScale = ((float)uiRoot.manualHeight) / 720;
        base.transform.localPosition = new Vector3(115f, base.transform.localPosition.y * heightScale, base.transform.localPosition.z);
    }
}
