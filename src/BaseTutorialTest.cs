/*
 * Runs a uScript graph that, on each update event raised by the latest uScript master object,
 * spawns a base from Base_Prefab, then a harvester enemy and a guard enemy. Once both enemies are
 * flagged dead, it moves the base to another team, shows messages and block info panels, and ends
 * the encounter. OnEnable, Start and Update attach the Instance_On*Update handlers to a
 * uScript_Update component, and only the OnUpdate relay does any work. Each Relay_ method copies
 * its inputs into per-node fields, calls one logic block, then follows that block's output flags
 * into the next relay, so the whole chain runs as nested calls within one update. The two dead
 * flags are the state shared across updates: the spawn relays write them and the comparison relays
 * read them.
 */
using System; using System.Collections; using System.Collections.Generic; using UnityEngine;
/// <summary>
/// Each node's inputs and outputs live in fields, so values such as the spawned tanks and dead
/// flags persist from one update event to the next. The public fields are the settings that
/// BaseTutorialTest_Component exposes as properties.
/// </summary>
[Serializable()][NodePath("Graphs")]
[FriendlyNameAttribute("Untitled", "")]
public class BaseTutorialTest : uScriptLogic
{
   /// <summary>
   /// SetParent sets this, and SyncUnityHooks copies it into the owner connections during Start, so
   /// SetParent must run before Start or the spawns and encounter calls get a null owner.
   /// </summary>
   private GameObject parentGameObject;
   private uScript_GUI thisScriptsOnGuiListener;
   /// <summary>
   /// False from construction until OnEnable or Start, and false again after OnDisable. While it is
   /// false, SyncEventListeners and SyncUnityHooks rebind even when their fields already hold
   /// values.
   /// </summary>
   private bool m_RegisteredForEvents = false;
   /// <summary>
   /// Read into the message node each time Relay_In_23 runs, so a new value applies to the next
   /// message call.
   /// </summary>
   public float MessagesDuration = 7f;
   public LocalisationEnums.FTUEMessages[] MessagesToShow = new LocalisationEnums.FTUEMessages[] {};
   public BlockTypes[] Show_Info_on_Blocks = new BlockTypes[] {};
   public TankPreset Harvest_Prefab;
   public PlacementTransform Harvest_Placement;
   public TankPreset Guard_Prefab;
   public PlacementTransform Guard_Placement;
   public TankPreset Base_Prefab;
   public PlacementTransform Base_Placement;
   /// <summary>
   /// Base tank returned by the spawn in Relay_In_31 and replaced on every call to it. The team
   /// change and the info panel calls both act on whatever tank is stored here.
   /// </summary>
   private Tank local_Base_Tank_Tank = default(Tank) ;
   /// <summary>
   /// Set true by the harvester spawn's Dead output and false by its Alive output; Relay_In_11
   /// requires it to be true before the guard check is made.
   /// </summary>
   private bool local_Harvester_Dead_System_Boolean = (bool)false;
   /// <summary>
   /// Guard counterpart of the harvester flag, written from the guard spawn's outputs and read by
   /// Relay_In_14.
   /// </summary>
   private bool local_Guard_Dead_System_Boolean = (bool)false;
   public bool Harvest_AI_SetFindAny = (bool)false;
   public ItemTypeInfo Harvest_AI_FindType;
   /// <summary>
   /// Nothing assigns this field, so the harvester spawn receives the enum's default value, the
   /// member equal to zero, as its AI type.
   /// </summary>
   private ModuleAIBot.AITypes local_15_ModuleAIBot_AITypes;
   /// <summary>
   /// Guard AI type, copied into the guard spawn's inputs in Relay_In_3.
   /// </summary>
   private ModuleAIBot.AITypes local_16_ModuleAIBot_AITypes = ((ModuleAIBot.AITypes)ModuleAIBot.AITypes.Guard);
   private Tank local_Harvest_Tank_Tank = default(Tank) ;
   /// <summary>
   /// Owner connections 19, 20, 21 and 30 all take parentGameObject in SyncUnityHooks. The base
   /// spawn uses 19, the harvester spawn 20, the guard spawn 21 and every encounter manager call
   /// 30.
   /// </summary>
   private GameObject owner_Connection_19 = null;
   private TankPreset logic_uScript_SpawnEnemyAtPosition_preset_3;
   private PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_3;
   private ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_3;
   /// <summary>
   /// Minimum and maximum spawn distances start at zero and nothing changes them, so every guard
   /// spawn call passes zero for both.
   /// </summary>
   private float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_3 = (float)0;
   private float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_3 = (float)0;
   private GameObject logic_uScript_SpawnEnemyAtPosition_owner_3;
   ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_3 = (ManVisible.ObjType)ManVisible.ObjType.Enemy;
   private Tank logic_uScript_SpawnEnemyAtPosition_Return_3;
   private bool logic_uScript_SpawnEnemyAtPosition_Out_3 = true;
   private bool logic_uScript_SpawnEnemyAtPosition_Dead_3 = true;
   private bool logic_uScript_SpawnEnemyAtPosition_Alive_3 = true;
   private GameObject owner_Connection_20 = null;
   private TankPreset logic_uScript_SpawnEnemyAtPosition_preset_4;
   private PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_4;
   private ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_4;
   /// <summary>
   /// The harvester spawn likewise passes zero for both distances.
   /// </summary>
   private float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_4 = (float)0;
   private float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_4 = (float)0;
   private GameObject logic_uScript_SpawnEnemyAtPosition_owner_4;
   ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_4 = (ManVisible.ObjType)ManVisible.ObjType.Enemy;
   private Tank logic_uScript_SpawnEnemyAtPosition_Return_4;
   private bool logic_uScript_SpawnEnemyAtPosition_Out_4 = true;
   private bool logic_uScript_SpawnEnemyAtPosition_Dead_4 = true;
   private bool logic_uScript_SpawnEnemyAtPosition_Alive_4 = true;
   private GameObject owner_Connection_21 = null;
   private bool logic_uScriptAct_SetBool_Target_6 = (bool)false;
   private bool logic_uScriptAct_SetBool_Target_10 = (bool)false;
   private GameObject owner_Connection_30 = null;
   /// <summary>
   /// The guard and harvester spawns use separate instances of the same block type, so each call's
   /// Out, Dead and Alive results belong to its own instance.
   /// </summary>
   private uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_3 = new uScript_SpawnEnemyAtPosition();
   private uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_4 = new uScript_SpawnEnemyAtPosition();
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_6 = new uScriptAct_SetBool();
   private bool logic_uScriptAct_SetBool_Out_6 = true;
   private bool logic_uScriptAct_SetBool_SetTrue_6 = true;
   private bool logic_uScriptAct_SetBool_SetFalse_6 = true;
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_10 = new uScriptAct_SetBool();
   private bool logic_uScriptAct_SetBool_Out_10 = true;
   private bool logic_uScriptAct_SetBool_SetTrue_10 = true;
   private bool logic_uScriptAct_SetBool_SetFalse_10 = true;
   private bool logic_uScriptCon_CompareBool_Bool_11 = (bool)false;
   private bool logic_uScriptCon_CompareBool_Bool_14 = (bool)false;
   private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_11 = new uScriptCon_CompareBool();
   private bool logic_uScriptCon_CompareBool_True_11 = true;
   private bool logic_uScriptCon_CompareBool_False_11 = true;
   private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_14 = new uScriptCon_CompareBool();
   private bool logic_uScriptCon_CompareBool_True_14 = true;
   private bool logic_uScriptCon_CompareBool_False_14 = true;
   private LocalisationEnums.FTUEMessages[] logic_uScript_OnScreenMessage_message_23 = new LocalisationEnums.FTUEMessages[] {};
   private float logic_uScript_OnScreenMessage_duration_23 = 7f;
   private bool logic_uScript_OnScreenMessage_clearQueue_23 = (bool)false;
   private bool logic_uScript_OnScreenMessage_reshow_23 = (bool)false;
   private bool logic_uScript_OnScreenMessage_repeating_23 = (bool)false;
   private float logic_uScript_OnScreenMessage_repeatTime_23 = (float)0;
   private uScript_OnScreenMessage logic_uScript_OnScreenMessage_uScript_OnScreenMessage_23 = new uScript_OnScreenMessage();
   private bool logic_uScript_OnScreenMessage_Out_23 = true;
   private bool logic_uScript_OnScreenMessage_Finished_23 = true;
   private Tank logic_uScript_ShowInfoPanelOnTankBlocks_tank_26;
   private BlockTypes[] logic_uScript_ShowInfoPanelOnTankBlocks_blockTypes_26 = new BlockTypes[] {};
   /// <summary>
   /// Priority 5 and forceOpen true are fixed, so every info panel call passes these same values.
   /// </summary>
   private int logic_uScript_ShowInfoPanelOnTankBlocks_priority_26 = (int)5;
   private bool logic_uScript_ShowInfoPanelOnTankBlocks_forceOpen_26 = (bool)true;
   private System.Collections.Generic.List<ManOverlay.InfoPanel> logic_uScript_ShowInfoPanelOnTankBlocks_Return_26;
   private uScript_ShowInfoPanelOnTankBlocks logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_26 = new uScript_ShowInfoPanelOnTankBlocks();
   private bool logic_uScript_ShowInfoPanelOnTankBlocks_Out_26 = true;
   /// <summary>
   /// Tier, encounter and step stay at zero, and every ManageEncounters relay passes these zeros
   /// together with owner_Connection_30.
   /// </summary>
   private int logic_uScript_ManageEncounters_encounterTier_29 = (int)0;
   private int logic_uScript_ManageEncounters_encounter_29 = (int)0;
   private int logic_uScript_ManageEncounters_step_29 = (int)0;
   private GameObject logic_uScript_ManageEncounters_owner_29;
   private uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_29 = new uScript_ManageEncounters();
   private bool logic_uScript_ManageEncounters_Out_29 = true;
   private TankPreset logic_uScript_SpawnPresetAtPosition_preset_31;
   /// <summary>
   /// The base spawns on team 1; Relay_In_37 later moves it to the team held in
   /// logic_uScript_SetTankTeam_team_37, which is 0.
   /// </summary>
   private int logic_uScript_SpawnPresetAtPosition_team_31 = (int)1;
   private PlacementTransform logic_uScript_SpawnPresetAtPosition_position_31;
   private GameObject logic_uScript_SpawnPresetAtPosition_owner_31;
   private Tank logic_uScript_SpawnPresetAtPosition_Return_31;
   private uScript_SpawnPresetAtPosition logic_uScript_SpawnPresetAtPosition_uScript_SpawnPresetAtPosition_31 = new uScript_SpawnPresetAtPosition();
   private bool logic_uScript_SpawnPresetAtPosition_Out_31 = true;
   private bool logic_uScript_SpawnPresetAtPosition_Spawned_31 = true;
   private bool logic_uScript_SpawnPresetAtPosition_NotSpawned_31 = true;
   private Tank logic_uScript_AI_SetItemType_tank_33;
   private bool logic_uScript_AI_SetItemType_setAny_33 = (bool)false;
   private ItemTypeInfo logic_uScript_AI_SetItemType_itemType_33;
   private uScript_AI_SetItemType logic_uScript_AI_SetItemType_uScript_AI_SetItemType_33 = new uScript_AI_SetItemType();
   private bool logic_uScript_AI_SetItemType_Out_33 = true;
   private Tank logic_uScript_SetTankTeam_tank_37;
   private int logic_uScript_SetTankTeam_team_37 = (int)0;
   private uScript_SetTankTeam logic_uScript_SetTankTeam_uScript_SetTankTeam_37 = new uScript_SetTankTeam();
   private bool logic_uScript_SetTankTeam_Out_37 = true;
   /// <summary>
   /// Master object whose uScript_Update component raises the update events. While it is null,
   /// SyncEventListeners tries again on every Update.
   /// </summary>
   private GameObject event_UnityEngine_GameObject_Instance_0;
   
