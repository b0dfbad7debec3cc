// The scene the engine would load: the Steam and user objects, the Singleton root with every
// manager as a child, the camera, the menu screens and the prefabs, built in code with the
// plainest data each job needs.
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

        ui.m_Screens = CreateScreens(Root("UI", roots).transform);
        CreateHUDPrefabs();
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
