using Xunit;

/// <summary>
/// The player's own jobs in a world, played with the fingers on the screen: moving, flying, digging, placing, using.
/// </summary>
public class PlayerTests : GameTest
{
    /// <summary>
    /// The values below are the game's item and block ids. Water placed from the bucket is checked
    /// against WATER_STILL, so the two must agree.
    /// </summary>
    private const int DIRT = 1;
    private const int STONE = 4;
    private const int WATER_BUCKET = 15;
    private const int WATER_STILL = 15;
    private const int LADDER = 49;
    private const int PICKAXE = 291;
    private const int BEDROCK = 28;
    private const int GOLD = 29;
    private const int SAND = 6;
    private const int CACTUS = 37;
    private const int TORCH = 42;
    private const int WOOD_DOOR = 58;
    private const int WOOD_DOOR_TOP = 59;
    private const int CHEST = 242;
    private const int BED_HEAD = 243;
    private const int BED_FEET = 244;
    private const int FENCE = 245;
    private const int CHAIR = 9;
    private const int FENCE_GATE = 246;
    private const int GOLD_ORE = 286;

    [Fact]
    public void TheJoystickWalksTheJumpButtonJumpsWaterHoldsUpAndALadderClimbs()
    {
        // A creature that hunts the player (AnimalBehavior_MoveToTarget) may come into his way and stay there: step
        // onto his head in the pool, or stand on the ladder or the wall, which nothing promises that he gets past. When
        // a check fails while one stands there, the job is played again in another world (at most four times).
        for (int world = 0; ; world++)
        {
            // feet is the cell the player stands in; ahead holds the x and z of one step forward.
            // Each world fills both again.
            int[] feet;
            int[] ahead;
            using (Device device = Play.EnterOpenGround(out feet, out ahead))
            {
                // The filter runs before the device is disposed, so IsInTheWay still reads the
                // live scene. From world 4 on, every failure propagates, so at most five worlds
                // are played.
                try
                {
                    SwimAndClimb(device, feet, ahead);
                    return;
                }
                catch (Xunit.Sdk.XunitException) when (world < 4 && IsInTheWay(device, feet, ahead))
                {
                }
            }
        }
    }

    private static void SwimAndClimb(Device device, int[] feet, int[] ahead)
    {
        dynamic player = Play.World(device).obleTro_Man;
        // A jump lifts him more than half a block. After the wait he must stand again in his
        // starting cell, or the cells built below would be off by one.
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
        // A quarter turn of ahead: for ahead (1, 0), side is (0, -1).
        int[] side = { ahead[1], -ahead[0] };
        // The pool's floor lies one below the feet, one step ahead. Its upper water (poolTop) is
        // level with the feet, and the stone beside sits level with poolTop.
        int[] pool = { feet[0] + ahead[0], feet[1] - 1, feet[2] + ahead[1] };
        int[] poolTop = { pool[0], pool[1] + 1, pool[2] };
        int[] beside = { pool[0] + side[0], pool[1] + 1, pool[2] + side[1] };
        // The ladder cell lies two steps ahead, right in front of the wall three steps ahead. The
        // ladders hang on the wall's near face.
        int[] ladder = { feet[0] + 2 * ahead[0], feet[1], feet[2] + 2 * ahead[1] };
        int[] ladderTop = { ladder[0], ladder[1] + 1, ladder[2] };
        int[] wall = { feet[0] + 3 * ahead[0], feet[1], feet[2] + 3 * ahead[1] };
        int[] wallTop = { wall[0], wall[1] + 1, wall[2] };
        Play.PutInHand(device, STONE);
        // Both stones are placed before the pool is dug and filled: the beside stone is what the
        // second bucket is emptied against, and the ladders need the wall's faces.
        Play.Until(device, beside, STONE, () => Play.TouchTop(device, beside[0], beside[1] - 1, beside[2]));
        Play.Until(device, wall, STONE, () => Play.TouchTop(device, wall[0], wall[1] - 1, wall[2]));
        Play.Until(device, wallTop, STONE, () => Play.TouchTop(device, wall[0], wall[1], wall[2]));
        Play.PutInHand(device, LADDER);
        Play.Until(device, ladder, LADDER, () => Play.TouchFront(device, wall[0], wall[1], wall[2], ahead));
        Play.Until(device, ladderTop, LADDER, () => Play.TouchFront(device, wall[0], wall[1] + 1, wall[2], ahead));
        Play.PutInHand(device, PICKAXE);
        // Digging out the pool floor must leave air (0) before any water goes in.
        Play.Until(device, pool, 0, () => Play.TouchTop(device, pool[0], pool[1], pool[2], 20));
        Play.PutInHand(device, WATER_BUCKET);
        // The first bucket is emptied on the near face of the block under the ladder cell. That
        // face borders the pool cell, so the water lands there.
        Play.Until(device, pool, WATER_STILL, () => Play.TouchFront(device, ladder[0], ladder[1] - 1, ladder[2], ahead));
        Play.PutInHand(device, WATER_BUCKET);
        // The second bucket is emptied on the beside stone's face toward the pool (-side), which
        // fills poolTop.
        Play.Until(device, poolTop, WATER_STILL, () => Play.TouchSide(device, beside[0], beside[1], beside[2], new[] { -side[0], -side[1] }));
        // All three blocks are checked once the building is done, before the player walks in.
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

        // Walking on, out of the water and up the ladders onto the wall, which no jump reaches. Let go halfway up, the
        // player stays on the ladder where he is.
        bool hasStayed = false;
        // The loop is bounded at 30 pushes. It ends early once the feet reach feet[1] + 2, the top
        // of the two-high wall.
        for (int i = 0; i < 30 && player.pos.y < feet[1] + 2; i++)
        {
            device.Do("stick 0 1 2");
            // The hold is tested once only, and only above half a block. Below that he might be
            // standing at the ladder's foot rather than hanging on it.
            if (!hasStayed && player.isInLadder && player.pos.y > feet[1] + 0.5f)
            {
                float held = player.pos.y;
                device.Do("wait 30");
                // A hold counts when he has drifted less than 0.01 during the wait.
                Assert.True(System.Math.Abs(held - player.pos.y) < 0.01f, held + " then " + player.pos.y);
                hasStayed = true;
            }
        }
        Assert.True(hasStayed);
        Assert.True(player.pos.y >= feet[1] + 2);
    }