   /// <summary>
   /// Called from Start. It attaches the update handlers, then fills each owner connection from
   /// parentGameObject, replacing a connection when it is null or when the graph is not yet marked
   /// as registered.
   /// </summary>
   void SyncUnityHooks()
   {
      SyncEventListeners();
      if (null == (UnityEngine.Object)owner_Connection_19 || !m_RegisteredForEvents)
      {
         owner_Connection_19 = parentGameObject;
      }
      if (null == (UnityEngine.Object)owner_Connection_20 || !m_RegisteredForEvents)
      {
         owner_Connection_20 = parentGameObject;
      }
      if (null == (UnityEngine.Object)owner_Connection_21 || !m_RegisteredForEvents)
      {
         owner_Connection_21 = parentGameObject;
      }
      if (null == (UnityEngine.Object)owner_Connection_30 || !m_RegisteredForEvents)
      {
         owner_Connection_30 = parentGameObject;
      }
   }

   /// <summary>
   /// Called from OnEnable. It attaches only the update handlers and leaves the owner connections
   /// to Start.
   /// </summary>
   void RegisterForUnityHooks()
   {
      SyncEventListeners();
   }

   /// <summary>
   /// Attaches the three handlers to the uScript_Update component on
   /// uScript_MasterComponent.LatestMaster, adding that component when the master lacks one. Update
   /// calls this every frame, but it acts only when no master is stored or the flag is false, so an
   /// enabled graph does not add its handlers a second time.
   /// </summary>
   void SyncEventListeners()
   {
      if (null == (UnityEngine.Object)event_UnityEngine_GameObject_Instance_0 || !m_RegisteredForEvents)
      {
         event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster;
         if (null != (UnityEngine.Object)event_UnityEngine_GameObject_Instance_0)
         {
            uScript_Update temp_Component_1 = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
            if (null == (UnityEngine.Object)temp_Component_1){temp_Component_1 = event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Update>();}
            if (null != (UnityEngine.Object)temp_Component_1)
            {
               temp_Component_1.OnUpdate += new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
               temp_Component_1.OnLateUpdate += new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
               temp_Component_1.OnFixedUpdate += new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
            }
         }
      }
      
      
   }
   /// <summary>
   /// Removes the three handlers. Delegate removal matches on target and method, so the new
   /// delegate instances created here cancel the ones added earlier. It does nothing when no master
   /// was stored.
   /// </summary>
   void UnregisterEventListeners()
   {
      if (null != (UnityEngine.Object)event_UnityEngine_GameObject_Instance_0)
      {
         uScript_Update temp_Component_2 = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
         if (null != (UnityEngine.Object)temp_Component_2)
         {
            temp_Component_2.OnUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
            temp_Component_2.OnLateUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
            temp_Component_2.OnFixedUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
         }
      }
      
   }
   
