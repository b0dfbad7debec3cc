/*
 * Runs an encounter that, on each update event from a shared uScript_Update component, checks DLC
 * and discovered recipes, then spawns two block dispensers and three guardian enemies and unlocks
 * both dispensers once all three guardians are flagged dead. Unity hooks bind the Instance_On*
 * handlers to the update component on the object from uScript_MasterComponent.LatestMaster. The
 * update handler feeds a chain of Relay_* methods, each of which runs one logic node and calls the
 * next relays based on that node's output flags. The guardian flags and dispenser tanks are fields
 * that keep their values between update events. SetParent must run before Start so the owner
 * connections and nodes get the parent object.
 */
using UnityEngine;
using System;
[NodePath("Graphs")]

[FriendlyName("Untitled", "")]
[Serializable]
public class Encounter_EXPGyroParts : uScriptLogic
{
    /// <summary>
    /// Object received through SetParent; SyncUnityHooks copies it into every owner connection, so
    /// those owners stay null until SetParent has run.
    /// </summary>
    private GameObject parentGameObject;
    private uScript_GUI thisScriptsOnGuiListener;
    /// <summary>
    /// While false, SyncUnityHooks and SyncEventListeners reassign their targets even if they are
    /// already set. Once true, only null fields are refilled. It is set true after Start and
    /// OnEnable and false again in OnDisable.
    /// </summary>
    private bool m_RegisteredForEvents = false;
	// Disable 219: local variable is assigned but its value is never used.
	// Disable 414: The variable '...' is assigned but its value is never used
#pragma warning disable 219, 414

