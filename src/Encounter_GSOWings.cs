/*
 * Runs an encounter graph that, on each OnUpdate event from a uScript_Update component, checks
 * whether the GSOWingTail_122, GSOWingLeft_312 and GSOWingRight_312 recipes are discovered, and
 * while any check answers No it spawns three block dispensers and two guard enemies. Control flows
 * through a chain of Relay_ methods: recipe checks lead to dispenser spawns, each spawn reporting
 * NotCollected leads to the next, and the last one runs both guardian spawns and then tests their
 * dead flags. When both flags are true the three dispensers are unlocked in turn, and the last
 * successful unlock sets CanProceed, which feeds the right-wing recipe check whose Yes ends the
 * encounter. Relays share state only through the local_ fields, and the update subscription is set
 * up in OnEnable and Start, rechecked in Update and removed in OnDisable.
 */
using System;
using System.Xml.Serialization;
using Ionic.Zlib;
using System.IO.Compression;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Serializable graph class; the public placement and preset fields are set from outside and copied
/// into the spawn nodes each time a spawn relay runs, so changing them affects the next update.
/// </summary>
[NodePath("Graphs")]

[FriendlyName("Untitled", "")] //User-specified name and description for Graph_-_GSOWings_-_466f2ff9-e583-4c0f-b300-b8d3307fdfb6
[System.Serializable]
public class Encounter_GSOWings  : uScriptLogic
{
   /// <summary>
   /// Assigned only in SetParent; SyncUnityHooks copies it into the owner_Connection_ fields, which
   /// are passed as the owner of every spawn and of the encounter manager.
   /// </summary>
   private UnityEngine.GameObject parentGameObject; //ParentObject
   private uScript_GUI thisScriptsOnGuiListener;
   /// <summary>
   /// Set true at the end of OnEnable and Start and false at the end of OnDisable; while false,
   /// SyncEventListeners resubscribes and SyncUnityHooks reassigns every owner connection, even if
   /// they are non-null.
   /// </summary>
   private bool m_RegisteredForEvents = false;
   /// <summary>
   /// Read by Relay_In_1, which spawns the left-wing dispenser and stores the result in
   /// local_Dispenser2_Tank.
   /// </summary>
   public PlacementTransform Dispenser1Pos; //PlacementTransform
   /// <summary>
   /// Read by Relay_In_10, which spawns the tail dispenser and stores the result in
   /// local_Dispenser1_Tank.
   /// </summary>
   public PlacementTransform Dispenser2Pos; //PlacementTransform
   /// <summary>
   /// Read by Relay_In_21, which spawns the right-wing dispenser into local_Dispenser3_Tank.
   /// </summary>
   public PlacementTransform Dispenser3Pos; //PlacementTransform
   /// <summary>
   /// Position and preset for the first guardian, used together by Relay_In_2.
   /// </summary>
   public PlacementTransform Guardian1Pos; //PlacementTransform
   public TankPreset Guardian1Preset; //TankPreset
   /// <summary>
   /// Position and preset for the second guardian, used together by Relay_In_8.
   /// </summary>
   public PlacementTransform Guardian2Pos; //PlacementTransform
   public TankPreset Guardian2Preset; //TankPreset

   //Local Variable Property/Field Declarations
   private bool local_CanProceed_System_Boolean; //CanProceed
   /// <summary>
   /// Holds the tail dispenser returned by Relay_In_10; Relay_In_31 unlocks it first in the unlock
   /// chain.
   /// </summary>
   private Tank local_Dispenser1_Tank = (Tank)null; //Dispenser1
   /// <summary>
   /// Holds the left-wing dispenser returned by Relay_In_1; Relay_In_25 unlocks it second.
   /// </summary>
   private Tank local_Dispenser2_Tank = (Tank)null; //Dispenser2
   /// <summary>
   /// Holds the right-wing dispenser returned by Relay_In_21; Relay_In_29 unlocks it last, and its
   /// Out sets CanProceed.
   /// </summary>
   private Tank local_Dispenser3_Tank = (Tank)null; //Dispenser3
   /// <summary>
   /// Set by Relay_True_33 or Relay_False_33 inside Relay_In_2, then read by Relay_In_24 later in
   /// the same Relay_In_21 call, so the test sees this update's guardian state.
   /// </summary>
   private bool local_Guardian1Dead_System_Boolean = (bool)false; //Guardian1Dead
   /// <summary>
   /// Written only from Relay_In_8, which runs while guardian 1 is reported alive or dead, so it
   /// follows guardian 2.
   /// </summary>
   private bool local_Guardian2Dead_System_Boolean = (bool)false; //Guardian2Dead
   /// <summary>
   /// Owner objects for the spawn and encounter nodes; 12 goes to the tail dispenser, 13 to the
   /// left wing, 14 and 15 to the guardians, 18 to the encounter manager and 22 to the right wing.
   /// </summary>
   private UnityEngine.GameObject owner_Connection_12 = null; //Untitled
   private UnityEngine.GameObject owner_Connection_13 = null; //Untitled
   private UnityEngine.GameObject owner_Connection_14 = null; //Untitled
   private UnityEngine.GameObject owner_Connection_15 = null; //Untitled
   private UnityEngine.GameObject owner_Connection_18 = null; //Untitled
   private UnityEngine.GameObject owner_Connection_22 = null; //Untitled

