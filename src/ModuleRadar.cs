using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The module which adds the mini-map to the screen's HUD.
/// </summary>
public class ModuleRadar : Module, IHudElement
{
    /// Priority %ref of this radar. High value means radar will be chosen over others for the HUD.
    public int m_Priority;
    // The prefab (in UI - radar section) for the mini map
    public UIMiniMap m_MiniMapPrefab;
    // Does this radar only work in the MainGameMode
    public bool m_MainGameOnly = false;
    [HideInInspector]
    // This radar is able to display these item types
    public int ViewFlags;
    // The max distance this radar can display on the map - indexed by ObjectType
    [HideInInspector]
    public float[] m_ViewableDistances;

    private Spinner m_Dish;
    private UIMiniMap m_MiniMap;
    private HUDControl m_HudControl;

    public SoundBanks m_RadarOnSound = SoundBanks.RadarAttach;

    private void OnAttach()
    {
        block.tank.DetachEvent.Subscribe(OnBlockDetachedFromTank);
        if (m_Dish)
        {
            m_Dish.autoSpin = true;
        }
        m_HudControl = (block.tank.GetComponent<HUDControl>());
        // A radar flagged main-game-only joins the HUD only while ModeMain is the current mode.
        // The check runs once at attach.
        if (m_HudControl && (!m_MainGameOnly || Singleton.Manager<ManGameMode>.inst.IsCurrent<ModeMain>()))
        {
            m_HudControl.AddHudElement(this);
        }
    }

    private void OnBlockDetachedFromTank(TankBlock blockDetached)
    {
        // This handler is on the tank's detach event, so it runs for every block leaving the tank.
        // Only this block's own detach is acted on.
        if (block == blockDetached)
        {
            if (m_Dish)
            {
                m_Dish.autoSpin = false;
            }
            if (m_HudControl)
            {
                m_HudControl.RemoveHudElement(this);
            }
            // The tank may already be cleared while this block detaches, so unsubscribing is
            // guarded.
            if (block.tank)
            {
                block.tank.DetachEvent.Unsubscribe(OnBlockDetachedFromTank);
            }
        }
    }

    /// <summary>
    /// Impliment IHudElement.GetHudType.
    /// </summary>
    public ManHUD.HUDElementType GetHudType()
    {
        return ManHUD.HUDElementType.Map;
    }
    /// <summary>
    /// Impliment IHudElement.GetPriority.
    /// </summary>
    public int GetPriority()
    {
        return m_Priority;
    }

    /// <summary>
    /// Impliment IHudElement.InstantiatePrefab.
    /// </summary>
    public RectTransform InstantiatePrefab()
    {
        RectTransform rectTransform = null;
        if (m_MiniMapPrefab)
        {
            // When there is no prefab, null is returned and no sound plays. RecyclePrefab then
            // needs m_MiniMap to have been set here.
            m_MiniMap = m_MiniMapPrefab.Spawn();
            m_MiniMap.InitMiniMap();
            rectTransform = m_MiniMap.transform as RectTransform;
            Singleton.Manager<SoundBank>.inst.PlayBankRandom(m_RadarOnSound, block.trans.position);
        }
        return rectTransform;
    }

    /// <summary>
    /// Impliment IHudElement.RecyclePrefab.
    /// </summary>
    public void RecyclePrefab()
    {
        m_MiniMap.Recycle(true);
    }

    public void Start()
    {
        // Populate field if not entered into prefab during initial pass
        if (m_ViewableDistances.Length != Singleton.Manager<ManVisible>.inst.ObjTypeCount)
        {
            Array.Resize(ref m_ViewableDistances, Singleton.Manager<ManVisible>.inst.ObjTypeCount);
            Debug.Log("Module Radar " + name + "has incorrect sized view array - Probably doesn't have a value set for new object type");
        }
    }

    /// <summary>
    /// The pooled component for Radar
    /// </summary>
    private ComponentPool.PoolDelegates OnPool()
    {
        m_Dish = GetComponentsInChildren<Spinner>(true).FirstOrDefault();
        block.AttachEvent += OnAttach;
        return new ComponentPool.PoolDelegates(OnSpawn, null);
    }

    /// Stop the radar dish spinning when spawned
    private void OnSpawn()
    {
        if (m_Dish)
        {
            m_Dish.autoSpin = false;
        }
    }
}
