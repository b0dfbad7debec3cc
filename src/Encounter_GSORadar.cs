using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Graph for the radar dispenser step. Every update it checks whether the GSORadar recipe is known.
/// If it is not, it runs the chain spawn dispenser, spawn guard, unlock dispenser on the guard's
/// death, then proceed encounter. If it is known, it stops step 5 instead.
/// </summary>
[Serializable]
[FriendlyName("Untitled", "")]
[NodePath("Graphs")]
/// <summary>
/// Implements the graph belonging to TwoGuardian_beta_3.Encounter_GSORadar.
/// </summary>
public class Encounter_GSORadar : uScriptLogic
{
    private UnityEngine.GameObject parentGameObject = null;
    private uScript_GUI thisScriptsOnGuiListener = null;
    bool m_RegisteredForEvents = false;

    /// <summary>
    /// Set in the inspector. They are read on every update pass, so changing them at runtime
    /// affects later spawn calls.
    /// </summary>
    public PlacementTransform Dispenser1Pos;
    public PlacementTransform Guardian1Pos;
    public TankPreset Guardian1Preset;

    /// <summary>
    /// Output field variable of CanProceed_System_Boolean
    /// </summary>
    private bool local_CanProceed_System_Boolean;
    /// <summary>
    /// Output field variable of Dispenser1_Tank
    /// </summary>
    private Tank local_Dispenser1_Tank;

    /// <summary>
    /// The owner connections are copied from parentGameObject only in SyncUnityHooks, which runs
    /// from Start. SetParent therefore has to run before Start, or these owners stay null.
    /// </summary>
    private UnityEngine.GameObject owner_Connection_9 = null;
    private UnityEngine.GameObject owner_Connection_10 = null;
    private UnityEngine.GameObject owner_Connection_11 = null;
    private UnityEngine.GameObject owner_Connection_16 = null;
    private PlacementTransform logic_uScript_SpawnDispenser_position_1 = null;
    private UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_1 = null;
    private Tank logic_uScript_SpawnDispenser_Return_1 = default(Tank);
    private TankPreset logic_uScript_SpawnEnemyAtPosition_preset_2 = null;
    private PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_2 = null;
    private float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2 = (float)0f;
    private float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2 = (float)0f;
    private UnityEngine.GameObject logic_uScript_SpawnEnemyAtPosition_owner_2 = null;
    private Tank logic_uScript_SpawnEnemyAtPosition_Return_2 = default(Tank);
    private bool logic_uScript_IsRecipeDiscovered_canProceed_7 = (bool)false;
    private int logic_uScript_ManageEncounters_encounterTier_8 = (int)0;
    private int logic_uScript_ManageEncounters_step_8 = (int)0;
    private UnityEngine.GameObject logic_uScript_ManageEncounters_owner_8 = null;
    private Tank logic_uScript_UnlockDispenser_dispenser_13 = default(Tank);
    private int logic_uScript_ManageEncounters_encounterTier_15 = (int)0;
    private int logic_uScript_ManageEncounters_encounter_15 = (int)0;
    private int logic_uScript_ManageEncounters_step_15 = (int)0;
    private UnityEngine.GameObject logic_uScript_ManageEncounters_owner_15 = null;
    private bool logic_uScriptAct_SetBool_Target_32 = (bool)false;
    private bool logic_uScriptAct_SetBool_Target_36 = (bool)false;
    private GameObject event_UnityEngine_GameObject_Instance_0 = null;