   //Node definitions.
   private uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1 = new uScript_SpawnDispenser();
   /// <summary>
   /// Left-wing dispenser node; its position is refreshed from Dispenser1Pos on every call of
   /// Relay_In_1.
   /// </summary>
   private PlacementTransform logic_uScript_SpawnDispenser_position_1;
   private BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_1 = BlockTypes.GSOWingLeft_312;
   private UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_1 = null;
   private bool logic_uScript_SpawnDispenser_NotCollected_1 = true;
   private Tank logic_uScript_SpawnDispenser_Return_1 = default(Tank);
   /// <summary>
   /// First guardian spawn node, set up with the Guard AI type, zero minimum and maximum spawn
   /// distance and the Enemy object type; only preset, position and owner change per call.
   /// </summary>
   private uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2 = new uScript_SpawnEnemyAtPosition();
   private TankPreset logic_uScript_SpawnEnemyAtPosition_preset_2 = default(TankPreset);
   private PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_2;
   private ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_2 = ModuleAIBot.AITypes.Guard;
   private float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2 = 0f;
   private float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2 = 0f;
   private UnityEngine.GameObject logic_uScript_SpawnEnemyAtPosition_owner_2 = null;
   private ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_2 = ManVisible.ObjType.Enemy;
   private bool logic_uScript_SpawnEnemyAtPosition_Out_2 = true;
   private bool logic_uScript_SpawnEnemyAtPosition_Dead_2 = true;
   private bool logic_uScript_SpawnEnemyAtPosition_Alive_2 = true;
   private Tank logic_uScript_SpawnEnemyAtPosition_Return_2 = default(Tank);
   /// <summary>
   /// Second guardian spawn node with the same fixed settings as the first; fed from the Guardian2
   /// fields by Relay_In_8.
   /// </summary>
   private uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8 = new uScript_SpawnEnemyAtPosition();
   private TankPreset logic_uScript_SpawnEnemyAtPosition_preset_8 = default(TankPreset);
   private PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_8;
   private ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_8 = ModuleAIBot.AITypes.Guard;
   private float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8 = 0f;
   private float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8 = 0f;
   private UnityEngine.GameObject logic_uScript_SpawnEnemyAtPosition_owner_8 = null;
   private ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_8 = ManVisible.ObjType.Enemy;
   private bool logic_uScript_SpawnEnemyAtPosition_Out_8 = true;
   private bool logic_uScript_SpawnEnemyAtPosition_Dead_8 = true;
   private bool logic_uScript_SpawnEnemyAtPosition_Alive_8 = true;
   private Tank logic_uScript_SpawnEnemyAtPosition_Return_8 = default(Tank);
   /// <summary>
   /// Tail dispenser node; it is the first spawn reached whenever any recipe check answers No.
   /// </summary>
   private uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10 = new uScript_SpawnDispenser();
   private PlacementTransform logic_uScript_SpawnDispenser_position_10;
   private BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_10 = BlockTypes.GSOWingTail_122;
   private UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_10 = null;
   private bool logic_uScript_SpawnDispenser_NotCollected_10 = true;
   private Tank logic_uScript_SpawnDispenser_Return_10 = default(Tank);
   /// <summary>
   /// First recipe check in the update chain; it tests the tail block with a constant true
   /// canProceed.
   /// </summary>
   private uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11 = new uScript_IsRecipeDiscovered();
   private BlockTypes logic_uScript_IsRecipeDiscovered_block_11 = BlockTypes.GSOWingTail_122;
   private bool logic_uScript_IsRecipeDiscovered_canProceed_11 = (bool)true;
   private bool logic_uScript_IsRecipeDiscovered_Yes_11 = true;
   private bool logic_uScript_IsRecipeDiscovered_No_11 = true;
   /// <summary>
   /// Second recipe check, for the left wing, reached only after the tail check answers Yes; it
   /// also passes a constant true canProceed.
   /// </summary>
   private uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16 = new uScript_IsRecipeDiscovered();
   private BlockTypes logic_uScript_IsRecipeDiscovered_block_16 = BlockTypes.GSOWingLeft_312;
   private bool logic_uScript_IsRecipeDiscovered_canProceed_16 = (bool)true;
   private bool logic_uScript_IsRecipeDiscovered_Yes_16 = true;
   private bool logic_uScript_IsRecipeDiscovered_No_16 = true;
   /// <summary>
   /// Encounter manager node; each of its relays passes tier 1, encounter 0 and step 0 together
   /// with owner_Connection_18.
   /// </summary>
   private uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_17 = new uScript_ManageEncounters();
   private int logic_uScript_ManageEncounters_encounterTier_17 = (int)1;
   private int logic_uScript_ManageEncounters_encounter_17 = (int)0;
   private int logic_uScript_ManageEncounters_step_17 = (int)0;
   private UnityEngine.GameObject logic_uScript_ManageEncounters_owner_17 = null;
   private bool logic_uScript_ManageEncounters_Out_17 = true;
   /// <summary>
   /// Third recipe check, for the right wing; unlike the other two, its canProceed is copied from
   /// local_CanProceed_System_Boolean on every call.
   /// </summary>
   private uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19 = new uScript_IsRecipeDiscovered();
   private BlockTypes logic_uScript_IsRecipeDiscovered_block_19 = BlockTypes.GSOWingRight_312;
   private bool logic_uScript_IsRecipeDiscovered_canProceed_19;
   private bool logic_uScript_IsRecipeDiscovered_Yes_19 = true;
   private bool logic_uScript_IsRecipeDiscovered_No_19 = true;
   /// <summary>
   /// Right-wing dispenser node; when it reports NotCollected the guardians are spawned and their
   /// flags tested.
   /// </summary>
   private uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21 = new uScript_SpawnDispenser();
   private PlacementTransform logic_uScript_SpawnDispenser_position_21;
   private BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_21 = BlockTypes.GSOWingRight_312;
   private UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_21 = null;
   private bool logic_uScript_SpawnDispenser_NotCollected_21 = true;
   private Tank logic_uScript_SpawnDispenser_Return_21 = default(Tank);
   /// <summary>
   /// Tests local_Guardian1Dead_System_Boolean; only its True output is wired, to the guardian-2
   /// test.
   /// </summary>
   private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_24 = new uScriptCon_CompareBool();
   private bool logic_uScriptCon_CompareBool_Bool_24;
   private bool logic_uScriptCon_CompareBool_True_24 = true;
   private bool logic_uScriptCon_CompareBool_False_24 = true;
   /// <summary>
   /// Unlocks the left-wing dispenser held in local_Dispenser2_Tank; its Out continues to the
   /// right-wing unlock.
   /// </summary>
   private uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_25 = new uScript_UnlockDispenser();
   private Tank logic_uScript_UnlockDispenser_dispenser_25 = default(Tank);
   private bool logic_uScript_UnlockDispenser_Out_25 = true;
   private bool logic_uScript_UnlockDispenser_Unlocked_25 = true;
   /// <summary>
   /// Writes the result of its True or False call into local_Guardian2Dead_System_Boolean.
   /// </summary>
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_26 = new uScriptAct_SetBool( );
   private bool logic_uScriptAct_SetBool_Target_26;
   private bool logic_uScriptAct_SetBool_Out_26 = true;
   private bool logic_uScriptAct_SetBool_SetTrue_26 = true;
   private bool logic_uScriptAct_SetBool_SetFalse_26 = true;
   /// <summary>
   /// Unlocks local_Dispenser3_Tank; its Out leads to Relay_True_88.
   /// </summary>
   private uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_29 = new uScript_UnlockDispenser();
   private Tank logic_uScript_UnlockDispenser_dispenser_29 = default(Tank);
   private bool logic_uScript_UnlockDispenser_Out_29 = true;
   private bool logic_uScript_UnlockDispenser_Unlocked_29 = true;
   /// <summary>
   /// Unlocks local_Dispenser1_Tank as the first step after both guardians are flagged dead.
   /// </summary>
   private uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31 = new uScript_UnlockDispenser();
   private Tank logic_uScript_UnlockDispenser_dispenser_31 = default(Tank);
   private bool logic_uScript_UnlockDispenser_Out_31 = true;
   private bool logic_uScript_UnlockDispenser_Unlocked_31 = true;
   /// <summary>
   /// Writes the first guardian's state into local_Guardian1Dead_System_Boolean.
   /// </summary>
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_33 = new uScriptAct_SetBool( );
   private bool logic_uScriptAct_SetBool_Target_33;
   private bool logic_uScriptAct_SetBool_Out_33 = true;
   private bool logic_uScriptAct_SetBool_SetTrue_33 = true;
   private bool logic_uScriptAct_SetBool_SetFalse_33 = true;
   /// <summary>
   /// Tests local_Guardian2Dead_System_Boolean; its True output starts the unlock chain.
   /// </summary>
   private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_36 = new uScriptCon_CompareBool();
   private bool logic_uScriptCon_CompareBool_Bool_36;
   private bool logic_uScriptCon_CompareBool_True_36 = true;
   private bool logic_uScriptCon_CompareBool_False_36 = true;
   /// <summary>
   /// Graph lifecycle node; Awake subscribes its enable, disable and destroy events and OnDestroy
   /// removes them.
   /// </summary>
   private uScript_GraphEvents logic_uScript_GraphEvents_uScript_GraphEvents_84 = new uScript_GraphEvents();
   /// <summary>
   /// Writes local_CanProceed_System_Boolean; the enable handler calls its False relay.
   /// </summary>
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_85 = new uScriptAct_SetBool( );
   private bool logic_uScriptAct_SetBool_Target_85;
   private bool logic_uScriptAct_SetBool_Out_85 = true;
   private bool logic_uScriptAct_SetBool_SetTrue_85 = true;
   private bool logic_uScriptAct_SetBool_SetFalse_85 = true;
   /// <summary>
   /// Writes local_CanProceed_System_Boolean; its True relay runs after the last dispenser unlock
   /// reports Out.
   /// </summary>
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_88 = new uScriptAct_SetBool( );
   private bool logic_uScriptAct_SetBool_Target_88;
   private bool logic_uScriptAct_SetBool_Out_88 = true;
   private bool logic_uScriptAct_SetBool_SetTrue_88 = true;
   private bool logic_uScriptAct_SetBool_SetFalse_88 = true;

