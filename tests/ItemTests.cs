using System;
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The item jobs of a Survival world, played with touches on the game view and taps on the screens: a workstation
/// or chest is placed on the open ground ahead of the player and tapped with the free hand to open its screen.
/// </summary>
public class ItemTests : GameTest
{
    [Fact]
    public void CraftingAtATableUsesTheMaterialsAndCounts()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic package = Play.World(device).itemPackage;
            package.AddItem(252, 1);
            package.AddItem(5, 2);
            // The wood is counted after the 2 are added, so the world's starting wood does not
            // matter.
            int wood = package.GetItemCount(5);
            Play.Use(device, 252, Play.Ahead(feet, ahead, 2));
            Assert.True(device.Find("NewUIPackage").objCrafting.activeSelf);

            // Planks and sticks need no table, the sword does; all are crafted here.
            Craft(device, "Wood Plank");
            // One wood makes four planks.
            Assert.Equal(wood - 1, package.GetItemCount(5));
            Assert.Equal(4, package.GetItemCount(33));
            Craft(device, "Wood Stick");
            Craft(device, "Wood Sword");
            Assert.Equal(0, package.GetItemCount(33));
            Assert.Equal(3, package.GetItemCount(258));
            Assert.Equal(2, package.GetItemCount(260));
            Assert.Equal(1, device.Get("GlobalData.achievementManager").GetCraftItemCount(260));

