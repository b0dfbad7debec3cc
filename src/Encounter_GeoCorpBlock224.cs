/*
 * Runs a per-frame encounter graph. Once the GCBlock_222 and GCBlockGirder_224 recipes are
 * discovered, it checks GCBlock_424 and GCBlock_224, and until both report Yes it spawns two
 * dispensers and two guard-AI enemies at the public placements. Control enters through an update
 * proxy attached to uScript_MasterComponent.LatestMaster, whose OnUpdate event drives Relay_In_33
 * and the chain of Relay_ methods below it. Guard deaths are recorded in two shared flags, and
 * when both are true the two dispensers are unlocked in turn and local_CanProceed is set true. The
 * GCBlock_224 check receives that flag on later ticks, and a Yes from it ends the encounter.
 */
using UnityEngine;


/// <summary>
/// Each logic node is held as a field next to its input and output values, so node state persists
/// between update ticks. The Relay_ methods copy graph variables into those inputs, call the node,
/// then branch on the node's own output properties.
/// </summary>
[System.Serializable]
[NodePath("Graphs")]
[FriendlyNameAttribute("Untitled", "")]
public class Encounter_GeoCorpBlock224 : uScriptLogic
{
    /// <summary>
    /// Set by SetParent and copied into every owner slot by SyncUnityHooks; it stays null until
    /// SetParent is called.
    /// </summary>
    private GameObject parentGameObject;
    private uScript_GUI thisScriptsOnGuiListener;
    /// <summary>
    /// Starts false and is set by OnEnable or Start. While it is false, SyncEventListeners and
    /// SyncUnityHooks re-fetch their targets even when these are already set. OnDisable clears it,
    /// so the next enable subscribes again.
    /// </summary>
    private bool m_RegisteredForEvents = false;
    /// <summary>
    /// Dispenser1Pos is the placement for the GCBlock_224 spawn in Relay_In_1, and Dispenser2Pos is
    /// the placement for the GCBlock_424 spawn in Relay_In_10.
    /// </summary>
    public PlacementTransform Dispenser1Pos;
    public PlacementTransform Dispenser2Pos;
    /// <summary>
    /// Guardian1Pos and Guardian1Preset feed Relay_In_2, and the Guardian2 pair feeds Relay_In_8.
    /// They are reread on every call, so changes take effect on the next tick.
    /// </summary>
    public PlacementTransform Guardian1Pos;
    public TankPreset Guardian1Preset;
    public PlacementTransform Guardian2Pos;
    public TankPreset Guardian2Preset;


    /// <summary>
    /// Reset to false by the graph's enable event and set to true only after both unlock nodes
    /// report Out. Only Relay_In_16 reads it.
    /// </summary>
    bool local_CanProceed_System_Boolean;
    /// <summary>
    /// Receives the GCBlock_424 dispenser spawned at Dispenser2Pos in Relay_In_10, and Relay_In_29
    /// unlocks it first. local_Dispenser2_Tank holds the GCBlock_224 dispenser from Relay_In_1,
    /// which Relay_In_26 unlocks second.
    /// </summary>
    Tank local_Dispenser1_Tank;
    Tank local_Dispenser2_Tank;
    /// <summary>
    /// Both start false. Each tick a guard's Dead output sets its flag true and its Alive output
    /// sets it false. Both flags must be true before any unlock is attempted.
    /// </summary>
    bool local_Guardian1Dead_System_Boolean;
    bool local_Guardian2Dead_System_Boolean;

