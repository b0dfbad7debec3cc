// The encounters' part of the scene: the encounter manager's list, an encounter per graph, each
// on an object of its own at its own place on a ring round the player's start, with the spots of
// its dispensers and guardians and the guardians' tech; and the blocks the dispensers hold.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scene
{
    // Where the encounters' ring is, and how far round it they lie.
    static readonly Vector3 k_EncounterRingCentre = new Vector3(0f, 0f, 10f);
    const float k_EncounterRingRadius = 150f;

    // The dispensers stand in a row ahead of the encounter's place, the guardians behind it.
    static readonly Vector3[] k_DispenserSpots = { new Vector3(-2f, 0f, 4f), new Vector3(0f, 0f, 4f), new Vector3(2f, 0f, 4f), new Vector3(4f, 0f, 4f) };
    static readonly Vector3[] k_GuardianSpots = { new Vector3(-6f, 0f, -6f), new Vector3(6f, 0f, -6f), new Vector3(0f, 0f, -10f) };

    static readonly BlockTypes[] k_DispensedBlocks =
    {
        BlockTypes.GSOAnchorRotating_111, BlockTypes.GSOSteeringThruster_111, BlockTypes.GSOFan_221,
        BlockTypes.GSOWingTail_122, BlockTypes.GSOWingLeft_312, BlockTypes.GSOWingRight_312,
        BlockTypes.GCBlock_424, BlockTypes.GCBlock_224, BlockTypes.GCCockpit_221, BlockTypes.GCCockpit_222, BlockTypes.GCCockpit_224,
        BlockTypes.VENFuelTank_222, BlockTypes.VENBooster_111, BlockTypes.VENWheel_222,
        BlockTypes.VENWing_322, BlockTypes.VENWingSmall_211, BlockTypes.VENFrontWing_311
    };

    // The encounters, by name.
    public static Dictionary<string, ManEncounter.EncounterStep> Encounters { get; private set; }

    static void CreateEncounters(ManEncounter manager)
    {
        foreach (BlockTypes type in k_DispensedBlocks.Where(t => !ItemPrefabs.Any(p => p.m_ItemType == new ItemTypeInfo(ObjectTypes.Block, (int)t))))
        {
            BlockPrefab(type, null, typeof(ModuleDamage));
        }
        Encounters = new Dictionary<string, ManEncounter.EncounterStep>();
        var graphs = new (Type graph, int tier, int id)[]
        {
            (typeof(Encounter_GSORadar_Component), 0, 0),
            (typeof(Encounter_GSORadar_3_Component), 0, 1),
            (typeof(Encounter_GSODroneParts_Component), 0, 2),
            (typeof(Encounter_ArmourPlates_Component), 1, 0),
            (typeof(Encounter_EXPScrapMagnet_Component), 1, 1),
            (typeof(Encounter_GSOHoverParts_Component), 1, 2),
            (typeof(Encounter_GSOWings_Component), 1, 3),
            (typeof(Encounter_GeoCorpBlock224_Component), 1, 4),
            (typeof(Encounter_GeoCorpCabs_Component), 1, 5),
            (typeof(Encounter_VentureBoosterParts_Component), 1, 6),
            (typeof(Encounter_VentureSpoilers_Component), 1, 7),
            (typeof(Encounter_EXPGyroParts_Component), 2, 0)
        };
        for (int i = 0; i < graphs.Length; i++)
        {
            Vector3 place = k_EncounterRingCentre + Quaternion.Euler(0f, i * 360f / graphs.Length, 0f) * Vector3.forward * k_EncounterRingRadius;
            string name = graphs[i].graph.Name.Replace("Encounter_", "").Replace("_Component", "");
            Encounters[name] = Encounter(manager, name, graphs[i].graph, graphs[i].tier, graphs[i].id, place);
        }
        manager.m_Encounters = Encounters.Values.ToArray();
    }

    // An encounter's graph, switched off, on an object of its own among the manager's, with the
    // spots its graph asks for set as the inspector would set them, by name.
    static ManEncounter.EncounterStep Encounter(ManEncounter manager, string name, Type graphType, int tier, int id, Vector3 place)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.SetParent(manager.transform, false);
        var graph = (uScriptCode)go.AddComponent(graphType);
        graph.enabled = false;
        object exposed = graphType.GetField("ExposedVariables").GetValue(graph);
        for (int i = 0; i < k_DispenserSpots.Length; i++)
        {
            SetExposed(exposed, "Dispenser" + (i + 1) + "Pos", () => Placement(go.transform, "Dispenser " + (i + 1), place + k_DispenserSpots[i], Vector3.back));
        }
        for (int i = 0; i < k_GuardianSpots.Length; i++)
        {
            SetExposed(exposed, "Guardian" + (i + 1) + "Pos", () => Placement(go.transform, "Guardian " + (i + 1), place + k_GuardianSpots[i], Vector3.forward));
            SetExposed(exposed, "Guardian" + (i + 1) + "Preset", () => GuardTech);
        }
        return new ManEncounter.EncounterStep { m_Tier = tier, m_ID = id, m_Position = new PositionWithFacing(place, Vector3.forward), m_Graph = graph };
    }

    static void SetExposed(object exposed, string field, Func<object> value)
    {
        System.Reflection.FieldInfo info = exposed.GetType().GetField(field);
        if (info != null)
        {
            info.SetValue(exposed, value());
        }
    }
}
