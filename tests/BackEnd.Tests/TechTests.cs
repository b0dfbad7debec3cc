using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class TechTests : GameTest
{
    static void MouseAt(Vector3 world)
    {
        Vector3 screen = OnScreen(world);
        Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", screen.x, screen.y));
    }

    // A controller above the player's input that steers for one frame as it is told.
    class Steer : TankControl.Controller
    {
        public System.Func<TankControl, bool> control;

        public int GetPriority()
        {
            return 200;
        }

        public bool Control(TankControl tankControl)
        {
            return control(tankControl);
        }
    }

    [Fact]
    public void EnteringTheMainGameSpawnsThePlayersTech()
    {
        Tank tank = StartMainGame();
        Assert.Same(tank, Singleton.Manager<TankManager>.inst.PlayerTank);
        Assert.Equal(ManSpawn.PlayerTeam, tank.Team);
        Assert.Equal(Scene.StartingTech.blockSpecs.Select(s => s.m_BlockType), tank.blockman.IterateBlocks().Select(b => b.BlockType));
        Assert.Equal(new Vector3(-2, 0, 0), tank.blockman.IterateBlocks().ElementAt(3).cachedLocalPosition);
        Assert.Same(tank.blockman.GetFirstCockpit(), tank.blockman.GetRootBlock());
        Assert.True(tank.IsPlayer());
    }

    [Fact]
    public void HeldKeysDriveTheTechAndTheWheelZooms()
    {
        Tank tank = StartMainGame();
        var drives = new List<(float, float)>();
        tank.control.driveControlEvent += (drive, turn) => drives.Add((drive, turn));
        var fires = new List<int>();
        tank.control.manualAimFireEvent += (aim, fire) => fires.Add(fire);
        Run("hold W", "hold A", "hold Space", "run 1");
        Assert.Equal((1f, 1f), drives.Last());
        Assert.Equal(1, fires.Last());
        Run("release A", "hold S", "run 1");
        Assert.Equal((0f, 0f), drives.Last());

        float distance = TankCamera.inst.m_Distance;
        Run("scroll 1", "run 1");
        Assert.Equal(distance - tank.control.zoomStepManual, TankCamera.inst.m_Distance);

        // A controller of higher priority that claims the frame leaves the player's input out.
        tank.control.AddController(new Steer { control = c => true });
        Run("run 1");
        Assert.Equal((0f, 0f), drives.Last());
    }

    [Fact]
    public void SteeringCallsDriveTowardTheTarget()
    {
        Tank tank = StartMainGame();
        Vector3 ahead = tank.blockman.GetRootBlock().trans.forward;
        bool reached = false;
        var steer = new Steer();
        tank.control.AddController(steer);

        steer.control = c => { reached = c.DriveToDestination(ahead * 10f, 1f); return true; };
        Run("run 1");
        Assert.Equal((1f, 0f, false), (tank.control.TestDriveControl(), tank.control.TestTurnControl(), reached));

        steer.control = c => { reached = c.DriveToDestination(ahead * 1.5f, 1f); return true; };
        Run("run 1");
        Assert.True(reached);

        steer.control = c => c.DriveToDestination(-ahead * 10f, 1f) || true;
        Run("run 1");
        Assert.Equal(-1f, tank.control.TestDriveControl());

        steer.control = c => c.DriveToDestination(-ahead * 10f, 1f, TankControl.DriveRestriction.ForwardOnly) || true;
        Run("run 1");
        Assert.Equal(0f, tank.control.TestDriveControl());
        Assert.NotEqual(0f, tank.control.TestTurnControl());

        var aims = new List<float>();
        tank.control.targetedAimFireEvent += (position, radius) => aims.Add(radius);
        steer.control = c => { c.AimAtTarget(Vector3.zero, 3f); c.FireWeapons(); return true; };
        Run("run 1");
        Assert.Equal((3f, 1), (aims.Last(), tank.control.TestFireControl()));
    }

    [Fact]
    public void InSumoOutsidePlayNoControlIsSent()
    {
        Tank tank = StartMainGame();
        int sent = 0;
        tank.control.driveControlEvent += (drive, turn) => sent++;
        ManGameMode modes = Singleton.Manager<ManGameMode>.inst;
        modes.NextModeSetting.m_SwitchAction = () => modes.Switch<ModeSumo>(false);
        modes.NextModeSetting.SwitchToMode();
        Run("hold W", "run 2");
        Assert.Equal(0, sent);
    }
}
