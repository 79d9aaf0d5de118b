using UnityEngine;

/// <summary>
/// A screen panel that is shown and hidden as a whole.
/// </summary>
public class NewUIBase : MonoBehaviour
{
    public virtual void Show()
    {
        NGUITools.SetActive(gameObject, true);
    }

    public virtual void Hide()
    {
        NGUITools.SetActive(gameObject, false);
    }
}
