using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Module which defines a block's ability to carry and pass around certain other blocks
//
// Has many options for passing behaviour. The module generates a set of neighbours from the holders around it.
// It keeps a list of which item it's received and passes it along when it can.

public class ModuleHolding : Module
{
    private const int k_DefaultNumNeighbours = 4;

	private struct HeldItem
    {
        // The item
        public  Visible visible;
        // What angle was it received from relative to us. Relative to the front of the block, Between 0 and 359, always a multiple of 5
        public  int receivedFromAngle;
        // The heartbeat count at which this item becomes ready
        public  int readyHeartbeat;
        public HeldItem(Visible visible, int angle, int heartbeatCount)
        {
            this.visible = visible;
            this.receivedFromAngle = angle;
            this.readyHeartbeat = heartbeatCount;
        }
    }
    private struct AdjacentHolder
    {
        // The horizonal angle (as with HeldItem.receivedFromAngle) that holder is relation to our centre of mass.
        public int angle;
        // The neighbour holder
        public ModuleHolding holder;
        // The heartbeat on which we last passed an item to this holder. -1 if we haven't passed anything yet.
        public int passedOnHeartbeat;
        // our index into the sorted list - used for marking passedOnHeartbeat only
        public int myIndex;
    }
    public enum PassingMode
    {
        Always,
        Never,
        IfRequested,
        IfNotAccepted,
    }
    public enum PassingOrder
    {
        Clockwise,
        Anticlock,
        Crossover,
    }
    // The preferred order we pass on items
    public PassingOrder m_PassingOrder;
    // What sort of things we are happy to pass along.
    public PassingMode m_PassingMode;
    // How many items we can carry at any one time.
    public int m_MaxContents = 1;
    public float m_MaxPassingDistance = 2f;
    // Do we accept items passed to us from neighbouring holders
    public bool m_AcceptInternalPassing = true;
    // Special settings controlling what blocks this block is willing to take at any one time.
    public enum AcceptMode
    {
        Any,
        FilterObjectType,
        FilterItemSpecific,
        // Have this module track a recipe. Call SetRecipe to change.
        Recipe,
        // Have this module track a list of recipes. Call SetRecipes to change.
        RecipeList,
    }
    public bool m_Receiver;
    public bool m_Deliverer;
    public bool m_Collector;
    public int m_AcceptancePriority;
    public AcceptMode m_AcceptMode;
    // When filtering out only a single type of item, use this to hold which one
    public ItemTypeInfo m_AcceptFilter;
    // Does this holder only submit its items when its parent is upright
    public bool m_MustBeUpright = true;
    // A list of what items we are currently carrying.
    private List<HeldItem> m_Contents = new List<HeldItem>();
    // Events
    public Event<int> RecipeCompleteEvent;
    public Event<Visible> ItemReadyEvent;
    public Event<int> BeforeHeartbeatEvent;
    // All the modules we're within arms' reach of.
    private List<AdjacentHolder> m_SortedNeighbours = new List<AdjacentHolder>(k_DefaultNumNeighbours);
    // When we are passing an item amongst our neighbours we use this to store the list of neighbours when sorted by priority.
    private List<AdjacentHolder> s_PrioritisedNeighbours = new List<AdjacentHolder>(20);

    private ModuleHoldAnim m_HoldAnim;
    // The bounds of the block's cells in tank space
    private Bounds m_BlockBounds;

    // The actual number of contents, - not the number we think we have (since the shadow array is only updated on a heartbeat, it might be an old count).
    public int NumContents     { get { return m_Contents.Count; } }
    // These types of items are accepted, when combined with our current contents
    public RecipeTable.Recipe AcceptingRecipe { get; private set; }
    public List<RecipeTable.Recipe> AcceptingRecipeList { get; private set; }
    public bool IsEmpty        { get { return m_Contents.Count == 0; } }
    public bool IsFull         { get { return m_Contents.Count >= m_MaxContents; } }

    public bool Locked { get; private set; }

    // Is the block oriented so that the module is active
    public bool         CorrectlyOriented { get; private set; }

    // The radius of the minimum horizontal circle surrounding the whole of the block.
    public float         HorizontalBoundsRadius  { get; private set; }

