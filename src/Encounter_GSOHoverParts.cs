/// <summary>
/// Each frame, this graph checks whether three block recipes are discovered and calls EndEncouter
/// once all three report discovered. While any recipe is missing, it spawns up to three dispensers
/// in a chain, then two guard enemies, and unlocks the dispensers in turn once both guardians are
/// reported dead. Unity lifecycle methods bind a per-frame relay component on the latest master
/// object, and each update enters the chain at Relay_In_11. Relay methods copy fields into reusable
/// node objects and branch on the nodes' output flags. Shared booleans carry the guardian deaths
/// and the proceed flag from one frame to the next.
/// </summary>
[FriendlyName("Untitled", "")]
[NodePath("Graphs")]
[System.Serializable]
public class Encounter_GSOHoverParts : uScriptLogic
{
   /// <summary>
   /// Set by SetParent and copied into every owner connection by SyncUnityHooks; stays null until
   /// SetParent runs, and the owners copied from it are null in that case too.
   /// </summary>
   private UnityEngine.GameObject parentGameObject;
   private uScript_GUI thisScriptsOnGuiListener;
   /// <summary>
   /// While false, SyncEventListeners and SyncUnityHooks refresh their references even if they are
   /// non-null. OnEnable and Start set it true, and OnDisable clears it so the next enable rebinds
   /// to whichever master is current then.
   /// </summary>
   private bool m_RegisteredForEvents = false;
   
   public Encounter_GSOHoverParts()
   {
   }
   
   /// <summary>
   /// Called from Start. It binds the update relay first, then points every owner connection at the
   /// parent, so the spawn and encounter nodes receive the object set by SetParent.
   /// </summary>
   private void SyncUnityHooks()
   {
      SyncEventListeners();
      // Each owner is overwritten when it is null or while not yet registered. After Start sets
      // the flag, a later SetParent does not reach owners that are already non-null until
      // OnDisable clears the flag.
      if (null == owner_Connection_12 || false == m_RegisteredForEvents)
      {
         owner_Connection_12 = parentGameObject;
      }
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
      if (null == owner_Connection_18 || false == m_RegisteredForEvents)
      {
         owner_Connection_18 = parentGameObject;
      }
      if (null == owner_Connection_22 || false == m_RegisteredForEvents)
      {
         owner_Connection_22 = parentGameObject;
      }
   }
   
   /// <summary>
   /// Runs from OnEnable and only binds the update events; the owner connections are filled later
   /// by SyncUnityHooks in Start.
   /// </summary>
   private void RegisterForUnityHooks()
   {
      SyncEventListeners();
   }

   /// <summary>
   /// Runs from OnEnable, Start and every Update. It does work only when no master object is stored
   /// yet or the registered flag is false, so once bound it costs one check per frame.
   /// </summary>
   private void SyncEventListeners()
   {
      if (null == event_UnityEngine_GameObject_Instance_0 || false == m_RegisteredForEvents)
      {
         // If LatestMaster is null, nothing is subscribed and the field stays null, so the next
         // Update tries again.
         event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster;
         {
            UnityEngine.GameObject gameObjectReference = event_UnityEngine_GameObject_Instance_0;
            if (null != gameObjectReference)
            {
               uScript_Update uScriptRelayComponent = (uScript_Update) gameObjectReference.GetComponent<uScript_Update>();
               // The relay component is added when missing, so the graph receives update events
               // even on a master object that had none.
               if (null == uScriptRelayComponent)
               {
                   uScriptRelayComponent = (uScript_Update) gameObjectReference.AddComponent<uScript_Update>();
               }
               if (null != uScriptRelayComponent)
               {
                  // Subscribing to the three events forwards each master tick into this graph.
                  // Per-frame logic starts from OnUpdate.
                  uScriptRelayComponent.OnUpdate += new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
                  uScriptRelayComponent.OnLateUpdate += new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
                  uScriptRelayComponent.OnFixedUpdate += new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
               }
            }
         }
      }
   }