    /// <summary>
    /// Every owner slot is filled from parentGameObject in SyncUnityHooks. Slot 12 goes to the
    /// GCBlock_424 dispenser, 13 to the GCBlock_224 dispenser, 14 and 15 to the two guards, and 18
    /// to the encounter manager.
    /// </summary>
    GameObject owner_Connection_12 = null;
    GameObject owner_Connection_13 = null;
    GameObject owner_Connection_14 = null;
    GameObject owner_Connection_15 = null;
    GameObject owner_Connection_18 = null;
    PlacementTransform logic_uScript_SpawnDispenser_position_1 = default(PlacementTransform);
    uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1 = new uScript_SpawnDispenser();
    /// <summary>
    /// The block type is fixed here; Relay_In_1 reassigns only the position and owner before each
    /// call.
    /// </summary>
    BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_1 = BlockTypes.GCBlock_224;
    GameObject logic_uScript_SpawnDispenser_owner_1 = default(GameObject);
    Tank logic_uScript_SpawnDispenser_Return_1;
    bool logic_uScript_SpawnDispenser_NotCollected_1 = true;
    TankPreset logic_uScript_SpawnEnemyAtPosition_preset_2 = default(TankPreset);
    PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_2 = default(PlacementTransform);
    /// <summary>
    /// Both guard spawns use the Guard AI type, minimum and maximum spawn distances of 0 and the
    /// Enemy object type. Only the preset, position and owner are reassigned per call.
    /// </summary>
    ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_2 = ModuleAIBot.AITypes.Guard;
    float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2 = (float)0;
    float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2 = (float)0;
    GameObject logic_uScript_SpawnEnemyAtPosition_owner_2 = default(GameObject);
    ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_2 = ManVisible.ObjType.Enemy;
    bool logic_uScript_SpawnEnemyAtPosition_Out_2 = true;
    bool logic_uScript_SpawnEnemyAtPosition_Dead_2 = true;
    bool logic_uScript_SpawnEnemyAtPosition_Alive_2 = true;
    Tank logic_uScript_SpawnEnemyAtPosition_Return_2;
    uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2 = new uScript_SpawnEnemyAtPosition();
    TankPreset logic_uScript_SpawnEnemyAtPosition_preset_8 = default(TankPreset);
    PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_8 = default(PlacementTransform);
    ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_8 = ModuleAIBot.AITypes.Guard;
    float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8 = (float)0;
    float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8 = (float)0;
    GameObject logic_uScript_SpawnEnemyAtPosition_owner_8 = default(GameObject);
    ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_8 = ManVisible.ObjType.Enemy;
    bool logic_uScript_SpawnEnemyAtPosition_Out_8 = true;
    bool logic_uScript_SpawnEnemyAtPosition_Dead_8 = true;
    bool logic_uScript_SpawnEnemyAtPosition_Alive_8 = true;
    Tank logic_uScript_SpawnEnemyAtPosition_Return_8;
    uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8 = new uScript_SpawnEnemyAtPosition();
    PlacementTransform logic_uScript_SpawnDispenser_position_10 = default(PlacementTransform);
    uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10 = new uScript_SpawnDispenser();
    BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_10 = BlockTypes.GCBlock_424;
    GameObject logic_uScript_SpawnDispenser_owner_10 = default(GameObject);
    Tank logic_uScript_SpawnDispenser_Return_10;
    bool logic_uScript_SpawnDispenser_NotCollected_10 = true;
    BlockTypes logic_uScript_IsRecipeDiscovered_block_11 = BlockTypes.GCBlock_424;
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11 = new uScript_IsRecipeDiscovered();
    /// <summary>
    /// The GCBlock_424 check always passes true as canProceed. The GCBlock_224 check below instead
    /// takes local_CanProceed on every call.
    /// </summary>
    bool logic_uScript_IsRecipeDiscovered_canProceed_11 = true;
    bool logic_uScript_IsRecipeDiscovered_Yes_11 = true;
    bool logic_uScript_IsRecipeDiscovered_No_11 = true;
    /// <summary>
    /// Defaults to false and is overwritten from local_CanProceed in Relay_In_16 before each call.
    /// </summary>
    bool logic_uScript_IsRecipeDiscovered_canProceed_16 = default(bool);
    BlockTypes logic_uScript_IsRecipeDiscovered_block_16 = BlockTypes.GCBlock_224;
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16 = new uScript_IsRecipeDiscovered();
    bool logic_uScript_IsRecipeDiscovered_Yes_16 = true;
    bool logic_uScript_IsRecipeDiscovered_No_16 = true;
    int logic_uScript_ManageEncounters_encounter_17 = default(int);
    int logic_uScript_ManageEncounters_step_17 = default(int);
    GameObject logic_uScript_ManageEncounters_owner_17 = default(GameObject);
    /// <summary>
    /// Tier 1, with encounter and step left at their default of 0. These go unchanged into every
    /// ManageEncounters call.
    /// </summary>
    int logic_uScript_ManageEncounters_encounterTier_17 = 1;
    uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_17 = new uScript_ManageEncounters();
    bool logic_uScript_ManageEncounters_Out_17 = true;
    /// <summary>
    /// Each SetBool node writes its target through an out parameter, and its relay then copies that
    /// value into the matching local flag.
    /// </summary>
    bool logic_uScriptAct_SetBool_Target_20 = (bool)((System.Boolean)false);
    bool logic_uScriptAct_SetBool_Out_20 = true;
    bool logic_uScriptAct_SetBool_SetTrue_20 = true;
    bool logic_uScriptAct_SetBool_SetFalse_20 = true;
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_20 = new uScriptAct_SetBool();
    bool logic_uScriptCon_CompareBool_Bool_21 = (bool)((System.Boolean)false);
    bool logic_uScriptCon_CompareBool_True_21 = true;
    bool logic_uScriptCon_CompareBool_False_21 = true;
    uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_21 = new uScriptCon_CompareBool();
    bool logic_uScriptAct_SetBool_Target_22 = (bool)((System.Boolean)false);
    bool logic_uScriptAct_SetBool_Out_22 = true;
    bool logic_uScriptAct_SetBool_SetTrue_22 = true;
    bool logic_uScriptAct_SetBool_SetFalse_22 = true;
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_22 = new uScriptAct_SetBool();
    bool logic_uScriptCon_CompareBool_Bool_25 = (bool)((System.Boolean)false);
    bool logic_uScriptCon_CompareBool_True_25 = true;
    bool logic_uScriptCon_CompareBool_False_25 = true;
    uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25 = new uScriptCon_CompareBool();
    Tank logic_uScript_UnlockDispenser_dispenser_26 = default(Tank);
    uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_26 = new uScript_UnlockDispenser();
    bool logic_uScript_UnlockDispenser_Out_26 = true;
    bool logic_uScript_UnlockDispenser_Unlocked_26 = true;
    Tank logic_uScript_UnlockDispenser_dispenser_29 = default(Tank);
    uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_29 = new uScript_UnlockDispenser();
    bool logic_uScript_UnlockDispenser_Out_29 = true;
    bool logic_uScript_UnlockDispenser_Unlocked_29 = true;
    /// <summary>
    /// The GCBlock_222 and GCBlockGirder_224 checks are the two gates tested first on every tick.
    /// </summary>
    BlockTypes logic_uScript_IsRecipeDiscovered_block_33 = BlockTypes.GCBlock_222;
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_33 = new uScript_IsRecipeDiscovered();
    bool logic_uScript_IsRecipeDiscovered_canProceed_33 = true;
    bool logic_uScript_IsRecipeDiscovered_Yes_33 = true;
    bool logic_uScript_IsRecipeDiscovered_No_33 = true;
    BlockTypes logic_uScript_IsRecipeDiscovered_block_34 = BlockTypes.GCBlockGirder_224;
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_34 = new uScript_IsRecipeDiscovered();
    bool logic_uScript_IsRecipeDiscovered_canProceed_34 = true;
    bool logic_uScript_IsRecipeDiscovered_Yes_34 = true;
    bool logic_uScript_IsRecipeDiscovered_No_34 = true;
    /// <summary>
    /// Its enable, disable and destroy events are subscribed in Awake and removed in OnDestroy.
    /// </summary>
    uScript_GraphEvents logic_uScript_GraphEvents_uScript_GraphEvents_72 = new uScript_GraphEvents();
    bool logic_uScriptAct_SetBool_Target_73 = (bool)((System.Boolean)false);
    bool logic_uScriptAct_SetBool_Out_73 = true;
    bool logic_uScriptAct_SetBool_SetTrue_73 = true;
    bool logic_uScriptAct_SetBool_SetFalse_73 = true;
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_73 = new uScriptAct_SetBool();
    bool logic_uScriptAct_SetBool_Target_77 = (bool)((System.Boolean)false);
    bool logic_uScriptAct_SetBool_Out_77 = true;
    bool logic_uScriptAct_SetBool_SetTrue_77 = true;
    bool logic_uScriptAct_SetBool_SetFalse_77 = true;
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_77 = new uScriptAct_SetBool();
        /// <summary>
        /// The object that carries the uScript_Update proxy. It is taken from
        /// uScript_MasterComponent.LatestMaster and stays null until one exists.
        /// </summary>
        GameObject event_UnityEngine_GameObject_Instance_0 = default(GameObject);

