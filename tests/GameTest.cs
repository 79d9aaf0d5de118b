using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays on a device of its own: an empty data folder for saves and PlayerPrefs.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Each test gets its own instance, so each gets a new folder.
    /// </summary>
    protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Directory.CreateDirectory(dataDir);
        // The variable and Console.Out belong to the whole process, which is why tests do not run
        // in parallel.
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
    }

    public void Dispose()
    {
        Directory.Delete(dataDir, true);
    }
}
