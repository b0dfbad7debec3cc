// The scene the engine would load: the Steam and user objects, the Singleton root with every
// manager as a child, the camera, the menu screens and the prefabs, built in code with the
// plainest data each job needs.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    // Holds the prefabs: inactive, so they never wake; Instantiate makes live copies.
    public static Transform Prefabs { get; private set; }

    // Makes every object of the scene, inactive, so nothing wakes before the scene is whole.
    public static List<GameObject> Create()
    {
        var roots = new List<GameObject>();
        Root("Steamworks", roots).AddComponent<Steamworks>();
        Root("User", roots).AddComponent<User>();
        Prefabs = Root("Prefabs", roots).transform;

        GameObject camera = Root("Main Camera", roots);
        camera.AddComponent<Camera>();
        camera.AddComponent<ControlPreRenderEvents>();
        var ssao = camera.AddComponent<SSAOEffect>();
        var dof = camera.AddComponent<DepthOfFieldScatter>();
        var aa = camera.AddComponent<AntialiasingAsPostEffect>();

        GameObject singleton = Root("Singleton", roots);
        singleton.AddComponent<Singleton>();
        singleton.AddComponent<Globals>();
        singleton.AddComponent<DemoConfig>().m_OverrideManagerPrefabs = new Transform[0];
        Manager<DebugUtil>(singleton);
        Manager<ManTimedEvents>(singleton);
        Manager<DebugGraph>(singleton);
        Manager<ScreenLog>(singleton);
        Manager<FTUE>(singleton);
        Manager<Localisation>(singleton);
        CameraManager cameras = Manager<CameraManager>(singleton);
        cameras.m_SSAO = ssao;
        cameras.m_DOF = dof;
        cameras.m_AA = aa;
        TankCamera tankCamera = Manager<TankCamera>(singleton);
        tankCamera.m_CameraSpinStrengthCurve = new AnimationCurve(new Keyframe(0f, 0.5f), new Keyframe(1f, 5f));
        Manager<ManSaveGame>(singleton);
        Manager<ManProfile>(singleton);
        ManGameMode gameMode = Manager<ManGameMode>(singleton);
        Child<ModeMain>(gameMode.gameObject, "ModeMain");
        ManUI ui = Manager<ManUI>(singleton);

        ItemPrefabs = new List<Visible>();
        Transform canvas = Root("UI", roots).transform;
        ui.m_Screens = CreateScreens(canvas);
        CreateHUDPrefabs();
        CreateTechs(singleton, roots);
        CreateWorld(singleton, roots);
        CreateOverlay(singleton, canvas, ui.m_Screens);
        CreateCrafting(singleton, canvas, ui.m_Screens);
        CreateModes(singleton);
        CreateTutorials(singleton, roots);
        CreateSharing(singleton, canvas, ui.m_Screens);
        Spawner.m_ItemPrefabs = ItemPrefabs.ToArray();
        Root("Logger", roots).AddComponent<Logger>();
        return roots;
    }

    // Loads the scene: every object wakes, root by root, parents before children.
    public static void Load(List<GameObject> roots)
    {
        foreach (GameObject root in roots)
        {
            if (root.transform != Prefabs)
            {
                root.SetActive(true);
            }
        }
    }

    public static void Build()
    {
        Load(Create());
    }

    // Every item ManSpawn can spawn; each part of the scene adds its own.
    static List<Visible> ItemPrefabs;

    // A block prefab: a block of that type filling one cell (or those given), with a box collider
    // per cell on the tech layer and the modules it needs.
    public static TankBlock BlockPrefab(BlockTypes type, Vector3[] cells, params Type[] modules)
    {
        var go = new GameObject(type.ToString());
        go.transform.SetParent(Prefabs, false);
        go.layer = 8;
        TankBlock block = go.AddComponent<TankBlock>();
        block.GetComponent<Visible>().m_ItemType = new ItemTypeInfo(ObjectTypes.Block, (int)type);
        if (cells != null)
        {
            block.filledCells = cells;
            var points = new List<Vector3>();
            foreach (Vector3 cell in cells)
            {
                foreach (Vector3 face in new[] { Vector3.up, Vector3.down, Vector3.left, Vector3.right, Vector3.forward, Vector3.back })
                {
                    if (Array.IndexOf(cells, cell + face) < 0)
                    {
                        points.Add(cell + face * 0.5f);
                    }
                }
            }
            block.attachPoints = points.ToArray();
        }
        foreach (Vector3 cell in block.filledCells)
        {
            go.AddComponent<BoxCollider>().center = cell;
        }
        foreach (Type module in modules)
        {
            go.AddComponent(module);
        }
        ItemPrefabs.Add(block.GetComponent<Visible>());
        return block;
    }

    // A loose resource chunk prefab, picked up by holders.
    public static Visible ChunkPrefab(ChunkTypes type)
    {
        var go = new GameObject(type.ToString());
        go.transform.SetParent(Prefabs, false);
        go.layer = 13;
        Visible visible = go.AddComponent<Visible>();
        visible.m_ItemType = new ItemTypeInfo(ObjectTypes.Chunk, (int)type);
        go.AddComponent<SphereCollider>().radius = 0.4f;
        go.AddComponent<Rigidbody>();
        ItemPrefabs.Add(visible);
        return visible;
    }

    static GameObject Root(string name, List<GameObject> roots)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        roots.Add(go);
        return go;
    }

    static T Manager<T>(GameObject singleton) where T : Component
    {
        return Child<T>(singleton, typeof(T).Name);
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }
}