            // No planks are left for another sword: nothing is crafted or used.
            Craft(device, "Wood Sword");
            Assert.Equal(2, package.GetItemCount(260));
            Assert.Equal(3, package.GetItemCount(258));
            // The sword's entry shows 0 to make.
            Assert.Equal("0", CraftEntry(device, "Wood Sword").txtNum.text);
            device.Do("tap NewUIPackage.HideUIPackage");
            Assert.True(device.Find("NewUIPlaying").gameObject.activeSelf);
        }
    }

    [Fact]
    public void APlayerCraftsATableByHandAndAtItTheFurnaceOvenChestAndPortalBase()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic package = Play.World(device).itemPackage;

            // The package's craft button offers the recipes made by hand: planks from the starting wood, then a crafting
            // table from them; the sword, made at a table, is not offered. Without planks left, no table is crafted.
            device.Do("press UIPackageButtonEvent", "press Craft");
            Assert.True(device.Find("NewUIPackage").objCrafting.activeSelf);
            // CraftEntry throws when the recipe is not shown.
            Assert.Throws<InvalidOperationException>(() => CraftEntry(device, "Wood Sword"));
            device.Do("look");
            // The screen is printed by "look", so the table's entry with 0 to make is read from
            // the output.
            Assert.Contains("[NewUIItemCraftEntry] imgIcon: Crafting Table | txtNum: 0", device.Output);
            int wood = package.GetItemCount(5);
            Craft(device, "Wood Plank");
            Craft(device, "Crafting Table");
            Assert.Equal(wood - 1, package.GetItemCount(5));
            Assert.Equal(0, package.GetItemCount(33));
            Assert.Equal(1, package.GetItemCount(252));
            // With no planks left, the second tap crafts nothing and the count stays at 1.
            Craft(device, "Crafting Table");
            Assert.Equal(1, package.GetItemCount(252));
            device.Do("tap NewUIPackage.HideUIPackage");

            // At the placed table: the furnace and the oven from stone, the chest from planks, the portal base from stone
            // and an amethyst, all gathered in the world. Each placed opens its screen.
            int stone = package.GetItemCount(4);
            package.AddItem(4, 20);
            package.AddItem(33, 8);
            package.AddItem(287, 1);
            // Each workstation goes on a cell of its own beside the table.
            Play.Use(device, 252, Play.Ahead(feet, ahead, 3));
            foreach (string name in new[] { "Furnace", "Oven", "Chest", "Portal Base" })
            {
                Craft(device, name);
            }
            device.Do("tap NewUIPackage.HideUIPackage");
            Assert.Equal(stone, package.GetItemCount(4));
            Assert.Equal(0, package.GetItemCount(33) + package.GetItemCount(287));
            dynamic scene = device.Find("GameSceneController");
            Play.Use(device, 253, Play.Ahead(feet, ahead, 3, 1));
            Assert.True(scene.uiConverter.gameObject.activeSelf);
            Assert.True(scene.uiConverter.titleFurnance.enabled);
            device.Do("tap NewUIConverter.HandleExitEvent");
            Play.Use(device, 241, Play.Ahead(feet, ahead, 3, -1));
            Assert.True(scene.uiConverter.gameObject.activeSelf);
            Assert.True(scene.uiConverter.titleOven.enabled);
            device.Do("tap NewUIConverter.HandleExitEvent");
            Play.Use(device, 242, Play.Ahead(feet, ahead, 2, 1));
            Assert.True(scene.uiChest.gameObject.activeSelf);
            device.Do("tap GameSceneController.HideChestInterface");
            Play.Use(device, 250, Play.Ahead(feet, ahead, 2, -1));
            Assert.True(scene.uiPortal.gameObject.activeSelf);
            device.Do("tap GameSceneController.HidePortalInterface");
            Assert.True(scene.uiPlaying.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ABlueprintIsUnlockedWithGemsOnlyWhenThePlayerHasThem()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic package = Play.World(device).itemPackage;
            package.AddItem(252, 1);
            package.AddItem(285, 4);
            package.AddItem(288, 1);
            Play.Use(device, 252, Play.Ahead(feet, ahead, 2));

            // The compass's blueprint is locked: the craft button offers it for 5 gems, which the player lacks.
            Craft(device, "Compass");
            dynamic purchase = device.Find("UIPurchaseComfirmation");
            Assert.Equal("Buy this blueprint?", purchase.txtDescription.text);
            Assert.Equal("5", purchase.txtPriceBuy.text);
            // Confirming without enough gems opens the store instead.
            device.Do("tap UIPurchaseComfirmation.OnComfirmBuy");
            Assert.True(device.Find("UIInAppPurchase").gameObject.activeSelf);
            Assert.False(device.Get("GlobalData.drawingArray")[1].isUnlocked);
            Assert.Equal(0, package.GetItemCount(347));

            device.Do("tap UIInAppPurchase.Hide");
            // 7 less the price of 5 leaves 2.
            device.Set("GlobalData.gems", 7);
            // The recipe is still selected, so the craft event asks to buy again.
            device.Do("tap NewUIPackage.HandleCraftEvent", "tap UIPurchaseComfirmation.OnComfirmBuy");
            Assert.Equal(2, device.Get("GlobalData.gems"));
            Assert.True(device.Get("GlobalData.drawingArray")[1].isUnlocked);
            device.Do("tap NewUIPackage.HandleCraftEvent");
            Assert.Equal(1, package.GetItemCount(347));
            // The compass took all four.
            Assert.Equal(0, package.GetItemCount(285));
        }
    }

    [Fact]
    public void TheFurnaceAndTheOvenWorkTheirQueuesWithFuel()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic package = Play.World(device).itemPackage;
            package.AddItem(253, 1);
            package.AddItem(241, 1);
            package.AddItem(285, 3);
            package.AddItem(258, 2);
            package.AddItem(282, 4);
            package.AddItem(5, 2);
            // These are exactly the prices, so both go to 0.
            device.Set("GlobalData.coins", 200);
            device.Set("GlobalData.gems", 4);
            int[] furnace = Play.Ahead(feet, ahead, 2);
            int[] oven = Play.Ahead(feet, ahead, 2, 1);

            // The furnace: the pickaxe's blueprint is bought for 200 coins, a second queue slot for 4 gems.
            Play.Use(device, 253, furnace);
            dynamic converter = device.Find("NewUIConverter");
            Assert.True(converter.titleFurnance.enabled);
            Play.Press(device, CraftEntry(device, "Dark Iron Pickaxe").imgBt);
            // The first add is refused with the offer to buy the blueprint. The second one, below,
            // queues it.
            device.Do("tap NewUIConverter.HandleAddCompoundEvent", "tap UIPurchaseComfirmation.OnComfirmBuy");
            Assert.Equal(0, device.Get("GlobalData.coins"));
            device.Do("tap NewUIConverter.HandleAddCompoundEvent", "tap NewUIConverter.HandleAddQueueCountEvent",
                "tap UIPurchaseComfirmation.OnComfirmBuy");
            Assert.Equal(0, device.Get("GlobalData.gems"));
            Assert.Equal(2, converter.itemConverter.GetActivedQueueCount());
            // The materials are taken when the item is queued, not when it is done.
            Assert.Equal(0, package.GetItemCount(285));
            Assert.Equal(0, package.GetItemCount(258));
            int planks = package.GetItemCount(5);
            AddFuel(device, 5);
            // One piece of fuel takes one plank.
            Assert.Equal(planks - 1, package.GetItemCount(5));
            device.Do("tap NewUIConverter.HandleExitEvent");

            // The oven, beside it: bread from four ripe wheat.
            Play.Use(device, 241, oven);
            Assert.True(converter.titleOven.enabled);
            int wheat = package.GetItemCount(282);
            Play.Press(device, CraftEntry(device, "Bread").imgBt);
            device.Do("tap NewUIConverter.HandleAddCompoundEvent");
            Assert.Equal(wheat - 4, package.GetItemCount(282));
            AddFuel(device, 5);
            Assert.Equal(planks - 2, package.GetItemCount(5));

            // Ten seconds of fire make one of each; a tap on the queue slot claims it.
            device.Do("wait 360");
            // The fire has burnt out.
            Assert.Equal(0, converter.itemConverter.energyCount);
            int bread = package.GetItemCount(306);
            Play.Press(device, converter.uiQueueEntrys[0].imgBt);
            Assert.Equal(bread + 1, package.GetItemCount(306));
            device.Do("tap NewUIConverter.HandleExitEvent");
            // The furnace is already placed, so it is opened and not placed again.
            Play.Open(device, furnace);
            Assert.True(converter.titleFurnance.enabled);
            int pickaxes = package.GetItemCount(291);
            Play.Press(device, converter.uiQueueEntrys[0].imgBt);
            Assert.Equal(pickaxes + 1, package.GetItemCount(291));
        }
    }

    [Fact]
    public void AChestKeepsWhatIsStoredInItAcrossAReload()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic package = Play.World(device).itemPackage;
            package.AddItem(242, 1);
            package.AddItem(285, 3);
            int[] cell = Play.Ahead(feet, ahead, 2);
            Play.Use(device, 242, cell);
            dynamic chest = device.Find("UIChest");
            Assert.True(chest.gameObject.activeSelf);
            // Sprite names are indexed by item id. That is how the ore's entry is found in the
            // chest's package list.
            string ore = device.Find("UIItemIconFactory").spriteNames[285];
            foreach (dynamic entry in chest.packageItemEntrys)
            {
                if (entry.gameObject.activeSelf && entry.imgBt.spriteName == ore)
                {
                    // One press moves the whole stack of 3.
                    Play.Press(device, entry.imgBt);
                    break;
                }
            }
            Assert.Equal(0, package.GetItemCount(285));
            Assert.Equal(ore, chest.chestItemEntrys[0].imgBt.spriteName);
            Assert.Equal("3", chest.chestItemEntrys[0].txtNum.text);

            device.Do("tap GameSceneController.HideChestInterface", "tap GameSceneController.BackToTitle", "wait 10");
            Play.EnterNewestWorld(device);
            Assert.Equal(242, Play.BlockAt(device, cell[0], cell[1], cell[2]));
            // The key is the game's own Vector3i type from this run, and the cast makes GetPackage
            // bind at run time.
            object key = Activator.CreateInstance(device.GameType("Vector3i"), cell[0], cell[1], cell[2]);
            dynamic stored = Play.World(device).chestPackageController.GetPackage((dynamic)key).GetItemPackageEntry(0);
            Assert.Equal(285, stored.id);
            Assert.Equal(3, stored.count);
        }
    }

    [Fact]
    public void TheShopSellsBuysAndRefreshesItsOffers()
    {
        using (Device device = new Device())
        {
            Play.EnterNewWorld(device, true);
            dynamic world = Play.World(device);
            dynamic package = world.itemPackage;
            int[] feet = Play.Feet(device);
            Assert.True(HasShopRoof(world.map, feet));
            package.AddItem(286, 3);
            device.Set("GlobalData.coins", 100);

            device.Do("press ShopButton");
            dynamic uiShop = device.Find("UIShop");
            Assert.True(uiShop.gameObject.activeSelf);
            Assert.False(device.Find("NewUIPlaying").gameObject.activeSelf);
            // The refresh timer starts at an hour, or just under it if a second has passed.
            Assert.Matches("^(01:00:00|00:59:[0-5][0-9])$", uiShop.leftTime.text);

            // Buy the first offer paid in coins; bought once, it is sold out.
            int i = 0;
            // Offers with moneyType 0 are the ones paid in coins.
            while ((int)world.shop.GetSaleEntry(i).moneyType != 0)
            {
                i++;
            }
            dynamic sale = world.shop.GetSaleEntry(i);
            int had = package.GetItemCount(sale.itemID);
            device.Do("press UIShopSaleSelectEvent#" + i);
            Assert.Equal(100 - sale.price, device.Get("GlobalData.coins"));
            Assert.Equal(had + sale.amount, package.GetItemCount(sale.itemID));
            Assert.True(uiShop.saleItemList[i].imgSoldOut.enabled);
            // A sold-out offer takes nothing on a second press.
            device.Do("press UIShopSaleSelectEvent#" + i);
            Assert.Equal(100 - sale.price, device.Get("GlobalData.coins"));

            // Sell all the gold ore at its price: the amount goes up and down with + and -, and held + counts on.
            int coins = device.Get("GlobalData.coins");
            int gold = package.GetItemCount(286);
            int slot = 6;
            while (package.itemEntrys[slot].id != 286)
            {
                slot++;
            }
            // Selecting, then + and -, goes 1 → 2 → 1.
            device.Do("press UIShopPackageItemSelectEvent#" + slot, "press UIShopChangeSellAmountButtonEvent#0",
                "press UIShopChangeSellAmountButtonEvent#1");
            Assert.Equal("x1", uiShop.sellTxtNum.text);
            // Holding + counts up only to the stack.
            device.Do("press UIShopChangeSellAmountButtonEvent#0 30");
            Assert.Equal("x" + gold, uiShop.sellTxtNum.text);
            // 10 coins each: 3 gold ore sell for 30.
            Assert.Equal((10 * gold).ToString(), uiShop.sellPrice.text);
            device.Do("tap UIShop.SellItem");
            Assert.Equal(coins + 10 * gold, device.Get("GlobalData.coins"));
            Assert.Equal(0, package.GetItemCount(286));
            // A negative id marks an empty slot.
            Assert.True(package.itemEntrys[slot].id < 0);
            Assert.False(uiShop.uiShopPackage.itemEntrys[slot].txtNum.gameObject.activeSelf);

            // A refresh costs 2 gems: refused without them, then the offers are drawn anew.
            device.Do("press UIShopRefreshSalesButtonEvent", "tap UIPurchaseComfirmation.OnComfirmBuy");
            Assert.True(device.Find("UIInAppPurchase").gameObject.activeSelf);
            // The refused refresh left the very same entry object.
            Assert.Same(sale, world.shop.GetSaleEntry(i));
            device.Do("tap UIInAppPurchase.Hide");
            device.Set("GlobalData.gems", 2);
            device.Do("press UIShopRefreshSalesButtonEvent", "tap UIPurchaseComfirmation.OnComfirmBuy");
            Assert.Equal(0, device.Get("GlobalData.gems"));
            for (int k = 0; k < 10; k++)
            {
                Assert.False(world.shop.GetSaleEntry(k).isSoldOut);
            }

            // With the package full but for the hotbar, which takes no bought item, an offer of an item the player has
            // none of is refused and not paid.
            package.AddItem(260, 200);
            device.Set("GlobalData.coins", 1000);
            i = 0;
            // An item already held could stack on its own slot, so the offer must be one the
            // player has none of.
            while ((int)world.shop.GetSaleEntry(i).moneyType != 0 || package.GetItemCount(world.shop.GetSaleEntry(i).itemID) > 0)
            {
                i++;
            }
            device.Do("press UIShopSaleSelectEvent#" + i, "look");
            Assert.Equal(1000, device.Get("GlobalData.coins"));
            Assert.False(world.shop.GetSaleEntry(i).isSoldOut);
            Assert.Contains("Your package is full.", device.Output);
            device.Do("tap UIShop.HandleExitEvent");
            Assert.True(device.Find("NewUIPlaying").gameObject.activeSelf);
        }
    }

    [Fact]
    public void ABrokenStarterSwordIsRefilledOnlyForItsPrice()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic package = Play.World(device).itemPackage;
            package.AddItem(260, 1, 1);
            package.AddItem(1, 2);
            int[] dirt = Play.Ahead(feet, ahead, 2);
            Play.Place(device, 1, dirt);

            // The worn sword digs the dirt and breaks; it stays in hand, and a tap offers to refill it.
            Play.PutInHand(device, 260, 1);
            int broken = device.Get("GlobalData.achievementManager").GetBreakedBlockCount(1);
            // Holds on the dirt for 40 so that the dig completes with the sword that was given.
            Play.TouchTop(device, dirt[0], dirt[1], dirt[2], 40);
            device.Do("touch 640 360");
            Assert.Equal(broken + 1, device.Get("GlobalData.achievementManager").GetBreakedBlockCount(1));
            dynamic sword = Play.World(device).handHolder.holdItemEntry;
            Assert.Equal(260, sword.id);
            Assert.Equal(0, sword.durability);
            dynamic purchase = device.Find("UIPurchaseComfirmation");
            Assert.True(purchase.gameObject.activeSelf);
            Assert.Equal("Get more of this item?", purchase.txtDescription.text);
            Assert.Equal("200", purchase.txCostBuy.text);

            // Without 200 coins, and once the 140 wood that the new world gave are put aside, without 10 wood: refused.
            Assert.Equal(140, package.GetItemCount(5));
            package.RemoveItem(5, 140);
            device.Do("tap UIPurchaseComfirmation.OnComfirmBuy");
            Assert.True(device.Find("UIInAppPurchase").gameObject.activeSelf);
            device.Do("tap UIInAppPurchase.Hide", "tap UIPurchaseComfirmation.OnComfirmCarft");
            Assert.Contains("Toast: You don't have enough  Wood Blocks !", device.Output);
            Assert.Equal(0, sword.durability);

            // 250 less the price of 200 leaves 50.
            device.Set("GlobalData.coins", 250);
            device.Do("tap UIPurchaseComfirmation.OnComfirmBuy", "tap UIPurchaseComfirmation.NewHide");
            Assert.Equal(50, device.Get("GlobalData.coins"));
            Assert.Equal(sword.maxDurability, sword.durability);
            Assert.Equal(1, sword.count);

            // A worn pickaxe is refilled for 10 wood, taken from the player's two stacks of it, 150 and 10.
            package.AddItem(291, 1, 1);
            package.AddItem(5, 160);
            Play.Place(device, 1, dirt);
            Play.PutInHand(device, 291, 1);
            Play.TouchTop(device, dirt[0], dirt[1], dirt[2], 40);
            device.Do("touch 640 360", "tap UIPurchaseComfirmation.OnComfirmCarft", "tap UIPurchaseComfirmation.NewHide");
            dynamic pickaxe = Play.World(device).handHolder.holdItemEntry;
            Assert.Equal(291, pickaxe.id);
            Assert.Equal(pickaxe.maxDurability, pickaxe.durability);
            int stacked = 0;
            // The stacks from slot 6 on are added up, so that the 10 wood is shown to come from
            // the stacks and the total agrees with GetItemCount.
            for (int i = 6; i < package.itemEntrys.Length; i++)
            {
                stacked += package.itemEntrys[i].id == 5 ? package.itemEntrys[i].count : 0;
            }
            Assert.Equal(150, stacked);
            Assert.Equal(150, package.GetItemCount(5));
        }
    }

    // The new world's shop stall: a roof of coloured wood (blue, green, orange, red or yellow) three blocks above
    // the level the player was put at, a few blocks away (he may have come down a little from there since).
    private static bool HasShopRoof(dynamic map, int[] feet)
    {
        // A 31 × 31 square around the feet, from 3 to 6 above them.
        for (int x = feet[0] - 15; x <= feet[0] + 15; x++)
        {
            for (int z = feet[2] - 15; z <= feet[2] + 15; z++)
            {
                for (int y = feet[1] + 3; y <= feet[1] + 6; y++)
                {
                    int block = (int)map.GetBlockType(x, y, z);
                    if (block == 51 || block == 52 || block == 53 || block == 55 || block == 57)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    // Opens the furnace's fuel dialog, puts one of the fuel in and closes the dialog.
    private static void AddFuel(Device device, int itemId)
    {
        device.Do("tap NewUIConverter.HandleFuelEvent");
        dynamic converter = device.Find("NewUIConverter");
        // fuelIdList gives the entry of each fuel. An item that is not a fuel has no entry.
        Play.Press(device, converter.uiFuelEntrys[converter.fuelIdList.IndexOf(itemId)].imgBt);
        device.Do("tap NewUIConverter.HideDialogFuel");
    }

    // Selects the recipe in the crafting table's list and taps the craft button.
    private static void Craft(Device device, string name)
    {
        Play.Press(device, CraftEntry(device, name).imgBt);
        device.Do("tap NewUIPackage.HandleCraftEvent");
    }

    private static dynamic CraftEntry(Device device, string name)
    {
        foreach (dynamic entry in Play.All(device, "NewUIItemCraftEntry"))
        {
            // activeInHierarchy skips the entries of a hidden list, so a recipe not offered on
            // this screen is not found.
            if (entry.gameObject.activeInHierarchy && entry.txtName.text == name)
            {
                return entry;
            }
        }
        throw new InvalidOperationException("No recipe " + name);
    }
}
