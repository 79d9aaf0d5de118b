using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop: ten offers drawn from Shop.saleTable, each bought once, drawn anew every hour (or early, for a
/// price); and buying the player's items at their Item_Basic price.
/// </summary>
public class Shop
{
    private const int SALE_COUNT = 10;
    private const int REFRESH_SECONDS = 3600;

    /// <summary>
    /// Everything the shop can offer (ShopFileReader).
    /// </summary>
    public static List<ShopEntry> saleTable;

    private ShopEntry[] sales = new ShopEntry[SALE_COUNT];
    private float lastRefreshTime;
    private System.Random random = new System.Random();

    public Shop()
    {
        RefreshSales();
    }

    public ShopEntry GetSaleEntry(int i)
    {
        return sales[i];
    }

    /// <summary>
    /// Buys offer i with the player's coins or gems into the package; false when it is sold out, the player
    /// cannot pay, or the package has no room.
    /// </summary>
    public bool BuyFromShop(S_EssePlayer player, int i)
    {
        ShopEntry entry = sales[i];
        int money = entry.moneyType == MoneyType.Coin ? GlobalData.coins : GlobalData.gems;
        if (entry.isSoldOut || money < entry.price)
        {
            return false;
        }
        ItemPackage package = MonoInstance<World>.instance.itemPackage;
        if (package.CheckPackageCapacityForAddItem(entry.itemID, entry.amount) > 0)
        {
            MonoInstance<GameSceneController>.instance.uiMessage.ShowErrorMessage(GlobalStringManager.dict["error_package_full"]);
            return false;
        }
        if (entry.moneyType == MoneyType.Coin)
        {
            GlobalData.coins -= entry.price;
        }
        else
        {
            GlobalData.gems -= entry.price;
        }
        package.AddItem(entry.itemID, entry.amount);
        entry.isSoldOut = true;
        GlobalDataFile.SaveData();
        return true;
    }

    /// <summary>
    /// Sells sellAmount of the entry's items for their price in coins.
    /// </summary>
    public void SellToShop(S_EssePlayer player, ItemPackageEntry sellItemEntry, int sellAmount)
    {
        int count = Mathf.Min(sellAmount, sellItemEntry.count);
        if (count <= 0)
        {
            return;
        }
        GlobalData.coins += Item.GetItemPrice(sellItemEntry.id) * count;
        MonoInstance<World>.instance.itemPackage.RemoveItem(sellItemEntry, count);
        GlobalDataFile.SaveData();
    }

    /// <summary>
    /// Draws new offers: different rows of the sale table, in random order.
    /// </summary>
    public void RefreshSales()
    {
        List<ShopEntry> candidates = new List<ShopEntry>(saleTable);
        for (int i = 0; i < SALE_COUNT; i++)
        {
            if (candidates.Count == 0)
            {
                candidates.AddRange(saleTable);
            }
            ShopEntry row = candidates[random.Next(candidates.Count)];
            candidates.Remove(row);
            sales[i] = new ShopEntry(row.itemID, row.amount, row.moneyType, row.price);
        }
    }

    /// <summary>
    /// Seconds until the offers are drawn anew.
    /// </summary>
    public int GetLeftTime()
    {
        int left = REFRESH_SECONDS - (int)(MonoInstance<TimeManager>.instance.realtime - lastRefreshTime);
        return left > 0 ? left : 0;
    }

    public void ResetLastRefreshTime()
    {
        lastRefreshTime = MonoInstance<TimeManager>.instance.realtime;
    }
}
