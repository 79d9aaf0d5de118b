using System;
using System.Collections.Generic;
using System.Globalization;
using Xunit;

/// <summary>
/// Creatures, combat, skills and mounts, played through the start in a new Survival world. Worlds have a random
/// seed, so the fights go after whichever creature of the kind wanted is about.
/// </summary>
public class CreatureTests : GameTest
{
    /// <summary>
    /// Item ids as the package counts them; ItemTests uses the same numbers bare.
    /// </summary>
    private const int WOOD = 5;
    private const int WOOD_SWORD = 260;
    private const int RIPE_WHEAT = 282;

    // The durability of the tool in hand just before Hit's last tap.
    private static int durabilityBeforeLastTap;

    [Fact]
    public void AnAnimalAndAMonsterAreFought()
    {
        // The animal is one that does not bite back (not a wolf), so that the player lives to go after the monster.
        Func<dynamic, bool> isAnimal = e => e.livingType.ToString() == "Animal" && e.animalType.ToString() != "wolf";
        // Only these two shoot: the fight below waits for their magic among the projectiles, by
        // the name it picks for each.
        Func<dynamic, bool> isRanged = e => e.animalType.ToString() == "spider" || e.animalType.ToString() == "hag";
        InWorldWith(device =>
        {
            Play.PutInHand(device, WOOD_SWORD);
            dynamic player = Play.World(device).obleTro_Man;
            dynamic sword = device.Get("HandHolder._instance").holdItemEntry;

            // A creature waiting to be made counts against the limit of its own kind only.
            dynamic creator = device.Find("AnimalCreator");
            dynamic wolf = Enum.Parse(device.GameType("AnimalType"), "wolf");
            dynamic cow = Enum.Parse(device.GameType("AnimalType"), "cow");
            int wolves = creator.GetCurrentCount(wolf);
            int cows = creator.GetCurrentCount(cow);
            // The request is only queued here, yet the cow count must rise at once and the wolf
            // count must not.
            creator.AddCreateRequest(Activator.CreateInstance(device.GameType("AnimalCreateRequest"), cow, player.pos, device.Get("UnityEngine.Quaternion.identity"), 10f, 0));
            Assert.Equal(wolves, (int)creator.GetCurrentCount(wolf));
            Assert.Equal(cows + 1, (int)creator.GetCurrentCount(cow));

            // A blow with the sword takes the player's 1 and the sword's 4 from an animal, and wears the sword (a
            // creature that passed in between may have taken an earlier tap).
            dynamic animal = HitOne(device, isAnimal);
            // The 5 is the player's 1 and the sword's 4: a creature with a maxHealth of 10 is left
            // with 5.
            Assert.Equal(animal.maxHealth - 5f, (float)animal.GetHealth());
            // Hit records the durability before each of its taps, so this compares against the tap
            // that landed and not the sword's first durability.
            Assert.Equal(durabilityBeforeLastTap - 1, (int)sword.durability);

            // A spider or a hag, once hit, comes after the player: it shoots its magic and hurts the player. Its anger
            // lasts 20 s (EntityLiving.HATRED_TIME): one that has not come by then is hit again.
            dynamic monster = HitOne(device, isRanged);
            float playerHealth = player.GetHealth();
            string magic = monster.animalType.ToString() == "spider" ? "Poison" : "HagMagic";
            // At most 40 waits. The loop ends early only when the magic is out and the player's
            // health has dropped.
            for (int i = 0; i < 40 && !(Projectiles(device).Contains(magic) && player.GetHealth() < playerHealth); i++)
            {
                // Halfway through, the monster is hit again so that its anger starts over. Whether
                // that hit lands is not checked, and the waiting goes on.
                if (i == 20)
                {
                    Hit(device, monster);
                }
                device.Do("wait 30");
            }
            // One that the terrain keeps from coming within its range cannot shoot: the fight is played in another world.
            if (!Projectiles(device).Contains(magic))
            {
                // InWorldWith catches this and plays the job again in a new world, up to its
                // limit.
                throw new OutOfReach("The monster never came within its range.");
            }
            // The loop may also end by running out of waits, so the health is checked again here.
            Assert.True(player.GetHealth() < playerHealth);
        }, isAnimal, isRanged);
    }

