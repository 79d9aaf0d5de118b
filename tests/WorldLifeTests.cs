using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

/// <summary>
/// The world's life, each job played through the start: streaming, saving and loading, generation, block ticks, day
/// and night, and the tutorial.
/// </summary>
public class WorldLifeTests : GameTest
{
    private const int WHEAT = 12;
    private const int WATER_FLOW = 14;
    private const int WATER_STILL = 15;
    private const int GLASS = 16;
    private const int FARMLAND = 22;
    private const int WOOD = 5;
    private const int WOOD_PLANK = 33;
    private const int OVEN = 241;
    private const int CHEST = 242;
    private const int BED = 244;
    private const int PORTAL_BASE = 250;
    private const int CRAFTING_TABLE = 252;
    private const int WOOD_SWORD = 260;
    private const int RIPE_WHEAT = 282;
    private const int AMETHYST = 287;
    private const int BREAD = 306;

    [Fact]
    public void FlyingFarMovesTheMapAndFlyingBackFindsAnEdit()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic world = Play.World(device);
            dynamic map = world.map;
            dynamic provider = device.Find("ChunkProvider");
            world.itemPackage.AddItem(GLASS, 1);
            int[] glass = Play.Ahead(feet, ahead, 2);
            Play.Place(device, GLASS, glass);
            // A block's chunk is its x and z shifted right by 4 (16 blocks a chunk): x 37 lies in
            // chunk 2. Nothing there is saved until the chunk is let go.
            Assert.False(provider.IsChunkSaved(glass[0] >> 4, glass[2] >> 4));

            // The chunks left behind are saved and let go; those ahead are made and meshed.
            FlyAway(device);
            Assert.False(map.IsChunkExist(glass[0] >> 4, glass[2] >> 4));
            Assert.True(provider.IsChunkSaved(glass[0] >> 4, glass[2] >> 4));
            // Read with others, a chunk that was never saved is passed over and the others (in another region) are read.
            Type chunkType = device.GameType("Chunk");
            dynamic chunks = Activator.CreateInstance(typeof(List<>).MakeGenericType(chunkType));
            // Sixty-four chunks (1024 blocks) off in x from the saved one. This is the chunk that
            // was never saved, so it is passed over.
            chunks.Add((dynamic)Activator.CreateInstance(chunkType, (glass[0] >> 4) + 64, glass[2] >> 4));
            dynamic saved = Activator.CreateInstance(chunkType, glass[0] >> 4, glass[2] >> 4);
            chunks.Add(saved);
            provider.LoadChunks(chunks);
            // Within a chunk, x and z are taken with & 15: x 37 is local 5. The height is used as
            // it stands.
            Assert.Equal(GLASS, (int)saved.GetBlockType(glass[0] & 15, glass[1], glass[2] & 15));
            // Four chunks on from the player's chunk, in the direction he flew, must already be
            // meshed.
            dynamic front = map.GetChunk(world.playerInChunkX + 4 * ahead[0], world.playerInChunkZ + 4 * ahead[1]);
            Assert.True(front.chunkGameObject.hasConvertToUnityMesh);

