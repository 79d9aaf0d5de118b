// The start: dotnet run --project example -- "tap S_MenuSettings.Show" "key Escape" ...
public static class Program
{
    public static int Main(string[] args)
    {
        Host.Start();
        foreach (string command in args)
        {
            Host.Do(command);
        }
        Host.Do("look");
        return 0;
    }
}
