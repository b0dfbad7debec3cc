// The world's part of the scene: the terrain, music, sound, scenery-fade and direction-pointer
// managers; a plain biome map of two biomes (each with its ambience, explore and danger music,
// colours and a kind of scenery); a sound bank with a clip for each kind of sound; the terrain
// container; the sky, the fog and the sun the biomes tint.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    // The main game's world.
    public static BiomeMap WorldMap { get; private set; }

    // The far backdrop, tinted by the fog as it starts.
    public static FoggedEffect FoggedBackdrop { get; private set; }

    // The gate of a checkpoint course: a trigger between two beams.
    public static Checkpoint CheckpointPrefab { get; private set; }

    // The editor tool that bakes a biome's sky dome into its skybox faces.
    public static SkydomeUpdater SkydomeBaker { get; private set; }

    static void CreateWorld(GameObject singleton, List<GameObject> roots)
    {
        singleton.GetComponent<Singleton>().m_TerrainContainer = Root("Terrain", roots);
        Root("Sun", roots).AddComponent<Light>().color = new Color(1f, 0.95f, 0.85f, 1f);

        GameObject camera = roots.Find(go => go.name == "Main Camera");
        CameraManager cameras = singleton.GetComponentsInChildren<CameraManager>(true)[0];
        cameras.m_Sky = camera.AddComponent<Skybox>();
        cameras.m_Fog = camera.AddComponent<GlobalFog>();
        cameras.m_Fog.globalDensity = 0.25f;
        GameObject backdrop = Root("Backdrop", roots);
        backdrop.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Fogged")) { name = "Backdrop Material" };
        FoggedBackdrop = backdrop.AddComponent<FoggedEffect>();

        ManTerrain terrain = Manager<ManTerrain>(singleton);
        terrain.m_SkyboxMaterial = new Material(Shader.Find("Skybox/Blended")) { name = "Skybox" };
        Manager<ManMusic>(singleton);
        SoundBank sounds = Manager<SoundBank>(singleton);
        sounds.m_SoundPoolSize = 16;
        sounds.m_Banks = SoundBanksWithAClipEach();
        // The scenery fade looks from its own object to the player's tech, so it sits on the
        // camera; nothing looks it up as a manager, but it is one.
        camera.AddComponent<ManSceneryFade>().InitInstance();
        Manager<ManDirectionPointer>(singleton).markerPrefab = DirectionMarkerPrefab();

        WorldMap = ScriptableObject.CreateInstance<BiomeMap>();
        WorldMap.name = "World";
        WorldMap.biomes = new[]
        {
            Biome("Grassland", new Color(0.55f, 0.7f, 0.9f, 1f), new Color(0.4f, 0.45f, 0.4f, 1f), 0f, 8f,
                SceneryPrefab(SceneryTypes.ConeTree, new Vector3(2f, 8f, 2f), ChunkTypes.Wood), 0.02f),
            Biome("Desert", new Color(0.9f, 0.8f, 0.6f, 1f), new Color(0.5f, 0.45f, 0.35f, 1f), 3f, 14f,
                SceneryPrefab(SceneryTypes.DesertRock, new Vector3(4f, 3f, 4f), ChunkTypes.Stone), 0.01f)
        };
        singleton.GetComponentsInChildren<ModeMain>(true)[0].m_BiomeMap = WorldMap;
        SkydomeBaker = Root("Skydome Updater", roots).AddComponent<SkydomeUpdater>();
        SkydomeBaker.biomes = new List<Biome>(WorldMap.biomes);
        CheckpointPrefab = CreateCheckpointPrefab();
    }

    static Biome Biome(string name, Color sky, Color ambient, float heightOffset, float heightScale, Transform scenery, float density)
    {
        var biome = ScriptableObject.CreateInstance<Biome>();
        biome.name = name;
        biome.skyColor = sky;
        biome.ambientColor = ambient;
        biome.lightColours = new[] { new Biome.LightColour { lightName = "Sun", colour = Color.Lerp(Color.white, sky, 0.3f) } };
        biome.m_HeightOffset = heightOffset;
        biome.m_HeightScale = heightScale;
        biome.m_TerrainTexture = new Texture2D(1, 1) { name = name + " Ground" };
        // The skybox faces, baked from the biome's sky dome: a sphere round the origin painted
        // in the sky's colour.
        biome.skydome.skydome = Placeholder(name + " Sky Dome");
        biome.skydome.skydome.AddComponent<SphereCollider>().radius = 500f;
        var domeTexture = new Texture2D(2, 2) { name = name + " Sky Dome" };
        for (int i = 0; i < 4; i++)
        {
            domeTexture.SetPixel(i % 2, i / 2, sky);
        }
        biome.skydome.skydome.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Texture")) { name = name + " Sky Dome", mainTexture = domeTexture };
        biome.skydome.skydomeMaterial = new Material(Shader.Find("Skybox/6 Sided")) { name = name + " Sky" };
        biome.skydome.matTexNames = new[] { "_FrontTex", "_BackTex", "_LeftTex", "_RightTex", "_UpTex", "_DownTex" };
        for (int i = 0; i < biome.m_Textures.Length; i++)
        {
            biome.m_Textures[i] = new Texture2D(8, 8) { name = name + " Sky " + i };
            biome.skydome.skydomeMaterial.SetTexture(biome.skydome.matTexNames[i], biome.m_Textures[i]);
        }
        biome.m_Scenery = new[] { new Biome.SceneryLayer { m_Prefab = scenery, m_Density = density, m_AlignToNormal = false } };
        biome.m_DefaultImpactPrefab = Placeholder(name + " Impact").transform;
        biome.m_Ambience = Clip(name + " Ambience", 20f);
        biome.m_MusicExplore = new[] { Clip(name + " Explore", 60f) };
        biome.m_MusicDanger = new[] { Clip(name + " Danger", 40f) };
        return biome;
    }

    static AudioClip Clip(string name, float seconds)
    {
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    // Bank n plays a one-second clip named after the sound; Null plays nothing.
    static SoundBank.Bank[] SoundBanksWithAClipEach()
    {
        var names = Enum.GetNames(typeof(SoundBanks));
        var banks = new SoundBank.Bank[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            banks[i] = new SoundBank.Bank { m_Clips = i == (int)SoundBanks.Null ? new AudioClip[0] : new[] { Clip(names[i], 1f) } };
        }
        return banks;
    }

    // A blank object among the prefabs.
    static GameObject Placeholder(string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(Prefabs, false);
        return go;
    }

    // Resource scenery on the scenery layer, with a see-through material for ManSceneryFade.
    static Transform SceneryPrefab(SceneryTypes type, Vector3 size, ChunkTypes resource)
    {
        GameObject go = Placeholder(type.ToString());
        go.layer = 11;
        go.AddComponent<Visible>().m_ItemType = new ItemTypeInfo(ObjectTypes.Scenery, (int)type);
        go.AddComponent<ResourceDispenser>().m_ChunkType = resource;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.center = new Vector3(0f, size.y * 0.5f, 0f);
        box.size = size;
        var material = new Material(Shader.Find("Scenery/Fadeable")) { name = type + " Material" };
        material.SetFloat("_AlphaC", 1f);
        go.AddComponent<MeshRenderer>().sharedMaterial = material;
        return go.transform;
    }

    // The arrow at the edge of the view that points at something out of it.
    static DirectionMarker DirectionMarkerPrefab()
    {
        GameObject go = Placeholder("Direction Marker");
        DirectionMarker marker = go.AddComponent<DirectionMarker>();
        var arrow = new GameObject("Arrow");
        arrow.transform.SetParent(go.transform, false);
        var material = new Material(Shader.Find("Particles/Additive")) { name = "Marker Material" };
        material.SetColor("_TintColor", Color.red.SetAlpha(0.5f));
        arrow.AddComponent<MeshRenderer>().sharedMaterial = material;
        return marker;
    }

    static Checkpoint CreateCheckpointPrefab()
    {
        GameObject go = Placeholder("Checkpoint");
        Checkpoint gate = go.AddComponent<Checkpoint>();
        gate.trigger = go.AddComponent<BoxCollider>();
        gate.trigger.isTrigger = true;
        gate.trigger.size = new Vector3(10f, 10f, 2f);
        gate.beams = new CheckpointBeam[2];
        for (int i = 0; i < 2; i++)
        {
            var beam = new GameObject("Beam " + i).AddComponent<CheckpointBeam>();
            beam.transform.SetParent(go.transform, false);
            beam.transform.localPosition = new Vector3(i == 0 ? -5f : 5f, 0f, 0f);
            beam.innerParticles = Child<ParticleSystem>(beam.gameObject, "Inner");
            beam.outerParticles = Child<ParticleSystem>(beam.gameObject, "Outer");
            beam.outerParticles.startSpeed = 10f;
            beam.beamTransform = beam.transform;
            gate.beams[i] = beam;
        }
        return gate;
    }
}