    System.Boolean local_Guardian1Dead_System_Boolean = (bool)false;
    /// <summary>
    /// The three guardian-dead flags start false and keep their last value across update events.
    /// Each one is rewritten only when its own guardian's spawn relay runs.
    /// </summary>
    System.Boolean local_Guardian2Dead_System_Boolean = (bool)false;
    System.Boolean local_Guardian3Dead_System_Boolean = (bool)false;
    /// <summary>
    /// Tanks returned by the two dispenser spawns. Relay_In_25 and Relay_In_30 read them later to
    /// unlock the same dispensers.
    /// </summary>
    Tank local_Dispenser1_Tank = default(Tank);
    Tank local_Dispenser2_Tank = default(Tank);

#pragma warning restore 219, 414

// Owner Nodes
	GameObject owner_Connection_10 = null;
	/// <summary>
	/// Every owner connection receives parentGameObject. Connection 11 feeds guardian 1, 10
	/// guardian 2, 15 guardian 3, 12 dispenser 1, 20 dispenser 2 and 17 the encounter manager.
	/// </summary>
	GameObject owner_Connection_11 = null;
	GameObject owner_Connection_12 = null;
	GameObject owner_Connection_15 = null;
	GameObject owner_Connection_17 = null;
	GameObject owner_Connection_20 = null;

// Graph Owner Properties
    public PlacementTransform Dispenser1Pos;
    /// <summary>
    /// Public placement and preset inputs. The spawn relays copy them into their node inputs on
    /// every run, so changes take effect on the next update event.
    /// </summary>
    public PlacementTransform Dispenser2Pos;
    public PlacementTransform Guardian1Pos;
    public TankPreset Guardian1Preset;
    public PlacementTransform Guardian2Pos;
    public TankPreset Guardian2Preset;
    public PlacementTransform Guardian3Pos;
    public TankPreset Guardian3Preset;

// Event Property
	GameObject event_UnityEngine_GameObject_Instance_0 = null;

// Logic Properties
	uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1 = new uScript_SpawnDispenser();
	/// <summary>
	/// Dispenser 1 offers the EXPGyro_111 block, and dispenser 2 offers EXPLandingGear_111.
	/// </summary>
	BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_1 = BlockTypes.EXPGyro_111;
	PlacementTransform logic_uScript_SpawnDispenser_position_1 = default(PlacementTransform);
	GameObject logic_uScript_SpawnDispenser_owner_1 = default(GameObject);
	Tank logic_uScript_SpawnDispenser_Return_1 = default(Tank);
	System.Boolean logic_uScript_SpawnDispenser_NotCollected_1 = (bool) true;
	uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2 = new uScript_SpawnEnemyAtPosition();
	TankPreset logic_uScript_SpawnEnemyAtPosition_preset_2 = default(TankPreset);
	PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_2 = default(PlacementTransform);
	/// <summary>
	/// All three guardians use the Guard AI type, the Enemy visible type and the same 10 to 20
	/// distance pair passed to the spawn node.
	/// </summary>
	ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_2 = ModuleAIBot.AITypes.Guard;
	System.Single logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2 = (float) 10;
	System.Single logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2 = (float) 20;
	GameObject logic_uScript_SpawnEnemyAtPosition_owner_2 = default(GameObject);
	ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_2 = ManVisible.ObjType.Enemy;
	System.Boolean logic_uScript_SpawnEnemyAtPosition_Out_2 = (bool) true;
	Tank logic_uScript_SpawnEnemyAtPosition_Return_2 = default(Tank);
	System.Boolean logic_uScript_SpawnEnemyAtPosition_Dead_2 = (bool) true;
	System.Boolean logic_uScript_SpawnEnemyAtPosition_Alive_2 = (bool) true;
	uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8 = new uScript_SpawnEnemyAtPosition();
	TankPreset logic_uScript_SpawnEnemyAtPosition_preset_8 = default(TankPreset);
	PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_8 = default(PlacementTransform);
	ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_8 = ModuleAIBot.AITypes.Guard;
	System.Single logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8 = (float) 10;
	System.Single logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8 = (float) 20;
	GameObject logic_uScript_SpawnEnemyAtPosition_owner_8 = default(GameObject);
	ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_8 = ManVisible.ObjType.Enemy;
	System.Boolean logic_uScript_SpawnEnemyAtPosition_Out_8 = (bool) true;
	Tank logic_uScript_SpawnEnemyAtPosition_Return_8 = default(Tank);
	System.Boolean logic_uScript_SpawnEnemyAtPosition_Dead_8 = (bool) true;
	System.Boolean logic_uScript_SpawnEnemyAtPosition_Alive_8 = (bool) true;
	uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_9 = new uScript_IsRecipeDiscovered();
	BlockTypes logic_uScript_IsRecipeDiscovered_block_9 = BlockTypes.EXPGyro_111;
	/// <summary>
	/// The canProceed inputs of the recipe checks are passed as true and are never changed in this
	/// class.
	/// </summary>
	System.Boolean logic_uScript_IsRecipeDiscovered_canProceed_9 = (bool) true;
	System.Boolean logic_uScript_IsRecipeDiscovered_Yes_9 = (bool) true;
	System.Boolean logic_uScript_IsRecipeDiscovered_No_9 = (bool) true;
	uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_13 = new uScript_SpawnEnemyAtPosition();
	TankPreset logic_uScript_SpawnEnemyAtPosition_preset_13 = default(TankPreset);
	PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_13 = default(PlacementTransform);
	ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_13 = ModuleAIBot.AITypes.Guard;
	System.Single logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_13 = (float) 10;
	System.Single logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_13 = (float) 20;
	GameObject logic_uScript_SpawnEnemyAtPosition_owner_13 = default(GameObject);
	ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_13 = ManVisible.ObjType.Enemy;
	System.Boolean logic_uScript_SpawnEnemyAtPosition_Out_13 = (bool) true;
	Tank logic_uScript_SpawnEnemyAtPosition_Return_13 = default(Tank);
	System.Boolean logic_uScript_SpawnEnemyAtPosition_Dead_13 = (bool) true;
	System.Boolean logic_uScript_SpawnEnemyAtPosition_Alive_13 = (bool) true;
	uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_18 = new uScript_ManageEncounters();
	/// <summary>
	/// Tier 2, encounter 0 and step 0 are passed unchanged to every call on the encounter manager
	/// node.
	/// </summary>
	System.Int32 logic_uScript_ManageEncounters_encounterTier_18 = (int) 2;
	System.Int32 logic_uScript_ManageEncounters_encounter_18 = (int) 0;
	System.Int32 logic_uScript_ManageEncounters_step_18 = (int) 0;
	GameObject logic_uScript_ManageEncounters_owner_18 = default(GameObject);
	System.Boolean logic_uScript_ManageEncounters_Out_18 = (bool) true;
	uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19 = new uScript_IsRecipeDiscovered();
	/// <summary>
	/// The landing gear recipe is checked only after the gyro recipe comes back Yes. If both are
	/// discovered, the encounter ends instead of spawning.
	/// </summary>
	BlockTypes logic_uScript_IsRecipeDiscovered_block_19 = BlockTypes.EXPLandingGear_111;
	System.Boolean logic_uScript_IsRecipeDiscovered_canProceed_19 = (bool) true;
	System.Boolean logic_uScript_IsRecipeDiscovered_Yes_19 = (bool) true;
	System.Boolean logic_uScript_IsRecipeDiscovered_No_19 = (bool) true;
	uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_22 = new uScript_SpawnDispenser();
	BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_22 = BlockTypes.EXPLandingGear_111;
	PlacementTransform logic_uScript_SpawnDispenser_position_22 = default(PlacementTransform);
	GameObject logic_uScript_SpawnDispenser_owner_22 = default(GameObject);
	Tank logic_uScript_SpawnDispenser_Return_22 = default(Tank);
	System.Boolean logic_uScript_SpawnDispenser_NotCollected_22 = (bool) true;
	uScript_HasDLCPack logic_uScript_HasDLCPack_uScript_HasDLCPack_23 = new uScript_HasDLCPack();
	System.Boolean logic_uScript_HasDLCPack_Yes_23 = (bool) true;
	System.Boolean logic_uScript_HasDLCPack_No_23 = (bool) true;
	uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_25 = new uScript_UnlockDispenser();
	Tank logic_uScript_UnlockDispenser_dispenser_25 = default(Tank);
	System.Boolean logic_uScript_UnlockDispenser_Out_25 = (bool) true;
	System.Boolean logic_uScript_UnlockDispenser_Unlocked_25 = (bool) true;
	uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_27 = new uScriptAct_SetBool( );
	System.Boolean logic_uScriptAct_SetBool_Target_27 = (bool) false;
	System.Boolean logic_uScriptAct_SetBool_Out_27 = true;
	System.Boolean logic_uScriptAct_SetBool_SetTrue_27 = true;
	System.Boolean logic_uScriptAct_SetBool_SetFalse_27 = true;
	uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_29 = new uScriptCon_CompareBool();
	System.Boolean logic_uScriptCon_CompareBool_Bool_29 = (bool) false;
	System.Boolean logic_uScriptCon_CompareBool_True_29 = true;
	System.Boolean logic_uScriptCon_CompareBool_False_29 = true;
	uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30 = new uScript_UnlockDispenser();
	Tank logic_uScript_UnlockDispenser_dispenser_30 = default(Tank);
	System.Boolean logic_uScript_UnlockDispenser_Out_30 = (bool) true;
	System.Boolean logic_uScript_UnlockDispenser_Unlocked_30 = (bool) true;
	uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_32 = new uScriptAct_SetBool( );
	System.Boolean logic_uScriptAct_SetBool_Target_32 = (bool) false;
	System.Boolean logic_uScriptAct_SetBool_Out_32 = true;
	System.Boolean logic_uScriptAct_SetBool_SetTrue_32 = true;
	System.Boolean logic_uScriptAct_SetBool_SetFalse_32 = true;
	uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_34 = new uScriptCon_CompareBool();
	System.Boolean logic_uScriptCon_CompareBool_Bool_34 = (bool) true;
	System.Boolean logic_uScriptCon_CompareBool_True_34 = true;
	System.Boolean logic_uScriptCon_CompareBool_False_34 = true;
	uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_37 = new uScriptCon_CompareBool();
	System.Boolean logic_uScriptCon_CompareBool_Bool_37 = (bool) true;
	System.Boolean logic_uScriptCon_CompareBool_True_37 = true;
	System.Boolean logic_uScriptCon_CompareBool_False_37 = true;
	uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_39 = new uScriptAct_SetBool( );
	System.Boolean logic_uScriptAct_SetBool_Target_39 = (bool) false;
	System.Boolean logic_uScriptAct_SetBool_Out_39 = true;
	System.Boolean logic_uScriptAct_SetBool_SetTrue_39 = true;
	System.Boolean logic_uScriptAct_SetBool_SetFalse_39 = true;
	uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_42 = new uScript_IsRecipeDiscovered();
	/// <summary>
	/// The left and right GSO wing recipes are prerequisites. Unless both report Yes, the chain
	/// stops and nothing further runs on that update event.
	/// </summary>
	BlockTypes logic_uScript_IsRecipeDiscovered_block_42 = BlockTypes.GSOWingLeft_312;
	System.Boolean logic_uScript_IsRecipeDiscovered_canProceed_42 = (bool) true;
	System.Boolean logic_uScript_IsRecipeDiscovered_Yes_42 = (bool) true;
	System.Boolean logic_uScript_IsRecipeDiscovered_No_42 = (bool) true;
	uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_43 = new uScript_IsRecipeDiscovered();
	BlockTypes logic_uScript_IsRecipeDiscovered_block_43 = BlockTypes.GSOWingRight_312;
	System.Boolean logic_uScript_IsRecipeDiscovered_canProceed_43 = (bool) true;
	System.Boolean logic_uScript_IsRecipeDiscovered_Yes_43 = (bool) true;
	System.Boolean logic_uScript_IsRecipeDiscovered_No_43 = (bool) true;

