using UnityEngine;

/// <summary>
/// Click on a queue slot of the furnace screen: claims what is finished in it.
/// </summary>
public class UIConverterQueueSelectButtonEvent : MonoBehaviour
{
    public NewUIConverter uiConverter;

    private NewUIItemConverterEntry itemEntry;

    private void ButtonClick(GameObject go)
    {
        uiConverter.HandleConverterQueueSelectEvent(itemEntry);
    }

    private void Start()
    {
        itemEntry = transform.parent.GetComponent<NewUIItemConverterEntry>();
        GetComponent<UIEventListener>().onClick = ButtonClick;
    }
}