    private uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1 = new uScript_SpawnDispenser();
    private BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_1 = BlockTypes.GSORadar_111;
    private bool logic_uScript_SpawnDispenser_NotCollected_1 = (bool)true;
    private uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2 = new uScript_SpawnEnemyAtPosition();
    private ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_2 = ModuleAIBot.AITypes.Guard;
    private ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_2 = ManVisible.ObjType.Waypoint;
    private bool logic_uScript_SpawnEnemyAtPosition_Out_2 = (bool)true;
    private bool logic_uScript_SpawnEnemyAtPosition_Dead_2 = (bool)true;
    private bool logic_uScript_SpawnEnemyAtPosition_Alive_2 = (bool)true;
    private uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_7 = new uScript_IsRecipeDiscovered();
    private BlockTypes logic_uScript_IsRecipeDiscovered_block_7 = BlockTypes.GSORadar_111;
    private bool logic_uScript_IsRecipeDiscovered_Yes_7 = (bool)true;
    private bool logic_uScript_IsRecipeDiscovered_No_7 = (bool)true;
    private uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_8 = new uScript_ManageEncounters();
    /// <summary>
    /// The only non-zero encounter id in this graph. Tier and step for node 8 stay 0, so StopStep
    /// is always sent for encounter 5, tier 0, step 0.
    /// </summary>
    private Int32 logic_uScript_ManageEncounters_encounter_8 = (Int32)5;
    private bool logic_uScript_ManageEncounters_Out_8 = (bool)true;
    private uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_13 = new uScript_UnlockDispenser();
    private bool logic_uScript_UnlockDispenser_Out_13 = (bool)true;
    private bool logic_uScript_UnlockDispenser_Unlocked_13 = (bool)true;
    private uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_15 = new uScript_ManageEncounters();
    private bool logic_uScript_ManageEncounters_Out_15 = (bool)true;
    private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_32 = new uScriptAct_SetBool();
    private bool logic_uScriptAct_SetBool_Out_32 = (bool)true;
    private bool logic_uScriptAct_SetBool_SetTrue_32 = true;
    private bool logic_uScriptAct_SetBool_SetFalse_32 = true;
    private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_36 = new uScriptAct_SetBool();
    private bool logic_uScriptAct_SetBool_Out_36 = (bool)true;
    private bool logic_uScriptAct_SetBool_SetTrue_36 = true;
    private bool logic_uScriptAct_SetBool_SetFalse_36 = true;
    private uScript_GraphEvents logic_uScript_GraphEvents_uScript_GraphEvents_39 = new uScript_GraphEvents();