    /// <summary>
    /// Called only from Start. Each owner slot is filled from parentGameObject when it is still
    /// null or hooks are not yet registered. If SetParent has not run by then, the slots stay null,
    /// since nothing else refills them.
    /// </summary>
    void SyncUnityHooks()
    {
        // Attaches the update proxy before the owner slots are filled.
        SyncEventListeners();
        if (null == owner_Connection_12 || !m_RegisteredForEvents)
        {
            owner_Connection_12 = parentGameObject; // pull from parent
        }
        if (null == owner_Connection_13 || !m_RegisteredForEvents)
        {
            owner_Connection_13 = parentGameObject; // pull from parent
        }
        if (null == owner_Connection_14 || !m_RegisteredForEvents)
        {
            owner_Connection_14 = parentGameObject; // pull from parent
        }
        if (null == owner_Connection_15 || !m_RegisteredForEvents)
        {
            owner_Connection_15 = parentGameObject; // pull from parent
        }
        if (null == owner_Connection_18 || !m_RegisteredForEvents)
        {
            owner_Connection_18 = parentGameObject; // pull from parent
        }
    }

    /// <summary>
    /// Called from OnEnable. It attaches the update proxy but, unlike SyncUnityHooks, leaves the
    /// owner slots alone.
    /// </summary>
    void RegisterForUnityHooks()
    {
        SyncEventListeners();
    }

