/*
 * Runs a node graph for an encounter built around a dispenser of the EXPScrapMagnet_222 block, two
 * guard enemies and two stacks of GSOBlock_111 blocks. The Unity lifecycle methods attach the
 * class to the per-frame relay on uScript_MasterComponent.LatestMaster and to the graph enable,
 * disable and destroy events. Each frame, the OnUpdate relay runs the DLC-pack check, and either
 * answer leads to the encounter manager's end call. The encounter chain that starts at Relay_In_31
 * works in stages: it checks two recipes, spawns the dispenser, spawns or checks the guardians to
 * set two dead flags, and unlocks the dispenser when both flags are true. The unlock sets
 * local_CanProceed_System_Boolean, which is reset to false on graph enable and is fed into the
 * EXPScrapMagnet_222 recipe check. Most Relay_ methods copy current field and inspector values
 * into a node's input fields, call the node, copy its outputs back and branch on them.
 */
using System;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

[FriendlyName("Untitled", "")]
[NodePath("Graphs")]
[System.Serializable]

public class Encounter_EXPScrapMagnet : uScriptLogic
{
    /// <summary>
    /// Object given to SetParent. SyncUnityHooks copies it into the owner_Connection fields, so if
    /// SetParent has not run by Start, those owners are left null.
    /// </summary>
    private GameObject parentGameObject;
    private uScript_GUI thisScriptsOnGuiListener;
    /// <summary>
    /// False until OnEnable or Start marks registration, and false again after OnDisable. While
    /// false, SyncEventListeners re-fetches the master object and subscribes, and SyncUnityHooks
    /// rewrites every owner connection.
    /// </summary>
    private bool m_RegisteredForEvents = false;
    
    
    /// <summary>
    /// Placement where Relay_In_0 spawns the dispenser tank.
    /// </summary>
    public PlacementTransform Dispenser1Pos;
    
    /// <summary>
    /// Used twice: as guardian 1's spawn placement in Relay_In_1, and as the drop point of the
    /// first 50-block stack in Relay_In_27.
    /// </summary>
    public PlacementTransform Guardian1Pos;
    
    /// <summary>
    /// Tank preset that Relay_In_1 spawns as guardian 1.
    /// </summary>
    public TankPreset Guardian1Preset;
    
    /// <summary>
    /// Used twice: as guardian 2's spawn placement in Relay_In_7, and as the drop point of the
    /// second stack in Relay_In_29.
    /// </summary>
    public PlacementTransform Guardian2Pos;
    
    /// <summary>
    /// Tank preset that Relay_In_7 spawns as guardian 2.
    /// </summary>
    public TankPreset Guardian2Preset;
    
    /// <summary>
    /// Set to false by the graph enable event and to true after the dispenser unlock reports Out.
    /// Relay_In_8 reads it on each call as the canProceed input of the EXPScrapMagnet_222 recipe
    /// check.
    /// </summary>
    bool local_CanProceed_System_Boolean = false;
    
    /// <summary>
    /// Tank returned by the dispenser spawn in Relay_In_0. Relay_In_18 unlocks this tank, and it is
    /// written before the branch that can reach Relay_In_18 in the same pass.
    /// </summary>
    Tank local_Dispenser1_Tank = default(Tank);
    
    /// <summary>
    /// True when guardian 1's node last reported Dead and false when it reported Alive. It is
    /// written by Relay_True_23 or Relay_False_23.
    /// </summary>
    bool local_Guardian1Dead_System_Boolean = false;
    
    /// <summary>
    /// Same as the guardian 1 flag, but for guardian 2; it is written inside Relay_In_7.
    /// </summary>
    bool local_Guardian2Dead_System_Boolean = false;
    
    /// <summary>
    /// Owner objects passed to the nodes: 9 for guardian 2, 10 for guardian 1, 11 for the dispenser
    /// and 13 for the encounter manager. SyncUnityHooks fills them from parentGameObject.
    /// </summary>
    GameObject owner_Connection_9 = null;
    GameObject owner_Connection_10 = null;
    GameObject owner_Connection_11 = null;
    GameObject owner_Connection_13 = null;
    
