// The tutorials' part of the scene: the uScript master object that drives every graph; the
// tutorial manager with the first-build and first-fight parts, each a graph on an object of its
// own, asleep until its part starts; the cockpit the tutorial starts from and the first enemy;
// the encounter manager with its encounters; and two graphs on objects of their own, switched off until switched on:
// the capture of an enemy base and a test timeline of enemies.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    public static TankPreset TutorialTech { get; private set; }
    public static TankPreset FirstEnemyTech { get; private set; }
    public static TankPreset GuardTech { get; private set; }
    public static TankPreset BehemothTech { get; private set; }

    // The objects of the tutorial's parts.
    public static GameObject BuildFirstTankPart { get; private set; }

    // The two graphs that wait, switched off, on objects of their own.
    public static BaseTutorialTest_Component BaseCapture { get; private set; }
    public static Testuscript_Component TestTimeline { get; private set; }
    public static Dictionary<Transform, Vector3> BaseResources { get; private set; }

    // The main game entered from the main menu as a player would who has done the tutorial, once
    // the ground is ready and the player's starting tech stands on it.
    public static void StartMainGame()
    {
        Commands.Execute("run 1");
        Commands.Execute("click New Game");
        Singleton.Manager<ManSaveGame>.inst.CurrentState.m_FTUEState = ManFTUE.SaveStates.Normal;
        for (int i = 0; i < 1000 && !(Singleton.playerTank && Singleton.playerTank.grounded); i++)
        {
            Engine.RunFrame();
        }
    }

    // The scenes of the graph tests the start can load, by the name given to it.
    public static void LoadTestScene(string name)
    {
        Behaviour graph = name == "base-capture" ? (Behaviour)BaseCapture : name == "test-timeline" ? TestTimeline : null;
        if (!graph)
        {
            Console.WriteLine("Unknown scene: " + name);
            return;
        }
        // The graph is switched on once the player's tech stands on the ground.
        StartMainGame();
        if (graph == BaseCapture)
        {
            foreach (KeyValuePair<Transform, Vector3> resource in BaseResources)
            {
                resource.Key.Spawn(Singleton.Manager<ManTerrain>.inst.ProjectToGround(resource.Value, false)).GetComponent<ResourceDispenser>().InitNew();
            }
        }
        graph.enabled = true;
    }

    static void CreateTutorials(GameObject singleton, List<GameObject> roots)
    {
        Root("uScript", roots).AddComponent<uScript_MasterComponent>();
        BlockPrefab(BlockTypes.GSOWheelSmall_111, null, typeof(ModuleWheels), typeof(ModuleDamage));

        TutorialTech = Preset("Tutorial Tech", Spec(BlockTypes.GSOCockpit_111, 0, 0, 0, OrthoRotation.r.u000));
        singleton.GetComponentsInChildren<ModeMain>(true)[0].m_TutorialPreset = TutorialTech;
        FirstEnemyTech = Preset("First Enemy",
            Spec(BlockTypes.GSOAIController_111, 0, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOWheel_111, -1, 0, 0, OrthoRotation.r.u030),
            Spec(BlockTypes.GSOWheel_111, 1, 0, 0, OrthoRotation.r.u010),
            Spec(BlockTypes.GSOMGunFixed_111, 0, 1, 0, OrthoRotation.r.u000));
        GuardTech = Preset("Guard Tech",
            Spec(BlockTypes.GSOAIController_111, 0, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOWheel_111, -1, 0, 0, OrthoRotation.r.u030),
            Spec(BlockTypes.GSOWheel_111, 1, 0, 0, OrthoRotation.r.u010),
            Spec(BlockTypes.GSOMGunFixed_111, 0, 1, 0, OrthoRotation.r.u000));
        BehemothTech = Preset("Behemoth",
            Spec(BlockTypes.GSOAIController_111, 0, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOBlock_111, 0, 0, 1, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOWheel_111, -1, 0, 0, OrthoRotation.r.u030),
            Spec(BlockTypes.GSOWheel_111, 1, 0, 0, OrthoRotation.r.u010),
            Spec(BlockTypes.GSOMGunFixed_111, 0, 1, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOMGunFixed_111, 0, 1, 1, OrthoRotation.r.u000));

        ManFTUE ftue = Manager<ManFTUE>(singleton);
        BuildFirstTankPart = TutorialPart<BuildFirstTank_Component>(ftue, "Build First Tank", 1).gameObject;
        TutorialPart<KillFirstEnemy_Component>(ftue, "Kill First Enemy", 2).ExposedVariables.FirstEnemy = FirstEnemyTech;
        CreateEncounters(Manager<ManEncounter>(singleton));

        BaseCapture = Root("Base Capture", roots).AddComponent<BaseTutorialTest_Component>();
        BaseCapture.enabled = false;
        BaseTutorialTest capture = BaseCapture.ExposedVariables;
        // A working base: on a plough, a collector, a conveyor and the cannon, which sells what it
        // is passed; on the conveyor the fabricator, whose output goes up to the generator; a
        // receiver; and the factory with a transporter beside it.
        capture.Base_Prefab = Preset("Enemy Base",
            Spec(BlockTypes.GSOBlock_111, 0, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOBlock_111, 1, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOBlock_111, 0, 0, 1, OrthoRotation.r.u000),
            Spec(BlockTypes.GSORadar_111, 0, 1, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOPlough_311, -2, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.EXPBaseCollector_111, -3, 1, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOConveyor_111, -2, 1, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSODeliCannon_111, -1, 1, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOFabricator1_111, -2, 2, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOGenerator_111, -2, 3, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOReceiver_111, 1, 1, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOFabricator2_211, 1, 0, 1, OrthoRotation.r.u000),
            Spec(BlockTypes.EXPBaseTransporter_111, 3, 0, 1, OrthoRotation.r.u000));
        capture.Base_Placement = Placement(BaseCapture.transform, "Base Placement", new Vector3(40f, 0f, 40f), Vector3.back);
        capture.Harvest_Prefab = ThiefTech;
        capture.Harvest_Placement = Placement(BaseCapture.transform, "Harvester Placement", new Vector3(30f, 0f, 40f), Vector3.left);
        capture.Harvest_AI_FindType = new ItemTypeInfo(ObjectTypes.Chunk, (int)ChunkTypes.Wood);
        capture.Guard_Prefab = GuardTech;
        capture.Guard_Placement = Placement(BaseCapture.transform, "Guard Placement", new Vector3(40f, 0f, 30f), Vector3.back);
        capture.MessagesToShow = new[] { LocalisationEnums.FTUEMessages.msgHereIsBase };
        capture.Show_Info_on_Blocks = new[] { BlockTypes.GSORadar_111 };
        // Beside the base's collector a tree, and beside its transporter a rock, spawned on the
        // ground when the scene loads.
        BaseResources = new Dictionary<Transform, Vector3>
        {
            { SceneryPrefab(SceneryTypes.ConeTree, new Vector3(1f, 6f, 1f), ChunkTypes.Wood), new Vector3(45f, 0f, 40f) },
            { SceneryPrefab(SceneryTypes.DesertRock, new Vector3(1.5f, 1.5f, 1.5f), ChunkTypes.Stone), new Vector3(35f, 0f, 39f) }
        };

        TestTimeline = Root("Test Timeline", roots).AddComponent<Testuscript_Component>();
        TestTimeline.enabled = false;
        TestTimeline.ExposedVariables.Enemy_tank_1 = BehemothTech;
        TestTimeline.ExposedVariables.Enemy_tank_2 = EnemyTech;
        TestTimeline.ExposedVariables.Enemy_Tank_3 = ThiefTech;
    }

    // A part of a tutorial sequence: its graph on an object of its own among the tutorial
    // manager's, asleep until the part starts.
    static T TutorialPart<T>(ManFTUE ftue, string name, int id) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.SetParent(ftue.transform, false);
        go.AddComponent<FTUEDataComponent>().SetData(FTUESequence.Tutorial, id);
        return go.AddComponent<T>();
    }

    // A place in the world and the way it faces, on an object of its own.
    public static PlacementTransform Placement(Transform parent, string name, Vector3 position, Vector3 forward)
    {
        PlacementTransform placement = Child<PlacementTransform>(parent.gameObject, name);
        placement.m_PTName = name;
        placement.m_PositionWithFacing = new PositionWithFacing(position, forward);
        return placement;
    }
}
