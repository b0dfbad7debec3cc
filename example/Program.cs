// The start: builds the scene, then reads commands from standard input (see Commands.cs) until
// the game quits or the input ends, and shuts the game down as the engine would.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scene.Build();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Commands.Execute(line);
        }
        Engine.Shutdown();
    }
}
