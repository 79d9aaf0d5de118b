using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

/// <summary>
/// One run of the program, as if the player started the app: the game, the stand-ins and the start are loaded
/// afresh (so no static state is left from another run) and play on the test's data folder. The test talks to it
/// with the start's commands and reads the game's state by name.
/// </summary>
public sealed class Device : AssemblyLoadContext, IDisposable
{
    /// <summary>
    /// Only these are loaded anew into this context. Load returns null for the rest, which then
    /// come from the default context.
    /// </summary>
    private static readonly string[] ownAssemblies = { "Game", "Stubs", "Example" };
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    /// <summary>
    /// It is collectible so that Unload can let the run's static state go.
    /// </summary>
    public Device() : base(isCollectible: true)
    {
        // The output is redirected before Host.Start, so what the start prints is captured too.
        Console.SetOut(output);
        Call("Host", "Start");
    }

    /// <summary>
    /// What the game and the start have printed so far.
    /// </summary>
    public string Output
    {
        get { return output.ToString(); }
    }

    public void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Call("Host", "Do", command);
        }
    }

    /// <summary>
    /// The n-th instance of a game type in the scene, as the start's commands name it ("Type#n").
    /// </summary>
    public dynamic Find(string target)
    {
        return Call("Host", "Find", target);
    }

    public bool Has(string target)
    {
        try
        {
            // A failing Find reaches here wrapped by reflection as TargetInvocationException.
            Find(target);
            return true;
        }
        catch (TargetInvocationException)
        {
            return false;
        }
    }

    /// <summary>
    /// A static field or property such as "GlobalData.coins".
    /// </summary>
    public dynamic Get(string path)
    {
        int dot = path.LastIndexOf('.');
        Type type = GameType(path.Substring(0, dot));
        string name = path.Substring(dot + 1);
        FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        // The field is looked up first, then the property.
        return field != null ? field.GetValue(null) : type.GetProperty(name).GetValue(null);
    }

    public void Set(string path, object value)
    {
        int dot = path.LastIndexOf('.');
        // Only public static fields can be set.
        GameType(path.Substring(0, dot)).GetField(path.Substring(dot + 1)).SetValue(null, value);
    }

    public object Call(string typeName, string method, params object[] args)
    {
        return GameType(typeName).GetMethod(method).Invoke(null, args);
    }

    public Type GameType(string name)
    {
        // The first assembly that defines the name wins, in the order Game, Stubs, Example.
        return ownAssemblies.Select(a => LoadFromAssemblyName(new AssemblyName(a)).GetType(name)).First(t => t != null);
    }

    public void Dispose()
    {
        // The console is restored before the unload, so that the next run and xUnit write to it.
        Console.SetOut(console);
        Unload();
    }

    protected override Assembly Load(AssemblyName name)
    {
        return ownAssemblies.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
    }
}
