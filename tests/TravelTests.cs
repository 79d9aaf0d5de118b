using Xunit;

/// <summary>
/// The travel jobs of the game scene, each played through the start: the overview map, the compass, the music,
/// portals, a dungeon, and death.
/// </summary>
public class TravelTests : GameTest
{
    private const int WOOD = 5;
    private const int MAGIC_CRYSTAL_BLOCK = 32;
    private const int PORTAL_BASE = 250;
    private const int RIPE_WHEAT = 282;
    private const int AMETHYST = 287;
    private const int PICKAXE = 291;
    private const int PORTAL_BOSS = 240;

    [Fact]
    public void TheMapButtonShowsTheMapThatDragsTurnAndTheJoystickMoves()
    {
        using (Device device = new Device())
        {
            Play.EnterNewWorld(device, true);
            dynamic map = device.Find("MapCon");
            Assert.False(map.gameObject.activeSelf);
            // "look" writes the scene to Output, which must then name the map.
            device.Do("tap NewUIPlaying.SwitchMap", "look");
            Assert.True(map.gameObject.activeSelf);
            Assert.Contains("[MapCon]", device.Output);
            float yaw = map.cameraHolder.eulerAngles.y;
            float x = map.Campos.position.x;
            // A horizontal drag turns the map camera's yaw. Then a rightward push on the stick
            // moves the camera more than 5 along x.
            device.Do("drag 640 360 900 360 10");
            Assert.NotEqual(yaw, (float)map.cameraHolder.eulerAngles.y);
            device.Do("stick 1 0 30");
            Assert.True(map.Campos.position.x > x + 5f);
            device.Do("tap NewUIPlaying.SwitchMap");
            Assert.False(map.gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheCompassInHandPointsAtTheWaypointThatAnIndicatorSet()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic world = Play.World(device);
            world.itemPackage.AddItem(347, 1);
            world.itemPackage.AddItem(349, 2);
            Play.PutInHand(device, 349);
            // A touch with item 349 in hand switches on indicator 1 alone; indicator 0 stays off.
            device.Do("touch 640 360");
            dynamic red = device.Find("IndicatorManager").indicatorList[1];
            Assert.True(red.isActived);
            Assert.False(device.Find("IndicatorManager").indicatorList[0].isActived);
            // The indicator's two-dimensional position holds the world z in its y, compared to two
            // decimals.
            Assert.Equal((float)world.obleTro_Man.pos.z, (float)red.showPosition.y, 2);

            // Walked away over open ground, the player holds the compass: the red arrow points back (behind him).
            device.Do("stick 0 1 40");
            dynamic pos = world.obleTro_Man.pos;
            // He has to be more than 2 away (x plus z) before the arrow direction means anything.
            Assert.True(System.Math.Abs(pos.x - red.showPosition.x) + System.Math.Abs(pos.z - red.showPosition.y) > 2f);
            dynamic compass = device.Find("Compass");
            Assert.False(compass.gameObject.activeSelf);
            Play.PutInHand(device, 347);
            Assert.True(compass.gameObject.activeSelf);
            Assert.True(compass.imgIndicator[1].enabled);
            Assert.False(compass.imgIndicator[0].enabled);
            // Pointing back means about 180 degrees, within 20 either way.
            Assert.InRange((float)compass.trIndicatorList[1].localEulerAngles.z, 160f, 200f);
            Play.PutInHand(device, 349);
            Assert.False(compass.gameObject.activeSelf);

            // With the Indicator setting off, the compass stays hidden.
            device.Do("tap GameSceneController.BackToTitle", "wait 5", "tap S_MenuSettings.ChangeIndicator");
            Play.EnterNewestWorld(device);
            Play.PutInHand(device, 347);
            Assert.False(device.Find("Compass").gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheGameMusicPlaysInTheWorldOnlyWithTheMusicSettingOn()
    {
        using (Device device = new Device())
        {
            Play.EnterNewWorld(device, true);
            Assert.True(device.Find("AudioManager").backgroundMusic.isPlaying);
            device.Do("tap GameSceneController.BackToTitle", "wait 5", "tap S_MenuSettings.SwitchMusic", "tap MenuSelect.Show",
                "tap UISelectWorldEntry#0.ButtonClick", "wait loaded");
            // Music starts on, so the single tap turns it off.
            Assert.False(device.Get("GlobalData.musicSwitch"));
            Assert.False(device.Find("AudioManager").backgroundMusic.isPlaying);
        }
    }

    [Fact]
    public void TwoPortalBasesOpenedWithAnAmethystEachAreNamedAndTravelledBetween()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic world = Play.World(device);
            world.itemPackage.AddItem(PORTAL_BASE, 2);
            world.itemPackage.AddItem(AMETHYST, 3);
            // The far one first: the near one would stand between the player and the ground behind it.
            int[] far = { feet[0] + 3 * ahead[0], feet[1], feet[2] + 3 * ahead[1] };
            int[] near = { feet[0] + ahead[0], feet[1], feet[2] + ahead[1] };
            Play.Place(device, PORTAL_BASE, far);
            Assert.Equal(PORTAL_BASE, Play.BlockAt(device, far[0], far[1], far[2]));
            Play.Place(device, PORTAL_BASE, near);
            Assert.Equal(PORTAL_BASE, Play.BlockAt(device, near[0], near[1], near[2]));

            // With a free hand a tap opens the far portal: an amethyst activates it, and it is named.
            dynamic portal = device.Find("UIPortal");
            device.Do("press UIPlayingItemButtonEvent#1");
            Play.Open(device, far);
            Assert.True(portal.gameObject.activeSelf);
            device.Do("tap UIPortal.ChangePortalState", "type UIPortal.inputField Home", "submit UIPortal.inputField");
            Assert.Equal("Home", portal.inputField.label.text);
            device.Do("tap GameSceneController.HidePortalInterface");
            // Activation sets meta 1 and uses one amethyst: 3 become 2.
            Assert.Equal(1, Play.MetaAt(device, far[0], far[1], far[2]));
            Assert.Equal(2, world.itemPackage.GetItemCount(AMETHYST));

            // The near one lists it by its name; it leads there only once selected and once this one is active too.
            Play.Open(device, near);
            dynamic message = device.Find("UIMessage");
            // Entering before any portal in the list is selected gives the first error. Entering
            // while this base is inactive gives the second.
            device.Do("tap UIPortal.EnterCurrentSelectedPortal");
            Assert.Equal("Select a portal first.", message.errorMessageEntry.txtMessage.text);
            Assert.Equal("Home", device.Find("UIPortalEntry").portalName.text);
            device.Do("tap UIPortalEntry#0.ButtonClick", "tap UIPortal.EnterCurrentSelectedPortal");
            Assert.Equal("This portal is not active yet.", message.bigErrorMessageEntry.txtMessage.text);
            // Activating the near base uses the second amethyst (2 become 1). Then the travel goes
            // through.
            device.Do("tap UIPortal.ChangePortalState", "tap UIPortal.EnterCurrentSelectedPortal", "wait 10");
            Assert.Equal(1, world.itemPackage.GetItemCount(AMETHYST));
            Assert.False(portal.gameObject.activeSelf);
            int[] arrived = Play.Feet(device);
            // He lands a little beside the base's middle: on it, or on the ground by it.
            Assert.InRange(arrived[1], far[1], far[1] + 1);
            Assert.InRange(arrived[0], far[0] - 1, far[0] + 1);
            Assert.InRange(arrived[2], far[2] - 1, far[2] + 1);
        }
    }

    [Fact]
    public void ADungeonAtItsLevelTakesItsItemsItsBossKilledDropsTheRewardAndItsPortalLeadsBack()
    {
        // A creature of his own world that hunts the player (AnimalBehavior_MoveToTarget) may hurt him before he goes in,
        // which leaves too little for the bites and magic of the fight: then the job is played again in another world (at
        // most four times).
        for (int tries = 0; ; tries++)
        {
            int[] feet;
            int[] portal;
            using (Device device = OpenDungeonTab(out feet, out portal))
            {
                Assert.Equal("Defeat the vampire in the hell desert.", device.Find("UIPortal").txtDungeonDescription.text);
                Assert.Equal("5", device.Find("UIPortal").txtDungeonLevelLimited.text);
                device.Do("tap UIPortal.EnterCurrentSelectedPortal");
                Assert.Equal("You don't have what this dungeon asks for.", device.Find("UIMessage").bigErrorMessageEntry.txtMessage.text);
                dynamic world = Play.World(device);
                Assert.False(world.isInBossStage);

                GainLevelAndEnter(device, feet, portal);
                Assert.True(world.isInBossStage);
                // OpenDungeonTab added 2 amethysts, and activating the portal used 1; the
                // dungeon's entry takes the other.
                Assert.Equal(0, world.itemPackage.GetItemCount(AMETHYST));
                dynamic player = world.obleTro_Man;
                // Any health lost before the fight triggers a retry, except on the last try.
                if (player.GetHealth() < player.maxHealth && tries < 4)
                {
                    continue;
                }

                // With the points of his level the player learns the fireball to its third level. Flying a few steps from
                // the boss, above it while it walks, out of reach of its bite, he shoots fireballs at it until it dies;
                // below its health line it flies, and casts its magic at him.
                int[] arena = Play.Feet(device);
                dynamic boss = world.bossEsse;
                float ground = boss.pos.y;
                float highest = ground;
                bool isHurtByMagic = false;
                device.Do("press UIPackageButtonEvent", "tap UIPackageTabButtonEvent#6.ButtonClick", "tap UISkillButtonEvent#0.ButtonClick",
                    "press Learn", "press Learn", "press Learn", "tap NewUIPackage.HideUIPackage", "doubletap UIPlayingFlyButtonEvent");
                // Bounded at 500 rounds. The asserts that follow name what went wrong.
                for (int i = 0; i < 500 && !boss.IsDead && !player.IsDead; i++)
                {
                    // healthLinePercentage is a percentage: with 50 and a max of 200, the boss
                    // flies below 100.
                    bool isFlying = boss.GetHealth() < boss.healthLinePercentage * boss.maxHealth / 100f;
                    // Until it flies it walks over the arena's hills and hollows: its rise is measured from where it
                    // last stood.
                    if (boss.isGrounded && !isFlying)
                    {
                        ground = boss.pos.y;
                        highest = ground;
                    }
                    float health = player.GetHealth();
                    float distance = (float)System.Math.Sqrt(Square(boss.pos.x - player.pos.x) + Square(boss.pos.z - player.pos.z));
                    // Up or down to the height he keeps (not after it as it leaps), at the speed he flies up and down.
                    float rise = boss.pos.y + (isFlying ? 0f : 3f) - player.pos.y;
                    if ((boss.isGrounded || isFlying) && System.Math.Abs(rise) > 0.5f)
                    {
                        // Each unit of height is held for about 12: a rise of 2 gives a press of
                        // 25.
                        device.Do((rise > 0f ? "press UIPlayingJumpButtonEvent " : "press UIPlayingDownButtonEvent ") + (int)(System.Math.Abs(rise) * 12f + 1f));
                    }
                    // He keeps between 4 and 9 away, heading toward 6: at a distance of 10, that
                    // is a push of 25.
                    if (distance < 4f || distance > 9f)
                    {
                        // Back from it or on toward it, looking straight ahead so that he keeps his height.
                        Play.Aim(device, boss.pos.x + world.centerAxis.x, (float)device.Get("UnityEngine.Camera.mainCamera").transform.position.y, boss.pos.z + world.centerAxis.z);
                        device.Do((distance < 4f ? "stick 0 -1 " : "stick 0 1 ") + (int)(System.Math.Abs(distance - 6f) * 6f + 1f));
                    }
                    else if (isFlying && (boss.pos.y < ground + 1.5f || !isHurtByMagic))
                    {
                        // Once it flies he lets it rise and cast its magic at him before he shoots on, stepping aside from
                        // its magic once it has hurt him.
                        device.Do(isHurtByMagic ? "stick 1 0 5" : "wait 5");
                    }
                    else
                    {
                        // Where it will be when the fireball comes.
                        float lead = distance / 15f + 0.2f;
                        Play.Aim(device, boss.pos.x + boss.velocity.x * lead + world.centerAxis.x, boss.pos.y + 0.9f, boss.pos.z + boss.velocity.z * lead + world.centerAxis.z);
                        device.Do("press UIPlayingMagicButtonEvent");
                    }
                    highest = System.Math.Max(highest, (float)boss.pos.y);
                    // Magic is counted only while the boss flies, and only for a single round's
                    // loss of at least its bite damage.
                    isHurtByMagic |= isFlying && player.GetHealth() <= health - boss.damage;
                }
                Assert.True(boss.IsDead);
                Assert.True(highest > ground + 1.5f);
                Assert.True(isHurtByMagic);

                // Landed where it fell, the player picks up its sure drop, an amethyst.
                device.Do("wait 10");
                // Every active child of FallObjectController is walked to, so that whichever one
                // is the drop is picked up.
                foreach (dynamic item in device.Find("FallObjectController").transform)
                {
                    if (item.gameObject.activeSelf)
                    {
                        MoveTo(device, item.position.x + world.centerAxis.x, item.position.z + world.centerAxis.z);
                    }
                }
                // Flying is turned off and the wait lets him land on the item and pick it up.
                device.Do("doubletap UIPlayingFlyButtonEvent", "wait 90");
                Assert.Equal(1, world.itemPackage.GetItemCount(AMETHYST));

                // The way out beside where he came in (flown to high over the arena's hills and hollows) opens the
                // portal screen; his own portal takes him back.
                int[] exit = FindBlock(device, arena, PORTAL_BOSS);
                // He rises high first, so that the walk to the exit passes over the hills and
                // hollows.
                device.Do("doubletap UIPlayingFlyButtonEvent", "press UIPlayingJumpButtonEvent 60");
                MoveTo(device, exit[0] + 0.5f, exit[2] + 0.5f);
                device.Do("doubletap UIPlayingFlyButtonEvent", "wait 90");
                Assert.True(device.Find("UIPortal").gameObject.activeSelf, "stands at " + string.Join(",", Play.Feet(device)) + ", the way out at " + string.Join(",", exit));
                // Inside the boss stage, the portal screen's dungeon tab is disabled.
                Assert.False(device.Find("UIPortal").btDungeonTab.isEnabled);
                device.Do("tap UIPortalEntry#0.ButtonClick", "tap UIPortal.EnterCurrentSelectedPortal", "wait loaded");
                Assert.False(world.isInBossStage);
                int[] back = Play.Feet(device);
                // He returns beside his own base, within one cell, as with the portal travel.
                Assert.InRange(back[1], portal[1], portal[1] + 1);
                Assert.InRange(back[0], portal[0] - 1, portal[0] + 1);
                Assert.InRange(back[2], portal[2] - 1, portal[2] + 1);
                return;
            }
        }
    }

    [Fact]
    public void KilledByTheBossThePlayerSeesTheCountdownThenNamesTheWorldAndGoesBackToTheTitleRevived()
    {
        int[] feet;
        int[] portal;
        using (Device device = OpenDungeonTab(out feet, out portal))
        {
            GainLevelAndEnter(device, feet, portal);
            dynamic world = Play.World(device);
            dynamic player = world.obleTro_Man;
            dynamic boss = world.bossEsse;

            // The player lands beside the boss and angers it with blows of his free hand until it has killed him.
            device.Do("doubletap UIPlayingFlyButtonEvent", "press UIPlayingJumpButtonEvent 20");
            MoveTo(device, boss.pos.x + world.centerAxis.x - 2f, boss.pos.z + world.centerAxis.z);
            device.Do("doubletap UIPlayingFlyButtonEvent", "wait 20");
            for (int i = 0; i < 600 && !player.IsDead; i++)
            {
                // Near enough to strike: beside it at its level. He strikes again only once it has calmed down, so
                // that it does not die first. Standing on it, or it on him, he steps off; further off, he goes to it.
                float across = Square(boss.pos.x - player.pos.x) + Square(boss.pos.z - player.pos.z);
                // A value of across below 9 means within 3 horizontally. Together with a height
                // gap under 1.5, he is close enough to strike.
                if (across < 9f && System.Math.Abs(boss.pos.y - player.pos.y) < 1.5f)
                {
                    // While its hatred lasts he only waits, so that his blows cannot kill it
                    // before it kills him.
                    if (boss.hatred > 0)
                    {
                        device.Do("wait 10");
                        continue;
                    }
                    Play.Aim(device, boss.pos.x + world.centerAxis.x, boss.pos.y + 1f, boss.pos.z + world.centerAxis.z);
                    device.Do("touch 640 360");
                }
                else if (across < 1f)
                {
                    device.Do("stick 1 0 6");
                }
                else
                {
                    Play.Aim(device, boss.pos.x + world.centerAxis.x, boss.pos.y + 1f, boss.pos.z + world.centerAxis.z);
                    device.Do("stick 0 1 3");
                }
            }
            Assert.True(player.IsDead, "boss " + boss.GetHealth() + " hatred " + boss.hatred + " player " + player.GetHealth() + " at " + player.pos + " boss at " + boss.pos);

            // The countdown runs with the video button; no video is ready, so after it the menu button and the name.
            dynamic dead = device.Find("DeadMgr");
            // After 150 the slider stands between 0.3 and 0.7. After 160 more the countdown is
            // over.
            device.Do("wait 150");
            Assert.InRange((float)dead.TimeSlider.value, 0.3f, 0.7f);
            Assert.True(dead.VideoToRevive.activeSelf);
            Assert.False(dead.BtMenu.activeSelf);
            Assert.False(dead.CityName.activeSelf);
            device.Do("wait 160");
            Assert.False(dead.VideoToRevive.activeSelf);
            Assert.True(dead.BtMenu.activeSelf);
            Assert.True(dead.CityName.activeSelf);

            // The name typed renames the world; the menu button leads to the title, and the world, saved, holds the
            // player alive where he went into the dungeon.
            device.Do("type DeadMgr.uiInputByDead Castle", "tap GameSceneController.BackToTitle", "tap MenuSelect.Show");
            int castle = 0;
            // The new name is looked up among the world entries by its input field, instead of
            // assuming an index.
            while (device.Find("UISelectWorldEntry#" + castle).inputField.value != "Castle")
            {
                castle++;
            }
            device.Do("tap UISelectWorldEntry#" + castle + ".ButtonClick", "wait loaded");
            dynamic revived = Play.World(device).obleTro_Man;
            Assert.False(revived.IsDead);
            Assert.Equal((float)revived.maxHealth, (float)revived.GetHealth());
            Assert.False(Play.World(device).isInBossStage);
            // feet is where he stood when OpenDungeonTab built the portal.
            Assert.Equal(feet, Play.Feet(device));
        }
    }

    // Creates worlds until one has open ground, and there sets a portal base two steps ahead, opens it with a free
    // hand, activates it, and shows the first dungeon on its dungeon tab. The player has what the dungeon asks for,
    // but not its level; feet is where he stands, portal where the base stands.
    private static Device OpenDungeonTab(out int[] feet, out int[] portal)
    {
        int[] ahead;
        Device device = Play.EnterOpenGround(out feet, out ahead);
        dynamic package = Play.World(device).itemPackage;
        package.AddItem(PORTAL_BASE, 1);
        package.AddItem(AMETHYST, 2);
        package.AddItem(WOOD, 3);
        package.AddItem(RIPE_WHEAT, 4);
        package.AddItem(MAGIC_CRYSTAL_BLOCK, 2);
        package.AddItem(PICKAXE, 1);
        // The base stands two steps ahead. GainLevelAndEnter uses the cell between for its
        // crystals.
        portal = new[] { feet[0] + 2 * ahead[0], feet[1], feet[2] + 2 * ahead[1] };
        Play.Use(device, PORTAL_BASE, portal);
        Assert.Equal(PORTAL_BASE, Play.BlockAt(device, portal[0], portal[1], portal[2]));
        // Activation uses one of the two amethysts. Tab 1 lists the dungeons, and entry 0 is the
        // first.
        device.Do("tap UIPortal.ChangePortalState", "tap UIPortalSwitchTabEvent#1.ButtonClick", "tap UIPortalEntry#0.ButtonClick");
        return device;
    }

    // The level the dungeon asks (5: 40 experience) from two quests (10 and 20) and two magic crystals placed in
    // front and dug (5 each); then through the portal's dungeon tab into the arena.
    private static void GainLevelAndEnter(Device device, int[] feet, int[] portal)
    {
        device.Do("tap GameSceneController.HidePortalInterface", "key Escape", "tap UIQuestCheckButtonEvent#0.ButtonClick",
            "tap UIQuestCheckButtonEvent#1.ButtonClick", "key Escape");
        // portal = feet + 2 * ahead, so the sum of the two is always even and halves exactly to
        // feet + ahead. For x: 10 and 12 give 11, and -10 and -12 give -11.
        int[] crystal = { (feet[0] + portal[0]) / 2, feet[1], (feet[2] + portal[2]) / 2 };
        for (int i = 0; i < 2; i++)
        {
            Play.PutInHand(device, MAGIC_CRYSTAL_BLOCK);
            Play.TouchTop(device, crystal[0], crystal[1] - 1, crystal[2]);
            Assert.Equal(MAGIC_CRYSTAL_BLOCK, Play.BlockAt(device, crystal[0], crystal[1], crystal[2]));
            Play.PutInHand(device, PICKAXE);
            Play.TouchTop(device, crystal[0], crystal[1], crystal[2], 36);
            Assert.Equal(0, Play.BlockAt(device, crystal[0], crystal[1], crystal[2]));
        }
        // 10 + 20 + 5 + 5 = 40 experience, which is level 5.
        Assert.Equal(5, Play.World(device).obleTro_Man.skillMgr_SM.Level);
        device.Do("press UIPlayingItemButtonEvent#2");
        Play.Open(device, portal);
        device.Do("tap UIPortalSwitchTabEvent#1.ButtonClick", "tap UIPortalEntry#0.ButtonClick", "tap UIPortal.EnterCurrentSelectedPortal",
            "wait loaded");
    }

    // Turns toward the world column (x, z) and walks or flies on to its middle; he rises where something stops him. A
    // dead player goes no further.
    private static void MoveTo(Device device, float x, float z)
    {
        dynamic world = Play.World(device);
        dynamic last = world.obleTro_Man.pos;
        for (int i = 0; i < 600 && !world.obleTro_Man.IsDead; i++)
        {
            dynamic pos = world.obleTro_Man.pos;
            // A player who has not moved since the last round is stuck against something and
            // jumps.
            if (i > 0 && (pos - last).magnitude < 0.01f)
            {
                device.Do("press UIPlayingJumpButtonEvent 6");
            }
            last = pos;
            // pos is offset by centerAxis; x and z are world coordinates.
            float dx = x - world.centerAxis.x - pos.x;
            float dz = z - world.centerAxis.z - pos.z;
            // 0.09 is 0.3 squared, so he stops within 0.3 of the column's middle.
            if (dx * dx + dz * dz < 0.09f)
            {
                return;
            }
            // Looking straight ahead, so that a flying player keeps his height.
            Play.Aim(device, x, (float)device.Get("UnityEngine.Camera.mainCamera").transform.position.y, z);
            device.Do("stick 0 1 1");
        }
    }

    // The cell of the nearest block of the type within a few steps of the cell around, above the world's bottom (an arena
    // may lie low).
    private static int[] FindBlock(Device device, int[] around, int type)
    {
        // Rings grow out to 7 cells, and the height band is eight above and below, clamped at 0.
        // Inner cells are scanned again, but the first hit is still in the smallest ring. Null
        // means none was found.
        for (int range = 0; range < 8; range++)
        {
            for (int x = around[0] - range; x <= around[0] + range; x++)
            {
                for (int z = around[2] - range; z <= around[2] + range; z++)
                {
                    for (int y = System.Math.Max(around[1] - 8, 0); y <= around[1] + 8; y++)
                    {
                        if (Play.BlockAt(device, x, y, z) == type)
                        {
                            return new[] { x, y, z };
                        }
                    }
                }
            }
        }
        return null;
    }

    private static float Square(float value)
    {
        return value * value;
    }

    [Fact]
    public void TheBossStagesUnusedChunksLieOutsideItsArena()
    {
        // mapSizeLevel is static, so it is restored in finally for the tests that follow.
        int mapSizeLevel = GlobalData.mapSizeLevel;
        try
        {
            GlobalData.mapSizeLevel = 1;
            Map map = new Map(12, 12);
            for (int i = 0; i < 12; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    // The chunks are made without running a constructor, since only their identity
                    // in the two lists is compared.
                    map.SetRectLocalChunk((Chunk)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(Chunk)), i, j);
                }
            }
            System.Collections.Generic.List<Chunk> arena = map.GetAllChunksInBossStage();
            System.Collections.Generic.List<Chunk> unused = map.GetAllUnusedChunksInBossStage();
            Assert.NotEmpty(unused);
            // No unused chunk may appear in the arena's list.
            Assert.DoesNotContain(unused, arena.Contains);
        }
        finally
        {
            GlobalData.mapSizeLevel = mapSizeLevel;
        }
    }
}
