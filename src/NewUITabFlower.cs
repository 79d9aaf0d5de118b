/// <summary>
/// The package screen's tab of flowers and plants: the items UIItemIconFactory files as flowers.
/// </summary>
public class NewUITabFlower : NewUITabPackage
{
    protected override bool IsTabItem(int id)
    {
        return MonoInstance<UIItemIconFactory>.instance.isFlowerPack(id);
    }

    protected override void SetSelectEvent(UIPackageItemSelectEvent selectEvent)
    {
        selectEvent.uiTabFlower = this;
    }
}
