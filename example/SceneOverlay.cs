// The overlay's and the HUD's part of the scene: the overlay manager with its panel prefabs (info
// panels, vehicle name tags, waypoint markers) and their settings, the HUD with its canvas, the
// radar's minimap, the waypoint item, and the sound options screen.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The HUD canvas is set by CreateOverlay. CreateSharing puts its snapshot button and popup on
    /// it, so CreateOverlay must run first.
    /// </summary>
    public static Canvas HUDCanvas { get; private set; }
    public static UIMiniMap MiniMapPrefab { get; private set; }

    static void CreateOverlay(GameObject singleton, Transform canvas, UIScreen[] screens)
    {
        ManHUD hud = Manager<ManHUD>(singleton);
        GameObject hudCanvas = UIObject(canvas, "HUD");
        HUDCanvas = hudCanvas.AddComponent<Canvas>();
        hud.m_Canvas = HUDCanvas;
        // One holder is made for each HUDElementType, stored at the index equal to the element's
        // enum value. This assumes the values run from zero with no gaps; otherwise the index
        // would fall outside the array.
        Array types = Enum.GetValues(typeof(ManHUD.HUDElementType));
        hud.m_ElementHolders = new RectTransform[types.Length];
        foreach (ManHUD.HUDElementType type in types)
        {
            // Each holder is named after its element type, so the holder for a type called Radar
            // would be named "Radar".
            hud.m_ElementHolders[(int)type] = (RectTransform)UIObject(hudCanvas.transform, type.ToString()).transform;
        }

        ManOverlay overlay = Manager<ManOverlay>(singleton);
        // 50 is the overlay's maximum distance.
        overlay.m_MaxDist = 50f;
        overlay.m_InfoPrefab = InfoPanelPrefab("Info Panel");
        overlay.m_WarningPrefab = InfoPanelPrefab("Warning Panel");
        overlay.m_DiscoveryPrefab = InfoPanelPrefab("Discovery Panel");
        overlay.m_TankDescriptionPrefab = VehicleNamePrefab();
        overlay.m_WaypointPrefab = WaypointMarkerPrefab();
        // The tier icon array holds four sprites, indexed 0 to 3.
        overlay.m_TierIcons = new[] { OverlaySprite("Tier 0"), OverlaySprite("Tier 1"), OverlaySprite("Tier 2"), OverlaySprite("Tier 3") };
        overlay.m_DangerIcon = OverlaySprite("Danger");
        // These three curves are all the identity line, so each one returns its input unchanged
        // between 0 and 1.
        overlay.m_ScaleToCameraDistCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        overlay.m_FadeCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        overlay.m_ExpandXAnimationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        overlay.m_NameIconCloseScaleMod = 1f;

        // One preset per InfoPanelType, in its order.
        overlay.m_PanelPresets = new List<ManOverlay.InfoPanelSettings>
        {
            new ManOverlay.InfoPanelSettings { m_Type = ManOverlay.InfoPanelType.DefaultInfo, m_StayTime = overlay.m_InfoPanelStayTime, m_DissmissOnOutRange = true, m_AmountLimit = overlay.m_InfoPanelLimit, m_DissmisWhenClickOut = true, m_PrefabToUse = overlay.m_InfoPrefab },
            new ManOverlay.InfoPanelSettings { m_Type = ManOverlay.InfoPanelType.Discovery, m_CanFloatOffScreen = true, m_StayTime = 10f, m_AmountLimit = 3, m_PrefabToUse = overlay.m_DiscoveryPrefab },
            new ManOverlay.InfoPanelSettings { m_Type = ManOverlay.InfoPanelType.Warning, m_CanFloatOffScreen = true, m_StayTime = 5f, m_AmountLimit = 3, m_InitialOverlayState = ManOverlay.OverlayState.Title, m_PrefabToUse = overlay.m_WarningPrefab },
            new ManOverlay.InfoPanelSettings { m_Type = ManOverlay.InfoPanelType.ForcedTitle, m_StayTime = overlay.m_InfoPanelStayTime, m_AmountLimit = 1, m_InitialOverlayState = ManOverlay.OverlayState.Title, m_DissmisWhenClickOut = true, m_CanFullyCollapse = false, m_PrefabToUse = overlay.m_InfoPrefab },
            new ManOverlay.InfoPanelSettings { m_Type = ManOverlay.InfoPanelType.DiscoveryDismissAfterExpand, m_CanFloatOffScreen = true, m_AmountLimit = 3, m_AllowDismissAfterExpand = true, m_PrefabToUse = overlay.m_DiscoveryPrefab },
            new ManOverlay.InfoPanelSettings { m_Type = ManOverlay.InfoPanelType.Tutorial, m_CanFloatOffScreen = true, m_AmountLimit = 1, m_InitialOverlayState = ManOverlay.OverlayState.Expanded, m_CanFullyCollapse = false, m_PrefabToUse = overlay.m_InfoPrefab },
            new ManOverlay.InfoPanelSettings { m_Type = ManOverlay.InfoPanelType.NewBlockPickup, m_AmountLimit = 3, m_InitialOverlayState = ManOverlay.OverlayState.Title, m_DismissOnAttach = true, m_PrefabToUse = overlay.m_DiscoveryPrefab },
        };

        // One setting per NamePanelType, in its order.
        overlay.m_PanelSettings = new List<ManOverlay.NamePanelSettings>
        {
            new ManOverlay.NamePanelSettings { m_Type = ManOverlay.NamePanelType.Normal, m_Timed = true, m_PrefabToUse = overlay.m_TankDescriptionPrefab },
            new ManOverlay.NamePanelSettings { m_Type = ManOverlay.NamePanelType.Invader, m_CanFloatOffScreen = true, m_AlwaysShow = true, m_PrefabToUse = overlay.m_TankDescriptionPrefab },
            new ManOverlay.NamePanelSettings { m_Type = ManOverlay.NamePanelType.Guardian, m_CanFloatOffScreen = true, m_PrefabToUse = overlay.m_TankDescriptionPrefab },
            new ManOverlay.NamePanelSettings { m_Type = ManOverlay.NamePanelType.NormalNotTimed, m_PrefabToUse = overlay.m_TankDescriptionPrefab },
            new ManOverlay.NamePanelSettings { m_Type = ManOverlay.NamePanelType.WaveSpawn, m_CanFloatOffScreen = true, m_AlwaysShow = true, m_PrefabToUse = overlay.m_TankDescriptionPrefab },
        };

        // The minimap prefab must exist before the loop below gives it to every radar.
        MiniMapPrefab = CreateMiniMapPrefab();
        // The loop covers every radar module under the prefab holder, inactive ones included. That
        // includes the radar block prefab made in CreateTechs.
        foreach (ModuleRadar radar in Prefabs.GetComponentsInChildren<ModuleRadar>(true))
        {
            radar.m_MiniMapPrefab = MiniMapPrefab;
            radar.m_Priority = 1;
            // Other techs show within 100 units, waypoints at any distance.
            radar.ViewFlags = new Bitfield<ManVisible.ObjType>(ManVisible.ObjType.Friendly, ManVisible.ObjType.Enemy, ManVisible.ObjType.Neutral, ManVisible.ObjType.Waypoint).Field;
            // One distance is stored per ObjType, indexed by the enum's value. This rests on the
            // same rule as the HUD holders: values must run from zero with no gaps.
            radar.m_ViewableDistances = new float[Enum.GetValues(typeof(ManVisible.ObjType)).Length];
            for (int i = 0; i < radar.m_ViewableDistances.Length; i++)
            {
                radar.m_ViewableDistances[i] = (ManVisible.ObjType)i == ManVisible.ObjType.Waypoint ? -1f : 100f;
            }
        }

        var waypoint = new GameObject("Waypoint");
        waypoint.transform.SetParent(Prefabs, false);
        // Visible and Rigidbody are fetched, not added, so they must come with the Waypoint
        // component. If either were missing, GetComponent would return null and the next lines
        // would throw.
        waypoint.AddComponent<Waypoint>();
        waypoint.GetComponent<Visible>().m_ItemType = new ItemTypeInfo(ObjectTypes.Waypoint);
        // A kinematic rigidbody without gravity keeps the waypoint where it is placed; physics
        // does not move it.
        waypoint.GetComponent<Rigidbody>().isKinematic = true;
        waypoint.GetComponent<Rigidbody>().useGravity = false;
        // Registering the Visible in the item prefab list makes the waypoint one of the item
        // prefabs.
        ItemPrefabs.Add(waypoint.GetComponent<Visible>());

        var sound = Screen<UIScreenOptionsSound>(canvas, "Sound Options", screens, ManUI.ScreenType.OptionsSound);
        // Both volume sliders run from 0 to 1.
        sound.m_SFXVolume = Slider(sound.transform, "SFX Volume", 0f, 1f);
        sound.m_MusicVolume = Slider(sound.transform, "Music Volume", 0f, 1f);
        // The Save button gets no listener here, only a place in the screen's m_SaveSettings
        // field.
        sound.m_SaveSettings = Button(sound.transform, "Save", null);
        BackButton(sound.transform, "Back", true);
    }

    /// <summary>
    /// Each sprite is drawn from its own new 1×1 texture, covering it fully with the pivot at the
    /// centre. Every call therefore returns a distinct sprite that shares no texture with the
    /// others.
    /// </summary>
    static Sprite OverlaySprite(string name)
    {
        Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    // An info panel: its own world-space canvas with the icon, the title and the description.
    static UIInfoPanel InfoPanelPrefab(string name)
    {
        // Each info panel has its own Canvas and a CanvasGroup, and the panel keeps that group.
        GameObject go = UIObject(Prefabs, name);
        go.AddComponent<Canvas>();
        UIInfoPanel panel = go.AddComponent<UIInfoPanel>();
        panel.m_CanvasGroup = go.AddComponent<CanvasGroup>();
        // The icon image is a child of the panel but is not stored in any of its fields.
        UIObject(go.transform, "Icon").AddComponent<Image>();
        panel.m_Title = Label(go.transform, "Title", "");
        panel.m_Description = Label(go.transform, "Description", "");
        return panel;
    }

    // A vehicle's name tag: the tier icon over the pointer arrow, and the name and team behind a
    // mask that opens as the tag expands.
    static UITankDescription VehicleNamePrefab()
    {
        // The name tag gets its own Canvas and a CanvasGroup, like the info panels.
        GameObject go = UIObject(Prefabs, "Vehicle Name");
        go.AddComponent<Canvas>();
        UITankDescription tag = go.AddComponent<UITankDescription>();
        tag.m_CanvasGroup = go.AddComponent<CanvasGroup>();
        GameObject iconHolder = UIObject(go.transform, "Tier Holder");
        tag.m_TierImage = UIObject(iconHolder.transform, "Tier").AddComponent<Image>();
        tag.m_TextMask = UIObject(go.transform, "Text Mask").AddComponent<Image>();
        // The name and team labels are children of the mask image, so what they show depends on
        // the mask.
        tag.m_VehicleName = Label(tag.m_TextMask.transform, "Vehicle Name", "");
        tag.m_VehicleTeam = Label(tag.m_TextMask.transform, "Vehicle Team", "");
        tag.m_Arrow = (RectTransform)UIObject(go.transform, "Arrow").transform;
        tag.m_Arrow.gameObject.AddComponent<Image>();
        // The pointing arrow is separate from the plain arrow; each is its own child with its own
        // image.
        tag.m_PoinitingArrow = (RectTransform)UIObject(go.transform, "Pointing Arrow").transform;
        tag.m_PoinitingArrow.gameObject.AddComponent<Image>();
        return tag;
    }

    /// <summary>
    /// A waypoint marker: its own canvas and fade group, an icon, and a pointing arrow whose
    /// transform the marker keeps.
    /// </summary>
    static UIWaypoint WaypointMarkerPrefab()
    {
        GameObject go = UIObject(Prefabs, "Waypoint Marker");
        go.AddComponent<Canvas>();
        UIWaypoint marker = go.AddComponent<UIWaypoint>();
        marker.m_CanvasGroup = go.AddComponent<CanvasGroup>();
        UIObject(go.transform, "Icon").AddComponent<Image>();
        GameObject arrow = UIObject(go.transform, "Pointing Arrow");
        arrow.AddComponent<Image>();
        marker.m_PointingArrowTrans = arrow.transform;
        return marker;
    }

    // The radar's minimap: a round map that turns with the camera, the player's arrow at its
    // centre, and an icon for each kind of tracked object, on the map or at its rim.
    static UIMiniMap CreateMiniMapPrefab()
    {
        GameObject go = UIObject(Prefabs, "Mini Map");
        UIMiniMap map = go.AddComponent<UIMiniMap>();
        map.m_Map = (RectTransform)UIObject(go.transform, "Map").transform;
        // The map area is 200 by 200 units.
        map.m_Map.sizeDelta = new Vector2(200f, 200f);
        map.m_Map.gameObject.AddComponent<Image>();
        map.m_PlayerIcon = (RectTransform)UIObject(go.transform, "Player Icon").transform;
        map.m_PlayerIcon.gameObject.AddComponent<Image>();
        Array objTypes = Enum.GetValues(typeof(ManVisible.ObjType));
        map.m_OnMapPrefabs = new RectTransform[objTypes.Length];
        map.m_OffMapPrefabs = new RectTransform[objTypes.Length];
        // Each ObjType gets two icons, stored at the index of the type's value. The name comes
        // from the enum name, so Waypoint gives "Waypoint Icon" and "Waypoint Edge Icon".
        foreach (ManVisible.ObjType type in objTypes)
        {
            map.m_OnMapPrefabs[(int)type] = MapIcon(type + " Icon");
            map.m_OffMapPrefabs[(int)type] = MapIcon(type + " Edge Icon");
        }
        return map;
    }

    static RectTransform MapIcon(string name)
    {
        // Icons are put under the prefab holder, not under the map, and each carries an image.
        GameObject go = UIObject(Prefabs, name);
        go.AddComponent<Image>();
        return (RectTransform)go.transform;
    }
}
