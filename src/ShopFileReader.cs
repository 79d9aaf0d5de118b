using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads Resources/Shop, everything the shop can offer, into Shop.saleTable. Columns: 0 item id, 1 amount,
/// 2 MoneyType (0 coin, 1 gem), 3 price.
/// </summary>
public class ShopFileReader
{
    private const string SHOP_FILE_NAME = "Shop";

    public static bool SetShopAttribute()
    {
        try
        {
            string[] lines = (Resources.Load(SHOP_FILE_NAME) as TextAsset).text.Trim().Split('\n');
            List<ShopEntry> saleTable = new List<ShopEntry>();
            for (int i = 1; i < lines.Length; i++)
            {
                string[] row = lines[i].Trim().Split(',');
                saleTable.Add(new ShopEntry(int.Parse(row[0]), int.Parse(row[1]), (MoneyType)int.Parse(row[2]), int.Parse(row[3])));
            }
            Shop.saleTable = saleTable;
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message + "\n" + e.StackTrace);
            return false;
        }
        return true;
    }
}
