/*
 * Closes the mount feed dialog when the background is tapped.
 */
using UnityEngine;

public class UIMountFeedBackgroundTouchEvent : MonoBehaviour
{
    public NewUITabMount uiMount;

    private void ScreenClick(GameObject go)
    {
        // During the tutorial, taps are ignored while forbidFeed is set; outside the tutorial they
        // always close the dialog.
        if (!MonoInstance<World>.instance.isTutorial || !this.uiMount.forbidFeed)
        {
            this.uiMount.HideDialogFeed();
        }
    }

    private void Start()
    {
        base.GetComponent<UIEventListener>().onClick = new UIEventListener.VoidDelegate(this.ScreenClick);
    }
}
