/// <summary>
/// The package screen's tab of blocks and other items: the items that belong to none of the other tabs.
/// </summary>
public class NewUITabItems : NewUITabPackage
{
    /// <summary>
    /// The package has grown: makes entries for what it holds now and shows them.
    /// </summary>
    public void InstanceNewItems()
    {
        RefreshPackage();
    }

    protected override bool IsTabItem(int id)
    {
        return !MonoInstance<UIItemIconFactory>.instance.isFlowerPack(id) && !MonoInstance<UIItemIconFactory>.instance.isFurnaturePack(id) && !IsTool(id) && !IsFood(id);
    }

    protected override void SetSelectEvent(UIPackageItemSelectEvent selectEvent)
    {
        selectEvent.uiTabItems = this;
    }
}