   /// <summary>
   /// Object taken from uScript_MasterComponent.LatestMaster that hosts the uScript_Update
   /// component whose events drive this graph.
   /// </summary>
   private GameObject event_UnityEngine_GameObject_Instance_0;
   /// <summary>
   /// Ensures the update subscription exists, then points each owner connection at parentGameObject
   /// when it is null or the graph is not yet registered.
   /// </summary>
   private void SyncUnityHooks()
   {
      // Runs before the owner assignments; it also tests m_RegisteredForEvents, so both steps use
      // the flag value from the moment Start calls this, before Start sets it true.
      SyncEventListeners();
      if(owner_Connection_12 == null || !m_RegisteredForEvents)
      {
         owner_Connection_12 = parentGameObject;
      }
      if(owner_Connection_13 == null || !m_RegisteredForEvents)
      {
         owner_Connection_13 = parentGameObject;
      }
      if(owner_Connection_14 == null || !m_RegisteredForEvents)
      {
         owner_Connection_14 = parentGameObject;
      }
      if(owner_Connection_15 == null || !m_RegisteredForEvents)
      {
         owner_Connection_15 = parentGameObject;
      }
      if(owner_Connection_18 == null || !m_RegisteredForEvents)
      {
         owner_Connection_18 = parentGameObject;
      }
      if(owner_Connection_22 == null || !m_RegisteredForEvents)
      {
         owner_Connection_22 = parentGameObject;
      }
   }
   /// <summary>
   /// Called from OnEnable before m_RegisteredForEvents is set, so a re-enabled graph subscribes
   /// again to the update events.
   /// </summary>
   private void RegisterForUnityHooks()
   {
      SyncEventListeners( );
   }
   /// <summary>
   /// Subscribes the three update handlers when no host object is stored or the graph is
   /// unregistered; Update calls it on every Unity frame, so a missing master is retried until one
   /// exists.
   /// </summary>
   private void SyncEventListeners()
   {
      if(event_UnityEngine_GameObject_Instance_0 == null || !m_RegisteredForEvents)
      {
         // If LatestMaster is null, nothing is subscribed here and the null field makes the next
         // call try again.
         event_UnityEngine_GameObject_Instance_0 = (UnityEngine.GameObject)uScript_MasterComponent.LatestMaster;
         if(event_UnityEngine_GameObject_Instance_0 != null)
         {
            // Reuses an existing uScript_Update on the master, or adds one, so handlers attach to
            // a single component.
            uScript_Update temp_Component_0 = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
            if (temp_Component_0 == null)
            {
               temp_Component_0 = event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Update>();
            }
            if(temp_Component_0 != null)
            {
               // All three handlers are attached, but only the OnUpdate one leads to graph logic;
               // the late and fixed relays are empty.
               temp_Component_0.OnUpdate += new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
               temp_Component_0.OnLateUpdate += new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
               temp_Component_0.OnFixedUpdate += new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
            }
         }
      }
   }
   /// <summary>
   /// Removes the three handlers from the stored host; the field is not cleared, so re-registration
   /// depends on m_RegisteredForEvents being false.
   /// </summary>
   private void UnregisterEventListeners()
   {
      if(event_UnityEngine_GameObject_Instance_0 != null)
      {
         uScript_Update temp_Component_0 = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
         if (temp_Component_0 != null)
         {
            // Removal with a newly created delegate works because C# delegates compare equal when
            // they have the same target and method.
            temp_Component_0.OnUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
            temp_Component_0.OnLateUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
            temp_Component_0.OnFixedUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
         }
      }
   }
   /// <summary>
   /// Stores the parent for the owner connections and forwards it to every node instance, including
   /// the condition and set-bool nodes.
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
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_25.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_26.SetParent(g);
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_29.SetParent(g);
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_33.SetParent(g);
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_36.SetParent(g);
      logic_uScript_GraphEvents_uScript_GraphEvents_84.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_85.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_88.SetParent(g);
   }
   /// <summary>
   /// Subscribes to the graph-events node during Awake, which Unity runs before OnEnable, so the
   /// handlers are attached before OnEnable forwards the enable to that node.
   /// </summary>
   public void Awake()
   {
      logic_uScript_GraphEvents_uScript_GraphEvents_84.uScriptEnable += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptEnable_84);
      logic_uScript_GraphEvents_uScript_GraphEvents_84.uScriptDisable += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDisable_84);
      logic_uScript_GraphEvents_uScript_GraphEvents_84.uScriptDestroy += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDestroy_84);
   }
   /// <summary>
   /// Start is called on the frame when a script is enabled just before 
   /// any of the Update methods are is called the first time.
   /// <para>Unity Method: Start</para>
   /// See Unity Documentation for additional information.
   /// </summary>
   public void Start()
   {
      // Unity runs Start after OnEnable, so the flag is already true here and only null owner
      // connections are filled.
      SyncUnityHooks();
      m_RegisteredForEvents = true;
   }
   /// <summary>
   /// This function is called when the object becomes enabled and active.
   /// <para>Unity Method: OnEnable</para>
   /// See Unity Documentation for additional information.
   /// </summary>
   public void OnEnable()
   {
      // Subscribes before setting the flag; with the flag still false from OnDisable,
      // SyncEventListeners resubscribes.
      RegisterForUnityHooks();
      m_RegisteredForEvents = true;
      // Forwards enable to the graph-events node, whose uScriptEnable event is handled by
      // Relay_uScriptEnable_84, which clears CanProceed.
      logic_uScript_GraphEvents_uScript_GraphEvents_84.OnEnable();
   }
   /// <summary>
   /// This function is called when the behaviour becomes disabled or inactive.
   /// <para>Unity Method: OnDisable</para>
   /// See Unity Documentation for additional information.
   /// </summary>
   public void OnDisable()
   {
      // Forwards disable to the spawn, recipe, encounter, unlock and graph-events nodes, then
      // drops the update handlers and clears the flag so the next OnEnable registers again.
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.OnDisable();
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.OnDisable();
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.OnDisable();
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.OnDisable();
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.OnDisable();
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.OnDisable();
      logic_uScript_ManageEncounters_uScript_ManageEncounters_17.OnDisable();
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.OnDisable();
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.OnDisable();
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_25.OnDisable();
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_29.OnDisable();
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.OnDisable();
      logic_uScript_GraphEvents_uScript_GraphEvents_84.OnDisable();
      UnregisterEventListeners();
      m_RegisteredForEvents = false;
   }
   /// <summary>
   /// Update is called every frame, if the MonoBehaviour is enabled.
   /// <para>Unity Method: Update</para>
   /// See Unity Documentation for additional information.
   /// </summary>
   public void Update()
   {
      // Repeated every frame so the subscription recovers if the master object was missing or
      // changed.
      SyncEventListeners();
   }
   /// <summary>
   /// Notifies the graph-events node first, then detaches this graph's handlers from it.
   /// </summary>
   public void OnDestroy()
   {
      logic_uScript_GraphEvents_uScript_GraphEvents_84.OnDestroy();
      logic_uScript_GraphEvents_uScript_GraphEvents_84.uScriptEnable -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptEnable_84);
      logic_uScript_GraphEvents_uScript_GraphEvents_84.uScriptDisable -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDisable_84);
      logic_uScript_GraphEvents_uScript_GraphEvents_84.uScriptDestroy -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDestroy_84);
   }
   /// <summary>
   /// Adapters from the uScript_Update event signature to the parameterless relays.
   /// </summary>
   private void Instance_OnUpdate_0(object o, System.EventArgs e)
   {
      Relay_OnUpdate_0();
   }
   private void Instance_OnLateUpdate_0(object o, System.EventArgs e)
   {
      Relay_OnLateUpdate_0();
   }
   private void Instance_OnFixedUpdate_0(object o, System.EventArgs e)
   {
      Relay_OnFixedUpdate_0();
   }
   private void uScript_GraphEvents_uScriptEnable_84(object o, System.EventArgs e)
   {
      Relay_uScriptEnable_84();
   }
   private void uScript_GraphEvents_uScriptDisable_84(object o, System.EventArgs e)
   {
      Relay_uScriptDisable_84();
   }
   private void uScript_GraphEvents_uScriptDestroy_84(object o, System.EventArgs e)
   {
      Relay_uScriptDestroy_84();
   }
   /// <summary>
   /// Per-update entry point: every pass restarts at the tail recipe check.
   /// </summary>
   void Relay_OnUpdate_0()
   {
      Relay_In_11();
   }
   
   void Relay_OnLateUpdate_0()
   {
   }
   
   void Relay_OnFixedUpdate_0()
   {
   }
   
   /// <summary>
   /// Spawn Dispenser
   /// </summary>
   void Relay_In_1()
   {
      // Spawns the left-wing dispenser at Dispenser1Pos; when the node reports NotCollected, the
      // chain continues to the right-wing dispenser.
      logic_uScript_SpawnDispenser_position_1 = Dispenser1Pos;
      logic_uScript_SpawnDispenser_owner_1 = owner_Connection_13;
      logic_uScript_SpawnDispenser_Return_1 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.In(logic_uScript_SpawnDispenser_position_1, logic_uScript_SpawnDispenser_blockToSpawn_1, logic_uScript_SpawnDispenser_owner_1);
      // The returned tank goes into the Dispenser2 field, and Relay_In_25 later reads it from
      // there.
      local_Dispenser2_Tank = logic_uScript_SpawnDispenser_Return_1;
      if (logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.NotCollected)
      {
         Relay_In_21();
      }
   }
   
   /// <summary>
   /// Spawn Enemy At Position
   /// </summary>
   void Relay_In_2()
   {
      // Spawns or refreshes the first guardian and records its state before handling the second
      // guardian.
      logic_uScript_SpawnEnemyAtPosition_preset_2 = Guardian1Preset;
      logic_uScript_SpawnEnemyAtPosition_position_2 = Guardian1Pos;
      logic_uScript_SpawnEnemyAtPosition_owner_2 = owner_Connection_14;
      logic_uScript_SpawnEnemyAtPosition_Return_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.In(logic_uScript_SpawnEnemyAtPosition_preset_2, logic_uScript_SpawnEnemyAtPosition_position_2, logic_uScript_SpawnEnemyAtPosition_aiType_2, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_owner_2, logic_uScript_SpawnEnemyAtPosition_objType_2);
      // For example, with guardian 1 dead and guardian 2 alive, this branch sets Guardian1Dead
      // true and Relay_In_8 sets Guardian2Dead false, so Relay_In_24 passes but Relay_In_36 stops
      // and nothing is unlocked.
      if (logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Dead)
      {
         Relay_True_33();
         Relay_In_8();
      }
      if (logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Alive)
      {
         // Guardian 2 is handled before the flag is cleared, while guardian 1 lives and after it
         // dies, so its Dead state is captured in whatever order the guardians die.
         Relay_In_8();
         Relay_False_33();
      }
   }
   
   /// <summary>
   /// Spawn Enemy At Position
   /// </summary>
   void Relay_In_8()
   {
      // Spawns or refreshes the second guardian and copies its Dead or Alive output into
      // local_Guardian2Dead_System_Boolean.
      logic_uScript_SpawnEnemyAtPosition_preset_8 = Guardian2Preset;
      logic_uScript_SpawnEnemyAtPosition_position_8 = Guardian2Pos;
      logic_uScript_SpawnEnemyAtPosition_owner_8 = owner_Connection_15;
      logic_uScript_SpawnEnemyAtPosition_Return_8 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.In(logic_uScript_SpawnEnemyAtPosition_preset_8, logic_uScript_SpawnEnemyAtPosition_position_8, logic_uScript_SpawnEnemyAtPosition_aiType_8, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_owner_8, logic_uScript_SpawnEnemyAtPosition_objType_8);
      if (logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Dead)
      {
         Relay_True_26();
      }
      if (logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Alive)
      {
         Relay_False_26();
      }
   }
   
   /// <summary>
   /// Spawn Dispenser
   /// </summary>
   void Relay_In_10()
   {
      // Spawns the tail dispenser at Dispenser2Pos into local_Dispenser1_Tank; it is reached from
      // any No of the three recipe checks, and NotCollected continues to the left-wing dispenser.
      logic_uScript_SpawnDispenser_position_10 = Dispenser2Pos;
      logic_uScript_SpawnDispenser_owner_10 = owner_Connection_12;
      logic_uScript_SpawnDispenser_Return_10 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.In(logic_uScript_SpawnDispenser_position_10, logic_uScript_SpawnDispenser_blockToSpawn_10, logic_uScript_SpawnDispenser_owner_10);
      local_Dispenser1_Tank = logic_uScript_SpawnDispenser_Return_10;
      if (logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.NotCollected)
      {
         Relay_In_1();
      }
   }
   
   /// <summary>
   /// Is Recipe Discovered
   /// </summary>
   void Relay_In_11()
   {
      // Start of the recipe chain: with all three recipes discovered and CanProceed true, the path
      // runs 11, 16 and 19 to EndEncouter; for example, if the tail is known but the left wing is
      // not, check 16 answers No and the dispensers are spawned.
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.In(logic_uScript_IsRecipeDiscovered_block_11, logic_uScript_IsRecipeDiscovered_canProceed_11);
      if (logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.Yes)
      {
         Relay_In_16();
      }
      if (logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.No)
      {
         Relay_In_10();
      }
   }
   
   /// <summary>
   /// Is Recipe Discovered
   /// </summary>
   void Relay_In_16()
   {
      // Left-wing check; Yes moves on to the right-wing check, and No falls back to spawning
      // dispensers.
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.In(logic_uScript_IsRecipeDiscovered_block_16, logic_uScript_IsRecipeDiscovered_canProceed_16);
      if (logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.Yes)
      {
         Relay_In_19();
      }
      if (logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.No)
      {
         Relay_In_10();
      }
   }
   
   /// <summary>
   /// Manage Encounters
   /// </summary>
   void Relay_StartEncounter_17()
   {
      // The encounter relays share the tier, encounter and step fields and refresh the owner from
      // owner_Connection_18 before each call.
      logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartEncounter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
   }
   
   /// <summary>
   /// Manage Encounters
   /// </summary>
   void Relay_EndEncouter_17()
   {
      // Called only from the Yes branch of Relay_In_19, so the encounter ends only after all three
      // checks answer Yes in one pass.
      logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_17.EndEncouter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
   }
   
   /// <summary>
   /// Manage Encounters
   /// </summary>
   void Relay_StopStep_17()
   {
      logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StopStep(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
   }
   
   /// <summary>
   /// Manage Encounters
   /// </summary>
   void Relay_ProceedEncounter_17()
   {
      logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_17.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
   }
   
   /// <summary>
   /// Manage Encounters
   /// </summary>
   void Relay_StartStep_17()
   {
      logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartStep(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
   }
   
   /// <summary>
   /// Is Recipe Discovered
   /// </summary>
   void Relay_In_19()
   {
      // CanProceed is copied in on each call, so this check sees the flag from the most recent
      // enable reset or dispenser unlock.
      logic_uScript_IsRecipeDiscovered_canProceed_19 = local_CanProceed_System_Boolean;
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.In(logic_uScript_IsRecipeDiscovered_block_19, logic_uScript_IsRecipeDiscovered_canProceed_19);
      if (logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.Yes)
      {
         Relay_EndEncouter_17();
      }
      if (logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.No)
      {
         Relay_In_10();
      }
   }
   
   /// <summary>
   /// Spawn Dispenser
   /// </summary>
   void Relay_In_21()
   {
      // Spawns the right-wing dispenser at Dispenser3Pos into local_Dispenser3_Tank; NotCollected
      // leads to the guardian handling.
      logic_uScript_SpawnDispenser_position_21 = Dispenser3Pos;
      logic_uScript_SpawnDispenser_owner_21 = owner_Connection_22;
      logic_uScript_SpawnDispenser_Return_21 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.In(logic_uScript_SpawnDispenser_position_21, logic_uScript_SpawnDispenser_blockToSpawn_21, logic_uScript_SpawnDispenser_owner_21);
      local_Dispenser3_Tank = logic_uScript_SpawnDispenser_Return_21;
      if (logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.NotCollected)
      {
         // The guardians run before the flag test so that Relay_In_24 and Relay_In_36 read flags
         // written in this same pass.
         Relay_In_2();
         Relay_In_24();
      }
   }
   
   /// <summary>
   /// Compare Bool
   /// </summary>
   void Relay_In_24()
   {
      // Gate on the first guardian; a false flag ends this update's chain with nothing unlocked.
      logic_uScriptCon_CompareBool_Bool_24 = local_Guardian1Dead_System_Boolean;
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_24.In(logic_uScriptCon_CompareBool_Bool_24);
      if (logic_uScriptCon_CompareBool_uScriptCon_CompareBool_24.True)
      {
         Relay_In_36();
      }
   }
   
   /// <summary>
   /// Unlock Dispenser
   /// </summary>
   void Relay_In_25()
   {
      // Second unlock in the chain, for the left-wing dispenser; reached only after the tail
      // unlock reports Out.
      logic_uScript_UnlockDispenser_dispenser_25 = local_Dispenser2_Tank;
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_25.In(logic_uScript_UnlockDispenser_dispenser_25);
      if (logic_uScript_UnlockDispenser_uScript_UnlockDispenser_25.Out)
      {
         Relay_In_29();
      }
   }
   
   /// <summary>
   /// Set True (Bool)
   /// </summary>
   void Relay_True_26()
   {
      // The node writes true into its out target, which is copied into the guardian-2 flag.
      logic_uScriptAct_SetBool_uScriptAct_SetBool_26.True(out logic_uScriptAct_SetBool_Target_26);
      local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_26;
   }
   
   /// <summary>
   /// Set False (Bool)
   /// </summary>
   void Relay_False_26()
   {
      // The node writes false into its out target, which is copied into the guardian-2 flag.
      logic_uScriptAct_SetBool_uScriptAct_SetBool_26.False(out logic_uScriptAct_SetBool_Target_26);
      local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_26;
   }
   
   /// <summary>
   /// Unlock Dispenser
   /// </summary>
   void Relay_In_29()
   {
      // Last unlock, for the right-wing dispenser; its Out sets CanProceed, which the right-wing
      // recipe check reads on a later update.
      logic_uScript_UnlockDispenser_dispenser_29 = local_Dispenser3_Tank;
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_29.In(logic_uScript_UnlockDispenser_dispenser_29);
      if (logic_uScript_UnlockDispenser_uScript_UnlockDispenser_29.Out)
      {
         Relay_True_88();
      }
   }
   
   /// <summary>
   /// Unlock Dispenser
   /// </summary>
   void Relay_In_31()
   {
      // First unlock, for the tail dispenser held in local_Dispenser1_Tank; reached only when both
      // guardian flags are true.
      logic_uScript_UnlockDispenser_dispenser_31 = local_Dispenser1_Tank;
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.In(logic_uScript_UnlockDispenser_dispenser_31);
      if (logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.Out)
      {
         Relay_In_25();
      }
   }
   
   /// <summary>
   /// Set True (Bool)
   /// </summary>
   void Relay_True_33()
   {
      // Sets the guardian-1 flag from the node's out target; called before Relay_In_8 on the Dead
      // branch.
      logic_uScriptAct_SetBool_uScriptAct_SetBool_33.True(out logic_uScriptAct_SetBool_Target_33);
      local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_33;
   }
   
   /// <summary>
   /// Set False (Bool)
   /// </summary>
   void Relay_False_33()
   {
      // Clears the guardian-1 flag; called after Relay_In_8 on the Alive branch.
      logic_uScriptAct_SetBool_uScriptAct_SetBool_33.False(out logic_uScriptAct_SetBool_Target_33);
      local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_33;
   }
   
   /// <summary>
   /// Compare Bool
   /// </summary>
   void Relay_In_36()
   {
      // Gate on the second guardian; together with Relay_In_24 this requires both flags to be true
      // before any dispenser is unlocked.
      logic_uScriptCon_CompareBool_Bool_36 = local_Guardian2Dead_System_Boolean;
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_36.In(logic_uScriptCon_CompareBool_Bool_36);
      if (logic_uScriptCon_CompareBool_uScriptCon_CompareBool_36.True)
      {
         Relay_In_31();
      }
   }
   
   /// <summary>
   /// Clears CanProceed each time the graph-events node reports enable, so the right-wing check
   /// receives false until the unlock chain finishes again.
   /// </summary>
   void Relay_uScriptEnable_84()
   {
      Relay_False_85();
   }
   
   void Relay_uScriptDisable_84()
   {
   }
   
   void Relay_uScriptDestroy_84()
   {
   }
   
   /// <summary>
   /// Set True (Bool)
   /// </summary>
   void Relay_True_85()
   {
      // Copies true from the node's out target into CanProceed.
      logic_uScriptAct_SetBool_uScriptAct_SetBool_85.True(out logic_uScriptAct_SetBool_Target_85);
      local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_85;
   }
   
   /// <summary>
   /// Set False (Bool)
   /// </summary>
   void Relay_False_85()
   {
      // Copies false from the node's out target into CanProceed; this is the reset used on enable.
      logic_uScriptAct_SetBool_uScriptAct_SetBool_85.False(out logic_uScriptAct_SetBool_Target_85);
      local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_85;
   }
   
   /// <summary>
   /// Set True (Bool)
   /// </summary>
   void Relay_True_88()
   {
      // Called once Relay_In_29 reports Out; from then on Relay_In_19 passes true as canProceed.
      logic_uScriptAct_SetBool_uScriptAct_SetBool_88.True(out logic_uScriptAct_SetBool_Target_88);
      local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_88;
   }
   
   /// <summary>
   /// Set False (Bool)
   /// </summary>
   void Relay_False_88()
   {
      // Copies false from the node's out target into CanProceed.
      logic_uScriptAct_SetBool_uScriptAct_SetBool_88.False(out logic_uScriptAct_SetBool_Target_88);
      local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_88;
   }
   
}
