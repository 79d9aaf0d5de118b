using UnityEngine;

/// <summary>
/// Click on a fuel of the furnace screen's fuel dialog: puts one of it into the furnace.
/// </summary>
public class UIConverterFuelSelectEvent : MonoBehaviour
{
    public NewUIConverter uiConverter;

    private NewUIItemPackageEntry itemEntry;

    private void ButtonClick(GameObject go)
    {
        uiConverter.HandleAddFuelEvent(itemEntry);
    }

    private void Start()
    {
        itemEntry = transform.parent.GetComponent<NewUIItemPackageEntry>();
        GetComponent<UIEventListener>().onClick = ButtonClick;
    }
}
