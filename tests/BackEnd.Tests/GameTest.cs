using System;
using System.IO;
using ManagedSteam;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine with the Steam stand-in working and its user folder in a
// fresh temporary folder; the test builds the scene as the start does.
public abstract class GameTest : IDisposable
{
    protected readonly string UserRoot = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Engine.Reset();
        Steam.FailInitialize = false;
        Steam.UserDataRoot = UserRoot;
        // As in a new process: no user folder until Steam gives one.
        typeof(User).GetProperty("Path").SetValue(null, null);
    }

    protected static GameObject Root(System.Collections.Generic.List<GameObject> roots, string name)
    {
        return roots.Find(go => go.name == name);
    }

    public void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(UserRoot))
        {
            Directory.Delete(UserRoot, true);
        }
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Execute(command);
        }
    }

    protected static int Count(string line)
    {
        return Engine.Logs.FindAll(l => l == line).Count;
    }
}
