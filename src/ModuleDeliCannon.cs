/*
 * Takes in chunks, animates each through a pre-launch then a launch sequence, and then recycles
 * it, crediting its sale value when the block belongs to the player team. OnPool configures the
 * holding module to accept chunks and subscribes to its item-ready event and the
 * animation-complete event. A scheduled launch particle effect is played from Update.
 */
using System.Linq;

using UnityEngine;

[RequireComponent(typeof(ModuleHoldAnim))]
[RequireComponent(typeof(ModuleHolding))]
public class ModuleDeliCannon : Module
{
    ModuleHolding m_Holding;
    ModuleHoldAnim m_HoldAnim;
    ParticleSystem m_LaunchEffect;
    float m_EffectTimeout;

    public float m_PlayEffectAfterTime = 0.2f;

    void OnItemReady(Visible item)
    {
        if (item.type == ObjectTypes.Chunk)
        {
            // The chunk's collider stays off while it is animated and is switched back on in the
            // Launch branch before recycling.
            EnableCollision(item, false);

            m_HoldAnim.StartAnimation(ModuleHoldAnim.AnimType.PreLaunch, item, block.centreOfMassWorld);
        }
    }

    void EnableCollision(Visible item, bool enable)
    {
        // Only the first collider found among the item's children is toggled.
        Collider collider = item.GetComponentsInChildren<Collider>().FirstOrDefault();

        if (collider)
            collider.enabled = enable;
    }

    void OnAnimComplete(ModuleHoldAnim.AnimType animType, Visible item)
    {
        // A block not attached to a tank ignores finished animations, so the item is neither
        // launched nor recycled.
        if (!block.tank)
            return;

        switch (animType)
        {
            case ModuleHoldAnim.AnimType.PreLaunch:
                m_HoldAnim.StartAnimation(ModuleHoldAnim.AnimType.Launch, item, block.centreOfMassWorld);
                // For example, a launch starting at time 10 plays the effect on the first Update
                // after 10.2.
                m_EffectTimeout = Time.time + m_PlayEffectAfterTime;
                break;
            case ModuleHoldAnim.AnimType.Launch:
                EnableCollision(item, true);
                item.trans.Recycle(true);

                if (block.tank.Team == ManSpawn.PlayerTeam)
                {
                    ResourceTable.Definition resourceDef = Singleton.Manager<ResourceManager>.inst.GetResourceDef((ChunkTypes)item.ItemType);
                    Singleton.Manager<ManSaveGame>.inst.CurrentState.AddMoney(resourceDef.saleValue);
                }
                break;
        }
    }

    ComponentPool.PoolDelegates OnPool()
    {
        m_Holding = GetComponent<ModuleHolding>();
        m_Holding.m_AcceptMode = ModuleHolding.AcceptMode.FilterObjectType;
        m_Holding.m_AcceptFilter = new ItemTypeInfo(ObjectTypes.Chunk, 0);
        m_Holding.ItemReadyEvent.Subscribe(OnItemReady);

        m_HoldAnim = GetComponent<ModuleHoldAnim>();
        m_HoldAnim.AnimCompleteEvent.Subscribe(OnAnimComplete);

        m_LaunchEffect = GetComponentsInChildren<ParticleSystem>(true).FirstOrDefault();

        return new ComponentPool.PoolDelegates(OnSpawn, OnRecycle);
    }

    void OnSpawn()
    {
        m_EffectTimeout = 0;
    }

    void OnRecycle()
    {
    }

    void Update()
    {
        // Zero means no effect is pending; OnSpawn resets it to zero.
        if (m_EffectTimeout != 0 && Time.time > m_EffectTimeout)
        {
            if (m_LaunchEffect)
                m_LaunchEffect.Play();

            m_EffectTimeout = 0;
        }
    }
}