    /// <summary>
    /// Called from OnEnable, Start and every Update. Once the flag is true and the instance is set,
    /// it does nothing, so handlers are not added again on each frame. If LatestMaster is null, the
    /// instance stays null and the next Update tries again.
    /// </summary>
    void SyncEventListeners()
    {
        // If we have a GameObject target for the event, make sure the event proxy (uScript_Update, etc) is attached.
        if ( (null == event_UnityEngine_GameObject_Instance_0 || !m_RegisteredForEvents) )
        {
            event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster; // pull from Gameobject on Function Node
            if (null != event_UnityEngine_GameObject_Instance_0)
            {
                uScript_Update proxy_0 = (uScript_Update)event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
                if (null == proxy_0) // create automatically if not attached
                {
                    // Adds the proxy when the object lacks one, so the object can still raise the
                    // update events this graph listens to.
                    proxy_0 = (uScript_Update)event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Update>();
                }
                if (null != proxy_0) // register event handler
                {
                    // Only OnUpdate leads into the graph; the late and fixed handlers end in empty
                    // relays.
                    proxy_0.OnUpdate += Instance_OnUpdate_0;
                    proxy_0.OnLateUpdate += Instance_OnLateUpdate_0;
                    proxy_0.OnFixedUpdate += Instance_OnFixedUpdate_0;
                }
            }
        }
    }
    /// <summary>
    /// Removes the three handlers from the current proxy object. Because OnDisable also clears
    /// m_RegisteredForEvents, the next OnEnable re-reads LatestMaster and subscribes exactly once
    /// more.
    /// </summary>
    void UnregisterEventListeners()
    {
        if (null != event_UnityEngine_GameObject_Instance_0)
        {
            uScript_Update component_0 = (uScript_Update)event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
            if (null != component_0)
            {
                component_0.OnUpdate -= Instance_OnUpdate_0;
                component_0.OnLateUpdate -= Instance_OnLateUpdate_0;
                component_0.OnFixedUpdate -= Instance_OnFixedUpdate_0;
            }
        }

    }

    /// <summary>
    /// Stores g for the owner slots and hands it to every node, including the SetBool and
    /// CompareBool nodes.
    /// </summary>
    public override void SetParent(GameObject g)
    {
        parentGameObject = g;
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.SetParent(g);logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.SetParent(g);logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.SetParent(g);logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.SetParent(g);logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.SetParent(g);logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.SetParent(g);logic_uScript_ManageEncounters_uScript_ManageEncounters_17.SetParent(g);logic_uScriptAct_SetBool_uScriptAct_SetBool_20.SetParent(g);logic_uScriptCon_CompareBool_uScriptCon_CompareBool_21.SetParent(g);logic_uScriptAct_SetBool_uScriptAct_SetBool_22.SetParent(g);logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.SetParent(g);logic_uScript_UnlockDispenser_uScript_UnlockDispenser_26.SetParent(g);logic_uScript_UnlockDispenser_uScript_UnlockDispenser_29.SetParent(g);logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_33.SetParent(g);logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_34.SetParent(g);logic_uScript_GraphEvents_uScript_GraphEvents_72.SetParent(g);logic_uScriptAct_SetBool_uScriptAct_SetBool_73.SetParent(g);logic_uScriptAct_SetBool_uScriptAct_SetBool_77.SetParent(g);}
    /// <summary>
    /// Unity calls Awake before OnEnable, so the three graph-event handlers are in place by the
    /// time OnEnable forwards to the graph events node.
    /// </summary>
    public void Awake()
    {
        logic_uScript_GraphEvents_uScript_GraphEvents_72.uScriptEnable += uScript_GraphEvents_uScriptEnable_72;logic_uScript_GraphEvents_uScript_GraphEvents_72.uScriptDisable += uScript_GraphEvents_uScriptDisable_72;logic_uScript_GraphEvents_uScript_GraphEvents_72.uScriptDestroy += uScript_GraphEvents_uScriptDestroy_72;
    }
    /// <summary>
    /// Runs after OnEnable in Unity's order, so the flag is usually already true. On first start
    /// the owner slots are still null and get filled anyway.
    /// </summary>
    public void Start()
    {
        SyncUnityHooks();
        m_RegisteredForEvents = true;
    }
    public void OnEnable()
    {
        RegisterForUnityHooks();
        m_RegisteredForEvents = true;
        // Forwards the enable to the graph events node only after the update proxy has been
        // registered.
        logic_uScript_GraphEvents_uScript_GraphEvents_72.OnEnable();
    }

