/*
 * Moves items into this block's ModuleHolding, at most one per tick. While the block is on a tank,
 * FixedUpdate calls PickUpItems once per Globals.inst.m_TankHolderPickupInterval. A receiver first
 * tries to take an item from a delivering holder on another nearby tank. A collector then tries
 * loose blocks and chunks in range, and the first successful transfer ends the call.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(ModuleHolding))]
public class ModuleHoldPickup : Module
{
    ModuleHolding m_Holding;

    public float m_PickupRange = 3;

    /// <summary>
    /// Time of the next pickup attempt; it is reset to now on attach.
    /// </summary>
    float m_PickupTimer;

    static readonly Bitfield<ObjectTypes> k_MaskBlocksChunks = new Bitfield<ObjectTypes>(ObjectTypes.Block, ObjectTypes.Chunk);
    static readonly Bitfield<ObjectTypes> k_MaskBlocksChunksTanks = new Bitfield<ObjectTypes>(ObjectTypes.Block, ObjectTypes.Chunk, ObjectTypes.Vehicle);

    void PickUpItems()
    {
        if (m_Holding.IsFull || !m_Holding.CorrectlyOriented)
            return;

        IEnumerable<Visible> visibles = null;
        
        if (m_Holding.m_Receiver)
        {
            // The radius adds this holder's horizontal bounds radius so that nearby tanks are
            // found, and the mask includes vehicles.
            float radius = m_PickupRange + m_Holding.HorizontalBoundsRadius;
            visibles = Singleton.Manager<ManVisible>.inst.VisiblesTouchingRadius(block.centreOfMassWorld, radius, k_MaskBlocksChunksTanks);
            foreach (Visible v in visibles)
            {
                var tank = v.tank;
                if (!(bool)tank || tank == block.tank)
                    continue;

                foreach (ModuleHolding otherHolding in tank.EnumerateBlockModules<ModuleHolding>())
                {
                    if (!otherHolding.m_Deliverer || otherHolding.IsEmpty)
                        continue;

                    // check distance
                    float vecBetween = Extensions.SetY(otherHolding.block.centreOfMassWorld - block.centreOfMassWorld, 0).magnitude;
                    float dist = vecBetween - (otherHolding.HorizontalBoundsRadius + m_Holding.HorizontalBoundsRadius);
                    if (dist > m_PickupRange)
                        continue;

                    if (otherHolding.TryToPassOneItem(m_Holding, false))
                        return;
                }
            }
        }

        if (m_Holding.m_Collector)
        {
            // Reuses the receiver's results when that search ran; those may include vehicles and
            // items beyond m_PickupRange, which the checks below skip.
            if (visibles == null)
                visibles = Singleton.Manager<ManVisible>.inst.VisiblesTouchingRadius(block.centreOfMassWorld, m_PickupRange, k_MaskBlocksChunks);
            foreach (Visible v in visibles)
            {
                // check that we're not already tied to another tank or
                // currently being built
                if (v.type == ObjectTypes.Vehicle || (bool)v.holderWIP || (v.type == ObjectTypes.Block
                    && (v.block.tank || Singleton.Manager<TankBuilder>.inst.DraggingBlock == v.block)))
                    continue;

                // special check for bounds, due to not enumerating visibles in decreasing distance
                var edge = v.rbody.worldCenterOfMass - block.centreOfMassWorld;
                if (edge.sqrMagnitude > m_PickupRange * m_PickupRange)
                    continue;

                if (m_Holding.TakeItem(v, false, false))
                    return;
            }
        }
    }

    void OnAttach()
    {
        m_PickupTimer = Time.time;
    }

    #region Events

    ComponentPool.PoolDelegates OnPool()
    {
        m_Holding = GetComponent<ModuleHolding>();
        block.AttachEvent += OnAttach;

        return new ComponentPool.PoolDelegates(null, null);
    }

	void FixedUpdate()
    {
        if (block.tank && Time.time >= m_PickupTimer)
        {
            // Adding the interval to the previous due time keeps a steady rate. After a stall,
            // attempts run on consecutive fixed steps until the timer catches up.
            m_PickupTimer += Globals.inst.m_TankHolderPickupInterval;
            PickUpItems();
        }
    }

    #endregion
}