    // Shadows the m_Contents array, but filters out items that are no longer active, or who's holder has changed.
    public IEnumerable<Visible> Contents
    {
        get
        {
            return m_Contents.Select(i => i.visible).Where((Visible v) => v.isActive && v.holderWIP == this);
        }
    }

    // A list of what other holders are around us, sorted by angle.
    public IEnumerable<ModuleHolding> NeighbourHoldBeams
    {
        get
        {
            return m_SortedNeighbours.Select(n => n.holder);
        }
    }

    // Used to count held items against the inputs of the accepting recipe
    private static int[] s_RecipeCounters = new int[20];

    // We don't deliver upside down!
    static readonly OrthoRotation[] s_UprightOrientations = new OrthoRotation[]
    {
        new OrthoRotation(OrthoRotation.r.u000),
        new OrthoRotation(OrthoRotation.r.u010),
        new OrthoRotation(OrthoRotation.r.u020),
        new OrthoRotation(OrthoRotation.r.u030),
    };

    public void SetLocked(bool locked)
    {
        if (Locked != locked)
        {
            Locked = locked;
            for (int i = 0; i < m_Contents.Count; i++)
            {
                // Lock or unlockk any blocks
                if (m_Contents[i].visible.type == ObjectTypes.Block)
                    m_Contents[i].visible.block.SetLocked(Locked, true);
            }
        }
    }

