using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the part of Unity's player: builds a scene's objects when the game loads it, runs frames, and turns the
/// start's commands (its arguments, or else the lines of standard input) into what the device would deliver:
///   tap Type[#n].Method   the button handler that NGUI would call on the n-th (from 0) instance of Type
///   type Type[#n].field T text typed into that UIInput field
///   key Name              a key press (KeyCode name, e.g. Escape)
///   wait N                N frames; "wait loaded": until the world has loaded
///   look                  what the screen shows: each shown panel, its icons' items and its labels' text, where the
///                         player is and looks, and the creatures and items in view, how far and in which direction
/// and in the game scene what a finger gives:
///   touch X Y [N]         a finger on the game view at screen point (X, Y), held N frames (1: a tap)
///   drag X1 Y1 X2 Y2 [N]  a finger moved across the game view over N frames
///   stick DX DY [N]       the joystick held toward (DX, DY) (each -1 to 1) for N frames
///   press Type[#n] [N]    a finger on that NGUI widget for N frames, then lifted (NGUI's OnPress, then OnClick); the
///                         target may also be a game object's name, or Type[#n].field, the widget that field holds; a
///                         widget that is not shown is not pressed
///   doubletap Type[#n]    two quick taps on that widget (the second also gives OnDoubleClick)
///   submit Type[#n].field Enter in that UIInput field
///   background            the app goes to the background (OnApplicationPause); foreground: it comes back
/// </summary>
public static class Host
{
    public const float FRAME_TIME = 1f / 30f;

    public const string FIRST_SCENE = "MainMenu";

    // How far from its centre (in pixels) the joystick is held, and how long the world may take to load.
    private const float STICK_RADIUS = 60f;
    private const int MAX_LOAD_FRAMES = 3000;

    // The middle of an item lying on the ground, above where it rests.
    private static readonly Vector3 ITEM_MIDDLE = new Vector3(0f, 0.25f, 0f);

