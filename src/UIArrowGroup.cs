using UnityEngine;

/// <summary>
/// The arrows at one end of a scroll list, shown while there is more to scroll to on that side.
/// </summary>
public class UIArrowGroup : MonoBehaviour
{
    public void Hide()
    {
        NGUITools.SetActive(gameObject, false);
    }

    public void Show()
    {
        NGUITools.SetActive(gameObject, true);
    }
}
