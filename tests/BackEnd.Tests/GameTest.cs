using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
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
        StartProcess();
    }

    // As when the program starts again on the same machine: a new engine, the same user's folder.
    protected void StartProcess()
    {
        Engine.Reset();
        Steam.FailInitialize = false;
        Steam.UserDataRoot = UserRoot;
        // As in a new process: no user folder until Steam gives one, the managers not started,
        // and TankControl's type set up afresh for the new scene's pointer.
        typeof(User).GetProperty("Path").SetValue(null, null);
        typeof(Singleton).GetField("s_Started", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        var afterStart = (List<Action>)typeof(Singleton).GetField("s_AfterStart", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        afterStart.Clear();
        RuntimeHelpers.RunClassConstructor(typeof(TankControl).TypeHandle);
        if (afterStart.Count == 0)
        {
            // What TankControl's static constructor does, which runs once a process.
            PointerControl.RegisterStaticMouseEvents<TankControl>(false);
        }
    }


    // The scene built and the main game entered as the start's test scenes enter it.
    protected static Tank StartMainGame()
    {
        Scene.Build();
        Scene.StartMainGame();
        Assert.True(Singleton.playerTank, "the player's tech was not spawned");
        return Singleton.playerTank;
    }

    // The player steers with the keys: turns toward the point and drives at it while farther than
    // the reach, holding the fire key when told, until done or the frames run out.
    protected static void Chase(Func<Vector3> target, float reach, Func<bool> done, bool fire = false, int frames = 3000)
    {
        string held = null;
        Run(fire ? "hold Space" : "release Space");
        for (int i = 0; i < frames && Singleton.playerTank && !done(); i += 2)
        {
            Tank tank = Singleton.playerTank;
            Vector3 to = target() - tank.boundsCentreWorld;
            Vector3 forward = tank.trans.forward;
            float right = Mathf.Atan2(forward.z * to.x - forward.x * to.z, forward.x * to.x + forward.z * to.z) * Mathf.Rad2Deg;
            string key = right > 8f ? "D" : right < -8f ? "A" : new Vector3(to.x, 0f, to.z).magnitude > reach ? "W" : null;
            if (key != held)
            {
                Run(held != null ? "release " + held : "", key != null ? "hold " + key : "");
                held = key;
            }
            Run("run 2");
        }
        Run(held != null ? "release " + held : "", "release Space");
    }

    protected static Visible[] LooseItems()
    {
        return UnityEngine.Object.FindObjectsOfType<Visible>().Where(v => v.type == ObjectTypes.Chunk || (v.type == ObjectTypes.Block && !v.block.tank)).ToArray();
    }

    // The point on the screen where the camera sees a world position.
    protected static Vector3 OnScreen(Vector3 world)
    {
        Vector3 screen = Camera.main.WorldToScreenPoint(world);
        return new Vector3(screen.x, screen.y, 0f);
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
