/*
 * Exercises the holder modules through short scripted scenes. Each test starts the main game and
 * builds a player-team tech with holder blocks on a plough. It spawns chunks or blocks, hands them
 * to holders with TakeItem and advances the game with Run commands. It then asserts where each
 * item ended up, which events fired and what money or energy changed. CraftingTest supplies the
 * spawning, mouse and tech helpers, and OnPlough builds on them so index 0 is always the leftmost
 * holder. The counts passed to "run" are the timing each assertion is tuned to, so changing holder
 * timings means retuning them.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// What the crafting tests share: the holders of the crafting scene (example/SceneCrafting.cs) on
// techs built beside the player's.
public abstract class CraftingTest : GameTest
{
    /// <summary>
    /// Wraps a chunk enum value with the Chunk object type, the form that SpawnItem, accept filters
    /// and HolderRequestsContain all compare against.
    /// </summary>
    protected static ItemTypeInfo ItemOf(ChunkTypes type)
    {
        return new ItemTypeInfo(ObjectTypes.Chunk, (int)type);
    }

    /// <summary>
    /// Same wrapping for blocks, with the Block object type; held blocks are what the lock and drag
    /// tests track.
    /// </summary>
    protected static ItemTypeInfo ItemOf(BlockTypes type)
    {
        return new ItemTypeInfo(ObjectTypes.Block, (int)type);
    }

    /// <summary>
    /// Spawns with no rotation at the given world point; the returned Visible is what holders take
    /// and what tests follow through holderWIP.
    /// </summary>
    protected static Visible Spawn(ItemTypeInfo item, Vector3 at)
    {
        return Singleton.Manager<ManSpawn>.inst.SpawnItem(item, at, Quaternion.identity);
    }

    /// <summary>
    /// Projects the world point to screen space and sends a mouse command; right shifts the pointer
    /// along screen x only, so a drag can be pulled sideways off a block.
    /// </summary>
    protected static void MouseAt(Vector3 world, float right = 0f)
    {
        Vector3 screen = OnScreen(world);
        // The invariant culture keeps the decimal separator a dot under any machine locale, so the
        // command text reads the same everywhere.
        Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", screen.x + right, screen.y));
    }

    // A tech of the player's team standing 8 + x m to the right of the player's: a cockpit and
    // the blocks.
    protected static Tank Tech(float x, params TankPreset.BlockSpec[] blocks)
    {
        // The cockpit is prepended at cell (0, 0, 0), so every preset built here has one ahead of
        // the caller's blocks.
        TankPreset preset = Scene.Preset("Holders", blocks.Prepend(Scene.Spec(BlockTypes.GSOCockpit_111, 0, 0, 0, OrthoRotation.r.u000)).ToArray());
        // Spawned 8 + x m along world x from the player's tech, e.g. x = 6 puts it 14 m out;
        // callers pick distinct x so techs do not overlap.
        Tank tank = Singleton.Manager<ManSpawn>.inst.SpawnTank(preset, ManSpawn.PlayerTeam, Singleton.playerTank.trans.position + new Vector3(8f + x, 0f, 0f), Quaternion.identity, false, false, true);
        // One step runs before the tech is returned, so callers see it after the game has updated
        // once.
        Run("run 1");
        return tank;
    }
}

// The newer holders: items passed from holder to holder, picked up, floated, animated, sold,
// burnt and fabricated.
public class CraftingTests : CraftingTest
{
    // A tech with a plough behind its cockpit and these holder blocks on the plough from left to
    // right, each beside the next; its holders from left to right.
    static List<ModuleHolding> OnPlough(float x, params BlockTypes[] holders)
    {
        // Holder i goes to cell (i - 1, 1, 1), so three holders sit at x = -1, 0 and 1, one cell
        // above the plough at (0, 0, 1).
        Tank tank = Tech(x, holders.Select((type, i) => Scene.Spec(type, i - 1, 1, 1, OrthoRotation.r.u000)).Prepend(Scene.Spec(BlockTypes.GSOPlough_311, 0, 0, 1, OrthoRotation.r.u000)).ToArray());
        // Sorting by local x makes list order match placement order; with one holder type given,
        // the list has a single element.
        return tank.EnumerateBlockModules<ModuleHolding>().OrderBy(h => h.block.cachedLocalPosition.x).ToList();
    }

    [Fact]
    public void AHolderPassesAnItemOnOneHopAHeartbeatByAngleNotStraightBack()
    {
        StartMainGame();
        List<ModuleHolding> h = OnPlough(0f, BlockTypes.GSOConveyor_111, BlockTypes.GSOConveyor_111, BlockTypes.GSOConveyor_111);
        // The chunk starts in the rightmost holder, h[2].
        Visible chunk = Spawn(ItemOf(ChunkTypes.Stone), h[2].block.centreOfMassWorld + Vector3.up);
        var path = new List<ModuleHolding>();
        // Each heartbeat records the chunk's current holder, so path is the sequence of hops
        // taken.
        h[0].block.tank.HolderHeartbeatEvent.Subscribe(n => path.Add(chunk.holderWIP));
        Assert.True(h[2].TakeItem(chunk, true));
        Run("run 80");
        // The middle one lists the right one first by angle, but the item came from there.
        Assert.Equal(new[] { h[1], h[0], h[1] }, path.Take(3));
    }

    [Fact]
    public void EachAcceptModeTakesOnlyWhatFits()
    {
        StartMainGame();
        ModuleHolding silo = OnPlough(0f, BlockTypes.GSOSilo_111)[0];
        // Spawns the chunk at the origin and reports whether the silo took it; spawn position does
        // not matter when taking directly.
        System.Func<ChunkTypes, bool> take = type => silo.TakeItem(Spawn(ItemOf(type), Vector3.zero), true);
        RecipeTable.Recipe block = Scene.Recipes.m_RecipeLists[0].m_Recipes[0], wheel = Scene.Recipes.m_RecipeLists[0].m_Recipes[1];

        // Before any mode is set, chunks of mixed types are taken until four are held, and the
        // fifth is refused.
        Assert.Equal(new[] { true, true, true, true, false }, new[] { ChunkTypes.Stone, ChunkTypes.Wood, ChunkTypes.Stone, ChunkTypes.Stone, ChunkTypes.Sap }.Select(take));
        silo.DropAllItems();
        // Filtering on the Chunk object type refuses a block but takes Sap.
        silo.m_AcceptMode = ModuleHolding.AcceptMode.FilterObjectType;
        silo.m_AcceptFilter = new ItemTypeInfo(ObjectTypes.Chunk, 0);
        Assert.False(silo.TakeItem(Spawn(ItemOf(BlockTypes.GSOBlock_111), Vector3.zero), true));
        Assert.True(take(ChunkTypes.Sap));
        silo.DropAllItems();
        // The item-specific filter takes only Wood.
        silo.m_AcceptMode = ModuleHolding.AcceptMode.FilterItemSpecific;
        silo.m_AcceptFilter = ItemOf(ChunkTypes.Wood);
        Assert.Equal(new[] { false, true }, new[] { ChunkTypes.Stone, ChunkTypes.Wood }.Select(take));
        silo.DropAllItems();
        // Recipe mode with no recipe set refuses everything.
        silo.m_AcceptMode = ModuleHolding.AcceptMode.Recipe;
        Assert.False(take(ChunkTypes.Stone));
        silo.SetRecipe(block);
        // With the block recipe, Wood is refused and Stone is taken twice; the third Stone is
        // refused once the recipe's need is met.
        Assert.Equal(new[] { false, true, true, false }, new[] { ChunkTypes.Wood, ChunkTypes.Stone, ChunkTypes.Stone, ChunkTypes.Stone }.Select(take));
        silo.DropAllItems();
        silo.SetRecipe(null);
        silo.m_AcceptMode = ModuleHolding.AcceptMode.RecipeList;
        Assert.False(take(ChunkTypes.Wood));
        silo.SetRecipes(new List<RecipeTable.Recipe> { block, wheel });
        // Wood belongs only to the wheel recipe, so after it is taken only the wheel's remaining
        // inputs fit. Stone is refused, Rubber is taken and a second Wood is refused.
        Assert.Equal(new[] { true, false, true, false }, new[] { ChunkTypes.Wood, ChunkTypes.Stone, ChunkTypes.Rubber, ChunkTypes.Wood }.Select(take));
    }

    [Fact]
    public void PassModesAndPriorityDecideWhereAnItemGoes()
    {
        StartMainGame();
        List<ModuleHolding> h = OnPlough(0f, BlockTypes.GSOConveyor_111, BlockTypes.GSOConveyor_111, BlockTypes.GSOConveyor_111);
        // Both end holders never pass items on, so an item stops at whichever end it reaches.
        h[0].m_PassingMode = h[2].m_PassingMode = ModuleHolding.PassingMode.Never;
        // Where an item given to the middle holder is after two heartbeats.
        System.Func<ChunkTypes, ModuleHolding> after = type =>
        {
            Visible chunk = Spawn(ItemOf(type), h[1].block.centreOfMassWorld + Vector3.up);
            // Each call drops every holder's items before returning, so each case starts empty.
            h[1].TakeItem(chunk, true, true);
            Run("run 60");
            ModuleHolding holder = chunk.holderWIP;
            h.ForEach(each => each.DropAllItems());
            return holder;
        };
        // With equal priorities, Stone given to the middle holder ends up on the right.
        Assert.Same(h[2], after(ChunkTypes.Stone));
        // Raising the left holder's priority to 1 draws the item there instead.
        h[0].m_AcceptancePriority = 1;
        Assert.Same(h[0], after(ChunkTypes.Stone));
        // A middle holder that never passes keeps the item.
        h[1].m_PassingMode = ModuleHolding.PassingMode.Never;
        Assert.Same(h[1], after(ChunkTypes.Stone));
        // Passing only what it does not accept, the middle holder keeps Stone, which its filter
        // accepts, and passes Wood left to the higher priority.
        h[1].m_PassingMode = ModuleHolding.PassingMode.IfNotAccepted;
        h[1].m_AcceptMode = ModuleHolding.AcceptMode.FilterItemSpecific;
        h[1].m_AcceptFilter = ItemOf(ChunkTypes.Stone);
        Assert.Equal(new[] { h[1], h[0] }, new[] { after(ChunkTypes.Stone), after(ChunkTypes.Wood) });
    }

    [Fact]
    public void ARecipeHolderIsPassedTheRequestedInputsAndSaysWhenComplete()
    {
        StartMainGame();
        List<ModuleHolding> h = OnPlough(0f, BlockTypes.GSOSilo_111, BlockTypes.GSOSilo_111);
        Tank tank = h[0].block.tank;
        // The left silo is in Recipe mode with no recipe yet, and the right silo passes items only
        // when another holder requests them.
        h[0].m_AcceptMode = ModuleHolding.AcceptMode.Recipe;
        h[1].m_PassingMode = ModuleHolding.PassingMode.IfRequested;
        Visible[] chunks = new[] { ChunkTypes.Stone, ChunkTypes.Wood, ChunkTypes.Rubber }.Select(type => Spawn(ItemOf(type), h[1].block.centreOfMassWorld + Vector3.up)).ToArray();
        Assert.All(chunks, chunk => Assert.True(h[1].TakeItem(chunk, true)));
        int completed = 0;
        h[0].RecipeCompleteEvent.Subscribe(n => completed++);
        Run("run 60");
        // Without a recipe nothing is requested, so all three chunks stay in the right silo.
        Assert.Equal(3, h[1].Contents.Count());

        // Setting the wheel recipe makes the left silo request its inputs, and the tank-wide
        // request list reflects this.
        h[0].SetRecipe(Scene.Recipes.m_RecipeLists[0].m_Recipes[1]);
        Run("run 30");
        Assert.True(tank.HolderRequestsContain(ItemOf(ChunkTypes.Wood)));
        // Only Wood and Rubber move over; Stone is not a wheel input and stays behind.
        Assert.Equal(new[] { chunks[1], chunks[2] }, h[0].Contents);
        Assert.Equal(new[] { chunks[0] }, h[1].Contents);
        Run("run 25");
        // Completion fires exactly once, and AcceptingRecipe clears to null.
        Assert.Equal((1, null), (completed, h[0].AcceptingRecipe));
        Run("run 25");
        // Once the recipe is done, the Wood request is withdrawn from the tank.
        Assert.False(tank.HolderRequestsContain(ItemOf(ChunkTypes.Wood)));
    }

    [Fact]
    public void ALockedHolderLocksItsBlocksAndItsContentsAreSavedWithTheTech()
    {
        StartMainGame();
        ModuleHolding silo = OnPlough(0f, BlockTypes.GSOSilo_111)[0];
        Visible block = Spawn(ItemOf(BlockTypes.GSOBlock_111), silo.block.centreOfMassWorld + Vector3.up);
        Visible chunk = Spawn(ItemOf(ChunkTypes.Wood), silo.block.centreOfMassWorld + Vector3.up);
        // The block is taken before locking and the chunk after, so locking does not stop a holder
        // from taking items.
        silo.TakeItem(block, true);
        silo.SetLocked(true);
        silo.TakeItem(chunk, true);
        // Locking the holder locks the blocks it holds.
        Assert.True(block.block.IsLocked);
        TankPreset preset = silo.block.tank.preset;
        // blockSpecs[2] is the silo's spec, after the prepended cockpit at 0 and the plough at 1;
        // the silo is serialised into it while locked.
        silo.block.serializeEvent.Send(true, preset.blockSpecs[2]);
        silo.SetLocked(false);
        Assert.False(block.block.IsLocked);

        // The copy is spawned 6 m along z from the saved preset.
        Tank copy = Singleton.Manager<ManSpawn>.inst.SpawnTank(preset, ManSpawn.PlayerTeam, silo.block.tank.trans.position + new Vector3(0f, 0f, 6f), Quaternion.identity, false, false, true);
        ModuleHolding restored = copy.EnumerateBlockModules<ModuleHolding>().Single();
        // The restored holder owns the same Visibles again and relocks the block, showing that the
        // lock state came from the saved spec.
        Assert.Equal(new[] { block, chunk }, restored.Contents);
        Assert.True(restored.Locked && block.block.IsLocked);
    }

    [Fact]
    public void ACollectorTakesOneLooseChunkInRangeEachPickupInterval()
    {
        StartMainGame();
        ModuleHolding collector = OnPlough(0f, BlockTypes.EXPBaseCollector_111)[0];
        Vector3 at = collector.block.centreOfMassWorld;
        // Three chunks behind the collector at 2, 2.5 and 5 m.
        Visible near = Spawn(ItemOf(ChunkTypes.Stone), at + new Vector3(0f, 0f, -2f));
        Visible next = Spawn(ItemOf(ChunkTypes.Wood), at + new Vector3(0f, 0f, -2.5f));
        Visible far = Spawn(ItemOf(ChunkTypes.Sap), at + new Vector3(0f, 0f, -5f));
        Run("run 30");
        // After 30 steps exactly one chunk has been collected.
        Assert.Single(collector.Contents);
        Run("run 25");
        // One interval later both near chunks are held; ordering by v == next puts near first
        // whatever order Contents uses.
        Assert.Equal(new[] { near, next }, collector.Contents.OrderBy(v => v == next));
        Run("run 25");
        // The chunk 5 m away is never taken, so the range ends between 2.5 and 5 m; holderWIP
        // tests false.
        Assert.False(far.holderWIP);
    }

    [Fact]
    public void AReceiverTakesFromAnotherTechsDelivererButACollectorLeavesHeldAndDraggedItems()
    {
        StartMainGame();
        // Three techs at 8, 10 and 14 m right of the player.
        ModuleHolding collector = OnPlough(0f, BlockTypes.EXPBaseCollector_111)[0];
        ModuleHolding silo = OnPlough(2f, BlockTypes.GSOSilo_111)[0];
        ModuleHolding receiver = OnPlough(6f, BlockTypes.GSOReceiver_111)[0];
        Visible held = Spawn(ItemOf(ChunkTypes.Stone), silo.block.centreOfMassWorld + Vector3.up);
        silo.TakeItem(held, true);
        // The loose block lies 1.5 m behind the collector, within its range.
        Visible dragged = Spawn(ItemOf(BlockTypes.GSOBlock_111), collector.block.centreOfMassWorld + new Vector3(0f, 0.5f, -1.5f));
        MouseAt(dragged.centrePosition);
        // Pressing left over the block starts a drag, which the next assertion confirms.
        Run("press left", "run 1");
        Assert.Same(dragged.block, Singleton.Manager<TankBuilder>.inst.DraggingBlock);
        Run("run 20");
        // The stone already held in the silo stays there; the collector does not take it.
        Assert.Same(silo, held.holderWIP);
        Run("run 30");
        // The receiver on another tech then takes the stone from the silo.
        Assert.Same(receiver, held.holderWIP);
        // The collector took neither the held stone nor the dragged block.
        Assert.Empty(collector.Contents);
        // Releasing the button ends the drag.
        Run("letgo left", "run 1");
    }

    [Fact]
    public void HeldItemsFloatEachInTheEmptiestColumnAboveTheBlock()
    {
        StartMainGame();
        ModuleHolding collector = OnPlough(0f, BlockTypes.EXPBaseCollector_111)[0];
        Transform block = collector.block.trans;
        // Four stones spawned in a row 2 m behind, at x offsets -2 to 1.
        Visible[] chunks = Enumerable.Range(0, 4).Select(i => Spawn(ItemOf(ChunkTypes.Stone), block.position + new Vector3(i - 2f, 0f, -2f))).ToArray();
        // The false flag is used here and in the drop test; the items fly up rather than start in
        // place.
        Assert.All(chunks, chunk => Assert.True(collector.TakeItem(chunk, false)));
        Run("run 100");
        // The collector's four columns stand on its cell's corners, a cell apart.
        Vector3[] local = chunks.Select(chunk => block.InverseTransformPoint(chunk.centrePosition)).ToArray();
        // Rounding each local x and z gives four distinct pairs, one column per stone.
        Assert.Equal(4, local.Select(p => (Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.z))).Distinct().Count());
        // Every stone floats between 1.5 and 4 m above the block in its local space.
        Assert.All(local, p => Assert.InRange(p.y, 1.5f, 4f));
    }

    [Fact]
    public void AnItemOutOfRangeIsDroppedOnceFullyPickedUpOrWhileDragged()
    {
        StartMainGame();
        ModuleHolding collector = OnPlough(0f, BlockTypes.EXPBaseCollector_111)[0];
        Vector3 at = collector.block.centreOfMassWorld;
        Visible settled = Spawn(ItemOf(ChunkTypes.Stone), at + Vector3.up);
        collector.TakeItem(settled, false);
        // 80 steps let the first stone finish being picked up.
        Run("run 80");
        Visible fresh = Spawn(ItemOf(ChunkTypes.Wood), at + Vector3.up);
        Visible block = Spawn(ItemOf(BlockTypes.GSOBlock_111), at + new Vector3(0f, 1f, -1f));
        collector.TakeItem(fresh, false);
        collector.TakeItem(block, false);
        // Both the settled and the fresh item are moved about 5 m away, out of range.
        settled.centrePosition = at + new Vector3(0f, 0f, -5f);
        fresh.centrePosition = at + new Vector3(0f, 0f, -5.5f);
        Run("run 1");
        // The settled item is dropped, while the fresh one, still mid-pickup, is kept.
        Assert.False(settled.holderWIP);
        Assert.Same(collector, fresh.holderWIP);

        // Pressing on the block starts a drag, and it is still held.
        MouseAt(block.centrePosition);
        Run("press left", "run 1");
        Assert.Same(collector, block.holderWIP);
        // Moving the pointer 300 screen units right drags the block out of range, and within 3
        // steps it is dropped.
        MouseAt(block.centrePosition, 300f);
        Run("run 3");
        Assert.False(block.holderWIP);
        Run("letgo left", "run 1");
    }

    [Fact]
    public void HolderAnimationsRunOverTheirDurationAndReportCompletionUnlessDetached()
    {
        StartMainGame();
        List<ModuleHolding> h = OnPlough(0f, BlockTypes.GSOFabricator1_111, BlockTypes.GSOFabricator2_211);
        ModuleHoldAnim anims = h[0].GetComponent<ModuleHoldAnim>();
        Vector3 at = h[0].block.centreOfMassWorld;
        var done = new List<(ModuleHoldAnim.AnimType, float)>();
        // Each completion records the type and the item's height relative to the holder's centre
        // of mass.
        anims.AnimCompleteEvent.Subscribe((type, item) => done.Add((type, item.centrePosition.y - at.y)));
        Visible[] chunks = Enumerable.Range(0, 4).Select(i => Spawn(ItemOf(ChunkTypes.Stone), at + Vector3.up)).ToArray();
        for (int i = 0; i < 4; i++)
        {
            // Casting 0 to 3 to AnimType starts one animation of each of the four kinds, one chunk
            // each.
            anims.StartAnimation((ModuleHoldAnim.AnimType)i, chunks[i], at);
        }
        // After 24 steps none has finished, and chunk 0 is at half scale with its collider off.
        Run("run 24");
        Assert.Empty(done);
        Assert.Equal(0.5f, chunks[0].trans.localScale.x, 1);
        Assert.False(chunks[0].GetComponent<Collider>().enabled);
        Run("run 2");
        // Two steps later three finish. PopIn and PreLaunch leave items about 1 m up and Launch
        // leaves one about 10 m up; heights are rounded to whole metres.
        Assert.Equal(new[] { (ModuleHoldAnim.AnimType.PopIn, 1f), (ModuleHoldAnim.AnimType.Launch, 10f), (ModuleHoldAnim.AnimType.PreLaunch, 1f) }, done.OrderBy(d => d.Item1).Select(d => (d.Item1, Mathf.Round(d.Item2))));
        Run("run 25");
        // Consume finishes last, about half a metre below the centre; the height is rounded to the
        // nearest 0.5 by doubling and halving.
        Assert.Equal((ModuleHoldAnim.AnimType.Consume, -0.5f), (done[3].Item1, Mathf.Round(done[3].Item2 * 2f) / 2f));
        // After all four animations, chunk 0's collider and scale are back to normal.
        Assert.True(chunks[0].GetComponent<Collider>().enabled);
        Assert.Equal(Vector3.one, chunks[0].trans.localScale);

        // The factory's older animations: a consumed item is recycled and let go.
        ModuleHoldingBeam beam = h[0].block.tank.EnumerateBlockModules<ModuleHoldingBeam>().Single();
        ModuleHoldingBeam.HeldItem held = beam.TakeItem(chunks[1], true);
        beam.GetComponent<ModuleHoldingAnim>().StartAnimation(ModuleHoldingAnim.AnimType.Consume, held);
        Assert.True(held.animating);
        Run("run 55");
        // The consumed chunk is deactivated, no longer animating and gone from the beam's
        // contents.
        Assert.False(chunks[1].isActive || held.animating);
        Assert.DoesNotContain(held, beam.Contents);

        anims.StartAnimation(ModuleHoldAnim.AnimType.Consume, chunks[2], at);
        done.Clear();
        // Separating the block mid-animation means no completion is reported and the chunk's scale
        // is reset.
        h[0].block.Separate(false);
        Run("run 60");
        Assert.Empty(done);
        Assert.Equal(Vector3.one, chunks[2].trans.localScale);
    }

    [Fact]
    public void TheDeliveryCannonLaunchesAReadyChunkAndSellsIt()
    {
        StartMainGame();
        List<ModuleHolding> h = OnPlough(0f, BlockTypes.GSOConveyor_111, BlockTypes.GSODeliCannon_111);
        ManSaveGame.State state = Singleton.Manager<ManSaveGame>.inst.CurrentState;
        int money = state.m_Money;
        Visible chunk = Spawn(ItemOf(ChunkTypes.Rubber), h[0].block.centreOfMassWorld + Vector3.up);
        h[0].TakeItem(chunk, true);
        // After 40 steps the rubber has moved from the conveyor into the cannon.
        Run("run 40");
        Assert.Same(h[1], chunk.holderWIP);
        Run("run 100");
        Assert.False(chunk.isActive);
        // The launched chunk is deactivated, and the sale adds 30 to the player's money.
        Assert.Equal(money + 30, state.m_Money);

        // The next rubber, the sold chunk from the pool, lands on the ground.
        Vector3 spot = h[0].block.centreOfMassWorld + new Vector3(0f, 0f, 4f);
        // Spawning rubber again hands back the same Visible, reused after the sale.
        Assert.Same(chunk, Spawn(ItemOf(ChunkTypes.Rubber), spot + Vector3.up));
        Run("run 60");
        // After 60 steps it is still above the ground height at that spot.
        Assert.True(chunk.centrePosition.y > Singleton.Manager<ManTerrain>.inst.ProjectToGround(spot).y);
    }

    [Fact]
    public void AnotherTeamsCannonSellsForNothingAndNoCannonTakesBlocks()
    {
        StartMainGame();
        ModuleHolding cannon = OnPlough(0f, BlockTypes.GSODeliCannon_111)[0];
        // Switching the tech to a new enemy team makes its cannon sell for nothing.
        cannon.block.tank.SetTeam(ManSpawn.NewEnemyTeam);
        ManSaveGame.State state = Singleton.Manager<ManSaveGame>.inst.CurrentState;
        int money = state.m_Money;
        // Blocks are refused outright; chunks are still taken.
        Assert.False(cannon.TakeItem(Spawn(ItemOf(BlockTypes.GSOBlock_111), Vector3.zero), true));
        Visible chunk = Spawn(ItemOf(ChunkTypes.Wood), cannon.block.centreOfMassWorld + Vector3.up);
        Assert.True(cannon.TakeItem(chunk, true));
        Run("run 100");
        Assert.False(chunk.isActive);
        // The wood is launched and deactivated, but money is unchanged.
        Assert.Equal(money, state.m_Money);
    }

    [Fact]
    public void TheGeneratorBurnsOnlyFuelThatFitsIntoItsTechsEnergy()
    {
        StartMainGame();
        List<ModuleHolding> h = OnPlough(0f, BlockTypes.GSOConveyor_111, BlockTypes.GSOGenerator_111);
        EnergyRegulator energy = h[1].block.tank.EnergyRegulator;
        // The tech's electric storage is pre-filled with 60 before any fuel arrives.
        energy.Supply(EnergyRegulator.EnergyType.Electric, 60f);
        Visible biofuel = Spawn(ItemOf(ChunkTypes.Biofuel), h[0].block.centreOfMassWorld + Vector3.up);
        h[0].TakeItem(biofuel, true);
        Run("run 60");
        // The biofuel stays on the conveyor because the generator does not take it while it would
        // not fit.
        Assert.Same(h[0], biofuel.holderWIP);
        h[0].DropAllItems();
        Visible sap = Spawn(ItemOf(ChunkTypes.Sap), h[0].block.centreOfMassWorld + Vector3.up);
        h[0].TakeItem(sap, true);
        Run("run 40");
        // Sap fits, so it is passed on and burnt, leaving 20 of spare capacity.
        Assert.Same(h[1], sap.holderWIP);
        Run("run 75");
        Assert.False(sap.isActive);
        Assert.Equal(20f, energy.GetSpareStorageCapacity(EnergyRegulator.EnergyType.Electric));
    }

    [Fact]
    public void TheFabricatorIsPaidConsumesAnExactSetAndPassesItsOutputOn()
    {
        StartMainGame();
        List<ModuleHolding> h = OnPlough(0f, BlockTypes.GSOConveyor_111, BlockTypes.GSOFabricator1_111, BlockTypes.GSOConveyor_111);
        ManSaveGame.State state = Singleton.Manager<ManSaveGame>.inst.CurrentState;
        // Money is set to 12 so the fabrication can be paid.
        state.m_Money = 12;
        Visible[] ores = Enumerable.Range(0, 2).Select(i => Spawn(ItemOf(ChunkTypes.AmethystOre), h[1].block.centreOfMassWorld + Vector3.up)).ToArray();
        Assert.All(ores, ore => Assert.True(h[1].TakeItem(ore, true)));
        Run("run 160");
        // The fabrication costs 5, bringing money from 12 to 7.
        Assert.Equal(7, state.m_Money);
        Assert.False(ores[0].isActive || ores[1].isActive);
        // The output is found as the only AmethystCrystal Visible in the scene and then passed to
        // the right-hand conveyor.
        Visible crystal = Object.FindObjectsOfType<Visible>().Single(v => v.m_ItemType == ItemOf(ChunkTypes.AmethystCrystal));
        Assert.Same(h[2], crystal.holderWIP);
    }

    [Fact]
    public void AFabricatorThatCannotBePaidRetriesThenRefusesTheItemsForAWhile()
    {
        StartMainGame();
        List<ModuleHolding> h = OnPlough(0f, BlockTypes.GSOConveyor_111, BlockTypes.GSOFabricator1_111, BlockTypes.GSOConveyor_111);
        // 4 is less than the 5 that the fabrication costs.
        Singleton.Manager<ManSaveGame>.inst.CurrentState.m_Money = 4;
        Visible[] ores = Enumerable.Range(0, 2).Select(i => Spawn(ItemOf(ChunkTypes.AmethystOre), h[1].block.centreOfMassWorld + Vector3.up)).ToArray();
        Assert.All(ores, ore => Assert.True(h[1].TakeItem(ore, true)));
        Run("run 100");
        // After 100 steps the unpaid fabricator still holds both ores.
        Assert.Equal(ores, h[1].Contents);
        Run("run 50");
        // After 50 more, it clears its recipe list and passes the ores out to both neighbouring
        // conveyors.
        Assert.Null(h[1].AcceptingRecipeList);
        Assert.Equal(new[] { h[0], h[2] }, ores.Select(ore => ore.holderWIP).OrderBy(holder => holder.block.cachedLocalPosition.x));
        Run("run 100");
        // After another 100 steps the recipe list returns, and no money was ever taken.
        Assert.NotNull(h[1].AcceptingRecipeList);
        Assert.Equal(4, Singleton.Manager<ManSaveGame>.inst.CurrentState.m_Money);
    }
}