   /// <summary>
   /// Stores g and hands it to every node instance. BaseTutorialTest_Component calls this in Awake,
   /// ahead of the Start call that copies parentGameObject into the owner connections.
   /// </summary>
   public override void SetParent(GameObject g)
   {
      parentGameObject = g;
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_3.SetParent(g);
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_4.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_6.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_10.SetParent(g);
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_11.SetParent(g);
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_14.SetParent(g);
      logic_uScript_OnScreenMessage_uScript_OnScreenMessage_23.SetParent(g);
      logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_26.SetParent(g);
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.SetParent(g);
      logic_uScript_SpawnPresetAtPosition_uScript_SpawnPresetAtPosition_31.SetParent(g);
      logic_uScript_AI_SetItemType_uScript_AI_SetItemType_33.SetParent(g);
      logic_uScript_SetTankTeam_uScript_SetTankTeam_37.SetParent(g);}
   public void Awake()
   {
   }
   /// <summary>
   /// Unity calls OnEnable before Start, so the flag is already true here. SyncUnityHooks then
   /// fills only the still-null owner connections, and it attaches handlers only when OnEnable
   /// found no master.
   /// </summary>
   public void Start()
   {
      SyncUnityHooks();
      m_RegisteredForEvents = true;
   }

   /// <summary>
   /// Runs while the flag is still false, either from construction or from OnDisable, so the
   /// handlers are attached again on each re-enable.
   /// </summary>
   public void OnEnable()
   {
      RegisterForUnityHooks();
      m_RegisteredForEvents = true;
   }

