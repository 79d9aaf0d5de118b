using UnityEngine;

/// <summary>
/// An indicator item in hand (plain, red, yellow or blue): a tap on the game view sets its waypoint where the player
/// stands, and the compass's arrow for it points there.
/// </summary>
public class IndicatorHandState : HandState
{
    public static bool IsIndicatorItem(int itemId)
    {
        return itemId >= Item.indicator.id && itemId <= Item.indicatorBlue.id;
    }

    public override void OnInputClick(Vector2 touchPos)
    {
        HandState.handHolder.OnHit();
        Indicator indicator = MonoInstance<IndicatorManager>.instance.indicatorList[HandState.handHolder.holdItemEntry.id - Item.indicator.id];
        indicator.isActived = true;
        indicator.showPosition = new Vector2(HandState.player.pos.x, HandState.player.pos.z);
    }
}