    /// <summary>
    /// Notifies the nodes that take OnDisable (the SetBool and CompareBool nodes are not called),
    /// then unhooks the proxy and clears the flag so the next enable re-registers.
    /// </summary>
    public void OnDisable()
    {
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.OnDisable();logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.OnDisable();logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.OnDisable();logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.OnDisable();logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.OnDisable();logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.OnDisable();logic_uScript_ManageEncounters_uScript_ManageEncounters_17.OnDisable();logic_uScript_UnlockDispenser_uScript_UnlockDispenser_26.OnDisable();logic_uScript_UnlockDispenser_uScript_UnlockDispenser_29.OnDisable();logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_33.OnDisable();logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_34.OnDisable();logic_uScript_GraphEvents_uScript_GraphEvents_72.OnDisable();
        UnregisterEventListeners();
        m_RegisteredForEvents = false;
    }
    /// <summary>
    /// This is the component's own Update, used only to retry attaching the proxy. The graph itself
    /// is driven by the proxy's OnUpdate event.
    /// </summary>
    public void Update()
    {
        SyncEventListeners();
    }

    /// <summary>
    /// Forwards the destroy to the graph events node first, then removes the three handlers that
    /// Awake added.
    /// </summary>
    public void OnDestroy()
    {
        logic_uScript_GraphEvents_uScript_GraphEvents_72.OnDestroy();logic_uScript_GraphEvents_uScript_GraphEvents_72.uScriptEnable -= uScript_GraphEvents_uScriptEnable_72;logic_uScript_GraphEvents_uScript_GraphEvents_72.uScriptDisable -= uScript_GraphEvents_uScriptDisable_72;logic_uScript_GraphEvents_uScript_GraphEvents_72.uScriptDestroy -= uScript_GraphEvents_uScriptDestroy_72;
    }

    /// <summary>
    /// These three adapters turn the proxy's EventHandler signature into calls to the parameterless
    /// relays.
    /// </summary>
    void Instance_OnUpdate_0(object o, System.EventArgs e)
    { Relay_OnUpdate_0(); }

    void Instance_OnLateUpdate_0(object o, System.EventArgs e)
    { Relay_OnLateUpdate_0(); }

    void Instance_OnFixedUpdate_0(object o, System.EventArgs e)
    { Relay_OnFixedUpdate_0(); }

    void uScript_GraphEvents_uScriptEnable_72(object o, System.EventArgs e)
    { Relay_uScriptEnable_72(); }

    void uScript_GraphEvents_uScriptDisable_72(object o, System.EventArgs e)
    { Relay_uScriptDisable_72(); }

    void uScript_GraphEvents_uScriptDestroy_72(object o, System.EventArgs e)
    { Relay_uScriptDestroy_72(); }


    /// <summary>
    /// Each proxy update tick starts the chain at Relay_In_33. All checks, spawns and unlocks below
    /// run synchronously within this one call.
    /// </summary>
    void Relay_OnUpdate_0()
    {
        Relay_In_33();
    }
    /// <summary>
    /// No nodes are connected to the late or fixed update ticks.
    /// </summary>
    void Relay_OnLateUpdate_0()
    {
    }
    void Relay_OnFixedUpdate_0()
    {
    }