   /// <summary>
   /// Removes the handlers from the relay component on the stored master object. A newly created
   /// delegate removes the earlier one because C# delegate equality compares target and method. If
   /// the object or component is gone, nothing is removed.
   /// </summary>
   private void UnregisterEventListeners()
   {
      {
         UnityEngine.GameObject gameObjectReference = event_UnityEngine_GameObject_Instance_0;
         if (null != gameObjectReference)
         {
            uScript_Update uScriptRelayComponent = (uScript_Update) gameObjectReference.GetComponent<uScript_Update>();
            if (null != uScriptRelayComponent)
            {
               uScriptRelayComponent.OnUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
               uScriptRelayComponent.OnLateUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
               uScriptRelayComponent.OnFixedUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
            }
         }
      }
   }
   
   /// <summary>
   /// Stores the parent object and hands it to every node instance, including the SetBool and
   /// CompareBool helpers, before any relay uses them.
   /// </summary>
   public override void SetParent(UnityEngine.GameObject g)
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
      logic_uScriptAct_SetBool_uScriptAct_SetBool_24.SetParent(g);
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.SetParent(g);
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_26.SetParent(g);
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_28.SetParent(g);
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_34.SetParent(g);
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_35.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_40.SetParent(g);
      logic_uScript_GraphEvents_uScript_GraphEvents_41.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_44.SetParent(g);
   }

   /// <summary>
   /// The graph-event handlers are subscribed once per object lifetime here and removed in
   /// OnDestroy, not in OnDisable, so they survive disable and enable cycles.
   /// </summary>
   public void Awake()
   {
      logic_uScript_GraphEvents_uScript_GraphEvents_41.uScriptEnable += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptEnable_41);
      logic_uScript_GraphEvents_uScript_GraphEvents_41.uScriptDisable += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDisable_41);
      logic_uScript_GraphEvents_uScript_GraphEvents_41.uScriptDestroy += new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDestroy_41);
   }

   /// <summary>
   /// Setting the flag after SyncUnityHooks matters: while the flag is false, the sync step
   /// replaces every owner with the parent.
   /// </summary>
   public void Start()
   {
      SyncUnityHooks();
      m_RegisteredForEvents = true;
   }
   
   /// <summary>
   /// Binding and the flag come first. The graph-event node is notified last, and its uScriptEnable
   /// handler resets the proceed flag to false through Relay_False_40.
   /// </summary>
   public void OnEnable()
   {
      RegisterForUnityHooks();
      m_RegisteredForEvents = true;
            logic_uScript_GraphEvents_uScript_GraphEvents_41.OnEnable();
   }
   
   /// <summary>
   /// Forwards OnDisable to the spawn, recipe, encounter, unlock and graph-event nodes, but not to
   /// the SetBool or CompareBool helpers. It then drops the update subscription and clears the
   /// flag, so the next OnEnable binds to the current master again.
   /// </summary>
   public void OnDisable()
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
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_26.OnDisable();
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30.OnDisable();
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_35.OnDisable();
      logic_uScript_GraphEvents_uScript_GraphEvents_41.OnDisable();
      UnregisterEventListeners();
      m_RegisteredForEvents = false;
   }

   /// <summary>
   /// Per-frame retry of the binding. It matters only while no master object has been found or
   /// after the flag was cleared.
   /// </summary>
   public void Update()
   {
      SyncEventListeners();
   }

   /// <summary>
   /// Notifies the graph-event node before removing the handlers.
   /// </summary>
   public void OnDestroy()
   {
      logic_uScript_GraphEvents_uScript_GraphEvents_41.OnDestroy();
      logic_uScript_GraphEvents_uScript_GraphEvents_41.uScriptEnable -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptEnable_41);
      logic_uScript_GraphEvents_uScript_GraphEvents_41.uScriptDisable -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDisable_41);
      logic_uScript_GraphEvents_uScript_GraphEvents_41.uScriptDestroy -= new uScript_GraphEvents.uScriptEventHandler(uScript_GraphEvents_uScriptDestroy_41);
   }
   /// <summary>
   /// Each relay handler only adapts the event signature and forwards to its Relay_ method.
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

   /// <summary>
   /// Handlers for the graph-event node. They forward to Relay_ methods, and of these only the
   /// enable relay does any work.
   /// </summary>
   private void uScript_GraphEvents_uScriptEnable_41(object o, System.EventArgs e)
   {
      Relay_uScriptEnable_41();
   }

   private void uScript_GraphEvents_uScriptDisable_41(object o, System.EventArgs e)
   {
      Relay_uScriptDisable_41();
   }

   private void uScript_GraphEvents_uScriptDestroy_41(object o, System.EventArgs e)
   {
      Relay_uScriptDestroy_41();
   }
   
   /// <summary>
   /// Every frame, the graph restarts at the first recipe check. All spawn, unlock and
   /// end-encounter steps are reached from here.
   /// </summary>
   private void Relay_OnUpdate_0()
   {
      Relay_In_11();
   }

   /// <summary>
   /// No graph nodes hang off late or fixed update, so these relays return at once.
   /// </summary>
   private void Relay_OnLateUpdate_0()
   {
   }

   private void Relay_OnFixedUpdate_0()
   {
   }
   
   /// <summary>
   /// Second link of the dispenser chain, reached only while the first dispenser reports
   /// NotCollected. It spawns a hover-jet dispenser at Dispenser1Pos.
   /// </summary>
   private void Relay_In_1()
   {
      {
         logic_uScript_SpawnDispenser_position_1 = Dispenser1Pos;
         logic_uScript_SpawnDispenser_owner_1 = owner_Connection_13;
         logic_uScript_SpawnDispenser_Return_1 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.In(logic_uScript_SpawnDispenser_position_1, logic_uScript_SpawnDispenser_blockToSpawn_1, logic_uScript_SpawnDispenser_owner_1);
         // Kept in local_Dispenser2_Tank, which Relay_In_26 later unlocks.
         local_Dispenser2_Tank = logic_uScript_SpawnDispenser_Return_1;
      }
      {
         // The next dispenser is spawned only while this one reports NotCollected.
         bool test = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.NotCollected;
         if (test)
         {
            Relay_In_21();
         }
      }
   }
   
   /// <summary>
   /// Spawns guardian 1 from its preset and position with the Guard AI type, zero spawn distances
   /// and the Enemy object type. Its Dead and Alive outputs then decide Guardian1Dead and lead on
   /// to guardian 2.
   /// </summary>
   private void Relay_In_2()
   {
      {
         logic_uScript_SpawnEnemyAtPosition_preset_2 = Guardian1Preset;
         logic_uScript_SpawnEnemyAtPosition_position_2 = Guardian1Pos;
         logic_uScript_SpawnEnemyAtPosition_owner_2 = owner_Connection_14;
         logic_uScript_SpawnEnemyAtPosition_Return_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.In(logic_uScript_SpawnEnemyAtPosition_preset_2, logic_uScript_SpawnEnemyAtPosition_position_2, logic_uScript_SpawnEnemyAtPosition_aiType_2, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_owner_2, logic_uScript_SpawnEnemyAtPosition_objType_2);
      }
      {
         bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Dead;
         bool test1 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Alive;
         // Dead and Alive are tested separately. Example: guardian 1 reports Dead, so
         // Guardian1Dead becomes true and guardian 2 is processed. If neither flag is set,
         // guardian 2 is not processed this frame and both death flags keep last frame's values.
         if (test)
         {
            Relay_True_34();
            Relay_In_8();
         }
         if (test1)
         {
            // Guardian 2 is spawned or checked whether guardian 1 is alive or dead, so
            // Guardian2Dead follows guardian 2 in whatever order the guardians die.
            Relay_In_8();
            Relay_False_34();
         }
      }
   }
   
   /// <summary>
   /// Spawns guardian 2 with the same settings as guardian 1. Dead sets Guardian2Dead true and
   /// Alive sets it false; if neither is set, the flag is left unchanged.
   /// </summary>
   private void Relay_In_8()
   {
      {
         logic_uScript_SpawnEnemyAtPosition_preset_8 = Guardian2Preset;
         logic_uScript_SpawnEnemyAtPosition_position_8 = Guardian2Pos;
         logic_uScript_SpawnEnemyAtPosition_owner_8 = owner_Connection_15;
         logic_uScript_SpawnEnemyAtPosition_Return_8 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.In(logic_uScript_SpawnEnemyAtPosition_preset_8, logic_uScript_SpawnEnemyAtPosition_position_8, logic_uScript_SpawnEnemyAtPosition_aiType_8, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_owner_8, logic_uScript_SpawnEnemyAtPosition_objType_8);
      }
      {
         bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Dead;
         bool test1 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Alive;
         if (test)
         {
            Relay_True_24();
         }
         if (test1)
         {
            Relay_False_24();
         }
      }
   }
   
   /// <summary>
   /// First link of the dispenser chain, reached whenever any recipe check answers No. It spawns a
   /// steering-thruster dispenser at Dispenser2Pos and stores it in local_Dispenser1_Tank, which
   /// Relay_In_30 unlocks first.
   /// </summary>
   private void Relay_In_10()
   {
      {
         logic_uScript_SpawnDispenser_position_10 = Dispenser2Pos;
         logic_uScript_SpawnDispenser_owner_10 = owner_Connection_12;
         logic_uScript_SpawnDispenser_Return_10 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.In(logic_uScript_SpawnDispenser_position_10, logic_uScript_SpawnDispenser_blockToSpawn_10, logic_uScript_SpawnDispenser_owner_10);
         local_Dispenser1_Tank = logic_uScript_SpawnDispenser_Return_10;
      }
      {
         // The second dispenser is spawned only while this one reports NotCollected.
         bool test = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.NotCollected;
         if (test)
         {
            Relay_In_1();
         }
      }
   }
   
   /// <summary>
   /// First recipe check, for the steering thruster, with canProceed left at its initial true. Yes
   /// moves on to the hover-jet check; No starts the dispenser chain.
   /// </summary>
   private void Relay_In_11()
   {
      {
         logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.In(logic_uScript_IsRecipeDiscovered_block_11, logic_uScript_IsRecipeDiscovered_canProceed_11);
      }
      {
         bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.Yes;
         bool test1 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.No;
         // Yes and No are read as separate flags. Both may fire or neither may fire, and the code
         // does not treat them as exclusive.
         if (test)
         {
            Relay_In_16();
         }
         if (test1)
         {
            Relay_In_10();
         }
      }
   }
   
   /// <summary>
   /// Second recipe check, for the hover jet. Yes leads to the fan check; No restarts the dispenser
   /// chain at Relay_In_10.
   /// </summary>
   private void Relay_In_16()
   {
      {
         logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.In(logic_uScript_IsRecipeDiscovered_block_16, logic_uScript_IsRecipeDiscovered_canProceed_16);
      }
      {
         bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.Yes;
         bool test1 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.No;
         if (test)
         {
            Relay_In_19();
         }
         if (test1)
         {
            Relay_In_10();
         }
      }
   }
   
   /// <summary>
   /// Each encounter relay refreshes the owner from owner_Connection_18 and passes the fixed tier
   /// 1, encounter 0 and step 0 fields to the encounter node.
   /// </summary>
   private void Relay_StartEncounter_17()
   {
      {
         logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
         logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartEncounter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
      }
   }
   
   /// <summary>
   /// Reached only from Relay_In_19 when the fan recipe check answers Yes.
   /// </summary>
   private void Relay_EndEncouter_17()
   {
      {
         logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
         logic_uScript_ManageEncounters_uScript_ManageEncounters_17.EndEncouter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
      }
   }
   
   private void Relay_StopStep_17()
   {
      {
         logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
         logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StopStep(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
      }
   }
   
   private void Relay_ProceedEncounter_17()
   {
      {
         logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
         logic_uScript_ManageEncounters_uScript_ManageEncounters_17.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
      }
   }
   
   private void Relay_StartStep_17()
   {
      {
         logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
         logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartStep(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
      }
   }
   
   /// <summary>
   /// Last recipe check, for the fan block. It is the only recipe node whose canProceed input comes
   /// from the graph's proceed flag, which becomes true only after all three dispensers are
   /// unlocked.
   /// </summary>
   private void Relay_In_19()
   {
      {
         // Copied on every call, so the field's initial false never reaches the node; the current
         // flag is used instead.
         logic_uScript_IsRecipeDiscovered_canProceed_19 = local_CanProceed_System_Boolean;
         logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.In(logic_uScript_IsRecipeDiscovered_block_19, logic_uScript_IsRecipeDiscovered_canProceed_19);
      }
      {
         bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.Yes;
         bool test1 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.No;
         if (test)
         {
            Relay_EndEncouter_17();
         }
         if (test1)
         {
            Relay_In_10();
         }
      }
   }
   
   /// <summary>
   /// Third link of the dispenser chain: a fan dispenser at Dispenser3Pos, stored in
   /// local_Dispenser3_Tank for Relay_In_35.
   /// </summary>
   private void Relay_In_21()
   {
      {
         logic_uScript_SpawnDispenser_position_21 = Dispenser3Pos;
         logic_uScript_SpawnDispenser_owner_21 = owner_Connection_22;
         logic_uScript_SpawnDispenser_Return_21 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.In(logic_uScript_SpawnDispenser_position_21, logic_uScript_SpawnDispenser_blockToSpawn_21, logic_uScript_SpawnDispenser_owner_21);
         local_Dispenser3_Tank = logic_uScript_SpawnDispenser_Return_21;
      }
      {
         bool test = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.NotCollected;
         if (test)
         {
            // The guardian spawn must run before the dead check. Relay_In_2 refreshes
            // Guardian1Dead (and Guardian2Dead) this same frame, so
            // Relay_In_25 compares current values.
            Relay_In_2();
            Relay_In_25();
         }
      }
   }
   
   /// <summary>
   /// SetBool writes its result through the out field, which is then copied into the shared
   /// Guardian2Dead flag read by Relay_In_28.
   /// </summary>
   private void Relay_True_24()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_24.True(out logic_uScriptAct_SetBool_Target_24);
      local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_24;
   }
   
   private void Relay_False_24()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_24.False(out logic_uScriptAct_SetBool_Target_24);
      local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_24;
   }
   
   /// <summary>
   /// Proceeds only when Guardian1Dead is true. There is no false branch, so the unlock chain waits
   /// for a later frame.
   /// </summary>
   private void Relay_In_25()
   {
      {
         logic_uScriptCon_CompareBool_Bool_25 = local_Guardian1Dead_System_Boolean;
         logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.In(logic_uScriptCon_CompareBool_Bool_25);
      }
      {
         bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.True;
         if (test)
         {
            Relay_In_28();
         }
      }
   }
   
   /// <summary>
   /// Second unlock, for the hover-jet dispenser held in local_Dispenser2_Tank. Its Out flag leads
   /// on to the third unlock.
   /// </summary>
   private void Relay_In_26()
   {
      {
         logic_uScript_UnlockDispenser_dispenser_26 = local_Dispenser2_Tank;
         logic_uScript_UnlockDispenser_uScript_UnlockDispenser_26.In(logic_uScript_UnlockDispenser_dispenser_26);
      }
      {
         bool test = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_26.Out;
         if (test)
         {
            Relay_In_35();
         }
      }
   }
   
   /// <summary>
   /// Second death gate, on Guardian2Dead. Together with Relay_In_25, it means unlocking starts
   /// only in a frame where both flags are true.
   /// </summary>
   private void Relay_In_28()
   {
      {
         logic_uScriptCon_CompareBool_Bool_28 = local_Guardian2Dead_System_Boolean;
         logic_uScriptCon_CompareBool_uScriptCon_CompareBool_28.In(logic_uScriptCon_CompareBool_Bool_28);
      }
      {
         bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_28.True;
         if (test)
         {
            Relay_In_30();
         }
      }
   }
   
   /// <summary>
   /// First unlock, for the steering-thruster dispenser in local_Dispenser1_Tank. The three unlocks
   /// run in a fixed order, 30, then 26, then 35, and each runs only if the one before set Out.
   /// </summary>
   private void Relay_In_30()
   {
      {
         logic_uScript_UnlockDispenser_dispenser_30 = local_Dispenser1_Tank;
         logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30.In(logic_uScript_UnlockDispenser_dispenser_30);
      }
      {
         bool test = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30.Out;
         if (test)
         {
            Relay_In_26();
         }
      }
   }
   
   /// <summary>
   /// The SetBool pair for node 34 writes Guardian1Dead, which Relay_In_25 reads later in the same
   /// frame.
   /// </summary>
   private void Relay_True_34()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_34.True(out logic_uScriptAct_SetBool_Target_34);
      local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_34;
   }
   
   private void Relay_False_34()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_34.False(out logic_uScriptAct_SetBool_Target_34);
      local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_34;
   }
   
   /// <summary>
   /// Third unlock, for the fan dispenser. Its Out flag sets the proceed flag to true through
   /// Relay_True_44.
   /// </summary>
   private void Relay_In_35()
   {
      {
         logic_uScript_UnlockDispenser_dispenser_35 = local_Dispenser3_Tank;
         logic_uScript_UnlockDispenser_uScript_UnlockDispenser_35.In(logic_uScript_UnlockDispenser_dispenser_35);
      }
      {
         bool test = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_35.Out;
         if (test)
         {
            Relay_True_44();
         }
      }
   }
   
   /// <summary>
   /// SetBool nodes 40 and 44 both write local_CanProceed. The enable event uses node 40's false
   /// branch, and the final unlock uses node 44's true branch.
   /// </summary>
   private void Relay_True_40()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_40.True(out logic_uScriptAct_SetBool_Target_40);
      local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_40;
   }
   
   private void Relay_False_40()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_40.False(out logic_uScriptAct_SetBool_Target_40);
      local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_40;
   }
   
   /// <summary>
   /// Each enable event clears the proceed flag, so the unlock chain must complete again before the
   /// fan check receives true.
   /// </summary>
   private void Relay_uScriptEnable_41()
   {
      Relay_False_40();
   }
   
   /// <summary>
   /// Disable and destroy graph events lead to no further nodes.
   /// </summary>
   private void Relay_uScriptDisable_41()
   {
   }
   
   private void Relay_uScriptDestroy_41()
   {
   }
   
   /// <summary>
   /// Example: in a frame where both guardians are dead and all three unlocks set Out, this sets
   /// local_CanProceed to true, and the next fan recipe check receives it.
   /// </summary>
   private void Relay_True_44()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_44.True(out logic_uScriptAct_SetBool_Target_44);
      local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_44;
   }
   
   private void Relay_False_44()
   {
      logic_uScriptAct_SetBool_uScriptAct_SetBool_44.False(out logic_uScriptAct_SetBool_Target_44);
      local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_44;
   }
   
   /// <summary>
   /// Scene-supplied placements and presets for the three dispensers and two guardians, copied into
   /// node inputs at each spawn call.
   /// </summary>
   public PlacementTransform Dispenser1Pos;
   public PlacementTransform Dispenser2Pos;
   public PlacementTransform Dispenser3Pos;
   public PlacementTransform Guardian1Pos;
   public TankPreset Guardian1Preset;
   public PlacementTransform Guardian2Pos;
   public TankPreset Guardian2Preset;
   /// <summary>
   /// Starts false, is set false again on each enable event, and becomes true only after the third
   /// dispenser unlock. It is read by the fan recipe check.
   /// </summary>
   private bool local_CanProceed_System_Boolean = (bool) false;
   /// <summary>
   /// Tanks returned by the spawn nodes and passed to the unlock nodes. Dispenser1 holds the spawn
   /// at Dispenser2Pos, and Dispenser2 holds the spawn at Dispenser1Pos. Each is default until its
   /// spawn relay runs.
   /// </summary>
   private Tank local_Dispenser1_Tank = default(Tank);
   private Tank local_Dispenser2_Tank = default(Tank);
   private Tank local_Dispenser3_Tank = default(Tank);
   /// <summary>
   /// Both start false, so unlocking cannot begin before the guardian spawn nodes report Dead.
   /// </summary>
   private bool local_Guardian1Dead_System_Boolean = (bool) false;
   private bool local_Guardian2Dead_System_Boolean = (bool) false;
   /// <summary>
   /// Owner objects for the spawn and encounter nodes, filled from parentGameObject in
   /// SyncUnityHooks.
   /// </summary>
   private UnityEngine.GameObject owner_Connection_12 = default(UnityEngine.GameObject);
   private UnityEngine.GameObject owner_Connection_13 = default(UnityEngine.GameObject);
   private UnityEngine.GameObject owner_Connection_14 = default(UnityEngine.GameObject);
   private UnityEngine.GameObject owner_Connection_15 = default(UnityEngine.GameObject);
   private UnityEngine.GameObject owner_Connection_18 = default(UnityEngine.GameObject);
   private UnityEngine.GameObject owner_Connection_22 = default(UnityEngine.GameObject);
   private uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1 = new uScript_SpawnDispenser();
   private PlacementTransform logic_uScript_SpawnDispenser_position_1;
   /// <summary>
   /// Block types spawned by the three dispensers; each matches one of the block types the recipe
   /// checks test.
   /// </summary>
   private BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_1 = BlockTypes.GSOHoverJet_111;
   private UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_1 = default(UnityEngine.GameObject);
   private bool logic_uScript_SpawnDispenser_NotCollected_1 = (bool) true;
   private Tank logic_uScript_SpawnDispenser_Return_1 = default(Tank);
   private uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2 = new uScript_SpawnEnemyAtPosition();
   private TankPreset logic_uScript_SpawnEnemyAtPosition_preset_2;
   private PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_2;
   /// <summary>
   /// Both guardians use the Guard AI type and zero minimum and maximum spawn distances.
   /// </summary>
   private ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_2 = ModuleAIBot.AITypes.Guard;
   private float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2 = (float)0;
   private float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2 = (float)0;
   private UnityEngine.GameObject logic_uScript_SpawnEnemyAtPosition_owner_2 = default(UnityEngine.GameObject);
   private ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_2 = ManVisible.ObjType.Enemy;
   private bool logic_uScript_SpawnEnemyAtPosition_Out_2 = (bool) true;
   private bool logic_uScript_SpawnEnemyAtPosition_Dead_2 = (bool) true;
   private bool logic_uScript_SpawnEnemyAtPosition_Alive_2 = (bool) true;
   private Tank logic_uScript_SpawnEnemyAtPosition_Return_2 = default(Tank);
   private uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8 = new uScript_SpawnEnemyAtPosition();
   private TankPreset logic_uScript_SpawnEnemyAtPosition_preset_8;
   private PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_8;
   private ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_8 = ModuleAIBot.AITypes.Guard;
   private float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8 = (float)0;
   private float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8 = (float)0;
   private UnityEngine.GameObject logic_uScript_SpawnEnemyAtPosition_owner_8 = default(UnityEngine.GameObject);
   private ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_8 = ManVisible.ObjType.Enemy;
   private bool logic_uScript_SpawnEnemyAtPosition_Out_8 = (bool) true;
   private bool logic_uScript_SpawnEnemyAtPosition_Dead_8 = (bool) true;
   private bool logic_uScript_SpawnEnemyAtPosition_Alive_8 = (bool) true;
   private Tank logic_uScript_SpawnEnemyAtPosition_Return_8 = default(Tank);
   private uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10 = new uScript_SpawnDispenser();
   private PlacementTransform logic_uScript_SpawnDispenser_position_10;
   private BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_10 = BlockTypes.GSOSteeringThruster_111;
   private UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_10 = default(UnityEngine.GameObject);
   private bool logic_uScript_SpawnDispenser_NotCollected_10 = (bool) true;
   private Tank logic_uScript_SpawnDispenser_Return_10 = default(Tank);
   private uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11 = new uScript_IsRecipeDiscovered();
   private BlockTypes logic_uScript_IsRecipeDiscovered_block_11 = BlockTypes.GSOSteeringThruster_111;
   private bool logic_uScript_IsRecipeDiscovered_canProceed_11 = (bool) true;
   private bool logic_uScript_IsRecipeDiscovered_Yes_11 = (bool) true;
   private bool logic_uScript_IsRecipeDiscovered_No_11 = (bool) true;
   private uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16 = new uScript_IsRecipeDiscovered();
   private BlockTypes logic_uScript_IsRecipeDiscovered_block_16 = BlockTypes.GSOHoverJet_111;
   private bool logic_uScript_IsRecipeDiscovered_canProceed_16 = (bool) true;
   private bool logic_uScript_IsRecipeDiscovered_Yes_16 = (bool) true;
   private bool logic_uScript_IsRecipeDiscovered_No_16 = (bool) true;
   private uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_17 = new uScript_ManageEncounters();
   /// <summary>
   /// Fixed identifiers passed on every encounter call; nothing in the graph changes them.
   /// </summary>
   private int logic_uScript_ManageEncounters_encounterTier_17 = (int)1;
   private int logic_uScript_ManageEncounters_encounter_17 = (int)0;
   private int logic_uScript_ManageEncounters_step_17 = (int)0;
   private UnityEngine.GameObject logic_uScript_ManageEncounters_owner_17 = default(UnityEngine.GameObject);
   private bool logic_uScript_ManageEncounters_Out_17 = (bool) true;
   private uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19 = new uScript_IsRecipeDiscovered();
   private BlockTypes logic_uScript_IsRecipeDiscovered_block_19 = BlockTypes.GSOFan_221;
   /// <summary>
   /// Initial value only; Relay_In_19 overwrites it from local_CanProceed before each use.
   /// </summary>
   private bool logic_uScript_IsRecipeDiscovered_canProceed_19 = (bool) false;
   private bool logic_uScript_IsRecipeDiscovered_Yes_19 = (bool) true;
   private bool logic_uScript_IsRecipeDiscovered_No_19 = (bool) true;
   private uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21 = new uScript_SpawnDispenser();
   private PlacementTransform logic_uScript_SpawnDispenser_position_21;
   private BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_21 = BlockTypes.GSOFan_221;
   private UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_21 = default(UnityEngine.GameObject);
   private bool logic_uScript_SpawnDispenser_NotCollected_21 = (bool) true;
   private Tank logic_uScript_SpawnDispenser_Return_21 = default(Tank);
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_24 = new uScriptAct_SetBool();
   private bool logic_uScriptAct_SetBool_Out_24 = true;
   private bool logic_uScriptAct_SetBool_SetTrue_24 = true;
   private bool logic_uScriptAct_SetBool_SetFalse_24 = true;
   private bool logic_uScriptAct_SetBool_Target_24 = (bool) false;
   private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25 = new uScriptCon_CompareBool();
   private bool logic_uScriptCon_CompareBool_Bool_25 = (bool) false;
   private bool logic_uScriptCon_CompareBool_True_25 = true;
   private bool logic_uScriptCon_CompareBool_False_25 = true;
   private uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_26 = new uScript_UnlockDispenser();
   private Tank logic_uScript_UnlockDispenser_dispenser_26 = default(Tank);
   private bool logic_uScript_UnlockDispenser_Out_26 = true;
   private bool logic_uScript_UnlockDispenser_Unlocked_26 = true;
   private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_28 = new uScriptCon_CompareBool();
   private bool logic_uScriptCon_CompareBool_Bool_28 = (bool) false;
   private bool logic_uScriptCon_CompareBool_True_28 = true;
   private bool logic_uScriptCon_CompareBool_False_28 = true;
   private uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30 = new uScript_UnlockDispenser();
   private Tank logic_uScript_UnlockDispenser_dispenser_30 = default(Tank);
   private bool logic_uScript_UnlockDispenser_Out_30 = true;
   private bool logic_uScript_UnlockDispenser_Unlocked_30 = true;
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_34 = new uScriptAct_SetBool();
   private bool logic_uScriptAct_SetBool_Out_34 = true;
   private bool logic_uScriptAct_SetBool_SetTrue_34 = true;
   private bool logic_uScriptAct_SetBool_SetFalse_34 = true;
   private bool logic_uScriptAct_SetBool_Target_34 = (bool) false;
   private uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_35 = new uScript_UnlockDispenser();
   private Tank logic_uScript_UnlockDispenser_dispenser_35 = default(Tank);
   private bool logic_uScript_UnlockDispenser_Out_35 = true;
   private bool logic_uScript_UnlockDispenser_Unlocked_35 = true;
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_40 = new uScriptAct_SetBool();
   private bool logic_uScriptAct_SetBool_Out_40 = true;
   private bool logic_uScriptAct_SetBool_SetTrue_40 = true;
   private bool logic_uScriptAct_SetBool_SetFalse_40 = true;
   private bool logic_uScriptAct_SetBool_Target_40 = (bool) false;
   private uScript_GraphEvents logic_uScript_GraphEvents_uScript_GraphEvents_41 = new uScript_GraphEvents();
   private uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_44 = new uScriptAct_SetBool();
   private bool logic_uScriptAct_SetBool_Out_44 = true;
   private bool logic_uScriptAct_SetBool_SetTrue_44 = true;
   private bool logic_uScriptAct_SetBool_SetFalse_44 = true;
   private bool logic_uScriptAct_SetBool_Target_44 = (bool) false;
   /// <summary>
   /// Master object whose uScript_Update component relays frame events. It stays null until
   /// LatestMaster returns an object.
   /// </summary>
   private UnityEngine.GameObject event_UnityEngine_GameObject_Instance_0 = default(UnityEngine.GameObject);
}
