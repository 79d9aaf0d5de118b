/// <summary>
/// The package screen's tab of food: the items UIItemIconFactory files as food, and any other item of the food type.
/// </summary>
public class NewUITabFood : NewUITabPackage
{
    protected override bool IsTabItem(int id)
    {
        return IsFood(id);
    }

    protected override void SetSelectEvent(UIPackageItemSelectEvent selectEvent)
    {
        selectEvent.uiTabFood = this;
    }
}
