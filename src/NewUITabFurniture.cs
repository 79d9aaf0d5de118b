/// <summary>
/// The package screen's tab of furniture: the items UIItemIconFactory files as furniture.
/// </summary>
public class NewUITabFurniture : NewUITabPackage
{
    protected override bool IsTabItem(int id)
    {
        return MonoInstance<UIItemIconFactory>.instance.isFurnaturePack(id);
    }

    protected override void SetSelectEvent(UIPackageItemSelectEvent selectEvent)
    {
        selectEvent.uiTabFurniture = this;
    }
}
