/*
 * Runs a crafting block that works through a queue of recipes. When nothing is being built and no
 * held item is animating, Update scans the queue for the first entry whose inputs are met. Those
 * inputs come from items held in this block's own beam, or from ready items in neighbouring beams
 * when m_BuildFromNeighbourContents is set; if nothing is met, the inputs still missing are set as
 * the beam's request list. Held items that exactly match the working recipe get the Consume
 * animation, and once the beam is empty the output is spawned into it with PopIn. The working
 * recipe and the consumeStarted flag carry this progress from frame to frame, and the queue is
 * saved and restored through the block's serialize event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ModuleHoldingBeam))]
[RequireComponent(typeof(ModuleHoldingAnim))]
public class ModuleFactory : Module, PointerControl.MouseEventConsumer
{
    /// <summary>
    /// Compared in IsCloseToCamera against the distance from the main camera to the block's centre
    /// of mass.
    /// </summary>
    public float buildQueueCameraRange = 25f; // show the progress bar when we're within this range of the camera
    public Vector3 buildQueueMenuOffset = new Vector3(10f, 10f, 0f); // used to shift the progress bars so they're off to the side

    public string m_UIScreenName;
    public string m_UIDescription;
    public bool m_BuildFromNeighbourContents;
    public ManUI.ScreenType m_MyScreenType;
    /// <summary>
    /// On spawn the first recipe found for each type is queued as a repeating entry; types with no
    /// recipe are skipped.
    /// </summary>
    public ItemTypeInfo[] m_DefaultQueuedRecipes;

    [HideInInspector]
    public ChunkTypes[] m_ChunkRecipes;

    [HideInInspector]
    public BlockTypes[] m_BlockRecipes;

    [HideInInspector]
    public bool m_AllFactionParts;

    [HideInInspector]
    public FactionSubTypes m_FactionPartsToUse;

    private ModuleHoldingBeam m_HoldingBeam;
    private ModuleHoldingAnim m_HoldingAnim;

    private ParticleSystem[] particles;
    private Spinner[] spinners;
    /// <summary>
    /// Replaced with a fresh cost-sorted list on each rebuild; stays null until OnPool runs the
    /// first rebuild.
    /// </summary>
    private List<RecipeTable.Recipe> m_Recipes;

    /// <summary>
    /// While non-null, Update runs no queue scan; it is cleared once the beam empties after
    /// consuming.
    /// </summary>
    private RecipeTable.Recipe working;
    /// <summary>
    /// Set when the held inputs have been sent to the Consume animation; together with an empty
    /// beam, Update reads it as the item being finished.
    /// </summary>
    private bool consumeStarted;

    /// <summary>
    /// Zero means no stop is pending; otherwise Update turns the effects off after this time once
    /// nothing is being worked.
    /// </summary>
    private float animFinishTime;
    public float minWorkingAnimTime = 3f; // make sure the spin animation doesn't just flash on

    private List<QueueItem> buildQueue = new List<QueueItem>();

    // queue item struct - contains recipe and "repeat/loop" bool
    public class QueueItem
    {
        public RecipeTable.Recipe recipe;
        public bool repeating;
        /// <summary>
        /// Set when the entry's recipe becomes the working one, cleared in ItemComplete, and saved
        /// with the queue.
        /// </summary>
        public bool inProgress;

        public QueueItem(RecipeTable.Recipe r, bool repeat = false)
        {
            this.recipe = r;
            this.repeating = repeat;
            this.inProgress = false;
        }

        public override bool Equals(object obj)
        {
            // Delegates to the == overload, so separate items with the same recipe instance and
            // repeat flag are equal; List.Remove uses this, so RemoveFromQueue drops the first
            // equal entry rather than necessarily the instance passed in.
            return obj is QueueItem && this == (QueueItem)obj;
        }

        public override int GetHashCode()
        {
            // Items that are equal share a recipe instance and flag, so they hash alike;
            // inProgress takes no part in equality or the hash.
            return recipe.GetHashCode() ^ (repeating ? 1 : 0);
        }

        public void ToggleRepeating()
        {
            this.repeating = !this.repeating;
        }

        public static bool operator ==(QueueItem a, QueueItem b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return ReferenceEquals(a.recipe, b.recipe) && (a.repeating == b.repeating);
        }

        // overloaded to achieve the != operator
        public static bool operator !=(QueueItem a, QueueItem b)
        {
            return !(a == b);
        }
    }

    /// <summary>
    /// Raised only through SendOnQueueChangedEvent, which rebuilds the recipe list first.
    /// </summary>
    public event Action queueUpdatedEvent;
    
    public bool debugRebuildRecipes { get; set; }

    public List<QueueItem> BuildQueue
    {
        get { return buildQueue; } /* client can read this if they want */
        private set { /* do nothing, only this class can set it */ }
    }

    public RecipeTable.Recipe CurrentItem
    {
        get { return working; }
    }

    public List<RecipeTable.Recipe> Recipes
    {
        get { return m_Recipes; }
    }

    public void OrderRecipes()
    {
        // LINQ OrderBy is stable, so recipes with equal m_Cost keep the order RebuildRecipes added
        // them in.
        m_Recipes = m_Recipes.OrderBy(y => y.m_Cost).ToList();
    }

    public void AddToQueue(RecipeTable.Recipe recipe)
    {
        if (recipe != null)
        {
            buildQueue.Add(new QueueItem(recipe));
            SendOnQueueChangedEvent();
        }
    }

    public void RemoveFromQueue(QueueItem queueItem)
    {
        if (queueItem != null)
        {
            // just get rid of it
            buildQueue.Remove(queueItem);
            SendOnQueueChangedEvent();
        }
    }

    public void ToggleQueueItemRepeating(QueueItem queueItem)
    {
        if (queueItem != null)
        {
            queueItem.ToggleRepeating();
            SendOnQueueChangedEvent();
        }
    }

    /// <summary>
    /// Only fires the queue-changed notification, which rebuilds the recipe list when a listener is
    /// registered.
    /// </summary>
    public void UnlockRecipe(RecipeTable.Recipe recipe)
    {
        SendOnQueueChangedEvent();
    }

    /* upgrade system will register itself to this event */
    public void RegisterQueueUpdateEvent(Action eventListener)
    {
        queueUpdatedEvent += eventListener;
    }

    public void UnregisterQueueUpdateEvent(Action eventListener)
    {
        queueUpdatedEvent -= eventListener;
    }

    public bool IsEnoughResources(RecipeTable.Recipe recipe)
    {
        // Only neighbouring beams are counted, and only their ready items; an over-complete set
        // also counts as enough.
        var items = m_HoldingBeam.NeighbourHoldBeams.SelectMany(h => h.Contents);
        var status = recipe.CheckCompletion(items.Where(h => h.ready).Select(h => h.visible.m_ItemType));

        if (status == RecipeTable.Recipe.CompletionState.CompleteExact || status == RecipeTable.Recipe.CompletionState.CompleteOver)
        {
            return true;
        }

        return false;
    }

    public bool IsMenuOpen()
    {
        return ManUI.inst.GetScreen(m_MyScreenType).gameObject.activeInHierarchy;
    }

    private void SendOnQueueChangedEvent()
    {
        /* wrapper around action to call the upodate event only if something is subscribed to it */
        if (queueUpdatedEvent != null)
        {
            // The rebuild happens only while a listener is subscribed, so with none m_Recipes
            // keeps its previous contents.
            RebuildRecipes();
            queueUpdatedEvent();
        }
    }

    private void RebuildRecipes()
    {
        m_Recipes = new List<RecipeTable.Recipe>();

        if (m_AllFactionParts)
        {
            // The position i of each matching name in this array is what gets passed as the block
            // index.
            string[] blockNames = Enum.GetNames(typeof(BlockTypes));

            for (int i = 0; i < (int)blockNames.Length; i++)
            {
                if (blockNames[i].StartsWith(m_FactionPartsToUse.ToString()))
                {
                    m_Recipes.AddRange(RecipeManager.inst.GetRecipe(ObjectTypes.Block, i));
                }
            }
        }
        else
        {
            for(int i = 0; i < m_BlockRecipes.Length; i++)
            {
                m_Recipes.AddRange(RecipeManager.inst.GetRecipe(ObjectTypes.Block, (int)m_BlockRecipes[i]));
            }

            for (int i = 0; i < m_ChunkRecipes.Length; i++)
            {
                m_Recipes.AddRange(RecipeManager.inst.GetRecipe(ObjectTypes.Chunk, (int)m_ChunkRecipes[i]));
            }
        }        
        
        OrderRecipes();
    }

    public void OnMouseEvent(PointerControl.Event me, bool down)
    {
        // The screen opens only on a right-button press with no block being dragged, when this
        // block is the pointer target and the UI stack is empty.
        if (me == PointerControl.Event.RMB && down && !TankBuilder.inst.DraggingBlock)
        {
            if (PointerControl.inst.targetObject == this.block.trans)
            {
                UIScreenFabricator screenFab = ManUI.inst.GetScreen(m_MyScreenType) as UIScreenFabricator;
                if (ManUI.inst.IsStackEmpty())
                { 
                    screenFab.SetupScreen(this, m_UIScreenName, m_UIDescription);
                    ManUI.inst.GoToScreen(screenFab);
                }
            }
        }
    }

    void UpdateContents()
    {
        // The contents are checked whether or not they are ready yet; readiness is only tested
        // once an entry is complete.
        var items = m_HoldingBeam.Contents;
        List<ItemTypeInfo> requestList = new List<ItemTypeInfo>();
        bool haveStartedItem = false;

        for (int i = 0; i < buildQueue.Count; i++)
        {
            QueueItem item = buildQueue[i];

            var status = item.recipe.CheckCompletion(items.Select(h => h.visible.m_ItemType));

            if (status == RecipeTable.Recipe.CompletionState.CompleteExact || status == RecipeTable.Recipe.CompletionState.CompleteOver)
            {
                // If some items are not ready, the entry is still marked and the scan stops, but
                // working stays null, so the next scan checks again.
                if (m_HoldingBeam.Contents.All(item1 => item1.ready))
                {
                    foreach (var holdingItem in m_HoldingBeam.Contents)
                    {
                        m_HoldingAnim.StartAnimation(ModuleHoldingAnim.AnimType.Consume, holdingItem);
                    }

                    working = item.recipe;
                    consumeStarted = true;
                    SetAnimating(true);
                }
                
                item.inProgress = true;
                haveStartedItem = true;
                break;
            }
            else if (status == RecipeTable.Recipe.CompletionState.Incomplete)
            {
                // Only Incomplete entries add inputs, so the request list gathers the inputs of
                // every unmet entry before the first complete one.
                requestList.AddRange(item.recipe.GetInputList());
            }
        }

        if (haveStartedItem)
        {
            // Once an entry has started, null is passed instead of any inputs.
            m_HoldingBeam.SetRequestList(null, false, true);
        }
        else
        {
            m_HoldingBeam.SetRequestList(requestList.ToArray(), true, true);
        }
    }

    void CheckNeighbourContents()
    {
        var items = m_HoldingBeam.NeighbourHoldBeams.SelectMany(h => h.Contents);
        bool haveStartedItem = false;

        for (int i = 0; i < buildQueue.Count; i++)
        {
            QueueItem item = buildQueue[i];

            // Readiness is filtered before the check, so items still animating in a neighbour do
            // not count.
            var status = item.recipe.CheckCompletion(items.Where(h => h.ready).Select(h => h.visible.m_ItemType));

            if (status == RecipeTable.Recipe.CompletionState.CompleteExact || status == RecipeTable.Recipe.CompletionState.CompleteOver)
            {
                m_HoldingBeam.SetRequestList(item.recipe.GetInputList().ToArray(), false, false);
                item.inProgress = true;
                // consumeStarted stays false here, so Update starts Consume only after the held
                // contents match this recipe exactly.
                working = item.recipe;
                haveStartedItem = true;
                break;
            }
        }

        if(!haveStartedItem)
        {
            m_HoldingBeam.SetRequestList(null, false, true);
        }
    }

    private void SpawnItem(ItemTypeInfo item)
    {
        Visible visible = ManSpawn.inst.SpawnItem(item, m_HoldingBeam.HoverPointWorld, Quaternion.identity);

        if (visible)
        {
            visible.trans.position = m_HoldingBeam.HoverPointWorld;

            // TakeItem returns the held-item record, which is what the PopIn animation drives.
            var newHeldItem = this.m_HoldingBeam.TakeItem(visible);

            this.m_HoldingAnim.StartAnimation(ModuleHoldingAnim.AnimType.PopIn, newHeldItem);
        }
        else
        {
            d.Assert(false, "failed to spawn block or resource:", this.name);
        }
    }

    private void ItemComplete(ItemTypeInfo item)
    {
        d.Assert(this.buildQueue.Count != 0, "queue should not be empty here");

        // FindIndex matches on the output type, so with several queue entries for the same output
        // the first one is taken, not necessarily the one that was in progress; with no matching
        // entry left the item is still spawned.
        var index = this.buildQueue.FindIndex(q => q.recipe.m_Output == item);
        if (index < 0)
        {
            this.SpawnItem(item);
            SendOnQueueChangedEvent();
            return;
        }
        var queueItem = this.buildQueue[index];
        // The spawned output comes from the matched entry, which has the same type as the item
        // passed in.
        this.SpawnItem(queueItem.recipe.m_Output);

        if (!queueItem.repeating)
        {
            // remove the item from the queue
            buildQueue.RemoveAt(index);
        }

        // Clearing the flag matters for repeating entries, which stay in the queue and are picked
        // again on a later scan.
        queueItem.inProgress = false;

        SendOnQueueChangedEvent();
    }

    private bool IsCloseToCamera()
    {
        // With the default range of 25, a camera 30 units from the centre of mass gives false.
        float diff = (Camera.main.transform.position - this.block.centreOfMassWorld).magnitude;

        return diff < buildQueueCameraRange;
    }

    private void SetAnimating(bool animating)
    {
        foreach (ParticleSystem ps in this.particles)
        {
            if (animating)
            {
                ps.Play();
            }
            else
            {
                ps.Stop();
            }
        }

        foreach (Spinner s in this.spinners)
        {
            s.autoSpin = animating;
        }

        if (animating)
        {
            // For example, starting at Time.time 100 with the default 3 seconds lets Update stop
            // the effects after 103.
            this.animFinishTime = Time.time + minWorkingAnimTime;
        }
        else
        {
            this.animFinishTime = 0f;
        }
    }

    private void InitDefaultItemQueue()
    {
        foreach(ItemTypeInfo info in m_DefaultQueuedRecipes)
        {
            var recipe = RecipeManager.inst.GetRecipe(info).FirstOrDefault();
            if(recipe != null)
            {
                this.buildQueue.Add(new QueueItem(recipe, true));
            }
        }
    }

    public bool CurrentRecipesContain(ItemTypeInfo item)
    {
        // Matches any queued entry whose recipe uses the item as an input, whether or not it is in
        // progress.
        return buildQueue.Any(x => x.recipe.InputsContain(item));
    }

    public bool CurrentQueueContains(ItemTypeInfo item, bool isRepeating = false)
    {
        // With isRepeating set, only repeating entries for that output match.
        if (isRepeating)
            return buildQueue.Any(x => (x.recipe.m_Output == item) && x.repeating);
        else
            return buildQueue.Any(x => (x.recipe.m_Output == item));
    }

    #region Saving

    [Serializable]
    private class SerialData : Module.SerialData
    {
        /// <summary>
        /// The three arrays run in parallel with one slot per queue entry in queue order; only the
        /// output type is kept, and loading looks the recipe up again.
        /// </summary>
        public ItemTypeInfo[] m_ItemType;
        public bool[] m_Repeating;
        public bool[] m_InProgress;

        public static int typeHash
        {
            // Used as the saveState key both when saving and when loading.
            get { return typeof(ModuleFactory.SerialData).GetHashCode(); }
        }
    }

    #endregion


    #region Global Methods

    private void PrePool()
    {
    }

    private ComponentPool.PoolDelegates OnPool()
    {
        this.m_HoldingBeam = GetComponent<ModuleHoldingBeam>();
        this.m_HoldingAnim = GetComponent<ModuleHoldingAnim>();

        // This rebuild runs regardless of listeners, so Recipes is filled before any screen reads
        // it.
        this.RebuildRecipes();

        this.particles = this.GetComponentsInChildren<ParticleSystem>(true);
        this.spinners = this.GetComponentsInChildren<Spinner>(true);

        PointerControl.inst.mouseEvent += OnMouseEvent;

        // Subscriptions are made once per pooled instance here, and the pool gets no recycle
        // delegate.
        this.block.serializeEvent.Subscribe(OnSerialize);
        
        return new ComponentPool.PoolDelegates(
            this.OnSpawn,
            null
        );
    }

    private void OnSpawn()
    {
        this.buildQueue.Clear();
        this.working = null;
        this.consumeStarted = false;
        // Starting with canPassItems false lets the first Update run a queue scan.
        m_HoldingBeam.canPassItems = false;

        this.SetAnimating(false);
        // Runs after the queue is cleared, so a fresh block starts with only the default repeating
        // entries.
        this.InitDefaultItemQueue();
    }

    private void OnSerialize(bool saving, TankPreset.BlockSpec blockSpec)
    {
        if (saving)
        {
            SerialData serialData = new SerialData();
            int queueSize = this.buildQueue.Count;
            serialData.m_ItemType = new ItemTypeInfo[queueSize];
            serialData.m_Repeating = new bool[queueSize];
            serialData.m_InProgress = new bool[queueSize];

            for (int i = 0; i < queueSize; i++)
            {
                serialData.m_ItemType[i] = this.buildQueue[i].recipe.m_Output;
                serialData.m_Repeating[i] = this.buildQueue[i].repeating;
                serialData.m_InProgress[i] = this.buildQueue[i].inProgress;
            }

            blockSpec.saveState[SerialData.typeHash] = serialData;
        }
        else
        {
            Module.SerialData genericData = null;
            if (blockSpec.saveState.TryGetValue(SerialData.typeHash, out genericData))
            {
                var serialData = (SerialData)genericData;
                // Replaces whatever queue OnSpawn built, defaults included.
                this.buildQueue.Clear();

                bool haveStartedItem = false;
                for (int i = 0, n = serialData.m_ItemType.Length; i < n; i++)
                {
                    // A saved item type without a recipe is skipped.
                    var recipe = RecipeManager.inst.GetRecipe(serialData.m_ItemType[i]).FirstOrDefault();
                    if (recipe == null)
                    {
                        continue;
                    }
                    var item = new QueueItem(recipe, serialData.m_Repeating[i]);

                    // if this item was in progress when we saved, start it again
                    if (serialData.m_InProgress[i])
                    {
                        // Only the first in-progress entry is restored as working; later ones are
                        // logged and queued without the flag.
                        if (haveStartedItem == false)
                        {
                            item.inProgress = true;
                            this.working = item.recipe;
                            // With consumeStarted set, Update completes the restored item as soon
                            // as the beam is empty.
                            this.consumeStarted = true;
                            haveStartedItem = true;
                        }
                        else
                        {
                            d.LogError("Multiple items in saved Factory " + this.name + "'s Queue were in progress");
                        }
                    }

                    this.buildQueue.Add(item);
                }
            }
        }
    }

    private void Update()
    {
        // check if this item has been completed
        if (this.working != null)
        {
            // make sure the crate is empty before building the next item
            if (m_HoldingBeam.IsEmpty && this.consumeStarted)
            {
                this.ItemComplete(this.working.m_Output);
                this.working = null;
                this.consumeStarted = false;
                // While this stays true Update skips the queue scan; the empty-beam check below
                // resets it.
                m_HoldingBeam.canPassItems = true;
            }
            else if (m_HoldingBeam.Contents.All(item => item.ready && !item.animating))
            {
                // Consume starts only on an exact match; over-complete contents keep waiting.
                if (this.working.CheckCompletion(this.m_HoldingBeam.Contents.Select(h => h.visible.m_ItemType)) == RecipeTable.Recipe.CompletionState.CompleteExact)
                {
                    foreach (var holdingItem in m_HoldingBeam.Contents)
                    {
                        m_HoldingAnim.StartAnimation(ModuleHoldingAnim.AnimType.Consume, holdingItem);
                    }

                    this.consumeStarted = true;
                    this.SetAnimating(true);
                }
            }
        }

        if (this.working == null)
        {
            // Effects keep running for at least minWorkingAnimTime even if the item finishes
            // sooner.
            if (this.animFinishTime != 0f && Time.time > this.animFinishTime)
            {
                this.SetAnimating(false);
            }
        }

        // don't repeat on something if the crate is empty
        if (m_HoldingBeam.canPassItems && m_HoldingBeam.IsEmpty)
        {
            m_HoldingBeam.canPassItems = false;
        }

        // update the build queue
        if (this.working == null && m_HoldingAnim.IsAnimating == false && m_HoldingBeam.canPassItems == false)
        {
            // The scan runs only with nothing working, no held-item animation in progress and
            // canPassItems false.
            if (m_BuildFromNeighbourContents)
            {
                CheckNeighbourContents();
            }
            else
            {
                this.UpdateContents();
            }
        }
    }
    
    #endregion
}