	// uScript Generator - Function to setup the connection nodes owner game objects

	private void SyncUnityHooks()
	{
		// Binds the event listeners first, then points each owner connection at the parent object.
		SyncEventListeners();

   // Each owner is replaced when it is null, or unconditionally while not yet registered. A later
   // call after registration therefore keeps owners that are still set.
   if(null == owner_Connection_10 || false == m_RegisteredForEvents)
   {
      owner_Connection_10 = parentGameObject;
   }

   if(null == owner_Connection_11 || false == m_RegisteredForEvents)
   {
      owner_Connection_11 = parentGameObject;
   }

   if(null == owner_Connection_12 || false == m_RegisteredForEvents)
   {
      owner_Connection_12 = parentGameObject;
   }

   if(null == owner_Connection_15 || false == m_RegisteredForEvents)
   {
      owner_Connection_15 = parentGameObject;
   }

   if(null == owner_Connection_17 || false == m_RegisteredForEvents)
   {
      owner_Connection_17 = parentGameObject;
   }

   if(null == owner_Connection_20 || false == m_RegisteredForEvents)
   {
      owner_Connection_20 = parentGameObject;
   }

	}

	// General functions to find objects, variables and events

	private void RegisterForUnityHooks()
	{
		SyncEventListeners();
	}

