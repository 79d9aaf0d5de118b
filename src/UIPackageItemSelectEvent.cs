/*
 * Routes a tap on a package entry to the package tab it belongs to; the handler is hooked to
 * UIEventListener in Start.
 */
using UnityEngine;

public class UIPackageItemSelectEvent : MonoBehaviour
{
    public NewUITabItems uiTabItems;
    public NewUITabFlower uiTabFlower;
    public NewUITabFurniture uiTabFurniture;
    public NewUITabTool uiTabtool;
    public NewUITabFood uiTabFood;
    public NewUIItemPackageEntry itemEntry;

    private void ButtonClick(GameObject go)
    {
        // Only the first assigned tab in this order gets the call: items, flower, furniture, tool,
        // then food. With none assigned, the click does nothing.
        if (this.uiTabItems != null)
        {
            this.uiTabItems.SetSelect(this.itemEntry);
        }
        else if (this.uiTabFlower != null)
        {
            this.uiTabFlower.SetSelect(this.itemEntry);
        }
        else if (this.uiTabFurniture != null)
        {
            this.uiTabFurniture.SetSelect(this.itemEntry);
        }
        else if (this.uiTabtool != null)
        {
            this.uiTabtool.SetSelect(this.itemEntry);
        }
        else if (this.uiTabFood != null)
        {
            this.uiTabFood.SetSelect(this.itemEntry);
        }
    }

    private void Start()
    {
        base.GetComponent<UIEventListener>().onClick = new UIEventListener.VoidDelegate(this.ButtonClick);
    }
}