    /// <summary>
    /// Reached only from Relay_In_10 when the GCBlock_424 dispenser reports NotCollected. It spawns
    /// the GCBlock_224 dispenser, then the guards, then runs the death check.
    /// </summary>
    void Relay_In_1()
    {
        logic_uScript_SpawnDispenser_position_1 = Dispenser1Pos;
        logic_uScript_SpawnDispenser_owner_1 = owner_Connection_13;
        logic_uScript_SpawnDispenser_Return_1 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.In(logic_uScript_SpawnDispenser_position_1, logic_uScript_SpawnDispenser_blockToSpawn_1, logic_uScript_SpawnDispenser_owner_1);
        // The returned tank is stored whether or not NotCollected is true, so
        // local_Dispenser2_Tank follows the node's latest return value.
        local_Dispenser2_Tank = (Tank)logic_uScript_SpawnDispenser_Return_1;
        {
            bool test_2 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.NotCollected;
            if (test_2 == true)
            {
                // Relay_In_2 runs before Relay_In_25 so that the death comparison sees flags set
                // from this tick's guard outputs.
                Relay_In_2();
                Relay_In_25();
            }
        }
    }

    /// <summary>
    /// Spawns guard 1 through its node and routes its Dead and Alive outputs. The two outputs are
    /// tested independently, and if neither is true the guard 1 flag keeps its previous value and
    /// guard 2 is not refreshed this tick.
    /// </summary>
    void Relay_In_2()
    {
        logic_uScript_SpawnEnemyAtPosition_preset_2 = Guardian1Preset;
        logic_uScript_SpawnEnemyAtPosition_position_2 = Guardian1Pos;
        logic_uScript_SpawnEnemyAtPosition_owner_2 = owner_Connection_14;
        // Preset, position and owner are copied from the public fields on each call, so the node
        // always receives the current values.
        logic_uScript_SpawnEnemyAtPosition_Return_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.In(logic_uScript_SpawnEnemyAtPosition_preset_2, logic_uScript_SpawnEnemyAtPosition_position_2, logic_uScript_SpawnEnemyAtPosition_aiType_2, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_owner_2, logic_uScript_SpawnEnemyAtPosition_objType_2);
        {
            bool test_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Dead;
            bool test_3 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Alive;
            if (test_2 == true)
            {
                // In the Dead branch the guard 1 flag is set true before guard 2 is spawned and
                // checked.
                Relay_True_22();
                Relay_In_8();
            }
            // Guard 2 is spawned and checked while guard 1 is alive and after it dies. Guard 1 is
            // spawned before guard 2, so guard 2 appears at the same time as guard 1. Relay_In_8
            // runs before Relay_False_22, so guard 2's flag is refreshed before guard 1's flag is
            // cleared.
            if (test_3 == true)
            {
                Relay_In_8();
                Relay_False_22();
            }
    
        }
    }

    /// <summary>
    /// Spawns guard 2 and mirrors its Dead and Alive outputs into local_Guardian2Dead. It is
    /// reached from both the alive and the dead branch of guard 1, so guard 2's flag follows
    /// guard 2.
    /// </summary>
    void Relay_In_8()
    {
        logic_uScript_SpawnEnemyAtPosition_preset_8 = Guardian2Preset;
        logic_uScript_SpawnEnemyAtPosition_position_8 = Guardian2Pos;
        logic_uScript_SpawnEnemyAtPosition_owner_8 = owner_Connection_15;
        // Uses the same fixed Guard type, zero spawn distances and Enemy object type as guard 1;
        // only the preset, position and owner slot differ.
        logic_uScript_SpawnEnemyAtPosition_Return_8 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.In(logic_uScript_SpawnEnemyAtPosition_preset_8, logic_uScript_SpawnEnemyAtPosition_position_8, logic_uScript_SpawnEnemyAtPosition_aiType_8, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_owner_8, logic_uScript_SpawnEnemyAtPosition_objType_8);
        {
            bool test_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Dead;
            bool test_3 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Alive;
            // If neither output is true, local_Guardian2Dead keeps whatever value it last had.
            if (test_2 == true)
            {
                Relay_True_20();
            }
            if (test_3 == true)
            {
                Relay_False_20();
            }
    
        }
    }

