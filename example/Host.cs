using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the part of Unity's player: builds a scene's objects when the game loads it, runs frames, and turns
/// command-line input into what the device would deliver:
///   tap Type[#n].Method   the button handler that NGUI would call on the n-th (from 0) instance of Type
///   type Type[#n].field T text typed into that UIInput field
///   key Name              a key press (KeyCode name, e.g. Escape)
///   wait N                N frames
///   look                  what the screen shows: each shown panel and its labels' text
/// </summary>
public static class Host
{
    public const float FRAME_TIME = 1f / 30f;

    public const string FIRST_SCENE = "MainMenu";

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
        string[] words = command.Split(' ', 3);
        switch (words[0])
        {
            case "tap":
                Tap(words[1]);
                break;
            case "type":
                Field(words[1]).GetType().GetProperty("value").SetValue(Field(words[1]), words.Length > 2 ? words[2] : string.Empty);
                break;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "wait":
                Frames(int.Parse(words[1]));
                return;
            case "look":
                Look();
                return;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                return;
        }
        Frames(3);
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
    /// The n-th instance of a game type (by its name or a base type's name) in the scene.
    /// </summary>
    public static Component Find(string target)
    {
        string[] parts = target.Split('#');
        int index = parts.Length > 1 ? int.Parse(parts[1]) : 0;
        List<Component> found = Engine.FindAll<Component>().Where(c => IsNamed(c.GetType(), parts[0])).ToList();
        if (index >= found.Count)
        {
            throw new ArgumentException("There is no " + target + " in scene " + scene);
        }
        return found[index];
    }

    // Nothing is drawn: the screen is told as the shown panels (NewUIBase screens, and the game's scripts that show
    // some text) and their labels.
    private static void Look()
    {
        Assembly game = typeof(GlobalData).Assembly;
        foreach (Component panel in Engine.FindAll<MonoBehaviour>().Where(c => c.GetType().Assembly == game && c.gameObject.activeInHierarchy))
        {
            List<string> texts = panel.GetComponents<UILabel>().Concat(Labels(panel.transform))
                .Where(label => label.enabled && label.gameObject.activeInHierarchy && label.text.Length > 0)
                .Select(label => label.name + ": " + label.text).ToList();
            if (texts.Count > 0 || panel is NewUIBase)
            {
                Console.WriteLine("[" + panel.GetType().Name + "] " + string.Join(" | ", texts));
            }
        }
    }

    private static IEnumerable<UILabel> Labels(Transform parent)
    {
        foreach (Transform child in parent)
        {
            if (child.GetComponents<MonoBehaviour>().Any(c => c.GetType().Assembly == typeof(GlobalData).Assembly))
            {
                continue;
            }
            foreach (UILabel label in child.GetComponents<UILabel>().Concat(Labels(child)))
            {
                yield return label;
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
