using Xunit;

/// <summary>
/// The player's own jobs in a world, played with the fingers on the screen: moving, flying, digging, placing, using.
/// </summary>
public class PlayerTests : GameTest
{
    private const int DIRT = 1;
    private const int STONE = 4;
    private const int WATER_BUCKET = 15;
    private const int WATER_STILL = 15;
    private const int LADDER = 49;
    private const int PICKAXE = 291;
    private const int GOLD = 29;
    private const int GOLD_ORE = 286;

    [Fact]
    public void TheJoystickWalksTheJumpButtonJumpsWaterHoldsUpAndALadderClimbs()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic player = Play.World(device).obleTro_Man;
            device.Do("press UIPlayingJumpButtonEvent");
            Assert.True(player.pos.y > feet[1] + 0.5f);
            device.Do("wait 30");
            Assert.Equal(feet, Play.Feet(device));

            // Ahead a pool two deep (a stone beside it holds its upper water), then two ladders against a wall two high.
            dynamic package = Play.World(device).itemPackage;
            package.AddItem(PICKAXE, 1);
            package.AddItem(STONE, 10);
            package.AddItem(WATER_BUCKET, 2);
            package.AddItem(LADDER, 10);
            int[] side = { ahead[1], -ahead[0] };
            int[] pool = { feet[0] + ahead[0], feet[1] - 1, feet[2] + ahead[1] };
            int[] ladder = { feet[0] + 2 * ahead[0], feet[1], feet[2] + 2 * ahead[1] };
            int[] wall = { feet[0] + 3 * ahead[0], feet[1], feet[2] + 3 * ahead[1] };
            Play.PutInHand(device, STONE);
            Play.TouchTop(device, pool[0] + side[0], pool[1], pool[2] + side[1]);
            Play.TouchTop(device, wall[0], wall[1] - 1, wall[2]);
            Play.TouchTop(device, wall[0], wall[1], wall[2]);
            Play.PutInHand(device, LADDER);
            Play.TouchFront(device, wall[0], wall[1], wall[2], ahead);
            Play.TouchFront(device, wall[0], wall[1] + 1, wall[2], ahead);
            Play.PutInHand(device, PICKAXE);
            Play.TouchTop(device, pool[0], pool[1], pool[2], 20);
            Play.PutInHand(device, WATER_BUCKET);
            Play.TouchFront(device, ladder[0], ladder[1] - 1, ladder[2], ahead);
            Play.PutInHand(device, WATER_BUCKET);
            Play.TouchSide(device, pool[0] + side[0], pool[1] + 1, pool[2] + side[1], new[] { -side[0], -side[1] });
            Assert.Equal(WATER_STILL, Play.BlockAt(device, pool[0], pool[1], pool[2]));
            Assert.Equal(WATER_STILL, Play.BlockAt(device, pool[0], pool[1] + 1, pool[2]));
            Assert.Equal(LADDER, Play.BlockAt(device, ladder[0], ladder[1] + 1, ladder[2]));

            // The joystick walks into the pool; held down there, the jump button swims up.
            Play.Aim(device, feet[0] + 0.5f + ahead[0] * 10, feet[1] + 1.6f, feet[2] + 0.5f + ahead[1] * 10);
            device.Do("stick 0 1 6", "wait 30");
            Assert.Equal(pool, Play.Feet(device));
            Assert.True(player.isOnWater);
            device.Do("press UIPlayingJumpButtonEvent 20");
            Assert.True(player.pos.y > pool[1] + 0.5f);