   /// <summary>
   /// Calls OnDisable on the spawn, message, info panel, encounter, item type and team nodes, then
   /// detaches the handlers and clears the flag so that the next OnEnable or Update binds again.
   /// </summary>
   public void OnDisable()
   {
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_3.OnDisable();
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_4.OnDisable();
      logic_uScript_OnScreenMessage_uScript_OnScreenMessage_23.OnDisable();
      logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_26.OnDisable();
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.OnDisable();
      logic_uScript_SpawnPresetAtPosition_uScript_SpawnPresetAtPosition_31.OnDisable();
      logic_uScript_AI_SetItemType_uScript_AI_SetItemType_33.OnDisable();
      logic_uScript_SetTankTeam_uScript_SetTankTeam_37.OnDisable();
      UnregisterEventListeners();
      m_RegisteredForEvents = false;
   }
   /// <summary>
   /// Retries handler attachment each frame, which matters when no master existed at OnEnable.
   /// </summary>
   public void Update()
   {
      SyncEventListeners();
   }
   public void OnDestroy()
   {
   }
   /// <summary>
   /// Each handler matches the uScript_Update event signature, ignores its arguments and forwards
   /// to its relay.
   /// </summary>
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
   /// <summary>
   /// Entry point of the chain: each OnUpdate event starts a base spawn call, and every later node
   /// runs nested inside that call.
   /// </summary>
   void Relay_OnUpdate_0()
   {
      {
         Relay_In_31();
      }
   }
   