    // Whether a creature stands where the player swims and climbs: in the columns of the pool, the ladder and the wall
    // ahead, from the pool's floor to above the wall.
    private static bool IsInTheWay(Device device, int[] feet, int[] ahead)
    {
        dynamic world = Play.World(device);
        // Only active, living creatures count. A dead or inactive one blocks nothing.
        foreach (dynamic creature in Play.All(device, "EntityLiving"))
        {
            dynamic box = creature.aabb;
            // Steps 1 to 3 are the pool, ladder and wall columns.
            for (int steps = 1; steps <= 3; steps++)
            {
                int[] cell = Play.Ahead(feet, ahead, steps);
                // The creature boxes are in coordinates offset by centerAxis, so the cell's world
                // x and z are shifted the same way before the overlap test.
                float x = cell[0] - world.centerAxis.x;
                float z = cell[2] - world.centerAxis.z;
                // The height band runs from the pool floor (feet[1] - 1) to two above the wall's
                // top (feet[1] + 4).
                if (creature.gameObject.activeInHierarchy && !creature.IsDead && box.maxX > x && box.minX < x + 1 && box.maxZ > z
                    && box.minZ < z + 1 && box.maxY > feet[1] - 1 && box.minY < feet[1] + 4)
                {
                    return true;
                }
            }
        }
        return false;
    }
    [Fact]
    public void DoubleTappingTheFlyButtonFliesTheJumpButtonRisesAndTheDownButtonDescends()
    {
        using (Device device = new Device())
        {
            Play.EnterNewWorld(device, true);
            dynamic player = Play.World(device).obleTro_Man;
            device.Do("wait 10");
            // The ground height is taken after the wait, once he has settled, because landing is
            // later compared to it exactly.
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
            // While flying and hovering, his height must not change at all: the floats are
            // compared for equality.
            Assert.Equal(high, player.pos.y);
            device.Do("press UIPlayingDownButtonEvent 15");
            Assert.True(player.pos.y < high - 0.5f);
            device.Do("doubletap UIPlayingFlyButtonEvent", "wait 30");
            Assert.True(player.isGravity);
            Assert.False(device.Find("UIPlayingDownButtonEvent").gameObject.activeSelf);
            // Gravity brings him back to the very height he took off from.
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
            // The far block goes first. Placed the other way round, the gold would stand between
            // the player and the dirt's cell.
            Play.Place(device, DIRT, dirt);
            Play.Place(device, GOLD, gold);
            Assert.Equal(GOLD, Play.BlockAt(device, gold[0], gold[1], gold[2]));

            // With a free hand: held on dirt, the progress shows and stops short when the finger lifts; gold needs a
            // mining tool.
            device.Do("press UIPlayingItemButtonEvent#1");
            // Held for 20 and then lifted, the dirt must remain, with the progress fill somewhere
            // between 0.1 and 0.9.
            Play.TouchTop(device, dirt[0], dirt[1], dirt[2], 20);
            Assert.Equal(DIRT, Play.BlockAt(device, dirt[0], dirt[1], dirt[2]));
            float progress = device.Find("DiggingProgress").imgForeground.fillAmount;
            Assert.True(progress > 0.1f && progress < 0.9f);
            // The gold is held on for twice as long with a free hand and still stands.
            Play.TouchTop(device, gold[0], gold[1], gold[2], 40);
            Assert.Equal(GOLD, Play.BlockAt(device, gold[0], gold[1], gold[2]));

            // With the pickaxe: the gold breaks, its ore is picked up, its experience gained, the break counted, and the
            // pickaxe wears.
            Play.PutInHand(device, PICKAXE);
            dynamic pickaxe = device.Find("HandHolder").holdItemEntry;
            int durability = pickaxe.durability;
            // With the pickaxe, a hold of 36 is enough to break the gold. TravelTests digs its
            // magic crystals with the same 36.
            Play.TouchTop(device, gold[0], gold[1], gold[2], 36);
            device.Do("wait 30");
            Assert.Equal(0, Play.BlockAt(device, gold[0], gold[1], gold[2]));
            Assert.Equal(1, world.itemPackage.GetItemCount(GOLD_ORE));
            // The world is fresh, so this one break is the only experience gained so far: exactly
            // 3.
            Assert.Equal(3, world.obleTro_Man.skillMgr_SM.experience);
            Assert.Equal(1, device.Get("GlobalData.achievementManager").GetBreakedBlockCount(GOLD));
            Assert.Equal(durability - 1, pickaxe.durability);

            // Bedrock is not dug, not even with the pickaxe.
            world.map.SetBlockType(gold[0], gold[1], gold[2], (dynamic)System.Enum.ToObject(device.GameType("BlockType"), BEDROCK));
            Play.TouchTop(device, gold[0], gold[1], gold[2], 40);
            Assert.Equal(BEDROCK, Play.BlockAt(device, gold[0], gold[1], gold[2]));

            // A starter pickaxe worn out stays in hand, and the finger held on offers to mend it.
            Play.PutInHand(device, PICKAXE, 1);
            Assert.False(device.Find("UIPurchaseComfirmation").gameObject.activeSelf);
            Play.TouchTop(device, dirt[0], dirt[1], dirt[2], 20);
            // One hold of 20 on dirt brings this pickaxe's durability to 0, yet it is still the
            // item in hand.
            Assert.Equal(0, device.Find("HandHolder").holdItemEntry.durability);
            Assert.True(device.Find("UIPurchaseComfirmation").gameObject.activeSelf);
        }
    }
    [Fact]
    public void TappingWithABlockInHandPlacesItByItsRules()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic world = Play.World(device);
            foreach (int item in new[] { STONE, SAND, CACTUS, TORCH, WOOD_DOOR, CHEST, BED_FEET, FENCE })
            {
                world.itemPackage.AddItem(item, 10);
            }
            // cell(forward, across) is the feet cell moved forward steps along ahead and across
            // steps to the side.
            System.Func<int, int, int[]> cell = (forward, across) => Play.Ahead(feet, ahead, forward, across);

