// The scene the engine would load: the Singleton root with every manager as a child, the camera,
// and the Steam and user objects, built in code with the plainest data each job needs.
using System.Collections.Generic;
using UnityEngine;

public static class Scene
{
    // Makes every object of the scene, inactive, so nothing wakes before the scene is whole.
    public static List<GameObject> Create()
    {
        var roots = new List<GameObject>();

        GameObject singleton = Root("Singleton", roots);
        singleton.AddComponent<Singleton>();
        singleton.AddComponent<DemoConfig>().m_OverrideManagerPrefabs = new Transform[0];
        Manager<DebugUtil>(singleton);
        Manager<ManTimedEvents>(singleton);
        Manager<DebugGraph>(singleton);
        Manager<ScreenLog>(singleton);
        Manager<FTUE>(singleton);

        GameObject camera = Root("Main Camera", roots);
        camera.AddComponent<Camera>();
        camera.AddComponent<ControlPreRenderEvents>();

        Root("Steamworks", roots).AddComponent<Steamworks>();
        Root("User", roots).AddComponent<User>();
        Root("Logger", roots).AddComponent<Logger>();
        return roots;
    }

    // Loads the scene: every object wakes, root by root, parents before children.
    public static void Load(List<GameObject> roots)
    {
        foreach (GameObject root in roots)
        {
            root.SetActive(true);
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
        var go = new GameObject(typeof(T).Name);
        go.transform.parent = singleton.transform;
        return go.AddComponent<T>();
    }
}