            // Walking on, out of the water and up the ladders onto the wall, which no jump reaches.
            bool hasClimbed = false;
            for (int i = 0; i < 20 && player.pos.y < feet[1] + 2; i++)
            {
                device.Do("stick 0 1 2");
                hasClimbed |= player.isInLadder;
            }
            Assert.True(hasClimbed);
            Assert.True(player.pos.y >= feet[1] + 2);
        }
    }
    [Fact]
    public void DoubleTappingTheFlyButtonFliesTheJumpButtonRisesAndTheDownButtonDescends()
    {
        using (Device device = new Device())
        {
            Play.EnterNewWorld(device, true);
            dynamic player = Play.World(device).obleTro_Man;
            device.Do("wait 10");
            float ground = player.pos.y;
            Assert.True(device.Find("NewUIPlaying").handObj.activeSelf);
            device.Do("doubletap UIPlayingFlyButtonEvent");
            Assert.False(player.isGravity);
            Assert.True(device.Find("UIPlayingDownButtonEvent").gameObject.activeSelf);
            Assert.False(device.Find("NewUIPlaying").handObj.activeSelf);
            device.Do("press UIPlayingJumpButtonEvent 30");
            float high = player.pos.y;
            Assert.True(high > ground + 1.5f);
            device.Do("wait 30");
            Assert.Equal(high, player.pos.y);
            device.Do("press UIPlayingDownButtonEvent 15");
            Assert.True(player.pos.y < high - 0.5f);
            device.Do("doubletap UIPlayingFlyButtonEvent", "wait 30");
            Assert.True(player.isGravity);
            Assert.False(device.Find("UIPlayingDownButtonEvent").gameObject.activeSelf);
            Assert.Equal(ground, player.pos.y);
        }
        using (Device next = new Device())
        {
            next.Do("tap MenuSelect.Show", "tap UISelectWorldEntry#0.ButtonClick", "wait loaded");
            Assert.False(next.Find("NewUIPlaying").handObj.activeSelf);
        }
    }
    [Fact]
    public void HoldingATouchDigsABlockWithTheToolItNeedsAndTheToolWears()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic world = Play.World(device);
            world.itemPackage.AddItem(GOLD, 2);
            world.itemPackage.AddItem(DIRT, 2);
            world.itemPackage.AddItem(PICKAXE, 1, 1);
            int[] gold = { feet[0] + ahead[0], feet[1], feet[2] + ahead[1] };
            int[] dirt = { feet[0] + 2 * ahead[0], feet[1], feet[2] + 2 * ahead[1] };
            Play.PutInHand(device, DIRT);
            Play.TouchTop(device, dirt[0], dirt[1] - 1, dirt[2]);
            Play.PutInHand(device, GOLD);
            Play.TouchTop(device, gold[0], gold[1] - 1, gold[2]);
            Assert.Equal(GOLD, Play.BlockAt(device, gold[0], gold[1], gold[2]));

            // With a free hand: held on dirt, the progress shows and stops short when the finger lifts; gold needs a
            // mining tool.
            device.Do("press UIPlayingItemButtonEvent#1");
            Play.TouchTop(device, dirt[0], dirt[1], dirt[2], 20);
            Assert.Equal(DIRT, Play.BlockAt(device, dirt[0], dirt[1], dirt[2]));
            float progress = device.Find("DiggingProgress").imgForeground.fillAmount;
            Assert.True(progress > 0.1f && progress < 0.9f);
            Play.TouchTop(device, gold[0], gold[1], gold[2], 40);
            Assert.Equal(GOLD, Play.BlockAt(device, gold[0], gold[1], gold[2]));

            // With the pickaxe: the gold breaks, its ore is picked up, its experience gained, the break counted, and the
            // pickaxe wears.
            Play.PutInHand(device, PICKAXE);
            dynamic pickaxe = device.Find("HandHolder").holdItemEntry;
            int durability = pickaxe.durability;
            Play.TouchTop(device, gold[0], gold[1], gold[2], 20);
            device.Do("wait 30");
            Assert.Equal(0, Play.BlockAt(device, gold[0], gold[1], gold[2]));
            Assert.Equal(1, world.itemPackage.GetItemCount(GOLD_ORE));
            Assert.Equal(3, world.obleTro_Man.skillMgr_SM.experience);
            Assert.Equal(1, device.Get("GlobalData.achievementManager").GetBreakedBlockCount(GOLD));
            Assert.Equal(durability - 1, pickaxe.durability);

            // A starter pickaxe worn out stays in hand, and the finger held on offers to mend it.
            Play.PutInHand(device, PICKAXE, 1);
            Assert.False(device.Find("UIPurchaseComfirmation").gameObject.activeSelf);
            Play.TouchTop(device, dirt[0], dirt[1], dirt[2], 20);
            Assert.Equal(0, device.Find("HandHolder").holdItemEntry.durability);
            Assert.True(device.Find("UIPurchaseComfirmation").gameObject.activeSelf);
        }
    }
}
