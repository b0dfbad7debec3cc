/*
 * Pooled marker whose Kill sends its Visible through DeathEvent and then recycles it. OnPool
 * caches the references that Kill uses.
 */
using UnityEngine;

/** object for marking a waypoint */
[RequireComponent(typeof(Visible))]
[RequireComponent(typeof(Rigidbody))]
public class Waypoint : MonoBehaviour {
    public Event<Visible> DeathEvent;

    public Transform trans { get; private set; }
    public Visible visible { get; private set; }

    public void Kill() {
        // Listeners run before recycling, while the object is still live.
        DeathEvent.Send(visible);
        trans.Recycle();
    }

    private ComponentPool.PoolDelegates OnPool() {
        trans = transform;
        visible = GetComponent<Visible>();
        return new ComponentPool.PoolDelegates(OnSpawn, OnRecycle);
    }

    void OnSpawn() {
    }
    void OnRecycle() {
    }
}
