using System;
using System.Collections;
using System.Globalization;

/// <summary>
/// What a player does in the game scene, said as the start's commands, and what a test reads of the world by name.
/// Places are world block coordinates.
/// </summary>
public static class Play
{
    /// <summary>
    /// Creates a world from the menu and waits until it has loaded around the player.
    /// </summary>
    public static void EnterNewWorld(Device device, bool survival)
    {
        device.Do("tap MenuSelect.ToCreateNewWorldPn");
        if (survival)
        {
            device.Do("tap S_ProduceWorld.SelectSurvivalModel");
        }
        device.Do("tap S_ProduceWorld.CreateNewWorld", "wait loaded");
    }

    /// <summary>
    /// From the title, enters the newest world in the list (the one EnterOpenGround kept, after those it passed over)
    /// and waits until it has loaded.
    /// </summary>
    public static void EnterNewestWorld(Device device)
    {
        device.Do("tap MenuSelect.Show");
        int newest = device.Get("WorldInfoManager.worldInfoList").Count - 1;
        device.Do("tap UISelectWorldEntry#" + newest + ".ButtonClick", "wait loaded");
    }

    // At the default (medium) sensitivity a drag across the screen's width turns the camera 270 degrees round, one
    // across its height 135 degrees up or down.
    private const float DEGREES_PER_PIXEL = 270f / 1280f;
    private const float PITCH_DEGREES_PER_PIXEL = 135f / 720f;

    /// <summary>
    /// Steps (x, z) in the order +z, +x, -z, -x. Entry i is reached by turning 90 * i degrees, so
    /// +z is the facing after entering, and yaw 0 in Aim faces +z.
    /// </summary>
    private static readonly int[][] directions = { new[] { 0, 1 }, new[] { 1, 0 }, new[] { 0, -1 }, new[] { -1, 0 } };

    /// <summary>
    /// Creates worlds until one has open ground in front of the player (the terrain is random): the player then faces
    /// it. feet is the player's cell, ahead the step (x, z) to the cells in front.
    /// </summary>
    public static Device EnterOpenGround(out int[] feet, out int[] ahead)
    {
        // This has no limit of its own. Each world that fails is disposed of before the next is
        // made.
        while (true)
        {
            Device device = new Device();
            EnterNewWorld(device, true);
            feet = Feet(device);
            for (int i = 0; i < directions.Length; i++)
            {
                ahead = directions[i];
                if (IsOpenGround(device, feet, ahead))
                {
                    Turn(device, 90f * i);
                    device.Do("wait 10");
                    return device;
                }
            }
            device.Dispose();
        }
    }

