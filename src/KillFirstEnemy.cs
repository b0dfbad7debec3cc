using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tutorial graph run by uScript. Every frame the chain restarts at the block-decay node and walks
/// forward. Each node's output flag decides whether the next node runs, so progress through drive,
/// shoot, spawn, salvage and hand-off is gated by the nodes' own state, not by fields in this
/// class.
/// </summary>
[FriendlyName("Untitled","")]
[NodePath("Graphs")]
[System.Serializable]
public class KillFirstEnemy : uScriptLogic
{
   /// <summary>
   /// Owner object handed in through SetParent. Its enable and disable events reset the reminder
   /// stopwatch.
   /// </summary>
   private GameObject parentGameObject;
   private uScript_GUI thisScriptsOnGuiListener;
   private bool m_RegisteredForEvents = false;
   /// <summary>
   /// Preset copied into the spawn node each time Relay_In_1 runs, so changes made in the inspector
   /// take effect on the next spawn call.
   /// </summary>
   public TankPreset FirstEnemy;
   /// <summary>
   /// Last seconds value read from the stopwatch by any of its four entry points. Relay_In_13
   /// compares it against 120.
   /// </summary>
   private float local_14_System_Single = 0f;
   
   private uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_0 = new uScript_ShowMessage();
   // pointer to script instanced logic node
   private LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_0 = LocalisationEnums.FTUEMessages.msgTryDriving;
   // pointer to script instanced logic node
   private int logic_uScript_ShowMessage_displayTime_0 = (int)100000;
   // pointer to script instanced logic node
   private int logic_uScript_ShowMessage_repeatTime_0 = (int)0;
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_clearPrevious_0 = (bool)(true);
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_Set_0 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_SetAndClear_0 = true;
   // pointer to script instanced logic node
   
   private uScript_SpawnEnemy logic_uScript_SpawnEnemy_uScript_SpawnEnemy_1 = new uScript_SpawnEnemy();
   // pointer to script instanced logic node
   private TankPreset logic_uScript_SpawnEnemy_preset_1 = default(TankPreset);
   // pointer to script instanced logic node
   private float logic_uScript_SpawnEnemy_rangeModifier_1 = (float)0.2;
   // pointer to script instanced logic node
   private float logic_uScript_SpawnEnemy_angleModifier_1 = (float)0.5;
   // pointer to script instanced logic node
   private float logic_uScript_SpawnEnemy_throttleModifier_1 = (float)-0.6;
   // pointer to script instanced logic node
   private Tank logic_uScript_SpawnEnemy_Return_1 = default(Tank);
   // pointer to script instanced logic node
   private bool logic_uScript_SpawnEnemy_Out_1 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_SpawnEnemy_Dead_1 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_SpawnEnemy_Alive_1 = true;
   // pointer to script instanced logic node
   
   private uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_2 = new uScript_ShowMessage();
   // pointer to script instanced logic node
   private LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_2 = LocalisationEnums.FTUEMessages.msgTryShooting;
   // pointer to script instanced logic node
   private int logic_uScript_ShowMessage_displayTime_2 = (int)100000;
   // pointer to script instanced logic node
   private int logic_uScript_ShowMessage_repeatTime_2 = (int)0;
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_clearPrevious_2 = (bool)(true);
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_Set_2 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_SetAndClear_2 = true;
   // pointer to script instanced logic node
   
   private uScript_HasPlayerTraveledDistance logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_4 = new uScript_HasPlayerTraveledDistance();
   // pointer to script instanced logic node
   private float logic_uScript_HasPlayerTraveledDistance_distance_4 = (float)10.0;
   // pointer to script instanced logic node
   private bool logic_uScript_HasPlayerTraveledDistance_True_4 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_HasPlayerTraveledDistance_False_4 = true;
   // pointer to script instanced logic node
   
   private uScript_HasPlayerFiredGun logic_uScript_HasPlayerFiredGun_uScript_HasPlayerFiredGun_5 = new uScript_HasPlayerFiredGun();
   // pointer to script instanced logic node
   private bool logic_uScript_HasPlayerFiredGun_True_5 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_HasPlayerFiredGun_False_5 = true;
   // pointer to script instanced logic node
   
   private uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_6 = new uScript_ShowMessage();
   // pointer to script instanced logic node
   private LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_6 = LocalisationEnums.FTUEMessages.msgFightEnemy;
   // pointer to script instanced logic node
   private int logic_uScript_ShowMessage_displayTime_6 = (int)9;
   // pointer to script instanced logic node
   private int logic_uScript_ShowMessage_repeatTime_6 = (int)0;
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_clearPrevious_6 = (bool)(true);
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_Set_6 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_SetAndClear_6 = true;
   // pointer to script instanced logic node
   
   private uScript_HasPlayerTraveledDistance logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_7 = new uScript_HasPlayerTraveledDistance();
   // pointer to script instanced logic node
   private float logic_uScript_HasPlayerTraveledDistance_distance_7 = (float)25.0;
   // pointer to script instanced logic node
   private bool logic_uScript_HasPlayerTraveledDistance_True_7 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_HasPlayerTraveledDistance_False_7 = true;
   // pointer to script instanced logic node
   
   private uScript_BlockDecay logic_uScript_BlockDecay_uScript_BlockDecay_9 = new uScript_BlockDecay();
   // pointer to script instanced logic node
   private bool logic_uScript_BlockDecay_allow_9 = (bool)(true);
   // pointer to script instanced logic node
   private bool logic_uScript_BlockDecay_Out_9 = true;
   // pointer to script instanced logic node
   
   private uScript_Save logic_uScript_Save_uScript_Save_10 = new uScript_Save();
   // pointer to script instanced logic node
   private ManFTUE.SaveStates logic_uScript_Save_state_10 = default(ManFTUE.SaveStates);
   // pointer to script instanced logic node
   private bool logic_uScript_Save_Out_10 = true;
   // pointer to script instanced logic node
   
   private uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_11 = new uScript_ShowMessage();
   // pointer to script instanced logic node
   private LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_11 = LocalisationEnums.FTUEMessages.msgShootEnemyReminder;
   // pointer to script instanced logic node
   private int logic_uScript_ShowMessage_displayTime_11 = (int)10;
   // pointer to script instanced logic node
   private int logic_uScript_ShowMessage_repeatTime_11 = (int)25;
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_clearPrevious_11 = (bool)(true);
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_Set_11 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_SetAndClear_11 = true;
   // pointer to script instanced logic node
   
   private uScriptAct_Stopwatch logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_12 = new uScriptAct_Stopwatch();
   // pointer to script instanced logic node
   private bool logic_uScriptAct_Stopwatch_Started_12 = true;
   // pointer to script instanced logic node
   private bool logic_uScriptAct_Stopwatch_Stopped_12 = true;
   // pointer to script instanced logic node
   private bool logic_uScriptAct_Stopwatch_Reset_12 = true;
   // pointer to script instanced logic node
   private float logic_uScriptAct_Stopwatch_Seconds_12 = 0f;
   // pointer to script instanced logic node
   private bool logic_uScriptAct_Stopwatch_CheckedTime_12 = true;
   // pointer to script instanced logic node
   
