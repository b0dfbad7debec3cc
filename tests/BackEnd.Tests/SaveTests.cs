/*
 * Checks that games survive being saved and the program being started again. Each test saves from
 * the pause menu, restarts the process with StartProcess and Scene.Build, and clicks Continue. The
 * restored game must keep the player's position and blocks, the other techs, money, discoveries,
 * tutorial state, silo contents and tech roles. It also checks when Continue is enabled and that
 * leaving a mode returns cleanly to the menu. RunUntil here allows 1000 frames by default.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests : CraftingTest
{
    static ManUI UI
    {
        get { return Singleton.Manager<ManUI>.inst; }
    }

    static void RunUntil(System.Func<bool> done, int frames = 1000)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            Engine.RunFrame();
        }
        Assert.True(done());
    }

    [Fact]
    public void ASavedGameContinuesAsItWasWhenTheProgramStartsAgain()
    {
        Tank player = StartMainGame();
        // Driving forward for 60 frames and then waiting 50 leaves the tech at rest, so the
        // position recorded next is the one that gets saved.
        Run("hold W", "run 60", "release W", "run 50");
        // Single requires the spawned silo tech to have exactly one holding module.
        ModuleHolding silo = Tech(0f, Scene.Spec(BlockTypes.GSOSilo_111, 0, 1, 0, OrthoRotation.r.u000)).EnumerateBlockModules<ModuleHolding>().Single();
        silo.TakeItem(Spawn(ItemOf(ChunkTypes.Wood), silo.block.centreOfMassWorld + Vector3.up), true);
        // Wood goes in before stone, and that order is checked after loading.
        silo.TakeItem(Spawn(ItemOf(ChunkTypes.Stone), silo.block.centreOfMassWorld + Vector3.up), true);
        ManSaveGame.State state = Singleton.Manager<ManSaveGame>.inst.CurrentState;
        state.AddMoney(250);
        Vector3 place = player.trans.position;
        // The Tech Holders line of the tech listing before saving must reappear word for word
        // after continuing.
        string techs = Commands.DescribeTechs().Split('\n').First(l => l.StartsWith("Tech Holders"));
        Run("hold Escape", "run 1", "release Escape", "click Save", "quit");

        StartProcess();
        Scene.Build();
        Run("run 1", "click Continue");
        RunUntil(() => Singleton.playerTank);
        player = Singleton.playerTank;
        // The player's tech must come back within 0.1 units of where it was and with the starting
        // tech's blocks in the same order.
        Assert.True((player.trans.position - place).magnitude < 0.1f);
        Assert.Equal(Scene.StartingTech.blockSpecs.Select(s => s.m_BlockType), player.blockman.IterateBlocks().Select(b => b.BlockType));
        Run("run 2");
        Assert.Contains(techs, Commands.DescribeTechs());
        state = Singleton.Manager<ManSaveGame>.inst.CurrentState;
        Assert.Equal(250, state.m_Money);
        Assert.True(state.IsItemDiscovered(ItemOf(BlockTypes.GSOMGunFixed_111)));
        Assert.False(Singleton.Manager<ManFTUE>.inst.IsRunning(FTUESequence.Tutorial, 1));
        silo = Singleton.Manager<TankManager>.inst.EnumerateTanks().SelectMany(t => t.EnumerateBlockModules<ModuleHolding>()).Single();
        Assert.Equal(new[] { ChunkTypes.Wood, ChunkTypes.Stone }, silo.Contents.Select(v => (ChunkTypes)v.ItemType));
    }

    [Fact]
    public void TheBaseCaptureGuardAndHarvesterKeepTheirRolesWhenTheGameContinues()
    {
        Scene.Build();
        Scene.LoadTestScene("base-capture");
        Run("run 2", "hold Escape", "run 1", "release Escape", "click Save", "quit");
        // Another run of the program hashes the modules' types to other numbers.
        string file = Path.Combine(User.Path, "Saves", "game.json");
        int key = 0;
        // Every run of digits that directly precedes `":` followed by an object starting with
        // "$type" is renumbered in order of appearance: the first becomes 1, the next 2, and so
        // on. Loading must therefore not rely on those keys.
        File.WriteAllText(file, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(file), "\\d+(?=\":\\s*\\{\\s*\"\\$type)", m => (++key).ToString()));

        StartProcess();
        Scene.Build();
        Run("run 1", "click Continue");
        RunUntil(() => Singleton.playerTank);
        Run("run 300");
        string techs = Commands.DescribeTechs();
        // After 300 frames the thief must be listed at x 30 and the guard at x 40, both on team 1.
        Assert.Contains("Tech Thief Tech, team 1, at (30.0,", techs);
        Assert.Contains("Tech Guard Tech, team 1, at (40.0,", techs);
    }

    [Fact]
    public void ContinueIsClickableOnlyWithAFileThatHoldsAGame()
    {
        Scene.Build();
        Run("run 1");
        Assert.Contains("[Continue] (disabled)", Commands.DescribeScreen());
        Directory.CreateDirectory(Path.Combine(User.Path, "Saves"));
        // A save file that contains only JSON null still leaves Continue disabled once the main
        // menu is shown again.
        File.WriteAllText(Path.Combine(User.Path, "Saves", "game.json"), "null");
        UI.GoToScreen(ManUI.ScreenType.MainMenu);
        Assert.Contains("[Continue] (disabled)", Commands.DescribeScreen());
    }

    [Fact]
    public void LeavingAGameExitsItsModeAndItsWorldForTheMenu()
    {
        StartMainGame();
        Run("hold Escape", "run 1", "release Escape", "click Exit");
        string confirm = Commands.DescribeScreen();
        // Exit asks whether to save, offering Yes, No and Back. Choosing No brings up the menu
        // with no techs left and nothing to continue.
        Assert.Contains("Question: Save before quitting?\n  [Yes]\n  [No]\n  [Back]", confirm.Replace("\r", ""));
        Run("click No", "run 2");
        Assert.True(UI.GetScreen(ManUI.ScreenType.MainMenu).gameObject.activeSelf);
        Assert.Empty(Singleton.Manager<TankManager>.inst.EnumerateTanks());
        Assert.Contains("[Continue] (disabled)", Commands.DescribeScreen());

        Run("click Defense");
        // Defense mode counts as ready once a waypoint exists and the player has a tech.
        RunUntil(() => Object.FindObjectsOfType<Waypoint>().Any() && Singleton.playerTank);
        // Save saves only the main game.
        Run("hold Escape", "run 1", "release Escape", "click Save", "click Exit", "click Quit Game", "run 2");
        Assert.Contains("[Continue] (disabled)", Commands.DescribeScreen());
        Assert.Empty(Object.FindObjectsOfType<Waypoint>());
        Assert.Equal(ManGameMode.GameType.None, Singleton.Manager<ManGameMode>.inst.GetCurrentGameType());

        // A new game starts afresh, with the tutorial.
        Run("click New Game");
        RunUntil(() => Singleton.Manager<ManFTUE>.inst.IsRunning(FTUESequence.Tutorial, 1));
    }
}