    //pointers to each input field
    private PlacementTransform logic_uScript_SpawnDispenser_position_0 = default(PlacementTransform);
    private GameObject logic_uScript_SpawnDispenser_owner_0 = default(GameObject);
    //runtimeNodes
    uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_0 = new uScript_SpawnDispenser();
    /// <summary>
    /// Block the dispenser is spawned with. It is the same type that Relay_In_8 asks about, so the
    /// dispenser setup is tied to that recipe not being reported discovered.
    /// </summary>
    BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_0 = BlockTypes.EXPScrapMagnet_222;
    /// <summary>
    /// Output flags like this one start true, but each relay overwrites them from the node right
    /// after the call, before testing them.
    /// </summary>
    bool logic_uScript_SpawnDispenser_NotCollected_0 = true;
    Tank logic_uScript_SpawnDispenser_Return_0 = default(Tank);
    
    
    //pointers to each input field
    private TankPreset logic_uScript_SpawnEnemyAtPosition_preset_1 = default(TankPreset);
    private PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_1 = default(PlacementTransform);
    private float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_1 = 0F;
    private float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_1 = 0F;
    private GameObject logic_uScript_SpawnEnemyAtPosition_owner_1 = default(GameObject);
    //runtimeNodes
    uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_1 = new uScript_SpawnEnemyAtPosition();
    /// <summary>
    /// Guardian 1 is spawned with the Guard AI type and as an Enemy object type. Both spawn
    /// distances above stay 0 and are passed to the node unchanged.
    /// </summary>
    ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_1 = ModuleAIBot.AITypes.Guard;
    ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_1 = ManVisible.ObjType.Enemy;
    bool logic_uScript_SpawnEnemyAtPosition_Out_1 = true;
    bool logic_uScript_SpawnEnemyAtPosition_Dead_1 = true;
    bool logic_uScript_SpawnEnemyAtPosition_Alive_1 = true;
    Tank logic_uScript_SpawnEnemyAtPosition_Return_1 = default(Tank);
    
    
    //pointers to each input field
    private TankPreset logic_uScript_SpawnEnemyAtPosition_preset_7 = default(TankPreset);
    private PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_7 = default(PlacementTransform);
    private float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_7 = 0F;
    private float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_7 = 0F;
    private GameObject logic_uScript_SpawnEnemyAtPosition_owner_7 = default(GameObject);
    //runtimeNodes
    uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_7 = new uScript_SpawnEnemyAtPosition();
    /// <summary>
    /// Guardian 2 uses the same Guard AI type and Enemy object type as guardian 1.
    /// </summary>
    ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_7 = ModuleAIBot.AITypes.Guard;
    ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_7 = ManVisible.ObjType.Enemy;
    bool logic_uScript_SpawnEnemyAtPosition_Out_7 = true;
    bool logic_uScript_SpawnEnemyAtPosition_Dead_7 = true;
    bool logic_uScript_SpawnEnemyAtPosition_Alive_7 = true;
    Tank logic_uScript_SpawnEnemyAtPosition_Return_7 = default(Tank);
    
    
    //pointers to each input field
    private bool logic_uScript_IsRecipeDiscovered_canProceed_8 = false;
    //runtimeNodes
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_8 = new uScript_IsRecipeDiscovered();
    /// <summary>
    /// Recipe asked about in Relay_In_8. A Yes ends the encounter, and a No leads to the dispenser
    /// setup.
    /// </summary>
    BlockTypes logic_uScript_IsRecipeDiscovered_block_8 = BlockTypes.EXPScrapMagnet_222;
    bool logic_uScript_IsRecipeDiscovered_Yes_8 = true;
    bool logic_uScript_IsRecipeDiscovered_No_8 = true;
    
    
    //pointers to each input field
    private int logic_uScript_ManageEncounters_encounter_12 = (int)0;
    private int logic_uScript_ManageEncounters_step_12 = (int)0;
    private GameObject logic_uScript_ManageEncounters_owner_12 = default(GameObject);
    //runtimeNodes
    uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_12 = new uScript_ManageEncounters();
    int logic_uScript_ManageEncounters_encounterTier_12 = (int)1;
    bool logic_uScript_ManageEncounters_Out_12 = true;
    
    
    //runtimeNodes
    uScript_HasDLCPack logic_uScript_HasDLCPack_uScript_HasDLCPack_15 = new uScript_HasDLCPack();
    bool logic_uScript_HasDLCPack_Yes_15 = true;
    bool logic_uScript_HasDLCPack_No_15 = true;
    
    
    //pointers to each input field
    private bool logic_uScriptCon_CompareBool_Bool_16 = false;
    //runtimeNodes
    uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_16 = new uScriptCon_CompareBool();
    bool logic_uScriptCon_CompareBool_True_16 = true;
    bool logic_uScriptCon_CompareBool_False_16 = true;
    
    
    //pointers to each input field
    private bool logic_uScriptCon_CompareBool_Bool_17 = false;
    //runtimeNodes
    uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_17 = new uScriptCon_CompareBool();
    bool logic_uScriptCon_CompareBool_True_17 = true;
    bool logic_uScriptCon_CompareBool_False_17 = true;
    
    
    //pointers to each input field
    private Tank logic_uScript_UnlockDispenser_dispenser_18 = default(Tank);
    //runtimeNodes
    uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_18 = new uScript_UnlockDispenser();
    bool logic_uScript_UnlockDispenser_Out_18 = true;
    bool logic_uScript_UnlockDispenser_Unlocked_18 = true;
    
    
    //runtimeNodes
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_23 = new uScriptAct_SetBool();
    bool logic_uScriptAct_SetBool_Out_23 = true;
    bool logic_uScriptAct_SetBool_SetTrue_23 = true;
    bool logic_uScriptAct_SetBool_SetFalse_23 = true;
    /// <summary>
    /// Each SetBool node writes its result through an out parameter into its Target field. The
    /// relay then copies that field into the shared local flag.
    /// </summary>
    bool logic_uScriptAct_SetBool_Target_23 = false;
    
    
    //runtimeNodes
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_25 = new uScriptAct_SetBool();
    bool logic_uScriptAct_SetBool_Out_25 = true;
    bool logic_uScriptAct_SetBool_SetTrue_25 = true;
    bool logic_uScriptAct_SetBool_SetFalse_25 = true;
    bool logic_uScriptAct_SetBool_Target_25 = false;
    
    
    //pointers to each input field
    private PlacementTransform logic_uScript_SpawnBlock_position_27 = default(PlacementTransform);
    //runtimeNodes
    uScript_SpawnBlock logic_uScript_SpawnBlock_uScript_SpawnBlock_27 = new uScript_SpawnBlock();
    BlockTypes logic_uScript_SpawnBlock_blockToSpawn_27 = BlockTypes.GSOBlock_111;
    /// <summary>
    /// Both stacks use the same values: starting height 20, offset height 1.1 and count 50. These
    /// are passed straight into the spawn-block node.
    /// </summary>
    float logic_uScript_SpawnBlock_startingHeight_27 = (float)20;
    float logic_uScript_SpawnBlock_offsetHeight_27 = (float)1.1;
    int logic_uScript_SpawnBlock_count_27 = (int)50;
    bool logic_uScript_SpawnBlock_Out_27 = true;
    
    
    //pointers to each input field
    private PlacementTransform logic_uScript_SpawnBlock_position_29 = default(PlacementTransform);
    //runtimeNodes
    uScript_SpawnBlock logic_uScript_SpawnBlock_uScript_SpawnBlock_29 = new uScript_SpawnBlock();
    BlockTypes logic_uScript_SpawnBlock_blockToSpawn_29 = BlockTypes.GSOBlock_111;
    float logic_uScript_SpawnBlock_startingHeight_29 = (float)20;
    float logic_uScript_SpawnBlock_offsetHeight_29 = (float)1.1;
    int logic_uScript_SpawnBlock_count_29 = (int)50;
    bool logic_uScript_SpawnBlock_Out_29 = true;
    
    
    //pointers to each input field
    private bool logic_uScript_IsRecipeDiscovered_canProceed_31 = true;
    //runtimeNodes
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_31 = new uScript_IsRecipeDiscovered();
    /// <summary>
    /// Relay_In_31 checks this mini variant first, and only a Yes goes on to the EXPScrapMagnet_222
    /// check.
    /// </summary>
    BlockTypes logic_uScript_IsRecipeDiscovered_block_31 = BlockTypes.EXPScrapMagnetMini_111;
    bool logic_uScript_IsRecipeDiscovered_Yes_31 = true;
    bool logic_uScript_IsRecipeDiscovered_No_31 = true;
    
    
    //runtimeNodes
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_67 = new uScriptAct_SetBool();
    bool logic_uScriptAct_SetBool_Out_67 = true;
    bool logic_uScriptAct_SetBool_SetTrue_67 = true;
    bool logic_uScriptAct_SetBool_SetFalse_67 = true;
    bool logic_uScriptAct_SetBool_Target_67 = false;
    
    
    /// <summary>
    /// Node whose enable, disable and destroy events Awake subscribes to. OnEnable, OnDisable and
    /// OnDestroy forward to this node.
    /// </summary>
    uScript_GraphEvents logic_uScript_GraphEvents_uScript_GraphEvents_68 = new uScript_GraphEvents();
    /// <summary>
    /// Master object whose uScript_Update component drives the per-frame handlers. It stays null
    /// until SyncEventListeners finds uScript_MasterComponent.LatestMaster.
    /// </summary>
    GameObject event_UnityEngine_GameObject_Instance_14 = null;
    
    
    //runtimeNodes
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_71 = new uScriptAct_SetBool();
    bool logic_uScriptAct_SetBool_Out_71 = true;
    bool logic_uScriptAct_SetBool_SetTrue_71 = true;
    bool logic_uScriptAct_SetBool_SetFalse_71 = true;
    bool logic_uScriptAct_SetBool_Target_71 = false;
    
