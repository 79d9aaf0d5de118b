using UnityEngine;

/// <summary>
/// The round progress ring of a furnace queue slot, filled by the steps the item in it has been cooked.
/// </summary>
public class NewUICirclePercentage : MonoBehaviour
{
    // ItemTimedConverter finishes an item after this many steps.
    private const float MAX_PERCENTAGE = 10f;

    public UISprite imgCircle;

    public void Hide()
    {
        imgCircle.enabled = false;
    }

    public void Reset()
    {
        imgCircle.fillAmount = 0f;
    }

    public void SetPercentage(int percentage)
    {
        imgCircle.fillAmount = percentage / MAX_PERCENTAGE;
    }

    public void Show()
    {
        imgCircle.enabled = true;
    }
}
