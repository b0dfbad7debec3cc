// The game modes' part of the scene: the Defense mode with its arena, waves and HUD prefabs, the
// enemy techs, and the population of wandering enemies.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    public const string DefenseArena = "Arena";

    public static TankPreset EnemyTech { get; private set; }
    public static TankPreset ThiefTech { get; private set; }
    public static TankPreset HelperTech { get; private set; }

    static void CreateModes(GameObject singleton)
    {
        // An enemy's AI block: it sees, steers and patrols.
        BlockPrefab(BlockTypes.GSOAIController_111, null, typeof(ModuleAIBot), typeof(ModuleDriveBot), typeof(ModuleDamage));
        // The tractor block's beam holds things at a child point placed one unit above the block's
        // origin; SetParent with false keeps that local offset, so the point moves with the block.
        // At most two things are held at once.
        TankBlock tractor = BlockPrefab(BlockTypes.GSOTractorMini_111, null, typeof(ModuleHoldingBeam), typeof(ModuleDamage), typeof(ColliderSwapper));
        ModuleHoldingBeam tractorBeam = tractor.GetComponent<ModuleHoldingBeam>();
        tractorBeam.attractorPoint = new GameObject("Attractor").transform;
        tractorBeam.attractorPoint.SetParent(tractor.transform, false);
        tractorBeam.attractorPoint.localPosition = new Vector3(0f, 1f, 0f);
        tractorBeam.maxContents = 2;
        // From its place on top of a tech the beam reaches down to what lies on the ground beside it.
        tractorBeam.pickupRange = 5f;
        // Together with the five-unit range this lets the beam take things from three units below
        // the block's origin, which is how a beam mounted one level up reaches the ground.
        tractorBeam.pickupYMin = -3f;
        // With a maximum input of 1 mapped to a maximum output of 5, spin torque on held things is
        // scaled up to five times.
        tractorBeam.spinTorqueRatio = new ModuleHoldingBeam.ScaleRatio { maxOutput = 5f, maxInput = 1f };
        // Enemy, thief and helper techs share one layout: a controlling block at the origin with
        // wheels at x = -1 and x = 1. The wheels are turned u030 and u010 so the pair mirror each
        // other. The enemy puts its fixed gun at (0, 1, 0), where the thief carries the tractor
        // instead.
        EnemyTech = Preset("Enemy Tech",
            Spec(BlockTypes.GSOAIController_111, 0, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOWheel_111, -1, 0, 0, OrthoRotation.r.u030),
            Spec(BlockTypes.GSOWheel_111, 1, 0, 0, OrthoRotation.r.u010),
            Spec(BlockTypes.GSOMGunFixed_111, 0, 1, 0, OrthoRotation.r.u000));
        ThiefTech = Preset("Thief Tech",
            Spec(BlockTypes.GSOAIController_111, 0, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOTractorMini_111, 0, 1, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOWheel_111, -1, 0, 0, OrthoRotation.r.u030),
            Spec(BlockTypes.GSOWheel_111, 1, 0, 0, OrthoRotation.r.u010));
        // The helper is steered by a cockpit, the block that gets ModulePlayerInput in
        // CreateTechs, rather than by the AI controller.
        HelperTech = Preset("Helper Tech",
            Spec(BlockTypes.GSOCockpit_111, 0, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOWheel_111, -1, 0, 0, OrthoRotation.r.u030),
            Spec(BlockTypes.GSOWheel_111, 1, 0, 0, OrthoRotation.r.u010));

        // Each of the four present chunks gets a Damageable with 10 health.
        foreach (ChunkTypes present in new[] { ChunkTypes.ChristmasPresent1, ChunkTypes.ChristmasPresent2, ChunkTypes.ChristmasPresent3, ChunkTypes.ChristmasPresent4 })
        {
            ChunkPrefab(present).gameObject.AddComponent<Damageable>().m_MaxHealth = 10f;
        }

        // The mode holder is the GameObject of the first ManGameMode found under the singleton,
        // inactive ones included. CreateTechs finds it the same way and puts its mode objects
        // there, so it must run before this method.
        GameObject modes = singleton.GetComponentsInChildren<ManGameMode>(true)[0].gameObject;
        ModeDefense defense = Child<ModeDefense>(modes, "ModeDefense");
        defense.m_InitalItemCount = 12;
        // The enemy spawn effect is the recycling Effect that CreateTechs builds, so it must
        // already exist.
        defense.m_EnemySpawnEffectPrefab = Effect.transform;
        defense.m_KeepAliveVolumePrefab = new GameObject("Keep Alive Volume").AddComponent<DamageVolume>();
        defense.m_KeepAliveVolumePrefab.transform.SetParent(Prefabs, false);
        defense.m_AIBehaviour = ScriptableObject.CreateInstance<BehaviorDesigner.Runtime.ExternalBehaviorTree>();
        defense.m_ScoreUIPrefab = UIObject(Prefabs, "Score").AddComponent<UIScore>();
        defense.m_ScoreUIPrefab.m_Text = Label(defense.m_ScoreUIPrefab.transform, "Presents", "");
        defense.m_TimerPrefab = TimerPrefab;
        defense.m_AnnouncementPrefab = UIObject(Prefabs, "Announcement").AddComponent<UIOnScreenAnnouncement>();
        defense.m_AnnouncementPrefab.m_Text = Label(defense.m_AnnouncementPrefab.transform, "Message", "");
        defense.m_AnnouncementPrefab.m_Group = defense.m_AnnouncementPrefab.gameObject.AddComponent<CanvasGroup>();
        // Both profiles rise smoothly from 0 at input 0 to 1 at input 0.9. A Keyframe built from
        // time and value gets flat tangents, so at 0.45 the curve gives 0.5. Past 0.9 the curve
        // holds at 1.
        defense.m_ArenaShape.radialHeightProfile = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.9f, 1f));
        defense.m_ArenaShape.radialRandomnessProfile = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.9f, 1f));
        var tree = new GameObject("Christmas Tree").transform;
        tree.SetParent(Prefabs, false);
        defense.modes = new[]
        {
            new ModeDefense.ModeSpec
            {
                // The Load Local and Load Community menu buttons pass this same name as their
                // "ModeName" setting, and that setting is what picks this arena.
                name = DefenseArena,
                biomeMap = WorldMap,
                seed = "arena",
                playerPreset = StartingTech,
                playerSpawn = new PositionWithFacing(new Vector3(0f, 2f, -12f), Vector3.forward),
                cameraSpawn = new PositionWithFacing(new Vector3(0f, 10f, -30f), Vector3.forward),
                m_DefendObject = tree,
                m_EnemyWaves = new[]
                {
                    new ModeDefense.EnemyTankSpawnData { m_Tanks = new[] { EnemyTech } },
                    new ModeDefense.EnemyTankSpawnData { m_Tanks = new[] { EnemyTech, ThiefTech } }
                },
                m_WaveAllies = new ModeDefense.TankSpawnData { m_Tank = HelperTech, m_Wave = 2 }
            }
        };

        // The checkpoint race: three gates over the world's ground, away from the encounters.
        ModeCheckpointChallenge race = modes.GetComponentInChildren<ModeCheckpointChallenge>(true);
        // The race shares the world's biome map and the player's starting tech with the main mode.
        race.m_BiomeMap = WorldMap;
        race.m_PlayerPreset = StartingTech;
        race.m_Start = new PositionWithFacing(new Vector3(0f, 2f, 0f), Vector3.forward);
        // Gates are reached in array order. Each one faces along its direction: the middle gate
        // turns halfway from forward toward the right, between the headings of the first and last
        // gates.
        race.m_Course = new[]
        {
            new PositionWithFacing(new Vector3(0f, 0f, 30f), Vector3.forward),
            new PositionWithFacing(new Vector3(20f, 0f, 60f), new Vector3(1f, 0f, 1f)),
            new PositionWithFacing(new Vector3(50f, 0f, 75f), Vector3.right)
        };
        race.m_CheckpointPrefab = CheckpointPrefab;
        race.m_HUDPrefab = CheckpointHUDPrefab;

        // The sumo ring, on the world's ground.
        modes.GetComponentInChildren<ModeSumo>(true).m_BiomeMap = WorldMap;

        // The population table draws from all four presets. The steady spawn waves, each 5 seconds
        // apart, use only the enemy and then the thief.
        Population population = Manager<Population>(singleton);
        population.m_PopulationTable = ScriptableObject.CreateInstance<PopulationTable>();
        // The scout, worth nothing and built of blocks the first build gives, is what the steady
        // population can send against a player fresh from the tutorial.
        TankPreset scout = Preset("Scout Tech",
            Spec(BlockTypes.GSOAIController_111, 0, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOWheelSmall_111, -1, 0, 0, OrthoRotation.r.u030),
            Spec(BlockTypes.GSOWheelSmall_111, 1, 0, 0, OrthoRotation.r.u010),
            Spec(BlockTypes.GSOMGunFixed_111, 0, 1, 0, OrthoRotation.r.u000));
        foreach (TankPreset preset in new[] { EnemyTech, ThiefTech, HelperTech, scout })
        {
            // Each entry is built with only its preset set, so any weight keeps the default of
            // WeightedPreset.
            population.m_PopulationTable.m_Population.Add(new Population.WeightedPreset { preset = preset });
        }
        // The angular distribution is the identity line from (0, 0) to (1, 1).
        population.spawnAngularDistribution = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        // 200 is the destroy radius threshold used by the population.
        population.destroyRadiusThreshold = 200f;
        population.spawnWaves = new List<Population.SpawnWave>
        {
            new Population.SpawnWave { tanks = new List<TankPreset> { EnemyTech }, startWaveAfterSeconds = 5f },
            new Population.SpawnWave { tanks = new List<TankPreset> { ThiefTech }, startWaveAfterSeconds = 5f }
        };
    }
}