   /// <summary>
   /// The late and fixed update relays are empty, so those two events have no effect.
   /// </summary>
   void Relay_OnLateUpdate_0()
   {
      {
      }
   }
   
   void Relay_OnFixedUpdate_0()
   {
      {
      }
   }
   
   /// <summary>
   /// Spawns the guard from Guard_Prefab at Guard_Placement with the Guard AI type and
   /// owner_Connection_21. Out leads to the dead-flag checks, Dead sets the guard flag true and
   /// Alive sets it false.
   /// </summary>
   void Relay_In_3()
   {
      {
         {
            logic_uScript_SpawnEnemyAtPosition_preset_3 = Guard_Prefab;
         }
         {
            logic_uScript_SpawnEnemyAtPosition_position_3 = Guard_Placement;
         }
         {
            logic_uScript_SpawnEnemyAtPosition_aiType_3 = local_16_ModuleAIBot_AITypes;
         }
         {
         }
         {
         }
         {
         }
         {
         }
         {
         }
         {
            logic_uScript_SpawnEnemyAtPosition_owner_3 = owner_Connection_21;
         }
         logic_uScript_SpawnEnemyAtPosition_Return_3 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_3.In(logic_uScript_SpawnEnemyAtPosition_preset_3, logic_uScript_SpawnEnemyAtPosition_position_3, logic_uScript_SpawnEnemyAtPosition_aiType_3, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_3, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_3, logic_uScript_SpawnEnemyAtPosition_owner_3, logic_uScript_SpawnEnemyAtPosition_objType_3);
         {
         }
         {
         }
         // Out is tested before Dead and Alive, and this relay runs inside the harvester relay
         // before that relay tests its own flags. So the checks reached from Out read both flags
         // as they stood before this update. Example: when both spawns report Dead during update
         // N, both flags become true at the end of update N, and Relay_In_37 runs in update N+1.
         bool test_0 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_3.Out;
         bool test_1 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_3.Dead;
         bool test_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_3.Alive;
         if ( test_0 == true )
         {
            Relay_In_11();
         }
         if ( test_1 == true )
         {
            Relay_True_10();
         }
         if ( test_2 == true )
         {
            Relay_False_10();
         }
      }
   }
   