   private uScriptCon_CompareFloat logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_13 = new uScriptCon_CompareFloat();
   // pointer to script instanced logic node
   private float logic_uScriptCon_CompareFloat_A_13 = (float)0;
   // pointer to script instanced logic node
   private float logic_uScriptCon_CompareFloat_B_13 = (float)120;
   // pointer to script instanced logic node
   private bool logic_uScriptCon_CompareFloat_GreaterThan_13 = true;
   // pointer to script instanced logic node
   private bool logic_uScriptCon_CompareFloat_GreaterThanOrEqualTo_13 = true;
   // pointer to script instanced logic node
   private bool logic_uScriptCon_CompareFloat_EqualTo_13 = true;
   // pointer to script instanced logic node
   private bool logic_uScriptCon_CompareFloat_NotEqualTo_13 = true;
   // pointer to script instanced logic node
   private bool logic_uScriptCon_CompareFloat_LessThanOrEqualTo_13 = true;
   // pointer to script instanced logic node
   private bool logic_uScriptCon_CompareFloat_LessThan_13 = true;
   // pointer to script instanced logic node
   
   private Tank local_TonyTank_Tank = default(Tank);
   /// <summary>
   /// Heals damage using the spawned enemy tank as the source. It is reached only after that tank's
   /// blocks have been collected in Relay_In_33.
   /// </summary>
   private uScript_HealDamageFromSource logic_uScript_HealDamageFromSource_uScript_HealDamageFromSource_17 = new uScript_HealDamageFromSource();
   // pointer to script instanced logic node
   private Tank logic_uScript_HealDamageFromSource_source_17 = default(Tank);
   // pointer to script instanced logic node
   private bool logic_uScript_HealDamageFromSource_Out_17 = true;
   // pointer to script instanced logic node
   private UnityEngine.GameObject owner_Connection_15 = null;
   
   /// <summary>
   /// Left at the default sequence value and stops part 2 of it. It runs last, after the Normal
   /// save in Relay_In_24.
   /// </summary>
   private uScript_StopSequence logic_uScript_StopSequence_uScript_StopSequence_19 = new uScript_StopSequence();
   // pointer to script instanced logic node
   private FTUESequence logic_uScript_StopSequence_sequence_19 = default(FTUESequence);
   // pointer to script instanced logic node
   private int logic_uScript_StopSequence_part_19 = (int)2;
   // pointer to script instanced logic node
   private bool logic_uScript_StopSequence_Out_19 = true;
   // pointer to script instanced logic node
   
   private uScript_IsGameDemo logic_uScript_IsGameDemo_uScript_IsGameDemo_20 = new uScript_IsGameDemo();
   // pointer to script instanced logic node
   private bool logic_uScript_IsGameDemo_Demo_20 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_IsGameDemo_Beta_20 = true;
   // pointer to script instanced logic node
   
   private uScript_SetPopulation logic_uScript_SetPopulation_uScript_SetPopulation_21 = new uScript_SetPopulation();
   // pointer to script instanced logic node
   private bool logic_uScript_SetPopulation_automatic_21 = (bool)(true);
   // pointer to script instanced logic node
   private bool logic_uScript_SetPopulation_Out_21 = true;
   // pointer to script instanced logic node
   
   private uScript_StartSequence logic_uScript_StartSequence_uScript_StartSequence_22 = new uScript_StartSequence();
   // pointer to script instanced logic node
   private FTUESequence logic_uScript_StartSequence_sequence_22 = FTUESequence.Controllers;
   // pointer to script instanced logic node
   private int logic_uScript_StartSequence_part_22 = (int)0;
   // pointer to script instanced logic node
   private bool logic_uScript_StartSequence_Out_22 = true;
   // pointer to script instanced logic node
   
   private uScript_StopSequence logic_uScript_StopSequence_uScript_StopSequence_23 = new uScript_StopSequence();
   // pointer to script instanced logic node
   private FTUESequence logic_uScript_StopSequence_sequence_23 = FTUESequence.Controllers;
   // pointer to script instanced logic node
   private int logic_uScript_StopSequence_part_23 = (int)1;
   // pointer to script instanced logic node
   private bool logic_uScript_StopSequence_Out_23 = true;
   // pointer to script instanced logic node
   
   private uScript_Save logic_uScript_Save_uScript_Save_24 = new uScript_Save();
   // pointer to script instanced logic node
   private ManFTUE.SaveStates logic_uScript_Save_state_24 = ManFTUE.SaveStates.Normal;
   // pointer to script instanced logic node
   private bool logic_uScript_Save_Out_24 = true;
   // pointer to script instanced logic node
   
   private uScript_StartSequence logic_uScript_StartSequence_uScript_StartSequence_25 = new uScript_StartSequence();
   // pointer to script instanced logic node
   private FTUESequence logic_uScript_StartSequence_sequence_25 = FTUESequence.Explainers;
   // pointer to script instanced logic node
   private int logic_uScript_StartSequence_part_25 = (int)1;
   // pointer to script instanced logic node
   private bool logic_uScript_StartSequence_Out_25 = true;
   // pointer to script instanced logic node
   
   private uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_26 = new uScript_ShowMessage();
   // pointer to script instanced logic node
   private LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_26 = LocalisationEnums.FTUEMessages.msgShootCockpit;
   // pointer to script instanced logic node
   private int logic_uScript_ShowMessage_displayTime_26 = (int)9;
   // pointer to script instanced logic node
   private int logic_uScript_ShowMessage_repeatTime_26 = (int)0;
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_clearPrevious_26 = (bool)(true);
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_Set_26 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_ShowMessage_SetAndClear_26 = true;
   // pointer to script instanced logic node
   
   private uScript_StartInvasion logic_uScript_StartInvasion_uScript_StartInvasion_27 = new uScript_StartInvasion();
   // pointer to script instanced logic node
   private bool logic_uScript_StartInvasion_Out_27 = true;
   // pointer to script instanced logic node
   
   private uScript_OnScreenMessage logic_uScript_OnScreenMessage_uScript_OnScreenMessage_28 = new uScript_OnScreenMessage();
   // pointer to script instanced logic node
   private LocalisationEnums.FTUEMessages[] logic_uScript_OnScreenMessage_message_28 = new LocalisationEnums.FTUEMessages[] {LocalisationEnums.FTUEMessages.msgTryScavenge,LocalisationEnums.FTUEMessages.msgGrabAndAttachBlock};
   // pointer to script instanced logic node
   private float logic_uScript_OnScreenMessage_duration_28 = (float)10;
   // pointer to script instanced logic node
   private bool logic_uScript_OnScreenMessage_clearQueue_28 = (bool)(true);
   // pointer to script instanced logic node
   private bool logic_uScript_OnScreenMessage_reshow_28 = (bool)(false);
   // pointer to script instanced logic node
   private bool logic_uScript_OnScreenMessage_repeating_28 = (bool)(false);
   // pointer to script instanced logic node
   private float logic_uScript_OnScreenMessage_repeatTime_28 = (float)0;
   // pointer to script instanced logic node
   private bool logic_uScript_OnScreenMessage_Out_28 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_OnScreenMessage_Finished_28 = true;
   // pointer to script instanced logic node
   
   private List<TankBlock> local_TonysBlocks_System_Collections_Generic_List_1_TankBlock_ = default(List<TankBlock>);
   // local variable 
   