            // A chest faces the player; a cactus stands on sand, not on the chest.
            int[] chest = cell(3, 0);
            Play.Place(device, CHEST, chest);
            Assert.Equal(CHEST, Play.BlockAt(device, chest[0], chest[1], chest[2]));
            // At three steps straight ahead, the chest must carry the facing meta for that axis
            // (for example 4 when ahead is +x).
            Assert.Equal(FacingMeta(chest, feet), Play.MetaAt(device, chest[0], chest[1], chest[2]));
            int cacti = world.itemPackage.GetItemCount(CACTUS);
            Play.PutInHand(device, CACTUS);
            // The cactus is refused on top of the chest and stays in the package.
            Play.TouchTop(device, chest[0], chest[1], chest[2]);
            Assert.Equal(0, Play.BlockAt(device, chest[0], chest[1] + 1, chest[2]));
            Assert.Equal(cacti, world.itemPackage.GetItemCount(CACTUS));
            int[] sand = cell(3, 1);
            Play.Place(device, SAND, sand);
            Play.Place(device, CACTUS, new[] { sand[0], sand[1] + 1, sand[2] });
            Assert.Equal(CACTUS, Play.BlockAt(device, sand[0], sand[1] + 1, sand[2]));

            // Fences side by side connect; a bed is two long, away from the player; a door two high.
            int[] fenceFar = cell(2, 1);
            int[] fenceNear = cell(1, 1);
            Play.Place(device, FENCE, fenceFar);
            Play.Place(device, FENCE, fenceNear);
            Assert.NotEqual(0, Play.MetaAt(device, fenceFar[0], fenceFar[1], fenceFar[2]));
            Assert.NotEqual(0, Play.MetaAt(device, fenceNear[0], fenceNear[1], fenceNear[2]));
            int[] bed = cell(2, -1);
            Play.Place(device, BED_FEET, bed);
            Assert.Equal(BED_FEET, Play.BlockAt(device, bed[0], bed[1], bed[2]));
            // The bed head lands one step further along ahead than the feet part.
            Assert.Equal(BED_HEAD, Play.BlockAt(device, bed[0] + ahead[0], bed[1], bed[2] + ahead[1]));
            int[] door = cell(2, 0);
            Play.Place(device, WOOD_DOOR, door);
            Assert.Equal(WOOD_DOOR, Play.BlockAt(device, door[0], door[1], door[2]));
            Assert.Equal(WOOD_DOOR_TOP, Play.BlockAt(device, door[0], door[1] + 1, door[2]));

