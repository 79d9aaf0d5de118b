/*
 * Opens the package screen on NewUIPlaying when this object is clicked, through its
 * UIEventListener.
 */
using UnityEngine;

public class UIPackageButtonEvent : MonoBehaviour
{
    public NewUIPlaying uiPlaying;

    private void ButtonClick(GameObject gameObject)
    {
        this.uiPlaying.ShowUIPackage();
    }

    private void Start()
    {
        base.GetComponent<UIEventListener>().onClick = new UIEventListener.VoidDelegate(this.ButtonClick);
    }
}
