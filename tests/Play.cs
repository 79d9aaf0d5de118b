using System;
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
    /// Opens the package, taps the item (in whichever tab shows it) into the hotbar slot in hand, and closes it.
    /// </summary>
    public static void PutInHand(Device device, int itemId)
    {
        device.Do("press UIPackageButtonEvent");
        string sprite = device.Find("UIItemIconFactory").spriteNames[itemId];
        for (int tab = 0; !Tap(device, sprite); tab++)
        {
            device.Do("tap UIPackageTabButtonEvent#" + tab + ".ButtonClick");
        }
        device.Do("tap NewUIPackage.HideUIPackage");
    }

    private static bool Tap(Device device, string sprite)
    {
        for (int i = 0; device.Has("UIPackageItemSelectEvent#" + i); i++)
        {
            dynamic select = device.Find("UIPackageItemSelectEvent#" + i);
            if (select.gameObject.activeInHierarchy && select.itemEntry.gameObject.activeSelf && select.itemEntry.imgBt.spriteName == sprite)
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
        return new int[] { (int)Math.Floor((float)pos.x) + (int)world.centerAxis.x, (int)Math.Floor((float)pos.y + 0.01f), (int)Math.Floor((float)pos.z) + (int)world.centerAxis.z };
    }

    public static int BlockAt(Device device, int x, int y, int z)
    {
        return (int)World(device).obleTro_Map.GetBlockType(x, y, z);
    }

    public static int MetaAt(Device device, int x, int y, int z)
    {
        return World(device).obleTro_Map.GetBlockMetaData(x, y, z);
    }

    /// <summary>
    /// The screen point where the game's camera shows a point of the world.
    /// </summary>
    public static string ScreenPoint(Device device, float x, float y, float z)
    {
        dynamic world = World(device);
        object point = Activator.CreateInstance(device.GameType("UnityEngine.Vector3"), x - world.centerAxis.x, y, z - world.centerAxis.z);
        dynamic screen = device.Get("UnityEngine.Camera.mainCamera").WorldToScreenPoint((dynamic)point);
        return string.Format(CultureInfo.InvariantCulture, "{0:0} {1:0}", screen.x, screen.y);
    }

    /// <summary>
    /// A finger on the middle of the block's top, held for the frames (1: a tap).
    /// </summary>
    public static void TouchTop(Device device, int x, int y, int z, int frames = 1)
    {
        device.Do("touch " + ScreenPoint(device, x + 0.5f, y + 0.98f, z + 0.5f) + " " + frames);
    }

    /// <summary>
    /// Turns the camera down (by a drag up the screen) so that the ground in front of the player shows.
    /// </summary>
    public static void LookDown(Device device)
    {
        device.Do("drag 640 360 640 100 10");
    }
}
