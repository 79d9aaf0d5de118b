using UnityEngine;

/// <summary>
/// Click on a recipe row of the furnace screen: selects that recipe.
/// </summary>
public class UIConverterCompoundSelectButtonEvent : MonoBehaviour
{
    public NewUIConverter uiConverter;

    private NewUIItemCraftEntry itemEntry;

    private void ButtonClick(GameObject go)
    {
        uiConverter.HandleCompoundSelectEvent(itemEntry);
    }

    private void Start()
    {
        itemEntry = transform.parent.GetComponent<NewUIItemCraftEntry>();
        GetComponent<UIEventListener>().onClick = ButtonClick;
    }
}
