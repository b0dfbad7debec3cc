/*
 * Plays the first-time tutorial and the scripted test scenes through from input, checking the
 * on-screen message, which blocks are offered and accepted, which techs spawn and what state is
 * left behind. Shown reads the current on-screen message and Text fetches the expected localised
 * line, so each step compares the two. RunUntil, Drive and Drag wrap the frame loop: each runs
 * frames until a condition holds or a limit is hit, so the next step can assume the state it
 * waited for. Raising timeScale and fixedDeltaTime lets long waits in the graphs pass in few
 * frames.
 */
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
    static string Shown
    {
        get { return Singleton.Manager<ManOnScreenMessages>.inst.m_Text.text; }
    }

    static string Text(LocalisationEnums.FTUEMessages key)
    {
        return Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.FTUEMessages, (int)key);
    }

    static ManFTUE FTUE
    {
        get { return Singleton.Manager<ManFTUE>.inst; }
    }

    /// <summary>
    /// Runs at most frames frames, stopping once done holds, then asserts done so a timeout fails
    /// right here.
    /// </summary>
    static void RunUntil(System.Func<bool> done, int frames = 1000)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            Engine.RunFrame();
        }
        Assert.True(done());
    }

    static void MouseAt(Vector3 world)
    {
        Vector3 screen = OnScreen(world);
        Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", screen.x, screen.y));
    }

    static TankBlock[] Loose(BlockTypes type)
    {
        // Blocks of the type on no tech; !b.tank uses Unity's bool conversion, so a destroyed tank
        // counts as none.
        return Object.FindObjectsOfType<TankBlock>().Where(b => b.BlockType == type && !b.tank).ToArray();
    }

    // The player drags the block with the mouse to that cell of their tech and lets it go there.
    static void Drag(TankBlock block, Vector3 cell)
    {
        MouseAt(block.centreOfMassWorld);
        Run("press left", "run 1");
        MouseAt(Singleton.playerTank.trans.TransformPoint(cell));
        // Three frames with the block held over the cell let it snap before it is let go.
        Run("run 3", "letgo left", "run 1");
    }

    static void Destroy(Tank tank)
    {
        // The modules are copied to a list first, so the loop walks a fixed set while each block
        // takes its full health in damage.
        foreach (Damageable block in tank.EnumerateBlockModules<Damageable>().ToList())
        {
            block.TryToDamage(block.m_MaxHealth, null);
        }
    }

    [Fact]
    public void TheFirstBuildDropsEachPartInTurnUntilTheTechIsBuiltAndTheBeamLeft()
    {
        Scene.Build();
        // A game left with the camera turned: the next new game teaches the camera again.
        Run("run 1", "click New Game");
        RunUntil(() => FTUE.IsRunning(FTUESequence.Tutorial, 1) && Shown != "");
        // Turns the camera with Q, then quits through Escape and Exit without saving before
        // starting again.
        Run("hold Q", "run 30", "release Q", "run 30", "hold Escape", "run 1", "release Escape", "click Exit", "click No", "click New Game");
        RunUntil(() => FTUE.IsRunning(FTUESequence.Tutorial, 1) && Shown != "");
        Tank tank = Singleton.playerTank;
        Assert.Equal(new[] { BlockTypes.GSOCockpit_111 }, tank.blockman.IterateBlocks().Select(b => b.BlockType));
        // The new tech is a lone cockpit in the beam, HUD hidden, with the welcome and cockpit
        // lines shown together.
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgWelcome) + "\n" + Text(LocalisationEnums.FTUEMessages.msgCockpitFacing), Shown);
        Assert.True(tank.beam.IsActive);
        Assert.False(Singleton.Manager<ManHUD>.inst.IsShowing);

        // After the welcome, the hint to turn the camera stays until it has turned 30 degrees.
        Run("run 460");
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgTurnCamera), Shown);
        Assert.Empty(Loose(BlockTypes.GSOBlock_111));
        // Four frames of Q leave the hint up; five more pass 30 degrees and the first standard
        // block is offered.
        Run("hold Q", "run 4", "release Q", "run 1");
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgTurnCamera), Shown);
        Run("hold Q", "run 5", "release Q", "run 100");
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgStdBlockFirst), Shown);

        // The block goes only where the filter lets it: behind the cab.
        TankBlock block = Loose(BlockTypes.GSOBlock_111).Single();
        // Dropped above the cab, the block is refused and stays loose.
        Drag(block, new Vector3(0f, 1f, 0f));
        Assert.False(block.tank);
        Run("run 100");
        // No wheels are offered while the block is still loose.
        Assert.Empty(Loose(BlockTypes.GSOWheelSmall_111));
        Drag(block, new Vector3(0f, 0f, -1f));
        // Behind the cab it attaches at (0, 0, -1).
        Assert.Same(tank, block.tank);
        Assert.Equal(new Vector3(0f, 0f, -1f), block.cachedLocalPosition);

        Run("run 100");
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgAttachWheels), Shown);
        TankBlock[] wheels = Loose(BlockTypes.GSOWheelSmall_111);
        Assert.Equal(4, wheels.Length);
        // Two wheels beside the block and two beside the cab; the gun is offered only after all
        // four are on, and the plough not yet.
        Vector3[] sides = { new Vector3(1f, 0f, -1f), new Vector3(-1f, 0f, -1f), new Vector3(1f, 0f, 0f), new Vector3(-1f, 0f, 0f) };
        for (int i = 0; i < 4; i++)
        {
            Assert.Empty(Loose(BlockTypes.GSOMGunFixed_111));
            Drag(wheels[i], sides[i]);
            Assert.Same(tank, wheels[i].tank);
        }
        Assert.Empty(Loose(BlockTypes.GSOPlough_311));

        Run("run 100");
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgAttachGun), Shown);
        Drag(Loose(BlockTypes.GSOMGunFixed_111).Single(), new Vector3(0f, 1f, 0f));
        Run("run 100");
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgAttachPlough), Shown);
        Drag(Loose(BlockTypes.GSOPlough_311).Single(), new Vector3(0f, 0f, 1f));
        Run("run 1");
        // Cockpit, block, four wheels, gun and plough make 8 blocks.
        Assert.Equal(8, tank.blockman.blockCount);
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgExitBeam), Shown);

        // Leaving the beam ends the part and the first fight starts.
        Run("hold B", "run 1", "release B", "run 2");
        Assert.False(tank.beam.IsActive);
        Assert.True(Singleton.Manager<ManHUD>.inst.IsShowing);
        Assert.False(FTUE.IsRunning(FTUESequence.Tutorial, 1));
        Assert.True(FTUE.IsRunning(FTUESequence.Tutorial, 2));
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgTryDriving), Shown);

        // The population has techs of its own to send against the tech the player has built.
        Singleton.Manager<Population>.inst.SpawnRandomOfPlayerSize();
        // Within 100 frames the population spawns a tech named Scout Tech.
        RunUntil(() => Others().Any(t => t.name == "Scout Tech"), 100);
    }

    static Tank[] Others()
    {
        return Singleton.Manager<TankManager>.inst.EnumerateTanks().Where(t => !t.IsPlayer()).ToArray();
    }

    // The player drives ahead with W until the tech has gone that far over the ground.
    static void Drive(Tank tank, float distance)
    {
        // Distance is taken on the ground plane with y zeroed; up to 1000 frames of W, then 20
        // more to coast.
        Vector3 start = tank.trans.position.SetY(0f);
        Run("hold W");
        for (int i = 0; i < 1000 && (tank.trans.position.SetY(0f) - start).magnitude < distance; i++)
        {
            Engine.RunFrame();
        }
        Run("release W", "run 20");
    }

    [Fact]
    public void TheFirstFightIsPlayedThroughUntilTheGameIsHandedOver()
    {
        Tank player = StartMainGame();
        // Part 2 is started straight on a main game, skipping part 1.
        FTUE.StartSequence(FTUESequence.Tutorial, 2);
        Run("run 2");
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgTryDriving), Shown);
        Assert.Equal(ManFTUE.SaveStates.Tutorial, Singleton.Manager<ManSaveGame>.inst.CurrentState.m_FTUEState);
        // 11 units of driving bring the shooting hint, still with no enemy.
        Drive(player, 11f);
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgTryShooting), Shown);
        Assert.Empty(Others());

        // One shot brings the First Enemy within 100 frames, 10 to 35 units away.
        Run("hold Space", "run 1", "release Space");
        RunUntil(() => Others().Length == 1, 100);
        Tank enemy = Others().Single();
        Assert.Equal("First Enemy", enemy.name);
        Assert.InRange((enemy.trans.position - player.trans.position).SetY(0f).magnitude, 10f, 35f);
        Run("run 1");
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgShootCockpit), Shown);

        // It shoots at the player, whose tech is healed of its hits at once.
        var sources = new System.Collections.Generic.List<Component>();
        player.DamageEvent.Subscribe((damage, source) => sources.Add(source));
        // Waits until the enemy shows up among the damage sources, then every player block must be
        // back at full health.
        RunUntil(() => sources.Contains(enemy), 500);
        Assert.All(player.EnumerateBlockModules<Damageable>(), b => Assert.Equal(b.m_MaxHealth, b.Health));

        // The player hunts it down and shoots it apart, then takes one of its blocks.
        Chase(() => enemy.boundsCentreWorld, 10f, () => Others().Length == 0, fire: true, frames: 8000);
        Assert.Empty(Others());
        Run("run 50");
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgTryScavenge) + "\n" + Text(LocalisationEnums.FTUEMessages.msgGrabAndAttachBlock), Shown);
        // The loose block nearest the player's tech.
        TankBlock scrap = Object.FindObjectsOfType<TankBlock>().Where(b => !b.tank).OrderBy(b => (b.centreOfMassWorld - player.boundsCentreWorld).sqrMagnitude).First();
        // The condition never holds, so the chase runs all 400 frames and ends near the scrap.
        Chase(() => scrap.centreOfMassWorld, 6f, () => false, frames: 400);
        // Shot apart at close range, its blocks may lie under the player's tech: the player backs off.
        Run("hold S", "run 30", "release S", "run 20");
        // Attached in front of the cab, it leads to the closing messages within 1000 frames.
        Drag(scrap, new Vector3(0f, 0f, 1f));
        Assert.Same(player, scrap.tank);
        RunUntil(() => Shown == Text(LocalisationEnums.FTUEMessages.msgYouCanRedesignAnyTime) + "\n" + Text(LocalisationEnums.FTUEMessages.msgMoreEnemies), 1000);
        // Part 2 is over, the controller and explainer sequences run, the tutorial is done, a game
        // is saved, the population is automatic and encounter prompts are on.
        Assert.False(FTUE.IsRunning(FTUESequence.Tutorial, 2));
        Assert.True(FTUE.IsRunning(FTUESequence.Controllers, 0));
        Assert.True(FTUE.IsRunning(FTUESequence.Explainers, 1));
        Assert.True(FTUE.TutorialDone);
        Assert.True(Singleton.Manager<ManSaveGame>.inst.SaveExists(true, "game"));
        Assert.True((bool)JObject.Parse(Singleton.Manager<Population>.inst.Save())["m_Automatic"]);
        Assert.True(Singleton.Manager<ManEncounter>.inst.EncounterPrompts);
    }

    [Fact]
    public void WithoutAShotTheFirstEnemyComesOnceThePlayerHasDrivenFarEnough()
    {
        Tank player = StartMainGame();
        FTUE.StartSequence(FTUESequence.Tutorial, 2);
        Run("run 2");
        // Two drives of 11 are not enough; the third brings the First Enemy.
        Drive(player, 11f);
        Drive(player, 11f);
        Assert.Empty(Others());
        Drive(player, 11f);
        RunUntil(() => Others().Length == 1, 100);
        Tank enemy = Others().Single();
        Assert.Equal("First Enemy", enemy.name);
        // It comes at the player who waits, held to 0.4 of full throttle.
        Assert.Equal(0.4f, enemy.GetComponentInChildren<ModuleAIBot>().m_MaxThrottleLimit, 3);
        // Over 600 frames it must close the gap by more than 5 units.
        float far = (enemy.boundsCentreWorld - player.boundsCentreWorld).magnitude;
        Run("run 600");
        Assert.True((enemy.boundsCentreWorld - player.boundsCentreWorld).magnitude < far - 5f);
    }

    [Fact]
    public void LeavingTheMainGameStopsTheTutorialAndGivesBackWhatItHeldBack()
    {
        Scene.Build();
        Run("run 1", "click New Game");
        RunUntil(() => FTUE.IsRunning(FTUESequence.Tutorial, 1) && Shown != "");
        // Block removal is held back during part 1.
        Assert.True(ManGameMode.Mode<ModeMain>.inst.TutorialDisableBlockRemoval);
        Singleton.Manager<ManUI>.inst.GoToScreen(ManUI.ScreenType.MainMenu);
        // Leaving for Defense through the main menu stops part 1, hides its object, lifts every
        // held-back restriction and shows the HUD.
        Run("click Defense", "run 1");
        Assert.False(FTUE.IsRunning(FTUESequence.Tutorial, 1));
        Assert.False(Scene.BuildFirstTankPart.activeSelf);
        Assert.False(ManGameMode.Mode<ModeMain>.inst.TutorialDisableBlockRemoval);
        Assert.False(ManGameMode.Mode<ModeMain>.inst.TutorialDisableBlockRotation);
        Assert.False(ManGameMode.Mode<ModeMain>.inst.TutorialDisableBeamToggle);
        Assert.True(Singleton.Manager<ManHUD>.inst.IsShowing);
    }

    static Tank Named(string name)
    {
        // Null when no non-player tech has the name, so !Named(...) turns true once it is gone;
        // two with the same name would throw.
        return Others().SingleOrDefault(t => t.name == name);
    }

    [Fact]
    public void TheBaseCaptureSceneIsWonByShootingTheHarvesterAndTheGuard()
    {
        Scene.Build();
        Scene.LoadTestScene("base-capture");
        Run("run 2");
        Assert.Equal("Starter Tech", Singleton.playerTank.name);
        Assert.False(FTUE.IsRunning(FTUESequence.Tutorial, 1));
        BaseTutorialTest capture = Scene.BaseCapture.ExposedVariables;
        Tank enemyBase = Named("Enemy Base");
        Tank harvester = Named("Thief Tech");
        Tank guard = Named("Guard Tech");
        foreach (var (tank, place) in new[] { (enemyBase, capture.Base_Placement), (harvester, capture.Harvest_Placement), (guard, capture.Guard_Placement) })
        {
            // Each tech stands within 0.01 of its placement on the ground plane, on team 1.
            Assert.True((tank.trans.position - place.m_PositionWithFacing.position).SetY(0f).magnitude < 0.01f);
            Assert.Equal(1, tank.Team);
        }
        Assert.Equal(ModuleAIBot.AITypes.Guard, guard.GetComponentInChildren<ModuleAIBot>().m_AIType);

        // The guard is shot first; the base stays on team 1 until the harvester is gone too, then
        // passes to the player's team.
        Chase(() => guard.boundsCentreWorld, 10f, () => !Named("Guard Tech"), fire: true);
        Run("run 5");
        Assert.Equal(1, enemyBase.Team);
        Chase(() => harvester.boundsCentreWorld, 10f, () => !Named("Thief Tech"), fire: true);
        Run("run 3");
        Assert.Equal(ManSpawn.PlayerTeam, enemyBase.Team);
        Assert.True(Singleton.playerTank);
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgHereIsBase), Shown);
        ManOverlay overlay = Singleton.Manager<ManOverlay>.inst;
        // The radar gets an info panel and a plain block does not.
        Assert.True(overlay.IsInfoPanelRegisteredForType(new ItemTypeInfo(ObjectTypes.Block, (int)BlockTypes.GSORadar_111)));
        Assert.False(overlay.IsInfoPanelRegisteredForType(new ItemTypeInfo(ObjectTypes.Block, (int)BlockTypes.GSOBlock_111)));
        // Encounter (0, 0) has ended, the capture component is gone and nothing logged an error.
        Assert.True(Singleton.Manager<ManEncounter>.inst.IsEncounterEnded(0, 0));
        Assert.False(Scene.BaseCapture);
        Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Error"));
        // Leaving the game takes the wrecks with it: the race's ground after it is clear.
        Assert.NotEmpty(LooseItems());
        // Quits without saving and starts Checkpoint Challenge; once the new player tech is
        // grounded, no loose items remain.
        Run("hold Escape", "run 1", "release Escape", "click Exit", "click No", "click Experiments", "click Checkpoint Challenge");
        RunUntil(() => Singleton.playerTank && Singleton.playerTank.grounded);
        Assert.Empty(LooseItems());
    }

    [Fact]
    public void TheTestTimelineStartsOverWhenReEnabledWarnsThenSendsTheBehemothAndTwoMoreOnceItIsShot()
    {
        Scene.Build();
        Scene.LoadTestScene("test-timeline");
        // Two seconds a frame while the graph waits.
        Time.timeScale = 100f;
        Time.fixedDeltaTime = 2f;
        Run("run 250");
        // Turning the graph's object off and on starts its timeline over.
        Scene.TestTimeline.gameObject.SetActive(false);
        Scene.TestTimeline.gameObject.SetActive(true);
        // 440 frames after the restart the warning has not come; it shows within 20 more, before
        // any tech.
        Run("run 440");
        Assert.NotEqual(Text(LocalisationEnums.FTUEMessages.msgBehemothComing), Shown);
        RunUntil(() => Shown == Text(LocalisationEnums.FTUEMessages.msgBehemothComing), 20);
        Assert.Empty(Others());
        RunUntil(() => Shown == Text(LocalisationEnums.FTUEMessages.msgBehemothHere), 10);
        RunUntil(() => Others().Length == 1, 10);
        Tank behemoth = Named("Behemoth");
        Assert.NotNull(behemoth);

        // The player shoots it apart, in time as it runs.
        Time.timeScale = 1f;
        // Back to real time for the fight, then sped up again for the wait.
        Time.fixedDeltaTime = 0.02f;
        Chase(() => behemoth.boundsCentreWorld, 10f, () => !Named("Behemoth"), fire: true);
        Assert.True(Singleton.playerTank);
        Time.timeScale = 100f;
        Time.fixedDeltaTime = 2f;
        // 140 sped-up frames pass with no techs; then an Enemy Tech and a Thief Tech arrive within
        // 20.
        Run("run 140");
        Assert.Empty(Others());
        RunUntil(() => Others().Length == 2, 20);
        Assert.Equal(new[] { "Enemy Tech", "Thief Tech" }, Others().Select(t => t.name).OrderBy(n => n));
    }

    [Fact]
    public void AGraphRunsOnlyOnceAMasterIsInTheSceneAndOnlyOnItsOwnRuntimeVersion()
    {
        Scene.Build();
        // With the scene's master removed, the enabled capture graph spawns nothing; adding a
        // master lets it spawn its 3 techs within 2 frames.
        Object.DestroyImmediate(uScript_MasterComponent.LatestMaster);
        Run("run 1", "click New Game");
        RunUntil(() => Singleton.playerTank);
        Scene.BaseCapture.enabled = true;
        Run("run 5");
        Assert.Empty(Others());
        new GameObject("uScript").AddComponent<uScript_MasterComponent>();
        Run("run 2");
        Assert.Equal(3, Others().Length);

        // A graph made for another runtime says so and runs nothing.
        try
        {
            // With the runtime version at 1.0, the new graph logs that it is incompatible and
            // spawns nothing.
            uScript_MasterComponent.Version = "1.0";
            var other = new GameObject("Other Base");
            // Kept inactive so the graph's variables are filled in before Unity runs its Awake and
            // OnEnable.
            other.SetActive(false);
            BaseTutorialTest graph = other.AddComponent<BaseTutorialTest_Component>().ExposedVariables;
            graph.Base_Prefab = Scene.BaseCapture.ExposedVariables.Base_Prefab;
            graph.Base_Placement = Scene.Placement(other.transform, "Other Base Placement", new Vector3(-40f, 0f, 40f), Vector3.back);
            other.SetActive(true);
            Run("run 5");
            Assert.Contains("Error: The generated code is not compatible with your current uScript Runtime 1.0", Engine.Logs);
            Assert.Equal(3, Others().Length);
        }
        finally
        {
            // Restored in finally so later tests run under the version their graphs were made for.
            uScript_MasterComponent.Version = "1.CMR";
        }
    }
}
