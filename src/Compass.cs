/*
 * Each frame, rotates a set of compass arrow transforms so that each one points from the player
 * toward its indicator's position, relative to the camera's heading. The arrays are matched by
 * index with IndicatorManager's indicatorList. Show enables the sprites of active indicators. Hide
 * deactivates the object, which also stops Update from running.
 */
using UnityEngine;

public class Compass : MonoBehaviour
{
    public UISprite[] imgIndicator;

    public Transform[] trIndicatorList;

    public Transform trCamera;

    public void Hide()
    {
        NGUITools.SetActive(base.gameObject, active: false);
    }

    /// <summary>
    /// The arrow's Z rotation is the target's signed angle from +Z plus the camera's angle, whose
    /// sign is flipped the other way, so the result is relative to the view. Example: a target due
    /// east gives -90; with the camera facing north (0) the arrow turns to -90, and with the camera
    /// facing east (+90) the total is 0, so the arrow points straight up. An inactive indicator
    /// keeps its last rotation.
    /// </summary>
    private void SetIndicator(Transform trIndicator, Indicator indicator)
    {
        if (indicator.isActived)
        {
            Vector3 pos = MonoInstance<World>.instance.obleTro_Man.pos;
            Vector2 to = indicator.showPosition - new Vector2(pos.x, pos.z);
            float targetAngle = Vector2.Angle(to, Vector2.up);
            if (to.x > 0f)
            {
                targetAngle = 0f - targetAngle;
            }
            Vector3 forward = trCamera.forward;
            float cameraAngle = Vector2.Angle(new Vector2(forward.x, forward.z), Vector2.up);
            if (forward.x < 0f)
            {
                cameraAngle = 0f - cameraAngle;
            }
            trIndicator.localEulerAngles = new Vector3(0f, 0f, targetAngle + cameraAngle);
        }
    }

    public void Show()
    {
        NGUITools.SetActive(base.gameObject, active: true);
        for (int i = 0; i < imgIndicator.Length; i++)
        {
            // Sprite visibility is refreshed only here, not in Update, so a change to isActived
            // while the compass is shown appears on the next Show.
            imgIndicator[i].enabled = MonoInstance<IndicatorManager>.instance.indicatorList[i].isActived;
        }
    }

    private void Update()
    {
        for (int i = 0; i < trIndicatorList.Length; i++)
        {
            SetIndicator(trIndicatorList[i], MonoInstance<IndicatorManager>.instance.indicatorList[i]);
        }
    }
}
