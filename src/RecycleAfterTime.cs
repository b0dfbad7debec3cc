/*
 * Recycles its transform once m_RecycleAfter seconds have accumulated since OnSpawn last reset the
 * timer.
 */
using UnityEngine;

public class RecycleAfterTime : MonoBehaviour {
    float timer;
    public float m_RecycleAfter;

    ComponentPool.PoolDelegates OnPool()
    {
        return new ComponentPool.PoolDelegates(OnSpawn);
    }

    void OnSpawn() {
        timer = 0;
    }

    void Update() {
        timer += Time.deltaTime;
        if (timer >= m_RecycleAfter)
            transform.Recycle();
    }
}
