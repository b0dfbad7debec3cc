/*
 * Runs an encounter graph that, on each Update event of the latest uScript master object, queries
 * uScript_IsRecipeDiscovered nodes in turn: first GSOCockpit_111, then GSOAnchorRotating_111, then
 * a default block type whose canProceed input is local_CanProceed_System_Boolean. A Yes from all
 * three stops step 0 of encounter 4, and any No enters a spawn chain. That chain spawns three
 * dispensers and then a guard-type enemy, each step running only while the previous dispenser
 * reports NotCollected. When the enemy reports Dead, the chain unlocks the three stored dispenser
 * tanks and proceeds the encounter, which sets local_CanProceed_System_Boolean true. The
 * graph-enable event resets that flag to false, and Start fills the owner_Connection slots from
 * the parent object so every node gets an owner.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Newtonsoft.Json;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Basic.UnityGameObject;
using BehaviorDesigner.Runtime.Tasks.Basic.UnityQuaternion;
using BehaviorDesigner.Runtime.Tasks.Basic.UnityString;
using BehaviorDesigner.Runtime.Tasks.Basic.UnityTime;
using BehaviorDesigner.Runtime.Tasks.Basic.UnityTransform;
using BehaviorDesigner.Runtime.Tasks.UnityGameObject;
using BehaviorDesigner.Runtime.Tasks.UnityLayerMask;
using BehaviorDesigner.Runtime.Tasks.UnityQuaternion;
using BehaviorDesigner.Runtime.Tasks.UnityRect;
using BehaviorDesigner.Runtime.Tasks.UnityRenderer;
using BehaviorDesigner.Runtime.Tasks.UnityScrollRect;
using BehaviorDesigner.Runtime.Tasks.UnityString;
using BehaviorDesigner.Runtime.Tasks.UnityTime;
using BehaviorDesigner.Runtime.Tasks.UnityTransform;
using BehaviorDesigner.Runtime.Tasks.UnityVector3;

/// <summary>
/// Holds every graph node instance as a field, together with the inputs and outputs each node uses,
/// so state such as spawned dispenser tanks and the proceed flag lasts across frames.
/// </summary>
[FriendlyNameAttribute("Untitled", "")]
[NodePath("Graphs")]

[System.Serializable]
public class Encounter_GSODroneParts : uScriptLogic
{
   /// <summary>
   /// Set by SetParent and copied into every owner_Connection slot by SyncUnityHooks, which runs
   /// only from Start, so SetParent has to run before Start for the nodes to get a non-null owner.
   /// </summary>
   private UnityEngine.GameObject parentGameObject;

   private uScript_GUI thisScriptsOnGuiListener;
   /// <summary>
   /// False until OnEnable or Start registers, and false again after OnDisable; while it is false,
   /// SyncEventListeners and SyncUnityHooks redo their work even when their references are already
   /// set, which is how handlers are reattached after a disable and enable cycle.
   /// </summary>
   private bool m_RegisteredForEvents = false;

   /// <summary>
   /// Dispenser3Pos is used by the first spawn in the chain (Relay_In_5), Dispenser2Pos by the
   /// second (Relay_In_26) and Dispenser1Pos by the third (Relay_In_0).
   /// </summary>
   public PlacementTransform Dispenser1Pos;

   public PlacementTransform Dispenser2Pos;

   public PlacementTransform Dispenser3Pos;

   /// <summary>
   /// Relay_In_1 spawns the guardian at this placement, using Guardian1Preset as the tank preset.
   /// </summary>
   public PlacementTransform Guardian1Pos;

   public TankPreset Guardian1Preset;

   /// <summary>
   /// Shared gate that Relay_In_9 passes as the canProceed input of the third recipe check; it
   /// starts false, Relay_False_63 resets it to false on graph enable, and Relay_True_67 sets it
   /// true only after an encounter-29 action reports Out.
   /// </summary>
   private bool local_CanProceed_System_Boolean = (bool) false;
   /// <summary>
   /// Tanks returned by the three SpawnDispenser calls and later handed to the UnlockDispenser
   /// nodes: local_Dispenser1_Tank comes from Relay_In_5, local_Dispenser2_Tank from Relay_In_26
   /// and local_Dispenser3_Tank from Relay_In_0.
   /// </summary>
   private Tank local_Dispenser1_Tank = (Tank) null;
   private Tank local_Dispenser2_Tank = (Tank) null;
   private Tank local_Dispenser3_Tank = (Tank) null;
   /// <summary>
   /// One owner slot per node that takes an owner: 13 for Relay_In_0, 14 for Relay_In_5, 15 for the
   /// enemy spawn, 16 for encounter node 12, 25 for Relay_In_26 and 30 for encounter node 29. After
   /// Start, all six point at parentGameObject.
   /// </summary>
   private UnityEngine.GameObject owner_Connection_13 = null;
   private UnityEngine.GameObject owner_Connection_14 = null;
   private UnityEngine.GameObject owner_Connection_15 = null;
   private UnityEngine.GameObject owner_Connection_16 = null;
   private UnityEngine.GameObject owner_Connection_25 = null;
   private UnityEngine.GameObject owner_Connection_30 = null;
   /// <summary>
   /// Each group of fields holds the inputs, outputs and instance of one graph node; the numeric
   /// suffix ties the group to its node and to the Relay methods with the same suffix.
   /// </summary>
   private PlacementTransform logic_uScript_SpawnDispenser_position_0 = default(PlacementTransform);
   private uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_0 = new uScript_SpawnDispenser();
   /// <summary>
   /// The relays read NotCollected straight from the node instance after In, not from this field.
   /// </summary>
   bool logic_uScript_SpawnDispenser_NotCollected_0 = true;
   /// <summary>
   /// Left at default(BlockTypes), so Relay_In_0 passes that default value rather than a named
   /// block.
   /// </summary>
   private BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_0 = default(BlockTypes);
   private UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_0 = default(UnityEngine.GameObject);
   private Tank logic_uScript_SpawnDispenser_Return_0 = default(Tank);
   private uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_1 = new uScript_SpawnEnemyAtPosition();
   private TankPreset logic_uScript_SpawnEnemyAtPosition_preset_1 = default(TankPreset);
   private PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_1 = default(PlacementTransform);
   /// <summary>
   /// The enemy spawn always uses Guard AI, 0 for both spawn distances and the Enemy object type;
   /// Relay_In_1 refreshes only the preset, position and owner before each call.
   /// </summary>
   private ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_1 = ModuleAIBot.AITypes.Guard;
   private float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_1 = (float) 0;
   private float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_1 = (float) 0;
   private UnityEngine.GameObject logic_uScript_SpawnEnemyAtPosition_owner_1 = default(UnityEngine.GameObject);
   private ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_1 = ManVisible.ObjType.Enemy;
   private Tank logic_uScript_SpawnEnemyAtPosition_Return_1 = default(Tank);
   private bool logic_uScript_SpawnEnemyAtPosition_Out_1 = true;
   private bool logic_uScript_SpawnEnemyAtPosition_Dead_1 = true;
   private bool logic_uScript_SpawnEnemyAtPosition_Alive_1 = true;
   private PlacementTransform logic_uScript_SpawnDispenser_position_5 = default(PlacementTransform);
   private uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_5 = new uScript_SpawnDispenser();
   private BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_5 = BlockTypes.GSOCockpit_111;
   bool logic_uScript_SpawnDispenser_NotCollected_5 = true;
   private UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_5 = default(UnityEngine.GameObject);
   private Tank logic_uScript_SpawnDispenser_Return_5 = default(Tank);
   private uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_7 = new uScript_IsRecipeDiscovered();
   private BlockTypes logic_uScript_IsRecipeDiscovered_block_7 = BlockTypes.GSOCockpit_111;
   private bool logic_uScript_IsRecipeDiscovered_canProceed_7 = (bool) true;
   bool logic_uScript_IsRecipeDiscovered_Yes_7 = true;
   bool logic_uScript_IsRecipeDiscovered_No_7 = true;
   private uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_8 = new uScript_IsRecipeDiscovered();
   private BlockTypes logic_uScript_IsRecipeDiscovered_block_8 = BlockTypes.GSOAnchorRotating_111;
   private bool logic_uScript_IsRecipeDiscovered_canProceed_8 = (bool) true;
   bool logic_uScript_IsRecipeDiscovered_Yes_8 = true;
   bool logic_uScript_IsRecipeDiscovered_No_8 = true;
   /// <summary>
   /// Unlike nodes 7 and 8, node 9 checks default(BlockTypes), and Relay_In_9 overwrites its
   /// canProceed from local_CanProceed_System_Boolean before every call.
   /// </summary>
   private BlockTypes logic_uScript_IsRecipeDiscovered_block_9 = default(BlockTypes);
   private bool logic_uScript_IsRecipeDiscovered_canProceed_9 = (bool) false;
   private uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_9 = new uScript_IsRecipeDiscovered();
   bool logic_uScript_IsRecipeDiscovered_Yes_9 = true;
   bool logic_uScript_IsRecipeDiscovered_No_9 = true;
   /// <summary>
   /// Encounter nodes 12 and 29 both use tier 0, encounter 4 and step 0; only the owner is
   /// refreshed before each call.
   /// </summary>
   private int logic_uScript_ManageEncounters_encounterTier_12 = (int) 0;
   private int logic_uScript_ManageEncounters_encounter_12 = (int) 4;
   private int logic_uScript_ManageEncounters_step_12 = (int) 0;
   private UnityEngine.GameObject logic_uScript_ManageEncounters_owner_12 = default(UnityEngine.GameObject);
   private uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_12 = new uScript_ManageEncounters();
   bool logic_uScript_ManageEncounters_Out_12 = true;
   private Tank logic_uScript_UnlockDispenser_dispenser_17 = default(Tank);
   private uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_17 = new uScript_UnlockDispenser();
   bool logic_uScript_UnlockDispenser_Out_17 = true;
   bool logic_uScript_UnlockDispenser_Unlocked_17 = true;
   private Tank logic_uScript_UnlockDispenser_dispenser_18 = default(Tank);
   private uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_18 = new uScript_UnlockDispenser();
   bool logic_uScript_UnlockDispenser_Out_18 = true;
   bool logic_uScript_UnlockDispenser_Unlocked_18 = true;
   private Tank logic_uScript_UnlockDispenser_dispenser_19 = default(Tank);
   private uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_19 = new uScript_UnlockDispenser();
   bool logic_uScript_UnlockDispenser_Out_19 = true;
   bool logic_uScript_UnlockDispenser_Unlocked_19 = true;
   private PlacementTransform logic_uScript_SpawnDispenser_position_26 = default(PlacementTransform);
   private uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_26 = new uScript_SpawnDispenser();
   private BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_26 = BlockTypes.GSOAnchorRotating_111;
   bool logic_uScript_SpawnDispenser_NotCollected_26 = true;
   private UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_26 = default(UnityEngine.GameObject);
   private Tank logic_uScript_SpawnDispenser_Return_26 = default(Tank);
   private int logic_uScript_ManageEncounters_encounterTier_29 = (int) 0;
   private int logic_uScript_ManageEncounters_encounter_29 = (int) 4;
   private int logic_uScript_ManageEncounters_step_29 = (int) 0;
   private UnityEngine.GameObject logic_uScript_ManageEncounters_owner_29 = default(UnityEngine.GameObject);
   private uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_29 = new uScript_ManageEncounters();
   bool logic_uScript_ManageEncounters_Out_29 = true;
   /// <summary>
   /// Master object whose uScript_Update events drive the graph; it stays null until
   /// SyncEventListeners finds a non-null uScript_MasterComponent.LatestMaster.
   /// </summary>
   private UnityEngine.GameObject event_UnityEngine_GameObject_Instance_10 = null;
   /// <summary>
   /// Out targets for the SetBool nodes; each SetBool relay copies the value written here into
   /// local_CanProceed_System_Boolean.
   /// </summary>
   private bool logic_uScriptAct_SetBool_Target_63 = (bool) false;
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_63 = new uScriptAct_SetBool( );
   bool logic_uScriptAct_SetBool_Out_63 = true;
   bool logic_uScriptAct_SetBool_SetTrue_63 = true;
   bool logic_uScriptAct_SetBool_SetFalse_63 = true;
   uScript_GraphEvents logic_uScript_GraphEvents_uScript_GraphEvents_64 = new uScript_GraphEvents();
   private bool logic_uScriptAct_SetBool_Target_67 = (bool) false;
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_67 = new uScriptAct_SetBool( );
   bool logic_uScriptAct_SetBool_Out_67 = true;
   bool logic_uScriptAct_SetBool_SetTrue_67 = true;
   bool logic_uScriptAct_SetBool_SetFalse_67 = true;
   
   /// <summary>
   /// Called from Start. It first makes sure the Update hooks are attached, then fills each owner
   /// slot from parentGameObject.
   /// </summary>
   void SyncUnityHooks()
   {
      SyncEventListeners();
      // A slot is overwritten when it is null or registration is still pending, so once
      // registered, a slot that is already set is kept.
      if (null == owner_Connection_13 || false == m_RegisteredForEvents)
      {
         owner_Connection_13 = parentGameObject;
      }
      if (null == owner_Connection_14 || false == m_RegisteredForEvents)
      {
         owner_Connection_14 = parentGameObject;
      }
      if (null == owner_Connection_15 || false == m_RegisteredForEvents)
      {
         owner_Connection_15 = parentGameObject;
      }
      if (null == owner_Connection_16 || false == m_RegisteredForEvents)
      {
         owner_Connection_16 = parentGameObject;
      }
      if (null == owner_Connection_25 || false == m_RegisteredForEvents)
      {
         owner_Connection_25 = parentGameObject;
      }
      if (null == owner_Connection_30 || false == m_RegisteredForEvents)
      {
         owner_Connection_30 = parentGameObject;
      }
   }
   
   /// <summary>
   /// Called from OnEnable; it only syncs the event listeners and leaves the owner slots to Start.
   /// </summary>
   void RegisterForUnityHooks()
   {
      SyncEventListeners();
   }
   
   /// <summary>
   /// Runs from OnEnable, Start and every Update. It acts only when the master reference is null or
   /// registration is pending, so in steady state it is a null check; if no master exists yet, each
   /// Update retries until LatestMaster is non-null.
   /// </summary>
   void SyncEventListeners()
   {
      if ((null == event_UnityEngine_GameObject_Instance_10) || (false == m_RegisteredForEvents))
      {
         // Re-reading LatestMaster means a replaced master is picked up the next time this block
         // runs.
         event_UnityEngine_GameObject_Instance_10 = uScript_MasterComponent.LatestMaster;
         if (null != event_UnityEngine_GameObject_Instance_10)
         {
            uScript_Update eventHooks = event_UnityEngine_GameObject_Instance_10.GetComponent<uScript_Update>();
            // Adds uScript_Update when the master lacks one, so the handlers below always have a
            // component to attach to.
            if (null == eventHooks)
            {
               eventHooks = event_UnityEngine_GameObject_Instance_10.AddComponent<uScript_Update>();
            }
            if (null != eventHooks)
            {
               // Relay_OnUpdate_10 starts the recipe checks on each update event; the LateUpdate
               // and FixedUpdate relays have empty bodies.
               eventHooks.OnUpdate += new uScript_Update.uScriptEventHandler(Instance_OnUpdate_10);
               eventHooks.OnLateUpdate += new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_10);
               eventHooks.OnFixedUpdate += new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_10);
            }
         }
      }
   }
   
   /// <summary>
   /// Detaches the three handlers. C# removes a delegate that matches on target and method, so the
   /// new delegates created here remove the ones added in SyncEventListeners. The master reference
   /// is kept, and the next sync subscribes again because OnDisable clears m_RegisteredForEvents.
   /// </summary>
   void UnregisterEventListeners()
   {
      if (null != event_UnityEngine_GameObject_Instance_10)
      {
         uScript_Update eventHooks = event_UnityEngine_GameObject_Instance_10.GetComponent<uScript_Update>();
         if (null != eventHooks)
         {
            eventHooks.OnUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnUpdate_10);
            eventHooks.OnLateUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_10);
            eventHooks.OnFixedUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_10);
         }
      }
   }
   
   /// <summary>
   /// Stores the parent for the owner slots and forwards the same object to every node instance.
   /// </summary>
   public override void SetParent(UnityEngine.GameObject g)
   {
      parentGameObject = g;
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_0.SetParent(g);
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_1.SetParent(g);
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_5.SetParent(g);
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_7.SetParent(g);
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_8.SetParent(g);
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_9.SetParent(g);
      logic_uScript_ManageEncounters_uScript_ManageEncounters_12.SetParent(g);
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_17.SetParent(g);
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_18.SetParent(g);
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_19.SetParent(g);
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_26.SetParent(g);
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_63.SetParent(g);
      logic_uScript_GraphEvents_uScript_GraphEvents_64.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_67.SetParent(g);}
   
   
   /// <summary>
   /// Subscribes once to the graph-event node; OnDestroy removes the same three handlers.
   /// </summary>
   public void Awake()
   {
      logic_uScript_GraphEvents_uScript_GraphEvents_64.uScriptEnable += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptEnable_64);
      logic_uScript_GraphEvents_uScript_GraphEvents_64.uScriptDisable += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDisable_64);
      logic_uScript_GraphEvents_uScript_GraphEvents_64.uScriptDestroy += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDestroy_64);
   }
   
   /// <summary>
   /// The owner slots are filled here while they are still null; setting the flag afterwards makes
   /// later syncs keep the current references.
   /// </summary>
   public void Start()
   {
      SyncUnityHooks();
      m_RegisteredForEvents = true;
   }
   
   /// <summary>
   /// Reattaches the Update hooks after a disable and sets the flag before forwarding OnEnable to
   /// the graph-event node, whose uScriptEnable event is wired in Awake to reset the proceed flag
   /// through Relay_False_63.
   /// </summary>
   public void OnEnable()
   {
      RegisterForUnityHooks();
      m_RegisteredForEvents = true;
      logic_uScript_GraphEvents_uScript_GraphEvents_64.OnEnable();
   }
   
   /// <summary>
   /// Forwards OnDisable to every node except the two SetBool nodes, then detaches the Update hooks
   /// and clears the flag so that the next OnEnable subscribes again.
   /// </summary>
   public void OnDisable()
   {
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_0.OnDisable();
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_1.OnDisable();
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_5.OnDisable();
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_7.OnDisable();
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_8.OnDisable();
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_9.OnDisable();
      logic_uScript_ManageEncounters_uScript_ManageEncounters_12.OnDisable();
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_17.OnDisable();
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_18.OnDisable();
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_19.OnDisable();
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_26.OnDisable();
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.OnDisable();
      logic_uScript_GraphEvents_uScript_GraphEvents_64.OnDisable();
      UnregisterEventListeners();
      m_RegisteredForEvents = false;
      
   }
   
   /// <summary>
   /// Retries registration every frame; the graph logic itself runs from the master's OnUpdate
   /// event, not from here.
   /// </summary>
   public void Update()
   {
      SyncEventListeners();
   }
   
   /// <summary>
   /// Forwards OnDestroy to the graph-event node while the Awake handlers are still attached, then
   /// removes them.
   /// </summary>
   public void OnDestroy()
   {
      logic_uScript_GraphEvents_uScript_GraphEvents_64.OnDestroy();
      logic_uScript_GraphEvents_uScript_GraphEvents_64.uScriptEnable -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptEnable_64);
      logic_uScript_GraphEvents_uScript_GraphEvents_64.uScriptDisable -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDisable_64);
      logic_uScript_GraphEvents_uScript_GraphEvents_64.uScriptDestroy -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDestroy_64);
   }
   
   /// <summary>
   /// These adapters discard the sender and arguments and call the Relay method with the matching
   /// suffix.
   /// </summary>
   void Instance_OnUpdate_10(object o, System.EventArgs e)
   {
      Relay_OnUpdate_10();
   }
   
   void Instance_OnLateUpdate_10(object o, System.EventArgs e)
   {
      Relay_OnLateUpdate_10();
   }
   
   void Instance_OnFixedUpdate_10(object o, System.EventArgs e)
   {
      Relay_OnFixedUpdate_10();
   }
   
   void uScript_GraphEvents_uScriptEnable_64(object o, System.EventArgs e)
   {
      Relay_uScriptEnable_64();
   }
   
   void uScript_GraphEvents_uScriptDisable_64(object o, System.EventArgs e)
   {
      Relay_uScriptDisable_64();
   }
   
   void uScript_GraphEvents_uScriptDestroy_64(object o, System.EventArgs e)
   {
      Relay_uScriptDestroy_64();
   }
   
   /// <summary>
   /// Third spawn of the chain, reached from Relay_In_26. It spawns a dispenser at Dispenser1Pos
   /// with default(BlockTypes) and stores the tank in local_Dispenser3_Tank, which Relay_In_19
   /// later unlocks. The enemy spawn runs only when this node reports NotCollected.
   /// </summary>
   void Relay_In_0()
   {
      logic_uScript_SpawnDispenser_position_0 = Dispenser1Pos;
      logic_uScript_SpawnDispenser_owner_0 = owner_Connection_13;
      logic_uScript_SpawnDispenser_Return_0 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_0.In(logic_uScript_SpawnDispenser_position_0, logic_uScript_SpawnDispenser_blockToSpawn_0, logic_uScript_SpawnDispenser_owner_0);
      local_Dispenser3_Tank = logic_uScript_SpawnDispenser_Return_0;
      {
         bool test = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_0.NotCollected;
         if (test == true)
         {
            Relay_In_1();
         }
      }
   }
   
   /// <summary>
   /// Spawns the guardian using owner slot 15. Only the Dead output is followed, and it starts the
   /// unlock chain at Relay_In_18; the Out and Alive outputs lead nowhere.
   /// </summary>
   void Relay_In_1()
   {
      logic_uScript_SpawnEnemyAtPosition_preset_1 = Guardian1Preset;
      logic_uScript_SpawnEnemyAtPosition_position_1 = Guardian1Pos;
      logic_uScript_SpawnEnemyAtPosition_owner_1 = owner_Connection_15;
      logic_uScript_SpawnEnemyAtPosition_Return_1 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_1.In(logic_uScript_SpawnEnemyAtPosition_preset_1, logic_uScript_SpawnEnemyAtPosition_position_1, logic_uScript_SpawnEnemyAtPosition_aiType_1, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_1, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_1, logic_uScript_SpawnEnemyAtPosition_owner_1, logic_uScript_SpawnEnemyAtPosition_objType_1);
      {
         bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_1.Dead;
         if (test == true)
         {
            Relay_In_18();
         }
      }
   }
   
   /// <summary>
   /// Entry of the spawn chain, reached from a No of any of the three recipe checks. It spawns a
   /// GSOCockpit_111 dispenser at Dispenser3Pos, keeps the tank in local_Dispenser1_Tank and
   /// continues to Relay_In_26 on NotCollected. Because the checks run on every update event, this
   /// method can be reached once per frame while any check says No.
   /// </summary>
   void Relay_In_5()
   {
      logic_uScript_SpawnDispenser_position_5 = Dispenser3Pos;
      logic_uScript_SpawnDispenser_owner_5 = owner_Connection_14;
      logic_uScript_SpawnDispenser_Return_5 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_5.In(logic_uScript_SpawnDispenser_position_5, logic_uScript_SpawnDispenser_blockToSpawn_5, logic_uScript_SpawnDispenser_owner_5);
      local_Dispenser1_Tank = logic_uScript_SpawnDispenser_Return_5;
      {
         bool test = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_5.NotCollected;
         if (test == true)
         {
            Relay_In_26();
         }
      }
   }
   
   /// <summary>
   /// First check, run on every update event, on GSOCockpit_111 with canProceed true. Yes and No
   /// are tested one after the other rather than as if and else, with Yes first.
   /// </summary>
   void Relay_In_7()
   {
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_7.In(logic_uScript_IsRecipeDiscovered_block_7, logic_uScript_IsRecipeDiscovered_canProceed_7);
      {
         bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_7.Yes;
         if (test == true)
         {
            Relay_In_8();
         }
      }
      {
         bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_7.No;
         if (test == true)
         {
            Relay_In_5();
         }
      }
   }
   
   /// <summary>
   /// Second check, on GSOAnchorRotating_111 with canProceed true, reached only on a Yes from
   /// Relay_In_7; its No goes to the same spawn entry, Relay_In_5.
   /// </summary>
   void Relay_In_8()
   {
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_8.In(logic_uScript_IsRecipeDiscovered_block_8, logic_uScript_IsRecipeDiscovered_canProceed_8);
      {
         bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_8.Yes;
         if (test == true)
         {
            Relay_In_9();
         }
      }
      {
         bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_8.No;
         if (test == true)
         {
            Relay_In_5();
         }
      }
   }
   
   /// <summary>
   /// Third check. Yes stops step 0 of encounter 4 through node 12, and No re-enters the spawn
   /// chain. For example, after an enable the flag is false; once the guardian dies and all three
   /// unlocks report Out, ProceedEncounter_29 sets the flag true if its Out is true, and the next
   /// frame's call passes true.
   /// </summary>
   void Relay_In_9()
   {
      logic_uScript_IsRecipeDiscovered_canProceed_9 = local_CanProceed_System_Boolean;
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_9.In(logic_uScript_IsRecipeDiscovered_block_9, logic_uScript_IsRecipeDiscovered_canProceed_9);
      {
         bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_9.Yes;
         if (test == true)
         {
            Relay_StopStep_12();
         }
      }
      {
         bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_9.No;
         if (test == true)
         {
            Relay_In_5();
         }
      }
   }
   
   /// <summary>
   /// Per-frame entry point of the whole graph, reached through Instance_OnUpdate_10.
   /// </summary>
   void Relay_OnUpdate_10()
   {
      Relay_In_7();
   }
   
   void Relay_OnLateUpdate_10()
   {
   }
   
   void Relay_OnFixedUpdate_10()
   {
   }
   
   /// <summary>
   /// Each encounter-12 relay refreshes the owner from slot 16 and calls one ManageEncounters
   /// action with the fixed tier, encounter and step. Unlike the node-29 relays, they follow no
   /// output afterwards.
   /// </summary>
   void Relay_StartEncounter_12()
   {
      logic_uScript_ManageEncounters_owner_12 = owner_Connection_16;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_12.StartEncounter(logic_uScript_ManageEncounters_encounterTier_12, logic_uScript_ManageEncounters_encounter_12, logic_uScript_ManageEncounters_step_12, logic_uScript_ManageEncounters_owner_12);
   }
   
   void Relay_EndEncouter_12()
   {
      logic_uScript_ManageEncounters_owner_12 = owner_Connection_16;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_12.EndEncouter(logic_uScript_ManageEncounters_encounterTier_12, logic_uScript_ManageEncounters_encounter_12, logic_uScript_ManageEncounters_step_12, logic_uScript_ManageEncounters_owner_12);
   }
   
   void Relay_StopStep_12()
   {
      logic_uScript_ManageEncounters_owner_12 = owner_Connection_16;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_12.StopStep(logic_uScript_ManageEncounters_encounterTier_12, logic_uScript_ManageEncounters_encounter_12, logic_uScript_ManageEncounters_step_12, logic_uScript_ManageEncounters_owner_12);
   }
   
   void Relay_ProceedEncounter_12()
   {
      logic_uScript_ManageEncounters_owner_12 = owner_Connection_16;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_12.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_12, logic_uScript_ManageEncounters_encounter_12, logic_uScript_ManageEncounters_step_12, logic_uScript_ManageEncounters_owner_12);
   }
   
   void Relay_StartStep_12()
   {
      logic_uScript_ManageEncounters_owner_12 = owner_Connection_16;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_12.StartStep(logic_uScript_ManageEncounters_encounterTier_12, logic_uScript_ManageEncounters_encounter_12, logic_uScript_ManageEncounters_step_12, logic_uScript_ManageEncounters_owner_12);
   }
   
   /// <summary>
   /// Second unlock, on local_Dispenser2_Tank, the GSOAnchorRotating_111 dispenser from
   /// Relay_In_26; Out leads to the third unlock.
   /// </summary>
   void Relay_In_17()
   {
      logic_uScript_UnlockDispenser_dispenser_17 = local_Dispenser2_Tank;
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_17.In(logic_uScript_UnlockDispenser_dispenser_17);
      {
         bool test = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_17.Out;
         if (test == true)
         {
            Relay_In_19();
         }
      }
   }
   
   /// <summary>
   /// First unlock, on local_Dispenser1_Tank, the GSOCockpit_111 dispenser. The unlocks are reached
   /// only in a call chain that has already run all three spawns, so the three tank fields were all
   /// assigned earlier in the same pass. Only Out is followed, not Unlocked.
   /// </summary>
   void Relay_In_18()
   {
      logic_uScript_UnlockDispenser_dispenser_18 = local_Dispenser1_Tank;
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_18.In(logic_uScript_UnlockDispenser_dispenser_18);
      {
         bool test = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_18.Out;
         if (test == true)
         {
            Relay_In_17();
         }
      }
   }
   
   /// <summary>
   /// Last unlock, on local_Dispenser3_Tank from Relay_In_0; its Out proceeds the encounter through
   /// node 29.
   /// </summary>
   void Relay_In_19()
   {
      logic_uScript_UnlockDispenser_dispenser_19 = local_Dispenser3_Tank;
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_19.In(logic_uScript_UnlockDispenser_dispenser_19);
      {
         bool test = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_19.Out;
         if (test == true)
         {
            Relay_ProceedEncounter_29();
         }
      }
   }
   
   /// <summary>
   /// Second spawn: a GSOAnchorRotating_111 dispenser at Dispenser2Pos with owner slot 25, kept in
   /// local_Dispenser2_Tank; NotCollected continues to Relay_In_0.
   /// </summary>
   void Relay_In_26()
   {
      logic_uScript_SpawnDispenser_position_26 = Dispenser2Pos;
      logic_uScript_SpawnDispenser_owner_26 = owner_Connection_25;
      logic_uScript_SpawnDispenser_Return_26 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_26.In(logic_uScript_SpawnDispenser_position_26, logic_uScript_SpawnDispenser_blockToSpawn_26, logic_uScript_SpawnDispenser_owner_26);
      local_Dispenser2_Tank = logic_uScript_SpawnDispenser_Return_26;
      {
         bool test = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_26.NotCollected;
         if (test == true)
         {
            Relay_In_0();
         }
      }
   }
   
   /// <summary>
   /// Every encounter-29 relay refreshes the owner from slot 30, calls one ManageEncounters action
   /// and, when Out is true, sets local_CanProceed_System_Boolean through Relay_True_67.
   /// </summary>
   void Relay_StartEncounter_29()
   {
      logic_uScript_ManageEncounters_owner_29 = owner_Connection_30;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.StartEncounter(logic_uScript_ManageEncounters_encounterTier_29, logic_uScript_ManageEncounters_encounter_29, logic_uScript_ManageEncounters_step_29, logic_uScript_ManageEncounters_owner_29);
      {
         bool test = logic_uScript_ManageEncounters_uScript_ManageEncounters_29.Out;
         if (test == true)
         {
            Relay_True_67();
         }
      }
   }
   
   void Relay_EndEncouter_29()
   {
      logic_uScript_ManageEncounters_owner_29 = owner_Connection_30;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.EndEncouter(logic_uScript_ManageEncounters_encounterTier_29, logic_uScript_ManageEncounters_encounter_29, logic_uScript_ManageEncounters_step_29, logic_uScript_ManageEncounters_owner_29);
      {
         bool test = logic_uScript_ManageEncounters_uScript_ManageEncounters_29.Out;
         if (test == true)
         {
            Relay_True_67();
         }
      }
   }
   
   void Relay_StopStep_29()
   {
      logic_uScript_ManageEncounters_owner_29 = owner_Connection_30;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.StopStep(logic_uScript_ManageEncounters_encounterTier_29, logic_uScript_ManageEncounters_encounter_29, logic_uScript_ManageEncounters_step_29, logic_uScript_ManageEncounters_owner_29);
      {
         bool test = logic_uScript_ManageEncounters_uScript_ManageEncounters_29.Out;
         if (test == true)
         {
            Relay_True_67();
         }
      }
   }
   
   /// <summary>
   /// This is the encounter-29 action the spawn chain calls, at the end of the unlock sequence.
   /// </summary>
   void Relay_ProceedEncounter_29()
   {
      logic_uScript_ManageEncounters_owner_29 = owner_Connection_30;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_29, logic_uScript_ManageEncounters_encounter_29, logic_uScript_ManageEncounters_step_29, logic_uScript_ManageEncounters_owner_29);
      {
         bool test = logic_uScript_ManageEncounters_uScript_ManageEncounters_29.Out;
         if (test == true)
         {
            Relay_True_67();
         }
      }
   }
   
   void Relay_StartStep_29()
   {
      logic_uScript_ManageEncounters_owner_29 = owner_Connection_30;
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.StartStep(logic_uScript_ManageEncounters_encounterTier_29, logic_uScript_ManageEncounters_encounter_29, logic_uScript_ManageEncounters_step_29, logic_uScript_ManageEncounters_owner_29);
      {
         bool test = logic_uScript_ManageEncounters_uScript_ManageEncounters_29.Out;
         if (test == true)
         {
            Relay_True_67();
         }
      }
   }
   
   /// <summary>
   /// Each SetBool relay writes through the node's out parameter and then copies the result into
   /// the shared flag. Node 63 serves the enable reset, and node 67 serves the set after an
   /// encounter-29 action.
   /// </summary>
   void Relay_True_63()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_63.True( out logic_uScriptAct_SetBool_Target_63);
      local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_63;
   }
   
   void Relay_False_63()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_63.False( out logic_uScriptAct_SetBool_Target_63);
      local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_63;
   }
   
   /// <summary>
   /// Runs on graph enable and clears the flag, so each enabled period starts with the third recipe
   /// check getting canProceed false.
   /// </summary>
   void Relay_uScriptEnable_64()
   {
      Relay_False_63();
   }
   
   
   void Relay_uScriptDisable_64()
   {
   }
   
   
   void Relay_uScriptDestroy_64()
   {
   }
   
   /// <summary>
   /// Sets the flag true after an Out from encounter node 29; Relay_In_9 reads it on the next
   /// update event.
   /// </summary>
   void Relay_True_67()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_67.True( out logic_uScriptAct_SetBool_Target_67);
      local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_67;
   }
   
   void Relay_False_67()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_67.False( out logic_uScriptAct_SetBool_Target_67);
      local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_67;
   }
   
}