    // The player's cell and the three rows of three cells in front: whole solid blocks of ground (no leaves, snow or
    // liquid) at the level of his, and air up to above his head.
    private static bool IsOpenGround(Device device, int[] feet, int[] ahead)
    {
        for (int forward = 0; forward <= 3; forward++)
        {
            for (int side = -1; side <= 1; side++)
            {
                // The side offset is (ahead z, -ahead x), the same as Ahead's across. With ahead
                // (0, 1), side 1 is x + 1.
                int x = feet[0] + ahead[0] * forward + ahead[1] * side;
                int z = feet[2] + ahead[1] * forward - ahead[0] * side;
                dynamic ground = device.Get("Block.blocks")[BlockAt(device, x, feet[1] - 1, z)];
                // GetAABBOffset(0)[4] is the top of the block's box. Under 1 means the block is
                // lower than a whole cell.
                if ((int)ground.type == 3 || (int)ground.type == 46 || !ground.IsSolid() || ground.GetAABBOffset(0)[4] < 1f
                    || BlockAt(device, x, feet[1], z) != 0 || BlockAt(device, x, feet[1] + 1, z) != 0 || BlockAt(device, x, feet[1] + 2, z) != 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Turns the camera down (by a drag up the screen) so that the ground in front of the player shows.
    /// </summary>
    public static void LookDown(Device device)
    {
        // A 260-pixel drag up at 135/720 degrees per pixel turns the camera about 49 degrees down.
        device.Do("drag 640 360 640 100 10");
    }

    /// <summary>
    /// Turns the camera round by the degrees (clockwise seen from above) with a drag across the screen.
    /// </summary>
    public static void Turn(Device device, float degrees)
    {
        // For example, 90 degrees is 90 / (270/1280), about 426.7 pixels.
        Drag(device, degrees / DEGREES_PER_PIXEL, 0f);
    }

    /// <summary>
    /// Puts the item in hand (in the first hotbar slot) and taps the top of the ground below the cell, to place it there;
    /// again when a creature that wandered in between took the tap.
    /// </summary>
    public static void Place(Device device, int item, int[] cell)
    {
        // Slot 0 is pressed first so that PutInHand fills that slot.
        device.Do("press UIPlayingItemButtonEvent#0");
        PutInHand(device, item);
        // At most three taps, and it stops as soon as the cell is no longer air (0).
        for (int i = 0; i < 3 && BlockAt(device, cell[0], cell[1], cell[2]) == 0; i++)
        {
            TouchTop(device, cell[0], cell[1] - 1, cell[2]);
        }
    }

    /// <summary>
    /// Taps with what is in hand until the cell holds the block (0: until it is dug out): again when a creature that
    /// passed in between took the tap.
    /// </summary>
    public static void Until(Device device, int[] cell, int block, Action tap)
    {
        for (int i = 0; i < 3 && BlockAt(device, cell[0], cell[1], cell[2]) != block; i++)
        {
            tap();
        }
    }

    /// <summary>
    /// Places the block on the ground at the cell and taps it with a free hand (the empty second hotbar slot).
    /// </summary>
    public static void Use(Device device, int item, int[] cell)
    {
        Place(device, item, cell);
        // Slot 1 is empty, so the tap opens the block rather than placing another one.
        device.Do("press UIPlayingItemButtonEvent#1");
        Open(device, cell);
    }

    /// <summary>
    /// Taps the top of the block at the cell with what is in hand until its screen hides the playing HUD: again when a
    /// creature that passed in between took the tap.
    /// </summary>
    public static void Open(Device device, int[] cell)
    {
        for (int i = 0; i < 3 && device.Find("NewUIPlaying").gameObject.activeSelf; i++)
        {
            TouchTop(device, cell[0], cell[1], cell[2]);
        }
    }

    /// <summary>
    /// The cell on the ground the steps in front of the player, and across cells to the side (x, z) = (ahead z, -ahead x).
    /// </summary>
    public static int[] Ahead(int[] feet, int[] ahead, int steps, int across = 0)
    {
        // For example, feet (10, 64, 20), ahead (1, 0), steps 2 and across 1 give (12, 64, 19).
        return new[] { feet[0] + steps * ahead[0] + across * ahead[1], feet[1], feet[2] + steps * ahead[1] - across * ahead[0] };
    }

    /// <summary>
    /// A finger on a widget whose taps NGUI hands to its UIEventListener.
    /// </summary>
    public static void Press(Device device, dynamic widget)
    {
        IList listeners = All(device, "UIEventListener");
        for (int i = 0; i < listeners.Count; i++)
        {
            // If no listener sits on the widget's object, nothing is pressed.
            if (((dynamic)listeners[i]).gameObject == widget.gameObject)
            {
                device.Do("press UIEventListener#" + i);
                return;
            }
        }
    }

    /// <summary>
    /// The scene's components of a type, in the order in which the start numbers them ("Type#n").
    /// </summary>
    public static IList All(Device device, string type)
    {
        // The generic FindAll is called by reflection because the type is known only by its name.
        return (IList)device.GameType("UnityEngine.Engine").GetMethod("FindAll").MakeGenericMethod(device.GameType(type)).Invoke(null, null);
    }

    /// <summary>
    /// Opens the package, taps the item (the nth entry of it, in whichever tab shows it) into the hotbar slot in hand,
    /// and closes it.
    /// </summary>
    public static void PutInHand(Device device, int itemId, int nth = 0)
    {
        device.Do("press UIPackageButtonEvent");
        string sprite = device.Find("UIItemIconFactory").spriteNames[itemId];
        // The tab that shows is tried first, then tab 0, 1 and so on.
        for (int tab = 0; !Tap(device, sprite, nth); tab++)
        {
            device.Do("tap UIPackageTabButtonEvent#" + tab + ".ButtonClick");
        }
        device.Do("tap NewUIPackage.HideUIPackage");
    }

    private static bool Tap(Device device, string sprite, int nth)
    {
        for (int i = 0; device.Has("UIPackageItemSelectEvent#" + i); i++)
        {
            dynamic select = device.Find("UIPackageItemSelectEvent#" + i);
            // Because && short-circuits, nth counts down only on visible entries with the item's
            // sprite.
            if (select.gameObject.activeInHierarchy && select.itemEntry.gameObject.activeSelf && select.itemEntry.imgBt.spriteName == sprite && nth-- == 0)
            {
                device.Do("tap UIPackageItemSelectEvent#" + i + ".ButtonClick");
                return true;
            }
        }
        return false;
    }

    public static dynamic World(Device device)
    {
        return device.Find("World");
    }

    /// <summary>
    /// The cell the player's feet are in.
    /// </summary>
    public static int[] Feet(Device device)
    {
        dynamic world = World(device);
        dynamic pos = world.obleTro_Man.pos;
        // centerAxis turns map coordinates into world block coordinates. The 0.01 keeps a y of
        // 63.995 in cell 64.
        return new int[] { (int)Math.Floor((float)pos.x) + (int)world.centerAxis.x, (int)Math.Floor((float)pos.y + 0.01f), (int)Math.Floor((float)pos.z) + (int)world.centerAxis.z };
    }

    public static int BlockAt(Device device, int x, int y, int z)
    {
        return (int)World(device).map.GetBlockType(x, y, z);
    }

    public static int MetaAt(Device device, int x, int y, int z)
    {
        return World(device).map.GetBlockMetaData(x, y, z);
    }

    /// <summary>
    /// Turns the camera (by a drag across the screen) so that the middle of the screen shows the point of the world.
    /// </summary>
    public static void Aim(Device device, float x, float y, float z)
    {
        dynamic world = World(device);
        dynamic camera = device.Get("UnityEngine.Camera.mainCamera").transform;
        // The camera sits in map coordinates, which are shifted by centerAxis from the world's.
        float dx = x - world.centerAxis.x - camera.position.x;
        float dy = y - camera.position.y;
        float dz = z - world.centerAxis.z - camera.position.z;
        float yaw = (float)(Math.Atan2(dx, dz) * 180.0 / Math.PI) - camera.eulerAngles.y;
        // Looking down gives a positive pitch, as in Unity's euler x.
        float pitch = (float)(-Math.Atan2(dy, Math.Sqrt(dx * dx + dz * dz)) * 180.0 / Math.PI) - camera.eulerAngles.x;
        // This wraps the angle into [-180, 180) so the drag takes the short way round. The added
        // 540 copes with C#'s negative remainder: -350 wraps to 10, and 350 to -10.
        yaw = (yaw % 360f + 540f) % 360f - 180f;
        pitch = (pitch % 360f + 540f) % 360f - 180f;
        // Dragging up turns the camera down, as in LookDown, hence the sign.
        Drag(device, yaw / DEGREES_PER_PIXEL, -pitch / PITCH_DEGREES_PER_PIXEL);
    }

    /// <summary>
    /// Aims at a point of a moving creature (given as its own position is, in map coordinates) where it will be when a
    /// tap lands, two frames on.
    /// </summary>
    public static void AimAhead(Device device, dynamic creature, float x, float y, float z)
    {
        dynamic world = World(device);
        float lead = 1.5f / 30f;
        // The creature's position is in map coordinates, so centerAxis is added to get the world
        // point Aim takes.
        Aim(device, x + creature.velocity.x * lead + world.centerAxis.x, y, z + creature.velocity.z * lead + world.centerAxis.z);
    }

    // A drag that begins beside the game view's middle (so that a short one is no tap), slow enough that no frame
    // turns the camera by more than it takes.
    private static void Drag(Device device, float pixelsX, float pixelsY)
    {
        // Under half a pixel either way, no drag is sent.
        if (Math.Abs(pixelsX) < 0.5f && Math.Abs(pixelsY) < 0.5f)
        {
            return;
        }
        // At most 40 pixels a frame, plus one frame. For example, 426.7 pixels takes 11 + 1 = 12
        // frames.
        int frames = (int)Math.Ceiling(Math.Max(Math.Abs(pixelsX) / 40f, Math.Abs(pixelsY) / 40f)) + 1;
        // The invariant culture keeps a dot as the decimal point whatever the machine's culture.
        device.Do(string.Format(CultureInfo.InvariantCulture, "drag 1100 450 {0:0.00} {1:0.00} {2}", 1100f + pixelsX, 450f + pixelsY, frames));
    }

    /// <summary>
    /// A finger on the middle of the block's top, held for the frames (1: a tap).
    /// </summary>
    public static void TouchTop(Device device, int x, int y, int z, int frames = 1)
    {
        // This aims at 0.98 of the cell's height, just under its top.
        Aim(device, x + 0.5f, y + 0.98f, z + 0.5f);
        device.Do("touch 640 360 " + frames);
    }

    /// <summary>
    /// A tap on the middle of the block's box (a door's, open or shut, is a thin plate at one side of its cell).
    /// </summary>
    public static void TouchBlock(Device device, int x, int y, int z)
    {
        // The box is given relative to the cell as min x, y, z then max x, y, z, so each midpoint
        // is (min + max) / 2.
        float[] box = device.Get("Block.blocks")[BlockAt(device, x, y, z)].GetAABBOffset(MetaAt(device, x, y, z));
        Aim(device, x + (box[0] + box[3]) / 2f, y + (box[1] + box[4]) / 2f, z + (box[2] + box[5]) / 2f);
        device.Do("touch 640 360 1");
    }

    /// <summary>
    /// A tap on the middle of the block's side that faces back along ahead (toward the player).
    /// </summary>
    public static void TouchFront(Device device, int x, int y, int z, int[] ahead)
    {
        TouchSide(device, x, y, z, new[] { -ahead[0], -ahead[1] });
    }

    /// <summary>
    /// A tap on the middle of the block's side that faces the way (x, z) given.
    /// </summary>
    public static void TouchSide(Device device, int x, int y, int z, int[] facing)
    {
        // At 0.48 from the middle, the point lies just inside the face.
        Aim(device, x + 0.5f + facing[0] * 0.48f, y + 0.5f, z + 0.5f + facing[1] * 0.48f);
        device.Do("touch 640 360 1");
    }
}
