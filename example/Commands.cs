// The input commands that stand for a person at the machine, one a line:
//   run N [frames]     run N frames of the game
//   hold KEY           press a key and keep it held (a KeyCode name: W, LeftShift, Tab, ...)
//   release KEY        let the key go
//   quit               end the program
using System;
using UnityEngine;

public static class Commands
{
    public static void Execute(string line)
    {
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        switch (words[0].ToLowerInvariant())
        {
            case "run":
                Engine.RunFrames(words.Length > 1 ? int.Parse(words[1]) : 1);
                break;
            case "hold":
            case "release":
                if (words.Length > 1 && Enum.TryParse(words[1], true, out KeyCode key))
                {
                    Engine.SetKey(key, words[0].ToLowerInvariant() == "hold");
                }
                else
                {
                    Console.WriteLine("Unknown key: " + line);
                }
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
    }
}