   /// <summary>
   /// Spawns the harvester from Harvest_Prefab at Harvest_Placement with owner_Connection_20. Out
   /// leads to the item type setup, Dead sets the harvester flag true and Alive sets it false.
   /// </summary>
   void Relay_In_4()
   {
      {
         {
            logic_uScript_SpawnEnemyAtPosition_preset_4 = Harvest_Prefab;
         }
         {
            logic_uScript_SpawnEnemyAtPosition_position_4 = Harvest_Placement;
         }
         {
            logic_uScript_SpawnEnemyAtPosition_aiType_4 = local_15_ModuleAIBot_AITypes;
         }
         {
         }
         {
         }
         {
         }
         {
         }
         {
         }
         {
            logic_uScript_SpawnEnemyAtPosition_owner_4 = owner_Connection_20;
         }
         logic_uScript_SpawnEnemyAtPosition_Return_4 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_4.In(logic_uScript_SpawnEnemyAtPosition_preset_4, logic_uScript_SpawnEnemyAtPosition_position_4, logic_uScript_SpawnEnemyAtPosition_aiType_4, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_4, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_4, logic_uScript_SpawnEnemyAtPosition_owner_4, logic_uScript_SpawnEnemyAtPosition_objType_4);
         // Stored before any branch runs, so Relay_In_33 configures the tank returned by this same
         // call.
         local_Harvest_Tank_Tank = (Tank)logic_uScript_SpawnEnemyAtPosition_Return_4;
         {
         }
         {
         }
         bool test_0 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_4.Out;
         bool test_1 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_4.Dead;
         bool test_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_4.Alive;
         if ( test_0 == true )
         {
            Relay_In_33();
         }
         if ( test_1 == true )
         {
            Relay_True_6();
         }
         if ( test_2 == true )
         {
            Relay_False_6();
         }
      }
   }
   