    // constructor
    public Encounter_GSORadar()
    {
    }
    /// <summary>
    /// SyncUnityHooks is called during Start. It is used to synchronize the UnityHooks with
    /// the property values in the inspector.
    /// </summary>
    private void SyncUnityHooks()
    {
        this.SyncEventListeners();
        // Before the first registration, each owner is re-copied even when it is already set.
        // After that, it is only filled while null.
        if ((null == owner_Connection_9) || (m_RegisteredForEvents == false) /* Repetitive initialization */)
        {
            this.owner_Connection_9 = parentGameObject;
        }
        if ((null == owner_Connection_10) || (m_RegisteredForEvents == false) /* Repetitive initialization */)
        {
            this.owner_Connection_10 = parentGameObject;
        }
        if ((null == owner_Connection_11) || (m_RegisteredForEvents == false) /* Repetitive initialization */)
        {
            this.owner_Connection_11 = parentGameObject;
        }
        if ((null == owner_Connection_16) || (m_RegisteredForEvents == false) /* Repetitive initialization */)
        {
            this.owner_Connection_16 = parentGameObject;
        }
    }
    /// <summary>
    /// RegisterForUnityHooks is used to register for Unity event functions for the uScript Graph.
    /// RegisterForUnityHooks is called during OnEnable.
    /// </summary>
    private void RegisterForUnityHooks()
    {
        SyncEventListeners();
    }
    /// <summary>
    /// SyncEventListeners is called during Start, OnEnable, and Update. It ensures that the uScript Graph is listening
    /// to the update events of the latest uScript master object.
    /// </summary>
    private void SyncEventListeners()
    {
        // This rebinds only while no master is cached or while unregistered. It runs from Update,
        // so a missing master is retried every frame until one exists.
        if ((null == event_UnityEngine_GameObject_Instance_0) || (m_RegisteredForEvents == false))
        {
            event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster;
            if ((null != event_UnityEngine_GameObject_Instance_0))
            {
                uScript_Update temp_Component_3 = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
                // The master may not carry a uScript_Update yet, so one is added. Without it, no
                // update relay would ever fire.
                if ((null == temp_Component_3))
                {
                    temp_Component_3 = (uScript_Update)event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Update>();
                }
                if ((null != temp_Component_3))
                {
                    // OnEnable calls this before setting m_RegisteredForEvents, and Start calls it
                    // after. Only the first of those two calls subscribes, so the handlers are not
                    // added twice.
                    temp_Component_3.OnUpdate += new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
                    temp_Component_3.OnLateUpdate += new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
                    temp_Component_3.OnFixedUpdate += new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
                }
            }
        }
    }
    /// <summary>
    /// UnregisterEventListeners removes the graph's handlers from the update events it was listening to.
    /// This method is used during OnDisable to ensure that the graph is no longer listening for events
    /// when the script is disabled.
    /// </summary>
    private void UnregisterEventListeners()
    {
        {
            if ((null != event_UnityEngine_GameObject_Instance_0))
            {
                uScript_Update temp_Component_0 = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
                if ((null != temp_Component_0))
                {
                    // Removing a newly built delegate works because C# delegate equality compares
                    // target and method. It matches the instance added in SyncEventListeners.
                    temp_Component_0.OnUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
                    temp_Component_0.OnLateUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
                    temp_Component_0.OnFixedUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
                }
            }
        }
    }
    /// <summary>
    /// SetParent is used to ensure that the Logic Node's parent object is set correctly for the
    /// purposes of raising messages. This method is also used to propagate the SetParent call
    /// the Logic Node's children who may also need to have their parent set.
    /// </summary>
    /// <param name="g"></param>
    public override void SetParent(GameObject g)
    {
        // This has to come before Start so that SyncUnityHooks can hand the parent to the owner
        // connections.
        parentGameObject = g;
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.SetParent(g);
        logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.SetParent(g);
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_7.SetParent(g);
        logic_uScript_ManageEncounters_uScript_ManageEncounters_8.SetParent(g);
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_13.SetParent(g);
        logic_uScript_ManageEncounters_uScript_ManageEncounters_15.SetParent(g);
        logic_uScriptAct_SetBool_uScriptAct_SetBool_32.SetParent(g);
        logic_uScriptAct_SetBool_uScriptAct_SetBool_36.SetParent(g);
        logic_uScript_GraphEvents_uScript_GraphEvents_39.SetParent(g);
    }
    public void Awake()
    {
        // These are subscribed in Awake and removed in OnDestroy, not in OnEnable and OnDisable.
        // This keeps enable and disable notifications arriving across disable cycles.
        logic_uScript_GraphEvents_uScript_GraphEvents_39.uScriptEnable += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptEnable_39);
        logic_uScript_GraphEvents_uScript_GraphEvents_39.uScriptDisable += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDisable_39);
        logic_uScript_GraphEvents_uScript_GraphEvents_39.uScriptDestroy += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDestroy_39);
    }
    /// <summary>
    /// Start is the Unity message that is called before the first Update call. Initialization is typically
    /// put inside this method since all other Unity MonoBehaviors should be created.
    /// </summary>
    public void Start()
    {
        this.SyncUnityHooks();
        // This is set after SyncUnityHooks so that the first call still re-copies every owner
        // connection.
        m_RegisteredForEvents = true;
    }
    /// <summary>
    /// OnEnable is called by Unity when a MonoBehavior is enabled.
    /// </summary>
    public void OnEnable()
    {
        RegisterForUnityHooks();
        // OnEnable always clears registration first in OnDisable, so re-enabling rebinds to the
        // current master.
        m_RegisteredForEvents = true;
        // This raises uScriptEnable, which resets local_CanProceed_System_Boolean to false on
        // every enable.
        logic_uScript_GraphEvents_uScript_GraphEvents_39.OnEnable();
    }
    /// <summary>
    /// OnDisable is the Unity message that is called when a MonoBehavior is disabled. Since uScript
    /// implements its own event system, it is important to ensure that all event registrations are removed.
    /// </summary>
    public void OnDisable()
    {
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.OnDisable();
        logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.OnDisable();
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_7.OnDisable();
        logic_uScript_ManageEncounters_uScript_ManageEncounters_8.OnDisable();
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_13.OnDisable();
        logic_uScript_ManageEncounters_uScript_ManageEncounters_15.OnDisable();
        logic_uScript_GraphEvents_uScript_GraphEvents_39.OnDisable();
        this.UnregisterEventListeners();
        // This is cleared so the next SyncEventListeners call resubscribes even if the cached
        // master is still set.
        m_RegisteredForEvents = false;
    }
    /// <summary>
    /// Update is the Unity message that is called every frame.
    /// </summary>
    public void Update()
    {
        SyncEventListeners();
    }

    public void OnDestroy()
    {
        logic_uScript_GraphEvents_uScript_GraphEvents_39.OnDestroy();
        logic_uScript_GraphEvents_uScript_GraphEvents_39.uScriptEnable -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptEnable_39);
        logic_uScript_GraphEvents_uScript_GraphEvents_39.uScriptDisable -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDisable_39);
        logic_uScript_GraphEvents_uScript_GraphEvents_39.uScriptDestroy -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDestroy_39);
    }

    #region EventHandlers
    void Instance_OnUpdate_0(object o, EventArgs e)
    {
        Relay_OnUpdate_0();
    }

    void Instance_OnLateUpdate_0(object o, EventArgs e)
    {
        Relay_OnLateUpdate_0();
    }

    void Instance_OnFixedUpdate_0(object o, EventArgs e)
    {
        Relay_OnFixedUpdate_0();
    }

    void uScript_GraphEvents_uScriptEnable_39(object o, System.EventArgs e)
    {
        Relay_uScriptEnable_39();
    }

    void uScript_GraphEvents_uScriptDisable_39(object o, System.EventArgs e)
    {
        Relay_uScriptDisable_39();
    }

    void uScript_GraphEvents_uScriptDestroy_39(object o, System.EventArgs e)
    {
        Relay_uScriptDestroy_39();
    }


    #endregion


    #region Relays

    /// <summary>
    /// GameObject Event Handler for Update
    /// </summary>
    private void Relay_OnUpdate_0()
    {
        // The whole step is polled. The recipe check, and whatever it triggers, runs once per
        // master update while this graph is subscribed.
        Relay_In_7();
    }


    /// <summary>
    /// GameObject Event Handler for LateUpdate
    /// </summary>
    private void Relay_OnLateUpdate_0()
    {
    }


    /// <summary>
    /// GameObject Event Handler for FixedUpdate
    /// </summary>
    private void Relay_OnFixedUpdate_0()
    {
    }


    /// <summary>
    /// Spawn Dispenser: Spawns in the desired dispenser at the expected position with a specified owner
    /// </summary>
    private void Relay_In_1()
    {
        {
            {
                logic_uScript_SpawnDispenser_position_1 = Dispenser1Pos;
            }
            {
                logic_uScript_SpawnDispenser_owner_1 = owner_Connection_9;
            }
        }
        {
            // This is called on every update pass while the recipe is unknown. The returned tank
            // replaces local_Dispenser1_Tank each time, and the unlock step reads that field.
            logic_uScript_SpawnDispenser_Return_1 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.In(logic_uScript_SpawnDispenser_position_1, logic_uScript_SpawnDispenser_blockToSpawn_1, logic_uScript_SpawnDispenser_owner_1);
        }
        {
            local_Dispenser1_Tank = logic_uScript_SpawnDispenser_Return_1;
        }
        {
            // The guard is only spawned while the dispenser reports NotCollected. Once it is
            // collected, the rest of the chain stops for that pass.
            if (logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.NotCollected)
            {
                Relay_In_2();
            }
        }
    }

    /// <summary>
    /// Enemy At Position: spawn the desired enemy at the expected position.
    /// </summary>
    private void Relay_In_2()
    {
        {
            {
                logic_uScript_SpawnEnemyAtPosition_preset_2 = Guardian1Preset;
            }
            {
                logic_uScript_SpawnEnemyAtPosition_position_2 = Guardian1Pos;
            }
            {
                logic_uScript_SpawnEnemyAtPosition_owner_2 = owner_Connection_11;
            }
        }
        {
            // minSpawnDistance and maxSpawnDistance are both 0 and never reassigned, so every call
            // passes 0 for each.
            logic_uScript_SpawnEnemyAtPosition_Return_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.In(logic_uScript_SpawnEnemyAtPosition_preset_2, logic_uScript_SpawnEnemyAtPosition_position_2, logic_uScript_SpawnEnemyAtPosition_aiType_2, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_owner_2, logic_uScript_SpawnEnemyAtPosition_objType_2);
        }
        {
            // The unlock runs only once the spawned guard reports Dead. It is re-evaluated on
            // every pass while the recipe is unknown.
            if (logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Dead)
            {
                Relay_In_13();
            }
        }
    }

    /// <summary>
    /// Recipe Discovered?: Checks if the player has discovered the desired block
    /// </summary>
    private void Relay_In_7()
    {
        {
            // The current CanProceed value is copied in before the check. It starts false after
            // enable and becomes true after the encounter proceeds.
            logic_uScript_IsRecipeDiscovered_canProceed_7 = local_CanProceed_System_Boolean;
        }
        {
            logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_7.In(logic_uScript_IsRecipeDiscovered_block_7, logic_uScript_IsRecipeDiscovered_canProceed_7);
        }
        // Both outputs are read before branching and tested separately. If both were set, StopStep
        // would run first and then the spawn chain.
        bool discovered = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_7.Yes;
        bool notDiscovered = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_7.No;
        {
            if (discovered)
            {
                // Once the recipe is known, the spawn chain is skipped entirely on this pass.
                Relay_StopStep_8();
            }
        }
        {
            if (notDiscovered)
            {
                Relay_In_1();
            }
        }
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_StartEncounter_8()
    {
        {
            logic_uScript_ManageEncounters_owner_8 = owner_Connection_10;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_8.StartEncounter(logic_uScript_ManageEncounters_encounterTier_8, logic_uScript_ManageEncounters_encounter_8, logic_uScript_ManageEncounters_step_8, logic_uScript_ManageEncounters_owner_8);
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_EndEncouter_8()
    {
        {
            logic_uScript_ManageEncounters_owner_8 = owner_Connection_10;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_8.EndEncouter(logic_uScript_ManageEncounters_encounterTier_8, logic_uScript_ManageEncounters_encounter_8, logic_uScript_ManageEncounters_step_8, logic_uScript_ManageEncounters_owner_8);
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_StopStep_8()
    {
        {
            logic_uScript_ManageEncounters_owner_8 = owner_Connection_10;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_8.StopStep(logic_uScript_ManageEncounters_encounterTier_8, logic_uScript_ManageEncounters_encounter_8, logic_uScript_ManageEncounters_step_8, logic_uScript_ManageEncounters_owner_8);
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_ProceedEncounter_8()
    {
        {
            logic_uScript_ManageEncounters_owner_8 = owner_Connection_10;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_8.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_8, logic_uScript_ManageEncounters_encounter_8, logic_uScript_ManageEncounters_step_8, logic_uScript_ManageEncounters_owner_8);
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_StartStep_8()
    {
        {
            logic_uScript_ManageEncounters_owner_8 = owner_Connection_10;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_8.StartStep(logic_uScript_ManageEncounters_encounterTier_8, logic_uScript_ManageEncounters_encounter_8, logic_uScript_ManageEncounters_step_8, logic_uScript_ManageEncounters_owner_8);
    }

    /// <summary>
    /// Unlock Dispenser: Attempts to unlock the target dispenser.
    /// </summary>
    private void Relay_In_13()
    {
        {
            // This uses the most recent dispenser returned by the spawn node. It is null until
            // Relay_In_1 has run at least once.
            logic_uScript_UnlockDispenser_dispenser_13 = local_Dispenser1_Tank;
        }
        {
            logic_uScript_UnlockDispenser_uScript_UnlockDispenser_13.In(logic_uScript_UnlockDispenser_dispenser_13);
        }
        {
            // ProceedEncounter on node 15 is only reached when the unlock node sets Out.
            if (logic_uScript_UnlockDispenser_uScript_UnlockDispenser_13.Out)
            {
                Relay_ProceedEncounter_15();
            }
        }
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_StartEncounter_15()
    {
        {
            logic_uScript_ManageEncounters_owner_15 = owner_Connection_16;
        }
        // Node 15 keeps tier, encounter and step at 0. Every action on it passes 0, 0, 0 and the
        // same owner.
        logic_uScript_ManageEncounters_uScript_ManageEncounters_15.StartEncounter(logic_uScript_ManageEncounters_encounterTier_15, logic_uScript_ManageEncounters_encounter_15, logic_uScript_ManageEncounters_step_15, logic_uScript_ManageEncounters_owner_15);
        // Each Manage Encounter action on node 15 ends by setting CanProceed to true when it
        // reports Out.
        if (logic_uScript_ManageEncounters_uScript_ManageEncounters_15.Out)
        {
            Relay_True_32();
        }
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_EndEncouter_15()
    {
        {
            logic_uScript_ManageEncounters_owner_15 = owner_Connection_16;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_15.EndEncouter(logic_uScript_ManageEncounters_encounterTier_15, logic_uScript_ManageEncounters_encounter_15, logic_uScript_ManageEncounters_step_15, logic_uScript_ManageEncounters_owner_15);
        if (logic_uScript_ManageEncounters_uScript_ManageEncounters_15.Out)
        {
            Relay_True_32();
        }
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_StopStep_15()
    {
        {
            logic_uScript_ManageEncounters_owner_15 = owner_Connection_16;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_15.StopStep(logic_uScript_ManageEncounters_encounterTier_15, logic_uScript_ManageEncounters_encounter_15, logic_uScript_ManageEncounters_step_15, logic_uScript_ManageEncounters_owner_15);
        if (logic_uScript_ManageEncounters_uScript_ManageEncounters_15.Out)
        {
            Relay_True_32();
        }
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_ProceedEncounter_15()
    {
        {
            logic_uScript_ManageEncounters_owner_15 = owner_Connection_16;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_15.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_15, logic_uScript_ManageEncounters_encounter_15, logic_uScript_ManageEncounters_step_15, logic_uScript_ManageEncounters_owner_15);
        if (logic_uScript_ManageEncounters_uScript_ManageEncounters_15.Out)
        {
            Relay_True_32();
        }
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_StartStep_15()
    {
        {
            logic_uScript_ManageEncounters_owner_15 = owner_Connection_16;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_15.StartStep(logic_uScript_ManageEncounters_encounterTier_15, logic_uScript_ManageEncounters_encounter_15, logic_uScript_ManageEncounters_step_15, logic_uScript_ManageEncounters_owner_15);
        if (logic_uScript_ManageEncounters_uScript_ManageEncounters_15.Out)
        {
            Relay_True_32();
        }
    }

    /// <summary>
    /// Set Bool: Sets a System.Boolean data variable.
    /// </summary>
    private void Relay_True_32()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_32.True(out logic_uScriptAct_SetBool_Target_32);
        {
            // This is the only place the flag becomes true in the reachable chain. Relay_In_7
            // feeds it back to the recipe check on the next update.
            local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_32;
        }
    }


    /// <summary>
    /// Set Bool: Sets a System.Boolean data variable.
    /// </summary>
    private void Relay_False_32()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_32.False(out logic_uScriptAct_SetBool_Target_32);
        {
            local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_32;
        }
    }


    /// <summary>
    /// Set Bool: Sets a System.Boolean data variable.
    /// </summary>
    private void Relay_True_36()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_36.True(out logic_uScriptAct_SetBool_Target_36);
        {
            local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_36;
        }
    }


    /// <summary>
    /// Set Bool: Sets a System.Boolean data variable.
    /// </summary>
    private void Relay_False_36()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_36.False(out logic_uScriptAct_SetBool_Target_36);
        {
            local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_36;
        }
    }


    /// <summary>
    /// On every graph enable, the proceed flag is reset to false before any update can run the
    /// recipe check.
    /// </summary>
    private void Relay_uScriptEnable_39()
    {
        {
            Relay_False_36();
        }
    }

    private void Relay_uScriptDisable_39()
    {
    }

    private void Relay_uScriptDestroy_39()
    {
    }
    #endregion


}