   private void SyncEventListeners()
	{
      // Rebinding happens only when no event object is held or registration is off. Update calls
      // this on every frame, so it retries until LatestMaster returns an object.
      if( (null == event_UnityEngine_GameObject_Instance_0 ) || ! m_RegisteredForEvents)
      {
         // The event source is whatever uScript_MasterComponent.LatestMaster holds at the moment
         // of the call. If it is null, nothing is bound on this call.
         event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster;
         if (null != event_UnityEngine_GameObject_Instance_0)
         {
            uScript_Update events = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
            // When the master object lacks a uScript_Update component, one is added, so a single
            // update component serves the graphs bound to that object.
            if (null == events)
            {
               events = event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Update>();
            }
            if (null != events)
            {
               //Event Bindings
               events.OnUpdate += new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
               // All three handlers are added on each pass through this block. Late and fixed
               // updates lead to empty relays, so only OnUpdate drives the encounter.
               events.OnLateUpdate += new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
               events.OnFixedUpdate += new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
            }
         }
      }
	}

   private void UnregisterEventListeners()
   {

      // Disconnect each event binding to unregister for Unity Hooks
		if (null != event_UnityEngine_GameObject_Instance_0)
      {
         // Looks up the same component type that SyncEventListeners bound to. If it is gone, there
         // is nothing to remove.
         uScript_Update events = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
         if (null != events)
         {
            //Event Bindings
				events.OnUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
				// Removal uses new delegate instances. C# delegate removal matches on target and
				// method, so these detach the handlers added earlier.
				events.OnLateUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
				events.OnFixedUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
         }
      }

   }

   /// <summary>
   /// Stores the parent and forwards it to each logic node, so every node reports the same owning
   /// object.
   /// </summary>
   public override void SetParent(GameObject g) 
   {
      parentGameObject = g;
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.SetParent(g);
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.SetParent(g);
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.SetParent(g);
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_9.SetParent(g);
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_13.SetParent(g);
      logic_uScript_ManageEncounters_uScript_ManageEncounters_18.SetParent(g);
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.SetParent(g);
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_22.SetParent(g);
      logic_uScript_HasDLCPack_uScript_HasDLCPack_23.SetParent(g);
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_25.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_27.SetParent(g);
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_29.SetParent(g);
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_32.SetParent(g);
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_34.SetParent(g);
      logic_uScriptCon_CompareBool_uScriptCon_CompareBool_37.SetParent(g);
      logic_uScriptAct_SetBool_uScriptAct_SetBool_39.SetParent(g);
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_42.SetParent(g);
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_43.SetParent(g);
	}
	public void Awake()
	{
	}