   private uScript_ShowInfoPanelOnTankBlocks logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_29 = new uScript_ShowInfoPanelOnTankBlocks();
   // pointer to script instanced logic node
   private BlockTypes[] logic_uScript_ShowInfoPanelOnTankBlocks_blockTypes_29 = new BlockTypes[0];
   // pointer to script instanced logic node
   private int logic_uScript_ShowInfoPanelOnTankBlocks_priority_29 = (int)0;
   // pointer to script instanced logic node
   private bool logic_uScript_ShowInfoPanelOnTankBlocks_forceOpen_29 = (bool)(false);
   // pointer to script instanced logic node
   private Tank logic_uScript_ShowInfoPanelOnTankBlocks_tank_29 = default(Tank);
   // pointer to script instanced logic node
   private List<ManOverlay.InfoPanel> logic_uScript_ShowInfoPanelOnTankBlocks_Return_29 = default(List<ManOverlay.InfoPanel>);
   // pointer to script instanced logic node
   private bool logic_uScript_ShowInfoPanelOnTankBlocks_Out_29 = true;
   // pointer to script instanced logic node
   private List<ManOverlay.InfoPanel> local_TonysPanels_System_Collections_Generic_List_1_ManOverlay_InfoPanel_ = default(List<ManOverlay.InfoPanel>);
   // local variable 
   
   private uScript_ControlInfoPanels logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_31 = new uScript_ControlInfoPanels();
   // pointer to script instanced logic node
   private List<ManOverlay.InfoPanel> logic_uScript_ControlInfoPanels_panels_31 = default(List<ManOverlay.InfoPanel>);
   // pointer to script instanced logic node
   private float logic_uScript_ControlInfoPanels_after_31 = (float)0;
   // pointer to script instanced logic node
   private bool logic_uScript_ControlInfoPanels_Out_31 = true;
   // pointer to script instanced logic node
   
   private uScript_GetTankBlocks logic_uScript_GetTankBlocks_uScript_GetTankBlocks_33 = new uScript_GetTankBlocks();
   // pointer to script instanced logic node
   private Tank logic_uScript_GetTankBlocks_tank_33 = default(Tank);
   // pointer to script instanced logic node
   private List<TankBlock> logic_uScript_GetTankBlocks_Return_33 = default(List<TankBlock>);
   // pointer to script instanced logic node
   private bool logic_uScript_GetTankBlocks_Out_33 = true;
   // pointer to script instanced logic node
   
   private uScript_HasAnyBlockBeenAttached logic_uScript_HasAnyBlockBeenAttached_uScript_HasAnyBlockBeenAttached_37 = new uScript_HasAnyBlockBeenAttached();
   // pointer to script instanced logic node
   private List<TankBlock> logic_uScript_HasAnyBlockBeenAttached_blocks_37 = default(List<TankBlock>);
   // pointer to script instanced logic node
   private bool logic_uScript_HasAnyBlockBeenAttached_Out_37 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_HasAnyBlockBeenAttached_True_37 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_HasAnyBlockBeenAttached_False_37 = true;
   // pointer to script instanced logic node
   
   private uScript_ControlInfoPanels logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_38 = new uScript_ControlInfoPanels();
   // pointer to script instanced logic node
   private List<ManOverlay.InfoPanel> logic_uScript_ControlInfoPanels_panels_38 = default(List<ManOverlay.InfoPanel>);
   // pointer to script instanced logic node
   private float logic_uScript_ControlInfoPanels_after_38 = (float)10;
   // pointer to script instanced logic node
   private bool logic_uScript_ControlInfoPanels_Out_38 = true;
   // pointer to script instanced logic node
   
   private uScript_OnScreenMessage logic_uScript_OnScreenMessage_uScript_OnScreenMessage_41 = new uScript_OnScreenMessage();
   // pointer to script instanced logic node
   private LocalisationEnums.FTUEMessages[] logic_uScript_OnScreenMessage_message_41 = new LocalisationEnums.FTUEMessages[] {LocalisationEnums.FTUEMessages.msgYouCanRedesignAnyTime,LocalisationEnums.FTUEMessages.msgMoreEnemies};
   // pointer to script instanced logic node
   private float logic_uScript_OnScreenMessage_duration_41 = (float)10;
   // pointer to script instanced logic node
   private bool logic_uScript_OnScreenMessage_clearQueue_41 = (bool)(true);
   // pointer to script instanced logic node
   private bool logic_uScript_OnScreenMessage_reshow_41 = (bool)(false);
   // pointer to script instanced logic node
   private bool logic_uScript_OnScreenMessage_repeating_41 = (bool)(false);
   // pointer to script instanced logic node
   private float logic_uScript_OnScreenMessage_repeatTime_41 = (float)0;
   // pointer to script instanced logic node
   private bool logic_uScript_OnScreenMessage_Out_41 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_OnScreenMessage_Finished_41 = true;
   // pointer to script instanced logic node
   
   private uScript_HasPlayerTraveledDistance logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_42 = new uScript_HasPlayerTraveledDistance();
   // pointer to script instanced logic node
   private float logic_uScript_HasPlayerTraveledDistance_distance_42 = (float)30.0;
   // pointer to script instanced logic node
   private bool logic_uScript_HasPlayerTraveledDistance_True_42 = true;
   // pointer to script instanced logic node
   private bool logic_uScript_HasPlayerTraveledDistance_False_42 = true;
   // pointer to script instanced logic node
   
   private uScript_StartEncounterPrompts logic_uScript_StartEncounterPrompts_uScript_StartEncounterPrompts_43 = new uScript_StartEncounterPrompts();
   // pointer to script instanced logic node
   private bool logic_uScript_StartEncounterPrompts_Out_43 = true;
   // pointer to script instanced logic node
   
