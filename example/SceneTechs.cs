// The techs' part of the scene: the managers that spawn, track, drive and build techs, the tech
// and block prefabs, and the player's starting tech.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public static partial class Scene
{
    /// <summary>
    /// The spawner is kept in a static field, so anything in the scene can reach it after
    /// CreateTechs has run.
    /// </summary>
    static ManSpawn Spawner;

    public static TankPreset StartingTech { get; private set; }

    // An effect that goes back to its pool after its time, and one that spawns it.
    public static RecycleAfterTime Effect { get; private set; }
    public static SpawnOnFirstUpdate DebrisSpawner { get; private set; }

    static void CreateTechs(GameObject singleton, List<GameObject> roots)
    {
        ComponentPool pools = Manager<ComponentPool>(singleton);
        Manager<ManVisible>(singleton);
        Manager<TankManager>(singleton);
        Spawner = Manager<ManSpawn>(singleton);
        Manager<ManInput>(singleton);
        Manager<ManStartup>(singleton);
        ManOnScreenMessages messages = Manager<ManOnScreenMessages>(singleton);
        // The roots list must contain an object named "UI". Find returns null otherwise, and
        // reading its transform throws.
        messages.m_Text = UIObject(roots.Find(r => r.name == "UI").transform, "On Screen Message").AddComponent<UnityEngine.UI.Text>();
        Manager<PointerControl>(singleton);
        TankBuilder builder = Manager<TankBuilder>(singleton);
        builder.attachParticles = Child<ParticleSystem>(builder.gameObject, "Attach Points");
        Manager<FramingCamera>(singleton);
        Manager<DebugCamera>(singleton);
        Root("EventSystem", roots).AddComponent<EventSystem>();

        // The mode objects made here go under the same holder CreateModes later searches. ModeSumo
        // and ModeCheckpointChallenge exist only because this loop adds them, so CreateTechs must
        // run before CreateModes.
        GameObject modes = singleton.GetComponentsInChildren<ManGameMode>(true)[0].gameObject;
        foreach (System.Type mode in new[] { typeof(ModeMisc), typeof(ModeSumo), typeof(ModeAttract), typeof(ModeCheckpointChallenge), typeof(ModeFlightChallenge) })
        {
            var go = new GameObject(mode.Name);
            go.transform.SetParent(modes.transform, false);
            go.AddComponent(mode);
        }

        // The tech prefab is what the spawner clones for every tech.
        Spawner.m_TankPrefab = TechPrefab();

        // Only the cockpit gets player input, and its mass is set to 2.
        TankBlock cockpit = BlockPrefab(BlockTypes.GSOCockpit_111, null, typeof(ModulePlayerInput), typeof(ModuleDamage));
        cockpit.m_Mass = 2f;
        BlockPrefab(BlockTypes.GSOBlock_111, null, typeof(ModuleDamage));
        BlockPrefab(BlockTypes.GSOWheel_111, null, typeof(ModuleWheels), typeof(ModuleDamage));
        BlockPrefab(BlockTypes.GSOMGunFixed_111, null, typeof(ModuleWeapon), typeof(ModuleDamage));
        // The plough passes three positions along x (-1, 0 and 1) and the fuel tank passes the
        // origin and one unit up, where the single-cell blocks pass null.
        BlockPrefab(BlockTypes.GSOPlough_311, new[] { new Vector3(-1, 0, 0), Vector3.zero, new Vector3(1, 0, 0) }, typeof(ModuleDamage));
        BlockPrefab(BlockTypes.GSORadar_111, null, typeof(ModuleRadar), typeof(ModuleDamage));

        // The Effect returns to its pool 2 seconds after it appears. The debris spawner spawns
        // that same Effect, and CreateModes also uses it as the enemy spawn effect.
        Effect = new GameObject("Explosion").AddComponent<RecycleAfterTime>();
        Effect.transform.SetParent(Prefabs, false);
        Effect.m_RecycleAfter = 2f;
        DebrisSpawner = new GameObject("Debris Spawner").AddComponent<SpawnOnFirstUpdate>();
        DebrisSpawner.transform.SetParent(Prefabs, false);
        DebrisSpawner.m_Prefab = Effect.transform;
        TankBlock hover = BlockPrefab(BlockTypes.GSOHoverJet_111, null, typeof(ModuleHover), typeof(ModuleDamage));
        Child<HoverJet>(hover.gameObject, "Jet");
        TankBlock fuel = BlockPrefab(BlockTypes.GSOFuelTank_121, new[] { Vector3.zero, Vector3.up }, typeof(EnergyGauge), typeof(ModuleDamage));
        // Four LED renderers are made as children of the fuel tank, named LED0 to LED3.
        for (int i = 0; i < 4; i++)
        {
            Child<MeshRenderer>(fuel.gameObject, "LED" + i).sharedMaterial = new Material((Shader)null);
        }
        pools.m_InitTable = ScriptableObject.CreateInstance<PoolInitTable>();
        // The cockpit is the only block with a pool entry, named "Cockpits" and built with 2.
        pools.m_InitTable.poolSpecs.Add(new PoolInitTable.PoolSpec(cockpit, "Cockpits", 2));

        // The cockpit sits at the centre with a block on each side. The wheels are at x = -2 and x
        // = 2, mirrored by their rotations, and a gun sits on each block. The main mode, the
        // Defense arena and the race all start the player in this tech.
        StartingTech = Preset("Starter Tech",
            Spec(BlockTypes.GSOCockpit_111, 0, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOBlock_111, -1, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOBlock_111, 1, 0, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOWheel_111, -2, 0, 0, OrthoRotation.r.u030),
            Spec(BlockTypes.GSOWheel_111, 2, 0, 0, OrthoRotation.r.u010),
            Spec(BlockTypes.GSOMGunFixed_111, -1, 1, 0, OrthoRotation.r.u000),
            Spec(BlockTypes.GSOMGunFixed_111, 1, 1, 0, OrthoRotation.r.u000));
        ModeMain main = modes.GetComponentInChildren<ModeMain>(true);
        main.m_PlayerPreset = StartingTech;
        main.m_PlayerSpawn = new Vector3(0f, 2f, 10f);
    }

    // Every tech is a copy of this: a rigidbody on the tank layer, with its drag sphere.
    static Tank TechPrefab()
    {
        var go = new GameObject("Tech");
        go.transform.SetParent(Prefabs, false);
        go.layer = 8;
        Tank tank = go.AddComponent<Tank>();
        go.AddComponent<HUDControl>();
        // Visible and TankControl are fetched, not added, so they must come with the Tank
        // component.
        tank.GetComponent<Visible>().m_ItemType = new ItemTypeInfo(ObjectTypes.Vehicle);
        TankControl control = tank.GetComponent<TankControl>();
        control.throttleProfile = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        // Both projectors sit under the prefab holder, not under the tech, so they do not move
        // with the tech prefab.
        control.targetProjector = new GameObject("Target Projector").transform;
        control.targetProjector.SetParent(Prefabs, false);
        control.crosshairProjector = new GameObject("Crosshair Projector").transform;
        control.crosshairProjector.SetParent(Prefabs, false);
        // The drag sphere is a trigger collider on its own child object and layer, so it overlaps
        // other colliders without colliding with them.
        var sphere = new GameObject("Drag Sphere");
        sphere.transform.SetParent(go.transform, false);
        sphere.layer = 15;
        tank.dragSphere = sphere.AddComponent<SphereCollider>();
        tank.dragSphere.isTrigger = true;
        return tank;
    }

    public static TankPreset.BlockSpec Spec(BlockTypes type, int x, int y, int z, OrthoRotation.r rotation)
    {
        // The whole-number grid coordinates become the block's position vector, so (-1, 1, 0) is
        // the cell one left of and one above the origin.
        return new TankPreset.BlockSpec { m_BlockType = type, position = new Vector3(x, y, z), orthoRotation = rotation };
    }

    public static TankPreset Preset(string name, params TankPreset.BlockSpec[] specs)
    {
        // The specs are added in the order given, and the preset keeps the given name.
        var preset = ScriptableObject.CreateInstance<TankPreset>();
        preset.name = name;
        preset.blockSpecs.AddRange(specs);
        return preset;
    }
}