    [Fact]
    public void AKilledCreatureDropsItsItem()
    {
        Func<dynamic, bool> dropping = e => e.dropoutItems.Count > 0 && e.livingType.ToString() == "Animal";
        InWorldWith(device =>
        {
            Play.PutInHand(device, WOOD_SWORD);
            dynamic world = Play.World(device);
            dynamic creature = HitOne(device, dropping);
            // Only the first kind of drop is counted.
            int drop = creature.dropoutItems[0].id;
            int count = world.itemPackage.GetItemCount(drop);
            // At most 20 blows. A blow that cannot be struck does not stop the loop.
            for (int i = 0; i < 20 && !creature.IsDead; i++)
            {
                Hit(device, creature);
            }
            // One that fled where the player cannot follow lives: the job is played in another world.
            if (!creature.IsDead)
            {
                throw new OutOfReach("The creature fled out of reach.");
            }

            // It drops its item where it died; the item goes into the package when the player comes to it.
            device.Do("wait 60");
            // The drops lie under FallObjectController. Only the active ones are walked to, from
            // the feet, within 1.2, so that the player picks them up.
            foreach (dynamic item in device.Find("FallObjectController").transform)
            {
                if (item.gameObject.activeSelf)
                {
                    if (!GoTo(device, () => new double[] { item.position.x, item.position.y, item.position.z }, true, 1.2))
                    {
                        throw new OutOfReach("The drop fell out of reach.");
                    }
                }
            }
            // The pickup is given a moment to reach the package before it is counted.
            device.Do("wait 10");
            Assert.Equal(count + 1, world.itemPackage.GetItemCount(drop));
        }, dropping);
    }

    [Fact]
    public void ALockedMountIsBoughtSummonedFedAndRidden()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic world = Play.World(device);
            dynamic player = world.obleTro_Man;
            // Entry 0 is the one the mount page's entry 0 and mountUnlockArray[0] refer to; the
            // riding checks below expect a horse.
            dynamic horse = world.tamedEntityManager.entitiesCanBeTamed[0];
            world.itemPackage.AddItem(RIPE_WHEAT, 3);
            int wheat = world.itemPackage.GetItemCount(RIPE_WHEAT);
            // 100 coins is too few for the 500-coin horse, so the refusal is seen first.
            device.Set("GlobalData.coins", 100);
            device.Do("press UIPackageButtonEvent", "tap UIPackageTabButtonEvent#5.ButtonClick", "tap UIMountPageButtonEvent#0.ButtonClick");
            Assert.True(device.Find("NewUITabMount").ojLocked.activeSelf);

            // The horse costs 500 coins: with 100 the purchase is refused and the coin store opens instead.
            device.Do("press Buy");
            Assert.Equal("Buy this mount?", device.Find("UIPurchaseComfirmation").txtDescription.text);
            Assert.Equal("500", device.Find("UIPurchaseComfirmation").txtPriceBuy.text);
            device.Do("tap UIPurchaseComfirmation.OnComfirmBuy");
            Assert.True(device.Find("UIInAppPurchase").gameObject.activeSelf);
            Assert.False(device.Get("GlobalData.mountUnlockArray")[0]);
            // A refused purchase takes nothing: the coins stay at 100.
            Assert.Equal(100, device.Get("GlobalData.coins"));
            device.Do("tap UIInAppPurchase.Hide");

