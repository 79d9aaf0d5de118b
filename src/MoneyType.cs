/// <summary>
/// Which currency a price is paid in: coins or gems.
/// </summary>
public enum MoneyType
{
    Coin = 0,
    Gem = 1
}