	public void Start()
	{

		// Owners are assigned before the flag is set, so the null-or-unregistered test in
		// SyncUnityHooks reassigns all of them on this pass.
		SyncUnityHooks();

      m_RegisteredForEvents = true;
	}

	public void OnEnable()
	{
      // Binds update events, then marks registration done so later Update calls skip rebinding
      // while the event object is set.
      RegisterForUnityHooks();

      m_RegisteredForEvents = true;
	}

	public void OnDisable()
	{
      // Forwards OnDisable to the spawn, recipe, encounter and unlock nodes; the DLC, SetBool and
      // CompareBool nodes are not called here.
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.OnDisable();
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.OnDisable();
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.OnDisable();
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_9.OnDisable();
      logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_13.OnDisable();
      logic_uScript_ManageEncounters_uScript_ManageEncounters_18.OnDisable();
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.OnDisable();
      logic_uScript_SpawnDispenser_uScript_SpawnDispenser_22.OnDisable();
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_25.OnDisable();
      logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30.OnDisable();
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_42.OnDisable();
      logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_43.OnDisable();

      // Handlers are detached before the flag is cleared, so the next OnEnable performs a fresh
      // bind.
      UnregisterEventListeners();
      m_RegisteredForEvents = false;
	}

	public void Update()
	{

		// Called every frame only to re-establish bindings. The encounter logic itself runs from
		// the OnUpdate event, not from here.
		SyncEventListeners();

	}

	public void OnDestroy()
	{
	}

   /// <summary>
   /// Adapts the uScript_Update event signature to the parameterless relay; the sender and
   /// arguments are ignored.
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


	void Relay_OnUpdate_0()
	{
      // Each update event restarts the whole chain at the DLC check.
      Relay_In_23();
	}

	void Relay_OnLateUpdate_0()
	{
	}

	void Relay_OnFixedUpdate_0()
	{
	}

	/// <summary>
	/// Spawns dispenser 1 and continues to dispenser 2 only while dispenser 1 reports NotCollected.
	/// </summary>
	void Relay_In_1()
	{
		{
			logic_uScript_SpawnDispenser_position_1 = Dispenser1Pos;
			logic_uScript_SpawnDispenser_owner_1 = owner_Connection_12;
			logic_uScript_SpawnDispenser_Return_1 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.In(logic_uScript_SpawnDispenser_position_1, logic_uScript_SpawnDispenser_blockToSpawn_1, logic_uScript_SpawnDispenser_owner_1);
			// Kept so Relay_In_25 can unlock this same dispenser after the guardians fall.
			local_Dispenser1_Tank = logic_uScript_SpawnDispenser_Return_1;
			{
				// The node's own NotCollected property is read here, not the field of the same
				// name declared above.
				bool test = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.NotCollected;
				if (true == test)
				{
					// Relay Out
					Relay_In_22();
				}
			}
		}
	}

	/// <summary>
	/// Spawns guardian 1 and records whether it is dead. Guardians 2 and 3 are visited only through
	/// the Alive branch, so their flags change only while the guardians before them are alive.
	/// </summary>
	void Relay_In_2()
	{
		{
			logic_uScript_SpawnEnemyAtPosition_preset_2 = Guardian1Preset;
			logic_uScript_SpawnEnemyAtPosition_position_2 = Guardian1Pos;
			logic_uScript_SpawnEnemyAtPosition_owner_2 = owner_Connection_11;
			logic_uScript_SpawnEnemyAtPosition_Return_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.In(logic_uScript_SpawnEnemyAtPosition_preset_2, logic_uScript_SpawnEnemyAtPosition_position_2, logic_uScript_SpawnEnemyAtPosition_aiType_2, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_owner_2, logic_uScript_SpawnEnemyAtPosition_objType_2);
			{
				// Dead sets Guardian1Dead true. Alive instead runs guardian 2's relay first and
				// then clears Guardian1Dead.
				bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Dead;
				if (true == test)
				{
					// Relay Out
					Relay_True_27();
				}
			}
			{
				bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Alive;
				if (true == test)
				{
					// Relay Out
					Relay_In_8();
					// Runs after Relay_In_8 returns, so guardian 2 and 3's flags are already
					// updated when this one is cleared.
					Relay_False_27();
				}
			}
		}
	}

