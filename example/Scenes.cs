using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What each scene holds: its root objects with the game's own MonoBehaviours and the values that the scene file
/// would have given them. Widgets that a script names are made by the engine stand-in when the scene loads.
/// </summary>
public static class Scenes
{
    public static void MainMenu()
    {
        GameObject root = new GameObject("UI Root");
        S_MainMenuController controller = root.AddComponent<S_MainMenuController>();
        root.AddComponent<ButtonSoundController>();

        controller.menuMain = Panel<S_MenuMain>(root, "MenuMain", true);

        controller.menuIntro = Panel<S_MenuIntro>(root, "MenuIntro", true);
        controller.menuIntro.infomationPosition = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(0f, 250f, 0f), new Vector3(400f, 0f, 0f), new Vector3(-400f, 0f, 0f), new Vector3(0f, -250f, 0f) };
        Unnamed message = Panel<Unnamed>(controller.menuIntro.gameObject, "Message", false);
        message.zoomAnimation = new UIAnimationZoom { target = message.transform };
        controller.menuIntro.infomationEntry = message;

        MenuSelect menuSelect = Panel<MenuSelect>(root, "MenuSelect", false);
        menuSelect.unselectSpriteName = "bt_edit";
        menuSelect.selectSpriteName = "bt_edit_on";
        menuSelect.listOffset = 120f;
        menuSelect.worldPre = WorldEntryPrefab();
        Panel<CytarenClass_BigSelect>(menuSelect.gameObject, "BigSelect", true);
        controller.menuSelect = menuSelect;

        S_ProduceWorld produceWorld = Panel<S_ProduceWorld>(root, "ProduceWorld", false);
        produceWorld.arrows = new GameObject[] { Child(produceWorld.gameObject, "LeftArrow"), Child(produceWorld.gameObject, "RightArrow") };
        produceWorld.levelDifficulty = new GameObject[4];
        produceWorld.difficuiltyName = new string[] { "PEACE", "EASY", "NORMAL", "HARD" };
        for (int i = 0; i < 4; i++)
        {
            produceWorld.levelDifficulty[i] = Child(produceWorld.gameObject, produceWorld.difficuiltyName[i]);
            Child(produceWorld.levelDifficulty[i], "one");
            Child(produceWorld.levelDifficulty[i], "two");
        }
        produceWorld.btCreativeModel = SpriteButton(produceWorld.gameObject, "Creative");
        produceWorld.btSurvivalModel = SpriteButton(produceWorld.gameObject, "Survival");
        produceWorld.selectSpriteName = "bt_mode_on";
        produceWorld.UnselectSpriteName = "bt_mode";
        controller.pnCreateNewWorld = produceWorld;

        S_MenuSettings settings = Panel<S_MenuSettings>(root, "Settings", false);
        settings.onSprite_SpriteName = "switch_on";
        settings.offSprite_SpriteName = "switch_off";
        settings.sensitivitySprite_SpriteNames = new string[] { "sensitivity_low", "sensitivity_medium", "sensitivity_high" };

        S_MenuCrouseSelect crouseSelect = Panel<S_MenuCrouseSelect>(root, "CrouseSelect", false);
        UISelectTutorialEntry course = Panel<UISelectTutorialEntry>(crouseSelect.gameObject, "Course", true);
        course.gameObject.AddComponent<UIEventListener>();
        course.uiTutorialSelect = crouseSelect;
        crouseSelect.menuCrouseEntrys = new List<UISelectTutorialEntry> { course };
        controller.menuCrouseSelect = crouseSelect;

        MenuDailyReward dailyReward = Panel<MenuDailyReward>(root, "DailyReward", false);
        dailyReward.dailyRewardList = new UIDailyBonusEntry[]
        {
            Bonus(dailyReward, 1, UIDailyBonusEntry.BonusType.Coin, 50),
            Bonus(dailyReward, 2, UIDailyBonusEntry.BonusType.Coin, 100),
            Bonus(dailyReward, 3, UIDailyBonusEntry.BonusType.Gem, 2),
            Bonus(dailyReward, 4, UIDailyBonusEntry.BonusType.Coin, 200),
            Bonus(dailyReward, 5, UIDailyBonusEntry.BonusType.Gem, 5),
            Bonus(dailyReward, 6, UIDailyBonusEntry.BonusType.Coin, 300),
            Bonus(dailyReward, 7, UIDailyBonusEntry.BonusType.Mount, 4)
        };
        dailyReward.dailyRewardList[6].extraCoinAmount = 500;
        dailyReward.dailyRewardList[6].extraGemAmount = 10;
        dailyReward.claimBt = SpriteButton(dailyReward.gameObject, "Claim");
        dailyReward.sn_Claimed = "bt_claimed";
        dailyReward.sn_Unclaimed = "bt_claim";

        controller.menuRate = Panel<MenuRate>(root, "Rate", false);

        MenuInAppBuyInMain inAppBuy = Panel<MenuInAppBuyInMain>(root, "InAppBuy", false);
        inAppBuy.btTabs = new UISprite[] { Panel<UISprite>(inAppBuy.gameObject, "TabCoin", true), Panel<UISprite>(inAppBuy.gameObject, "TabGem", true) };
        inAppBuy.coinCount = new int[] { 100, 550, 1200, 3000 };
        inAppBuy.payGemCount = new int[] { 10, 50, 100, 250 };
        inAppBuy.gemCount = new int[] { 10, 55, 120, 300 };
        inAppBuy.uiInAppPurchaseEntrys = new UIInAppPurchaseEntry[4];
        for (int i = 0; i < 4; i++)
        {
            inAppBuy.uiInAppPurchaseEntrys[i] = Panel<UIInAppPurchaseEntry>(inAppBuy.gameObject, "Pack" + i, true);
            inAppBuy.uiInAppPurchaseEntrys[i].uiInAppPurchase = inAppBuy;
        }
        controller.menuInAppBuy = inAppBuy;

        UILimitSales limitSales = Panel<UILimitSales>(root, "LimitSales", false);
        limitSales.objBtBuy = Child(limitSales.gameObject, "Buy");
        limitSales.objBtBuy.AddComponent<UIButton>();
        controller.limitSales = limitSales;

        Panel<UIPurchaseConfirmationInMain>(root, "PurchaseConfirmation", false);
        Panel<UIQuit>(root, "Quit", false);
    }

    public static void Interlude()
    {
        new GameObject("Interlude").AddComponent<S_InterludeController>();
    }

    private static UIDailyBonusEntry Bonus(MenuDailyReward dailyReward, int day, UIDailyBonusEntry.BonusType bonusType, int bonusAmount)
    {
        UIDailyBonusEntry entry = Panel<UIDailyBonusEntry>(dailyReward.gameObject, "Day" + day, true);
        entry.bonusType = bonusType;
        entry.bonusAmount = bonusAmount;
        return entry;
    }

    private static GameObject WorldEntryPrefab()
    {
        GameObject prefab = new GameObject("WorldEntry");
        prefab.AddComponent<UISelectWorldEntry>();
        prefab.AddComponent<UIButton>();
        Engine.MakePrefab(prefab);
        return prefab;
    }

    private static UIButton SpriteButton(GameObject parent, string name)
    {
        UIButton button = Panel<UIButton>(parent, name, true);
        button.gameObject.AddComponent<UISprite>();
        return button;
    }

    private static T Panel<T>(GameObject parent, string name, bool active) where T : Component
    {
        GameObject go = Child(parent, name);
        go.SetActive(active);
        return go.AddComponent<T>();
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }
}