    /// <summary>
    /// The entry point for spawning, reached when the GCBlock_424 check says No or the GCBlock_224
    /// check says No. For example, with GCBlock_222 and the girder discovered but GCBlock_424 not,
    /// Relay_In_11 takes its No branch and this method runs on every tick.
    /// </summary>
    void Relay_In_10()
    {
        logic_uScript_SpawnDispenser_position_10 = Dispenser2Pos;
        logic_uScript_SpawnDispenser_owner_10 = owner_Connection_12;
        logic_uScript_SpawnDispenser_Return_10 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.In(logic_uScript_SpawnDispenser_position_10, logic_uScript_SpawnDispenser_blockToSpawn_10, logic_uScript_SpawnDispenser_owner_10);
        // Stored under local_Dispenser1_Tank, which is the tank Relay_In_29 unlocks first.
        local_Dispenser1_Tank = (Tank)logic_uScript_SpawnDispenser_Return_10;
        {
            bool test_0 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.NotCollected;
            // When NotCollected is false, the chain stops here for this tick: no GCBlock_224
            // dispenser, no guards and no unlock attempt.
            if (test_0 == true)
            {
                Relay_In_1();
            }
        }
    }

    /// <summary>
    /// The third gate, GCBlock_424, with canProceed fixed at true. Yes moves on to the GCBlock_224
    /// check, and No goes to spawning.
    /// </summary>
    void Relay_In_11()
    {
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.In(logic_uScript_IsRecipeDiscovered_block_11, logic_uScript_IsRecipeDiscovered_canProceed_11);
        {
            bool test_0 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.Yes;
            bool test_1 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.No;
            // Yes and No are tested separately, so each branch runs whenever its own output is
            // true.
            if (test_0 == true)
            {
                Relay_In_16();
            }
            if (test_1 == true)
            {
                Relay_In_10();
            }
    
        }
    }

    /// <summary>
    /// Passes local_CanProceed into the GCBlock_224 check on each call. The flag is false until
    /// Relay_True_77 has run.
    /// </summary>
    void Relay_In_16()
    {
        logic_uScript_IsRecipeDiscovered_canProceed_16 = (bool)local_CanProceed_System_Boolean;
        // Example: on tick N both guards are dead and both unlocks report Out, so Relay_True_77
        // sets the flag true after this node has already been called. On tick N+1, with all three
        // earlier gates passing, this call receives true.
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.In(logic_uScript_IsRecipeDiscovered_block_16, logic_uScript_IsRecipeDiscovered_canProceed_16);
        {
            bool test_0 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.Yes;
            bool test_1 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.No;
            if (test_0 == true)
            {
                // Yes ends the encounter through the manager; No sends control back into the spawn
                // chain.
                Relay_EndEncouter_17();
            }
            if (test_1 == true)
            {
                Relay_In_10();
            }
    
        }
    }


    /// <summary>
    /// Each of the five ManageEncounters relays copies owner slot 18 in and forwards tier 1,
    /// encounter 0 and step 0; only the manager method called differs.
    /// </summary>
    void Relay_StartEncounter_17()
    {
        logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
            logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartEncounter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
    }

    void Relay_EndEncouter_17()
    {
        logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
            logic_uScript_ManageEncounters_uScript_ManageEncounters_17.EndEncouter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
    }

    void Relay_StopStep_17()
    {
        logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
            logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StopStep(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
    }

    void Relay_ProceedEncounter_17()
    {
        logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
            logic_uScript_ManageEncounters_uScript_ManageEncounters_17.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
    }

    void Relay_StartStep_17()
    {
        logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
            logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartStep(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
    }

    /// <summary>
    /// Sets local_Guardian2Dead to true through the SetBool node's out parameter. Relay_False_20
    /// does the same with false when guard 2 reports Alive.
    /// </summary>
    void Relay_True_20()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_20.True(out logic_uScriptAct_SetBool_Target_20);
        local_Guardian2Dead_System_Boolean = (bool)logic_uScriptAct_SetBool_Target_20;
    }


    void Relay_False_20()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_20.False(out logic_uScriptAct_SetBool_Target_20);
        local_Guardian2Dead_System_Boolean = (bool)logic_uScriptAct_SetBool_Target_20;
    }

    /// <summary>
    /// The second half of the both-dead test. It is reached only after local_Guardian1Dead compared
    /// true, and a false result ends the tick with nothing unlocked.
    /// </summary>
    void Relay_In_21()
    {
        logic_uScriptCon_CompareBool_Bool_21 = (bool)local_Guardian2Dead_System_Boolean;
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_21.In(logic_uScriptCon_CompareBool_Bool_21);
        {
            bool test_0 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_21.True;
            if (test_0 == true)
            {
                Relay_In_29();
            }
        }
    }