	/// <summary>
	/// Same pattern for guardian 2: Dead sets Guardian2Dead, while Alive visits guardian 3 and then
	/// clears Guardian2Dead.
	/// </summary>
	void Relay_In_8()
	{
		{
			logic_uScript_SpawnEnemyAtPosition_preset_8 = Guardian2Preset;
			logic_uScript_SpawnEnemyAtPosition_position_8 = Guardian2Pos;
			logic_uScript_SpawnEnemyAtPosition_owner_8 = owner_Connection_10;
			logic_uScript_SpawnEnemyAtPosition_Return_8 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.In(logic_uScript_SpawnEnemyAtPosition_preset_8, logic_uScript_SpawnEnemyAtPosition_position_8, logic_uScript_SpawnEnemyAtPosition_aiType_8, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_owner_8, logic_uScript_SpawnEnemyAtPosition_objType_8);
			{
				bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Dead;
				if (true == test)
				{
					// Relay Out
					Relay_True_32();
				}
			}
			{
				bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Alive;
				if (true == test)
				{
					// Relay Out
					Relay_In_13();
					Relay_False_32();
				}
			}
		}
	}

	/// <summary>
	/// Gyro recipe check. Yes moves on to the landing gear check, and No goes straight to spawning
	/// the dispensers.
	/// </summary>
	void Relay_In_9()
	{
		{
			logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_9.In(logic_uScript_IsRecipeDiscovered_block_9, logic_uScript_IsRecipeDiscovered_canProceed_9);
			{
				bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_9.Yes;
				if (true == test)
				{
					// Relay Out
					Relay_In_19();
				}
			}
			{
				bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_9.No;
				if (true == test)
				{
					// Relay Out
					Relay_In_1();
				}
			}
		}
	}

	/// <summary>
	/// Last guardian in the chain. It only updates Guardian3Dead and triggers nothing further.
	/// </summary>
	void Relay_In_13()
	{
		{
			logic_uScript_SpawnEnemyAtPosition_preset_13 = Guardian3Preset;
			logic_uScript_SpawnEnemyAtPosition_position_13 = Guardian3Pos;
			logic_uScript_SpawnEnemyAtPosition_owner_13 = owner_Connection_15;
			logic_uScript_SpawnEnemyAtPosition_Return_13 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_13.In(logic_uScript_SpawnEnemyAtPosition_preset_13, logic_uScript_SpawnEnemyAtPosition_position_13, logic_uScript_SpawnEnemyAtPosition_aiType_13, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_13, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_13, logic_uScript_SpawnEnemyAtPosition_owner_13, logic_uScript_SpawnEnemyAtPosition_objType_13);
			{
				bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_13.Dead;
				if (true == test)
				{
					// Relay Out
					Relay_True_39();
				}
			}
			{
				bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_13.Alive;
				if (true == test)
				{
					// Relay Out
					Relay_False_39();
				}
			}
		}
	}

	/// <summary>
	/// Passes the fixed tier, encounter and step values plus the owner to the encounter manager's
	/// StartEncounter.
	/// </summary>
	void Relay_StartEncounter_18()
	{
		{
			logic_uScript_ManageEncounters_owner_18 = owner_Connection_17;
			logic_uScript_ManageEncounters_uScript_ManageEncounters_18.StartEncounter(logic_uScript_ManageEncounters_encounterTier_18, logic_uScript_ManageEncounters_encounter_18, logic_uScript_ManageEncounters_step_18, logic_uScript_ManageEncounters_owner_18);
		}
	}

	/// <summary>
	/// Reached when the DLC check says No or both the gyro and landing gear recipes are already
	/// discovered. No spawning happens on those paths during that update event.
	/// </summary>
	void Relay_EndEncouter_18()
	{
		{
			logic_uScript_ManageEncounters_owner_18 = owner_Connection_17;
			logic_uScript_ManageEncounters_uScript_ManageEncounters_18.EndEncouter(logic_uScript_ManageEncounters_encounterTier_18, logic_uScript_ManageEncounters_encounter_18, logic_uScript_ManageEncounters_step_18, logic_uScript_ManageEncounters_owner_18);
		}
	}

