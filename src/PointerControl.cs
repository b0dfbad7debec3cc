/*
 * Each frame, casts a ray from the main camera through the mouse cursor against the tank, scenery,
 * terrain and pickup layers, and publishes the hit as a position, transform, Visible and owning
 * Tank. It then turns mouse button changes and scroll-wheel steps into mouseEvent calls.
 * Components implementing MouseEventConsumer register by type, and static dispatchers look for
 * that component on the current target and then on its tank. The cached variant keeps the consumer
 * found on a press, so the matching release reaches it even after the cursor has moved.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PointerControl : Singleton.Manager<PointerControl>
{
    /// <summary>
    /// Keyed by consumer type. Holds the consumer found on the latest down event, which may be
    /// null.
    /// </summary>
    static Dictionary<Type,Component> objectCache = new Dictionary<Type, Component>();
    public event Action<Event, bool> mouseEvent;
    public Vector3 targetPosition { get; private set; }
    public Transform targetObject { get; private set; }
    public Visible targetVisible { get; private set; }
    public Tank targetTank { get; private set; }
    public string debugTargetObject;
    private int objectPickerMask;

    public enum Event { LMB, RMB, MMB, MWheel }
    public interface MouseEventConsumer
    {
        void OnMouseEvent(Event me, bool down);
    }
    public static void RegisterStaticMouseEvents<T>(bool grabUpEvent) where T : Component, MouseEventConsumer
    {
        d.Log("RegisterStaticMouseEvents", grabUpEvent ? "(grabup)" : string.Empty, typeof(T));
        if (grabUpEvent)
        {
            Singleton.DoOnceAfterStart(() => inst.mouseEvent += StaticEventDispatchByObjectCached<T>);
        }
        else
        {
            Singleton.DoOnceAfterStart(() => inst.mouseEvent += StaticEventDispatchByObject<T>);
        }
    }
    static void StaticEventDispatchByObject<T>(Event me, bool down) where T : Component, MouseEventConsumer
    {
        // The hit object is checked before its tank, so a consumer on the block wins over one on
        // the tank.
        T eventConsumer = inst.targetObject ? inst.targetObject.GetComponent<T>() : null;
        if (!eventConsumer)
            eventConsumer = inst.targetTank ? inst.targetTank.GetComponent<T>() : null;
        if (eventConsumer)
            eventConsumer.OnMouseEvent(me, down);
    }
    static void StaticEventDispatchByObjectCached<T>(Event me, bool down) where T : Component, MouseEventConsumer
    {
        T eventConsumer;
        if (down)
        {
            eventConsumer = inst.targetObject ? inst.targetObject.GetComponent<T>() : null;
            if (!eventConsumer)
                eventConsumer = inst.targetTank ? inst.targetTank.GetComponent<T>() : null;
            // Stored even when null, so a release after pressing on nothing reaches no one rather
            // than an earlier target.
            objectCache[typeof(T)] = eventConsumer;
        }
        else
            eventConsumer = objectCache.ContainsKey(typeof(T)) ? objectCache[typeof(T)] as T : null;
        if (eventConsumer)
            eventConsumer.OnMouseEvent(me, down);
    }
    void Awake()
    {
        objectPickerMask = Globals.inst.layerTank.mask
            | Globals.inst.layerTankIgnoreTerrain.mask
            | Globals.inst.layerScenery.mask
            | Globals.inst.layerTerrain.mask
            | Globals.inst.layerPickup.mask;
    }

    void Update()
    {
        // Reset every frame, so targets stay cleared whenever the early return below is taken.
        targetPosition = Vector3.zero;
        targetObject = null;
        targetVisible = null;
        targetTank = null;
        debugTargetObject = string.Empty;
        // Picking and all mouse events stop when there is no main camera or the UI stack is
        // non-empty, unless debug controls are allowed and LeftControl is held.
        if (!Camera.main || (!Singleton.Manager<ManUI>.inst.IsStackEmpty()
            && !(Singleton.Manager<DebugUtil>.inst.allowDebugControls && Input.GetKey(KeyCode.LeftControl))))
            return;
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue, objectPickerMask))
        {
            if (hit.transform.gameObject.IsTerrain())
            {
                targetPosition = hit.point;
                debugTargetObject = "Terrain: " + targetPosition;
            }
            else
            {
                targetVisible = Visible.FindVisibleUpwards(hit.collider);
                // If no Visible is found above the collider, the collider's own transform becomes
                // the target.
                targetObject = targetVisible ? targetVisible.trans : hit.collider.transform;
                targetTank = (targetVisible && targetVisible.block && targetVisible.block.tank) ? targetVisible.block.tank : null;
                if (targetVisible)
                    Singleton.Manager<ManOverlay>.inst.SetInfoForVisible(targetVisible);
                // For non-terrain hits this is the collider's bounds centre, not the exact hit
                // point.
                targetPosition = hit.collider.bounds.center;
                debugTargetObject = targetObject.name;
            }
        }
        if (mouseEvent != null && !Singleton.Manager<CameraManager>.inst.IsCurrent<DebugCamera>())
        {
            // Button events are skipped while an IMGUI control holds hotControl. Wheel events are
            // still sent.
            if (UnityEngine.GUIUtility.hotControl == 0 )
            {
                if (Input.GetMouseButtonDown(0)) mouseEvent(Event.LMB, true);
                if (Input.GetMouseButtonUp(0)) mouseEvent(Event.LMB, false);
                if (Input.GetMouseButtonDown(1)) mouseEvent(Event.RMB, true);
                if (Input.GetMouseButtonUp(1)) mouseEvent(Event.RMB, false);
                if (Input.GetMouseButtonDown(2)) mouseEvent(Event.MMB, true);
                if (Input.GetMouseButtonUp(2)) mouseEvent(Event.MMB, false);
            }
            // The raw axis is rounded to whole steps. For example, -2 sends two MWheel events with
            // false, while any magnitude below 0.5 rounds to 0 and sends none.
            int wheel = Mathf.RoundToInt(Input.GetAxisRaw("Mouse ScrollWheel"));
            while(wheel != 0)
            {
                mouseEvent(Event.MWheel, wheel > 0);
                wheel -= (wheel > 0) ? 1 : -1;
            }
        }
    }
    void OnDrawGizmos()
    {
        Gizmos.color = new Color(1,0,0,0.5f);
        if (targetObject != null)
        {
            // A negative size marks the bounds as empty until the first collider replaces them.
            Bounds b = new Bounds(Vector3.zero, -Vector3.one);
            foreach (var collider in targetObject.GetComponentsInChildren<Collider>())
            {
                if (b.size == -Vector3.one)
                    b = collider.bounds;
                else
                    b.Encapsulate(collider.bounds);
            }
            if (b.size != -Vector3.one)
                Gizmos.DrawWireCube(b.center, b.size);
        }
        else
            Gizmos.DrawWireSphere(targetPosition, 0.5f);
    }
}