    /// <summary>
    /// Subscribing in Awake attaches these handlers before OnEnable forwards to the graph-events
    /// node, because Unity runs Awake before OnEnable.
    /// </summary>
    public void Awake()
    {
        logic_uScript_GraphEvents_uScript_GraphEvents_68.uScriptEnable += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptEnable_68);
        logic_uScript_GraphEvents_uScript_GraphEvents_68.uScriptDisable += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDisable_68);
        logic_uScript_GraphEvents_uScript_GraphEvents_68.uScriptDestroy += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDestroy_68);
    }
    
    /// <summary>
    /// Called from Start. It refreshes the listeners first, then points each owner connection at
    /// parentGameObject whenever that connection is null or registration has not been marked.
    /// </summary>
    void SyncUnityHooks()
    {
        SyncEventListeners();
        
        if (owner_Connection_9 == null || !m_RegisteredForEvents) { owner_Connection_9 = parentGameObject; }
        if (owner_Connection_10 == null || !m_RegisteredForEvents) { owner_Connection_10 = parentGameObject; }
        if (owner_Connection_11 == null || !m_RegisteredForEvents) { owner_Connection_11 = parentGameObject; }
        if (owner_Connection_13 == null || !m_RegisteredForEvents) { owner_Connection_13 = parentGameObject; }
    }
    
    /// <summary>
    /// Called from OnEnable. Unlike SyncUnityHooks, it leaves the owner connections as they are.
    /// </summary>
    void RegisterForUnityHooks()
    {
        SyncEventListeners();
    }
    
    /// <summary>
    /// Runs from OnEnable, Start and every Update. Once a master has been found and registration is
    /// marked, the test fails and nothing is subscribed again. If LatestMaster is null, nothing is
    /// subscribed and the next Update tries again.
    /// </summary>
    void SyncEventListeners()
    {
        if (event_UnityEngine_GameObject_Instance_14 == null || !m_RegisteredForEvents)
        {
            event_UnityEngine_GameObject_Instance_14 = uScript_MasterComponent.LatestMaster;
            if (null != event_UnityEngine_GameObject_Instance_14)
            {
                uScript_Update relay = event_UnityEngine_GameObject_Instance_14.GetComponent<uScript_Update>();
                // When the master has no relay component, one is added so the update handlers have
                // a source.
                if (null == relay) { relay = event_UnityEngine_GameObject_Instance_14.AddComponent<uScript_Update>(); }
                if (null != relay)
                {
                    // Only OnUpdate leads to graph work; the late and fixed update handlers lead
                    // to empty relays.
                    relay.OnUpdate += new uScript_Update.uScriptEventHandler(Instance_OnUpdate_14);
                    relay.OnLateUpdate += new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_14);
                    relay.OnFixedUpdate += new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_14);
                }
            }
        }
    }
    
    void UnregisterEventListeners()
    {
        // Removing newly created delegates works because C# delegate equality compares target and
        // method, so these lines detach the handlers that SyncEventListeners added.
        if (null != event_UnityEngine_GameObject_Instance_14)
        {
            uScript_Update component = event_UnityEngine_GameObject_Instance_14.GetComponent<uScript_Update>();
            if (null != component)
            {
                component.OnUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnUpdate_14);
                component.OnLateUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_14);
                component.OnFixedUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_14);
            }
        }
    }
    
    /// <summary>
    /// Stores the parent and forwards it to each node instance, so every node call works against
    /// the same parent object.
    /// </summary>
    public override void SetParent(GameObject g)
    {
        parentGameObject = g;
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_0.SetParent(g);
        logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_1.SetParent(g);
        logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_7.SetParent(g);
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_8.SetParent(g);
        logic_uScript_ManageEncounters_uScript_ManageEncounters_12.SetParent(g);
        logic_uScript_HasDLCPack_uScript_HasDLCPack_15.SetParent(g);
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_16.SetParent(g);
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_17.SetParent(g);
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_18.SetParent(g);
        logic_uScriptAct_SetBool_uScriptAct_SetBool_23.SetParent(g);
        logic_uScriptAct_SetBool_uScriptAct_SetBool_25.SetParent(g);
        logic_uScript_SpawnBlock_uScript_SpawnBlock_27.SetParent(g);
        logic_uScript_SpawnBlock_uScript_SpawnBlock_29.SetParent(g);
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_31.SetParent(g);
        logic_uScriptAct_SetBool_uScriptAct_SetBool_67.SetParent(g);
        logic_uScript_GraphEvents_uScript_GraphEvents_68.SetParent(g);
        logic_uScriptAct_SetBool_uScriptAct_SetBool_71.SetParent(g);
        
    }
    // Use this for initialization
    public void Start()
    {
        // Registration is marked only after the hook sync. During this call, SyncUnityHooks still
        // sees the flag as OnEnable left it.
        SyncUnityHooks();
        m_RegisteredForEvents = true;
    }
    
    public void OnEnable()
    {
        // Subscribes first, then marks registration, then forwards the enable to the graph-events
        // node; the handler Awake attached runs from there.
        RegisterForUnityHooks();
        m_RegisteredForEvents = true;
        logic_uScript_GraphEvents_uScript_GraphEvents_68.OnEnable();
    }
    
    public void OnDisable()
    {
        // Lets the stateful nodes handle disable first, then detaches the update handlers.
        // Clearing the flag makes the next SyncEventListeners call fetch LatestMaster again and
        // subscribe from scratch.
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_0.OnDisable();
        logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_1.OnDisable();
        logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_7.OnDisable();
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_8.OnDisable();
        logic_uScript_ManageEncounters_uScript_ManageEncounters_12.OnDisable();
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_18.OnDisable();
        logic_uScript_SpawnBlock_uScript_SpawnBlock_27.OnDisable();
        logic_uScript_SpawnBlock_uScript_SpawnBlock_29.OnDisable();
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_31.OnDisable();
        logic_uScript_GraphEvents_uScript_GraphEvents_68.OnDisable();
        UnregisterEventListeners();
        m_RegisteredForEvents = false;
    }
    
    /// <summary>
    /// Retries the listener hookup every frame. It does work only while no master has been found or
    /// after registration was cleared.
    /// </summary>
    public void Update()
    {
        SyncEventListeners();
        
    }
    
    public void OnDestroy()
    {
        // Forwards the destroy to the node before removing the handlers Awake added, so the node's
        // destroy event can still reach Relay_uScriptDestroy_68.
        logic_uScript_GraphEvents_uScript_GraphEvents_68.OnDestroy();
        logic_uScript_GraphEvents_uScript_GraphEvents_68.uScriptEnable -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptEnable_68);
        logic_uScript_GraphEvents_uScript_GraphEvents_68.uScriptDisable -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDisable_68);
        logic_uScript_GraphEvents_uScript_GraphEvents_68.uScriptDestroy -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDestroy_68);
    }
    
    /// <summary>
    /// These adapters drop the sender and event args and call the matching Relay_ method.
    /// </summary>
    void Instance_OnUpdate_14(object o, EventArgs e)
    {
        Relay_OnUpdate_14();
    }
    
    void Instance_OnLateUpdate_14(object o, EventArgs e)
    {
        Relay_OnLateUpdate_14();
    }
    
    void Instance_OnFixedUpdate_14(object o, EventArgs e)
    {
        Relay_OnFixedUpdate_14();
    }
    
    void uScript_GraphEvents_uScriptEnable_68(object o, EventArgs e)
    {
        Relay_uScriptEnable_68();
    }
    
    void uScript_GraphEvents_uScriptDisable_68(object o, EventArgs e)
    {
        Relay_uScriptDisable_68();
    }
    
    void uScript_GraphEvents_uScriptDestroy_68(object o, EventArgs e)
    {
        Relay_uScriptDestroy_68();
    }
    
    //multiple input events with same name -- these are the called via proxies
    void Relay_In_0()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScript_SpawnDispenser_position_0 = Dispenser1Pos;
        // The dispenser is spawned at Dispenser1Pos with EXPScrapMagnet_222, under owner 11.
        logic_uScript_SpawnDispenser_owner_0 = owner_Connection_11;
        
        //setup outputs
        logic_uScript_SpawnDispenser_Return_0 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_0.In(logic_uScript_SpawnDispenser_position_0, logic_uScript_SpawnDispenser_blockToSpawn_0, logic_uScript_SpawnDispenser_owner_0);
        // The tank is stored before branching, so Relay_In_18, reached later in this pass through
        // Relay_In_16, unlocks this same dispenser.
        local_Dispenser1_Tank = logic_uScript_SpawnDispenser_Return_0;
        
        logic_uScript_SpawnDispenser_NotCollected_0 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_0.NotCollected;
        // While the dispenser is reported not collected, three branches run in this order: the
        // guardians first, so their dead flags are current, then the flag checks that can unlock
        // the dispenser, then the two block stacks.
        if (logic_uScript_SpawnDispenser_NotCollected_0 ==  true)
        {
            Relay_In_1();
            Relay_In_16();
            Relay_In_27();
        }
    }
    
    /// <summary>
    /// Spawns or checks guardian 1 from Guardian1Preset at Guardian1Pos under owner 10, then
    /// branches on the node's Dead and Alive outputs read back after the call.
    /// </summary>
    void Relay_In_1()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScript_SpawnEnemyAtPosition_preset_1 = Guardian1Preset;
        logic_uScript_SpawnEnemyAtPosition_position_1 = Guardian1Pos;
        logic_uScript_SpawnEnemyAtPosition_owner_1 = owner_Connection_10;
        
        //setup outputs
        logic_uScript_SpawnEnemyAtPosition_Return_1 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_1.In(logic_uScript_SpawnEnemyAtPosition_preset_1, logic_uScript_SpawnEnemyAtPosition_position_1, logic_uScript_SpawnEnemyAtPosition_aiType_1, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_1, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_1, logic_uScript_SpawnEnemyAtPosition_owner_1, logic_uScript_SpawnEnemyAtPosition_objType_1);
        
        logic_uScript_SpawnEnemyAtPosition_Dead_1 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_1.Dead;
        logic_uScript_SpawnEnemyAtPosition_Alive_1 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_1.Alive;
        // If guardian 1 is dead, its flag is set true and guardian 2 is still spawned or checked,
        // so guardian 2's flag follows its own state.
        if (logic_uScript_SpawnEnemyAtPosition_Dead_1 ==  true)
        {
            Relay_In_7();
            Relay_True_23();
        }
        if (logic_uScript_SpawnEnemyAtPosition_Alive_1 ==  true)
        {
            Relay_In_7();
            Relay_False_23();
        }
    }
    
    /// <summary>
    /// Same steps as Relay_In_1, but using guardian 2's preset, placement and owner 9. It writes
    /// only the guardian 2 flag: true through Relay_True_25 on Dead, false through Relay_False_25
    /// on Alive.
    /// </summary>
    void Relay_In_7()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScript_SpawnEnemyAtPosition_preset_7 = Guardian2Preset;
        logic_uScript_SpawnEnemyAtPosition_position_7 = Guardian2Pos;
        logic_uScript_SpawnEnemyAtPosition_owner_7 = owner_Connection_9;
        
        //setup outputs
        logic_uScript_SpawnEnemyAtPosition_Return_7 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_7.In(logic_uScript_SpawnEnemyAtPosition_preset_7, logic_uScript_SpawnEnemyAtPosition_position_7, logic_uScript_SpawnEnemyAtPosition_aiType_7, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_7, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_7, logic_uScript_SpawnEnemyAtPosition_owner_7, logic_uScript_SpawnEnemyAtPosition_objType_7);
        
        logic_uScript_SpawnEnemyAtPosition_Dead_7 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_7.Dead;
        logic_uScript_SpawnEnemyAtPosition_Alive_7 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_7.Alive;
        if (logic_uScript_SpawnEnemyAtPosition_Dead_7 ==  true)
        {
            Relay_True_25();
        }
        if (logic_uScript_SpawnEnemyAtPosition_Alive_7 ==  true)
        {
            Relay_False_25();
        }
    }
    
    /// <summary>
    /// Reads local_CanProceed_System_Boolean afresh on each call. A Yes ends the encounter, and a
    /// No runs the dispenser setup in Relay_In_0, so that setup is reached only while the recipe
    /// check answers No.
    /// </summary>
    void Relay_In_8()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScript_IsRecipeDiscovered_canProceed_8 = local_CanProceed_System_Boolean;
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_8.In(logic_uScript_IsRecipeDiscovered_block_8, logic_uScript_IsRecipeDiscovered_canProceed_8);
        
        logic_uScript_IsRecipeDiscovered_Yes_8 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_8.Yes;
        logic_uScript_IsRecipeDiscovered_No_8 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_8.No;
        if (logic_uScript_IsRecipeDiscovered_Yes_8 ==  true)
        {
            Relay_EndEncouter_12();
        }
        if (logic_uScript_IsRecipeDiscovered_No_8 ==  true)
        {
            Relay_In_0();
        }
    }
    
    /// <summary>
    /// The five encounter-manager relays differ only in the method they call. Each one refreshes
    /// the owner from owner_Connection_13 and passes tier 1, encounter 0 and step 0.
    /// </summary>
    void Relay_StartEncounter_12()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScript_ManageEncounters_owner_12 = owner_Connection_13;
        
        logic_uScript_ManageEncounters_uScript_ManageEncounters_12.StartEncounter(logic_uScript_ManageEncounters_encounterTier_12, logic_uScript_ManageEncounters_encounter_12, logic_uScript_ManageEncounters_step_12, logic_uScript_ManageEncounters_owner_12);
    }
    
    /// <summary>
    /// Reached from the Yes branch of the recipe check in Relay_In_8 and from both DLC branches in
    /// Relay_In_15.
    /// </summary>
    void Relay_EndEncouter_12()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScript_ManageEncounters_owner_12 = owner_Connection_13;
        
        logic_uScript_ManageEncounters_uScript_ManageEncounters_12.EndEncouter(logic_uScript_ManageEncounters_encounterTier_12, logic_uScript_ManageEncounters_encounter_12, logic_uScript_ManageEncounters_step_12, logic_uScript_ManageEncounters_owner_12);
    }
    
    void Relay_StopStep_12()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScript_ManageEncounters_owner_12 = owner_Connection_13;
        
        logic_uScript_ManageEncounters_uScript_ManageEncounters_12.StopStep(logic_uScript_ManageEncounters_encounterTier_12, logic_uScript_ManageEncounters_encounter_12, logic_uScript_ManageEncounters_step_12, logic_uScript_ManageEncounters_owner_12);
    }
    
    void Relay_ProceedEncounter_12()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScript_ManageEncounters_owner_12 = owner_Connection_13;
        
        logic_uScript_ManageEncounters_uScript_ManageEncounters_12.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_12, logic_uScript_ManageEncounters_encounter_12, logic_uScript_ManageEncounters_step_12, logic_uScript_ManageEncounters_owner_12);
    }
    
    void Relay_StartStep_12()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScript_ManageEncounters_owner_12 = owner_Connection_13;
        
        logic_uScript_ManageEncounters_uScript_ManageEncounters_12.StartStep(logic_uScript_ManageEncounters_encounterTier_12, logic_uScript_ManageEncounters_encounter_12, logic_uScript_ManageEncounters_step_12, logic_uScript_ManageEncounters_owner_12);
    }
    
    /// <summary>
    /// Each update frame from the master's relay runs the DLC check.
    /// </summary>
    void Relay_OnUpdate_14()
    {
        Relay_In_15();
    }
    
    /// <summary>
    /// Late and fixed updates are subscribed, but they lead to no node.
    /// </summary>
    void Relay_OnLateUpdate_14()
    {
    }
    
    void Relay_OnFixedUpdate_14()
    {
    }
    
    /// <summary>
    /// Yes and No both branch to Relay_EndEncouter_12, so the end call is made whichever answer the
    /// DLC node gives.
    /// </summary>
    void Relay_In_15()
    {
        logic_uScript_HasDLCPack_uScript_HasDLCPack_15.In();
        
        logic_uScript_HasDLCPack_Yes_15 = logic_uScript_HasDLCPack_uScript_HasDLCPack_15.Yes;
        logic_uScript_HasDLCPack_No_15 = logic_uScript_HasDLCPack_uScript_HasDLCPack_15.No;
        if (logic_uScript_HasDLCPack_Yes_15 ==  true)
        {
            Relay_EndEncouter_12();
        }
        if (logic_uScript_HasDLCPack_No_15 ==  true)
        {
            Relay_EndEncouter_12();
        }
    }
    
    /// <summary>
    /// First half of an AND: only a true guardian 1 flag continues to Relay_In_17. A false value
    /// stops the chain, since there is no else branch.
    /// </summary>
    void Relay_In_16()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScriptCon_CompareBool_Bool_16 = local_Guardian1Dead_System_Boolean;
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_16.In(logic_uScriptCon_CompareBool_Bool_16);
        
        logic_uScriptCon_CompareBool_True_16 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_16.True;
        logic_uScriptCon_CompareBool_False_16 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_16.False;
        if (logic_uScriptCon_CompareBool_True_16 ==  true)
        {
            Relay_In_17();
        }
    }
    
    /// <summary>
    /// Second half: the unlock runs only when guardian 2's flag is also true. Example: flags true
    /// and true lead to the unlock, while true and false stop here.
    /// </summary>
    void Relay_In_17()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScriptCon_CompareBool_Bool_17 = local_Guardian2Dead_System_Boolean;
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_17.In(logic_uScriptCon_CompareBool_Bool_17);
        
        logic_uScriptCon_CompareBool_True_17 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_17.True;
        logic_uScriptCon_CompareBool_False_17 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_17.False;
        if (logic_uScriptCon_CompareBool_True_17 ==  true)
        {
            Relay_In_18();
        }
    }
    
    /// <summary>
    /// Unlocks the tank saved by Relay_In_0. When the node reports Out, Relay_True_71 makes
    /// local_CanProceed_System_Boolean true, and Relay_In_8 passes that value as canProceed on its
    /// next call.
    /// </summary>
    void Relay_In_18()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScript_UnlockDispenser_dispenser_18 = local_Dispenser1_Tank;
        
        //setup outputs
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_18.In(logic_uScript_UnlockDispenser_dispenser_18);
        
        logic_uScript_UnlockDispenser_Out_18 = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_18.Out;
        logic_uScript_UnlockDispenser_Unlocked_18 = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_18.Unlocked;
        if (logic_uScript_UnlockDispenser_Out_18 ==  true)
        {
            Relay_True_71();
        }
    }
    
    /// <summary>
    /// Relay_True_23 and Relay_False_23 share one SetBool node; whichever ran last decides guardian
    /// 1's flag. The same holds for node 25 and guardian 2.
    /// </summary>
    void Relay_True_23()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_23.True(out logic_uScriptAct_SetBool_Target_23);
        local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_23;
    }
    
    void Relay_False_23()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_23.False(out logic_uScriptAct_SetBool_Target_23);
        local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_23;
    }
    
    void Relay_True_25()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_25.True(out logic_uScriptAct_SetBool_Target_25);
        local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_25;
    }
    
    void Relay_False_25()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_25.False(out logic_uScriptAct_SetBool_Target_25);
        local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_25;
    }
    
    /// <summary>
    /// Drops the first stack at guardian 1's placement. The second stack, at guardian 2's
    /// placement, follows only if this node reports Out.
    /// </summary>
    void Relay_In_27()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScript_SpawnBlock_position_27 = Guardian1Pos;
        
        //setup outputs
        logic_uScript_SpawnBlock_uScript_SpawnBlock_27.In(logic_uScript_SpawnBlock_position_27, logic_uScript_SpawnBlock_blockToSpawn_27, logic_uScript_SpawnBlock_startingHeight_27, logic_uScript_SpawnBlock_offsetHeight_27, logic_uScript_SpawnBlock_count_27);
        
        logic_uScript_SpawnBlock_Out_27 = logic_uScript_SpawnBlock_uScript_SpawnBlock_27.Out;
        if (logic_uScript_SpawnBlock_Out_27 ==  true)
        {
            Relay_In_29();
        }
    }
    
    /// <summary>
    /// Last step of the stack branch; nothing is chained after it.
    /// </summary>
    void Relay_In_29()
    {
        //pull latest values from the class properties incase they were modified
        logic_uScript_SpawnBlock_position_29 = Guardian2Pos;
        
        //setup outputs
        logic_uScript_SpawnBlock_uScript_SpawnBlock_29.In(logic_uScript_SpawnBlock_position_29, logic_uScript_SpawnBlock_blockToSpawn_29, logic_uScript_SpawnBlock_startingHeight_29, logic_uScript_SpawnBlock_offsetHeight_29, logic_uScript_SpawnBlock_count_29);
    }
    
    /// <summary>
    /// Entry point of the recipe chain. It asks about EXPScrapMagnetMini_111 with canProceed fixed
    /// at true. Only a Yes continues to Relay_In_8, and a No stops here with no else branch.
    /// </summary>
    void Relay_In_31()
    {
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_31.In(logic_uScript_IsRecipeDiscovered_block_31, logic_uScript_IsRecipeDiscovered_canProceed_31);
        
        logic_uScript_IsRecipeDiscovered_Yes_31 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_31.Yes;
        logic_uScript_IsRecipeDiscovered_No_31 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_31.No;
        if (logic_uScript_IsRecipeDiscovered_Yes_31 ==  true)
        {
            Relay_In_8();
        }
    }
    
    void Relay_True_67()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_67.True(out logic_uScriptAct_SetBool_Target_67);
        local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_67;
    }
    
    /// <summary>
    /// Runs from Relay_uScriptEnable_68, so the proceed flag starts false each time the graph is
    /// enabled.
    /// </summary>
    void Relay_False_67()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_67.False(out logic_uScriptAct_SetBool_Target_67);
        local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_67;
    }
    
    /// <summary>
    /// Enable handler: it resets local_CanProceed_System_Boolean through node 67.
    /// </summary>
    void Relay_uScriptEnable_68()
    {
        Relay_False_67();
    }
    
    /// <summary>
    /// The disable and destroy events lead to no node; cleanup is done in OnDisable and OnDestroy.
    /// </summary>
    void Relay_uScriptDisable_68()
    {
    }
    
    void Relay_uScriptDestroy_68()
    {
    }
    
    /// <summary>
    /// Called by Relay_In_18 after the unlock reports Out. Node 71 writes the same proceed flag as
    /// node 67, so whichever of the enable reset and the unlock ran last decides its value.
    /// </summary>
    void Relay_True_71()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_71.True(out logic_uScriptAct_SetBool_Target_71);
        local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_71;
    }
    
    void Relay_False_71()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_71.False(out logic_uScriptAct_SetBool_Target_71);
        local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_71;
    }
    
}
