using System;
using System.Globalization;
using UnityEngine;

// Starts the game as the phone would: scene 0, then whatever the game loads, for a span of game time.
// Usage: dotnet run --project example [seconds]
public static class Program
{
    public static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 3f;
        Scenes.RegisterAll();
        Application.LoadLevel(0);
        Engine.Run(seconds);
        Console.WriteLine("Scene: " + Application.loadedLevelName);
        Console.WriteLine("Shown: " + string.Join(", ", Scenes.ShownMenus()));
    }
}
