/// <summary>
/// The player's waypoints, one for each indicator item (plain, red, yellow, blue), in the order of the compass arrows.
/// </summary>
public class IndicatorManager : MonoInstance<IndicatorManager>
{
    private const int INDICATOR_COUNT = 4;

    public Indicator[] indicatorList;

    private void Awake()
    {
        base.Awake();
        indicatorList = new Indicator[INDICATOR_COUNT];
        for (int i = 0; i < indicatorList.Length; i++)
        {
            indicatorList[i] = new Indicator();
        }
    }
}
