/*
 * Checks the main game's encounters by moving the player's tech next to each place listed in
 * Scene.Encounters and running frames. Dispensers and guard techs are found by name near that
 * place, and the tests then check whether the dispensers are locked, which blocks are discovered
 * and what ManEncounter reports as running or ended. Every interaction goes through command
 * strings passed to Run: mouse moves, button presses and frame counts. GoTo, Take and Destroy only
 * move, drag or damage things and then let frames pass. Their results are read only after the
 * frames the tests run afterwards.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class EncounterTests : GameTest
{
    static ManEncounter Manager
    {
        // The encounter manager instance; the tests read its running encounter and ended state and
        // change its trigger distance.
        get { return Singleton.Manager<ManEncounter>.inst; }
    }

    static string Shown
    {
        // The text of the on-screen message component, compared with localised FTUE strings to see
        // which hint is showing.
        get { return Singleton.Manager<ManOnScreenMessages>.inst.m_Text.text; }
    }

    static string Text(LocalisationEnums.FTUEMessages key)
    {
        // Looks up the key in the FTUE message bank, so the expected text follows the current
        // language instead of a fixed English string.
        return Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.FTUEMessages, (int)key);
    }

    static Vector3 Place(string encounter)
    {
        // The world position of the named encounter's marker; the key must exist in
        // Scene.Encounters or the lookup throws.
        return Scene.Encounters[encounter].m_Position.position;
    }

    // The player's tech is put (saving the long drive) this far before the encounter's place,
    // facing its dispensers.
    static void GoTo(string encounter, float before = 2f, int frames = 5)
    {
        // The identity rotation makes the tech face +Z, and the offset along Vector3.back puts it
        // on the -Z side, so it looks at the encounter. With before = 2 it stands two units short
        // of the place.
        Tank player = Singleton.playerTank;
        player.trans.rotation = Quaternion.identity;
        // The point is projected onto the terrain and then lifted one unit, so the tech starts
        // just above the ground instead of inside it.
        player.trans.position = Singleton.Manager<ManTerrain>.inst.ProjectToGround(Place(encounter) + Vector3.back * before, false) + Vector3.up;
        Engine.RunFrames(frames);
    }

    static List<Tank> Near(string encounter, string name)
    {
        // Distance is measured with Y zeroed, so height is ignored. A tech 10 units across and 20
        // above the place is 10 away and counts, because that is under 15.
        return Singleton.Manager<TankManager>.inst.EnumerateTanks()
            .Where(t => t.name == name && (t.trans.position - Place(encounter)).SetY(0f).magnitude < 15f).ToList();
    }

    static bool Discovered(BlockTypes type)
    {
        // Asks the current save state whether the block type has been discovered.
        return Singleton.Manager<ManSaveGame>.inst.CurrentState.IsItemDiscovered(new ItemTypeInfo(ObjectTypes.Block, (int)type));
    }

    static void Destroy(Tank tank)
    {
        // The modules are copied to a list first, so the loop does not walk the tank's live block
        // set while the damage may change it.
        foreach (Damageable block in tank.EnumerateBlockModules<Damageable>().ToList())
        {
            // Each block takes damage equal to its maximum health, enough to bring a full-health
            // block down.
            block.TryToDamage(block.m_MaxHealth, null);
        }
    }

    static void Mouse(Vector3 screen)
    {
        // Invariant culture keeps a period as the decimal mark whatever the machine's locale, e.g.
        // "mouse 512.5 300", so the command parses the same everywhere.
        Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", screen.x, screen.y));
    }

    // The player pulls the block off whatever holds it with the mouse and puts it on that cell of
    // their tech.
    static void Take(TankBlock block, Vector3 cell)
    {
        // The drag starts at the block's centre of mass on screen, where the press grabs it.
        Vector3 start = OnScreen(block.centreOfMassWorld);
        Mouse(start);
        Run("press left", "run 1");
        // The first move of 100 screen units pulls the block away from its holder before it is
        // carried to the cell.
        Mouse(start + new Vector3(0f, 100f, 0f));
        Run("run 1");
        // The cell is in the player's tech space and is turned into world space and then screen
        // space, so it stays correct wherever the tech stands.
        Mouse(OnScreen(Singleton.playerTank.trans.TransformPoint(cell)));
        // Three frames of hovering let the block settle over the cell before the button is
        // released.
        Run("run 3", "letgo left", "run 1");
    }

    [Fact]
    public void DrivingToAnEncounterStartsIt()
    {
        StartMainGame();
        // Drives toward the radar encounter until at least one dispenser is within 15 units of it.
        Chase(() => Place("GSORadar"), 20f, () => Near("GSORadar", "dispenser").Count > 0);
        // Pointing at the dispenser shows no name tag.
        Tank dispenser = Near("GSORadar", "dispenser").Single();
        // The stop condition never holds, so the tech keeps closing on the dispenser for the whole
        // frame count.
        Chase(() => dispenser.boundsCentreWorld, 20f, () => false, frames: 150);
        Mouse(OnScreen(dispenser.boundsCentreWorld));
        Run("run 20");
        // The screen description must lack the ally tag while the cursor rests on the dispenser.
        Assert.DoesNotContain("Vehicle Team: Ally", Commands.DescribeScreen());
    }

    [Fact]
    public void NearAGuardedDispenserEncounterItsGuardsFallItsBlocksAreTakenAndItEnds()
    {
        Tank player = StartMainGame();
        // Long enough for the camera to catch up with the tech.
        GoTo("GSOHoverParts", frames: 200);
        List<Tank> dispensers = Near("GSOHoverParts", "dispenser");
        List<Tank> guards = Near("GSOHoverParts", "Guard Tech");
        // The encounter must have spawned three single-block dispensers and two guards.
        Assert.Equal(3, dispensers.Count);
        Assert.Equal(2, guards.Count);
        // Sorted by name, the held blocks are Fan, HoverJet, SteeringThruster ("F" < "H" < "S"),
        // whatever order the dispensers were found in.
        Assert.Equal(new[] { BlockTypes.GSOFan_221, BlockTypes.GSOHoverJet_111, BlockTypes.GSOSteeringThruster_111 },
            dispensers.Select(d => d.blockman.IterateBlocks().Single().BlockType).OrderBy(t => t.ToString()));
        Assert.All(dispensers, d => Assert.True(d.blockman.locked));

        // Locked, a block stays put.
        TankBlock thruster = dispensers.Select(d => d.blockman.IterateBlocks().Single()).Single(b => b.BlockType == BlockTypes.GSOSteeringThruster_111);
        Take(thruster, new Vector3(0f, 1f, 0f));
        // The drag fails while the dispenser is locked, so the thruster is still held by its
        // dispenser.
        Assert.NotSame(player, thruster.tank);

        // The guards fall, first one then the other, and the dispensers open.
        Destroy(guards[0]);
        Run("run 3");
        // One guard down is not enough; every dispenser stays locked until both guards have
        // fallen.
        Assert.All(dispensers, d => Assert.True(d.blockman.locked));
        Destroy(guards[1]);
        Run("run 3");
        Assert.All(dispensers, d => Assert.False(d.blockman.locked));

        // Each block goes to a different cell, above, in front of and behind the tech's origin, so
        // no drop lands on an occupied cell.
        Vector3[] cells = { new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 1f), new Vector3(0f, 0f, -1f) };
        TankBlock[] blocks = dispensers.Select(d => d.blockman.IterateBlocks().Single()).ToArray();
        for (int i = 0; i < blocks.Length; i++)
        {
            // The encounter must still be running before each take, so only the last block ends
            // it.
            Assert.False(Manager.IsEncounterEnded(1, 2));
            Take(blocks[i], cells[i]);
            Assert.Same(player, blocks[i].tank);
            // Taking a block onto the tech also marks its type as discovered.
            Assert.True(Discovered(blocks[i].BlockType));
        }
        Run("run 3");
        // Three frames after the last take, tier 1, id 2 has ended and its graph object no longer
        // exists, since a destroyed Unity object converts to false.
        Assert.True(Manager.IsEncounterEnded(1, 2));
        Assert.False(Scene.Encounters["GSOHoverParts"].m_Graph);
    }

    static BlockTypes[] Held(List<Tank> dispensers)
    {
        // Sorts by the enum's numeric value; both sides of the comparison are sorted the same way,
        // so a row may list its blocks in any order.
        return dispensers.Select(d => d.blockman.IterateBlocks().Single().BlockType).OrderBy(t => t).ToArray();
    }

    [Fact]
    public void EachEncounterGatesSpawnsAndEndsAsItsGraphSays()
    {
        // The player's cab is known; the experimental pack is not owned.
        StartMainGame();
        // Each row gives an encounter name, its tier and id for IsEncounterEnded, the blocks its
        // dispensers should hold, its guard count and whether it has already ended. Ended rows
        // expect no dispensers, no guards and no graph.
        var rows = new (string name, int tier, int id, BlockTypes[] held, int guards, bool ended)[]
        {
            ("ArmourPlates", 1, 0, new BlockTypes[0], 0, true),
            ("EXPGyroParts", 2, 0, new BlockTypes[0], 0, true),
            ("EXPScrapMagnet", 1, 1, new BlockTypes[0], 0, true),
            ("GSODroneParts", 0, 2, new[] { BlockTypes.GSOAIController_111, BlockTypes.GSOCockpit_111, BlockTypes.GSOAnchorRotating_111 }, 1, false),
            ("GSORadar", 0, 0, new[] { BlockTypes.GSORadar_111 }, 1, false),
            ("GSOWings", 1, 3, new[] { BlockTypes.GSOWingTail_122, BlockTypes.GSOWingLeft_312, BlockTypes.GSOWingRight_312 }, 2, false),
            // Its prerequisite blocks are unknown.
            ("GeoCorpBlock224", 1, 4, new BlockTypes[0], 0, false),
            ("GeoCorpCabs", 1, 5, new[] { BlockTypes.GCCockpit_221, BlockTypes.GCCockpit_222, BlockTypes.GCCockpit_224 }, 2, false),
            ("VentureBoosterParts", 1, 6, new[] { BlockTypes.VENFuelTank_222, BlockTypes.VENBooster_111, BlockTypes.VENWheel_222 }, 2, false),
            // The mini wing it asks for is unknown.
            ("VentureSpoilers", 1, 7, new BlockTypes[0], 0, false)
        };
        foreach (var row in rows)
        {
            // GoTo uses its defaults: two units short of the place and five frames.
            GoTo(row.name);
            Assert.Equal(row.held.OrderBy(t => t), Held(Near(row.name, "dispenser")));
            Assert.Equal(row.guards, Near(row.name, "Guard Tech").Count);
            Assert.Equal(row.ended, Manager.IsEncounterEnded(row.tier, row.id));
            // An encounter still to come keeps its graph object, and an ended one has none; the
            // cast uses Unity's check that the object exists.
            Assert.Equal(!row.ended, (bool)Scene.Encounters[row.name].m_Graph);
        }

        // The radar's guard is shown as a waypoint. When it falls the radar is unlocked, and once
        // the radar is known the step stops, while the encounter goes on.
        GoTo("GSORadar");
        Tank guard = Near("GSORadar", "Guard Tech").Single();
        // The guard is tracked as a waypoint, so the player can find it.
        Assert.Equal(ManVisible.ObjType.Waypoint, Singleton.Manager<ManVisible>.inst.GetTrackedVisible(guard.visible.ID).ObjectType);
        Destroy(guard);
        Run("run 3");
        Assert.False(Near("GSORadar", "dispenser").Single().blockman.locked);
        // Unlocking the radar does not stop the graph on its own.
        Assert.True(Scene.Encounters["GSORadar"].m_Graph.enabled);
        Singleton.Manager<ManSaveGame>.inst.CurrentState.DiscoverItem(new ItemTypeInfo(ObjectTypes.Block, (int)BlockTypes.GSORadar_111));
        // Discovering the radar block in the save state is enough; two frames later the graph is
        // disabled while tier 0, id 0 still has not ended.
        Run("run 2");
        Assert.False(Scene.Encounters["GSORadar"].m_Graph.enabled);
        Assert.False(Manager.IsEncounterEnded(0, 0));
    }

    [Fact]
    public void TheRadarHintShowsItsMessagesInTurnAndItsStepStops()
    {
        StartMainGame();
        GoTo("GSORadar_3");
        // This radar hint's graph is already disabled on arrival, and its encounter (tier 0, id 1)
        // has not ended.
        Assert.False(Scene.Encounters["GSORadar_3"].m_Graph.enabled);
        Assert.False(Manager.IsEncounterEnded(0, 1));
        // After the prompt that an encounter is near.
        Run("run 250");
        // 250 frames after arrival the first radar hint is showing.
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgLookRadar), Shown);
        Run("run 350");
        // 350 frames later the next two hints are shown together, joined by a newline.
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgWhenRadarOnTech) + "\n" + Text(LocalisationEnums.FTUEMessages.msgTheMiniMap), Shown);
    }

    [Fact]
    public void TheNearestEncounterWithinTheTriggerDistanceBecomesTheRunningOne()
    {
        StartMainGame();
        Run("run 5");
        // Nothing runs at the start of the main game.
        Assert.Null(Manager.CurrentEncounter);
        // The tech stands five units beyond the trigger distance, measured along Z from the place.
        // With a trigger distance of 50 that is 55, so nothing starts and nothing spawns.
        GoTo("GSOWings", Manager.m_EncounterTriggerDist + 5f);
        Assert.Null(Manager.CurrentEncounter);
        Assert.Empty(Near("GSOWings", "dispenser"));

        // Five units inside the distance (45 with the same example), tier 1, id 3 becomes current,
        // spawns its three dispensers and shows the prompt.
        GoTo("GSOWings", Manager.m_EncounterTriggerDist - 5f);
        Assert.Equal(new KeyValuePair<int, int>(1, 3), Manager.CurrentEncounter);
        Assert.Equal(3, Near("GSOWings", "dispenser").Count);
        Assert.Equal(Text(LocalisationEnums.FTUEMessages.msgSomethingInteresting), Shown);

        // With two in reach, the nearer runs.
        Manager.m_EncounterTriggerDist = 100f;
        // The trigger distance now stays at 100, so several encounters are in reach. The one the
        // tech stands two units from wins, and the farther ones spawn nothing.
        GoTo("VentureBoosterParts");
        Assert.Equal(new KeyValuePair<int, int>(1, 6), Manager.CurrentEncounter);
        Assert.Equal(3, Near("VentureBoosterParts", "dispenser").Count);
        Assert.Empty(Near("GeoCorpCabs", "dispenser"));
        Assert.Empty(Near("VentureSpoilers", "dispenser"));
    }
}
