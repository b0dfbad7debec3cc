/*
 * Makes a holder block float its held items in one or more vertical columns above it, using
 * physics forces each fixed step and beam effects each frame. PrePool builds the FloatStack list,
 * either from hand-placed m_StackPoints or as a square grid over the block's filled cells, and
 * builds the beam collection. Each FixedUpdate, UpdateFloatPhysics first resets every stack with
 * SetupUpdate. It then pushes each held item toward the stack assigned to it in m_StackLookup,
 * which is also used to balance stacks and to forget items no longer held. Update reads the same
 * lookup to place the beams.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(ModuleHolding))]
public class ModuleHoldBeam : Module
{
    #region Floating Physics & Lifting Item Force Calc

    [System.Serializable]
    class FloatStack
    {
        public Vector3 beamProjectPosLocal;
        public Vector3 floatBasePosLocal;

        /// <summary>
        /// Counts the items that UpdateFloatingItem has processed since the last SetupUpdate;
        /// released items are not counted.
        /// </summary>
        public int ItemCount { get; private set; }

        public Visible LastItem { get; private set; }

        public int index;

        public Vector3 BeamPosWorld { get; private set; }
        public Vector3 FloatBaseWorld { get; private set; }

        /// <summary>
        /// m_PreviousTopItem is last step's highest item, which gets topItemLiftFactor this step.
        /// m_TopItem and m_TopItemHeight collect this step's highest item, starting from height 0,
        /// so only items above the float base can become top.
        /// </summary>
        Visible m_PreviousTopItem;
        Visible m_TopItem;
        float m_TopItemHeight;

        float m_MaxHeight;

        /// <summary>
        /// Moving average of the lift multiplier; it starts from the field default of 0, so lift
        /// ramps up over the first steps.
        /// </summary>
        float m_DampedLiftFactor;

        /// <summary>
        /// Items found below the float base this step; this count sets the next step's target lift
        /// factor.
        /// </summary>
        int m_NumItemsBelowZero;

        public void SetupUpdate(float stackMax, Transform blockTrans)
        {
            var param = Globals.inst.holdBeamFloatParams;
            // Column height that beamHeight is measured against: the previous top item's height
            // (at least 1), scaled by the stack's share of capacity per item. Example: top height
            // 2, 4 items, stackMax 8 gives 2 * 8 / 4 = 4; with no items the factor is 1.
            m_MaxHeight = Mathf.Max(m_TopItemHeight, 1) * (ItemCount != 0 ? stackMax / ItemCount : 1);
            // The target is 1 with exactly one item below zero, lower with none and higher with
            // more. The next line eases toward it, e.g. damping 0.1, current 1, target 1.2 gives
            // 0.9 + 0.12 = 1.02.
            float targetLiftFactor = 1 + (m_NumItemsBelowZero - 1) * param.liftFactorCorrection;
            m_DampedLiftFactor = (1 - param.liftFactorDamping) * m_DampedLiftFactor + param.liftFactorDamping * targetLiftFactor;
            m_PreviousTopItem = m_TopItem;
            m_TopItem = null;
            m_TopItemHeight = 0;
            m_NumItemsBelowZero = 0;
            ItemCount = 0;

            // Recomputed every step so the columns follow the moving block.
            BeamPosWorld = blockTrans.TransformPoint(beamProjectPosLocal);
            FloatBaseWorld = blockTrans.TransformPoint(floatBasePosLocal);
        }

        public Vector3 UpdateFloatingItem(bool hasFullyPickedUp, float dropAboveHeight, Visible item)
        {
            Vector3 force = Vector3.zero;

            var param = Globals.inst.holdBeamFloatParams;

            // rel is measured from the float base. radius is the horizontal distance from the
            // column axis, in units of columnRadius; the cross product with up drops the vertical
            // part.
            var rel = item.rbody.worldCenterOfMass - FloatBaseWorld;
            float height = rel.y;
            float radius = Vector3.Cross(rel, Vector3.up).magnitude / param.columnRadius;

            // Below the base, an item still being picked up is given a negative value for
            // inPullVsHeight; once it is fully picked up, the value is clamped to 0.
            float beamHeight = height >= 0 ? height / m_MaxHeight : (hasFullyPickedUp ? 0 : height / param.maxHeightBelow);

            // An item that leaves the column sideways or rises above dropAboveHeight is released
            // only once fully picked up, or while the builder drags it as a block. Otherwise it
            // keeps being pulled. A released item gets no force and is not counted.
            if (radius > param.dropRadius
                    || height > dropAboveHeight)
            {
                if (hasFullyPickedUp
                        || ((bool)item.block && Singleton.Manager<TankBuilder>.inst.DraggingBlock == item.block))
                {
                    item.holderWIP = null;
                    return Vector3.zero;
                }
            }

            // Items are visited in holder order, so the top item is whichever is highest by the
            // end of the step.
            if (height > m_TopItemHeight)
            {
                m_TopItem = item;
                m_TopItemHeight = height;
            }

            ++ItemCount;
            LastItem = item;

            // lift
            float beamForce = param.inPullVsHeight.Evaluate(beamHeight) * param.pullStrength;
            beamForce *= param.pullProfile.Evaluate(radius);

            // Gives a horizontal unit vector from the item toward the column axis. Unity's
            // normalized yields zero when the item is on the axis, so no pull is added then.
            Vector3 horizForceDir = -rel.SetY(0).normalized;
            force += horizForceDir * beamForce;

            // tangential velocity drag
            var velocityHorizontalNormal = horizForceDir;
            // Removes only the radial part of the velocity, so the remainder includes both
            // vertical and circling motion. The drag below grows with the square of that speed.
            Vector3 tangentialVelocity = item.rbody.velocity - velocityHorizontalNormal * Extensions.Dot(item.rbody.velocity, velocityHorizontalNormal);
            force -= tangentialVelocity * tangentialVelocity.magnitude * param.tangentialDrag;

            // appropriate support force
            float upForce = -Physics.gravity.y;

            // The base value cancels gravity as an acceleration. The corrections are skipped for
            // the first item counted in this stack this step when its height lies between -0.75
            // and -0.25.
            if (ItemCount != 1 || Mathf.Abs(height + 0.5f) > 0.25f)
            {
                // multiply by correction factor
                upForce *= m_DampedLiftFactor;

                // increased lift for recent item
                if (item == m_PreviousTopItem)
                    upForce *= param.topItemLiftFactor;

                // correction for items below zero: lift harder
                if (height < 0)
                {
                    // Example: height -1, factor 0.5, max 0.3 gives 1 + min(0.3, 0.5) = 1.3.
                    upForce *= 1 + Mathf.Min(param.belowZeroExtraLiftMax, -height * param.belowZeroExtraLiftFactor);
                    m_NumItemsBelowZero++;
                }
            }

            // add lift force
            force += Vector3.up * upForce;

            // Acceleration mode ignores mass, so heavy and light items respond alike to the same
            // forces.
            item.rbody.AddForce(force, ForceMode.Acceleration);

            // damping
            var horizVelocity = item.rbody.velocity.SetY(0);
            float magnitude = horizVelocity.magnitude;
            // Horizontal speed above the bound is cut to the geometric mean of speed and bound,
            // written straight into the velocity while vertical speed is kept. Example: bound 1,
            // speed 4 gives scale 0.5 and speed 2.
            if (magnitude > param.dragSpeedLowerBound)
            {
                float scale = 1 / Mathf.Sqrt(magnitude / param.dragSpeedLowerBound);
                var dragged = horizVelocity * scale;
                item.rbody.velocity += dragged - horizVelocity;
            }

            // damp/counter spin: apply torque towards the "ready angular velocity"
            float addedTorque = param.spinTorqueRatio.Scale(param.readySpinSpeed - item.rbody.angularVelocity.y);
            // Torque acts about the vertical axis only, driven by the gap between readySpinSpeed
            // and the current y spin.
            item.rbody.AddTorque(new Vector3(0, addedTorque, 0), ForceMode.Acceleration);

            // return the point on the floating stack that is closest to the held object
            return FloatBaseWorld + Vector3.up * height;
        }

        /// <summary>
        /// Draws a beam only for items less than maxBeamHeight above the float base. The beam runs
        /// from the projector to the column axis at the item's height, then on to the item.
        /// </summary>
        public void UpdateBeamEffect(WibbleBeam.Collection.Iterator iterator, Visible item, float maxBeamHeight)
        {
            var itemPos = item.centrePosition;

            var floatWorldPos = FloatBaseWorld;
            if (itemPos.y - floatWorldPos.y < maxBeamHeight)
            {
                iterator.UpdateNext(BeamPosWorld, floatWorldPos.SetY(itemPos.y), itemPos);
            }
        }
    }

    #endregion

    public WibbleBeam m_BeamEffectPrefab = null;
    /// <summary>
    /// Once HeldItemReadyHeartbeats reaches this count, an item is treated as fully picked up. It
    /// can then be released, and its below-base beamHeight is clamped to 0.
    /// </summary>
    public int m_PickupFailAfterHeartbeats = 1;
    public float m_FloatBaseHeight = 1.5f;
    public float m_DropAboveHeight = 10.0f;
    public float m_DontDrawBeamAboveHeight = 30.0f;
    public int m_NumStacks = 1;
    public float m_BeamProjectorHeight;
    public Vector3[] m_StackPoints;
    public bool m_SnapStackPoints = true;

    /// <summary>
    /// Projector position of the first stack, as of the last fixed step.
    /// </summary>
    public Vector3 FirstStackBaseWorld { get { return m_FloatStacks[0].BeamPosWorld; } }

    ModuleHolding m_Holding;

    /// <summary>
    /// Built once in PrePool. Each stack's index equals its position in the list, which
    /// m_StackLookup indexes by.
    /// </summary>
    [HideInInspector][SerializeField] List<FloatStack> m_FloatStacks = new List<FloatStack>();

    [HideInInspector][SerializeField] WibbleBeam.Collection m_WibbleCollection;

    struct StackLookupItem
    {
        public int stackIndex;
        public int updateFrame;
    }
    /// <summary>
    /// Maps an item ID to its assigned stack and the fixed frame it was last seen held.
    /// </summary>
    Dictionary<int, StackLookupItem> m_StackLookup = new Dictionary<int,StackLookupItem>(50);
    /// <summary>
    /// Emptiest stack found last step; items with no lookup entry go here.
    /// </summary>
    int m_ShortStackIndex;

    void InitFloatStacks()
    {
        // Hand-placed points are used only when there is exactly one per stack; otherwise a grid
        // is generated.
        if (m_StackPoints.Length == m_NumStacks)
        {
            foreach (var sp in m_StackPoints)
            {
                // Snapping casts x and z to int, truncating toward zero (1.7 gives 1, -0.5 gives
                // 0), and keeps y. Despite the variable name, these positions are block-local.
                var worldPos = m_SnapStackPoints ? new Vector3((int)sp.x, sp.y, (int)sp.z) : sp;

                m_FloatStacks.Add(new FloatStack
                {
                    beamProjectPosLocal = worldPos + Vector3.up * m_BeamProjectorHeight,
                    floatBasePosLocal = worldPos + Vector3.up * m_FloatBaseHeight,
                    index = m_FloatStacks.Count,
                });
            }
        }
        else
        {
            if (m_StackPoints.Length != 0)
                Debug.LogWarning(name + " invalid stack points, auto-generating...");

            // arrange float stacks in square pattern, must have sqrt number wide and deep
            int stacksAcross = Mathf.Max(1, Mathf.RoundToInt(Mathf.Sqrt(m_NumStacks)));
            // A non-square count becomes the square of its rounded root: 5 gives round(2.24) = 2,
            // so 4 stacks; 0 gives 1.
            if (stacksAcross * stacksAcross != m_NumStacks)
            {
                m_NumStacks = Mathf.Max(stacksAcross * stacksAcross, 1);
                Debug.LogError(name + ": number of stacks must be a non-zero square, changing to " + m_NumStacks);
            }

            // place beams symmetrically across the entire width (not incorrect
            // when block has context-sensitive filled cells)
            var worldBounds = new Bounds(Vector3.zero, -Vector3.one);
            // A size of -1 marks the bounds as empty; the first cell replaces them and later cells
            // are encapsulated. Cells are rotated by the block's local rotation first.
            foreach (var c in GetComponent<TankBlock>().filledCells)
            {
                var localC = transform.localRotation * c;
                if (worldBounds.size == -Vector3.one)
                {
                    worldBounds = new Bounds(localC, Vector3.zero);
                }
                else
                {
                    worldBounds.Encapsulate(localC);
                }
            }
            // The grid starts at the minimum corner, half a unit above the highest cell, and steps
            // one unit in x and z.
            var basePos = worldBounds.min.SetY(worldBounds.max.y + 0.5f);

            for (int jM = 0; jM < stacksAcross; ++jM)
            for (int jN = 0; jN < stacksAcross; ++jN)
            {
                var worldPos = basePos + new Vector3(jM, 0, jN);
                m_FloatStacks.Add(new FloatStack
                {
                    beamProjectPosLocal = worldPos + Vector3.up * m_BeamProjectorHeight,
                    floatBasePosLocal = worldPos + Vector3.up * m_FloatBaseHeight,
                    index = m_FloatStacks.Count,
                });
            }
        }
    }

    void InitBeamCollection()
    {
        if (!m_BeamEffectPrefab)
            return;

        // Reuses an existing _beams child or creates one. The collection is sized by the holder's
        // capacity.
        Transform beamsParent = transform.FindChild("_beams");
        if (!(bool)beamsParent)
        {
            beamsParent = new GameObject("_beams").transform;
            beamsParent.localPosition = Vector3.zero;
            beamsParent.localRotation = Quaternion.identity;
            beamsParent.parent = transform;
        }

        m_WibbleCollection = m_BeamEffectPrefab.InitCollection(GetComponent<ModuleHolding>().m_MaxContents, beamsParent);
    }

    void UpdateFloatPhysics()
    {
        // Each stack's share of capacity, which SetupUpdate uses to scale column height.
        float stackMax = m_Holding.m_MaxContents / m_NumStacks;
        // Every stack must be reset before any item is processed, because UpdateFloatingItem
        // accumulates counts and the top item.
        foreach (var stack in m_FloatStacks)
        {
            stack.SetupUpdate(stackMax, block.trans);
        }

        foreach (var item in m_Holding.Contents)
        {
            // Items already in the lookup keep their stack; new ones go to last step's emptiest
            // stack. Every held item's entry is stamped with the current fixed frame.
            int prevStackIdx = m_ShortStackIndex;
            StackLookupItem sl;
            if (m_StackLookup.TryGetValue(item.ID, out sl))
            {
                prevStackIdx = sl.stackIndex;
            }
            m_StackLookup[item.ID] = new StackLookupItem { stackIndex = prevStackIdx, updateFrame = Singleton.instance.FixedFrameCount };

            bool hasFullyPickedUp = m_Holding.HeldItemReadyHeartbeats(item) >= m_PickupFailAfterHeartbeats;
            m_FloatStacks[prevStackIdx].UpdateFloatingItem(hasFullyPickedUp, m_DropAboveHeight, item);
        }

        // find emptiest float stack
        var shortestStack = m_FloatStacks.Lowest((stack) => stack.ItemCount);
        m_ShortStackIndex = shortestStack.index;

        // Moves at most one item per step: the last item processed in the first stack holding more
        // than one item beyond the emptiest. Only the lookup changes, so the pull toward the new
        // column starts next step.
        foreach (var fs in m_FloatStacks)
        {
            if (fs.ItemCount - shortestStack.ItemCount > 1)
            {
                m_StackLookup[fs.LastItem.ID] = new StackLookupItem { stackIndex = m_ShortStackIndex, updateFrame = Singleton.instance.FixedFrameCount };
                break;
            }
        }

        // Removes at most one stale entry per step. The loop breaks right after Remove because a
        // Dictionary cannot be enumerated further once modified.
        foreach (var kvp in m_StackLookup)
        {
            if (kvp.Value.updateFrame != Singleton.instance.FixedFrameCount)
            {
                m_StackLookup.Remove(kvp.Key);
                break;
            }
        }
    }

    void UpdateBeamEffects()
    {
        // Only items with a lookup entry get a beam; Finalise runs after every held item has been
        // offered.
        var beamIt = m_WibbleCollection.GetIterator();

        foreach (var item in m_Holding.Contents)
        {
            StackLookupItem sl;
            if (m_StackLookup.TryGetValue(item.ID, out sl))
            {
                m_FloatStacks[sl.stackIndex].UpdateBeamEffect(beamIt, item, m_DontDrawBeamAboveHeight);
            }
        }

        beamIt.Finalise();
    }

    void OnAttach()
    {
        // Drops old stack assignments so the items of a reattached block start fresh.
        m_StackLookup.Clear();
    }

    #region Events

    void PrePool()
    {
        // Stacks and beams are built once, before pooling, from the serialized settings.
        InitFloatStacks();
        InitBeamCollection();
    }

	ComponentPool.PoolDelegates OnPool()
	{
        m_Holding = GetComponent<ModuleHolding>();
        block.AttachEvent += OnAttach;

		return new ComponentPool.PoolDelegates(null, null);
	}

	void FixedUpdate()
    {
        UpdateFloatPhysics();
    }

    /// <summary>
    /// Skipped when no beam prefab is set, since no collection is built then.
    /// </summary>
    void Update()
    {
        if (m_WibbleCollection != null)
            UpdateBeamEffects();
    }

    void OnDrawGizmos()
    {
        // In play mode, marks each stack's live projector and float base.
        if (Application.isPlaying && gameObject.EditorSelected())
        {
            Gizmos.color = Color.cyan;

            foreach (var stack in m_FloatStacks)
            {
                Gizmos.DrawWireCube(stack.BeamPosWorld, Vector3.one * 0.1f);
                Gizmos.DrawWireCube(stack.FloatBaseWorld, Vector3.one * 0.1f);
            }
        }
        if (Application.isEditor && gameObject.EditorSelected())
        {
            if (m_StackPoints.Length != 0)
            {
                Gizmos.color = Color.red;

                // Red flags stack points that are not one distinct point per stack.
                if (m_StackPoints.Distinct().Count() == m_NumStacks)
                    Gizmos.color = Color.cyan;

                foreach (var sp in m_StackPoints)
                {
                    var worldPos = m_SnapStackPoints ? new Vector3((int)sp.x, sp.y, (int)sp.z) : sp;
                    var worldPosGlobal = transform.TransformPoint(worldPos);
                    Gizmos.DrawWireCube(worldPosGlobal, Vector3.one * 0.1f);
                    Gizmos.DrawWireCube(worldPosGlobal + transform.up * m_FloatBaseHeight, Vector3.one * 0.1f);
                    Gizmos.DrawLine(worldPosGlobal, worldPosGlobal + transform.up * m_FloatBaseHeight);
                }
            }
            else
            {
                Gizmos.color = Color.cyan;

                // arrange float stacks in square pattern, must have sqrt number wide and deep
                int stacksAcross = Mathf.Max(1, Mathf.RoundToInt(Mathf.Sqrt(m_NumStacks)));
                if (stacksAcross * stacksAcross != m_NumStacks)
                {
                    m_NumStacks = Mathf.Max(stacksAcross * stacksAcross, 1);
                    Debug.LogError(name + ": number of stacks must be a non-zero square (OR specify Stack Points manually)\n...changing to " + m_NumStacks);
                }

                // place beams symmetrically across the entire width (not
                // incorrect when block has context-sensitive filled cells)
                var worldBounds = new Bounds(Vector3.zero, -Vector3.one);
                foreach (var c in GetComponent<TankBlock>().filledCells)
                {
                    var localC = transform.localRotation * c;
                    if (worldBounds.size == -Vector3.one)
                    {
                        worldBounds = new Bounds(localC, Vector3.zero);
                    }
                    else
                    {
                        worldBounds.Encapsulate(localC);
                    }
                }
                var basePos = worldBounds.min.SetY(worldBounds.max.y + 0.5f);
                for (int jM = 0; jM < stacksAcross; ++jM)
                for (int jN = 0; jN < stacksAcross; ++jN)
                {
                    var worldPos = basePos + new Vector3(jM, m_BeamProjectorHeight, jN);
                    var worldPosGlobal = transform.TransformPoint(worldPos);
                    Gizmos.DrawWireCube(worldPosGlobal, Vector3.one * 0.1f);
                    Gizmos.DrawWireCube(worldPosGlobal + transform.up * m_FloatBaseHeight, Vector3.one * 0.1f);
                    Gizmos.DrawLine(worldPosGlobal, worldPosGlobal + transform.up * m_FloatBaseHeight);
                }
            }
        }
    }

    #endregion
}
