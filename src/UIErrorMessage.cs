using UnityEngine;

/// <summary>
/// A toast that shows an error text for a while and then hides itself.
/// </summary>
public class UIErrorMessage : MonoBehaviour
{
    private const float DURATION_TIME = 2f;

    public UILabel txtMessage;

    private float showTime;

    public void Hide()
    {
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// True when the toast is free to show a message.
    /// </summary>
    public bool IsValid()
    {
        return !gameObject.activeSelf;
    }

    public void Show(string message)
    {
        txtMessage.text = message;
        showTime = MonoInstance<TimeManager>.instance.realtime;
        NGUITools.SetActive(gameObject, true);
    }

    private void Update()
    {
        if (MonoInstance<TimeManager>.instance.realtime - showTime > DURATION_TIME)
        {
            Hide();
        }
    }
}
