/// <summary>
/// The package screen's tab of tools, weapons and armour: the items UIItemIconFactory files as tools, and any other
/// item of those types.
/// </summary>
public class NewUITabTool : NewUITabPackage
{
    protected override bool IsTabItem(int id)
    {
        return IsTool(id);
    }

    protected override void SetSelectEvent(UIPackageItemSelectEvent selectEvent)
    {
        selectEvent.uiTabtool = this;
    }
}
