/*
 * Switches NewUITabHolder to this button's tabIndex when clicked; Start hooks the handler onto the
 * object's UIEventListener.
 */
using UnityEngine;

public class UIPackageTabButtonEvent : MonoBehaviour
{
    public NewUITabHolder uiTabHolder;
    public int tabIndex;
    private void ButtonClick(GameObject go)
    {
        this.uiTabHolder.SetSelect(this.tabIndex);
    }

    private void Start()
    {
        base.GetComponent<UIEventListener>().onClick = new UIEventListener.VoidDelegate(this.ButtonClick);
    }
}
