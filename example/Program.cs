using System;
using System.Collections.Generic;

// The start: dotnet run --project example -- "tap S_MenuSettings.Show" "key Escape" ...
// With no arguments it reads the commands from standard input, one a line, each run as soon as it is read.
public static class Program
{
    public static int Main(string[] args)
    {
        Host.Start();
        foreach (string command in args.Length > 0 ? args : Lines())
        {
            try
            {
                Host.Do(command);
            }
            catch (ArgumentException e)
            {
                // A widget or script that the scene doesn't hold: said, and the start goes on.
                Console.WriteLine(e.Message);
            }
        }
        Host.Do("look");
        return 0;
    }

    private static IEnumerable<string> Lines()
    {
        for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            yield return line;
        }
    }
}
