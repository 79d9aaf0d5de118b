/// <summary>
/// One offer of the shop: amount of an item for a price in coins or gems; sold out once bought.
/// </summary>
public class ShopEntry
{
    public int itemID;
    public int amount;
    public MoneyType moneyType;
    public int price;
    public bool isSoldOut;

    public ShopEntry(int itemID, int amount, MoneyType moneyType, int price)
    {
        this.itemID = itemID;
        this.amount = amount;
        this.moneyType = moneyType;
        this.price = price;
    }
}