    /// <summary>
    /// Relay_True_22 and Relay_False_22 set local_Guardian1Dead from guard 1's Dead and Alive
    /// outputs.
    /// </summary>
    void Relay_True_22()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_22.True(out logic_uScriptAct_SetBool_Target_22);
        local_Guardian1Dead_System_Boolean = (bool)logic_uScriptAct_SetBool_Target_22;
    }


    void Relay_False_22()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_22.False(out logic_uScriptAct_SetBool_Target_22);
        local_Guardian1Dead_System_Boolean = (bool)logic_uScriptAct_SetBool_Target_22;
    }

    /// <summary>
    /// The first half of the both-dead test, run right after the guard spawns in Relay_In_1.
    /// </summary>
    void Relay_In_25()
    {
        logic_uScriptCon_CompareBool_Bool_25 = (bool)local_Guardian1Dead_System_Boolean;
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.In(logic_uScriptCon_CompareBool_Bool_25);
        {
            bool test_0 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.True;
            if (test_0 == true)
            {
                Relay_In_21();
            }
        }
    }

    /// <summary>
    /// Unlocks local_Dispenser2_Tank, the GCBlock_224 dispenser. It runs only after the first
    /// unlock reported Out, and its own Out sets local_CanProceed true.
    /// </summary>
    void Relay_In_26()
    {
        logic_uScript_UnlockDispenser_dispenser_26 = (Tank)local_Dispenser2_Tank;
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_26.In(logic_uScript_UnlockDispenser_dispenser_26);
        {
            bool test_0 = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_26.Out;
            if (test_0 == true)
            {
                Relay_True_77();
            }
        }
    }

    /// <summary>
    /// Unlocks local_Dispenser1_Tank, the GCBlock_424 dispenser, first. The second unlock runs only
    /// if this node reports Out.
    /// </summary>
    void Relay_In_29()
    {
        logic_uScript_UnlockDispenser_dispenser_29 = (Tank)local_Dispenser1_Tank;
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_29.In(logic_uScript_UnlockDispenser_dispenser_29);
        {
            bool test_0 = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_29.Out;
            if (test_0 == true)
            {
                Relay_In_26();
            }
        }
    }

    /// <summary>
    /// The first gate on every tick. Only the Yes output is tested, so if GCBlock_222 is not
    /// discovered the tick ends here.
    /// </summary>
    void Relay_In_33()
    {
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_33.In(logic_uScript_IsRecipeDiscovered_block_33, logic_uScript_IsRecipeDiscovered_canProceed_33);
        {
            bool test_0 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_33.Yes;
            if (test_0 == true)
            {
                Relay_In_34();
            }
        }
    }

    /// <summary>
    /// The second gate, GCBlockGirder_224. Again only Yes continues, on to the GCBlock_424 check.
    /// </summary>
    void Relay_In_34()
    {
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_34.In(logic_uScript_IsRecipeDiscovered_block_34, logic_uScript_IsRecipeDiscovered_canProceed_34);
        {
            bool test_0 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_34.Yes;
            if (test_0 == true)
            {
                Relay_In_11();
            }
        }
    }

    /// <summary>
    /// Resets local_CanProceed to false, so after a re-enable the guards must die and both unlocks
    /// must report Out again before the GCBlock_224 check receives true.
    /// </summary>
    void Relay_uScriptEnable_72()
    {
        Relay_False_73();
    }

    void Relay_uScriptDisable_72()
    {
    }

    void Relay_uScriptDestroy_72()
    {
    }

    /// <summary>
    /// SetBool nodes 73 and 77 both write local_CanProceed. Node 73's false is the enable reset,
    /// and node 77's true follows the unlocks.
    /// </summary>
    void Relay_True_73()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_73.True(out logic_uScriptAct_SetBool_Target_73);
        local_CanProceed_System_Boolean = (bool)logic_uScriptAct_SetBool_Target_73;
    }


    void Relay_False_73()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_73.False(out logic_uScriptAct_SetBool_Target_73);
        local_CanProceed_System_Boolean = (bool)logic_uScriptAct_SetBool_Target_73;
    }

    /// <summary>
    /// The only place local_CanProceed becomes true, reached at the end of the unlock chain in
    /// Relay_In_26.
    /// </summary>
    void Relay_True_77()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_77.True(out logic_uScriptAct_SetBool_Target_77);
        local_CanProceed_System_Boolean = (bool)logic_uScriptAct_SetBool_Target_77;
    }


    void Relay_False_77()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_77.False(out logic_uScriptAct_SetBool_Target_77);
        local_CanProceed_System_Boolean = (bool)logic_uScriptAct_SetBool_Target_77;
    }

}