            // 600 less the price of 500 leaves the 100 checked below.
            device.Set("GlobalData.coins", 600);
            device.Do("press Buy");
            device.Do("tap UIPurchaseComfirmation.OnComfirmBuy");
            Assert.True(device.Get("GlobalData.mountUnlockArray")[0]);
            Assert.Equal(100, device.Get("GlobalData.coins"));
            Assert.False(device.Find("NewUITabMount").ojLocked.activeSelf);
            Assert.True(device.Find("NewUIPlaying").money.activeSelf);
            Assert.Equal("100", device.Find("NewUIPlaying").txtCoin.text);

            // Fed a ripe wheat from the package, its favour grows by the wheat's favour increase.
            Assert.Equal(50f, (float)horse.summoningFavorability);
            device.Do("press Feed");
            Assert.True(device.Find("NewUITabMount").ojDialogFeed.activeSelf);
            device.Do("press UIMountFeedSelectEvent#0");
            // The favour goes from 50 to 60, so one ripe wheat is worth 10.
            Assert.Equal(60f, (float)horse.summoningFavorability);
            Assert.Equal(wheat - 1, world.itemPackage.GetItemCount(RIPE_WHEAT));

            // Summoned, it comes at the cost of some favour and the player rides it, faster than walking.
            device.Do("tap NewUIPackage.HideUIPackage", "press UIPlayingDismountButtonEvent");
            Assert.True(player.isRiding);
            Assert.Equal("horse", player.ridingEntity.animalType.ToString());
            Assert.True(player.ridingEntity.isTamed);
            // Summoning took 10 of the 60 favour back.
            Assert.Equal(50f, (float)horse.summoningFavorability);
            Assert.True(player.ridingEntity.moveSpeed > player.moveSpeed);
            dynamic start = player.pos;
            // Pushes the stick straight forward, for 20.
            device.Do("stick 0 1 20");
            Assert.True(Distance(player.pos, start) > 1f, "from " + start + " to " + player.pos);
            // The rider is placed exactly at the mount's position.
            Assert.Equal(0f, Distance(player.ridingEntity.pos, player.pos));

