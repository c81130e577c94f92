// Plays the game in a console: dotnet run --project example -- [SCENE]
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        var host = new Host(args.Length > 0 ? args[0] : "Intro");
        Console.WriteLine("scenes: " + string.Join(", ", Scenes.Names) + "\n" + Host.Help);
        string line;
        while (!host.Stopped && (line = Console.ReadLine()) != null) host.Run(line);
    }
}
