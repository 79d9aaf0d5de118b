/*
 * Builds in code the object tree of each scene that Host loads by name: MainMenu, Interlude and
 * Game. Each public method makes root GameObjects, adds the game's components and fills their
 * public fields, so the scripts find their screens, prefabs and numbers already set when they run.
 * Almost every object comes from two helpers at the end: Child makes a named child at its parent's
 * origin, and Panel adds one component to such a child and sets whether it starts shown. Repeated
 * parts such as item slots, craft rows, quests, portal entries and creatures are turned into
 * prefabs with Engine.MakePrefab and handed to the scripts that copy them. The item and mount
 * tables come from the Item_Basic and Animal_Feeding text resources, read by Rows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What each scene holds: its root objects with the game's own MonoBehaviours and the values that the scene file
/// would have given them. Widgets that a script names are made by the engine stand-in when the scene loads.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The menu scene hangs off a single "UI Root" that carries the menu controller, with each
    /// screen as a child. Only MenuMain and MenuIntro start active. The others are built hidden,
    /// and the controller or a command shows them later. Screens stored in a controller field can
    /// be reached from there, and the rest are found by their type name, as in the start's "tap
    /// S_MenuSettings.Show".
    /// </summary>
    public static void MainMenu()
    {
        GameObject root = new GameObject("UI Root");
        S_MainMenuController controller = root.AddComponent<S_MainMenuController>();
        root.AddComponent<ButtonSoundController>();

        controller.menuMain = Panel<S_MenuMain>(root, "MenuMain", true);

        controller.menuIntro = Panel<S_MenuIntro>(root, "MenuIntro", true);
        // Five placements for the intro's message, in UI units from the panel's centre: the
        // centre, 250 up, 400 right, 400 left and 250 down. The game scene's
        // UIMessage.messagePosition uses the same list in the same order.
        controller.menuIntro.infomationPosition = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(0f, 250f, 0f), new Vector3(400f, 0f, 0f), new Vector3(-400f, 0f, 0f), new Vector3(0f, -250f, 0f) };
        // The intro's message entry starts hidden under the intro. Its zoom animation works on the
        // entry's own transform, so the zoom scales the message and nothing around it.
        TutorialMessageEntry message = Panel<TutorialMessageEntry>(controller.menuIntro.gameObject, "Message", false);
        message.zoomAnimation = new UIAnimationZoom { target = message.transform };
        controller.menuIntro.infomationEntry = message;

        MenuSelect menuSelect = Panel<MenuSelect>(root, "MenuSelect", false);
        menuSelect.unselectSpriteName = "bt_edit";
        menuSelect.selectSpriteName = "bt_edit_on";
        menuSelect.listOffset = 120f;
        // Each world in the list is a copy of this prefab, which holds a UISelectWorldEntry and a
        // UIButton. listOffset is the 120-unit figure the list gets for spacing its entries.
        menuSelect.worldPre = WorldEntryPrefab();
        // BigSelect is active under a hidden MenuSelect. Unity's activeInHierarchy is false until
        // MenuSelect itself is shown, so a press on it is refused before then.
        Panel<BigSelect>(menuSelect.gameObject, "BigSelect", true);
        controller.menuSelect = menuSelect;

        S_ProduceWorld produceWorld = Panel<S_ProduceWorld>(root, "ProduceWorld", false);
        // The two arrows are plain children with no component. The script is given only the
        // GameObjects.
        produceWorld.arrows = new GameObject[] { Child(produceWorld.gameObject, "LeftArrow"), Child(produceWorld.gameObject, "RightArrow") };
        // The difficulty objects and their names share indices: 0 is PEACE, 1 EASY, 2 NORMAL and 3
        // HARD. The loop bound of 4 must match the length of both arrays.
        produceWorld.levelDifficulty = new GameObject[4];
        produceWorld.difficuiltyName = new string[] { "PEACE", "EASY", "NORMAL", "HARD" };
        for (int i = 0; i < 4; i++)
        {
            produceWorld.levelDifficulty[i] = Child(produceWorld.gameObject, produceWorld.difficuiltyName[i]);
            // Every difficulty object gets two bare children, "one" and "two".
            Child(produceWorld.levelDifficulty[i], "one");
            Child(produceWorld.levelDifficulty[i], "two");
        }
        // SpriteButton makes a child that carries both a UIButton and a UISprite. The mode sprite
        // names below are the two looks these two buttons can take.
        produceWorld.btCreativeModel = SpriteButton(produceWorld.gameObject, "Creative");
        produceWorld.btSurvivalModel = SpriteButton(produceWorld.gameObject, "Survival");
        produceWorld.selectSpriteName = "bt_mode_on";
        produceWorld.UnselectSpriteName = "bt_mode";
        controller.pnCreateNewWorld = produceWorld;

        // The settings screen is built but stored in no controller field. Its switch sprites are
        // set here, and its sensitivity sprites come in the order low, medium, high.
        S_MenuSettings settings = Panel<S_MenuSettings>(root, "Settings", false);
        settings.onSprite_SpriteName = "switch_on";
        settings.offSprite_SpriteName = "switch_off";
        settings.sensitivitySprite_SpriteNames = new string[] { "sensitivity_low", "sensitivity_medium", "sensitivity_high" };

        S_MenuCrouseSelect crouseSelect = Panel<S_MenuCrouseSelect>(root, "CrouseSelect", false);
        // A single course entry, active under the hidden course screen. It gets a UIEventListener
        // so that NGUI can deliver its taps. It also points back at the screen, and the screen's
        // list holds only this entry.
        UISelectTutorialEntry course = Panel<UISelectTutorialEntry>(crouseSelect.gameObject, "Course", true);
        course.gameObject.AddComponent<UIEventListener>();
        course.uiTutorialSelect = crouseSelect;
        crouseSelect.menuCrouseEntrys = new List<UISelectTutorialEntry> { course };
        controller.menuCrouseSelect = crouseSelect;

        MenuDailyReward dailyReward = Panel<MenuDailyReward>(root, "DailyReward", false);
        // One entry per day, Day1 to Day7, built by Bonus. They are stored in day order, so day n
        // sits at index n - 1.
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
        // Index 6 is Day7, the Mount bonus. It is the only day that also gets extra coins (500)
        // and gems (10) on top of its amount.
        dailyReward.dailyRewardList[6].extraCoinAmount = 500;
        dailyReward.dailyRewardList[6].extraGemAmount = 10;
        // The claim button's sprite names come in two forms: sn_Claimed for a reward already taken
        // and sn_Unclaimed for one still to take.
        dailyReward.claimBt = SpriteButton(dailyReward.gameObject, "Claim");
        dailyReward.sn_Claimed = "bt_claimed";
        dailyReward.sn_Unclaimed = "bt_claim";

        controller.menuRate = Panel<MenuRate>(root, "Rate", false);

        MenuInAppBuyInMain inAppBuy = Panel<MenuInAppBuyInMain>(root, "InAppBuy", false);
        // Two tab sprites, coins first and then gems, each on its own active child of the hidden
        // shop screen.
        inAppBuy.btTabs = new UISprite[] { Panel<UISprite>(inAppBuy.gameObject, "TabCoin", true), Panel<UISprite>(inAppBuy.gameObject, "TabGem", true) };
        // Each index across these three arrays and the four packs below is one pack. For example,
        // pack 1 has coinCount 550, payGemCount 50 and gemCount 55. The loop bound of 4 has to
        // match the array lengths.
        inAppBuy.coinCount = new int[] { 100, 550, 1200, 3000 };
        inAppBuy.payGemCount = new int[] { 10, 50, 100, 250 };
        inAppBuy.gemCount = new int[] { 10, 55, 120, 300 };
        inAppBuy.uiInAppPurchaseEntrys = new UIInAppPurchaseEntry[4];
        for (int i = 0; i < 4; i++)
        {
            inAppBuy.uiInAppPurchaseEntrys[i] = Panel<UIInAppPurchaseEntry>(inAppBuy.gameObject, "Pack" + i, true);
            // Each pack entry gets a reference back to the screen that owns it.
            inAppBuy.uiInAppPurchaseEntrys[i].uiInAppPurchase = inAppBuy;
        }
        controller.menuInAppBuy = inAppBuy;

        UILimitSales limitSales = Panel<UILimitSales>(root, "LimitSales", false);
        // The Buy object gets a UIButton after it is made, so the field holds the GameObject and
        // not the button component.
        limitSales.objBtBuy = Child(limitSales.gameObject, "Buy");
        limitSales.objBtBuy.AddComponent<UIButton>();
        controller.limitSales = limitSales;

        // These two screens are created hidden and kept in no field. A script or a command finds
        // them by type.
        Panel<UIPurchaseConfirmationInMain>(root, "PurchaseConfirmation", false);
        Panel<UIQuit>(root, "Quit", false);
    }

    /// <summary>
    /// The interlude scene holds one object with its controller and nothing else.
    /// </summary>
    public static void Interlude()
    {
        new GameObject("Interlude").AddComponent<S_InterludeController>();
    }

    /// <summary>
    /// Builds the game scene. The UI Root first gets the scene controller with its colours. Then
    /// come the block and item materials, the clock, the player with the main camera, World, the
    /// chunk provider, the day and night cycle, the creature prefabs and the scene's services.
    /// After those come the overview map, the input handler, NGUI's camera and every screen, each
    /// stored in a GameSceneController field. Host's "wait loaded" waits for World.isLoaded, and
    /// "look" reads World, the main camera, FallObjectController and UIItemIconFactory, all of
    /// which are made here.
    /// </summary>
    public static void Game()
    {
        // The scene's controller wakes first: World and the biomes read its colours.
        GameObject root = new GameObject("UI Root");
        GameSceneController scene = root.AddComponent<GameSceneController>();
        // The UIRoot shares the root object with the scene controller, and the controller keeps a
        // reference to it.
        scene.uiRoot = root.AddComponent<UIRoot>();
        scene.grassColor = new Color(0.45f, 0.75f, 0.3f, 1f);
        scene.grassLandColor = new Color(0.5f, 0.8f, 0.35f, 1f);
        scene.leavesColor = new Color(0.3f, 0.65f, 0.2f, 1f);
        scene.brickColor = new Color(0.7f, 0.35f, 0.3f, 1f);
        // Eight wood colours, from black through blue, brown, green, orange, purple and red to
        // yellow. They are stored in that order.
        scene.woodColor = new Color[]
        {
            new Color(0.1f, 0.1f, 0.1f, 1f), new Color(0.2f, 0.3f, 0.9f, 1f), new Color(0.5f, 0.3f, 0.15f, 1f), new Color(0.2f, 0.7f, 0.2f, 1f),
            new Color(1f, 0.55f, 0.1f, 1f), new Color(0.6f, 0.2f, 0.8f, 1f), new Color(0.9f, 0.15f, 0.15f, 1f), new Color(1f, 0.9f, 0.2f, 1f)
        };
        // A second set of grass, leaves and wood colours, under the corroded names, muted toward
        // purple.
        scene.corrodedGrassColor = new Color(0.45f, 0.35f, 0.5f, 1f);
        scene.corrodedLeavesColor = new Color(0.4f, 0.3f, 0.45f, 1f);
        scene.corrodedWoodColor = new Color(0.5f, 0.4f, 0.5f, 1f);
        scene.globalColor = Color.white;
        // The sky gets an empty material, so RenderSettings.skybox holds a value once the scene is
        // built.
        RenderSettings.skybox = new Material();

        // The block and item materials, and the clock, are made before the player and World.
        BlockMaterials();
        ItemMaterials();
        new GameObject("TimeManager").AddComponent<TimeManager>();

        // The player wakes before World; its camera is the scene's main camera.
        GameObject playerObject = new GameObject("Player");
        S_EssePlayer player = playerObject.AddComponent<S_EssePlayer>();
        // The camera rig sits 1.6 units above the player's origin. This places the main camera,
        // and the eyes that Host's "look" casts its rays from, 1.6 units above the feet it
        // reports.
        GameObject cameraRig = Child(playerObject, "CameraRig");
        cameraRig.transform.localPosition = new Vector3(0f, 1.6f, 0f);
        // S_CamController sits on the rig, above the camera, so turning the rig turns the camera
        // and everything under it.
        S_CamController camController = cameraRig.AddComponent<S_CamController>();
        Camera mainCamera = Panel<Camera>(cameraRig, "Main Camera", true);
        // The hand is a child of the main camera, so it moves and turns with the view.
        HandHolder handHolder = Panel<HandHolder>(mainCamera.gameObject, "Hand", true);

        World world = new GameObject("World").AddComponent<World>();
        // World gets the player and the hand. Host reads world.obleTro_Man.pos as the player's
        // feet when it measures distances.
        world.obleTro_Man = player;
        world.handHolder = handHolder;

        new GameObject("ChunkProvider").AddComponent<ChunkProvider>();
        DayNightCycleController dayNight = new GameObject("DayNightCycle").AddComponent<DayNightCycleController>();
        dayNight.dayColor = new Color(0.75f, 0.85f, 1f, 1f);
        dayNight.nightColor = new Color(0.05f, 0.05f, 0.15f, 1f);
        // The sun and moon are active children of the cycle object. Only the moon's midnight angle
        // is set (180), and the sun keeps its default.
        dayNight.sun = Panel<CelestialBody>(dayNight.gameObject, "Sun", true);
        dayNight.moon = Panel<CelestialBody>(dayNight.gameObject, "Moon", true);
        dayNight.moon.midnightAngle = 180f;

        GameObject creatures = new GameObject("Creatures");
        // The creature prefabs, indexed by AnimalType, sit on the same object as the AnimalCreator
        // and EsseFactory that use them.
        creatures.AddComponent<PrefabListFacade>().prefabs = CreaturePrefabs();
        creatures.AddComponent<AnimalCreator>();
        creatures.AddComponent<EsseFactory>();

        GameAudio();
        // Each of these services gets an object of its own. Host's "look" reads the private
        // fallObjects list of this FallObjectController through reflection, as the items lying on
        // the ground.
        new GameObject("MissionController").AddComponent<MissionController>();
        new GameObject("TutorialManager").AddComponent<TutorialManager>();
        new GameObject("FallObjectController").AddComponent<FallObjectController>();
        new GameObject("ProjectileFactory").AddComponent<ProjectileFactory>();
        new GameObject("ParticleController").AddComponent<ParticleController>();
        new GameObject("SimpleEffectPool").AddComponent<SimpleEffectPool>();
        new GameObject("IndicatorManager").AddComponent<IndicatorManager>();
        new GameObject("AABBWireFrame").AddComponent<AABBWireFrame>();
        // The item icon factory is built from Item_Basic. Host's ItemName looks up a sprite's name
        // in this factory's spriteNames.
        ItemIcons();

        // The overview map, shown only from its button: its camera follows a point above the world.
        MapCon mapCon = Panel<MapCon>(root, "Map", false);
        // The map's position holder and rotation holder are the same CameraHolder transform. The
        // map camera is a SmoothFollow with its own Camera, and it follows that holder.
        mapCon.moveSpeed = 10;
        mapCon.cameraHolder = Child(mapCon.gameObject, "CameraHolder").transform;
        mapCon.Campos = mapCon.cameraHolder;
        mapCon.CamRot = mapCon.cameraHolder;
        mapCon.cam = Panel<SmoothFollow>(mapCon.gameObject, "MapCamera", true);
        mapCon.cam.gameObject.AddComponent<Camera>();
        mapCon.cam.target = mapCon.cameraHolder;

        // Read as fractions of the screen, the rectangle runs from 0.2 to 0.8 across and from 0.15
        // to 0.85 up. At the 1280 by 720 screen that NGUI's layout below assumes, that is x 256 to
        // 1024 and y 108 to 612. It leaves out the joystick at screen (160, 160), the hotbar at y
        // 40 and the buttons at x 1060 and beyond.
        InputHandler input = new GameObject("InputHandler").AddComponent<InputHandler>();
        // The game view takes the touches between the HUD's edges: joystick, buttons and hotbar lie outside.
        input.hitInputRect = new Rect(0.2f, 0.15f, 0.6f, 0.7f);
        input.handHolder = handHolder;
        input.player = player;
        input.cameraTransform = mainCamera.transform;
        input.cameraController = camController;
        input.mapCon = mapCon;

        // NGUI's camera, after the player's: the player's is the main camera.
        // NGUI's camera is orthographic, one unit a pixel: a widget at local (x, y) shows at screen (640 + x, 360 + y).
        Camera uiCamera = Panel<Camera>(root, "UICamera", true);
        // Screen.height / 2 is integer division. At 720 the size is 360, so the camera spans 720
        // units from bottom to top, one unit a pixel.
        uiCamera.orthographic = true;
        uiCamera.orthographicSize = Screen.height / 2;
        // NGUI's UICamera goes on this camera. Host's PressWidget takes the first UICamera it
        // finds and turns a widget's position into the screen point it presses.
        uiCamera.gameObject.AddComponent<UICamera>();
        // The HUD needs the input handler, the map and NGUI's camera. The other screens are built
        // from the root alone and stored in the controller's fields.
        scene.uiPlaying = Playing(root, input, mapCon.gameObject, uiCamera);
        scene.uiPackage = Package(root);
        scene.uiConverter = Converter(root);
        scene.uiMessage = Message(root);
        scene.uiPause = Pause(root);
        scene.uiShop = Shop(root);
        // The HUD's shop button: the shop takes the HUD's place.
        UIButton shopButton = Panel<UIButton>(scene.uiPlaying.gameObject, "ShopButton", true);
        // At local (320, 300), the shop button shows at screen (960, 660). Its click first hides
        // the HUD and then shows the shop, in the order the two delegates are added.
        shopButton.transform.localPosition = new Vector3(320f, 300f, 0f);
        shopButton.onClick.Add(new EventDelegate(scene.uiPlaying.Hide));
        shopButton.onClick.Add(new EventDelegate(scene.uiShop.Show));
        scene.uiChest = Chest(root);
        scene.uiPortal = Portal(root);

        // The revive screen starts hidden. Its coin and gem sprite names are the same two that the
        // shop and the purchase confirmations use.
        UIRevive revive = Panel<UIRevive>(root, "Revive", false);
        revive.coinSpriteName = "jinbi";
        revive.gemSpriteName = "zuanshi";
        scene.uiRevive = revive;
        // Dead builds the death screen inside the revive panel. Both go out of view when the
        // revive panel is hidden.
        Dead(revive.gameObject);
        // The compass is given to the hand and turned by the main camera's transform. Host's
        // "look" names it even when it has no text to show, as long as it is shown.
        handHolder.compass = Compass(root, mainCamera.transform);

        // The same builder makes two panels, one for a purchase that uses money and one for when
        // the money is short. Both point at the same shop. The money panel starts as the current
        // confirmation.
        scene.uiPurchaseComfimation_useMoney = PurchaseComfirmation(root, "PurchaseComfirmation", scene.uiShop);
        scene.uiPurchaseComfimation_noMoney = PurchaseComfirmation(root, "PurchaseNoMoney", scene.uiShop);
        scene.uiPurchaseComfirmation = scene.uiPurchaseComfimation_useMoney;

        // Built the same way as the menu's in-app screen: two tabs, four packs, the same three
        // price arrays, and each pack pointing back at the screen.
        UIInAppPurchase inAppPurchase = Panel<UIInAppPurchase>(root, "InAppPurchase", false);
        inAppPurchase.btTabs = new UISprite[] { Panel<UISprite>(inAppPurchase.gameObject, "TabCoin", true), Panel<UISprite>(inAppPurchase.gameObject, "TabGem", true) };
        inAppPurchase.coinCount = new int[] { 100, 550, 1200, 3000 };
        inAppPurchase.payGemCount = new int[] { 10, 50, 100, 250 };
        inAppPurchase.gemCount = new int[] { 10, 55, 120, 300 };
        inAppPurchase.uiInAppPurchaseEntrys = new UIInAppPurchaseEntry[4];
        for (int i = 0; i < 4; i++)
        {
            inAppPurchase.uiInAppPurchaseEntrys[i] = Panel<UIInAppPurchaseEntry>(inAppPurchase.gameObject, "Pack" + i, true);
            inAppPurchase.uiInAppPurchaseEntrys[i].uiInAppPurchase = inAppPurchase;
        }
        scene.uiInAppPurchase = inAppPurchase;

        scene.uiVideoComfirmation = Panel<UIVideoComfirmation>(root, "VideoComfirmation", false);
        scene.uiVideoReward = Panel<UIVideoComfirmation>(root, "VideoReward", false);
        // Both video panels name the reward panel as their rewardPanel, so the reward panel points
        // at itself.
        scene.uiVideoComfirmation.rewardPanel = scene.uiVideoReward;
        scene.uiVideoReward.rewardPanel = scene.uiVideoReward;

        // The digging progress object is active, but its background and foreground sprites are
        // disabled, so nothing of it shows until they are enabled. It holds both cameras and the
        // root transform.
        DiggingProgress diggingProgress = Panel<DiggingProgress>(root, "DiggingProgress", true);
        diggingProgress.mainCamera = mainCamera;
        diggingProgress.uiCamera = uiCamera;
        diggingProgress.trParent = root.transform;
        diggingProgress.imgBackground = Panel<UISprite>(diggingProgress.gameObject, "Background", true);
        diggingProgress.imgBackground.enabled = false;
        diggingProgress.imgForeground = Panel<UISprite>(diggingProgress.imgBackground.gameObject, "Foreground", true);
        diggingProgress.imgForeground.enabled = false;
        scene.diggingProgress = diggingProgress;

        scene.uiGainMagic = Panel<UIGainMagic>(root, "GainMagic", true);
        scene.uiMap = Panel<UImap>(root, "UIMap", true);

        // The progress group is a plain child holding the bar and the tips label. The controller
        // keeps the group as a GameObject.
        scene.uiProgress = Child(root, "Progress");
        scene.progressBar = Panel<UISlider>(scene.uiProgress, "ProgressBar", true);
        scene.txtTips = Panel<UILabel>(scene.uiProgress, "Tips", true);

        // The black mask and its alpha tween both start disabled. When the tween finishes, it
        // calls the controller's HideBlackMask.
        scene.blackMask = Panel<UISprite>(root, "BlackMask", true);
        scene.blackMask.enabled = false;
        scene.blackMaskTweener = scene.blackMask.gameObject.AddComponent<TweenAlpha>();
        scene.blackMaskTweener.enabled = false;
        scene.blackMaskTweener.onFinished.Add(new EventDelegate(scene.HideBlackMask));
    }

    // Fifteen block atlases, each a 16 by 16 grid of tiles, with a material for each.
    private static void BlockMaterials()
    {
        // The three arrays are sized from obleTro_Material_Count, so changing 15 changes all of
        // them. Each block material has a normal material and a material for falling blocks.
        BlockMaterialHolder holder = new GameObject("BlockMaterials").AddComponent<BlockMaterialHolder>();
        holder.obleTro_Material_Count = 15;
        holder.obleTro_Atlas_List = new AtlasTexture[holder.obleTro_Material_Count];
        holder.obleTro_Materials = new Material[holder.obleTro_Material_Count];
        holder.obleTro_Fall_Materials = new Material[holder.obleTro_Material_Count];
        for (int i = 0; i < holder.obleTro_Material_Count; i++)
        {
            // Each atlas gets Grid(16): 256 tiles, each 0.0625 of the texture wide and high.
            holder.obleTro_Atlas_List[i] = new AtlasTexture { texture = new Texture2D(), uv = Grid(16) };
            holder.obleTro_Materials[i] = new Material();
            holder.obleTro_Fall_Materials[i] = new Material();
        }
        // The texture packer goes on the holder's own object, after the arrays are filled.
        holder.obleTro_Texture_Packer = holder.gameObject.AddComponent<BlockTexturePacker>();
    }

    // Each item's tile in the item atlas (32 by 32 tiles), in the order of the item table.
    private static void ItemMaterials()
    {
        ItemMaterialHolder holder = new GameObject("ItemMaterials").AddComponent<ItemMaterialHolder>();
        // Item i of Item_Basic, counted in file order, gets tile i of a 32 by 32 grid, which is
        // tile x = i % 32, y = i / 32. For example, item 33 gets Rect(0.03125, 0.03125, 0.03125,
        // 0.03125). With more than 1024 rows, tiles[i] would go past the list and throw.
        List<Rect> tiles = Grid(32);
        List<int> ids = ItemIds();
        holder.obleTro_ItemUV_Array = new ItemMaterialHolder.ItemUV[ids.Count];
        for (int i = 0; i < ids.Count; i++)
        {
            holder.obleTro_ItemUV_Array[i] = new ItemMaterialHolder.ItemUV { id = ids[i], uv = tiles[i] };
        }
    }

    // The icon of every item of the item table, named after the item.
    private static void ItemIcons()
    {
        UIItemIconFactory factory = new GameObject("ItemIconFactory").AddComponent<UIItemIconFactory>();
        List<TextureIDEntry> entrys = new List<TextureIDEntry>();
        foreach (string[] row in Rows("Item_Basic"))
        {
            // The sprite name is the id, an underscore, and the second column with its spaces
            // removed. For example, the row "5,Iron Ore,..." gives "5_IronOre".
            entrys.Add(new TextureIDEntry { id = int.Parse(row[0]), spriteName = row[0] + "_" + row[1].Replace(" ", string.Empty) });
        }
        factory.textureIDEntrys = entrys.ToArray();
    }

    /// <summary>
    /// The first column of each Item_Basic row as an int, in file order. A row whose first field is
    /// not a number makes int.Parse throw.
    /// </summary>
    private static List<int> ItemIds()
    {
        List<int> ids = new List<int>();
        foreach (string[] row in Rows("Item_Basic"))
        {
            ids.Add(int.Parse(row[0]));
        }
        return ids;
    }

    // The rows of a data file, past its header.
    private static List<string[]> Rows(string name)
    {
        List<string[]> rows = new List<string[]>();
        string[] lines = ((TextAsset)Resources.Load(name)).text.Trim().Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            // Blank lines are skipped, so they never come out as rows of one empty field.
            if (lines[i].Trim().Length > 0)
            {
                // Fields are split on every comma, without quoting, so a comma inside a field
                // splits it in two.
                rows.Add(lines[i].Trim().Split(','));
            }
        }
        return rows;
    }

    /// <summary>
    /// Makes size × size rectangles in UV fractions, row by row from y = 0 and across each row by
    /// x, so tile i sits at x = i % size and y = i / size. For example, Grid(16)[17] is
    /// Rect(0.0625, 0.0625, 0.0625, 0.0625).
    /// </summary>
    private static List<Rect> Grid(int size)
    {
        List<Rect> tiles = new List<Rect>();
        for (int y = 0; y < size; y++)
        {
            for (int x = 0; x < size; x++)
            {
                tiles.Add(new Rect((float)x / size, (float)y / size, 1f / size, 1f / size));
            }
        }
        return tiles;
    }

    // One prefab for each AnimalType, carrying the creature component of its kind with the Inspector values of that
    // kind: monsters are stronger than animals and bosses than monsters, a mount (a row of Animal_Feeding) runs
    // faster than the player walks, and a creature drops what Item_Basic has of it.
    private static GameObject[] CreaturePrefabs()
    {
        // The first column of Animal_Feeding, as text. It is compared with i.ToString() below, so
        // it must hold the AnimalType number in plain decimal.
        List<string> mounts = new List<string>();
        foreach (string[] row in Rows("Animal_Feeding"))
        {
            mounts.Add(row[0]);
        }
        // The array index is the AnimalType value, so prefabs[(int)type] is that kind's prefab for
        // all AnimalCreator.ANIMAL_COUNT kinds.
        GameObject[] prefabs = new GameObject[AnimalCreator.ANIMAL_COUNT];
        for (int i = 0; i < prefabs.Length; i++)
        {
            AnimalType type = (AnimalType)i;
            GameObject prefab = new GameObject(type.ToString());
            // Creature picks the component class and the values that only that kind has. The
            // values shared by all kinds are set after it.
            EntityLiving entity = Creature(prefab, type);
            entity.animalType = type;
            // Every kind starts at 10 health. Kinds not named in the switch keep that, along with
            // the component's default damage and living type.
            entity.maxHealth = 10f;
            switch (type)
            {
                // Seven kinds become monsters with 20 health and 2 damage.
                case AnimalType.hag:
                case AnimalType.mummy:
                case AnimalType.snowman:
                case AnimalType.spider:
                case AnimalType.skeleton:
                case AnimalType.pumpkin:
                case AnimalType.unicorn:
                    entity.livingType = EntityLivingType.Monster;
                    entity.maxHealth = 20f;
                    entity.damage = 2f;
                    break;
                // Three kinds become monsters with 100 health and 4 damage.
                case AnimalType.werewolf:
                case AnimalType.vampire:
                case AnimalType.dragon:
                    entity.livingType = EntityLivingType.Monster;
                    entity.maxHealth = 100f;
                    entity.damage = 4f;
                    break;
            }
            // A kind listed in Animal_Feeding gets a move speed of 6, on top of anything the
            // switch set.
            if (mounts.Contains(i.ToString()))
            {
                entity.moveSpeed = 6f;
            }
            // The particle spawn point sits at the creature's Height above its origin. It is set
            // after the component is added, since Height is read from that component.
            entity.particleSpawnPos = Child(prefab, "ParticleSpawnPos").transform;
            entity.particleSpawnPos.localPosition = new Vector3(0f, entity.Height, 0f);
            // Each prefab is made a prefab only after all its values are set, so copies of it
            // carry them.
            Engine.MakePrefab(prefab);
            prefabs[i] = prefab;
        }
        return prefabs;
    }

    // The component of a kind, with the values that only that kind has: its drop, its magic and how it flies.
    private static EntityLiving Creature(GameObject prefab, AnimalType type)
    {
        // Alpaca, cow, skeleton and snowman are plain EntityLiving with a drop. The hag, spider,
        // pumpkin, wolf, werewolf, vampire and dragon get their own classes. Of those, only the
        // hag gets a drop. Any other kind falls through to a plain EntityLiving with no drop set.
        switch (type)
        {
            case AnimalType.alpaca:
                return Drop(prefab.AddComponent<EntityLiving>(), Item.wool.id);
            case AnimalType.cow:
                return Drop(prefab.AddComponent<EntityLiving>(), Item.milkBottle.id);
            case AnimalType.skeleton:
                return Drop(prefab.AddComponent<EntityLiving>(), Item.arrow.id);
            case AnimalType.snowman:
                // The snowman drops a block: BlockType.Snow cast to int goes into the same id slot
                // that item ids use for the others.
                return Drop(prefab.AddComponent<EntityLiving>(), (int)BlockType.Snow);
            case AnimalType.hag:
                EntityHag hag = prefab.AddComponent<EntityHag>();
                hag.attackRadius = 10f;
                return Drop(hag, Item.magicCrystal.id);
            case AnimalType.spider:
                EntitySpider spider = prefab.AddComponent<EntitySpider>();
                // The spider, vampire and dragon each get a MagicSpawnPos child on their own
                // prefab.
                spider.magicSpawnPosition = MagicSpawnPos(prefab);
                spider.magicAttackRadius = 10f;
                spider.magicHitTime = 0.3f;
                spider.magicAttackDuration = 0.8f;
                spider.magicCooltime = 3f;
                return spider;
            case AnimalType.pumpkin:
                return prefab.AddComponent<EntityPumpkin>();
            case AnimalType.wolf:
                return prefab.AddComponent<EntityWolf>();
            case AnimalType.werewolf:
                return prefab.AddComponent<EntityWerewolf>();
            case AnimalType.vampire:
                EntityVampire vampire = prefab.AddComponent<EntityVampire>();
                vampire.magicSpawnPosition = MagicSpawnPos(prefab);
                vampire.healthLinePercentage = 50f;
                vampire.magicAttackRadius = 25f;
                vampire.magicHitTime = 0.3f;
                vampire.magicAttackDuration = 0.9f;
                vampire.magicCooltime = 3f;
                vampire.crawlSpeed = 4f;
                return vampire;
            case AnimalType.dragon:
                EntityDragon dragon = prefab.AddComponent<EntityDragon>();
                dragon.magicSpawnPosition = MagicSpawnPos(prefab);
                dragon.attackRadius = 20f;
                // The dragon is the only kind with gravity turned off.
                dragon.isGravity = false;
                return dragon;
        }
        return prefab.AddComponent<EntityLiving>();
    }

    // Where a creature's magic comes out: in front of its head.
    private static Transform MagicSpawnPos(GameObject prefab)
    {
        // The point where magic comes out is 1 unit up and 0.5 units forward along the creature's
        // local z axis.
        Transform magicSpawn = Child(prefab, "MagicSpawnPos").transform;
        magicSpawn.localPosition = new Vector3(0f, 1f, 0.5f);
        return magicSpawn;
    }

    private static EntityLiving Drop(EntityLiving entity, int itemId)
    {
        // Replaces any existing drop list with a single DropoutUnion of the given id and 100, and
        // returns the same entity so that a case can return it directly.
        entity.dropoutItems = new List<DropoutUnion> { new DropoutUnion(itemId, 100) };
        return entity;
    }

    private static void GameAudio()
    {
        // Two pools of four AudioSources each, named Animal0 to Animal3 and Other0 to Other3, all
        // active children of the manager.
        AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        audio.animalAudioSourcePool = new AudioSource[4];
        audio.otherAudioSourcePool = new AudioSource[4];
        for (int i = 0; i < 4; i++)
        {
            audio.animalAudioSourcePool[i] = Panel<AudioSource>(audio.gameObject, "Animal" + i, true);
            audio.otherAudioSourcePool[i] = Panel<AudioSource>(audio.gameObject, "Other" + i, true);
        }
    }

    // The HUD: the hotbar, the money, the buttons and the joystick.
    private static NewUIPlaying Playing(GameObject root, InputHandler input, GameObject map, Camera uiCamera)
    {
        // The HUD starts active. It has one hotbar slot per ItemPackage.SHORT_BAR_COUNT, each a
        // full item slot from PackageEntry.
        NewUIPlaying playing = Panel<NewUIPlaying>(root, "Playing", true);
        playing.shortBarEntrys = new NewUIItemPackageEntry[ItemPackage.SHORT_BAR_COUNT];
        for (int i = 0; i < playing.shortBarEntrys.Length; i++)
        {
            NewUIItemPackageEntry entry = PackageEntry(playing.gameObject, "ShortBar" + i);
            // Slots start at x -280 and step 80 to the right along y -320. Slot 0 shows at screen
            // (360, 40), and slot 3 at (600, 40).
            entry.transform.localPosition = new Vector3(-280f + 80f * i, -320f, 0f);
            // The tap handler sits on the slot's icon and carries the slot's index, so a tap on
            // icon i reports slot i to the HUD.
            UIPlayingItemButtonEvent button = entry.imgBt.gameObject.AddComponent<UIPlayingItemButtonEvent>();
            button.index = i;
            button.uiPlaying = playing;
            playing.shortBarEntrys[i] = entry;
        }
        playing.money = Child(playing.gameObject, "Money");
        playing.txtCoin = Panel<UILabel>(playing.money, "Coin", true);
        playing.txtGem = Panel<UILabel>(playing.money, "Gem", true);
        // The package button at local (560, 300) shows at screen (1200, 660). Its handler points
        // back at the HUD.
        UIPackageButtonEvent packageButton = Listener<UIPackageButtonEvent>(playing.gameObject, "Package");
        packageButton.uiPlaying = playing;
        packageButton.transform.localPosition = new Vector3(560f, 300f, 0f);
        // The mission hint is a disabled sprite under a plain "Pause" child of the HUD.
        playing.imgMissionHint = Panel<UISprite>(Child(playing.gameObject, "Pause"), "MissionHint", true);
        playing.imgMissionHint.enabled = false;
        playing.handObj = Child(playing.gameObject, "FlyHintHand");
        playing.mesObj = Child(playing.gameObject, "FlyHintMessage");

        // The buttons lie at the right, the joystick at the left, the hotbar along the bottom.
        UIPlayingJumpButtonEvent jump = Listener<UIPlayingJumpButtonEvent>(playing.gameObject, "Jump");
        // Jump and Fly sit in the right column at x 540, which is screen x 1180. FlyDown and Mount
        // sit at x 420, which is screen x 1060.
        jump.inputHandler = input;
        jump.transform.localPosition = new Vector3(540f, -200f, 0f);
        UIPlayingFlyButtonEvent fly = Listener<UIPlayingFlyButtonEvent>(playing.gameObject, "Fly");
        fly.inputHandler = input;
        fly.transform.localPosition = new Vector3(540f, -60f, 0f);
        UIPlayingDownButtonEvent down = Listener<UIPlayingDownButtonEvent>(playing.gameObject, "FlyDown");
        down.inputHandler = input;
        down.transform.localPosition = new Vector3(420f, -200f, 0f);
        // FlyDown starts hidden, and the input handler keeps the object as flybtn, so a press on
        // FlyDown is refused until it is shown.
        down.gameObject.SetActive(false);
        input.flybtn = down.gameObject;
        // Mount and Magic get only a position. Their handlers have no fields set here.
        Listener<UIPlayingDismountButtonEvent>(playing.gameObject, "Mount").transform.localPosition = new Vector3(420f, -60f, 0f);
        Listener<UIPlayingMagicButtonEvent>(playing.gameObject, "Magic").transform.localPosition = new Vector3(420f, 80f, 0f);

        // The joystick at local (-480, -200) shows at screen (160, 160). Host's "stick DX DY"
        // presses it at that centre plus (DX, DY) × 60, so "stick 1 0" presses at (220, 160).
        JoyStick joyStick = Listener<JoyStick>(playing.gameObject, "JoyStick");
        joyStick.transform.localPosition = new Vector3(-480f, -200f, 0f);
        // The joystick gets a UIPanel on its own object as uiJoyStick. It also holds the map and
        // NGUI's camera, and the input handler holds the joystick.
        joyStick.uiJoyStick = joyStick.gameObject.AddComponent<UIPanel>();
        joyStick.directionTr = Child(joyStick.gameObject, "Direction").transform;
        joyStick.anchorSprite = Panel<UISprite>(joyStick.gameObject, "Anchor", true);
        joyStick.Map = map;
        joyStick.uiCamera = uiCamera;
        input.joyStick = joyStick;
        playing.map = map;
        // A map button at local (440, 300), which is screen (1000, 660). It is a sprite button
        // with no handler set here.
        SpriteButton(playing.gameObject, "MapButton").transform.localPosition = new Vector3(440f, 300f, 0f);
        return playing;
    }

    // The death screen's countdown, its revive buttons (by video, by gems), the menu button and the village name.
    private static void Dead(GameObject revive)
    {
        // The death screen is active inside the hidden revive panel, so it shows whenever that
        // panel does.
        DeadMgr dead = Panel<DeadMgr>(revive, "Dead", true);
        dead.VideoToRevive = SpriteButton(dead.gameObject, "VideoToRevive").gameObject;
        dead.BaoshiToRevive = SpriteButton(dead.gameObject, "GemToRevive").gameObject;
        // The gem count label is a child of the gem revive button, so it shows and hides with that
        // button.
        dead.DiamondsNumber = Panel<UILabel>(dead.BaoshiToRevive, "Gems", true);
        dead.TimeDownUI = Child(dead.gameObject, "TimeDown");
        dead.TimeSlider = Panel<UISlider>(dead.TimeDownUI, "TimeSlider", true);
        dead.BtMenu = SpriteButton(dead.gameObject, "Menu").gameObject;
        dead.CityName = Child(dead.gameObject, "CityName");
        // The village name field is a UIInput with its own child label. Host's "type
        // DeadMgr.uiInputByDead Name" finds the DeadMgr and sets this field's value.
        dead.uiInputByDead = Panel<UIInput>(dead.CityName, "Name", true);
        dead.uiInputByDead.label = Panel<UILabel>(dead.uiInputByDead.gameObject, "Label", true);
    }

    // The compass, shown while it is in hand: an arrow for each indicator, turned with the camera.
    private static Compass Compass(GameObject root, Transform camera)
    {
        // The compass starts hidden. Its four arrows fill two parallel arrays, so imgIndicator[i]
        // and trIndicatorList[i] are always the same arrow.
        Compass compass = Panel<Compass>(root, "Compass", false);
        compass.trCamera = camera;
        compass.imgIndicator = new UISprite[4];
        compass.trIndicatorList = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            compass.imgIndicator[i] = Panel<UISprite>(compass.gameObject, "Arrow" + i, true);
            compass.trIndicatorList[i] = compass.imgIndicator[i].transform;
        }
        return compass;
    }

    // The package screen: seven tabs (items first), the craft button and the crafting list.
    private static NewUIPackage Package(GameObject root)
    {
        // The package screen starts hidden, with two plain children: Tabs, which holds the tab
        // holder and the tab buttons, and Crafting, which holds the recipe list and the material
        // slots.
        NewUIPackage package = Panel<NewUIPackage>(root, "Package", false);
        package.objTabs = Child(package.gameObject, "Tabs");
        package.objCrafting = Child(package.gameObject, "Crafting");

        NewUITabHolder tabHolder = package.objTabs.AddComponent<NewUITabHolder>();
        tabHolder.normalTabSpriteName = "bt_tab";
        tabHolder.highLightTabSpriteName = "bt_tab_on";
        // One PackageItem prefab, with the package select event on its icon, is shared by the five
        // item tabs.
        GameObject prefabItem = PackageEntryPrefab("PackageItem", true);
        // The seven tabs, in order: items, food, flower, furniture, tool, mount and skill. A tab's
        // position here is the index its button carries.
        tabHolder.tabs = new GameObject[]
        {
            ItemTab<NewUITabItems>(package.objTabs, "TabItems", prefabItem).gameObject,
            ItemTab<NewUITabFood>(package.objTabs, "TabFood", prefabItem).gameObject,
            ItemTab<NewUITabFlower>(package.objTabs, "TabFlower", prefabItem).gameObject,
            ItemTab<NewUITabFurniture>(package.objTabs, "TabFurniture", prefabItem).gameObject,
            ItemTab<NewUITabTool>(package.objTabs, "TabTool", prefabItem).gameObject,
            MountTab(package.objTabs).gameObject,
            SkillTab(package.objTabs).gameObject
        };
        // One button per tab, TabButton0 to TabButton6, each with the tab's index and its own
        // sprite. For example, a press on TabButton5 is for the mount tab.
        tabHolder.tabButtons = new UISprite[tabHolder.tabs.Length];
        for (int i = 0; i < tabHolder.tabs.Length; i++)
        {
            UIPackageTabButtonEvent button = Listener<UIPackageTabButtonEvent>(package.objTabs, "TabButton" + i);
            button.uiTabHolder = tabHolder;
            button.tabIndex = i;
            tabHolder.tabButtons[i] = button.gameObject.AddComponent<UISprite>();
        }
        package.tabHolder = tabHolder;
        // Beside the tabs, the craft button: the recipes made by hand.
        Panel<UIButton>(package.objTabs, "Craft", true).onClick.Add(new EventDelegate(package.ShowCraftingByHand));

        package.craftList = Panel<UIScrollView>(package.objCrafting, "CraftList", true);
        package.craftFirstItemPos = Child(package.objCrafting, "CraftFirstItemPos").transform;
        package.craftItemOffset = -100f;
        package.prefabCraftItem = CraftEntryPrefab("CraftItem");
        package.uiItemCraftEntrys = new NewUIItemCraftEntry[0];
        package.imgMaterialIcons = new UISprite[4];
        package.txtMaterialNums = new UILabel[4];
        // Four material slots, each an icon with a Num label as its child. The loop bound of 4
        // must match both arrays.
        for (int i = 0; i < 4; i++)
        {
            package.imgMaterialIcons[i] = Panel<UISprite>(package.objCrafting, "Material" + i, true);
            package.txtMaterialNums[i] = Panel<UILabel>(package.imgMaterialIcons[i].gameObject, "Num", true);
        }
        package.imgBook = Panel<UISprite>(package.objCrafting, "Book", true);
        package.imgAdd = Panel<UISprite>(package.objCrafting, "Add", true);
        return package;
    }

    /// <summary>
    /// A hidden tab with its scroll view, its first-slot position, an offset of (100, -100) and six
    /// slots across. Its entry array starts empty.
    /// </summary>
    private static T ItemTab<T>(GameObject parent, string name, GameObject prefabItem) where T : NewUITabPackage
    {
        T tab = Panel<T>(parent, name, false);
        tab.itemScrollView = Panel<UIScrollView>(tab.gameObject, "ScrollView", true);
        tab.firstItemPos = Child(tab.gameObject, "FirstItemPos").transform;
        tab.itemPosOffset = new Vector2(100f, -100f);
        tab.itemCountX = 6;
        tab.prefabItem = prefabItem;
        tab.itemEntrys = new NewUIItemPackageEntry[0];
        return tab;
    }

    /// <summary>
    /// Each row of Animal_Feeding gives one mount page, Page0 upward, in file order. A page's index
    /// is its row.
    /// </summary>
    private static NewUITabMount MountTab(GameObject parent)
    {
        NewUITabMount mount = Panel<NewUITabMount>(parent, "TabMount", false);
        List<string[]> mounts = Rows("Animal_Feeding");
        mount.pageButtons = new UIMountPageButtonEvent[mounts.Count];
        for (int i = 0; i < mounts.Count; i++)
        {
            UIMountPageButtonEvent page = Listener<UIMountPageButtonEvent>(mount.gameObject, "Page" + i);
            page.uiMount = mount;
            page.index = i;
            page.icon = Panel<UISprite>(page.gameObject, "Icon", true);
            page.imgCheck = Panel<UISprite>(page.gameObject, "Check", true);
            // The page sprite is "mount_" plus the row's first column. For example, a row starting
            // with 7 gives "mount_7". Locked pages use "mount_lock".
            page.normalSpriteaName = "mount_" + mounts[i][0];
            page.lockSpriteName = "mount_lock";
            mount.pageButtons[i] = page;
        }
        // Two arrows that share one event class, told apart by type: Prev for ArrowPrev and Succ
        // for ArrowNext.
        UIMountArrowButtonEvent prev = Listener<UIMountArrowButtonEvent>(mount.gameObject, "ArrowPrev");
        prev.uiMount = mount;
        prev.type = UIMountArrowButtonEvent.ArrowType.Prev;
        UIMountArrowButtonEvent next = Listener<UIMountArrowButtonEvent>(mount.gameObject, "ArrowNext");
        next.uiMount = mount;
        next.type = UIMountArrowButtonEvent.ArrowType.Succ;
        mount.txtFavorability = Panel<UILabel>(mount.gameObject, "Favorability", true);
        mount.favorabilityBar = Panel<UISlider>(mount.gameObject, "FavorabilityBar", true);
        mount.ojLocked = Child(mount.gameObject, "Locked");
        // The Buy button inside Locked calls BuyMount, and the Feed button calls ShowDialogFeed.
        Panel<UIButton>(mount.ojLocked, "Buy", true).onClick.Add(new EventDelegate(mount.BuyMount));
        mount.btFeed = Child(mount.gameObject, "Feed");
        mount.btFeed.AddComponent<UIButton>().onClick.Add(new EventDelegate(mount.ShowDialogFeed));
        mount.ojDialogFeed = Child(mount.gameObject, "DialogFeed");
        // A touch on the feed dialog's background goes to its own event, which holds the mount
        // tab.
        Listener<UIMountFeedBackgroundTouchEvent>(mount.ojDialogFeed, "Background").uiMount = mount;
        mount.feedList = Panel<UIScrollView>(mount.ojDialogFeed, "FeedList", true);
        mount.feedListFirstPos = Child(mount.ojDialogFeed, "FeedListFirstPos").transform;
        mount.feedListOffset = 100f;
        // Feed items come from a package slot prefab without the package select event. Their icon
        // gets the mount feed select event instead.
        GameObject prefabFeedItem = PackageEntryPrefab("FeedItem", false);
        prefabFeedItem.GetComponent<NewUIItemPackageEntry>().imgBt.gameObject.AddComponent<UIMountFeedSelectEvent>();
        mount.prefabFeedItem = prefabFeedItem;
        mount.uiFeedEntrys = new NewUIItemPackageEntry[0];
        return mount;
    }

    private static NewUITabSkill SkillTab(GameObject parent)
    {
        // The skill tab starts hidden. Its Learn button calls LearnSkill.
        NewUITabSkill skill = Panel<NewUITabSkill>(parent, "TabSkill", false);
        skill.txtLevel = Panel<UILabel>(skill.gameObject, "Level", true);
        skill.txtSkillPoint = Panel<UILabel>(skill.gameObject, "SkillPoint", true);
        skill.txtDescription = Panel<UILabel>(skill.gameObject, "Description", true);
        Panel<UIButton>(skill.gameObject, "Learn", true).onClick.Add(new EventDelegate(skill.LearnSkill));
        // The combat magics of the fire, ice and arcane routes, then the passive double jump.
        string[] names = { "Fireball", "IceLance", "Arcana", "DoubleJump" };
        // One entry per name. Each gets a UIButton, a level label, a back sprite, a skill button
        // event and a UIEventListener.
        skill.skillEntrys = new UISkillEntry[names.Length];
        for (int i = 0; i < skill.skillEntrys.Length; i++)
        {
            UISkillEntry entry = Panel<UISkillEntry>(skill.gameObject, names[i], true);
            entry.gameObject.AddComponent<UIButton>();
            entry.normalSpriteName = "bt_skill";
            entry.selectSpriteName = "bt_skill_on";
            entry.skillLevel = Panel<UILabel>(entry.gameObject, "SkillLevel", true);
            entry.imgBack = Panel<UISprite>(entry.gameObject, "Back", true);
            UISkillButtonEvent button = entry.gameObject.AddComponent<UISkillButtonEvent>();
            entry.gameObject.AddComponent<UIEventListener>();
            button.uiSkill = skill;
            // Entries 0 to 2 are Combat, with route indices 0, 1 and 2. Entry 3, DoubleJump, is
            // Passive with route index 0.
            button.magicType = i < 3 ? UISkillButtonEvent.MagicType.Combat : UISkillButtonEvent.MagicType.Passive;
            button.routeIndex = i < 3 ? i : 0;
            entry.buttonEvent = button;
            skill.skillEntrys[i] = entry;
        }
        return skill;
    }

    // The furnace and oven screen.
    private static NewUIConverter Converter(GameObject root)
    {
        // The converter screen starts hidden. Both the furnace and the oven title sprites are
        // active, and the script picks between them.
        NewUIConverter converter = Panel<NewUIConverter>(root, "Converter", false);
        converter.titleFurnance = Panel<UISprite>(converter.gameObject, "TitleFurnance", true);
        converter.titleOven = Panel<UISprite>(converter.gameObject, "TitleOven", true);
        converter.itemList = Panel<UIScrollView>(converter.gameObject, "ItemList", true);
        converter.itemFirstPos = Child(converter.gameObject, "ItemFirstPos").transform;
        converter.itemListOffset = -100f;
        converter.prefabItemList = CraftEntryPrefab("ConverterItem");
        converter.uiItemCraftEntrys = new NewUIItemCraftEntry[0];
        converter.imgMaterialIcons = new UISprite[4];
        converter.txtMaterialNums = new UILabel[4];
        for (int i = 0; i < 4; i++)
        {
            converter.imgMaterialIcons[i] = Panel<UISprite>(converter.gameObject, "Material" + i, true);
            converter.txtMaterialNums[i] = Panel<UILabel>(converter.imgMaterialIcons[i].gameObject, "Num", true);
        }

        // The queue list gets a UICenterOnPage on its own object. Its rows come from the queue
        // prefab.
        converter.queueList = Panel<UIScrollView>(converter.gameObject, "QueueList", true);
        converter.uiCenterOnPage = converter.queueList.gameObject.AddComponent<UICenterOnPage>();
        converter.queueListFirstPos = Child(converter.gameObject, "QueueListFirstPos").transform;
        converter.queueListOffset = 100f;
        converter.prefabQueueList = QueueEntryPrefab();
        converter.uiQueueEntrys = new NewUIItemConverterEntry[0];
        converter.ojAddQueueCount = Child(converter.gameObject, "AddQueueCount");
        converter.btAddQueueCount = converter.ojAddQueueCount.AddComponent<UIButton>();
        // Three flag sprites, Flag0 to Flag2. flagOnSpriteName and flagOffSpriteName are the two
        // looks each can take.
        converter.imgFlags = new UISprite[3];
        for (int i = 0; i < converter.imgFlags.Length; i++)
        {
            converter.imgFlags[i] = Panel<UISprite>(converter.gameObject, "Flag" + i, true);
        }
        converter.flagOnSpriteName = "flag_on";
        converter.flagOffSpriteName = "flag_off";

        // The fuel dialog gets its own UIPanel. Its rows are package slots without the select
        // event.
        converter.ojDialogFuelList = Child(converter.gameObject, "DialogFuel");
        converter.fuelPanel = converter.ojDialogFuelList.AddComponent<UIPanel>();
        converter.fuelList = Panel<UIScrollView>(converter.ojDialogFuelList, "FuelList", true);
        converter.fuelListFirstPos = Child(converter.ojDialogFuelList, "FuelListFirstPos").transform;
        converter.fuelListOffset = 100f;
        converter.prefabFuelList = PackageEntryPrefab("FuelItem", false);
        converter.uiFuelEntrys = new NewUIItemPackageEntry[0];
        return converter;
    }

    /// <summary>
    /// The message layer starts active. Its five message positions are the same as the menu
    /// intro's.
    /// </summary>
    private static UIMessage Message(GameObject root)
    {
        UIMessage message = Panel<UIMessage>(root, "Message", true);
        message.messagePosition = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(0f, 250f, 0f), new Vector3(400f, 0f, 0f), new Vector3(-400f, 0f, 0f), new Vector3(0f, -250f, 0f) };
        // Three tutorial message sizes, in the order small, medium, large, plus a separate one
        // with a picture that gets an Icon sprite.
        message.tutorialMessageEntryList = new TutorialMessageEntry[]
        {
            TutorialMessage(message.gameObject, "TutorialSmall"),
            TutorialMessage(message.gameObject, "TutorialMedium"),
            TutorialMessage(message.gameObject, "TutorialLarge")
        };
        message.tutorialMessageEntryWithPic = TutorialMessage(message.gameObject, "TutorialWithPic");
        message.tutorialMessageEntryWithPic.imgIcon = Panel<UISprite>(message.tutorialMessageEntryWithPic.gameObject, "Icon", true);
        message.entryOffset = 60f;
        message.messageEntryList = new UIMessageEntry[3];
        // Three message entries. Each zooms and moves its own transform and shows its text in its
        // Description label.
        for (int i = 0; i < message.messageEntryList.Length; i++)
        {
            UIMessageEntry entry = Panel<UIMessageEntry>(message.gameObject, "Entry" + i, true);
            entry.description = Panel<UILabel>(entry.gameObject, "Description", true);
            entry.zoomAnimation = new UIAnimationZoom { target = entry.transform };
            entry.translateAnimation = new UIAnimationTranslate { target = entry.transform };
            message.messageEntryList[i] = entry;
        }
        // The error and big error entries start hidden, each with a Message label.
        message.errorMessageEntry = ErrorMessage(message.gameObject, "Error");
        message.bigErrorMessageEntry = ErrorMessage(message.gameObject, "BigError");
        message.hintDotList = new UIHintDot[3];
        for (int i = 0; i < message.hintDotList.Length; i++)
        {
            // Three hint dots, each with a sprite disabled at the start and a start scale of one.
            UIHintDot dot = Panel<UIHintDot>(message.gameObject, "HintDot" + i, true);
            dot.sprite = dot.gameObject.AddComponent<UISprite>();
            dot.sprite.enabled = false;
            dot.startScale = Vector3.one;
            message.hintDotList[i] = dot;
        }
        message.hintDestination = Child(message.gameObject, "HintDestination").transform;
        return message;
    }

    /// <summary>
    /// A hidden tutorial message with a Description label and a zoom on its own transform.
    /// </summary>
    private static TutorialMessageEntry TutorialMessage(GameObject parent, string name)
    {
        TutorialMessageEntry entry = Panel<TutorialMessageEntry>(parent, name, false);
        entry.description = Panel<UILabel>(entry.gameObject, "Description", true);
        entry.zoomAnimation = new UIAnimationZoom { target = entry.transform };
        return entry;
    }

    private static UIErrorMessage ErrorMessage(GameObject parent, string name)
    {
        UIErrorMessage entry = Panel<UIErrorMessage>(parent, name, false);
        entry.txtMessage = Panel<UILabel>(entry.gameObject, "Message", true);
        return entry;
    }

    // The pause screen with the list of the player's quests.
    private static UIPause Pause(GameObject root)
    {
        // The pause screen starts hidden with its own UIPanel. Quests are listed 120 units apart
        // downward, starting from FirstItemPos.
        UIPause pause = Panel<UIPause>(root, "Pause", false);
        pause.uiPanel = pause.gameObject.AddComponent<UIPanel>();
        pause.itemScrollView = Panel<UIScrollView>(pause.gameObject, "QuestList", true);
        pause.firstItemPos = Child(pause.gameObject, "FirstItemPos").transform;
        pause.itemPosOffset = new Vector2(0f, -120f);
        pause.btSkip = Child(pause.gameObject, "Skip");

        // The quest row prefab. Its Comfirm child carries a button, a sprite, a listener and a
        // check event that points at this prefab's own UIQuestEntry.
        GameObject prefab = new GameObject("Quest");
        UIQuestEntry quest = prefab.AddComponent<UIQuestEntry>();
        quest.btComfirm = Child(prefab, "Comfirm");
        quest.btComfirm.AddComponent<UIButton>();
        quest.btComfirm.AddComponent<UISprite>();
        quest.btComfirm.AddComponent<UIEventListener>();
        quest.btComfirm.AddComponent<UIQuestCheckButtonEvent>().uiQuestEntry = quest;
        Engine.MakePrefab(prefab);
        pause.prefabItem = prefab;
        pause.questEntrys = new UIQuestEntry[0];
        return pause;
    }

    // The shop: ten goods for sale, the player's package to sell from.
    private static UIShop Shop(GameObject root)
    {
        // The shop starts hidden. Its sales scroll view has a UIPanel of its own.
        UIShop shop = Panel<UIShop>(root, "Shop", false);
        shop.coinSpriteName = "jinbi";
        shop.gemSpriteName = "zuanshi";
        shop.salesScrollView = Panel<UIScrollView>(shop.gameObject, "Sales", true);
        shop.salesScrollViewPanel = shop.salesScrollView.gameObject.AddComponent<UIPanel>();
        // Ten sale entries, Sale0 to Sale9. The icon of each gets a button, a listener and a
        // select event that holds both the shop and that entry.
        shop.saleItemList = new UIShopSaleItemEntry[10];
        for (int i = 0; i < shop.saleItemList.Length; i++)
        {
            UIShopSaleItemEntry sale = Panel<UIShopSaleItemEntry>(shop.salesScrollView.gameObject, "Sale" + i, true);
            sale.normalPriceBackSpriteName = "price_back";
            sale.soldOutPriceBackSpriteName = "price_back_soldout";
            sale.imgBt = Panel<UISprite>(sale.gameObject, "imgBt", true);
            sale.btIcon = sale.imgBt.gameObject.AddComponent<UIButton>();
            sale.imgBt.gameObject.AddComponent<UIEventListener>();
            UIShopSaleSelectEvent select = sale.imgBt.gameObject.AddComponent<UIShopSaleSelectEvent>();
            select.uiShop = shop;
            select.saleEntry = sale;
            shop.saleItemList[i] = sale;
        }
        shop.leftArrow = Panel<UIArrowGroup>(shop.gameObject, "LeftArrow", true);
        shop.rightArrow = Panel<UIArrowGroup>(shop.gameObject, "RightArrow", true);

        // The player's package inside the shop is active, with five slots across at an offset of
        // (100, -100). Its rows come from a ShopItem prefab.
        UIShopPackage shopPackage = Panel<UIShopPackage>(shop.gameObject, "Package", true);
        shopPackage.uiShop = shop;
        shopPackage.itemScrollView = Panel<UIScrollView>(shopPackage.gameObject, "ScrollView", true);
        shopPackage.firstItemPos = Child(shopPackage.gameObject, "FirstItemPos").transform;
        shopPackage.itemPosOffset = new Vector2(100f, -100f);
        shopPackage.itemCountX = 5;
        GameObject prefabItem = PackageEntryPrefab("ShopItem", false);
        NewUIItemPackageEntry prefabEntry = prefabItem.GetComponent<NewUIItemPackageEntry>();
        // The shop item's select event is given the prefab's own entry as itemEntry.
        prefabEntry.imgBt.gameObject.AddComponent<UIShopPackageItemSelectEvent>().itemEntry = prefabEntry;
        shopPackage.prefabItem = prefabItem;
        shop.uiShopPackage = shopPackage;

        // One event class serves Plus and Minus, told apart by changeType.
        UIShopChangeSellAmountButtonEvent plus = Listener<UIShopChangeSellAmountButtonEvent>(shop.gameObject, "Plus");
        plus.uiShop = shop;
        plus.changeType = UIShopChangeSellAmountButtonEvent.ChangeType.Plus;
        UIShopChangeSellAmountButtonEvent minus = Listener<UIShopChangeSellAmountButtonEvent>(shop.gameObject, "Minus");
        minus.uiShop = shop;
        minus.changeType = UIShopChangeSellAmountButtonEvent.ChangeType.Minus;
        UIShopRefreshSalesButtonEvent refresh = Listener<UIShopRefreshSalesButtonEvent>(shop.gameObject, "Refresh");
        refresh.uiShop = shop;
        // Refreshing the sales is given a price of 2 and a money type of Gem.
        refresh.price = 2;
        refresh.moneyType = MoneyType.Gem;
        return shop;
    }

    /// <summary>
    /// The chest screen starts hidden and has two lists, the chest's items and the package's items,
    /// with one slot prefab and one offset shared by both. Both entry arrays start empty.
    /// </summary>
    private static UIChest Chest(GameObject root)
    {
        UIChest chest = Panel<UIChest>(root, "Chest", false);
        chest.chestScrollView = Panel<UIScrollView>(chest.gameObject, "ChestItems", true);
        chest.packageScrollView = Panel<UIScrollView>(chest.gameObject, "PackageItems", true);
        chest.chestFirstItemPos = Child(chest.gameObject, "ChestFirstItemPos").transform;
        chest.packageFirstItemPos = Child(chest.gameObject, "PackageFirstItemPos").transform;
        chest.itemPosOffset = new Vector2(100f, -100f);
        chest.prefabItem = PackageEntryPrefab("ChestItem", false);
        chest.chestItemEntrys = new NewUIItemPackageEntry[0];
        chest.packageItemEntrys = new NewUIItemPackageEntry[0];
        return chest;
    }

    private static UIPortal Portal(GameObject root)
    {
        // The portal screen starts hidden with its own UIPanel, a list 80 units apart, and a name
        // field with its child label.
        UIPortal portal = Panel<UIPortal>(root, "Portal", false);
        portal.uiPanel = portal.gameObject.AddComponent<UIPanel>();
        portal.portalList = Panel<UIScrollView>(portal.gameObject, "PortalList", true);
        portal.listFirstPos = Child(portal.gameObject, "ListFirstPos").transform;
        portal.listOffset = -80f;
        portal.inputField = Panel<UIInput>(portal.gameObject, "Name", true);
        portal.inputField.label = Panel<UILabel>(portal.inputField.gameObject, "Label", true);
        // The tabs: the player's portals and the dungeons; the dungeon's description shows on its tab only.
        UIPortalSwitchTabEvent mainTab = Listener<UIPortalSwitchTabEvent>(portal.gameObject, "TabMain");
        mainTab.uiPortal = portal;
        mainTab.type = PortalType.Main;
        portal.mainBackground = mainTab.gameObject.AddComponent<UISprite>();
        portal.mainTitle = Panel<UISprite>(mainTab.gameObject, "Title", true);
        // The dungeon tab has a UIButton of its own, kept as btDungeonTab. The main tab has none.
        UIPortalSwitchTabEvent dungeonTab = Listener<UIPortalSwitchTabEvent>(portal.gameObject, "TabDungeon");
        dungeonTab.uiPortal = portal;
        dungeonTab.type = PortalType.Dungeon;
        portal.dungeonBackground = dungeonTab.gameObject.AddComponent<UISprite>();
        portal.dungeonTitle = Panel<UISprite>(dungeonTab.gameObject, "Title", true);
        portal.btDungeonTab = dungeonTab.gameObject.AddComponent<UIButton>();
        portal.portalState = Child(portal.gameObject, "PortalState");
        portal.dungeonDescription = Child(portal.gameObject, "DungeonDescription");
        portal.txtDungeonDescription = Panel<UILabel>(portal.dungeonDescription, "Description", true);
        portal.txtDungeonLevelLimited = Panel<UILabel>(portal.dungeonDescription, "LevelLimited", true);
        portal.objNormalRewards = Child(portal.dungeonDescription, "NormalRewards");
        portal.objCoinRewards = Child(portal.dungeonDescription, "CoinRewards");
        portal.coinRewards = Panel<UILabel>(portal.objCoinRewards, "Coins", true);
        portal.dungeonRequirements = new NewUIItemPackageEntry[3];
        portal.dungeonRewards = new NewUIItemPackageEntry[3];
        // Three requirement slots go under the dungeon description, and three reward slots under
        // NormalRewards inside it.
        for (int i = 0; i < 3; i++)
        {
            portal.dungeonRequirements[i] = PackageEntry(portal.dungeonDescription, "Requirement" + i);
            portal.dungeonRewards[i] = PackageEntry(portal.objNormalRewards, "Reward" + i);
        }
        portal.normalTabSpriteName = "bt_tab";
        portal.highLightTabSpriteName = "bt_tab_on";
        portal.normalMainTitleSpriteName = "title_portal";
        portal.highLightMainTitleSpriteName = "title_portal_on";
        portal.normalDungeonTitleSpriteName = "title_dungeon";
        portal.highLightDungeonTitleSpriteName = "title_dungeon_on";

        // The portal list rows are made from this prefab, which has three looks: normal, selected
        // and inactive.
        GameObject prefab = new GameObject("PortalEntry");
        UIPortalEntry entry = prefab.AddComponent<UIPortalEntry>();
        prefab.AddComponent<UIEventListener>();
        entry.normalSpriteName = "portal_entry";
        entry.selectedSpriteName = "portal_entry_on";
        entry.inactiveSpriteName = "portal_entry_off";
        Engine.MakePrefab(prefab);
        portal.portalEntryPrefab = prefab;
        return portal;
    }

    /// <summary>
    /// A hidden confirmation panel with two model children, Exchange first and Buy second, and the
    /// shop it belongs to.
    /// </summary>
    private static UIPurchaseComfirmation PurchaseComfirmation(GameObject root, string name, UIShop shop)
    {
        UIPurchaseComfirmation purchase = Panel<UIPurchaseComfirmation>(root, name, false);
        purchase.coinSpriteName = "jinbi";
        purchase.gemSpriteName = "zuanshi";
        purchase.uiShop = shop;
        purchase.model = new GameObject[] { Child(purchase.gameObject, "Exchange"), Child(purchase.gameObject, "Buy") };
        return purchase;
    }

    // A slot showing an item: its icon (a button), count, back and durability bar.
    private static NewUIItemPackageEntry PackageEntry(GameObject parent, string name)
    {
        // An active slot under the parent with all the parts of PackageEntryParts, but without the
        // package select event that the PackageItem prefab gets.
        NewUIItemPackageEntry entry = Panel<NewUIItemPackageEntry>(parent, name, true);
        PackageEntryParts(entry);
        return entry;
    }

    private static void PackageEntryParts(NewUIItemPackageEntry entry)
    {
        // The icon gets a UIEventListener so that NGUI can deliver its taps. Count, back and
        // durability are active children of the slot.
        entry.imgBt = Panel<UISprite>(entry.gameObject, "imgBt", true);
        entry.imgBt.gameObject.AddComponent<UIEventListener>();
        entry.txtNum = Panel<UILabel>(entry.gameObject, "txtNum", true);
        entry.imgBack = Panel<UISprite>(entry.gameObject, "imgBack", true);
        entry.durabilityBar = Panel<NewUIDurabilityBar>(entry.gameObject, "Durability", true);
        entry.durabilityBar.uiSprite = entry.durabilityBar.gameObject.AddComponent<UISprite>();
        // The durability bar's sprite is 80 wide, and its NewUIDurabilityBar holds it as uiSprite.
        entry.durabilityBar.uiSprite.width = 80;
        entry.selectSpriteName = "bt_item_on";
        entry.unselectSpriteName = "bt_item";
    }

    /// <summary>
    /// withSelectEvent is true only for the package screen's PackageItem. Feed, fuel, shop and
    /// chest slots are made without it.
    /// </summary>
    private static GameObject PackageEntryPrefab(string name, bool withSelectEvent)
    {
        GameObject prefab = new GameObject(name);
        NewUIItemPackageEntry entry = prefab.AddComponent<NewUIItemPackageEntry>();
        PackageEntryParts(entry);
        if (withSelectEvent)
        {
            entry.imgBt.gameObject.AddComponent<UIPackageItemSelectEvent>();
        }
        Engine.MakePrefab(prefab);
        return prefab;
    }

    private static GameObject CraftEntryPrefab(string name)
    {
        GameObject prefab = new GameObject(name);
        NewUIItemCraftEntry entry = prefab.AddComponent<NewUIItemCraftEntry>();
        // The craft row's UIButton is on the row itself, while its icon sprite gets the listener.
        entry.bt = prefab.AddComponent<UIButton>();
        entry.imgBt = Panel<UISprite>(prefab, "imgBt", true);
        entry.imgBt.gameObject.AddComponent<UIEventListener>();
        entry.imgIcon = Panel<UISprite>(prefab, "imgIcon", true);
        entry.txtNum = Panel<UILabel>(prefab, "txtNum", true);
        entry.txtName = Panel<UILabel>(prefab, "txtName", true);
        // Two looks per state, each listed in the same order: plain first and "lack" second. The
        // selected and unselected arrays must keep that order together.
        entry.selectedSpriteNames = new string[] { "bt_craft_on", "bt_craft_lack_on" };
        entry.unselectedSpriteNames = new string[] { "bt_craft", "bt_craft_lack" };
        Engine.MakePrefab(prefab);
        return prefab;
    }

    private static GameObject QueueEntryPrefab()
    {
        GameObject prefab = new GameObject("QueueItem");
        // A queue row: an icon that is a button with the queue select event, a count, a back, and
        // a circle whose sprite is on its own object.
        NewUIItemConverterEntry entry = prefab.AddComponent<NewUIItemConverterEntry>();
        entry.imgBt = Panel<UISprite>(prefab, "imgBt", true);
        entry.imgBt.gameObject.AddComponent<UIButton>();
        entry.imgBt.gameObject.AddComponent<UIEventListener>();
        entry.imgBt.gameObject.AddComponent<UIConverterQueueSelectButtonEvent>();
        entry.txtNum = Panel<UILabel>(prefab, "txtNum", true);
        entry.imgBack = Panel<UISprite>(prefab, "imgBack", true);
        entry.circlePercentage = Panel<NewUICirclePercentage>(prefab, "Circle", true);
        entry.circlePercentage.imgCircle = entry.circlePercentage.gameObject.AddComponent<UISprite>();
        Engine.MakePrefab(prefab);
        return prefab;
    }

    // A button: the script that handles its taps, with the listener that NGUI sends them to.
    private static T Listener<T>(GameObject parent, string name) where T : Component
    {
        // The handler and its UIEventListener share one active child, so the listener's events go
        // to the object that holds the handler.
        T handler = Panel<T>(parent, name, true);
        handler.gameObject.AddComponent<UIEventListener>();
        return handler;
    }

    private static UIDailyBonusEntry Bonus(MenuDailyReward dailyReward, int day, UIDailyBonusEntry.BonusType bonusType, int bonusAmount)
    {
        // The entry is named "Day" plus the day, so day 3 gives Day3. It is active under the
        // reward screen.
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

    /// <summary>
    /// Returns the UIButton. The sprite is on the same object and is reached through it.
    /// </summary>
    private static UIButton SpriteButton(GameObject parent, string name)
    {
        UIButton button = Panel<UIButton>(parent, name, true);
        button.gameObject.AddComponent<UISprite>();
        return button;
    }

    /// <summary>
    /// All of the scene's components are added through this helper, each on a new child. Setting
    /// active to false hides that child and everything under it: Host's "press" refuses a widget
    /// that is not shown, and "look" skips it.
    /// </summary>
    private static T Panel<T>(GameObject parent, string name, bool active) where T : Component
    {
        GameObject go = Child(parent, name);
        go.SetActive(active);
        return go.AddComponent<T>();
    }

    private static GameObject Child(GameObject parent, string name)
    {
        // The new object is made, placed under its parent, and then put at the parent's origin
        // with no rotation of its own.
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        // A scene file places a child by its local position: at its parent's.
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        return go;
    }
}