    // Drop items on floor, just mark them not held.
    public void DropAllItems()
    {
        foreach (HeldItem item in m_Contents)
            item.visible.holderWIP = null;

        m_Contents.Clear();
    }
    // Having something passed to us, add to our collection. If ready is false,
    // give it a couple of heartbeats before it can be ready.
    public bool TakeItem(Visible visible, bool readyImmediately, bool force = false) 
    {
        d.Assert(visible, "null visible");
        if (!visible)
            return false;

        if (!CorrectlyOriented || !block.tank)
            return false;

        // Unless forced, the item must pass the accept-mode checks with room for one more. An
        // IfRequested holder also refuses any item type the tank currently lists as requested.
        if (!force && (!CanAccept(visible, true) || (m_PassingMode == PassingMode.IfRequested && block.tank.HolderRequestsContain(visible.m_ItemType))))
            return false;

        int passedFromAngle = 0;
        if (visible.holderWIP)
        {
            // The received-from angle is measured from the giver's centre of mass in our local
            // space, so passing can later avoid sending it straight back. Items with no current
            // holder count as received from angle 0.
            passedFromAngle = GetPassingAngle(block.trans.InverseTransformPoint(visible.holderWIP.block.centreOfMassWorld) - block.centreOfMass);
        }
        // Mark as held.

        int heartbeatCount = block.tank.HolderHeartbeatCount;
        // Readiness is a heartbeat count, not a time. Ready-immediately items become ready on the
        // next heartbeat, and others one heartbeat later, so a chain of holders moves at most one
        // step per heartbeat.
        var heldItem = new HeldItem(visible, passedFromAngle, readyImmediately ? heartbeatCount + 1 : heartbeatCount + 2);
        m_Contents.Add(heldItem);
        visible.holderWIP = this;
        if (visible.type == ObjectTypes.Block && Locked)
            visible.block.SetLocked(true, true);
        return true;
    }  
    // Try to move one ready item to another holder - returns true on succes.
    public bool TryToPassOneItem(ModuleHolding other, bool readyImmediately)
    {
        if (!CorrectlyOriented)
            return false;

        for (int i = 0; i < m_Contents.Count; i++)
        {
            // The only checks here are for passing along
            if (!HeldItemIsReady(m_Contents[i]))
                continue;

            // Passes the first ready item the other holder accepts. Items that are not ready or
            // are refused stay where they are, and the list order is kept for the rest.
            if (other.TakeItem(m_Contents[i].visible, readyImmediately))
            {
                m_Contents.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    public void SetRecipe(RecipeTable.Recipe recipe)
    {
        AcceptingRecipe = recipe;
        d.Assert(m_AcceptMode == AcceptMode.Recipe || recipe == null, "SetRecipe: m_AcceptMode != AcceptMode.Recipe");
    }

    public void SetRecipes(List<RecipeTable.Recipe> recipes)
    {
        AcceptingRecipeList = recipes;
        d.Assert(m_AcceptMode == AcceptMode.RecipeList || recipes == null, "SetRecipe: m_AcceptMode != AcceptMode.RecipeList");
    }

    // Enumerate all the items needed for the current recipe. With repeats.
    public IEnumerable<Visible> EnumerateAcceptingRecipeItems()
    {
        if (AcceptingRecipe == null || !CorrectlyOriented)
            yield break;

        // The shared counter array grows by doubling until it has a slot for every recipe input.
        // For example, 20 slots grow to 40 for a recipe with 25 inputs.
        while (s_RecipeCounters.Length < AcceptingRecipe.m_InputItems.Length)
            Array.Resize(ref s_RecipeCounters, s_RecipeCounters.Length * 2);

        // Only the slots this recipe uses are zeroed. The array is static and shared, so a partly
        // enumerated sequence from another holder would be reset by this.
        Array.Clear(s_RecipeCounters, 0, AcceptingRecipe.m_InputItems.Length);

        foreach (HeldItem item in m_Contents)
        {
            for (int i = 0; i < AcceptingRecipe.m_InputItems.Length; i++)
            {
                // Is this contents in the current accepting recipe? If so, count it.
                if (AcceptingRecipe.m_InputItems[i].m_Item == item.visible.m_ItemType)
                {
                    s_RecipeCounters[i]++;
                    // This has been counted more than is in the recipee
                    if (s_RecipeCounters[i] > AcceptingRecipe.m_InputItems[i].m_Quantity)
                        break;
                    
                    yield return item.visible;
                    break;
                }
            }
        }
    }

    // Heartbeats since the held item became ready (negative if not ready yet). Or -1 if doesn't contain item.
    public int HeldItemReadyHeartbeats(Visible item)
    {
        if (block.tank)
        {
            for (int i = 0; i < m_Contents.Count; i++)
            {
                if (m_Contents[i].visible == item)
                    return block.tank.HolderHeartbeatCount - m_Contents[i].readyHeartbeat;
            }
        }
        return -1;
    }

    // Do the two bounds overlap along the given axis.
    private bool OverlapDim(Bounds a, Bounds b, int dim)
    {
        return (a.max[dim] >= b.min[dim]) && (b.max[dim] >= a.min[dim]);
    }
    private IEnumerable<ModuleHolding> CheckTouchingHolders(IEnumerable<ModuleHolding> holders)
    {
        Bounds BoundsPlusOne = m_BlockBounds;
        // Growing the size by 2 widens the bounds by one cell on each side of each axis, which is
        // the arm's reach.
        BoundsPlusOne.size += Vector3.one * 2f;
        foreach (var holder in holders)
        {
            // Skip holders whose y bounds don't overlap
            if (!OverlapDim(BoundsPlusOne, holder.m_BlockBounds, 1))
                continue;
            // Since the y bounds can be increased to find 'within an arms length' holders, need to check x and z bounds aren't
            // extends using original  sizes, to get actual intersection tests.
            // Order matters here - order in which we check neighbours first.
            if (OverlapDim(m_BlockBounds, holder.m_BlockBounds, 2) && OverlapDim(BoundsPlusOne, holder.m_BlockBounds, 0))
                yield return holder;
            else if (OverlapDim(m_BlockBounds, holder.m_BlockBounds, 0) && OverlapDim(BoundsPlusOne, holder.m_BlockBounds, 2))
                yield return holder;
        }      
    }

    // What passing angle would an object travelling to us, in the given direction, be recieved from.
    // Round the angle to the nearest 5 degrees.
    private int GetPassingAngle(Vector3 direction)
    {
        // For example, 37.4 degrees rounds to 35 and -2.6 rounds to 0. A result of -5 becomes 355
        // after the wrap, so every angle lies in 0 to 355.
        int angle = Mathf.RoundToInt(direction.HorizontalAngle() * (1f / 5f)) * 5;
        // Adding 360 before the modulo keeps negative angles positive.
        return (angle + 360) % 360;
    }

    // Rebuild the list of what other holder beams we are near. (For when a tank is changed).
    private void RebuildNeighboursList()
    {
        if (!block.tank)
            return;

        // The list is cleared first, and the insertion below keeps it sorted by ascending angle.
        // Holders with equal angles keep the order they were found in, because insertion happens
        // after any equal angle.
        m_SortedNeighbours.Clear();

        // Go through the list of holders we have connections to - on the faces of our cells, but not including the block we're attached to,
        // or across it - and remove any duplicates.

        // All holders directly above us
        var others = from n in block.EnumerateLinkedBlockComponents<TankBlock>(TankBlock.BlockAttachAxis.Y, true) from h in n.EnumerateLinkedBlockComponents<ModuleHolding>(TankBlock.BlockAttachAxis.Y, false) where h != this select h;
        // All holders beneath us that are not described directly above us
        var others2 = from n in block.EnumerateLinkedBlockComponents<TankBlock>(TankBlock.BlockAttachAxis.Y, false) from h in n.EnumerateLinkedBlockComponents<ModuleHolding>(TankBlock.BlockAttachAxis.Y, true) where h != this select h;
        // Holders above list, then the holders (not already described in above ones) that are judged to be within arms reach of us. Removing any duplicates.
        var touching = block.EnumerateLinkedBlockComponents<ModuleHolding>(TankBlock.BlockAttachAxis.Y, true).Concat(CheckTouchingHolders(others.Concat(others2))).Distinct();

        foreach (var otherHolder in touching)
        {
            // Work out the horizontal angle of this to the other
            Vector3 targetDirection = block.trans.InverseTransformPoint(otherHolder.block.centreOfMassWorld) - block.centreOfMass;
            int passingAngle = GetPassingAngle(targetDirection);

            // Store it sorted.
            int i = 0;
            for (; i < m_SortedNeighbours.Count; i++)
            {
                if (m_SortedNeighbours[i].angle > passingAngle)
                    break;
            }
            m_SortedNeighbours.Insert(i, new AdjacentHolder { angle = passingAngle, holder = otherHolder, passedOnHeartbeat = -1 });
        }
    }

    private bool TryAcceptRecipe(RecipeTable.Recipe recipe, Visible item, bool isNewItem)
    {
        if (recipe == null)
            return false;

        if (isNewItem)
        {
            // For a new item, the current contents plus the candidate must leave the recipe
            // incomplete or exactly complete. Anything that would overfill the recipe is refused.
            var completion = recipe.CheckCompletion(m_Contents.Select(hi => hi.visible.m_ItemType).Concat(new ItemTypeInfo[] { item.m_ItemType }));
            return (completion == RecipeTable.Recipe.CompletionState.Incomplete || completion == RecipeTable.Recipe.CompletionState.CompleteExact);
        }
        else
        {
            // For an item already held, only that item on its own is checked against the recipe.
            var completion = recipe.CheckCompletion(new ItemTypeInfo[] { item.m_ItemType });
            return (completion == RecipeTable.Recipe.CompletionState.Incomplete || completion == RecipeTable.Recipe.CompletionState.CompleteExact);
        }
    }

    // Do the accept mode checks used to see if we are ready to accept an item (when adding new item) or request one (when checking state of current ones).
    // When it's the last test, isNewItem is used, to check if we have space for another item. (So don't remove the old items!)
    private bool CanAccept(Visible item, bool isNewItem)
    {
        bool status = false;
        switch (m_AcceptMode)
        {
            case AcceptMode.Any:
                // isNewItem false only tests whether the item fits the filter. Fullness is checked
                // only when adding an item, so an item already held is not judged against a full
                // holder.
                status = (!isNewItem || !IsFull);
                break;
            case AcceptMode.FilterObjectType:
                status = item.type == m_AcceptFilter.ObjectType && (!isNewItem || !IsFull);
                break;
            case AcceptMode.FilterItemSpecific:
                status = (item.m_ItemType == m_AcceptFilter) && (!isNewItem || !IsFull);
                break;
            case AcceptMode.Recipe:
                status = TryAcceptRecipe(AcceptingRecipe, item, isNewItem);
                break;
            case AcceptMode.RecipeList:
                status = (AcceptingRecipeList != null) && AcceptingRecipeList.Any(recipe => TryAcceptRecipe(recipe, item, isNewItem));
                break;
            default:
                d.Assert(false, "unknown AcceptMode??");
                break;
        }
        return status;
    }

    // Return true if the held item is ready for delivery. (Has been around long enough and is not animating).
    private bool HeldItemIsReady(HeldItem heldItem)
    {
        return block.tank && block.tank.HolderHeartbeatCount >= heldItem.readyHeartbeat
            && (m_HoldAnim == null || !m_HoldAnim.ItemIsAnimating(heldItem.visible));
    }

    private bool PassToNeighbourPriorityOrdered(Visible item, int startIndex, int directionIncrement)
    {
        // Go through all our neighbours in passing order, and build a list of those accepting internal passing,
        // highest priority first. Then try to add to each one - which stops at the first that says yes.

        s_PrioritisedNeighbours.Clear();
        int myIndex = startIndex;
        do
        {
            // AdjacentHolder is a struct, so setting myIndex changes only this copy. That copy is
            // what goes into the priority list and tells which sorted slot to update later.
            AdjacentHolder thisHolder = m_SortedNeighbours[myIndex];
            thisHolder.myIndex = myIndex;
            // Step on to the next neighbour in the passing direction
            myIndex = (m_SortedNeighbours.Count + myIndex + directionIncrement) % m_SortedNeighbours.Count;
            // Other module won't allow this passing - just ignore it
            if (!thisHolder.holder.m_AcceptInternalPassing)
                continue;

            // Insert it in the prorirty list, 

            int j;
            for (j = 0; j < s_PrioritisedNeighbours.Count; j++)
            {
                int priority = thisHolder.holder.m_AcceptancePriority;
                // A strictly higher priority goes in front. Equal priorities keep their
                // passing-direction order, so direction breaks ties.
                if (priority > s_PrioritisedNeighbours[j].holder.m_AcceptancePriority)
                {
                    s_PrioritisedNeighbours.Insert(j, thisHolder);
                    break;
                }
                
            }
            if (j == s_PrioritisedNeighbours.Count)
            {
                s_PrioritisedNeighbours.Add(thisHolder);
            }
        }
        while (myIndex != startIndex);

        for (int i = 0; i < s_PrioritisedNeighbours.Count; i++)
        {
            AdjacentHolder foundHolder = s_PrioritisedNeighbours[i];
            // Don't allow taking if we've overridden with a (rare) setting to prevent it.
            if (!Globals.inst.m_TankHolderPassingOneAtATime || foundHolder.passedOnHeartbeat != block.tank.HolderHeartbeatCount)
            {
                if (foundHolder.holder.TakeItem(item, true))
                {
                    // Mark that we passed on to this holder for this heartbeat
                    m_SortedNeighbours[foundHolder.myIndex] = new AdjacentHolder
                    {
                        angle = foundHolder.angle,
                        holder = foundHolder.holder,
                        passedOnHeartbeat = block.tank.HolderHeartbeatCount,
                    };
                    return true;
                }
            }
            
            // With only-to-next on, only the top priority neighbour is tried, whether or not it
            // was skipped or refused.
            if (Globals.inst.m_TankHolderPassingOnlyToNext)
                break;
        }
        return false;
    }

    private bool TryPassToNeighbour(HeldItem heldItem)
    {
        // Ready?
        if (!HeldItemIsReady(heldItem))
            return false;

        // No neighbours to pass to?
        if (m_SortedNeighbours.Count == 0)
            return false;

        if (m_PassingMode == PassingMode.Never)
            return false;

        if (m_PassingMode == PassingMode.IfRequested && !block.tank.HolderRequestsContain(heldItem.visible.m_ItemType))
            return false;

        // An IfNotAccepted holder keeps any item that matches its own accept filter and passes on
        // only what it would reject.
        if (m_PassingMode == PassingMode.IfNotAccepted && CanAccept(heldItem.visible, false))
            return false;

        int startIndex = 0;
        // Minium angle further than start position
        int minDegreesAhead = 360;

        for (int i = 0; i < m_SortedNeighbours.Count; i++)
        {
            // Since we're going clockwise, shift angles on by one, so we don't come back to the same neighbour - that's not much use.
            // (Even in the Crossover case, since that misses out an extra neighbour. You can't pass straight back).
            int degreesAhead = m_PassingOrder != PassingOrder.Anticlock ? m_SortedNeighbours[i].angle - (heldItem.receivedFromAngle + 1)
                : (heldItem.receivedFromAngle - 1) - m_SortedNeighbours[i].angle;

            degreesAhead = (degreesAhead + 360) % 360;
            if (degreesAhead < minDegreesAhead)
            {
                minDegreesAhead = degreesAhead;
                startIndex = i;
            }
        }

        int increment = (m_PassingOrder == PassingOrder.Clockwise) ? 1 : -1;
        if (m_PassingOrder == PassingOrder.Crossover)
        {
            // Miss out one neighbour if doing a crossover
            startIndex = (startIndex + 1) % m_SortedNeighbours.Count;
            increment = 2;
        }

        return PassToNeighbourPriorityOrdered(heldItem.visible, startIndex, increment);
    }

    private bool TryMatchToRecipe(HeldItem heldItem)
    {
        if (m_AcceptMode == AcceptMode.Recipe && AcceptingRecipe != null && HeldItemIsReady(heldItem))
        {
            for (int i = 0; i < AcceptingRecipe.m_InputItems.Length; i++)
            {
                // Is this contents in the current accepting recipe?
                if (AcceptingRecipe.m_InputItems[i].m_Item == heldItem.visible.m_ItemType)
                {
                    // The counters are cleared once per heartbeat in OnHeartbeat, and this counts
                    // matching ready items across all contents. True is returned only on the item
                    // that brings an input exactly to its quantity, so each input adds at most one
                    // match.
                    s_RecipeCounters[i]++;

                    // Recipe complete?
                    if (s_RecipeCounters[i] == AcceptingRecipe.m_InputItems[i].m_Quantity)
                        return true;
                    break;
                }
            }
        }
        return false;
    }

    private void OnAttach()
    {
        block.tank.AttachEvent.Subscribe(OnTankStructureChanged);
        block.tank.DetachEvent.Subscribe(OnTankStructureChanged);
        block.tank.HolderHeartbeatEvent.Subscribe(OnHeartbeat);
        block.tank.HolderPreHeartbeatEvent.Subscribe(OnPreHeartbeat);

        // Calculate how big the block is - used for neighbour check
        m_BlockBounds = new Bounds(Vector3.zero, -Vector3.one);
        foreach (var v3 in block.filledCells)
        {
            Vector3 pos = block.trans.localPosition + block.trans.localRotation * v3;
            if (m_BlockBounds.size == -Vector3.one)
                m_BlockBounds = new Bounds(pos, Vector3.zero);
            else
                m_BlockBounds.Encapsulate(pos);
        }
        // Works out the minimum horizontal overlap we need to check neighbours
        HorizontalBoundsRadius = ((m_BlockBounds.size + Vector3.one) * 0.5f).SetY(0f).magnitude;

        // Include manual test of up-ness here - doesn't seem to have been set at start.
        CorrectlyOriented = !m_MustBeUpright || Vector3.Dot(block.trans.up, block.tank.trans.up) > 0.9f;

        // Update holders to enable, and detect who is around us.
        OnTankStructureChanged(null);
    }

    private void OnDetach()
    {
        SetLocked(false);
        DropAllItems();
        block.tank.AttachEvent.Unsubscribe(OnTankStructureChanged);
        block.tank.DetachEvent.Unsubscribe(OnTankStructureChanged);
        block.tank.HolderHeartbeatEvent.Unsubscribe(OnHeartbeat);
        block.tank.HolderPreHeartbeatEvent.Unsubscribe(OnPreHeartbeat);
    }

    private void OnTankStructureChanged(TankBlock b)
    {
        // The rebuild is queued instead of run straight away, so it happens once the attach or
        // detach has finished changing the tank.
        Singleton.Manager<ManTimedEvents>.inst.AddTimedEvent(Time.time, RebuildNeighboursList);
    }

    private void OnPreHeartbeat(int dummy)
    {
        if (AcceptingRecipe != null)
            block.tank.AddHolderRequests(AcceptingRecipe);

        // Recipe requests are added in the pre-heartbeat, so every holder's IfRequested checks see
        // them during the heartbeat.
        BeforeHeartbeatEvent.Send(0);
    }

    private void OnHeartbeat(int heartbeatCount)
    {
        if (!CorrectlyOriented)
            return;

        if (AcceptingRecipe != null)
        {
            while (s_RecipeCounters.Length < AcceptingRecipe.m_InputItems.Length)
                Array.Resize(ref s_RecipeCounters, s_RecipeCounters.Length * 2);

            Array.Clear(s_RecipeCounters, 0, AcceptingRecipe.m_InputItems.Length);
        }

        int matchCount = 0;
        // The index moves on only when the item stays, because every removal shifts the next item
        // into slot i.
        for (int i = 0; i < m_Contents.Count; )
        {
            HeldItem heldItem = m_Contents[i];

            if (!heldItem.visible.isActive || heldItem.visible.holderWIP != this)
            {
                // Something else has taken this item since our last heartbeat
                m_Contents.RemoveAt(i);
                continue;
            }

            if (TryMatchToRecipe(heldItem))
                matchCount++;
            else
            {
                // ItemReadyEvent fires only on the exact heartbeat the item becomes ready. If that
                // heartbeat is skipped, or the holder is upside down then, the event never fires
                // for that item.
                if (block.tank.HolderHeartbeatCount == heldItem.readyHeartbeat)
                {
                    ItemReadyEvent.Send(heldItem.visible);

                    // During event send above, could have taken it away.
                    if (!heldItem.visible.isActive || heldItem.visible.holderWIP != this)
                    {
                        m_Contents.RemoveAt(i);
                        continue;
                    }
                }

                // Once ready, try to pass it along.
                if (block.tank.HolderHeartbeatCount >= heldItem.readyHeartbeat)
                {
                    if (TryPassToNeighbour(heldItem))
                    {
                        m_Contents.RemoveAt(i);
                        continue;
                    }
                }
            }
            i++;
        }

        // This counts completed inputs, not items. The recipe is done when every input has reached
        // its quantity, and then it is cleared so the holder stops requesting it.
        if (matchCount > 0 && matchCount == AcceptingRecipe.m_InputItems.Length)
        {
            // This recipe is complete.
            RecipeCompleteEvent.Send(0);
            AcceptingRecipe = null;
        }
    }

    [Serializable]
    class SerialData : Module.SerialData<SerialData>
    {
        public int[] contentsIDs;
        public bool locked;
    }

    private void OnSerialize(bool saving, TankPreset.BlockSpec blockSpec)
    {
        if (saving)
        {
            var serialData = new SerialData
            {
                contentsIDs = Contents.Select((Visible v) => v.ID).ToArray(),
                locked = Locked
            };

            // Only items still active and held by this holder are saved, because this goes through
            // the filtered Contents.
            serialData.Store(blockSpec.saveState);
        }
        else
        {
            var serialData = Module.SerialData<SerialData>.Retrieve(blockSpec.saveState);
            if (serialData != null)
            {
                // Locked is set before the items are taken back, so TakeItem locks every restored
                // block. Force skips the accept checks, so a full or filtered holder still gets
                // its saved contents.
                Locked = serialData.locked;
                foreach (int id in serialData.contentsIDs)
                    TakeItem(Singleton.Manager<ManSaveGame>.inst.LookupSerializedVisible(id), true, true);
            }
        }
    }

    private void PrePool()
    {
        if (m_Receiver || m_Collector)
        {
            if (!GetComponent<ModuleHoldPickup>())
                Debug.LogError(name + ": Collectors and Receivers need a ModuleHoldPickup");
        }
        if (!m_Receiver && !m_Collector && GetComponent<ModuleHoldPickup>())
            Debug.LogError(name + ": no point in having a ModuleHoldPickup unless it's a Collectors or Receivers");
    }

    private ComponentPool.PoolDelegates OnPool()
    {
        m_HoldAnim = GetComponent<ModuleHoldAnim>();

        block.AttachEvent += OnAttach;
        block.DetachEvent += OnDetach;
        block.serializeEvent.Subscribe(OnSerialize);
        // Holding blocks may be placed only in these four upright yaw orientations.
        block.AllowedOrientations = s_UprightOrientations;

        return new ComponentPool.PoolDelegates(OnSpawn, OnRecycle);
    }

    private void OnSpawn()
    {
        AcceptingRecipe = null;
        m_SortedNeighbours.Clear();
        m_Contents.Clear();
        Locked = false;
    }

    private void OnRecycle()
    {
    }
}