            // Flies back toward the start and waits until the map there is loaded.
            device.Do("stick 0 -1 1000", "wait loaded");
        }
    }

    [Fact]
    public void GoingToTheTitleOrTheBackgroundSavesTheWorldWhole()
    {
        int[] feet;
        int[] ahead;
        float[] place;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic world = Play.World(device);
            world.itemPackage.AddItem(GLASS, 3);
            world.itemPackage.AddItem(CHEST, 1);
            world.itemPackage.AddItem(PORTAL_BASE, 1);
            world.itemPackage.AddItem(AMETHYST, 2);
            int[] chest = Play.Ahead(feet, ahead, 2);
            // One block to the side of the chest: (ahead[1], -ahead[0]) is the direction turned a
            // quarter, so ahead (1, 0) gives an offset of (0, -1).
            int[] portal = { chest[0] + ahead[1], chest[1], chest[2] - ahead[0] };
            // (What a chest keeps across a reload is the item tests' own.)
            Play.Place(device, CHEST, chest);
            Play.Use(device, PORTAL_BASE, portal);
            device.Do("tap UIPortal.ChangePortalState", "tap GameSceneController.HidePortalInterface");
            Play.PutInHand(device, GLASS);
            device.Do("stick 1 0 10");
            // Creatures come about with time where there are none yet. (A monster that came by day flees the sun and
            // is gone at the map's edge: those taken are the ones there when the game is paused.)
            for (int i = 0; i < 30 && Creatures(device).Count == 0; i++)
            {
                device.Do("wait 60");
            }

            place = PlayerPlace(device);
            int time = world.timeTicks;
            int[] hotbar = Hotbar(device);
            int glassCount = world.itemPackage.GetItemCount(GLASS);
            device.Do("tap GameSceneController.BtPause");
            List<float[]> creatures = Creatures(device);
            device.Do("tap GameSceneController.BackToTitle");
            Assert.Equal("MainMenu", device.Get("Host.scene"));
            Play.EnterNewestWorld(device);

            world = Play.World(device);
            Assert.Equal(CHEST, Play.BlockAt(device, chest[0], chest[1], chest[2]));
            Assert.Equal(PORTAL_BASE, Play.BlockAt(device, portal[0], portal[1], portal[2]));
            Assert.Equal(glassCount, world.itemPackage.GetItemCount(GLASS));
            Assert.Equal(hotbar, Hotbar(device));
            AssertStandsAt(device, place);
            // The reload may let up to two ticks pass, never fewer than none.
            Assert.InRange((int)world.timeTicks, time, time + 2);
            dynamic portals = world.portalController.GetPortalList((dynamic)Enum.ToObject(device.GameType("PortalType"), 0));
            Assert.Equal(1, portals.Count);
            Assert.True(portals[0].isActive);
            Assert.Equal(portal, new int[] { portals[0].key.x, portals[0].key.y, portals[0].key.z });
            // As the map's chunks are read again (a few frames), each creature comes back where it was.
            Assert.NotEmpty(creatures);
            // At most 90 one-frame waits. Each creature found back is struck off, so what is left
            // has not come back yet.
            for (int i = 0; i < 90 && creatures.Count > 0; i++)
            {
                List<float[]> back = Creatures(device);
                // Same kind exactly, and x and z each within one block.
                creatures.RemoveAll(c => back.Exists(b => b[0] == c[0] && Math.Abs(b[1] - c[1]) < 1f && Math.Abs(b[2] - c[2]) < 1f));
                device.Do("wait 1");
            }
            Assert.Empty(creatures);

            // The app goes to the background after a walk and is never brought back.
            device.Do("stick -1 0 10");
            place = PlayerPlace(device);
            // The app is never brought back from here: the next device starts it anew, so only the
            // save made on going to the background can hold the walk.
            device.Do("background");
        }
        using (Device device = new Device())
        {
            Play.EnterNewestWorld(device);
            AssertStandsAt(device, place);
        }
    }

    [Fact]
    public void AWorldKeepsItsTerrainFromItsSeedAndTheGeneratorsFeaturesAppear()
    {
        List<byte[]> terrain;
        using (Device device = new Device())
        {
            Play.EnterNewWorld(device, true);
            terrain = Terrain(device);
            // The app is closed before anything of the world was saved.
        }
        // No save folder was written for the world, so the terrain below comes from the seed
        // alone.
        Assert.False(Directory.Exists(Path.Combine(dataDir, "MyData", "1")));
        using (Device device = new Device())
        {
            device.Do("tap MenuSelect.Show", "tap UISelectWorldEntry#0.ButtonClick", "wait loaded");
            Assert.Equal(terrain, Terrain(device));

            // Across the map: ores (coal, iron, gold), trees and caves under the ground.
            int[] counts = new int[256];
            int caveAir = 0;
            foreach (dynamic chunk in Play.World(device).map.GetAllChunks())
            {
                byte[] blocks = (byte[])chunk.blockIds;
                int[] heights = (int[])chunk.heightMap;
                for (int i = 0; i < blocks.Length; i++)
                {
                    counts[blocks[i]]++;
                    // A chunk's index packs z in bits 0 to 3, y in bits 4 to 10 (0 to 127) and x
                    // above them. Take i = 2100: x = 1, y = 3, z = 4, and its column height is
                    // heights[20].
                    int y = (i >> 4) & 127;
                    // Cave air is air below y 40 that still lies under the column's surface.
                    if (blocks[i] == 0 && y < 40 && y < heights[(i >> 11) * 16 + (i & 15)])
                    {
                        caveAir++;
                    }
                }
            }
            Assert.All(new int[] { 29, 30, 31 }, ore => Assert.True(counts[ore] > 0));
            Assert.True(counts[WOOD] > 0);
            Assert.True(caveAir > 0);
        }
    }

    [Fact]
    public void ACropRipensWhileItsChunkIsAwayButNotByAReloadAndWaterTicks()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic world = Play.World(device);
            world.itemPackage.AddItem(FARMLAND, 1);
            world.itemPackage.AddItem(WHEAT, 1);
            int[] farmland = Play.Ahead(feet, ahead, 2);
            Play.Place(device, FARMLAND, farmland);
            Play.PutInHand(device, WHEAT);
            Play.TouchTop(device, farmland[0], farmland[1], farmland[2]);
            Assert.Equal(WHEAT, Play.BlockAt(device, farmland[0], farmland[1] + 1, farmland[2]));
            // Planted young (a tick may already have grown it a stage).
            int planted = Play.MetaAt(device, farmland[0], farmland[1] + 1, farmland[2]);
            // 0 or 1: one tick may have come before the read.
            Assert.InRange(planted, 0, 1);

            // Going to the title and back at once passes no time: the crop is not ripened by the reload.
            device.Do("tap GameSceneController.BtPause", "tap GameSceneController.BackToTitle");
            Play.EnterNewestWorld(device);
            // The reload may add at most the one stage a tick can give, not the catch-up of time
            // away.
            Assert.InRange(Play.MetaAt(device, farmland[0], farmland[1] + 1, farmland[2]), planted, planted + 1);

            // Away while more than four growth stages of ticks (40 each) pass: the chunk catches up when it is back.
            FlyAway(device);
            Assert.False(Play.World(device).map.IsChunkExist(farmland[0] >> 4, farmland[2] >> 4));
            // Ticks pass while the chunk is away. They are far more than the 160 that four stages
            // of 40 take.
            device.Do("wait 5400", "stick 0 -1 1000", "wait loaded");
            Assert.Equal(4, Play.MetaAt(device, farmland[0], farmland[1] + 1, farmland[2]));

            // Wet farmland with water beside it stays wet when it ticks. A water source lets its water fall and, once
            // that water is below it, does not spread to the sides.
            world = Play.World(device);
            dynamic map = world.map;
            dynamic blocks = device.Get("Block.blocks");
            dynamic waterStill = Enum.ToObject(device.GameType("BlockType"), WATER_STILL);
            int[] water = Play.Ahead(feet, ahead, 3);
            map.SetBlockType(water[0], water[1], water[2], waterStill);
            // Metadata 1 makes the farmland wet, and the check after its tick asks that it is
            // still 1.
            map.SetBlockMetaData(farmland[0], farmland[1], farmland[2], 1);
            // UpdateTick takes the chunk and chunk-local x and z, with y as in the world.
            blocks[FARMLAND].UpdateTick(world, map.GetChunk(farmland[0] >> 4, farmland[2] >> 4), farmland[0] & 15, farmland[1], farmland[2] & 15);
            Assert.Equal(1, Play.MetaAt(device, farmland[0], farmland[1], farmland[2]));
            int[] source = { water[0], water[1] + 5, water[2] };
            map.SetBlockType(source[0], source[1], source[2], waterStill);
            map.SetBlockMetaData(source[0], source[1], source[2], 7);
            // The first tick lets the water fall. The second is where it would spread to the sides
            // if it did.
            for (int tick = 0; tick < 2; tick++)
            {
                blocks[WATER_STILL].UpdateTick(world, map.GetChunk(source[0] >> 4, source[2] >> 4), source[0] & 15, source[1], source[2] & 15);
            }
            Assert.Equal(WATER_FLOW, Play.BlockAt(device, source[0], source[1] - 1, source[2]));
            // The blocks ahead of the source and to its side must still be air.
            Assert.Equal(0, Play.BlockAt(device, source[0] + ahead[0], source[1], source[2] + ahead[1]));
            Assert.Equal(0, Play.BlockAt(device, source[0] + ahead[1], source[1], source[2] - ahead[0]));
        }
    }

    [Fact]
    public void TheDayTurnsToNightAndABedSkipsOnlyTheNight()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic world = Play.World(device);
            dynamic dayNight = device.Find("DayNightCycleController");
            world.itemPackage.AddItem(BED, 1);
            int[] bed = Play.Ahead(feet, ahead, 1);
            Play.Place(device, BED, bed);
            Assert.Equal(BED, Play.BlockAt(device, bed[0], bed[1], bed[2]));
            device.Do("press UIPlayingItemButtonEvent#1");

            // By day the bed is refused: the time goes on.
            int time = world.timeTicks;
            Assert.False(dayNight.IsSkyDark());
            object dayFog = device.Get("UnityEngine.RenderSettings.fogColor");
            Play.TouchBlock(device, bed[0], bed[1], bed[2]);
            Assert.InRange((int)world.timeTicks, time, time + 1);

            // Ticks pass, one a second, until the sky darkens and the night falls. The player waits high in the air, out
            // of the way of the monsters that come out at night (AnimalBehavior_MoveToTarget), and lands again by the bed.
            device.Do("doubletap UIPlayingFlyButtonEvent", "press UIPlayingJumpButtonEvent 400");
            // Up to 60 waits of 300 each. The assert after fails if night has not come by then.
            for (int i = 0; i < 60 && !dayNight.IsAtNight(); i++)
            {
                device.Do("wait 300");
            }
            Assert.True(dayNight.IsAtNight());
            Assert.NotEqual(dayFog, device.Get("UnityEngine.RenderSettings.fogColor"));
            device.Do("doubletap UIPlayingFlyButtonEvent", "wait 120");

            // At night the bed skips to the next morning. A creature that comes in front takes a tap: the player taps
            // again.
            int night = world.timeTicks;
            // Up to three taps, for a creature that may be in the way.
            for (int i = 0; i < 3 && dayNight.IsSkyDark(); i++)
            {
                Play.TouchBlock(device, bed[0], bed[1], bed[2]);
            }
            Assert.False(dayNight.IsSkyDark());
            // Night rounded down to a multiple of 900, then 900 and 253 more. A night at 1500
            // gives a morning of 1500 - 600 + 900 + 253 = 2053.
            int morning = night - night % 900 + 900 + 253;
            Assert.InRange((int)world.timeTicks, morning, morning + 1);
        }
    }

    [Fact]
    public void TheTutorialIsLearntByDoingEachStepAndEndsInTheNewestWorld()
    {
        using (Device device = new Device())
        {
            // This first device creates a world and is closed. It is the world the tutorial leads
            // into at its end.
            device.Do("tap MenuSelect.ToCreateNewWorldPn", "tap S_ProduceWorld.CreateNewWorld");
        }
        using (Device device = new Device())
        {
            device.Do("tap S_MenuCrouseSelect.Show", "tap UISelectTutorialEntry#0.OnClick", "wait loaded", "wait 200");
            dynamic world = Play.World(device);
            Assert.True(world.isTutorial);
            Assert.Equal("Here is some wood. Open your package, tap Craft and make wood planks from it.", Message(device));

            // By hand, from the package: planks, then a crafting table, which is placed on the ground.
            int[] feet = Play.Feet(device);
            device.Do("press UIPackageButtonEvent", "tap NewUIPackage.ShowCraftingByHand");
            TapCraft(device, WOOD_PLANK);
            // Planks are crafted twice before the table, which takes four, is asked for.
            device.Do("tap NewUIPackage.HandleCraftEvent", "tap NewUIPackage.HandleCraftEvent");
            Assert.Equal("Now craft a crafting table from four wood planks.", Message(device));
            TapCraft(device, CRAFTING_TABLE);
            device.Do("tap NewUIPackage.HandleCraftEvent", "tap NewUIPackage.HideUIPackage");
            Play.PutInHand(device, CRAFTING_TABLE);
            // Placed on top of the ground block one below the feet, so the table stands at feet
            // height, where it is tapped next.
            Play.TouchTop(device, feet[0] - 1, feet[1] - 1, feet[2] + 3);
            Assert.Equal("Here is a stick. Tap the crafting table and make a wood sword.", Message(device));
            Play.TouchBlock(device, feet[0] - 1, feet[1], feet[2] + 3);
            TapCraft(device, WOOD_SWORD);
            device.Do("tap NewUIPackage.HandleCraftEvent", "tap NewUIPackage.HideUIPackage");
            Assert.Equal(1, world.itemPackage.GetItemCount(WOOD_SWORD));

            // Grass grows around the player: the lesson's own finger, held for 3 s where the camera turns to, digs it.
            Assert.Equal("Hold your finger on the grass to dig it.", Message(device));
            // The lesson digs by itself here, and the table must survive it.
            device.Do("wait 100");
            Assert.Equal(CRAFTING_TABLE, Play.BlockAt(device, feet[0] - 1, feet[1], feet[2] + 3));

            // Wheat planted on the farmland beside the player ripens and is harvested.
            Assert.Equal("You found wheat seeds. Plant them on the farmland.", Message(device));
            Play.PutInHand(device, WHEAT);
            Play.TouchTop(device, feet[0] + 4, feet[1] - 1, feet[2]);
            Assert.Equal("Your wheat grows ripe. Dig it to harvest it.", Message(device));
            device.Do("wait 10");
            // Aims at the middle of the wheat block, a little above its foot.
            Play.Aim(device, feet[0] + 4.5f, feet[1] + 0.4f, feet[2] + 0.5f);
            device.Do("touch 640 360 30");
            Assert.Equal(4, world.itemPackage.GetItemCount(RIPE_WHEAT));

            // An oven is placed, fed with wood, and bakes the bread.
            Assert.Equal("Four ripe wheat bake a bread. Place this oven.", Message(device));
            Play.PutInHand(device, OVEN);
            Play.TouchTop(device, feet[0] + 3, feet[1] - 1, feet[2] - 1);
            // Touching the oven just placed opens it.
            Play.TouchTop(device, feet[0] + 3, feet[1], feet[2] - 1);
            device.Do("tap NewUIConverter.HandleFuelEvent");
            dynamic converter = device.Find("NewUIConverter");
            // The fuel entries run in the order of fuelIdList, so the index of wood there picks
            // its entry.
            Play.Press(device, converter.uiFuelEntrys[converter.fuelIdList.IndexOf(WOOD)].imgBt);
            device.Do("tap NewUIConverter.HideDialogFuel");
            Assert.Equal("Choose the bread.", Message(device));
            foreach (dynamic entry in converter.uiItemCraftEntrys)
            {
                if (entry.imgIcon.spriteName == device.Find("UIItemIconFactory").spriteNames[BREAD])
                {
                    Play.Press(device, entry.imgBt);
                }
            }
            device.Do("tap NewUIConverter.HandleAddCompoundEvent");
            Assert.Equal("The bread is baking. Wait until it is done.", Message(device));
            device.Do("wait 400");
            Assert.Equal("The bread is done. Tap it to take it.", Message(device));
            Play.Press(device, converter.uiQueueEntrys[0].imgBt);
            device.Do("tap NewUIConverter.HandleExitEvent");
            Assert.Equal(1, world.itemPackage.GetItemCount(BREAD));

            // A portal base is placed and opened with the amethyst; then the lesson leads into the newest world.
            Assert.Equal("Portals take you far away. Place this portal base.", Message(device));
            Play.PutInHand(device, PORTAL_BASE);
            Play.TouchTop(device, feet[0] + 3, feet[1] - 1, feet[2] + 1);
            // Touching the placed base opens the portal panel.
            Play.TouchTop(device, feet[0] + 3, feet[1], feet[2] + 1);
            device.Do("tap UIPortal.ChangePortalState", "tap GameSceneController.HidePortalInterface");
            Assert.Equal("Well done! You are ready for your own world.", Message(device));
            device.Do("wait 200", "wait loaded");
            Assert.Equal("Game", device.Get("Host.scene"));
            Assert.False(Play.World(device).isTutorial);
            Assert.Equal(1, device.Get("GlobalData.worldID"));
        }
    }

    // The blocks of the 5 x 5 chunks around the world's spawn.
    private static List<byte[]> Terrain(Device device)
    {
        List<byte[]> terrain = new List<byte[]>();
        for (int x = -2; x <= 2; x++)
        {
            for (int z = -2; z <= 2; z++)
            {
                // A copy, so that later changes to the chunk do not reach the snapshot. The 25
                // arrays go x first, then z, and compare element by element.
                terrain.Add((byte[])((byte[])Play.World(device).map.GetChunk(x, z).blockIds).Clone());
            }
        }
        return terrain;
    }

    // The lesson's message on the screen.
    private static string Message(Device device)
    {
        // Entries are tried from #0 until one is missing. The first active one is returned, and
        // null when none is shown.
        for (int i = 0; device.Has("TutorialMessageEntry#" + i); i++)
        {
            dynamic message = device.Find("TutorialMessageEntry#" + i);
            if (message.gameObject.activeInHierarchy)
            {
                return message.description.text;
            }
        }
        return null;
    }

    // Taps, in the crafting table's recipe list, the recipe of the item.
    private static void TapCraft(Device device, int itemId)
    {
        string sprite = device.Find("UIItemIconFactory").spriteNames[itemId];
        foreach (dynamic entry in device.Find("NewUIPackage").uiItemCraftEntrys)
        {
            if (entry.gameObject.activeInHierarchy && entry.imgIcon.spriteName == sprite)
            {
                Play.Press(device, entry.imgBt);
                return;
            }
        }
        // Only visible entries count, so a recipe not yet shown throws here.
        throw new InvalidOperationException("No recipe of item " + itemId);
    }

    // The player stands where he stood (the ground sets his height again, to a hair).
    private static void AssertStandsAt(Device device, float[] place)
    {
        float[] now = PlayerPlace(device);
        for (int i = 0; i < 3; i++)
        {
            // Each axis must be within 0.05 of where it was.
            Assert.InRange(now[i], place[i] - 0.05f, place[i] + 0.05f);
        }
    }

    private static float[] PlayerPlace(Device device)
    {
        dynamic world = Play.World(device);
        // x and z are shifted by centerAxis into world terms, so places compare even after the map
        // has moved; y is taken as it is.
        return new float[] { (float)world.obleTro_Man.pos.x + world.centerAxis.x, (float)world.obleTro_Man.pos.y, (float)world.obleTro_Man.pos.z + world.centerAxis.z };
    }

    // The ids and counts of the hotbar's slots.
    private static int[] Hotbar(Device device)
    {
        dynamic entries = Play.World(device).itemPackage.itemEntrys;
        // Six slots, two ints each (id, then count). An empty slot gives -1 for both.
        int[] hotbar = new int[12];
        for (int i = 0; i < 6; i++)
        {
            hotbar[2 * i] = entries[i] != null ? entries[i].id : -1;
            hotbar[2 * i + 1] = entries[i] != null ? entries[i].count : -1;
        }
        return hotbar;
    }

    // The creatures about: each its kind and place (x and z).
    private static List<float[]> Creatures(Device device)
    {
        dynamic world = Play.World(device);
        List<float[]> creatures = new List<float[]>();
        foreach (dynamic list in device.Find("AnimalCreator").usingEntityTable)
        {
            foreach (dynamic creature in list)
            {
                // Kind, then x and z in world terms. The kind is stored as a float and is compared
                // exactly.
                creatures.Add(new float[] { creature.entityID, (float)creature.pos.x + world.centerAxis.x, (float)creature.pos.z + world.centerAxis.z });
            }
        }
        return creatures;
    }

    // Flies up above the mountains and on ahead until the map has left the chunks around behind.
    private static void FlyAway(Device device)
    {
        // The jump is held 15 for each block from the feet to height 140: feet at 64 hold 76 × 15
        // = 1140.
        device.Do("doubletap UIPlayingFlyButtonEvent", "press UIPlayingJumpButtonEvent " + (140 - Play.Feet(device)[1]) * 15, "stick 0 1 1000");
    }
}
