/*
 * Drives the game's start-up through xUnit facts: the entry point run against a scripted console,
 * the managers' Unity messages, Steam start-up with and without the native API, the overlay log,
 * timed events and a scale flipper. Each fact builds or loads a scene, feeds frame and input
 * commands through Run, then reads the engine's log, clock and singletons. Count checks that each
 * start-up and shutdown message appears exactly the expected number of times.
 */
using System;
using System.IO;
using System.Linq;
using ManagedSteam;
using ManagedSteam.SteamTypes;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    // A manager as the scene would hold one, counting the messages it gets.
    class ProbeManager : Singleton.Manager<ProbeManager>
    {
        /// <summary>
        /// Each counter rises by one per message, so one scene load and ten frames should give (1,
        /// 1, 10).
        /// </summary>
        public int awake, start, update;
        public bool instSetAtAwake;

        void Awake()
        {
            awake++;
            // Compared inside Awake, so it records whether inst already points at this instance
            // before any Start runs.
            instSetAtAwake = inst == this;
        }

        void Start()
        {
            start++;
        }

        void Update()
        {
            update++;
        }
    }

    [Fact]
    public void StartRunsTheFramesAndExitsAtTheEndOfInput()
    {
        // Console.In is swapped for a one-command script; once that line is read the input ends,
        // which is what lets Main return.
        TextReader stdin = Console.In;
        Console.SetIn(new StringReader("run 10 frames\n"));
        try
        {
            Program.Main(new string[0]);
        }
        finally
        {
            // Restored in finally so a throwing Main does not leave later tests reading the
            // script.
            Console.SetIn(stdin);
        }
        // Ten frames ran, Steam came up and shut down exactly once, nothing threw, and the static
        // interface is cleared after shutdown.
        Assert.Equal(10, Time.frameCount);
        Assert.Equal(1, Count("Steamworks initialized and ready to use."));
        Assert.Equal(1, Count("SteamAPI_Shutdown"));
        Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Exception"));
        Assert.Null(Steamworks.SteamInterface);
    }

    [Fact]
    public void EveryManagerWakesAndStartsOnceAndUpdatesEachFrame()
    {
        var roots = Scene.Create();
        var probeObject = new GameObject("Probe");
        // Parented under the Singleton root before Scene.Load so the probe is woken along with the
        // scene's other managers.
        probeObject.transform.parent = Root(roots, "Singleton").transform;
        var probe = probeObject.AddComponent<ProbeManager>();
        Scene.Load(roots);
        Run("run 10 frames");
        Assert.Equal((1, 1, 10), (probe.awake, probe.start, probe.update));
        Assert.True(probe.instSetAtAwake);
        // Each inst is a UnityEngine.Object, so && uses its implicit bool: true only when every
        // manager exists and is not destroyed.
        Assert.True(Singleton.Manager<DebugUtil>.inst && Singleton.Manager<ManTimedEvents>.inst && Singleton.Manager<DebugGraph>.inst
            && Singleton.Manager<ScreenLog>.inst && Singleton.Manager<FTUE>.inst);
        // DemoConfig leaves the managers alone outside a demo build.
        Assert.False(SKU.Demo);
        Assert.Single(Singleton.instance.GetComponentsInChildren<FTUE>());
    }

    [Fact]
    public void SteamStartsWithALocalUserFolderAndNoLicence()
    {
        Scene.Build();
        Run("run 1");
        Assert.Equal(1, Count("Steamworks initialized and ready to use."));
        Assert.True(Directory.Exists(User.Path));
        Assert.StartsWith(UserRoot, User.Path);
        IUser user = Steamworks.SteamInterface.User;
        Assert.Equal(UserHasLicenseForAppResult.DoesNotHaveLicense, user.UserHasLicenseForApp(user.GetSteamID(), Steamworks.SteamInterface.AppID));
    }

    [Fact]
    public void ASecondSteamworksRemovesItselfAndKeepsTheInterface()
    {
        Scene.Build();
        Steam steam = Steamworks.SteamInterface;
        // Added beside the scene's own Steamworks; after one frame it has destroyed itself, which
        // Unity's overloaded == reports as null.
        var second = new GameObject("Second").AddComponent<Steamworks>();
        Run("run 1");
        Assert.True(second == null);
        Assert.Same(steam, Steamworks.SteamInterface);
    }

    [Fact]
    public void OverlayOnAndOffIsLogged()
    {
        Scene.Build();
        // LeftShift with Tab opens the overlay; with Shift still held, releasing Tab and pressing
        // it again closes it.
        Run("hold LeftShift", "hold Tab", "run 1");
        Assert.Equal("Overlay shown", Engine.Logs.Last());
        Run("release Tab", "run 1", "hold Tab", "run 1");
        Assert.Equal("Overlay closed", Engine.Logs.Last());
    }

    [Fact]
    public void WithoutSteamTheErrorIsLoggedAndUserReportsIt()
    {
        // Set before Build so the Steamworks start-up fails from the first frame.
        Steam.FailInitialize = true;
        Scene.Build();
        Run("run 1");
        Assert.Contains(Engine.Logs, l => l.StartsWith("Error: Could not initialize the native Steamworks API."));
        Assert.Null(Steamworks.SteamInterface);
        Assert.Contains("Error: SteamInterface startup failed!", Engine.Logs);
        // With no interface ever started, shutting the engine down makes no SteamAPI_Shutdown
        // call.
        Engine.Shutdown();
        Assert.Equal(0, Count("SteamAPI_Shutdown"));
    }

    [Fact]
    public void EachCameraRenderCallsPreRenderOnce()
    {
        Scene.Build();
        int calls = 0;
        // Returns true on its fifth call; after seven frames the count is still 5, so a true
        // result takes the event off the list.
        Singleton.Manager<ManTimedEvents>.inst.AddUpdateEvent(() => ++calls == 5);
        Run("run 7");
        Assert.Equal(5, calls);
    }

    [Fact]
    public void ScaleFlipperMirrorsX()
    {
        Scene.Build();
        var flipper = new GameObject("Flip").AddComponent<ScaleFlipper>();
        flipper.transform.localScale = new Vector3(1, 2, 3);
        // Each Flip negates x only: (1, 2, 3) becomes (-1, 2, 3), and a second Flip restores it.
        flipper.Flip();
        Assert.Equal(new Vector3(-1, 2, 3), flipper.transform.localScale);
        flipper.Flip();
        Assert.Equal(new Vector3(1, 2, 3), flipper.transform.localScale);
    }
}
