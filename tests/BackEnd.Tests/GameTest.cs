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
