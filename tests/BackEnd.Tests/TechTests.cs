/*
 * Plays the main game through scripted input and checks what the player's tech and the pointer do:
 * spawning, driving and turning, shooting, steering by a higher-priority controller, picking,
 * dragging and attaching blocks, making a tech from a cockpit, pulling blocks off and resetting;
 * small parts such as pooled effects, waypoints, the energy gauge and the cone filter come last.
 * The mouse is moved by projecting a world point to the screen with OnScreen and sending it as a
 * mouse command. Steer's delegate can be swapped between frames, so one tank can be given a
 * sequence of steering commands. The starting tech's 7 blocks are the base for later block counts.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class TechTests : GameTest
{
    /// <summary>
    /// The invariant culture keeps the decimal separator a dot whatever the machine's locale, so
    /// the mouse command parses the same everywhere.
    /// </summary>
    static void MouseAt(Vector3 world)
    {
        Vector3 screen = OnScreen(world);
        Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", screen.x, screen.y));
    }

    // A controller above the player's input that steers for one frame as it is told.
    class Steer : TankControl.Controller
    {
        /// <summary>
        /// Asked once per frame the controller is consulted; returning true claims the frame, which
        /// the facts below rely on.
        /// </summary>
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
        // The tank's blocks come out in the same order as the starting tech's specs, so index 3 is
        // the fourth spec, sitting at (-2, 0, 0) in tank space.
        Assert.Equal(Scene.StartingTech.blockSpecs.Select(s => s.m_BlockType), tank.blockman.IterateBlocks().Select(b => b.BlockType));
        Assert.Equal(new Vector3(-2, 0, 0), tank.blockman.IterateBlocks().ElementAt(3).cachedLocalPosition);
        // The first cockpit is also the root block.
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
        // W and A together give drive 1 and turn 1; Space gives fire 1.
        Run("hold W", "hold A", "hold Space", "run 1");
        Assert.Equal((1f, 1f), drives.Last());
        Assert.Equal(1, fires.Last());
        // With A released and S held beside W, forward and back cancel and no turn remains: (0,
        // 0).
        Run("release A", "hold S", "run 1");
        Assert.Equal((0f, 0f), drives.Last());

        float distance = TankCamera.inst.m_Distance;
        // One wheel notch pulls the camera in by exactly zoomStepManual.
        Run("scroll 1", "run 1");
        Assert.Equal(distance - tank.control.zoomStepManual, TankCamera.inst.m_Distance);

        // A controller of higher priority that claims the frame leaves the player's input out.
        tank.control.AddController(new Steer { control = c => true });
        // W and S are still held, yet Steer claims the frame without steering, so the drive stays
        // (0, 0).
        Run("run 1");
        Assert.Equal((0f, 0f), drives.Last());
    }

    [Fact]
    public void TheKeysDriveTheTechOverTheGroundAndTheCameraAndTheTilesFollow()
    {
        Tank tank = StartMainGame();
        Vector3 start = tank.trans.position;
        // 100 frames with W held, then 100 coasting: the tech must have gone more than 8 units
        // along z with under 0.1 drift in x.
        Run("hold W", "run 100", "release W", "run 100");
        Vector3 moved = tank.trans.position - start;
        Assert.True(moved.z > 8f && Mathf.Abs(moved.x) < 0.1f, moved.ToString());
        // The camera follows to within 2 units of its set distance.
        Assert.InRange((Camera.main.transform.position - tank.trans.position).magnitude, TankCamera.inst.m_Distance - 2f, TankCamera.inst.m_Distance + 2f);
        Assert.StartsWith("Tech Starter Tech (player), team 0, at (0.0, ", Commands.DescribeTechs());
        Assert.Contains("heading 0, 7 blocks", Commands.DescribeTechs());

        // A turns it to the left, D to the right; S takes it back.
        Run("hold A", "run 25", "release A", "run 30");
        Assert.True(tank.trans.forward.x < -0.3f);
        Assert.DoesNotContain("heading 0,", Commands.DescribeTechs());
        // D held twice as long undoes the left turn and goes past it to the right.
        Run("hold D", "run 50", "release D", "run 30");
        Assert.True(tank.trans.forward.x > 0.3f);
        start = tank.trans.position;
        Run("hold S", "run 50", "release S", "run 30");
        // S reverses: more than 3 units moved against the direction it faces.
        Assert.True(Vector3.Dot(tank.trans.position - start, tank.trans.forward) < -3f);

        // Going on, between the encounters, near the corner of its tile makes the tile past it.
        ManTerrain terrain = Singleton.Manager<ManTerrain>.inst;
        // A point in a tile not yet made: projecting it to ground fails until the tech has driven
        // near (-50, 0, -190).
        Vector3 farTile = new Vector3(-200f, 0f, -200f);
        Assert.False(terrain.TryProjectToGround(ref farTile));
        Chase(() => new Vector3(-50f, 0f, -190f), 5f, () => terrain.TryProjectToGround(ref farTile));
        Assert.True(terrain.TryProjectToGround(ref farTile));
    }

    [Fact]
    public void TheGunHurtsWhatIsInFrontUntilItsBlocksComeOff()
    {
        Tank tank = StartMainGame();
        // Side on, with a wheel before its cab.
        Tank target = Singleton.Manager<ManSpawn>.inst.SpawnTank(Scene.HelperTech, 2, tank.trans.position + Vector3.forward * 12f, Quaternion.Euler(0f, 90f, 0f), true, false, true);
        Run("run 20");
        Damageable[] blocks = target.EnumerateBlockModules<Damageable>().ToArray();
        // Total damage over the target's blocks, as the sum of max health minus health.
        System.Func<float> lost = () => blocks.Sum(b => b.m_MaxHealth - b.Health);

        // A shot from each gun, then none until they are ready again; its own tech is never hit.
        Run("hold Space", "run 1");
        // One frame of fire costs 20 in all; another 20 frames add nothing and 6 more bring it to
        // 40, so the guns are ready again between 21 and 27 frames after the first shot.
        Assert.Equal(20f, lost());
        Run("run 20");
        Assert.Equal(20f, lost());
        Run("run 6");
        Assert.Equal(40f, lost());
        // Every block on the firing tech is still at full health.
        Assert.All(tank.EnumerateBlockModules<Damageable>(), b => Assert.Equal(b.m_MaxHealth, b.Health));

        // Space stays held; up to 200 frames run until the target's 3 blocks drop, and exactly one
        // must have come off.
        for (int i = 0; i < 200 && target.blockman.blockCount == 3; i++)
        {
            Engine.RunFrame();
        }
        Assert.Equal(2, target.blockman.blockCount);
    }

    [Fact]
    public void AGamepadStickAddsToTheKeysAndTheTouchStickDrivesAndBoosts()
    {
        Tank tank = StartMainGame();
        var drives = new List<(float, float)>();
        tank.control.driveControlEvent += (drive, turn) => drives.Add((drive, turn));
        var boosts = new List<bool>();
        tank.control.boostControlEvent += boost => boosts.Add(boost);
        // Index 0 selects the J0 axes, so J0Vert is read.
        tank.control.SetControllerIndex(0);
        Engine.SetAxis("J0Vert", 0.6f);
        Run("run 1");
        // A J0Vert of 0.6 gives drive -0.6: the sign is flipped.
        Assert.Equal(-0.6f, drives.Last().Item1, 3);
        Run("hold W", "run 1");
        // W held with the stick still at 0.6 gives a full 1.
        Assert.Equal(1f, drives.Last().Item1);
        Run("release W");
        Engine.SetAxis("J0Vert", 0f);

        // In Stick mode held W still yields some drive, but the first push does not boost.
        tank.control.controlMode = TankControl.InputMode.Stick;
        Run("hold W", "run 10");
        Assert.NotEqual((0f, 0f), drives.Last());
        Assert.False(boosts.Last());
        // Pushing the stick again soon after the last push boosts.
        Run("release W", "run 20", "hold W", "run 3", "release W", "run 6", "hold W", "run 3");
        Assert.True(boosts.Last());
    }

    [Fact]
    public void ATechWhoseRootBlockDiesFallsApartIntoLooseBlocks()
    {
        Tank player = StartMainGame();
        // Enemy on team 1, 8 units off on both x and z.
        Tank enemy = Singleton.Manager<ManSpawn>.inst.SpawnTank(Scene.EnemyTech, 1, player.trans.position + new Vector3(8f, 0f, 8f), Quaternion.identity, false, false, true);
        TankBlock[] blocks = enemy.blockman.IterateBlocks().ToArray();
        Tank destroyed = null;
        Singleton.Manager<TankManager>.inst.TankDestroyedEvent.Subscribe((tank, source) => destroyed = tank);
        // Losing block 1 leaves the tech together: block 2 is still on it.
        blocks[1].GetComponent<Damageable>().TryToDamage(1000f, player);
        Assert.Same(enemy, blocks[2].tank);
        // Killing block 0, the root, destroys the tech: the event names it, the root's visible
        // goes inactive, and block 2 stays active as a loose block with no tank.
        blocks[0].GetComponent<Damageable>().TryToDamage(1000f, player);
        Assert.Same(enemy, destroyed);
        Assert.False(blocks[0].visible.isActive);
        Assert.True(blocks[2].visible.isActive && !blocks[2].tank);
    }

    [Fact]
    public void SteeringCallsDriveTowardTheTarget()
    {
        Tank tank = StartMainGame();
        // The root block's facing gives straight ahead; the targets below are multiples of it from
        // the origin.
        Vector3 ahead = tank.blockman.GetRootBlock().trans.forward;
        bool reached = false;
        var steer = new Steer();
        tank.control.AddController(steer);

        // Ten ahead: full drive, no turn, not yet reached.
        steer.control = c => { reached = c.DriveToDestination(ahead * 10f, 1f); return true; };
        Run("run 1");
        Assert.Equal((1f, 0f, false), (tank.control.TestDriveControl(), tank.control.TestTurnControl(), reached));

        // At 1.5 ahead with a radius of 1 the call reports the target reached.
        steer.control = c => { reached = c.DriveToDestination(ahead * 1.5f, 1f); return true; };
        Run("run 1");
        Assert.True(reached);

        // The || true makes the delegate claim the frame whatever DriveToDestination returns; a
        // target behind gives drive -1, reversing.
        steer.control = c => c.DriveToDestination(-ahead * 10f, 1f) || true;
        Run("run 1");
        Assert.Equal(-1f, tank.control.TestDriveControl());

        // ForwardOnly rules out reversing, so the same target gives drive 0 and the tech turns
        // instead.
        steer.control = c => c.DriveToDestination(-ahead * 10f, 1f, TankControl.DriveRestriction.ForwardOnly) || true;
        Run("run 1");
        Assert.Equal(0f, tank.control.TestDriveControl());
        Assert.NotEqual(0f, tank.control.TestTurnControl());

        var aims = new List<float>();
        tank.control.targetedAimFireEvent += (position, radius) => aims.Add(radius);
        // AimAtTarget's radius of 3 reaches targetedAimFireEvent, and FireWeapons sets fire
        // control to 1.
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
        // The switch action is replaced so SwitchToMode enters ModeSumo; there, two frames of W
        // send no drive event at all.
        modes.NextModeSetting.m_SwitchAction = () => modes.Switch<ModeSumo>(false);
        modes.NextModeSetting.SwitchToMode();
        Run("hold W", "run 2");
        Assert.Equal(0, sent);
    }
}

public class PointerAndBuildingTests : GameTest
{
    static void MouseAt(Vector3 world)
    {
        Vector3 screen = OnScreen(world);
        Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", screen.x, screen.y));
    }

    /// <summary>
    /// Spawns a loose block of the given type as an item, unrotated.
    /// </summary>
    static Visible SpawnLoose(BlockTypes type, Vector3 position)
    {
        return Singleton.Manager<ManSpawn>.inst.SpawnItem(new ItemTypeInfo(ObjectTypes.Block, (int)type), position, Quaternion.identity);
    }

    [Fact]
    public void PointerPicksUnderTheMouseAndSendsButtonsUnlessAMenuIsOpen()
    {
        Tank tank = StartMainGame();
        TankBlock cockpit = tank.blockman.GetFirstCockpit();
        var events = new List<(PointerControl.Event, bool)>();
        PointerControl.inst.mouseEvent += (e, down) => events.Add((e, down));
        MouseAt(cockpit.centreOfMassWorld);
        Run("press left", "run 1");
        Assert.Same(tank, PointerControl.inst.targetTank);
        Assert.Same(cockpit.visible, PointerControl.inst.targetVisible);
        Run("letgo left", "scroll 2", "run 1");
        // Press and release give LMB down then up; scroll 2 gives two MWheel events, both true.
        Assert.Equal(new[] { (PointerControl.Event.LMB, true), (PointerControl.Event.LMB, false), (PointerControl.Event.MWheel, true), (PointerControl.Event.MWheel, true) }, events);

        // With the pause screen open, a press picks nothing and sends no events.
        Singleton.Manager<ManUI>.inst.GoToScreen(ManUI.ScreenType.Pause);
        events.Clear();
        Run("press left", "run 1");
        Assert.Null(PointerControl.inst.targetObject);
        Assert.Empty(events);
    }

    [Fact]
    public void DoubleClickingAFriendlyTechTakesControlOfIt()
    {
        Tank tank = StartMainGame();
        // A second tech on the player's team, 6 to the side and 4 ahead.
        Tank other = Singleton.Manager<ManSpawn>.inst.SpawnTank(Scene.StartingTech, ManSpawn.PlayerTeam, tank.trans.position + new Vector3(6f, 0f, 4f), Quaternion.identity, true, false, true);
        Run("run 2");
        MouseAt(other.blockman.GetFirstCockpit().centreOfMassWorld);
        // The first click only targets the other tech; clicking it again makes it the player tank.
        Run("press left", "run 1", "letgo left", "run 1");
        Assert.Same(other, PointerControl.inst.targetTank);
        Assert.Same(tank, Singleton.playerTank);
        Run("press left", "run 1", "letgo left", "run 1");
        Assert.Same(other, Singleton.playerTank);
    }

    [Fact]
    public void ADraggedBlockSnapsToTheTechTurnsAndAttaches()
    {
        Tank tank = StartMainGame();
        // Loose block 1 up and 3 behind the tech's bounds centre.
        Visible block = SpawnLoose(BlockTypes.GSOBlock_111, tank.boundsCentreWorld + new Vector3(0f, 1f, -3f));
        Run("run 1");
        MouseAt(block.centrePosition);
        Run("press left", "run 1");
        Assert.Same(block.block, Singleton.Manager<TankBuilder>.inst.DraggingBlock);
        Vector3 top = tank.trans.TransformPoint(new Vector3(0f, 0.5f, 0f));
        MouseAt(top);
        // Three frames over the top of the tech let the dragged block snap there for placing.
        Run("run 3");
        Assert.True(Singleton.Manager<TankBuilder>.inst.IsPlacingBlock(block.block));
        Quaternion before = block.trans.rotation;
        // A right click turns the held block.
        Run("press right", "run 1", "letgo right", "run 1");
        Assert.NotEqual(before, block.trans.rotation);
        // The block rotation keys turn it too.
        before = block.trans.rotation;
        Run("hold X", "run 1", "release X", "run 1");
        Assert.NotEqual(before, block.trans.rotation);
        before = block.trans.rotation;
        Run("hold Z", "run 1", "release Z", "run 1");
        Assert.NotEqual(before, block.trans.rotation);
        // Letting go attaches it: the 7 starting blocks become 8.
        Run("letgo left", "run 1");
        Assert.Same(tank, block.block.tank);
        Assert.Equal(8, tank.blockman.blockCount);
    }

    [Fact]
    public void ReleasedInTheOpenACockpitMakesATechAndABlockIsThrown()
    {
        Tank tank = StartMainGame();
        // Open ground 6 units to the side, away from the tech.
        Vector3 open = tank.boundsCentreWorld + new Vector3(-6f, 1f, -2f);
        Visible cockpit = SpawnLoose(BlockTypes.GSOCockpit_111, open);
        Run("run 1");
        MouseAt(cockpit.centrePosition);
        // Clicking and letting go a loose cockpit in the open makes a new player-team tech named
        // Player Tech #1, listed with the others.
        Run("press left", "run 1", "letgo left", "run 1");
        Tank made = cockpit.block.tank;
        Assert.True(made);
        Assert.Equal(("Player Tech #1", ManSpawn.PlayerTeam), (made.name, made.Team));
        Assert.Contains(made, Singleton.Manager<TankManager>.inst.EnumerateTanks());

        Visible block = SpawnLoose(BlockTypes.GSOBlock_111, open + new Vector3(0f, 0f, -3f));
        Run("run 1");
        Vector3 start = OnScreen(block.centrePosition);
        Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", start.x, start.y), "press left", "run 1");
        // Pressed on the block, moved 40 pixels in screen y, then let go: it is thrown rather than
        // attached, with an upward speed over 1.
        Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", start.x, start.y + 40), "run 1", "letgo left", "run 1");
        Assert.False(block.block.tank);
        Assert.True(block.rbody.velocity.y > 1f);
    }

    [Fact]
    public void DraggingABlockAwayPullsItOffTheTech()
    {
        Tank tank = StartMainGame();
        TankBlock side = tank.blockman.IterateBlocks().ElementAt(1);
        Vector3 start = OnScreen(side.centreOfMassWorld);
        Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", start.x, start.y), "press left", "run 1");
        // Pressing alone leaves the block attached; moving 100 pixels away tears it off, leaving 6
        // of the 7 blocks.
        Assert.Same(tank, side.tank);
        Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", start.x, start.y + 100), "run 1");
        Assert.False(side.tank);
        Assert.Equal(6, tank.blockman.blockCount);
        Run("letgo left", "run 1");
    }

    [Fact]
    public void ResetPositionPutsTheTechUprightOnTheGround()
    {
        Tank tank = StartMainGame();
        // Rolled 90 degrees onto its side with a yaw of 30.
        tank.trans.rotation = Quaternion.Euler(0f, 30f, 90f);
        Singleton.Manager<ManUI>.inst.GoToScreen(ManUI.ScreenType.Pause);
        Run("click Reset Position");
        // Reset keeps the yaw of 30 to two decimals, sets up straight, and leaves the bounds
        // centre 0.4 to 1.6 above the ground below it.
        Assert.Equal(30f, tank.trans.eulerAngles.y, 2);
        Assert.Equal(Vector3.up, tank.trans.up);
        float ground = Singleton.Manager<ManTerrain>.inst.ProjectToGround(tank.boundsCentreWorld, false).y;
        Assert.InRange(tank.boundsCentreWorld.y - ground, 0.4f, 1.6f);
    }
}

public class SmallPartsTests : GameTest
{
    [Fact]
    public void PooledEffectsRecycleAndSpawnOnTheirFirstUpdate()
    {
        Scene.Build();
        Run("run 1");
        // The spawner does nothing in its own frame; the effect appears at (1, 2, 3) only after
        // the next update.
        SpawnOnFirstUpdate spawner = Scene.DebrisSpawner.Spawn(new Vector3(1f, 2f, 3f));
        Assert.DoesNotContain(Object.FindObjectsOfType<RecycleAfterTime>(), e => e.transform.position == new Vector3(1f, 2f, 3f));
        Run("run 1");
        RecycleAfterTime effect = Object.FindObjectsOfType<RecycleAfterTime>().Single();
        Assert.Equal(new Vector3(1f, 2f, 3f), effect.transform.position);
        // Still active 100 frames after appearing, inactive by 102: recycling deactivates the
        // object rather than destroying it.
        Run("run 99");
        Assert.True(effect.gameObject.activeInHierarchy);
        Run("run 2");
        Assert.False(effect.gameObject.activeInHierarchy);
    }

    [Fact]
    public void AWaypointsDeathIsToldAndItGoesBackToItsPool()
    {
        Scene.Build();
        Run("run 1");
        Visible visible = Singleton.Manager<ManSpawn>.inst.SpawnItem(new ItemTypeInfo(ObjectTypes.Waypoint), Vector3.zero, Quaternion.identity);
        Visible told = null;
        visible.Waypoint.DeathEvent.Subscribe(v => told = v);
        // Kill raises DeathEvent with the waypoint's visible and sends it back to its pool,
        // leaving it inactive.
        visible.Waypoint.Kill();
        Assert.Same(visible, told);
        Assert.False(visible.isActive);
    }

    [Fact]
    public void EnergyGaugeLightsItsLEDsForAFullness()
    {
        Scene.Build();
        Run("run 1");
        Visible fuel = Singleton.Manager<ManSpawn>.inst.SpawnItem(new ItemTypeInfo(ObjectTypes.Block, (int)BlockTypes.GSOFuelTank_121), Vector3.zero, Quaternion.identity);
        EnergyGauge gauge = fuel.GetComponent<EnergyGauge>();
        // The same fullness is fed 100 times before the LEDs are read.
        for (int i = 0; i < 100; i++)
        {
            gauge.UpdateDisplay(0.5f);
        }
        // LEDs are ordered by renderer name; at 0.5 of four, the first two are yellow and none
        // blink.
        Material[] leds = fuel.GetComponentsInChildren<MeshRenderer>(true).OrderBy(r => r.name).Select(r => r.material).ToArray();
        Assert.Equal(new[] { Color.yellow, Color.yellow, Color.black, Color.black }, leds.Select(m => m.GetColor("_MainColor")));
        Assert.All(leds, m => Assert.Equal(0f, m.GetFloat("_Blink")));
        for (int i = 0; i < 100; i++)
        {
            gauge.UpdateDisplay(0.1f);
        }
        // At 0.1 the first LED's _Blink becomes 10.
        Assert.Equal(10f, leds[0].GetFloat("_Blink"));
    }

    [Fact]
    public void ConeFilterKeepsWhatIsInRangeAndAngle()
    {
        Scene.Build();
        Run("run 1");
        ManSpawn spawn = Singleton.Manager<ManSpawn>.inst;
        var chunk = new ItemTypeInfo(ObjectTypes.Block, (int)BlockTypes.GSOBlock_111);
        Visible ahead = spawn.SpawnItem(chunk, new Vector3(0f, 0f, 5f), Quaternion.identity);
        // Also 5 units out, but turned 60 degrees off forward.
        Visible aside = spawn.SpawnItem(chunk, Quaternion.Euler(0f, 60f, 0f) * new Vector3(0f, 0f, 5f), Quaternion.identity);
        Visible far = spawn.SpawnItem(chunk, new Vector3(0f, 0f, 15f), Quaternion.identity);
        Visible ignored = spawn.SpawnItem(chunk, new Vector3(0f, 0f, 4f), Quaternion.identity);
        // Range 10 and angle 90 from the origin facing forward: aside falls outside the angle, far
        // lies 15 out, ignored is dropped by the predicate, leaving ahead at distSq 25, that is 5
        // squared.
        var found = new[] { ahead, aside, far, ignored }.ConeFilter(10f, 90f, Vector3.zero, Vector3.forward, true, v => v == ignored).ToList();
        Assert.Equal(new[] { ahead }, found.Select(f => f.visible));
        Assert.Equal(25f, found[0].distSq, 2);
    }
}
