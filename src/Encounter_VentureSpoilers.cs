/*
 * Runs one encounter from the OnUpdate event of the latest uScript master object. Each update
 * first checks that GSOWingMini_311 is discovered, then checks VENWing_322, VENWingSmall_211 and
 * VENFrontWing_311 in turn. If all are discovered, the encounter manager is told to end the
 * encounter. If any is missing, three dispensers are requested in a chain, each only while the one
 * before is still not collected, and after the third the two guards are spawned or checked. Two
 * guard-dead flags persist across updates and gate a chain that unlocks the three dispensers in a
 * fixed order. Owner connections are filled in Start from the parent that SetParent stored, and
 * event hooks come from Start or OnEnable.
 */
using System;
using UnityEngine;
/// <summary>
/// Each graph node is a logic object created with the instance, plus fields for its inputs and
/// outputs. Relay_ methods copy current values into those fields, call the node, then branch on the
/// node's own output properties. Node objects and flag fields keep their state from one update to
/// the next.
/// </summary>
[FriendlyName("Untitled", "")]
[NodePath("Graphs")]
[System.Serializable]
public class Encounter_VentureSpoilers
: uScriptLogic
{
    /// <summary>
    /// Set only by SetParent. SyncUnityHooks copies it into the owner connections, and
    /// SyncUnityHooks runs only from Start.
    /// </summary>
    private GameObject parentGameObject;
    private uScript_GUI thisScriptsOnGuiListener;
    /// <summary>
    /// False until Start or OnEnable has run, and false again after OnDisable. While false,
    /// SyncEventListeners and SyncUnityHooks overwrite their cached objects even when they are
    /// already set.
    /// </summary>
    private bool m_RegisteredForEvents = false;
    /// <summary>
    /// The dispenser positions do not match the request order. Dispenser2Pos feeds the first
    /// dispenser requested (Relay_In_10), Dispenser1Pos the second (Relay_In_1) and Dispenser3Pos
    /// the third (Relay_In_21).
    /// </summary>
    public PlacementTransform Dispenser1Pos = default(PlacementTransform);
    public PlacementTransform Dispenser2Pos = default(PlacementTransform);
    public PlacementTransform Dispenser3Pos = default(PlacementTransform);
    /// <summary>
    /// Guard 1's position and preset go to the node used by Relay_In_2, and guard 2's go to the
    /// node used by Relay_In_8.
    /// </summary>
    public PlacementTransform Guardian1Pos = default(PlacementTransform);
    public TankPreset Guardian1Preset = default(TankPreset);
    public PlacementTransform Guardian2Pos = default(PlacementTransform);
    public TankPreset Guardian2Preset = default(TankPreset);
    /// <summary>
    /// Dispensers returned by the spawn nodes, kept for the unlock chain. local_Dispenser1_Tank
    /// holds the one placed at Dispenser2Pos, and local_Dispenser2_Tank holds the one at
    /// Dispenser1Pos. Unlocking goes Dispenser1, then Dispenser2, then Dispenser3.
    /// </summary>
    Tank local_Dispenser1_Tank = default(Tank);
    Tank local_Dispenser2_Tank = default(Tank);
    Tank local_Dispenser3_Tank = default(Tank);
    /// <summary>
    /// True after guard 1's node reports Dead and false after it reports Alive. It keeps its last
    /// value in any update where the chain stops before Relay_In_2. Relay_In_25 reads it first, and
    /// guard 2's flag is only looked at when it is true.
    /// </summary>
    System.Boolean local_Guardian1Dead_System_Boolean = (bool)false;
    /// <summary>
    /// Rewritten only when Relay_In_8 runs, and Relay_In_8 runs whether guard 1 is alive or dead,
    /// so the flag follows guard 2.
    /// </summary>
    System.Boolean local_Guardian2Dead_System_Boolean = (bool)false;
    /// <summary>
    /// Each owner connection feeds one node's owner input. 12 goes to the first dispenser, 13 to
    /// the second, 14 to guard 1, 15 to guard 2, 18 to the encounter manager and 22 to the third
    /// dispenser.
    /// </summary>
    UnityEngine.GameObject owner_Connection_12 = null;
    UnityEngine.GameObject owner_Connection_13 = null;
    UnityEngine.GameObject owner_Connection_14 = null;
    UnityEngine.GameObject owner_Connection_15 = null;
    UnityEngine.GameObject owner_Connection_18 = null;
    UnityEngine.GameObject owner_Connection_22 = null;
    /// <summary>
    /// Second dispenser node, VENWingSmall_211. Its NotCollected property decides whether the chain
    /// goes on to the third dispenser.
    /// </summary>
    uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1 = new uScript_SpawnDispenser();
    PlacementTransform logic_uScript_SpawnDispenser_position_1 = default(PlacementTransform);
    BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_1 = BlockTypes.VENWingSmall_211;
    UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_1 = default(UnityEngine.GameObject);
    bool logic_uScript_SpawnDispenser_NotCollected_1 = (bool)true;
    Tank logic_uScript_SpawnDispenser_Return_1 = default(Tank);
    /// <summary>
    /// Guard 1 spawn node, set up with Guard AI, minimum and maximum spawn distance 0 and object
    /// type Enemy. After each call, Relay_In_2 reads the node's Dead and Alive properties.
    /// </summary>
    uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2 = new uScript_SpawnEnemyAtPosition();
    TankPreset logic_uScript_SpawnEnemyAtPosition_preset_2 = default(TankPreset);
    PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_2 = default(PlacementTransform);
    ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_2 = ModuleAIBot.AITypes.Guard;
    float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2 = (float)0;
    float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2 = (float)0;
    UnityEngine.GameObject logic_uScript_SpawnEnemyAtPosition_owner_2 = default(UnityEngine.GameObject);
    ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_2 = ManVisible.ObjType.Enemy;
    bool logic_uScript_SpawnEnemyAtPosition_Out_2 = true;
    bool logic_uScript_SpawnEnemyAtPosition_Dead_2 = true;
    bool logic_uScript_SpawnEnemyAtPosition_Alive_2 = true;
    Tank logic_uScript_SpawnEnemyAtPosition_Return_2 = default(Tank);
    /// <summary>
    /// Guard 2 spawn node, with the same fixed settings as guard 1 but its own preset, position and
    /// owner.
    /// </summary>
    uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8 = new uScript_SpawnEnemyAtPosition();
    TankPreset logic_uScript_SpawnEnemyAtPosition_preset_8 = default(TankPreset);
    PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_8 = default(PlacementTransform);
    ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_8 = ModuleAIBot.AITypes.Guard;
    float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8 = (float)0;
    float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8 = (float)0;
    UnityEngine.GameObject logic_uScript_SpawnEnemyAtPosition_owner_8 = default(UnityEngine.GameObject);
    ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_8 = ManVisible.ObjType.Enemy;
    bool logic_uScript_SpawnEnemyAtPosition_Out_8 = true;
    bool logic_uScript_SpawnEnemyAtPosition_Dead_8 = true;
    bool logic_uScript_SpawnEnemyAtPosition_Alive_8 = true;
    Tank logic_uScript_SpawnEnemyAtPosition_Return_8 = default(Tank);
    /// <summary>
    /// First dispenser node, VENWing_322. Its NotCollected property decides whether the second
    /// dispenser is requested.
    /// </summary>
    uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10 = new uScript_SpawnDispenser();
    PlacementTransform logic_uScript_SpawnDispenser_position_10 = default(PlacementTransform);
    BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_10 = BlockTypes.VENWing_322;
    UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_10 = default(UnityEngine.GameObject);
    bool logic_uScript_SpawnDispenser_NotCollected_10 = (bool)true;
    Tank logic_uScript_SpawnDispenser_Return_10 = default(Tank);
    /// <summary>
    /// Recipe checks: node 11 tests VENWing_322, 16 tests VENWingSmall_211, 19 tests
    /// VENFrontWing_311 and 40 tests GSOWingMini_311. canProceed is passed unchanged as true.
    /// </summary>
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11 = new uScript_IsRecipeDiscovered();
    BlockTypes logic_uScript_IsRecipeDiscovered_block_11 = BlockTypes.VENWing_322;
    bool logic_uScript_IsRecipeDiscovered_canProceed_11 = (bool)true;
    bool logic_uScript_IsRecipeDiscovered_Yes_11 = true;
    bool logic_uScript_IsRecipeDiscovered_No_11 = true;
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16 = new uScript_IsRecipeDiscovered();
    BlockTypes logic_uScript_IsRecipeDiscovered_block_16 = BlockTypes.VENWingSmall_211;
    bool logic_uScript_IsRecipeDiscovered_canProceed_16 = (bool)true;
    bool logic_uScript_IsRecipeDiscovered_Yes_16 = true;
    bool logic_uScript_IsRecipeDiscovered_No_16 = true;
    /// <summary>
    /// Tier 1, encounter 0 and step 0 are never reassigned, so every encounter-manager call passes
    /// these same three values.
    /// </summary>
    uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_17 = new uScript_ManageEncounters();
    int logic_uScript_ManageEncounters_encounterTier_17 = (int)1;
    int logic_uScript_ManageEncounters_encounter_17 = (int)0;
    int logic_uScript_ManageEncounters_step_17 = (int)0;
    UnityEngine.GameObject logic_uScript_ManageEncounters_owner_17 = default(UnityEngine.GameObject);
    bool logic_uScript_ManageEncounters_Out_17 = true;
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19 = new uScript_IsRecipeDiscovered();
    BlockTypes logic_uScript_IsRecipeDiscovered_block_19 = BlockTypes.VENFrontWing_311;
    bool logic_uScript_IsRecipeDiscovered_canProceed_19 = (bool)true;
    bool logic_uScript_IsRecipeDiscovered_Yes_19 = true;
    bool logic_uScript_IsRecipeDiscovered_No_19 = true;
    /// <summary>
    /// Third dispenser node, VENFrontWing_311. Its NotCollected property decides whether the guards
    /// are handled.
    /// </summary>
    uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21 = new uScript_SpawnDispenser();
    PlacementTransform logic_uScript_SpawnDispenser_position_21 = default(PlacementTransform);
    BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_21 = BlockTypes.VENFrontWing_311;
    UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_21 = default(UnityEngine.GameObject);
    bool logic_uScript_SpawnDispenser_NotCollected_21 = (bool)true;
    Tank logic_uScript_SpawnDispenser_Return_21 = default(Tank);
    /// <summary>
    /// Node 24 tests guard 2's flag and node 25 tests guard 1's flag. Only their True outputs are
    /// wired.
    /// </summary>
    uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_24 = new uScriptCon_CompareBool();
    System.Boolean logic_uScriptCon_CompareBool_Bool_24 = (bool)false;
    bool logic_uScriptCon_CompareBool_True_24 = true;
    bool logic_uScriptCon_CompareBool_False_24 = true;
    uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25 = new uScriptCon_CompareBool();
    System.Boolean logic_uScriptCon_CompareBool_Bool_25 = (bool)false;
    bool logic_uScriptCon_CompareBool_True_25 = true;
    bool logic_uScriptCon_CompareBool_False_25 = true;
    /// <summary>
    /// SetBool node 30 writes guard 1's flag and node 32 writes guard 2's flag. Each writes through
    /// its out parameter into the target field, which is then copied to the flag.
    /// </summary>
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_30 = new uScriptAct_SetBool( );
    System.Boolean logic_uScriptAct_SetBool_Target_30 = (bool)false;
    bool logic_uScriptAct_SetBool_Out_30 = true;
    bool logic_uScriptAct_SetBool_SetTrue_30 = true;
    bool logic_uScriptAct_SetBool_SetFalse_30 = true;
    /// <summary>
    /// Unlock nodes: 31 takes local_Dispenser1_Tank, 35 takes local_Dispenser2_Tank and 33 takes
    /// local_Dispenser3_Tank. Each one's Out property allows the next.
    /// </summary>
    uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31 = new uScript_UnlockDispenser();
    Tank logic_uScript_UnlockDispenser_dispenser_31 = default(Tank);
    bool logic_uScript_UnlockDispenser_Out_31 = true;
    bool logic_uScript_UnlockDispenser_Unlocked_31 = true;
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_32 = new uScriptAct_SetBool( );
    System.Boolean logic_uScriptAct_SetBool_Target_32 = (bool)false;
    bool logic_uScriptAct_SetBool_Out_32 = true;
    bool logic_uScriptAct_SetBool_SetTrue_32 = true;
    bool logic_uScriptAct_SetBool_SetFalse_32 = true;
    uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_33 = new uScript_UnlockDispenser();
    Tank logic_uScript_UnlockDispenser_dispenser_33 = default(Tank);
    bool logic_uScript_UnlockDispenser_Out_33 = true;
    bool logic_uScript_UnlockDispenser_Unlocked_33 = true;
    uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_35 = new uScript_UnlockDispenser();
    Tank logic_uScript_UnlockDispenser_dispenser_35 = default(Tank);
    bool logic_uScript_UnlockDispenser_Out_35 = true;
    bool logic_uScript_UnlockDispenser_Unlocked_35 = true;
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40 = new uScript_IsRecipeDiscovered();
    BlockTypes logic_uScript_IsRecipeDiscovered_block_40 = BlockTypes.GSOWingMini_311;
    bool logic_uScript_IsRecipeDiscovered_canProceed_40 = (bool)true;
    bool logic_uScript_IsRecipeDiscovered_Yes_40 = true;
    bool logic_uScript_IsRecipeDiscovered_No_40 = true;
    /// <summary>
    /// The master object whose uScript_Update events drive the graph. It stays null until
    /// uScript_MasterComponent.LatestMaster returns an object.
    /// </summary>
    UnityEngine.GameObject event_UnityEngine_GameObject_Instance_0 = null;
    public Encounter_VentureSpoilers()
    {
    }
    /// <summary>
    /// Called only from Start. It hooks the update events, then points each owner connection at
    /// parentGameObject. While the graph is unregistered every connection is overwritten;
    /// afterwards only null ones are. A parent set by SetParent after Start is therefore not picked
    /// up here.
    /// </summary>
    private void SyncUnityHooks()
    {
        SyncEventListeners();
        if(null == owner_Connection_12 || !m_RegisteredForEvents)
        {
            owner_Connection_12 = this.parentGameObject;
        }
        if(null == owner_Connection_13 || !m_RegisteredForEvents)
        {
            owner_Connection_13 = this.parentGameObject;
        }
        if(null == owner_Connection_14 || !m_RegisteredForEvents)
        {
            owner_Connection_14 = this.parentGameObject;
        }
        if(null == owner_Connection_15 || !m_RegisteredForEvents)
        {
            owner_Connection_15 = this.parentGameObject;
        }
        if(null == owner_Connection_18 || !m_RegisteredForEvents)
        {
            owner_Connection_18 = this.parentGameObject;
        }
        if(null == owner_Connection_22 || !m_RegisteredForEvents)
        {
            owner_Connection_22 = this.parentGameObject;
        }
    }
    /// <summary>
    /// Called from OnEnable. Unlike SyncUnityHooks, it leaves the owner connections as they are.
    /// </summary>
    private void RegisterForUnityHooks()
    {
        SyncEventListeners();
    }
    
    /// <summary>
    /// Looks up the master only when none is cached or the graph is unregistered. If LatestMaster
    /// is null nothing is hooked, and Update keeps calling this until a master appears.
    /// </summary>
    private void SyncEventListeners()
    {
        if(null == event_UnityEngine_GameObject_Instance_0 || !m_RegisteredForEvents)
        {
            event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster;
            if(null != event_UnityEngine_GameObject_Instance_0 )
            {
                // Reuses the master's uScript_Update component, or adds one if the master has
                // none, so the three handlers can be attached.
                uScript_Update component = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
                if(null == component)
                {
                    component = event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Update>();
                }
                if(null != component)
                {
                    component.OnUpdate += new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
                    component.OnLateUpdate += new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
                    component.OnFixedUpdate += new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
                }
            }
        }
    }
    /// <summary>
    /// Removing a newly built delegate works because C# delegate equality compares target and
    /// method. These lines therefore remove the handlers that SyncEventListeners added.
    /// </summary>
    void UnregisterEventListeners()
    {
        if(null != event_UnityEngine_GameObject_Instance_0 )
        {
            uScript_Update component = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
            if(null != component)
            {
                component.OnUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
                component.OnLateUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
                component.OnFixedUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
            }
        }
    }
    /// <summary>
    /// Stores the parent for the owner connections and hands it to every node. Only a parent stored
    /// before Start reaches the owner connections.
    /// </summary>
    public override void SetParent(GameObject g)
    {
        parentGameObject = g;
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.SetParent(g);
        logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.SetParent(g);
        logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.SetParent(g);
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.SetParent(g);
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.SetParent(g);
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.SetParent(g);
        logic_uScript_ManageEncounters_uScript_ManageEncounters_17.SetParent(g);
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.SetParent(g);
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.SetParent(g);
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_24.SetParent(g);
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.SetParent(g);
        logic_uScriptAct_SetBool_uScriptAct_SetBool_30.SetParent(g);
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.SetParent(g);
        logic_uScriptAct_SetBool_uScriptAct_SetBool_32.SetParent(g);
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_33.SetParent(g);
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_35.SetParent(g);
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.SetParent(g);
    }
    public  void Awake()
    {
    }
    /// <summary>
    /// The owner connections are filled only here, from whatever SetParent has stored by this
    /// point.
    /// </summary>
    public  void Start()
    {
        SyncUnityHooks();
        this.m_RegisteredForEvents = true;
    }
    /// <summary>
    /// Hooks the update events again after OnDisable. Because OnDisable cleared the flag, the
    /// master is looked up afresh from LatestMaster.
    /// </summary>
    public  void OnEnable()
    {
        RegisterForUnityHooks();
        this.m_RegisteredForEvents = true;
    }
    /// <summary>
    /// Calls OnDisable on the spawn, recipe, encounter and unlock nodes, then detaches the
    /// handlers. The cleared flag makes the next OnEnable hook onto the current LatestMaster.
    /// </summary>
    public  void OnDisable()
    {
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.OnDisable();
        logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.OnDisable();
        logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.OnDisable();
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.OnDisable();
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.OnDisable();
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.OnDisable();
        logic_uScript_ManageEncounters_uScript_ManageEncounters_17.OnDisable();
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.OnDisable();
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.OnDisable();
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.OnDisable();
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_33.OnDisable();
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_35.OnDisable();
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.OnDisable();
        UnregisterEventListeners();
        this.m_RegisteredForEvents = false;
    }
    /// <summary>
    /// Retries the hook each frame. Once a master is cached and the flag is set, the call changes
    /// nothing.
    /// </summary>
    public  void Update()
    {
        SyncEventListeners();
    }
    public  void OnDestroy()
    {
    }
    /// <summary>
    /// The three event handlers only forward to their Relay_ methods. The late and fixed update
    /// relays have nothing attached.
    /// </summary>
    void Instance_OnUpdate_0(object o, System.EventArgs e)
    {
        Relay_OnUpdate_0();
    }
    void Instance_OnLateUpdate_0(object o, System.EventArgs e)
    {
        Relay_OnLateUpdate_0();
    }
    void Instance_OnFixedUpdate_0(object o, System.EventArgs e)
    {
        Relay_OnFixedUpdate_0();
    }
    /// <summary>
    /// The whole graph runs from here, once per OnUpdate event from the master, and each run starts
    /// again at the GSOWingMini_311 check.
    /// </summary>
    void Relay_OnUpdate_0()
    {
        {
            Relay_In_40();
        }
    }
    void Relay_OnLateUpdate_0()
    {
    }
    void Relay_OnFixedUpdate_0()
    {
    }
    /// <summary>
    /// Reached only from Relay_In_10, once the first dispenser reports NotCollected. It places
    /// VENWingSmall_211 at Dispenser1Pos and stores the result for Relay_In_35 to unlock.
    /// </summary>
    void Relay_In_1()
    {
        {
            logic_uScript_SpawnDispenser_position_1 = this.Dispenser1Pos;
            logic_uScript_SpawnDispenser_owner_1 = owner_Connection_13;
            logic_uScript_SpawnDispenser_Return_1 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.In(logic_uScript_SpawnDispenser_position_1, logic_uScript_SpawnDispenser_blockToSpawn_1, logic_uScript_SpawnDispenser_owner_1);
            local_Dispenser2_Tank = logic_uScript_SpawnDispenser_Return_1;
            {
                bool test_0 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.NotCollected;
                if(test_0 == true)
                {
                    {
                        Relay_In_21();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Reached only from Relay_In_21. When guard 1 is Dead, its flag is set before guard 2 is
    /// checked. Relay_In_21 then calls Relay_In_25, which reads the flags from this same pass.
    /// </summary>
    void Relay_In_2()
    {
        {
            logic_uScript_SpawnEnemyAtPosition_preset_2 = this.Guardian1Preset;
            logic_uScript_SpawnEnemyAtPosition_position_2 = this.Guardian1Pos;
            logic_uScript_SpawnEnemyAtPosition_owner_2 = owner_Connection_14;
            logic_uScript_SpawnEnemyAtPosition_Return_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.In(logic_uScript_SpawnEnemyAtPosition_preset_2, logic_uScript_SpawnEnemyAtPosition_position_2, logic_uScript_SpawnEnemyAtPosition_aiType_2, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_owner_2, logic_uScript_SpawnEnemyAtPosition_objType_2);
            {
                bool test_0 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Dead;
                bool test_1 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Alive;
                // Example: guard 1 reports Dead and guard 2 reports Alive. Flag 1 becomes true and
                // flag 2 false, so Relay_In_25 passes to Relay_In_24, which stops and unlocks
                // nothing.
                if(test_0 == true)
                {
                    {
                        Relay_True_30();
                        Relay_In_8();
                    }
                }
                if(test_1 == true)
                {
                    {
                        // Guard 2 is asked for while guard 1 is alive, as after it dies. Guard 1's
                        // flag is then cleared, so a guard that is alive again re-locks the gate.
                        Relay_In_8();
                        Relay_False_30();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Reached only from Relay_In_2. A Dead report sets guard 2's flag and an Alive report clears
    /// it.
    /// </summary>
    void Relay_In_8()
    {
        {
            logic_uScript_SpawnEnemyAtPosition_preset_8 = this.Guardian2Preset;
            logic_uScript_SpawnEnemyAtPosition_position_8 = this.Guardian2Pos;
            logic_uScript_SpawnEnemyAtPosition_owner_8 = owner_Connection_15;
            logic_uScript_SpawnEnemyAtPosition_Return_8 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.In(logic_uScript_SpawnEnemyAtPosition_preset_8, logic_uScript_SpawnEnemyAtPosition_position_8, logic_uScript_SpawnEnemyAtPosition_aiType_8, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_owner_8, logic_uScript_SpawnEnemyAtPosition_objType_8);
            {
                bool test_0 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Dead;
                bool test_1 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Alive;
                if(test_0 == true)
                {
                    {
                        Relay_True_32();
                    }
                }
                if(test_1 == true)
                {
                    {
                        Relay_False_32();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Entry to the dispenser chain, reached from whichever recipe check reports No. It places
    /// VENWing_322 at Dispenser2Pos and stores it as local_Dispenser1_Tank. Once that dispenser is
    /// no longer NotCollected the chain stops here, so the later dispensers, guards and unlocks are
    /// not touched in that update. Whether each repeated call spawns again is up to the spawn node.
    /// </summary>
    void Relay_In_10()
    {
        {
            logic_uScript_SpawnDispenser_position_10 = this.Dispenser2Pos;
            logic_uScript_SpawnDispenser_owner_10 = owner_Connection_12;
            logic_uScript_SpawnDispenser_Return_10 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.In(logic_uScript_SpawnDispenser_position_10, logic_uScript_SpawnDispenser_blockToSpawn_10, logic_uScript_SpawnDispenser_owner_10);
            local_Dispenser1_Tank = logic_uScript_SpawnDispenser_Return_10;
            {
                bool test_0 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.NotCollected;
                if(test_0 == true)
                {
                    {
                        Relay_In_1();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Reached only after GSOWingMini_311 is found. Yes moves on to VENWingSmall_211, and No starts
    /// the dispenser chain.
    /// </summary>
    void Relay_In_11()
    {
        {
            logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.In(logic_uScript_IsRecipeDiscovered_block_11, logic_uScript_IsRecipeDiscovered_canProceed_11);
            {
                bool test_0 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.Yes;
                bool test_1 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.No;
                if(test_0 == true)
                {
                    {
                        Relay_In_16();
                    }
                }
                if(test_1 == true)
                {
                    {
                        Relay_In_10();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Yes moves on to VENFrontWing_311, and No starts the dispenser chain.
    /// </summary>
    void Relay_In_16()
    {
        {
            logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.In(logic_uScript_IsRecipeDiscovered_block_16, logic_uScript_IsRecipeDiscovered_canProceed_16);
            {
                bool test_0 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.Yes;
                bool test_1 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.No;
                if(test_0 == true)
                {
                    {
                        Relay_In_19();
                    }
                }
                if(test_1 == true)
                {
                    {
                        Relay_In_10();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Each encounter-manager relay refreshes the owner from owner_Connection_18 just before its
    /// call, so it picks up a connection reassigned in Start.
    /// </summary>
    void Relay_StartEncounter_17()
    {
        {
            logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
            logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartEncounter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
        }
    }
    /// <summary>
    /// Reached from Relay_In_19 in every update where all four checked recipes are discovered. What
    /// repeated calls do is up to the manager node.
    /// </summary>
    void Relay_EndEncouter_17()
    {
        {
            logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
            logic_uScript_ManageEncounters_uScript_ManageEncounters_17.EndEncouter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
        }
    }
    void Relay_StopStep_17()
    {
        {
            logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
            logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StopStep(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
        }
    }
    void Relay_ProceedEncounter_17()
    {
        {
            logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
            logic_uScript_ManageEncounters_uScript_ManageEncounters_17.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
        }
    }
    void Relay_StartStep_17()
    {
        {
            logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
            logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartStep(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
        }
    }
    /// <summary>
    /// Last recipe check, VENFrontWing_311. Example: GSOWingMini_311, VENWing_322 and
    /// VENWingSmall_211 are known but this one is not, so No goes to Relay_In_10. If this one is
    /// known too, the encounter ends instead and no dispenser is requested.
    /// </summary>
    void Relay_In_19()
    {
        {
            logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.In(logic_uScript_IsRecipeDiscovered_block_19, logic_uScript_IsRecipeDiscovered_canProceed_19);
            {
                bool test_0 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.Yes;
                bool test_1 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.No;
                if(test_0 == true)
                {
                    {
                        Relay_EndEncouter_17();
                    }
                }
                if(test_1 == true)
                {
                    {
                        Relay_In_10();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Third dispenser, VENFrontWing_311 at Dispenser3Pos. The guards are handled only while it is
    /// still not collected. The guard spawn runs before the flag test, so Relay_In_25 sees flags
    /// from this update.
    /// </summary>
    void Relay_In_21()
    {
        {
            logic_uScript_SpawnDispenser_position_21 = this.Dispenser3Pos;
            logic_uScript_SpawnDispenser_owner_21 = owner_Connection_22;
            logic_uScript_SpawnDispenser_Return_21 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.In(logic_uScript_SpawnDispenser_position_21, logic_uScript_SpawnDispenser_blockToSpawn_21, logic_uScript_SpawnDispenser_owner_21);
            local_Dispenser3_Tank = logic_uScript_SpawnDispenser_Return_21;
            {
                bool test_0 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.NotCollected;
                if(test_0 == true)
                {
                    {
                        Relay_In_2();
                        Relay_In_25();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Second gate, reading guard 2's flag. It is reached only when guard 1's flag is true, so
    /// unlocking needs both flags true.
    /// </summary>
    void Relay_In_24()
    {
        {
            logic_uScriptCon_CompareBool_Bool_24 = local_Guardian2Dead_System_Boolean;
            logic_uScriptCon_CompareBool_uScriptCon_CompareBool_24.In(logic_uScriptCon_CompareBool_Bool_24);
            {
                bool test_0 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_24.True;
                if(test_0 == true)
                {
                    {
                        Relay_In_31();
                    }
                }
            }
        }
    }
    /// <summary>
    /// First gate of the unlock chain. Example: flags true and true unlock all three dispensers in
    /// order. True and false stop at Relay_In_24. A false flag 1 stops here.
    /// </summary>
    void Relay_In_25()
    {
        {
            logic_uScriptCon_CompareBool_Bool_25 = local_Guardian1Dead_System_Boolean;
            logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.In(logic_uScriptCon_CompareBool_Bool_25);
            {
                bool test_0 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.True;
                if(test_0 == true)
                {
                    {
                        Relay_In_24();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Sets guard 1's flag through node 30. The copy into local_Guardian1Dead_System_Boolean is
    /// what Relay_In_25 reads.
    /// </summary>
    void Relay_True_30()
    {
        {
            logic_uScriptAct_SetBool_uScriptAct_SetBool_30.True( out logic_uScriptAct_SetBool_Target_30 );
            local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_30;
        }
    }
    /// <summary>
    /// Clears guard 1's flag the same way, called after guard 2's check in Relay_In_2.
    /// </summary>
    void Relay_False_30()
    {
        {
            logic_uScriptAct_SetBool_uScriptAct_SetBool_30.False( out logic_uScriptAct_SetBool_Target_30 );
            local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_30;
        }
    }
    /// <summary>
    /// Unlocks local_Dispenser1_Tank, the dispenser at Dispenser2Pos. Relay_In_35 runs only if this
    /// node then reports Out.
    /// </summary>
    void Relay_In_31()
    {
        {
            logic_uScript_UnlockDispenser_dispenser_31 = local_Dispenser1_Tank;
            logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.In(logic_uScript_UnlockDispenser_dispenser_31);
            {
                bool test_0 = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.Out;
                if(test_0 == true)
                {
                    {
                        Relay_In_35();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Sets guard 2's flag, which Relay_In_24 reads on a later pass through the gates.
    /// </summary>
    void Relay_True_32()
    {
        {
            logic_uScriptAct_SetBool_uScriptAct_SetBool_32.True( out logic_uScriptAct_SetBool_Target_32 );
            local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_32;
        }
    }
    /// <summary>
    /// Clears guard 2's flag, so Relay_In_24 stops the unlock chain.
    /// </summary>
    void Relay_False_32()
    {
        {
            logic_uScriptAct_SetBool_uScriptAct_SetBool_32.False( out logic_uScriptAct_SetBool_Target_32 );
            local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_32;
        }
    }
    /// <summary>
    /// Last unlock, local_Dispenser3_Tank. Nothing is chained after it.
    /// </summary>
    void Relay_In_33()
    {
        {
            logic_uScript_UnlockDispenser_dispenser_33 = local_Dispenser3_Tank;
            logic_uScript_UnlockDispenser_uScript_UnlockDispenser_33.In(logic_uScript_UnlockDispenser_dispenser_33);
        }
    }
    /// <summary>
    /// Unlocks local_Dispenser2_Tank, the dispenser at Dispenser1Pos. Relay_In_33 runs only when
    /// this node reports Out.
    /// </summary>
    void Relay_In_35()
    {
        {
            logic_uScript_UnlockDispenser_dispenser_35 = local_Dispenser2_Tank;
            logic_uScript_UnlockDispenser_uScript_UnlockDispenser_35.In(logic_uScript_UnlockDispenser_dispenser_35);
            {
                bool test_0 = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_35.Out;
                if(test_0 == true)
                {
                    {
                        Relay_In_33();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Gate for the whole graph: nothing else runs unless GSOWingMini_311 is discovered. No output
    /// is not wired, so a No leaves that update with no effect.
    /// </summary>
    void Relay_In_40()
    {
        {
            logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.In(logic_uScript_IsRecipeDiscovered_block_40, logic_uScript_IsRecipeDiscovered_canProceed_40);
            {
                bool test_0 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.Yes;
                if(test_0 == true)
                {
                    {
                        Relay_In_11();
                    }
                }
            }
        }
    }
}