   /// <summary>
   /// SetBool writes its result through the out parameter. Copying that result into the harvester
   /// flag is what makes it visible to Relay_In_11.
   /// </summary>
   void Relay_True_6()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_6.True(out logic_uScriptAct_SetBool_Target_6);
      local_Harvester_Dead_System_Boolean = logic_uScriptAct_SetBool_Target_6;
   }
   
   void Relay_False_6()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_6.False(out logic_uScriptAct_SetBool_Target_6);
      local_Harvester_Dead_System_Boolean = logic_uScriptAct_SetBool_Target_6;
   }
   
   /// <summary>
   /// Same pattern for the guard flag, which Relay_In_14 reads.
   /// </summary>
   void Relay_True_10()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_10.True(out logic_uScriptAct_SetBool_Target_10);
      local_Guard_Dead_System_Boolean = logic_uScriptAct_SetBool_Target_10;
   }
   
   void Relay_False_10()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_10.False(out logic_uScriptAct_SetBool_Target_10);
      local_Guard_Dead_System_Boolean = logic_uScriptAct_SetBool_Target_10;
   }
   
   /// <summary>
   /// First half of an AND: the guard check runs only when the harvester flag is true, and a false
   /// value ends the chain for this update.
   /// </summary>
   void Relay_In_11()
   {
      {
         logic_uScriptCon_CompareBool_Bool_11 = local_Harvester_Dead_System_Boolean;
      }
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_11.In(logic_uScriptCon_CompareBool_Bool_11);
      bool test_0 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_11.True;
      if ( test_0 == true )
      {
         Relay_In_14();
      }
   }
   
   /// <summary>
   /// Second half: a true guard flag hands the base to Relay_In_37, and a false value stops the
   /// chain here.
   /// </summary>
   void Relay_In_14()
   {
      {
         logic_uScriptCon_CompareBool_Bool_14 = local_Guard_Dead_System_Boolean;
      }
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_14.In(logic_uScriptCon_CompareBool_Bool_14);
      bool test_0 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_14.True;
      if ( test_0 == true )
      {
         Relay_In_37();
      }
   }
   
   /// <summary>
   /// Copies MessagesToShow into a new array through a List, so the node receives its own array. A
   /// null MessagesToShow would make AddRange throw. The queue is not cleared and the messages are
   /// neither reshown nor repeated; Out continues to the info panels.
   /// </summary>
   void Relay_In_23()
   {
      {
         System.Collections.Generic.List<LocalisationEnums.FTUEMessages> temp_1 = new System.Collections.Generic.List<LocalisationEnums.FTUEMessages>();
         temp_1.AddRange((LocalisationEnums.FTUEMessages[])MessagesToShow);
         logic_uScript_OnScreenMessage_message_23 = (LocalisationEnums.FTUEMessages[])temp_1.ToArray();
      }
      {
         logic_uScript_OnScreenMessage_duration_23 = MessagesDuration;
      }
      logic_uScript_OnScreenMessage_uScript_OnScreenMessage_23.In(logic_uScript_OnScreenMessage_message_23, logic_uScript_OnScreenMessage_duration_23, logic_uScript_OnScreenMessage_clearQueue_23, logic_uScript_OnScreenMessage_reshow_23, logic_uScript_OnScreenMessage_repeating_23, logic_uScript_OnScreenMessage_repeatTime_23);
      bool test_0 = logic_uScript_OnScreenMessage_uScript_OnScreenMessage_23.Out;
      if ( test_0 == true )
      {
         Relay_In_26();
      }
   }
   
   /// <summary>
   /// Shows info panels on the base tank's blocks of the types in Show_Info_on_Blocks, which are
   /// copied the same way as the messages. It uses priority 5, forces the panels open, uses the
   /// DiscoveryDismissAfterExpand type and keeps the returned panel list. Out ends the encounter.
   /// </summary>
   void Relay_In_26()
   {
      {
         logic_uScript_ShowInfoPanelOnTankBlocks_tank_26 = (Tank)local_Base_Tank_Tank;
      }
      {
         System.Collections.Generic.List<BlockTypes> temp_1 = new System.Collections.Generic.List<BlockTypes>();
         temp_1.AddRange((BlockTypes[])Show_Info_on_Blocks);
         logic_uScript_ShowInfoPanelOnTankBlocks_blockTypes_26 = (BlockTypes[])temp_1.ToArray();
      }
      logic_uScript_ShowInfoPanelOnTankBlocks_Return_26 = logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_26.In(logic_uScript_ShowInfoPanelOnTankBlocks_tank_26, logic_uScript_ShowInfoPanelOnTankBlocks_blockTypes_26, logic_uScript_ShowInfoPanelOnTankBlocks_priority_26, logic_uScript_ShowInfoPanelOnTankBlocks_forceOpen_26, ManOverlay.InfoPanelType.DiscoveryDismissAfterExpand);
      bool test_0 = logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_26.Out;
      if ( test_0 == true )
      {
         Relay_EndEncouter_29();
      }
   }
   
   /// <summary>
   /// Takes the same inputs as Relay_In_26 but calls GetPanels, which takes no panel type. Its Out
   /// also ends the encounter.
   /// </summary>
   void Relay_GetPanels_26()
   {
      {
         logic_uScript_ShowInfoPanelOnTankBlocks_tank_26 = (Tank)local_Base_Tank_Tank;
      }
      {
         System.Collections.Generic.List<BlockTypes> temp_1 = new System.Collections.Generic.List<BlockTypes>();
         temp_1.AddRange((BlockTypes[])Show_Info_on_Blocks);
         logic_uScript_ShowInfoPanelOnTankBlocks_blockTypes_26 = (BlockTypes[])temp_1.ToArray();
      }
      logic_uScript_ShowInfoPanelOnTankBlocks_Return_26 = logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_26.GetPanels(logic_uScript_ShowInfoPanelOnTankBlocks_tank_26, logic_uScript_ShowInfoPanelOnTankBlocks_blockTypes_26, logic_uScript_ShowInfoPanelOnTankBlocks_priority_26, logic_uScript_ShowInfoPanelOnTankBlocks_forceOpen_26);
      bool test_0 = logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_26.Out;
      if ( test_0 == true )
      {
         Relay_EndEncouter_29();
      }
   }
   
   /// <summary>
   /// Each ManageEncounters relay refreshes the owner from owner_Connection_30 before the call,
   /// then passes the zero tier, encounter and step.
   /// </summary>
   void Relay_StartEncounter_29()
   {
      {
         logic_uScript_ManageEncounters_owner_29 = owner_Connection_30;
      }
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.StartEncounter(logic_uScript_ManageEncounters_encounterTier_29, logic_uScript_ManageEncounters_encounter_29, logic_uScript_ManageEncounters_step_29, logic_uScript_ManageEncounters_owner_29);
   }
   
   /// <summary>
   /// Relay_In_26 and Relay_GetPanels_26 call this as their final step.
   /// </summary>
   void Relay_EndEncouter_29()
   {
      {
         logic_uScript_ManageEncounters_owner_29 = owner_Connection_30;
      }
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.EndEncouter(logic_uScript_ManageEncounters_encounterTier_29, logic_uScript_ManageEncounters_encounter_29, logic_uScript_ManageEncounters_step_29, logic_uScript_ManageEncounters_owner_29);
   }
   
   void Relay_StopStep_29()
   {
      {
         logic_uScript_ManageEncounters_owner_29 = owner_Connection_30;
      }
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.StopStep(logic_uScript_ManageEncounters_encounterTier_29, logic_uScript_ManageEncounters_encounter_29, logic_uScript_ManageEncounters_step_29, logic_uScript_ManageEncounters_owner_29);
   }
   
   void Relay_ProceedEncounter_29()
   {
      {
         logic_uScript_ManageEncounters_owner_29 = owner_Connection_30;
      }
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_29, logic_uScript_ManageEncounters_encounter_29, logic_uScript_ManageEncounters_step_29, logic_uScript_ManageEncounters_owner_29);
   }
   
   void Relay_StartStep_29()
   {
      {
         logic_uScript_ManageEncounters_owner_29 = owner_Connection_30;
      }
      logic_uScript_ManageEncounters_uScript_ManageEncounters_29.StartStep(logic_uScript_ManageEncounters_encounterTier_29, logic_uScript_ManageEncounters_encounter_29, logic_uScript_ManageEncounters_step_29, logic_uScript_ManageEncounters_owner_29);
   }
   
   /// <summary>
   /// Spawns the base from Base_Prefab at Base_Placement on team 1 with owner_Connection_19 and
   /// stores the returned tank. Out continues to the harvester spawn, so every later step in an
   /// update depends on this call signalling Out.
   /// </summary>
   void Relay_In_31()
   {
      {
         logic_uScript_SpawnPresetAtPosition_preset_31 = Base_Prefab;
      }
      {
         logic_uScript_SpawnPresetAtPosition_position_31 = Base_Placement;
      }
      {
         logic_uScript_SpawnPresetAtPosition_owner_31 = owner_Connection_19;
      }
      logic_uScript_SpawnPresetAtPosition_Return_31 = logic_uScript_SpawnPresetAtPosition_uScript_SpawnPresetAtPosition_31.In(logic_uScript_SpawnPresetAtPosition_preset_31, logic_uScript_SpawnPresetAtPosition_team_31, logic_uScript_SpawnPresetAtPosition_position_31, logic_uScript_SpawnPresetAtPosition_owner_31);
      local_Base_Tank_Tank = (Tank)logic_uScript_SpawnPresetAtPosition_Return_31;
      {
      }
      {
      }
      bool test_0 = logic_uScript_SpawnPresetAtPosition_uScript_SpawnPresetAtPosition_31.Out;
      if ( test_0 == true )
      {
         Relay_In_4();
      }
   }
   
   /// <summary>
   /// Points the harvester's AI at an item type. Harvest_AI_SetFindAny and Harvest_AI_FindType are
   /// read on every call, so changes apply on the next update. Out leads to the guard spawn.
   /// </summary>
   void Relay_In_33()
   {
      {
         logic_uScript_AI_SetItemType_tank_33 = (Tank)local_Harvest_Tank_Tank;
      }
      {
         logic_uScript_AI_SetItemType_setAny_33 = Harvest_AI_SetFindAny;
      }
      {
         logic_uScript_AI_SetItemType_itemType_33 = Harvest_AI_FindType;
      }
      logic_uScript_AI_SetItemType_uScript_AI_SetItemType_33.In(logic_uScript_AI_SetItemType_tank_33, logic_uScript_AI_SetItemType_setAny_33, logic_uScript_AI_SetItemType_itemType_33);
      bool test_0 = logic_uScript_AI_SetItemType_uScript_AI_SetItemType_33.Out;
      if ( test_0 == true )
      {
         Relay_In_3();
      }
   }
   
   /// <summary>
   /// Reached only when both dead flags are true. It moves the base tank to team 0, and Out starts
   /// the messages.
   /// </summary>
   void Relay_In_37()
   {
      {
         logic_uScript_SetTankTeam_tank_37 = (Tank)local_Base_Tank_Tank;
      }
      logic_uScript_SetTankTeam_uScript_SetTankTeam_37.In(logic_uScript_SetTankTeam_tank_37, logic_uScript_SetTankTeam_team_37);
      bool test_0 = logic_uScript_SetTankTeam_uScript_SetTankTeam_37.Out;
      if ( test_0 == true )
      {
         Relay_In_23();
      }
   }
   
}