   private uScript_StartPopulationTutorial logic_uScript_StartPopulationTutorial_uScript_StartPopulationTutorial_93 = new uScript_StartPopulationTutorial();
   // pointer to script instanced logic node
   private bool logic_uScript_StartPopulationTutorial_partOne_93 = (bool)(true);
   // pointer to script instanced logic node
   private bool logic_uScript_StartPopulationTutorial_partTwo_93 = (bool)(false);
   // pointer to script instanced logic node
   private bool logic_uScript_StartPopulationTutorial_Out_93 = true;
   // pointer to script instanced logic node
   private UnityEngine.GameObject event_UnityEngine_GameObject_Instance_8 = default(UnityEngine.GameObject);
   
   
   /// <summary>
   /// Used from Start. It rebinds the owner proxy when the owner is still unset or events are not
   /// registered yet, and adds the uScript_GameObject proxy if the owner lacks one. Each call while
   /// unregistered adds the handlers again, so it relies on m_RegisteredForEvents being set right
   /// after it.
   /// </summary>
   private void SyncUnityHooks()
   {
      SyncEventListeners();
      // The owner is taken from parentGameObject here, so SetParent must have run before Start for
      // the enable and disable hooks to bind.
      if ( true == (null == owner_Connection_15) || false == m_RegisteredForEvents )
      {
         this.owner_Connection_15 = this.parentGameObject;
         if (null != owner_Connection_15)
         {
            uScript_GameObject proxy = owner_Connection_15.GetComponent<uScript_GameObject>();
            if (null == proxy)
            {
               proxy = owner_Connection_15.AddComponent<uScript_GameObject>() as uScript_GameObject;
            }
            if (null != proxy)
            {
               proxy.EnableEvent += new uScript_GameObject.uScriptEventHandler(Instance_EnableEvent_16);
               proxy.DisableEvent += new uScript_GameObject.uScriptEventHandler(Instance_DisableEvent_16);
               proxy.DestroyEvent += new uScript_GameObject.uScriptEventHandler(Instance_DestroyEvent_16);
            }
         }
      }
   }
   /// <summary>
   /// Path for OnEnable. Unlike SyncUnityHooks it does not reassign the owner, so it binds only
   /// once an owner connection already exists.
   /// </summary>
   private void RegisterForUnityHooks()
   {
      SyncEventListeners();
      if (false == m_RegisteredForEvents && null != owner_Connection_15)
      {
         uScript_GameObject proxy = owner_Connection_15.GetComponent<uScript_GameObject>();
         if (null == proxy)
         {
            proxy = owner_Connection_15.AddComponent<uScript_GameObject>() as uScript_GameObject;
         }
         if (null != proxy)
         {
            proxy.EnableEvent += new uScript_GameObject.uScriptEventHandler(Instance_EnableEvent_16);
            proxy.DisableEvent += new uScript_GameObject.uScriptEventHandler(Instance_DisableEvent_16);
            proxy.DestroyEvent += new uScript_GameObject.uScriptEventHandler(Instance_DestroyEvent_16);
         }
      }
   }
   /// <summary>
   /// Binds per-frame callbacks to the most recent uScript master object. Update calls this every
   /// frame, but the guard lets it rebind only while unregistered or when the master reference is
   /// null.
   /// </summary>
   private void SyncEventListeners()
   {
      if ( true == (null == event_UnityEngine_GameObject_Instance_8) || false == m_RegisteredForEvents )
      {
         // LatestMaster can be null, for example before any master exists. In that case no update
         // hooks are bound and the tutorial chain does not advance.
         event_UnityEngine_GameObject_Instance_8 = uScript_MasterComponent.LatestMaster;
         if (null != event_UnityEngine_GameObject_Instance_8)
         {
            uScript_Update proxy = event_UnityEngine_GameObject_Instance_8.GetComponent<uScript_Update>();
            if (null == proxy)
            {
               proxy = event_UnityEngine_GameObject_Instance_8.AddComponent<uScript_Update>() as uScript_Update;
            }
            if (null != proxy)
            {
               proxy.OnUpdate += new uScript_Update.uScriptEventHandler(Instance_OnUpdate_8);
               proxy.OnLateUpdate += new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_8);
               proxy.OnFixedUpdate += new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_8);
            }
         }
      }
   }
   /// <summary>
   /// Removes exactly the handlers added above. OnDisable then clears m_RegisteredForEvents so the
   /// next enable or update can bind again.
   /// </summary>
   private void UnregisterEventListeners()
   {
      if (null != owner_Connection_15)
      {
         uScript_GameObject component = owner_Connection_15.GetComponent<uScript_GameObject>();
         if (null != component)
         {
            component.EnableEvent -= new uScript_GameObject.uScriptEventHandler(Instance_EnableEvent_16);
            component.DisableEvent -= new uScript_GameObject.uScriptEventHandler(Instance_DisableEvent_16);
            component.DestroyEvent -= new uScript_GameObject.uScriptEventHandler(Instance_DestroyEvent_16);
         }
      }
      if (null != event_UnityEngine_GameObject_Instance_8)
      {
         uScript_Update component = event_UnityEngine_GameObject_Instance_8.GetComponent<uScript_Update>();
         if (null != component)
         {
            component.OnUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnUpdate_8);
            component.OnLateUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_8);
            component.OnFixedUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_8);
         }
      }
   }
   /// <summary>
   /// Every logic node must receive the same parent before use. A node added to the graph needs a
   /// line here as well.
   /// </summary>
   public override void SetParent(GameObject g) 
   {
      parentGameObject = g;
      logic_uScript_ShowMessage_uScript_ShowMessage_0.SetParent(g);
      logic_uScript_SpawnEnemy_uScript_SpawnEnemy_1.SetParent(g);
      logic_uScript_ShowMessage_uScript_ShowMessage_2.SetParent(g);
      logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_4.SetParent(g);
      logic_uScript_HasPlayerFiredGun_uScript_HasPlayerFiredGun_5.SetParent(g);
      logic_uScript_ShowMessage_uScript_ShowMessage_6.SetParent(g);
      logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_7.SetParent(g);
      logic_uScript_BlockDecay_uScript_BlockDecay_9.SetParent(g);
      logic_uScript_Save_uScript_Save_10.SetParent(g);
      logic_uScript_ShowMessage_uScript_ShowMessage_11.SetParent(g);
      logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_12.SetParent(g);
      logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_13.SetParent(g);
      logic_uScript_HealDamageFromSource_uScript_HealDamageFromSource_17.SetParent(g);
      logic_uScript_StopSequence_uScript_StopSequence_19.SetParent(g);
      logic_uScript_IsGameDemo_uScript_IsGameDemo_20.SetParent(g);
      logic_uScript_SetPopulation_uScript_SetPopulation_21.SetParent(g);
      logic_uScript_StartSequence_uScript_StartSequence_22.SetParent(g);
      logic_uScript_StopSequence_uScript_StopSequence_23.SetParent(g);
      logic_uScript_Save_uScript_Save_24.SetParent(g);
      logic_uScript_StartSequence_uScript_StartSequence_25.SetParent(g);
      logic_uScript_ShowMessage_uScript_ShowMessage_26.SetParent(g);
      logic_uScript_StartInvasion_uScript_StartInvasion_27.SetParent(g);
      logic_uScript_OnScreenMessage_uScript_OnScreenMessage_28.SetParent(g);
      logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_29.SetParent(g);
      logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_31.SetParent(g);
      logic_uScript_GetTankBlocks_uScript_GetTankBlocks_33.SetParent(g);
      logic_uScript_HasAnyBlockBeenAttached_uScript_HasAnyBlockBeenAttached_37.SetParent(g);
      logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_38.SetParent(g);
      logic_uScript_OnScreenMessage_uScript_OnScreenMessage_41.SetParent(g);
      logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_42.SetParent(g);
      logic_uScript_StartEncounterPrompts_uScript_StartEncounterPrompts_43.SetParent(g);
      logic_uScript_StartPopulationTutorial_uScript_StartPopulationTutorial_93.SetParent(g);
   }
   public void Awake()
   {
      
   }
   /// <summary>
   /// Start and OnEnable both register hooks and then mark the class as registered. That flag is
   /// what stops SyncEventListeners from adding duplicate handlers on later frames.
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
   }
   /// <summary>
   /// Forwards OnDisable to the nodes that take part in the flow, then drops all event
   /// subscriptions so a disabled graph receives no updates.
   /// </summary>
   public void OnDisable()
   {
      logic_uScript_ShowMessage_uScript_ShowMessage_0.OnDisable();
      logic_uScript_SpawnEnemy_uScript_SpawnEnemy_1.OnDisable();
      logic_uScript_ShowMessage_uScript_ShowMessage_2.OnDisable();
      logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_4.OnDisable();
      logic_uScript_HasPlayerFiredGun_uScript_HasPlayerFiredGun_5.OnDisable();
      logic_uScript_ShowMessage_uScript_ShowMessage_6.OnDisable();
      logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_7.OnDisable();
      logic_uScript_Save_uScript_Save_10.OnDisable();
      logic_uScript_ShowMessage_uScript_ShowMessage_11.OnDisable();
      logic_uScript_HealDamageFromSource_uScript_HealDamageFromSource_17.OnDisable();
      logic_uScript_Save_uScript_Save_24.OnDisable();
      logic_uScript_ShowMessage_uScript_ShowMessage_26.OnDisable();
      logic_uScript_StartInvasion_uScript_StartInvasion_27.OnDisable();
      logic_uScript_OnScreenMessage_uScript_OnScreenMessage_28.OnDisable();
      logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_29.OnDisable();
      logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_31.OnDisable();
      logic_uScript_GetTankBlocks_uScript_GetTankBlocks_33.OnDisable();
      logic_uScript_HasAnyBlockBeenAttached_uScript_HasAnyBlockBeenAttached_37.OnDisable();
      logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_38.OnDisable();
      logic_uScript_OnScreenMessage_uScript_OnScreenMessage_41.OnDisable();
      logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_42.OnDisable();
      logic_uScript_StartEncounterPrompts_uScript_StartEncounterPrompts_43.OnDisable();
      logic_uScript_StartPopulationTutorial_uScript_StartPopulationTutorial_93.OnDisable();
      UnregisterEventListeners();
      m_RegisteredForEvents = false;
   }
   /// <summary>
   /// The stopwatch node needs a tick every frame to accumulate seconds. The listener sync here
   /// also recovers if the master object appears after Start.
   /// </summary>
   public void Update()
   {
      SyncEventListeners();
      logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_12.Update();
   }
   public void OnDestroy()
   {
      
   }
   void Instance_OnUpdate_8(object o, EventArgs e)
   {
      Relay_OnUpdate_8();
   }
   
   void Instance_OnLateUpdate_8(object o, EventArgs e)
   {
      Relay_OnLateUpdate_8();
   }
   
   void Instance_OnFixedUpdate_8(object o, EventArgs e)
   {
      Relay_OnFixedUpdate_8();
   }
   
   void Instance_EnableEvent_16(object o, EventArgs e)
   {
      Relay_EnableEvent_16();
   }
   
   void Instance_DisableEvent_16(object o, EventArgs e)
   {
      Relay_DisableEvent_16();
   }
   
   void Instance_DestroyEvent_16(object o, EventArgs e)
   {
      Relay_DestroyEvent_16();
   }
   
   
   /// <summary>
   /// Step 1: shows the drive prompt with a display time of 100000 and clearPrevious set. Once it
   /// is set, the 10-unit travel check runs.
   /// </summary>
   void Relay_In_0()
   {
      logic_uScript_ShowMessage_uScript_ShowMessage_0.In(logic_uScript_ShowMessage_message_0, logic_uScript_ShowMessage_displayTime_0, logic_uScript_ShowMessage_repeatTime_0, logic_uScript_ShowMessage_clearPrevious_0);
      {
         bool test = logic_uScript_ShowMessage_uScript_ShowMessage_0.Set;
         if ( test == logic_uScript_ShowMessage_Set_0  )
         {
            Relay_In_4();
         }
      }
   }
   
   /// <summary>
   /// Spawns the first enemy from FirstEnemy with range 0.2, angle 0.5 and throttle -0.6, and keeps
   /// the returned tank for later nodes. Dead and Alive are tested separately, so both branches run
   /// if both flags are true.
   /// </summary>
   void Relay_In_1()
   {
      {
         logic_uScript_SpawnEnemy_preset_1 = this.FirstEnemy;
      }
      logic_uScript_SpawnEnemy_Return_1 = logic_uScript_SpawnEnemy_uScript_SpawnEnemy_1.In(logic_uScript_SpawnEnemy_preset_1, logic_uScript_SpawnEnemy_rangeModifier_1, logic_uScript_SpawnEnemy_angleModifier_1, logic_uScript_SpawnEnemy_throttleModifier_1);
      {
         // Later nodes that show panels, collect blocks and heal read this tank, so it must be
         // stored before either branch below runs.
         local_TonyTank_Tank = logic_uScript_SpawnEnemy_Return_1;
      }
      {
         bool testDead = logic_uScript_SpawnEnemy_uScript_SpawnEnemy_1.Dead;
         bool testAlive = logic_uScript_SpawnEnemy_uScript_SpawnEnemy_1.Alive;
         if ( testDead == logic_uScript_SpawnEnemy_Dead_1 )
         {
            // The enemy is gone, so the salvage branch starts: check distance, then show scavenge
            // hints or move on.
            Relay_In_42();
         }
         if ( testAlive == logic_uScript_SpawnEnemy_Alive_1 )
         {
            // The enemy is alive, so gather info panels for its blocks without opening them, then
            // collect its blocks.
            Relay_GetPanels_29();
         }
      }
   }
   
   /// <summary>
   /// Step 2: shows the shooting prompt once the player has driven 10 units.
   /// </summary>
   void Relay_In_2()
   {
      logic_uScript_ShowMessage_uScript_ShowMessage_2.In(logic_uScript_ShowMessage_message_2, logic_uScript_ShowMessage_displayTime_2, logic_uScript_ShowMessage_repeatTime_2, logic_uScript_ShowMessage_clearPrevious_2);
      {
         bool test = logic_uScript_ShowMessage_uScript_ShowMessage_2.Set;
         if ( test == logic_uScript_ShowMessage_Set_2  )
         {
            Relay_In_5();
         }
      }
   }
   
   /// <summary>
   /// Travel gate of 10 units. Nothing follows until it reports true.
   /// </summary>
   void Relay_In_4()
   {
      logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_4.In(logic_uScript_HasPlayerTraveledDistance_distance_4);
      {
         bool test = logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_4.True;
         if ( test == logic_uScript_HasPlayerTraveledDistance_True_4 )
         {
            Relay_In_2();
         }
      }
   }
   
   /// <summary>
   /// If the gun has been fired, go straight to the fight message. If not, the 25-unit travel check
   /// offers a second route to it.
   /// </summary>
   void Relay_In_5()
   {
      logic_uScript_HasPlayerFiredGun_uScript_HasPlayerFiredGun_5.In();
      {
         bool testTrue = logic_uScript_HasPlayerFiredGun_uScript_HasPlayerFiredGun_5.True;
         bool testFalse = logic_uScript_HasPlayerFiredGun_uScript_HasPlayerFiredGun_5.False;
         if ( testTrue == logic_uScript_HasPlayerFiredGun_True_5 )
         {
            Relay_In_6();
         }
         if ( testFalse == logic_uScript_HasPlayerFiredGun_False_5 )
         {
            Relay_In_7();
         }
      }
   }
   
   /// <summary>
   /// Shows the fight message for 9 with clearPrevious set, then spawns the enemy. It can be
   /// reached from both the fired-gun branch and the travel branch.
   /// </summary>
   void Relay_In_6()
   {
      logic_uScript_ShowMessage_uScript_ShowMessage_6.In(logic_uScript_ShowMessage_message_6, logic_uScript_ShowMessage_displayTime_6, logic_uScript_ShowMessage_repeatTime_6, logic_uScript_ShowMessage_clearPrevious_6);
      {
         bool test = logic_uScript_ShowMessage_uScript_ShowMessage_6.Set;
         if ( test == logic_uScript_ShowMessage_Set_6  )
         {
            Relay_In_1();
         }
      }
   }
   
   /// <summary>
   /// Lets a player who drives 25 units without firing still reach the fight step.
   /// </summary>
   void Relay_In_7()
   {
      logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_7.In(logic_uScript_HasPlayerTraveledDistance_distance_7);
      {
         bool test = logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_7.True;
         if ( test == logic_uScript_HasPlayerTraveledDistance_True_7 )
         {
            Relay_In_6();
         }
      }
   }
   
   /// <summary>
   /// Per-frame entry point of the whole chain.
   /// </summary>
   void Relay_OnUpdate_8()
   {
      {
         Relay_In_9();
      }
   }
   
   void Relay_OnLateUpdate_8()
   {
      
   }
   
   void Relay_OnFixedUpdate_8()
   {
      
   }
   
   /// <summary>
   /// Calls block decay with allow set to true every frame before anything else in the chain.
   /// </summary>
   void Relay_In_9()
   {
      logic_uScript_BlockDecay_uScript_BlockDecay_9.In(logic_uScript_BlockDecay_allow_9);
      {
         bool test = logic_uScript_BlockDecay_uScript_BlockDecay_9.Out;
         if ( test == logic_uScript_BlockDecay_Out_9 )
         {
            Relay_In_10();
         }
      }
   }
   
   /// <summary>
   /// Saves with the default state value. Its Out flag gates the drive prompt, so every later step
   /// depends on this save succeeding.
   /// </summary>
   void Relay_In_10()
   {
      logic_uScript_Save_uScript_Save_10.In(logic_uScript_Save_state_10);
      {
         bool test = logic_uScript_Save_uScript_Save_10.Out;
         if ( test == logic_uScript_Save_Out_10 )
         {
            Relay_In_0();
         }
      }
   }
   
   /// <summary>
   /// Reminder to shoot the enemy: displayed for 10 and repeated every 25. It then starts the
   /// stopwatch.
   /// </summary>
   void Relay_In_11()
   {
      logic_uScript_ShowMessage_uScript_ShowMessage_11.In(logic_uScript_ShowMessage_message_11, logic_uScript_ShowMessage_displayTime_11, logic_uScript_ShowMessage_repeatTime_11, logic_uScript_ShowMessage_clearPrevious_11);
      {
         bool test = logic_uScript_ShowMessage_uScript_ShowMessage_11.Set;
         if ( test == logic_uScript_ShowMessage_Set_11  )
         {
            Relay_StartTimer_12();
         }
      }
   }
   
   /// <summary>
   /// Each of the four stopwatch entry points copies the seconds into local_14 and then runs the
   /// 120-second comparison.
   /// </summary>
   void Relay_StartTimer_12()
   {
      logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_12.StartTimer(out logic_uScriptAct_Stopwatch_Seconds_12);
      {
         local_14_System_Single = logic_uScriptAct_Stopwatch_Seconds_12;
      }
      {
         bool test = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_12.Started;
         if ( test == logic_uScriptAct_Stopwatch_Started_12 )
         {
            Relay_In_13();
         }
      }
   }
   
   void Relay_Stop_12()
   {
      logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_12.Stop(out logic_uScriptAct_Stopwatch_Seconds_12);
      {
         local_14_System_Single = logic_uScriptAct_Stopwatch_Seconds_12;
      }
      {
         bool test = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_12.Started;
         if ( test == logic_uScriptAct_Stopwatch_Stopped_12 )
         {
            Relay_In_13();
         }
      }
   }
   
   void Relay_ResetTimer_12()
   {
      logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_12.ResetTimer(out logic_uScriptAct_Stopwatch_Seconds_12);
      {
         local_14_System_Single = logic_uScriptAct_Stopwatch_Seconds_12;
      }
      {
         bool test = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_12.Started;
         if ( test == logic_uScriptAct_Stopwatch_Reset_12 )
         {
            Relay_In_13();
         }
      }
   }
   
   void Relay_CheckTime_12()
   {
      logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_12.CheckTime(out logic_uScriptAct_Stopwatch_Seconds_12);
      {
         local_14_System_Single = logic_uScriptAct_Stopwatch_Seconds_12;
      }
      {
         bool test = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_12.Started;
         if ( test == logic_uScriptAct_Stopwatch_CheckedTime_12 )
         {
            Relay_In_13();
         }
      }
   }
   
   /// <summary>
   /// When 120 seconds have passed since the timer started, the hand-off runs. For example, a
   /// reading of 119.9 does nothing and 120.0 proceeds.
   /// </summary>
   void Relay_In_13()
   {
      {
         logic_uScriptCon_CompareFloat_A_13 = (float)(local_14_System_Single);
      }
      logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_13.In(logic_uScriptCon_CompareFloat_A_13, logic_uScriptCon_CompareFloat_B_13);
      {
         bool test = logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_13.GreaterThanOrEqualTo;
         if ( test == logic_uScriptCon_CompareFloat_GreaterThanOrEqualTo_13 )
         {
            Relay_In_20();
         }
      }
   }
   
   /// <summary>
   /// Enabling or disabling the owner resets the stopwatch, so the 120-second hand-off counts again
   /// from zero.
   /// </summary>
   void Relay_EnableEvent_16()
   {
      Relay_ResetTimer_12();
   }
   
   void Relay_DisableEvent_16()
   {
      Relay_ResetTimer_12();
   }
   
   void Relay_DestroyEvent_16()
   {
      
   }
   
   /// <summary>
   /// Heals damage whose source is the spawned enemy, then prompts the player to shoot its cockpit.
   /// </summary>
   void Relay_In_17()
   {
      logic_uScript_HealDamageFromSource_source_17 = local_TonyTank_Tank;
      logic_uScript_HealDamageFromSource_uScript_HealDamageFromSource_17.In(logic_uScript_HealDamageFromSource_source_17);
      {
         bool test = logic_uScript_HealDamageFromSource_uScript_HealDamageFromSource_17.Out;
         if ( test == logic_uScript_HealDamageFromSource_Out_17 )
         {
            Relay_In_26();
         }
      }
   }
   
   /// <summary>
   /// Final node of the non-demo hand-off. It has no outgoing link.
   /// </summary>
   void Relay_In_19()
   {
      logic_uScript_StopSequence_uScript_StopSequence_19.In(logic_uScript_StopSequence_sequence_19, logic_uScript_StopSequence_part_19);
   }
   
   /// <summary>
   /// When the Demo flag matches, the Controllers and Explainers sequences start. When the Beta
   /// flag matches, an invasion and encounter prompts start, and these also lead into the
   /// Controllers sequence. If both match, both routes run.
   /// </summary>
   void Relay_In_20()
   {
      logic_uScript_IsGameDemo_uScript_IsGameDemo_20.In();
      {
         bool testDemo = logic_uScript_IsGameDemo_uScript_IsGameDemo_20.Demo;
         bool testBeta = logic_uScript_IsGameDemo_uScript_IsGameDemo_20.Beta;
         if ( testDemo == logic_uScript_IsGameDemo_Demo_20 )
         {
            Relay_In_22();
         }
         if ( testBeta == logic_uScript_IsGameDemo_Beta_20 )
         {
            Relay_In_27();
         }
      }
   }
   
   /// <summary>
   /// Turns automatic population on before the population tutorial's first part starts.
   /// </summary>
   void Relay_In_21()
   {
      logic_uScript_SetPopulation_uScript_SetPopulation_21.In(logic_uScript_SetPopulation_automatic_21);
      {
         bool test = logic_uScript_SetPopulation_uScript_SetPopulation_21.Out;
         if ( test == logic_uScript_SetPopulation_Out_21 )
         {
            Relay_In_93();
         }
      }
   }
   
   /// <summary>
   /// Starts part 0 of the Controllers sequence, then part 1 of Explainers, then stops part 1 of
   /// Controllers.
   /// </summary>
   void Relay_In_22()
   {
      logic_uScript_StartSequence_uScript_StartSequence_22.In(logic_uScript_StartSequence_sequence_22, logic_uScript_StartSequence_part_22);
      {
         bool test = logic_uScript_StartSequence_uScript_StartSequence_22.Out;
         if ( test == logic_uScript_StartSequence_Out_22 )
         {
            Relay_In_25();
         }
      }
   }
   
   void Relay_In_23()
   {
      logic_uScript_StopSequence_uScript_StopSequence_23.In(logic_uScript_StopSequence_sequence_23, logic_uScript_StopSequence_part_23);
      {
         bool test = logic_uScript_StopSequence_uScript_StopSequence_23.Out;
         if ( test == logic_uScript_StopSequence_Out_23 )
         {
            Relay_In_21();
         }
      }
   }
   
   /// <summary>
   /// Saves with the Normal state just before the sequence stop in Relay_In_19.
   /// </summary>
   void Relay_In_24()
   {
      logic_uScript_Save_uScript_Save_24.In(logic_uScript_Save_state_24);
      {
         bool test = logic_uScript_Save_uScript_Save_24.Out;
         if ( test == logic_uScript_Save_Out_24 )
         {
            Relay_In_19();
         }
      }
   }
   
   void Relay_In_25()
   {
      logic_uScript_StartSequence_uScript_StartSequence_25.In(logic_uScript_StartSequence_sequence_25, logic_uScript_StartSequence_part_25);
      {
         bool test = logic_uScript_StartSequence_uScript_StartSequence_25.Out;
         if ( test == logic_uScript_StartSequence_Out_25 )
         {
            Relay_In_23();
         }
      }
   }
   
   /// <summary>
   /// Continues on SetAndClear rather than Set, so the reminder follows only when the node reports
   /// that output.
   /// </summary>
   void Relay_In_26()
   {
      logic_uScript_ShowMessage_uScript_ShowMessage_26.In(logic_uScript_ShowMessage_message_26, logic_uScript_ShowMessage_displayTime_26, logic_uScript_ShowMessage_repeatTime_26, logic_uScript_ShowMessage_clearPrevious_26);
      {
         bool test = logic_uScript_ShowMessage_uScript_ShowMessage_26.SetAndClear;
         if ( test == logic_uScript_ShowMessage_SetAndClear_26  )
         {
            Relay_In_11();
         }
      }
   }
   
   /// <summary>
   /// Invasion branch: starts the invasion, then encounter prompts, then rejoins the Controllers
   /// sequence start.
   /// </summary>
   void Relay_In_27()
   {
      logic_uScript_StartInvasion_uScript_StartInvasion_27.In();
      {
         bool test = logic_uScript_StartInvasion_uScript_StartInvasion_27.Out;
         if ( test == logic_uScript_StartInvasion_Out_27 )
         {
            Relay_In_43();
         }
      }
   }
   
   /// <summary>
   /// Queues the scavenge and grab-and-attach messages for 10 each, clearing earlier queued
   /// messages, then registers the enemy's block panels.
   /// </summary>
   void Relay_In_28()
   {
      logic_uScript_OnScreenMessage_uScript_OnScreenMessage_28.In(logic_uScript_OnScreenMessage_message_28, logic_uScript_OnScreenMessage_duration_28, logic_uScript_OnScreenMessage_clearQueue_28, logic_uScript_OnScreenMessage_reshow_28, logic_uScript_OnScreenMessage_repeating_28, logic_uScript_OnScreenMessage_repeatTime_28);
      {
         bool test = logic_uScript_OnScreenMessage_uScript_OnScreenMessage_28.Out;
         if ( test == logic_uScript_OnScreenMessage_Out_28 )
         {
            Relay_Register_31();
         }
      }
   }
   
   /// <summary>
   /// Opens panels of type DiscoveryDismissAfterExpand on the enemy tank's blocks, filtered by an
   /// empty block-type array, and keeps the returned list.
   /// </summary>
   void Relay_In_29()
   {
      {
         logic_uScript_ShowInfoPanelOnTankBlocks_tank_29 = local_TonyTank_Tank;
      }
      logic_uScript_ShowInfoPanelOnTankBlocks_Return_29 = logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_29.In(logic_uScript_ShowInfoPanelOnTankBlocks_tank_29, logic_uScript_ShowInfoPanelOnTankBlocks_blockTypes_29, logic_uScript_ShowInfoPanelOnTankBlocks_priority_29, logic_uScript_ShowInfoPanelOnTankBlocks_forceOpen_29, ManOverlay.InfoPanelType.DiscoveryDismissAfterExpand);
      {
         local_TonysPanels_System_Collections_Generic_List_1_ManOverlay_InfoPanel_ = logic_uScript_ShowInfoPanelOnTankBlocks_Return_29;
      }
      {
         bool test = logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_29.Out;
         if ( test == logic_uScript_ShowInfoPanelOnTankBlocks_Out_29 )
         {
            Relay_In_33();
         }
      }
   }
   
   /// <summary>
   /// Same inputs as Relay_In_29, but it only fetches the panel list. It runs while the enemy is
   /// alive so the list is ready once it is destroyed.
   /// </summary>
   void Relay_GetPanels_29()
   {
      {
         logic_uScript_ShowInfoPanelOnTankBlocks_tank_29 = local_TonyTank_Tank;
      }
      logic_uScript_ShowInfoPanelOnTankBlocks_Return_29 = logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_29.GetPanels(logic_uScript_ShowInfoPanelOnTankBlocks_tank_29, logic_uScript_ShowInfoPanelOnTankBlocks_blockTypes_29, logic_uScript_ShowInfoPanelOnTankBlocks_priority_29, logic_uScript_ShowInfoPanelOnTankBlocks_forceOpen_29);
      {
         local_TonysPanels_System_Collections_Generic_List_1_ManOverlay_InfoPanel_ = logic_uScript_ShowInfoPanelOnTankBlocks_Return_29;
      }
      {
         bool test = logic_uScript_ShowInfoPanelOnTankBlocks_uScript_ShowInfoPanelOnTankBlocks_29.Out;
         if ( test == logic_uScript_ShowInfoPanelOnTankBlocks_Out_29 )
         {
            Relay_In_33();
         }
      }
   }
   
   /// <summary>
   /// Registers the panel list with no delay. The list must already have been filled by GetPanels,
   /// otherwise a default list is passed.
   /// </summary>
   void Relay_Register_31()
   {
      {
         logic_uScript_ControlInfoPanels_panels_31 = local_TonysPanels_System_Collections_Generic_List_1_ManOverlay_InfoPanel_;
      }
      logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_31.Register(logic_uScript_ControlInfoPanels_panels_31, logic_uScript_ControlInfoPanels_after_31);
      {
         bool test = logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_31.Out;
         if ( test == logic_uScript_ControlInfoPanels_Out_31 )
         {
            Relay_In_37();
         }
      }
   }
   
   void Relay_Unregister_31()
   {
      {
         logic_uScript_ControlInfoPanels_panels_31 = local_TonysPanels_System_Collections_Generic_List_1_ManOverlay_InfoPanel_;
      }
      logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_31.Unregister(logic_uScript_ControlInfoPanels_panels_31, logic_uScript_ControlInfoPanels_after_31);
      {
         bool test = logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_31.Out;
         if ( test == logic_uScript_ControlInfoPanels_Out_31 )
         {
            Relay_In_37();
         }
      }
   }
   
   void Relay_In_33()
   {
      {
         logic_uScript_GetTankBlocks_tank_33 = local_TonyTank_Tank;
      }
      logic_uScript_GetTankBlocks_Return_33 = logic_uScript_GetTankBlocks_uScript_GetTankBlocks_33.In(logic_uScript_GetTankBlocks_tank_33);
      {
         local_TonysBlocks_System_Collections_Generic_List_1_TankBlock_ = logic_uScript_GetTankBlocks_Return_33;
      }
      {
         bool test = logic_uScript_GetTankBlocks_uScript_GetTankBlocks_33.Out;
         if ( test == logic_uScript_GetTankBlocks_Out_33 )
         {
            Relay_In_17();
         }
      }
   }
   
   /// <summary>
   /// Uses the enemy's block list captured while it was alive. Once any of those blocks is
   /// attached, the panels are unregistered and the closing messages follow.
   /// </summary>
   void Relay_In_37()
   {
      {
         // The list is read as it was captured, so blocks the enemy gained after capture are not
         // checked.
         logic_uScript_HasAnyBlockBeenAttached_blocks_37 = local_TonysBlocks_System_Collections_Generic_List_1_TankBlock_;
      }
      logic_uScript_HasAnyBlockBeenAttached_uScript_HasAnyBlockBeenAttached_37.In(logic_uScript_HasAnyBlockBeenAttached_blocks_37);
      {
         bool test = logic_uScript_HasAnyBlockBeenAttached_uScript_HasAnyBlockBeenAttached_37.True;
         if ( test == logic_uScript_HasAnyBlockBeenAttached_True_37 )
         {
            Relay_Unregister_38();
         }
      }
   }
   
   /// <summary>
   /// Registers the panels with a 10-second delay, then shows the closing messages.
   /// </summary>
   void Relay_Register_38()
   {
      {
         logic_uScript_ControlInfoPanels_panels_38 = local_TonysPanels_System_Collections_Generic_List_1_ManOverlay_InfoPanel_;
      }
      logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_38.Register(logic_uScript_ControlInfoPanels_panels_38, logic_uScript_ControlInfoPanels_after_38);
      {
         bool test = logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_38.Out;
         if ( test == logic_uScript_ControlInfoPanels_Out_38 )
         {
            Relay_In_41();
         }
      }
   }
   
   /// <summary>
   /// Entered from the block-attached check and from the 30-unit travel check. Both then lead to
   /// the closing messages and the hand-off.
   /// </summary>
   void Relay_Unregister_38()
   {
      {
         logic_uScript_ControlInfoPanels_panels_38 = local_TonysPanels_System_Collections_Generic_List_1_ManOverlay_InfoPanel_;
      }
      logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_38.Unregister(logic_uScript_ControlInfoPanels_panels_38, logic_uScript_ControlInfoPanels_after_38);
      {
         bool test = logic_uScript_ControlInfoPanels_uScript_ControlInfoPanels_38.Out;
         if ( test == logic_uScript_ControlInfoPanels_Out_38 )
         {
            Relay_In_41();
         }
      }
   }
   
   /// <summary>
   /// Shows the redesign and more-enemies messages for 10 each, then goes directly to the
   /// build-type check without waiting for the stopwatch.
   /// </summary>
   void Relay_In_41()
   {
      logic_uScript_OnScreenMessage_uScript_OnScreenMessage_41.In(logic_uScript_OnScreenMessage_message_41, logic_uScript_OnScreenMessage_duration_41, logic_uScript_OnScreenMessage_clearQueue_41, logic_uScript_OnScreenMessage_reshow_41, logic_uScript_OnScreenMessage_repeating_41, logic_uScript_OnScreenMessage_repeatTime_41);
      {
         bool test = logic_uScript_OnScreenMessage_uScript_OnScreenMessage_41.Out;
         if ( test == logic_uScript_OnScreenMessage_Out_41 )
         {
            Relay_In_20();
         }
      }
   }
   
   /// <summary>
   /// After the enemy dies, driving 30 units skips the salvage hints. Below that distance the
   /// scavenge messages are shown each time this runs.
   /// </summary>
   void Relay_In_42()
   {
      logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_42.In(logic_uScript_HasPlayerTraveledDistance_distance_42);
      {
         bool testTrue = logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_42.True;
         bool testFalse = logic_uScript_HasPlayerTraveledDistance_uScript_HasPlayerTraveledDistance_42.False;
         if ( testTrue == logic_uScript_HasPlayerTraveledDistance_True_42 )
         {
            Relay_Unregister_38();
         }
         if ( testFalse == logic_uScript_HasPlayerTraveledDistance_False_42 )
         {
            Relay_In_28();
         }
      }
   }
   
   /// <summary>
   /// Starts encounter prompts, then the Controllers sequence. The invasion branch therefore also
   /// runs the Explainers start, the Controllers stop and the population steps.
   /// </summary>
   void Relay_In_43()
   {
      logic_uScript_StartEncounterPrompts_uScript_StartEncounterPrompts_43.In();
      {
         bool test = logic_uScript_StartEncounterPrompts_uScript_StartEncounterPrompts_43.Out;
         if ( test == logic_uScript_StartEncounterPrompts_Out_43 )
         {
            Relay_In_22();
         }
      }
   }
   
   /// <summary>
   /// Starts part one of the population tutorial only, since partTwo is false. After that, the
   /// Normal save and the sequence stop run.
   /// </summary>
   void Relay_In_93()
   {
      logic_uScript_StartPopulationTutorial_uScript_StartPopulationTutorial_93.In(logic_uScript_StartPopulationTutorial_partOne_93, logic_uScript_StartPopulationTutorial_partTwo_93);
      {
         bool test = logic_uScript_StartPopulationTutorial_uScript_StartPopulationTutorial_93.Out;
         if ( test == logic_uScript_StartPopulationTutorial_Out_93 )
         {
            Relay_In_24();
         }
      }
   }
}
