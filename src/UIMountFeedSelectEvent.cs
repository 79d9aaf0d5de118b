/*
 * Forwards a tap on a feed item to the mount tab.
 */
using UnityEngine;

public class UIMountFeedSelectEvent : MonoBehaviour
{
    private NewUIItemPackageEntry itemEntry;
    public NewUITabMount uiMount;

    private void ButtonClick(GameObject go)
    {
        this.uiMount.HandleAddFeedEvent(this.itemEntry);
    }

    private void Start()
    {
        // The entry is read from the parent object once in Start and passed with every click.
        this.itemEntry = base.transform.parent.GetComponent<NewUIItemPackageEntry>();
        base.GetComponent<UIEventListener>().onClick = new UIEventListener.VoidDelegate(this.ButtonClick);
    }
}