    private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        { "MainMenu", Scenes.MainMenu },
        { "interlude", Scenes.Interlude },
        { "Game", Scenes.Game }
    };

    public static string scene;

    public static void Start()
    {
        Application.LoadLevel(FIRST_SCENE);
        Frames(3);
    }

    public static void Do(string command)
    {
        Console.WriteLine("> " + command);
        string[] words = command.Split(' ');
        switch (words[0])
        {
            case "tap":
                Tap(words[1]);
                break;
            case "type":
                Field(words[1]).GetType().GetProperty("value").SetValue(Field(words[1]), string.Join(" ", words.Skip(2)));
                break;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "wait":
                if (words[1] == "loaded")
                {
                    for (int i = 0; i < MAX_LOAD_FRAMES && !(scene == "Game" && MonoInstance<World>.instance.isLoaded); i++)
                    {
                        Frames(1);
                    }
                    // One frame more, in which the player and his camera move to where he was put.
                    Frames(1);
                    return;
                }
                Frames(int.Parse(words[1]));
                return;
            case "look":
                Look();
                return;
            case "touch":
                Finger(Point(words, 1), Point(words, 1), Number(words, 3, 1));
                break;
            case "drag":
                Finger(Point(words, 1), Point(words, 3), Number(words, 5, 10));
                break;
            case "stick":
                PressWidget(Find("JoyStick").gameObject, Point(words, 1) * STICK_RADIUS, Number(words, 3, 1), false);
                break;
            case "press":
            case "doubletap":
                object target = words[1].Contains('.') ? Field(words[1]) : Find(words[1]);
                GameObject widget = target as GameObject ?? ((Component)target).gameObject;
                if (!widget.activeInHierarchy)
                {
                    Console.WriteLine(words[1] + " is not shown.");
                    return;
                }
                PressWidget(widget, Vector2.zero, words[0] == "press" ? Number(words, 2, 1) : 1, false);
                if (words[0] == "doubletap")
                {
                    PressWidget(widget, Vector2.zero, 1, true);
                }
                break;
            case "submit":
                ((UIInput)Field(words[1])).Submit();
                break;
            case "background":
            case "foreground":
                foreach (MonoBehaviour behaviour in Engine.FindAll<MonoBehaviour>().Where(b => b.enabled && b.gameObject.activeInHierarchy))
                {
                    Engine.Call(behaviour, "OnApplicationPause", words[0] == "background");
                }
                break;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                return;
        }
        Frames(3);
    }

    // A finger on the game view: down at one point, moved to the other over the frames it is held, then lifted.
    private static void Finger(Vector2 from, Vector2 to, int frames)
    {
        for (int i = 0; i <= frames; i++)
        {
            TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames ? TouchPhase.Ended : from.Equals(to) ? TouchPhase.Stationary : TouchPhase.Moved;
            Input.SetTouches(new Touch { fingerId = 0, phase = phase, position = Vector2.Lerp(from, to, (float)i / frames) });
            Frames(1);
        }
        Input.SetTouches();
    }

    // A finger on an NGUI widget (offset from its middle): the device has the touch, and NGUI tells the widget that
    // it is pressed and, once the finger is lifted, let go and clicked (and double-clicked when it was just clicked).
    private static void PressWidget(GameObject widget, Vector2 offset, int frames, bool isDoubleClick)
    {
        Camera uiCamera = Engine.FindAll<UICamera>()[0].GetComponent<Camera>();
        Vector2 pos = (Vector2)uiCamera.WorldToScreenPoint(widget.transform.position) + offset;
        UICamera.currentTouch = new UICamera.MouseOrTouch { pos = pos };
        UICamera.currentTouchID = 0;
        UICamera.Notify(widget, "OnPress", true);
        for (int i = 0; i <= frames; i++)
        {
            TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames ? TouchPhase.Ended : TouchPhase.Stationary;
            Input.SetTouches(new Touch { fingerId = 0, phase = phase, position = pos });
            Frames(1);
        }
        Input.SetTouches();
        UICamera.Notify(widget, "OnPress", false);
        UICamera.Notify(widget, "OnClick", null);
        if (isDoubleClick)
        {
            UICamera.Notify(widget, "OnDoubleClick", null);
        }
        UICamera.currentTouch = null;
    }

    private static Vector2 Point(string[] words, int index)
    {
        return new Vector2(float.Parse(words[index], CultureInfo.InvariantCulture), float.Parse(words[index + 1], CultureInfo.InvariantCulture));
    }

    private static int Number(string[] words, int index, int defaultValue)
    {
        return words.Length > index ? int.Parse(words[index]) : defaultValue;
    }

    /// <summary>
    /// Runs frames, loading the scene that the game asks for after the frame in which it asked.
    /// </summary>
    public static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quitRequested; i++)
        {
            if (Engine.levelToLoad != null)
            {
                Load(Engine.levelToLoad);
            }
            Engine.Frame(FRAME_TIME);
        }
    }

    /// <summary>
    /// The n-th instance of a game type (by its name or a base type's name) in the scene, else the n-th game object of
    /// that name (its transform).
    /// </summary>
    public static Component Find(string target)
    {
        string[] parts = target.Split('#');
        int index = parts.Length > 1 ? int.Parse(parts[1]) : 0;
        List<Component> found = Engine.FindAll<Component>().Where(c => IsNamed(c.GetType(), parts[0])).ToList();
        if (found.Count == 0)
        {
            found = Engine.FindAll<Transform>().Where(t => t.name == parts[0]).ToList<Component>();
        }
        if (index >= found.Count)
        {
            throw new ArgumentException("There is no " + target + " in scene " + scene);
        }
        return found[index];
    }

    // Nothing is drawn: the screen is told as the shown panels (NewUIBase screens, the map, the compass, and the game's
    // scripts that show some text), the item that each of their icons shows and their labels; in a world, the creatures
    // in view.
    private static void Look()
    {
        Assembly game = typeof(GlobalData).Assembly;
        foreach (Component panel in Engine.FindAll<MonoBehaviour>().Where(c => IsPanel(c.transform) && c.GetType().Assembly == game && c.gameObject.activeInHierarchy))
        {
            List<string> texts = panel.GetComponents<UISprite>().Concat(Widgets<UISprite>(panel.transform))
                .Where(icon => icon.enabled && icon.gameObject.activeInHierarchy).Select(ItemName).Where(name => name != null)
                .Concat(panel.GetComponents<UILabel>().Concat(Widgets<UILabel>(panel.transform))
                .Where(label => label.enabled && label.gameObject.activeInHierarchy && label.text.Length > 0)
                .Select(label => label.name + ": " + label.text)).ToList();
            if (texts.Count > 0 || panel is NewUIBase || panel is MapCon || panel is Compass)
            {
                Console.WriteLine("[" + panel.GetType().Name + "] " + string.Join(" | ", texts));
            }
        }
        if (scene == "Game" && MonoInstance<World>.instance.isLoaded)
        {
            World world = MonoInstance<World>.instance;
            Vector3 feet = world.obleTro_Man.pos + (Vector3)world.centerAxis;
            Vector3 eyes = Camera.mainCamera.transform.eulerAngles;
            PhysicsHelper.RayHitInfo hit;
            string aim = "nothing in reach";
            if (PhysicsHelper.RayCast(Camera.mainCamera.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0f)), out hit, 7f, 5f, false, true))
            {
                Vector3i cell = (Vector3i)hit.hitAABB.getPos() + world.centerAxis;
                aim = hit.blockEntityUnion.IsBlock() ? (BlockType)hit.blockEntityUnion.id + " at " + cell.x + ", " + cell.y + ", " + cell.z : hit.blockEntityUnion.entity.name;
            }
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[Player] at {0:0.0}, {1:0.0}, {2:0.0} | looking {3:0} degrees round, {4:0} down, at {5}",
                feet.x, feet.y, feet.z, eyes.y, eyes.x > 180f ? eyes.x - 360f : eyes.x, aim));
            // The creatures and the items lying in view, nearest first, as FallObjectController keeps the items.
            List<string> creatures = Engine.FindAll<EntityLiving>().Where(c => c.gameObject.activeInHierarchy && !c.IsDead && IsInView(Middle(c), c))
                .OrderBy(c => (c.pos - world.obleTro_Man.pos).magnitude).Select(c => c.animalType + " " + Whereabouts(c.pos, Middle(c))).ToList();
            IList lying = (IList)typeof(FallObjectController).GetField("fallObjects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MonoInstance<FallObjectController>.instance);
            Type fallObject = lying.GetType().GetGenericArguments()[0];
            List<string> items = lying.Cast<object>()
                .Select(o => new { at = ((GameObject)fallObject.GetField("gameObject").GetValue(o)).transform.position, id = (int)fallObject.GetField("id").GetValue(o) })
                .Where(o => IsInView(o.at + ITEM_MIDDLE, null)).OrderBy(o => (o.at - world.obleTro_Man.pos).magnitude)
                .Select(o => Item.itemPropertyList[o.id].description.name + " " + Whereabouts(o.at, o.at + ITEM_MIDDLE)).ToList();
            if (creatures.Count > 0)
            {
                Console.WriteLine("[Creatures] " + string.Join(" | ", creatures));
            }
            if (items.Count > 0)
            {
                Console.WriteLine("[Items] " + string.Join(" | ", items));
            }
        }
    }

    // The name of the item whose icon the sprite shows, with the sprite's name; null for any other sprite.
    private static string ItemName(UISprite icon)
    {
        int id = scene == "Game" && !string.IsNullOrEmpty(icon.spriteName) ? Array.IndexOf(MonoInstance<UIItemIconFactory>.instance.spriteNames, icon.spriteName) : -1;
        return id > 0 && Item.itemPropertyList[id] != null ? icon.name + ": " + Item.itemPropertyList[id].description.name : null;
    }

    private static Vector3 Middle(EntityLiving creature)
    {
        return creature.pos + new Vector3(0f, creature.Height / 2f, 0f);
    }

    // How far a thing stands from the player's feet, and in which direction from the eyes its middle is, in the terms
    // of the player's look.
    private static string Whereabouts(Vector3 pos, Vector3 middle)
    {
        Vector3 to = middle - Camera.mainCamera.transform.position;
        return string.Format(CultureInfo.InvariantCulture, "{0:0.0} m, {1:0} degrees round, {2:0} down", (pos - MonoInstance<World>.instance.obleTro_Man.pos).magnitude,
            (Math.Atan2(to.x, to.z) * 180.0 / Math.PI + 360.0) % 360.0, -Math.Atan2(to.y, Math.Sqrt(to.x * to.x + to.z * to.z)) * 180.0 / Math.PI);
    }

    // Whether the point is on the screen with nothing between it and the camera but the creature it is the middle of.
    private static bool IsInView(Vector3 point, EntityLiving creature)
    {
        Vector3 view = Camera.mainCamera.WorldToViewportPoint(point);
        Vector3 eyes = Camera.mainCamera.transform.position;
        float distance = (point - eyes).magnitude;
        PhysicsHelper.RayHitInfo hit;
        return view.z > 0f && view.x >= 0f && view.x <= 1f && view.y >= 0f && view.y <= 1f
            && (!PhysicsHelper.RayCast(new Ray(eyes, point - eyes), out hit, distance, distance, false, true) || creature != null && hit.blockEntityUnion.entity == creature);
    }

    // An object that holds a game script and no widget is a panel of its own; a game script on a widget (such as an
    // icon's tap event) is told with the panel above it.
    private static bool IsPanel(Transform t)
    {
        return t.GetComponent<UIWidget>() == null && t.GetComponents<MonoBehaviour>().Any(c => c.GetType().Assembly == typeof(GlobalData).Assembly);
    }

    private static IEnumerable<T> Widgets<T>(Transform parent) where T : Component
    {
        foreach (Transform child in parent)
        {
            if (IsPanel(child))
            {
                continue;
            }
            foreach (T widget in child.GetComponents<T>().Concat(Widgets<T>(child)))
            {
                yield return widget;
            }
        }
    }

    private static void Load(string name)
    {
        Action build;
        if (!scenes.TryGetValue(name, out build))
        {
            Engine.levelToLoad = null;
            Console.WriteLine("Scene " + name + " is not in this build yet.");
            return;
        }
        Engine.LoadScene(build);
        scene = name;
        Console.WriteLine("Scene " + name + " loaded.");
    }

    // NGUI calls a handler on the component that its button names; a message such as OnClick goes to every
    // component of the tapped object, as Unity's SendMessage does.
    private static void Tap(string target)
    {
        int dot = target.LastIndexOf('.');
        Component component = Find(target.Substring(0, dot));
        string method = target.Substring(dot + 1);
        MethodInfo handler = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(m => m.Name == method);
        if (handler == null)
        {
            foreach (Component other in component.GetComponents<Component>())
            {
                Engine.Call(other, method);
            }
            return;
        }
        object[] args = handler.GetParameters().Length == 1 ? new object[] { component.gameObject } : new object[0];
        Engine.Call(component, method, args);
    }

    private static object Field(string target)
    {
        int dot = target.LastIndexOf('.');
        Component component = Find(target.Substring(0, dot));
        return component.GetType().GetField(target.Substring(dot + 1)).GetValue(component);
    }

    private static bool IsNamed(Type type, string name)
    {
        for (; type != null; type = type.BaseType)
        {
            if (type.Name == name)
            {
                return true;
            }
        }
        return false;
    }
}
