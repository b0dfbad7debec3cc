/*
 * Checks the enemy population manager over the life of a game: automatic waves spawning near the
 * player, far techs being culled, steady growth further out, behaviour after Save and Continue,
 * and which presets are in use, together with the manager's own saved state. RunUntil steps frames
 * until a condition holds or a frame limit runs out, and Others lists every tech that is not the
 * player's.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class PopulationTests : GameTest
{
    static Population Population
    {
        get { return Singleton.Manager<Population>.inst; }
    }

    static Tank[] Others()
    {
        return Singleton.Manager<TankManager>.inst.EnumerateTanks().Where(t => !t.IsPlayer()).ToArray();
    }

    /// <summary>
    /// Stops as soon as done returns true. It checks done once more at the end, so a condition
    /// first met on the very last frame still passes, while a timeout fails here.
    /// </summary>
    static void RunUntil(System.Func<bool> done, int frames = 2000)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            Engine.RunFrame();
        }
        Assert.True(done());
    }

    [Fact]
    public void WavesSpawnNearThePlayerThenThePopulationKeepsUp()
    {
        Tank player = StartMainGame();
        Population.SetAutomatic(true);
        Run("run 240");
        Assert.Empty(Others());
        // Automatic mode spawns nothing for the first 240 frames, then exactly one tech within the
        // next 100.
        RunUntil(() => Others().Length == 1, 100);
        Tank wave = Others().Single();
        Assert.Equal("Enemy Tech", wave.name);
        // The wave spawns between 19 and 41 units from the player.
        Assert.InRange((wave.trans.position - player.trans.position).magnitude, 19f, 41f);
        Assert.True(Population.IsInCurrentPopulation(wave));

        // It comes for the player and fires at it; a wave's damage to the player is mostly healed.
        float distance = (wave.trans.position - player.trans.position).magnitude;
        int hits = 0;
        // Only hits whose source is the wave count; damage from anything else adds 0.
        player.DamageEvent.Subscribe((damage, source) => hits += source == wave ? 1 : 0);
        RunUntil(() => hits == 6, 1000);
        Assert.True((wave.trans.position - player.trans.position).magnitude < distance - 5f);
        // After six hits, the total missing health across the player's blocks is 15, to two
        // decimal places.
        Assert.Equal(15f, player.EnumerateBlockModules<Damageable>().Sum(b => b.m_MaxHealth - b.Health), 2);

        // Far techs go; after the last wave the population grows far out, with no repeat in a row.
        wave.trans.position += Vector3.forward * 300f;
        // Moving the wave 300 units away drops it from the population and from the tank manager
        // within a single frame.
        Run("run 1");
        Assert.False(Population.IsInCurrentPopulation(wave));
        Assert.DoesNotContain(wave, Singleton.Manager<TankManager>.inst.EnumerateTanks());
        RunUntil(() => Population.CurrentSize == 1, 3000);
        // A value of -1 means no further wave is scheduled.
        Assert.Equal(-1, Population.TimeToNextWave);
        RunUntil(() => Population.CurrentSize == 2, 3000);
        Tank[] grown = Others().Where(Population.IsInCurrentPopulation).ToArray();
        Assert.NotEqual(grown[0].name, grown[1].name);
        // The two grown techs must have different names, and every one after the first must lie 74
        // to 126 units from the player.
        Assert.All(grown.Skip(1), t => Assert.InRange((t.trans.position - player.trans.position).magnitude, 74f, 126f));
    }

    [Fact]
    public void AfterContinueAWavesHitsOnThePlayerAreStillMostlyHealed()
    {
        StartMainGame();
        Population.SetAutomatic(true);
        // This saves from the pause menu, exits without saving again, and continues within the
        // same process, so the reloaded wave must keep its damage handling.
        Run("hold Escape", "run 1", "release Escape", "click Save", "click Exit", "click No", "click Continue");
        RunUntil(() => Singleton.playerTank && Others().Length == 1);
        Tank player = Singleton.playerTank;
        Tank wave = Others().Single();
        int hits = 0;
        player.DamageEvent.Subscribe((damage, source) => hits += source == wave ? 1 : 0);
        RunUntil(() => hits == 6, 1000);
        Assert.Equal(15f, player.EnumerateBlockModules<Damageable>().Sum(b => b.m_MaxHealth - b.Health), 2);
    }

    [Fact]
    public void AContinuedGameGetsTechsOfTheSteadyPopulationOnceItsWavesAreShotDown()
    {
        StartMainGame();
        Population.SetAutomatic(true);
        // Quitting and starting a fresh process means Continue reads the game back from disk.
        Run("hold Escape", "run 1", "release Escape", "click Save", "quit");
        StartProcess();
        Scene.Build();
        Run("run 1", "click Continue");
        for (int wave = 0; wave < 2; wave++)
        {
            RunUntil(() => Singleton.playerTank && Others().Length == 1);
            Tank enemy = Others().Single();
            // Each of the two waves is chased with firing on until its tech leaves the population,
            // allowing up to 6000 frames per wave.
            Chase(() => enemy.boundsCentreWorld, 10f, () => !Population.IsInCurrentPopulation(enemy), fire: true, frames: 6000);
        }
        RunUntil(() => Population.CurrentSize == 1, 3000);
        Tank tech = Others().Single(Population.IsInCurrentPopulation);
        Assert.InRange((tech.trans.position - Singleton.playerTank.trans.position).magnitude, 50f, 150f);
    }

    [Fact]
    public void OnlyPresetsOfDiscoveredBlocksAreUsedAndTheStateSaves()
    {
        StartMainGame();
        // At start only the Enemy and Helper presets are in use. Discovering the mini tractor
        // block and announcing it adds Thief, logged between the two.
        Assert.Contains("current population: Enemy Tech Helper Tech", Engine.Logs);
        Singleton.Manager<ManSaveGame>.inst.CurrentState.DiscoverItem(new ItemTypeInfo(ObjectTypes.Block, (int)BlockTypes.GSOTractorMini_111));
        ManGameMode.Mode<ModeMain>.inst.BlockDiscovered.Send(BlockTypes.GSOTractorMini_111);
        Assert.Equal("current population: Enemy Tech Thief Tech Helper Tech", Engine.Logs.Last());

        Population.SetAutomatic(true);
        string saved = Population.Save();
        Assert.True((bool)JObject.Parse(saved)["m_Automatic"]);
        Population.Restart();
        // After Restart, loading the saved text must reproduce exactly the same JSON, m_Automatic
        // included.
        Population.Load(saved);
        Assert.Equal(saved, Population.Save());
    }
}
