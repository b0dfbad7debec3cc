// The start: builds the scene (or, given a name, loads that test scene of the game), then reads
// commands from standard input (see Commands.cs) until
// the game quits or the input ends, and shuts the game down as the engine would.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Scene.Build();
        if (args.Length > 0)
        {
            Scene.LoadTestScene(args[0]);
        }
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Commands.Execute(line);
        }
        Engine.Shutdown();
    }
}