            // A torch lights its cell fully.
            int[] torch = cell(1, -1);
            Play.Place(device, TORCH, torch);
            Assert.Equal(TORCH, Play.BlockAt(device, torch[0], torch[1], torch[2]));
            // 15 is asserted as the torch cell's light.
            Assert.Equal(15, (int)world.map.GetBlockLight(torch[0], torch[1], torch[2]));

            // A block placed leaves the package; none goes into the player's own cell.
            int[] stone = cell(1, 0);
            int stones = world.itemPackage.GetItemCount(STONE);
            Play.Place(device, STONE, stone);
            Assert.Equal(stones - 1, world.itemPackage.GetItemCount(STONE));
            // Touching the stone's near face would put a block in the feet cell. Both the cell and
            // the stone count must stay unchanged.
            Play.TouchFront(device, stone[0], stone[1], stone[2], ahead);
            Assert.Equal(0, Play.BlockAt(device, feet[0], feet[1], feet[2]));
            Assert.Equal(stones - 1, world.itemPackage.GetItemCount(STONE));
        }
    }

    [Fact]
    public void TappingWithAFreeHandUsesBlocksAndMountsATamedCreature()
    {
        int[] feet;
        int[] ahead;
        // The workstations' screens open in ItemTests.APlayerCraftsATableByHandAndAtItTheFurnaceOvenChestAndPortalBase.
        // Facing any way but -x, the open ground ahead holds the cell on the player's +x side too.
        Device device = Play.EnterOpenGround(out feet, out ahead);
        // When ahead is -x, the +x cell lies behind him and is not known to be open. Each such
        // world's device is disposed before the next one is entered.
        while (ahead[0] == -1)
        {
            device.Dispose();
            device = Play.EnterOpenGround(out feet, out ahead);
        }
        // Only the last device is disposed by the using block.
        using (device)
        {
            dynamic world = Play.World(device);
            foreach (int item in new[] { CHAIR, CHEST, WOOD_DOOR, FENCE_GATE })
            {
                world.itemPackage.AddItem(item, 10);
            }
            System.Func<int, int, int[]> cell = (forward, across) => Play.Ahead(feet, ahead, forward, across);

            // A door opens and closes; so does a fence gate; a chair turns round and back.
            int[] door = cell(2, 0);
            Play.Place(device, WOOD_DOOR, door);
            // Placing leaves the block in hand, so the free hand is taken again before any block
            // is used.
            device.Do("press UIPlayingItemButtonEvent#1");
            int closed = Play.MetaAt(device, door[0], door[1], door[2]);
            // Touching the door's upper half toggles both halves; afterwards they must hold the
            // same meta.
            Play.TouchBlock(device, door[0], door[1] + 1, door[2]);
            Assert.NotEqual(closed, Play.MetaAt(device, door[0], door[1], door[2]));
            Assert.Equal(Play.MetaAt(device, door[0], door[1], door[2]), Play.MetaAt(device, door[0], door[1] + 1, door[2]));
            Play.TouchBlock(device, door[0], door[1] + 1, door[2]);
            Assert.Equal(closed, Play.MetaAt(device, door[0], door[1], door[2]));
            // Each entry is {block, forward, across}.
            foreach (int[] placed in new[] { new[] { FENCE_GATE, 1, 1 }, new[] { CHAIR, 1, -1 } })
            {
                int[] at = cell(placed[1], placed[2]);
                Play.Place(device, placed[0], at);
                device.Do("press UIPlayingItemButtonEvent#1");
                Assert.Equal(placed[0], Play.BlockAt(device, at[0], at[1], at[2]));
                int before = Play.MetaAt(device, at[0], at[1], at[2]);
                // A creature that wanders in front takes a tap: the player taps again.
                for (int i = 0; i < 3 && Play.MetaAt(device, at[0], at[1], at[2]) == before; i++)
                {
                    Play.TouchBlock(device, at[0], at[1], at[2]);
                }
                Assert.NotEqual(before, Play.MetaAt(device, at[0], at[1], at[2]));
                for (int i = 0; i < 3 && Play.MetaAt(device, at[0], at[1], at[2]) != before; i++)
                {
                    Play.TouchBlock(device, at[0], at[1], at[2]);
                }
                Assert.Equal(before, Play.MetaAt(device, at[0], at[1], at[2]));
            }

            // A chest placed on the player's +x side, as he stands in the middle of his cell, faces him.
            int[] east = { feet[0] + 1, feet[1], feet[2] };
            Play.Place(device, CHEST, east);
            // Here dx = 1 and dz = 0, so the facing meta is 4.
            Assert.Equal(FacingMeta(east, feet), Play.MetaAt(device, east[0], east[1], east[2]));

            // An owned mount comes and is ridden from the mount button (no flying on it), and once left it is mounted
            // again with a tap.
            device.Get("GlobalData.mountUnlockArray")[0] = true;
            // Fed full, it comes each time it is called while it runs faster than the player walks.
            world.tamedEntityManager.entitiesCanBeTamed[0].summoningFavorability = 100f;
            dynamic player = world.obleTro_Man;
            device.Do("press UIPlayingDismountButtonEvent");
            Assert.True(player.isRiding);
            // A double tap of the fly button while riding leaves gravity on.
            device.Do("doubletap UIPlayingFlyButtonEvent");
            Assert.True(player.isGravity);
            // The sideways push right after dismounting moves him off the mount.
            device.Do("press UIPlayingDismountButtonEvent", "stick 1 0 4");
            Assert.False(player.isRiding);
            // It may walk on while the camera turns: the camera follows it, the player walks up to it and taps again.
            // Left on its back, he steps off; when it has run far, he calls it with the mount button, gets off and taps
            // it before it runs again.
            dynamic mount = TamedMount(device);
            for (int i = 0; i < 20 && !player.isRiding; i++)
            {
                float distance = (mount.pos - player.pos).magnitude;
                // Beyond 6 the mount is called back. The first press calls it and mounts him, the
                // second gets him off, and distance = 0 sends him straight to the tap.
                if (distance > 6f)
                {
                    device.Do("press UIPlayingDismountButtonEvent", "press UIPlayingDismountButtonEvent");
                    mount = TamedMount(device);
                    distance = 0f;
                }
                else if (player.pos.y - mount.pos.y > 1f)
                {
                    device.Do("stick 1 0 6");
                    continue;
                }
                // A free hand reaches 5 m from the eyes.
                dynamic box = mount.aabb;
                Play.AimAhead(device, mount, (box.minX + box.maxX) / 2f, (box.minY + box.maxY) / 2f, (box.minZ + box.maxZ) / 2f);
                // Beyond 4 he walks toward it for about six pushes per unit of distance: at a
                // distance of 5, that is "stick 0 1 30".
                device.Do(distance > 4f ? "stick 0 1 " + (int)(distance * 6f) : "touch 640 360");
            }
            Assert.True(player.isRiding, "mount " + mount.pos + " player " + player.pos);
        }
    }

    // The player's tamed mount in the scene.
    private static dynamic TamedMount(Device device)
    {
        // Indices are scanned from 0 and the scan stops at the first missing one. The first active
        // tamed creature wins, and null means none was found.
        for (int i = 0; device.Has("EntityLiving#" + i); i++)
        {
            dynamic creature = device.Find("EntityLiving#" + i);
            if (creature.isTamed && creature.gameObject.activeInHierarchy)
            {
                return creature;
            }
        }
        return null;
    }

    // The metadata of a block placed facing the player who stands in the middle of the feet cell: by the axis along
    // which the block is farther from him, 1 to 4 for -z, +z, -x, +x.
    private static int FacingMeta(int[] cell, int[] feet)
    {
        int dx = cell[0] - feet[0];
        int dz = cell[2] - feet[2];
        // On a tie the z axis wins: dx = 1 and dz = 1 give 2.
        if (System.Math.Abs(dx) > System.Math.Abs(dz))
        {
            return dx > 0 ? 4 : 3;
        }
        return dz > 0 ? 2 : 1;
    }
}
