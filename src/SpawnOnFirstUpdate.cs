/*
 * When the pool spawns this object, OnSpawn registers OnFirstUpdate with the timed-event manager,
 * which spawns m_Prefab at this object's current position.
 */
using UnityEngine;

public class SpawnOnFirstUpdate : MonoBehaviour
{
    public Transform m_Prefab;

    private bool OnFirstUpdate()
    {
        m_Prefab.Spawn(transform.position);
        return true;
    }

    private ComponentPool.PoolDelegates OnPool()
    {
        return new ComponentPool.PoolDelegates(OnSpawn, null);
    }
    
    private void OnSpawn()
    {
        Singleton.Manager<ManTimedEvents>.inst.AddUpdateEvent(OnFirstUpdate);
    }
}