	void Relay_StopStep_18()
	{
		{
			logic_uScript_ManageEncounters_owner_18 = owner_Connection_17;
			logic_uScript_ManageEncounters_uScript_ManageEncounters_18.StopStep(logic_uScript_ManageEncounters_encounterTier_18, logic_uScript_ManageEncounters_encounter_18, logic_uScript_ManageEncounters_step_18, logic_uScript_ManageEncounters_owner_18);
		}
	}

	void Relay_ProceedEncounter_18()
	{
		{
			logic_uScript_ManageEncounters_owner_18 = owner_Connection_17;
			logic_uScript_ManageEncounters_uScript_ManageEncounters_18.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_18, logic_uScript_ManageEncounters_encounter_18, logic_uScript_ManageEncounters_step_18, logic_uScript_ManageEncounters_owner_18);
		}
	}

	void Relay_StartStep_18()
	{
		{
			logic_uScript_ManageEncounters_owner_18 = owner_Connection_17;
			logic_uScript_ManageEncounters_uScript_ManageEncounters_18.StartStep(logic_uScript_ManageEncounters_encounterTier_18, logic_uScript_ManageEncounters_encounter_18, logic_uScript_ManageEncounters_step_18, logic_uScript_ManageEncounters_owner_18);
		}
	}

	/// <summary>
	/// Landing gear recipe check. No still spawns both dispensers, so they appear unless both
	/// recipes are known.
	/// </summary>
	void Relay_In_19()
	{
		{
			logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.In(logic_uScript_IsRecipeDiscovered_block_19, logic_uScript_IsRecipeDiscovered_canProceed_19);
			{
				bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.Yes;
				if (true == test)
				{
					// Relay Out
					Relay_EndEncouter_18();
				}
			}
			{
				bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.No;
				if (true == test)
				{
					// Relay Out
					Relay_In_1();
				}
			}
		}
	}

	/// <summary>
	/// Spawns dispenser 2 and, while it is uncollected, runs the guardians and then the dead-flag
	/// checks.
	/// </summary>
	void Relay_In_22()
	{
		{
			logic_uScript_SpawnDispenser_position_22 = Dispenser2Pos;
			logic_uScript_SpawnDispenser_owner_22 = owner_Connection_20;
			logic_uScript_SpawnDispenser_Return_22 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_22.In(logic_uScript_SpawnDispenser_position_22, logic_uScript_SpawnDispenser_blockToSpawn_22, logic_uScript_SpawnDispenser_owner_22);
			local_Dispenser2_Tank = logic_uScript_SpawnDispenser_Return_22;
			{
				bool test = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_22.NotCollected;
				if (true == test)
				{
					// Relay Out
					Relay_In_2();
					// Runs after Relay_In_2, so the checks see flags set during this same update
					// event. For example, if all three flags are true, Relay_In_29, Relay_In_34
					// and Relay_In_37 pass and both dispensers are unlocked.
					Relay_In_29();
				}
			}
		}
	}

	/// <summary>
	/// Entry point of the chain. Yes proceeds to the wing recipe checks, and No ends the encounter.
	/// </summary>
	void Relay_In_23()
	{
		{
			logic_uScript_HasDLCPack_uScript_HasDLCPack_23.In();
			{
				bool test = logic_uScript_HasDLCPack_uScript_HasDLCPack_23.Yes;
				if (true == test)
				{
					// Relay Out
					Relay_In_42();
				}
			}
			{
				bool test = logic_uScript_HasDLCPack_uScript_HasDLCPack_23.No;
				if (true == test)
				{
					// Relay Out
					Relay_EndEncouter_18();
				}
			}
		}
	}

	/// <summary>
	/// Unlocks dispenser 1 using the stored tank, then unlocks dispenser 2 when the node reports
	/// Out.
	/// </summary>
	void Relay_In_25()
	{
		{
			logic_uScript_UnlockDispenser_dispenser_25 = local_Dispenser1_Tank;
			logic_uScript_UnlockDispenser_uScript_UnlockDispenser_25.In(logic_uScript_UnlockDispenser_dispenser_25);
			{
				bool test = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_25.Out;
				if (true == test)
				{
					// Relay Out
					Relay_In_30();
				}
			}
		}
	}

	/// <summary>
	/// The SetBool node writes its target through an out parameter, and the result is copied into
	/// the guardian flag that the later comparisons read.
	/// </summary>
	void Relay_True_27()
	{
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_27.True(out logic_uScriptAct_SetBool_Target_27);
			local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_27;
		}
	}

	void Relay_False_27()
	{
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_27.False(out logic_uScriptAct_SetBool_Target_27);
			local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_27;
		}
	}

	/// <summary>
	/// First of three chained checks. Each passes only on True, so the unlock needs all three
	/// guardian flags true at once.
	/// </summary>
	void Relay_In_29()
	{
		{
			logic_uScriptCon_CompareBool_Bool_29 = local_Guardian1Dead_System_Boolean;
			logic_uScriptCon_CompareBool_uScriptCon_CompareBool_29.In(logic_uScriptCon_CompareBool_Bool_29);
			{
				bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_29.True;
				if (true == test)
				{
					// Relay Out
					Relay_In_34();
				}
			}
		}
	}

	/// <summary>
	/// Unlocks dispenser 2. Nothing follows, so this is the end of the unlock path.
	/// </summary>
	void Relay_In_30()
	{
		{
			logic_uScript_UnlockDispenser_dispenser_30 = local_Dispenser2_Tank;
			logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30.In(logic_uScript_UnlockDispenser_dispenser_30);
		}
	}

	void Relay_True_32()
	{
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_32.True(out logic_uScriptAct_SetBool_Target_32);
			local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_32;
		}
	}

	void Relay_False_32()
	{
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_32.False(out logic_uScriptAct_SetBool_Target_32);
			local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_32;
		}
	}

	/// <summary>
	/// Second check, reached only when Guardian1Dead is true; it requires Guardian2Dead as well.
	/// </summary>
	void Relay_In_34()
	{
		{
			logic_uScriptCon_CompareBool_Bool_34 = local_Guardian2Dead_System_Boolean;
			logic_uScriptCon_CompareBool_uScriptCon_CompareBool_34.In(logic_uScriptCon_CompareBool_Bool_34);
			{
				bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_34.True;
				if (true == test)
				{
					// Relay Out
					Relay_In_37();
				}
			}
		}
	}

	/// <summary>
	/// Final check. When Guardian3Dead is also true, the dispenser unlock begins.
	/// </summary>
	void Relay_In_37()
	{
		{
			logic_uScriptCon_CompareBool_Bool_37 = local_Guardian3Dead_System_Boolean;
			logic_uScriptCon_CompareBool_uScriptCon_CompareBool_37.In(logic_uScriptCon_CompareBool_Bool_37);
			{
				bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_37.True;
				if (true == test)
				{
					// Relay Out
					Relay_In_25();
				}
			}
		}
	}

	/// <summary>
	/// Guardian 3's flag is set here only when the node reports Dead, and cleared by Relay_False_39
	/// when it reports Alive.
	/// </summary>
	void Relay_True_39()
	{
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_39.True(out logic_uScriptAct_SetBool_Target_39);
			local_Guardian3Dead_System_Boolean = logic_uScriptAct_SetBool_Target_39;
		}
	}

	void Relay_False_39()
	{
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_39.False(out logic_uScriptAct_SetBool_Target_39);
			local_Guardian3Dead_System_Boolean = logic_uScriptAct_SetBool_Target_39;
		}
	}

	/// <summary>
	/// Left wing recipe check. Only Yes continues, and No silently stops this update event's chain.
	/// </summary>
	void Relay_In_42()
	{
		{
			logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_42.In(logic_uScript_IsRecipeDiscovered_block_42, logic_uScript_IsRecipeDiscovered_canProceed_42);
			{
				bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_42.Yes;
				if (true == test)
				{
					// Relay Out
					Relay_In_43();
				}
			}
		}
	}

	/// <summary>
	/// Right wing recipe check. Yes moves on to the gyro recipe check in Relay_In_9.
	/// </summary>
	void Relay_In_43()
	{
		{
			logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_43.In(logic_uScript_IsRecipeDiscovered_block_43, logic_uScript_IsRecipeDiscovered_canProceed_43);
			{
				bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_43.Yes;
				if (true == test)
				{
					// Relay Out
					Relay_In_9();
				}
			}
		}
	}

}