            device.Do("press UIPlayingDismountButtonEvent");
            Assert.False(player.isRiding);
        }
    }

    [Fact]
    public void ASkillIsLearnedAndUsed()
    {
        using (Device device = new Device())
        {
            Play.EnterNewWorld(device, true);
            dynamic world = Play.World(device);
            dynamic player = world.obleTro_Man;

            // Unlearned, a second jump in the air does nothing and the magic button shoots nothing.
            Assert.True(JumpTwice(device) < 2f);
            device.Do("press UIPlayingMagicButtonEvent");
            Assert.Equal("", Projectiles(device));

            // Two quests claimed give 30 experience: level 4, three skill points.
            world.itemPackage.AddItem(WOOD, 4);
            world.itemPackage.AddItem(RIPE_WHEAT, 4);
            device.Do("tap GameSceneController.BtPause", "tap UIQuestCheckButtonEvent#0.ButtonClick", "tap UIQuestCheckButtonEvent#1.ButtonClick", "tap GameSceneController.OnResume");
            Assert.Equal(4, player.skillMgr_SM.Level);

            // Opened the first time, the skill tab shows each skill's level, without an error.
            device.Do("press UIPackageButtonEvent", "tap UIPackageTabButtonEvent#6.ButtonClick");
            dynamic tab = device.Find("NewUITabSkill");
            // Level 4 gives three points, and none are spent yet.
            Assert.Equal("3", tab.txtSkillPoint.text);
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal("0", device.Find("UISkillEntry#" + i).skillLevel.text);
            }
            // The first opening is where an error would be printed, so the output is searched
            // right after it.
            Assert.DoesNotContain("Exception", device.Output);
            device.Do("tap UISkillButtonEvent#0.ButtonClick");
            // The bracketed values are colour tags of the label: level 0 does 0 damage, and each
            // level adds 4.
            Assert.Equal("[00ffb4]Damage: 0[f4e200]+4", tab.txtDescription.text);
            device.Do("press Learn");
            device.Do("tap UISkillButtonEvent#3.ButtonClick");
            // Skills #0 and #3 each take one point: 3 → 1.
            device.Do("press Learn");
            Assert.Equal("1", device.Find("UISkillEntry#0").skillLevel.text);
            Assert.Equal("1", device.Find("UISkillEntry#3").skillLevel.text);
            Assert.Equal("1", tab.txtSkillPoint.text);
            // The double jump has its one level: another point does not learn it again.
            device.Do("press Learn");
            Assert.Equal("1", tab.txtSkillPoint.text);
            device.Do("tap NewUIPackage.HideUIPackage");

            // Entered again, the world keeps what was learned and the points spent.
            device.Do("tap GameSceneController.BackToTitle", "wait 5");
            Play.EnterNewestWorld(device);
            device.Do("press UIPackageButtonEvent", "tap UIPackageTabButtonEvent#6.ButtonClick");
            Assert.Equal("1", device.Find("UISkillEntry#0").skillLevel.text);
            Assert.Equal("1", device.Find("UISkillEntry#3").skillLevel.text);
            Assert.Equal("1", device.Find("NewUITabSkill").txtSkillPoint.text);
            device.Do("tap NewUIPackage.HideUIPackage");

            Assert.True(JumpTwice(device) > 2f);
            device.Do("press UIPlayingMagicButtonEvent");
            // Projectiles ends each name with a space.
            Assert.Equal("Fireball ", Projectiles(device));
        }
    }

    // A new Peaceful Survival world in which a creature of each kind has come about. Its hags and spiders are as many
    // as at any difficulty (AnimalCreator.ModelInit), without the skeletons, pumpkins and unicorns that would kill the
    // player on his way to one. Worlds are random: when none comes for a while, or a hag comes first and kills the
    // player, another world is made.
    private static Device WorldWith(params Func<dynamic, bool>[] kinds)
    {
        // The loop ends only by returning a world or by the assert failing: after the sixth world
        // (world 5) it fails.
        for (int world = 0; ; world++)
        {
            Device device = new Device();
            device.Do("tap MenuSelect.ToCreateNewWorldPn", "tap S_ProduceWorld.SelectSurvivalModel", "tap S_ProduceWorld.SetSpeace",
                "tap S_ProduceWorld.CreateNewWorld", "wait loaded");
            // Up to 20 waits of 60 per world. A dead player ends the waiting early.
            for (int i = 0; i < 20 && Play.World(device).obleTro_Man.GetHealth() > 0; i++)
            {
                if (Array.TrueForAll(kinds, kind => Nearest(device, kind) != null))
                {
                    return device;
                }
                device.Do("wait 60");
            }
            // Each world is disposed before the next is made, so that the console goes back and
            // the old run can be unloaded.
            device.Dispose();
            Assert.True(world < 5, "No such creature came about in six worlds.");
        }
    }

    // Plays the job in a new world where creatures of the kinds are about. Where the world's terrain keeps the player
    // and a creature apart, or a monster kills him on the way, the job is played again in another world (at most four
    // times).
    private static void InWorldWith(Action<Device> job, params Func<dynamic, bool>[] kinds)
    {
        for (int world = 0; ; world++)
        {
            // A failed WorldWith is an assert failure, not OutOfReach, so it is never retried
            // here.
            using (Device device = WorldWith(kinds))
            {
                try
                {
                    job(device);
                    return;
                }
                catch (OutOfReach) when (world < 4)
                {
                }
            }
        }
    }

    private class OutOfReach : Exception
    {
        public OutOfReach(string message) : base(message)
        {
        }
    }

    // The nearest creature about that is alive, wild and of the kind asked for, if any. One in a cave, under a tree or
    // beyond the loaded map cannot be walked up to, and one far off is soon let go (AnimalCreator.distanceXZToRecycle):
    // those are left out.
    private static dynamic Nearest(Device device, Func<dynamic, bool> kind)
    {
        dynamic player = Play.World(device).obleTro_Man;
        dynamic nearest = null;
        foreach (dynamic creatures in device.Find("AnimalCreator").usingEntityTable)
        {
            foreach (dynamic creature in creatures)
            {
                // The distance is measured across the ground only. UnderTheSky, which reads up to
                // 128 blocks, comes last so that it runs only for creatures that pass the cheaper
                // checks.
                if (!creature.IsDead && !creature.isTamed && kind(creature) && Across(creature.pos, player.pos) < 96 &&
                    (nearest == null || Across(creature.pos, player.pos) < Across(nearest.pos, player.pos)) && UnderTheSky(device, creature))
                {
                    nearest = creature;
                }
            }
        }
        return nearest;
    }

    private static bool UnderTheSky(Device device, dynamic creature)
    {
        dynamic world = Play.World(device);
        // centerAxis turns a world position into map coordinates.
        int x = (int)Math.Floor((float)creature.pos.x) + (int)world.centerAxis.x;
        int z = (int)Math.Floor((float)creature.pos.z) + (int)world.centerAxis.z;
        // Every cell from just above the head up to 128 must be loaded and hold block 0. A block,
        // or an unloaded cell, means the creature is not under the sky.
        for (int y = (int)Math.Floor((float)creature.pos.y + (float)creature.Height) + 1; y < 128; y++)
        {
            if (!world.map.IsBlockExist(x, y, z) || Play.BlockAt(device, x, y, z) != 0)
            {
                return false;
            }
        }
        return true;
    }

    // Goes up to the nearest creature of the kind and hits it; one that cannot be reached is left for the next
    // nearest, and while there is none about the player waits for one, and tries again those that have moved on. The
    // creature hit.
    private static dynamic HitOne(Device device, Func<dynamic, bool> kind)
    {
        List<object> tried = new List<object>();
        // At most 30 rounds, and at most 6 creatures given up on in all.
        for (int i = 0, missed = 0; i < 30 && missed < 6; i++)
        {
            dynamic creature = Nearest(device, e => kind(e) && !tried.Contains(e));
            if (creature == null)
            {
                // With no untried creature left, the tried ones are forgotten after a wait, since
                // they may have come within reach.
                tried.Clear();
                device.Do("wait 60");
            }
            else if (Hit(device, creature))
            {
                return creature;
            }
            else
            {
                tried.Add(creature);
                missed++;
            }
        }
        throw new OutOfReach("No creature could be hit.");
    }

    // Goes up to the creature, looks at it and taps it, until a blow of the hand lands; a tap that misses (something
    // in between) is tried again from nearer. False if it cannot be reached.
    private static bool Hit(Device device, dynamic creature)
    {
        float health = creature.GetHealth();
        // Reaches of 3.5, 2.9, 2.3, 1.7 and 1.1: at most five taps, ending as soon as one changes
        // the health.
        for (double reach = 3.5; reach > 1 && creature.GetHealth() == health; reach -= 0.6)
        {
            if (!GoTo(device, () => Middle(creature), false, reach))
            {
                return false;
            }
            double[] middle = Middle(creature);
            Play.AimAhead(device, creature, (float)middle[0], (float)middle[1], (float)middle[2]);
            // This is overwritten before each tap, so it holds the value from before the last one.
            durabilityBeforeLastTap = device.Get("HandHolder._instance").holdItemEntry.durability;
            device.Do("touch 640 360");
        }
        // The player lands after the blows, so the next walk starts on the ground.
        Fly(device, false);
        return creature.GetHealth() != health;
    }

    // Walks toward a point until it is within reach of the player's eyes (or feet), and off a ledge toward one below;
    // where the way is blocked, or the point is high above, the player flies up, and lands again once past.
    private static bool GoTo(Device device, Func<double[]> point, bool fromFeet, double reach)
    {
        dynamic player = Play.World(device).obleTro_Man;
        double lastAcross = double.MaxValue;
        for (int i = 0; i < 80; i++)
        {
            dynamic from = fromFeet ? player.pos : device.Get("UnityEngine.Camera.mainCamera").transform.position;
            double[] to = point();
            double x = to[0] - from.x, y = to[1] - from.y, z = to[2] - from.z;
            double across = Math.Sqrt(x * x + z * z);
            // Blocked means still more than 1 away across the ground and less than 0.2 nearer than
            // the last step: from 5.0 to 4.9 counts as blocked.
            bool blocked = across > 1 && across > lastAcross - 0.2;
            lastAcross = across;
            // Reach is measured in three dimensions from the eyes or the feet.
            if (Math.Sqrt(across * across + y * y) < reach)
            {
                return true;
            }
            // The player flies when blocked, or when nearly under a point more than 1 above.
            // Otherwise he lands.
            Fly(device, blocked || (across < reach && y > 1));
            if (!player.isGravity)
            {
                // While flying, holding jump raises the player.
                device.Do("press UIPlayingJumpButtonEvent 15");
            }
            // The player walks while farther across than half the reach, or toward a point more
            // than 1 below that is not straight under, to step off the ledge.
            if (across > reach / 2 || (across > 0.1 && y < -1))
            {
                // The camera's yaw in radians turns the world direction into stick axes. Dividing
                // by across makes it a unit push.
                double yaw = device.Get("UnityEngine.Camera.mainCamera").transform.eulerAngles.y * Math.PI / 180;
                // The invariant culture keeps the decimal point a '.' for the start's parser. The
                // push lasts across × 6 + 1, capped at 20: 2 blocks give 13.
                device.Do(string.Format(CultureInfo.InvariantCulture, "stick {0:0.00} {1:0.00} {2}", (x * Math.Cos(yaw) - z * Math.Sin(yaw)) / across,
                    (x * Math.Sin(yaw) + z * Math.Cos(yaw)) / across, Math.Min(20, (int)(across * 6) + 1)));
            }
        }
        return false;
    }

    // Starts or stops flying with a double tap on the fly button; stopped, the player falls to the ground.
    private static void Fly(Device device, bool flying)
    {
        // Double-tapping toggles flying, so it is tapped only when the state differs. Stopping
        // waits 30 for the fall.
        if (Play.World(device).obleTro_Man.isGravity == flying)
        {
            device.Do("doubletap UIPlayingFlyButtonEvent", flying ? "wait 1" : "wait 30");
        }
    }

    // Where the hand aims at a creature: high on its body, over the plants it stands in.
    private static double[] Middle(dynamic creature)
    {
        // Three quarters of the creature's height up.
        return new double[] { creature.pos.x, creature.pos.y + creature.Height * 0.75, creature.pos.z };
    }

    private static float Across(dynamic a, dynamic b)
    {
        return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.z - b.z) * (a.z - b.z));
    }

    // Jumps from the ground and taps jump again in the air; how high the feet got.
    private static float JumpTwice(Device device)
    {
        dynamic player = Play.World(device).obleTro_Man;
        // The wait lets the player settle on the ground before the start height is read.
        device.Do("wait 30");
        float ground = player.pos.y;
        float top = ground;
        // The second press comes while the player is already in the air from the first.
        device.Do("press UIPlayingJumpButtonEvent", "press UIPlayingJumpButtonEvent");
        // The highest point over 30 short waits.
        for (int i = 0; i < 30; i++)
        {
            device.Do("wait 1");
            top = Math.Max(top, (float)player.pos.y);
        }
        return top - ground;
    }

    // The projectiles shot so far, by kind (they are kept for the next shots).
    private static string Projectiles(Device device)
    {
        string names = "";
        foreach (dynamic projectile in device.Find("ProjectileFactory").transform)
        {
            // Each name is followed by a space. With none, the result is "".
            names += projectile.name + " ";
        }
        return names;
    }

    private static float Distance(dynamic a, dynamic b)
    {
        // The game's vectors are subtracted and their length taken.
        return (float)(a - b).magnitude;
    }
}
