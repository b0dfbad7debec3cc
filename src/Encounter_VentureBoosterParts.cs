/*
 * Runs a recipe-gated encounter every frame. While any of three blocks (a fuel tank, a booster and
 * a wheel) lacks a discovered recipe, it keeps three dispensers and two guard enemies spawned.
 * Once both guards are recorded dead, it unlocks the three dispensers and raises a can-proceed
 * flag. Control enters through an update event on the master object's uScript_Update component and
 * flows down a chain of Relay_ methods, each calling one node and branching on that node's output
 * properties. State that must last between frames lives in the local_ fields: the spawned
 * dispenser tanks, the two guard-dead flags and the can-proceed flag. SetParent must run before
 * Start so the owner fields pick up the parent object.
 */
using System;
using UnityEngine;
using uScript;
using Ionic;
using Ionic.Zlib;
using UnityEngine.UI;

	/// <summary>
	/// Holds one node object per graph step plus the input and output fields each step uses. The
	/// Relay_ methods copy inputs into these fields just before calling a node, so between frames
	/// the fields hold the last values that were passed.
	/// </summary>
	[NodePath("Graphs")]
	
	[FriendlyName("Untitled","")]
	[System.Serializable]
	public class Encounter_VentureBoosterParts : uScriptLogic
	{
		/// <summary>
		/// Set only by SetParent. SyncUnityHooks copies it into every owner_Connection field, so if
		/// it is unset at Start those owners stay null.
		/// </summary>
		private GameObject parentGameObject;
		private uScript_GUI thisScriptsOnGuiListener;
		/// <summary>
		/// Stores the parent object and hands the same object to all nineteen nodes, so every
		/// spawn, check and flag node is anchored to one owner.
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
			logic_uScriptAct_SetBool_uScriptAct_SetBool_23.SetParent(g);
			logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.SetParent(g);
			logic_uScriptAct_SetBool_uScriptAct_SetBool_27.SetParent(g);
			logic_uScriptCon_CompareBool_uScriptCon_CompareBool_29.SetParent(g);
			logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.SetParent(g);
			logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34.SetParent(g);
			logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36.SetParent(g);
			logic_uScriptAct_SetBool_uScriptAct_SetBool_82.SetParent(g);
			logic_uScript_GraphEvents_uScript_GraphEvents_84.SetParent(g);
			logic_uScriptAct_SetBool_uScriptAct_SetBool_89.SetParent(g);
		}
		/// <summary>
		/// Placements for the three dispensers. As the relays pair them, Dispenser1Pos gets the
		/// booster, Dispenser2Pos the fuel tank and Dispenser3Pos the wheel.
		/// </summary>
		public PlacementTransform Dispenser1Pos = default(PlacementTransform);
		public PlacementTransform Dispenser2Pos = default(PlacementTransform);
		public PlacementTransform Dispenser3Pos = default(PlacementTransform);
		/// <summary>
		/// Position and preset for each guard. Guardian1Pos and Guardian1Preset feed Relay_In_2;
		/// Guardian2Pos and Guardian2Preset feed Relay_In_8.
		/// </summary>
		public PlacementTransform Guardian1Pos = default(PlacementTransform);
		public TankPreset Guardian1Preset;
		public PlacementTransform Guardian2Pos = default(PlacementTransform);
		public TankPreset Guardian2Preset;
		/// <summary>
		/// Passed to the wheel recipe check as its canProceed input. It starts false, is set false
		/// again on graph enable, and becomes true only after all three unlock nodes report Out.
		/// </summary>
		private bool local_CanProceed_System_Boolean = (bool)(object)default(bool);
		/// <summary>
		/// Tanks returned by the dispenser spawns, kept across frames for the unlock steps.
		/// local_Dispenser1_Tank holds the tank spawned at Dispenser2Pos (the fuel tank),
		/// local_Dispenser2_Tank the one at Dispenser1Pos (the booster), and local_Dispenser3_Tank
		/// the wheel dispenser.
		/// </summary>
		private Tank local_Dispenser1_Tank = default(Tank);
		private Tank local_Dispenser2_Tank = default(Tank);
		private Tank local_Dispenser3_Tank = default(Tank);
		/// <summary>
		/// Relay_True_27 sets this true when guard 1 is reported dead, and Relay_False_27 sets it
		/// false when guard 1 is alive. Relay_In_25 reads it to decide whether to go on to the
		/// guard 2 check.
		/// </summary>
		private bool local_Guardian1Dead_System_Boolean = (bool)(object)default(bool);
		/// <summary>
		/// Refreshed on every frame guard 1 is reported alive or dead, because guard 2 is spawned on
		/// both branches.
		/// </summary>
		private bool local_Guardian2Dead_System_Boolean = (bool)(object)default(bool);
		
		/// <summary>
		/// Owner objects handed to the nodes, each refreshed from parentGameObject by
		/// SyncUnityHooks. Connection 12 goes to the fuel-tank dispenser, 13 to the booster
		/// dispenser, 22 to the wheel dispenser, 14 and 15 to the two guards, and 18 to the
		/// encounter manager.
		/// </summary>
		private GameObject owner_Connection_12 = null;
		private GameObject owner_Connection_13 = null;
		private GameObject owner_Connection_14 = null;
		private GameObject owner_Connection_15 = null;
		private GameObject owner_Connection_18 = null;
		private GameObject owner_Connection_22 = null;
		/// <summary>
		/// Per-call input and return slots for each node. The relays overwrite them right before
		/// each call, so they only hold the values from the last call.
		/// </summary>
		private PlacementTransform logic_uScript_SpawnDispenser_position_1 = default(PlacementTransform);
		private GameObject logic_uScript_SpawnDispenser_owner_1 = default(GameObject);
		private Tank logic_uScript_SpawnDispenser_Return_1 = default(Tank);
		private TankPreset logic_uScript_SpawnEnemyAtPosition_preset_2 = default(TankPreset);
		private PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_2 = default(PlacementTransform);
		/// <summary>
		/// No relay assigns the minimum and maximum spawn distances, so both guard spawns pass 0
		/// for each.
		/// </summary>
		private float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2 = (float)0;
		private float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2 = (float)0;
		private GameObject logic_uScript_SpawnEnemyAtPosition_owner_2 = default(GameObject);
		private Tank logic_uScript_SpawnEnemyAtPosition_Return_2 = default(Tank);
		private TankPreset logic_uScript_SpawnEnemyAtPosition_preset_8 = default(TankPreset);
		private PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_8 = default(PlacementTransform);
		private float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8 = (float)0;
		private float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8 = (float)0;
		private GameObject logic_uScript_SpawnEnemyAtPosition_owner_8 = default(GameObject);
		private Tank logic_uScript_SpawnEnemyAtPosition_Return_8 = default(Tank);
		private PlacementTransform logic_uScript_SpawnDispenser_position_10 = default(PlacementTransform);
		private GameObject logic_uScript_SpawnDispenser_owner_10 = default(GameObject);
		private Tank logic_uScript_SpawnDispenser_Return_10 = default(Tank);
		/// <summary>
		/// Encounter and step indices passed to the encounter manager. Nothing in this class
		/// assigns them, so every manager call sends 0 and 0 along with tier 1.
		/// </summary>
		private int logic_uScript_ManageEncounters_encounter_17 = (int)0;
		private int logic_uScript_ManageEncounters_step_17 = (int)0;
		private GameObject logic_uScript_ManageEncounters_owner_17 = default(GameObject);
		private bool logic_uScript_IsRecipeDiscovered_canProceed_19 = (bool)(object)default(bool);
		private PlacementTransform logic_uScript_SpawnDispenser_position_21 = default(PlacementTransform);
		private GameObject logic_uScript_SpawnDispenser_owner_21 = default(GameObject);
		private Tank logic_uScript_SpawnDispenser_Return_21 = default(Tank);
		private bool logic_uScriptAct_SetBool_Target_23 = default(bool);
		private bool logic_uScriptCon_CompareBool_Bool_25 = default(bool);
		private bool logic_uScriptAct_SetBool_Target_27 = default(bool);
		private bool logic_uScriptCon_CompareBool_Bool_29 = default(bool);
		private Tank logic_uScript_UnlockDispenser_dispenser_31 = default(Tank);
		private Tank logic_uScript_UnlockDispenser_dispenser_34 = default(Tank);
		private Tank logic_uScript_UnlockDispenser_dispenser_36 = default(Tank);
		private bool logic_uScriptAct_SetBool_Target_82 = default(bool);
		private bool logic_uScriptAct_SetBool_Target_89 = default(bool);
		/// <summary>
		/// The master object whose uScript_Update component raises the per-frame events. It stays
		/// null until SyncEventListeners finds a master.
		/// </summary>
		private GameObject event_UnityEngine_GameObject_Instance_0 = default(GameObject);
		
		/// <summary>
		/// Node objects, their fixed inputs and their output flags. The output flags start true,
		/// but the relays branch on the nodes' own Yes, No, Dead, Alive, NotCollected and Out
		/// properties, not on these fields.
		/// </summary>
		uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1 = new uScript_SpawnDispenser();
		/// <summary>
		/// The booster block. Relay_In_1 spawns it at Dispenser1Pos, and Relay_In_16 checks its
		/// recipe through block_16.
		/// </summary>
		BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_1 = BlockTypes.VENBooster_111;
		bool logic_uScript_SpawnDispenser_NotCollected_1 = (bool)true;
		uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2 = new uScript_SpawnEnemyAtPosition();
		/// <summary>
		/// Both guards spawn with the Guard AI type as Enemy objects.
		/// </summary>
		ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_2 = ModuleAIBot.AITypes.Guard;
		ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_2 = ManVisible.ObjType.Enemy;
		bool logic_uScript_SpawnEnemyAtPosition_Out_2 = (bool)true;
		bool logic_uScript_SpawnEnemyAtPosition_Dead_2 = (bool)true;
		bool logic_uScript_SpawnEnemyAtPosition_Alive_2 = (bool)true;
		uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8 = new uScript_SpawnEnemyAtPosition();
		ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_8 = ModuleAIBot.AITypes.Guard;
		ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_8 = ManVisible.ObjType.Enemy;
		bool logic_uScript_SpawnEnemyAtPosition_Out_8 = (bool)true;
		bool logic_uScript_SpawnEnemyAtPosition_Dead_8 = (bool)true;
		bool logic_uScript_SpawnEnemyAtPosition_Alive_8 = (bool)true;
		uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10 = new uScript_SpawnDispenser();
		/// <summary>
		/// The same block as the first recipe check (block_11), so the fuel tank is both the first
		/// gate and the first dispenser spawned.
		/// </summary>
		BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_10 = BlockTypes.VENFuelTank_222;
		bool logic_uScript_SpawnDispenser_NotCollected_10 = (bool)true;
		uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11 = new uScript_IsRecipeDiscovered();
		BlockTypes logic_uScript_IsRecipeDiscovered_block_11 = BlockTypes.VENFuelTank_222;
		/// <summary>
		/// canProceed is fixed at true for the fuel-tank and booster checks. Only the wheel check
		/// (node 19) takes its value from local_CanProceed.
		/// </summary>
		bool logic_uScript_IsRecipeDiscovered_canProceed_11 = (bool)true;
		bool logic_uScript_IsRecipeDiscovered_Yes_11 = (bool)true;
		bool logic_uScript_IsRecipeDiscovered_No_11 = (bool)true;
		uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16 = new uScript_IsRecipeDiscovered();
		BlockTypes logic_uScript_IsRecipeDiscovered_block_16 = BlockTypes.VENBooster_111;
		bool logic_uScript_IsRecipeDiscovered_canProceed_16 = (bool)true;
		bool logic_uScript_IsRecipeDiscovered_Yes_16 = (bool)true;
		bool logic_uScript_IsRecipeDiscovered_No_16 = (bool)true;
		uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_17 = new uScript_ManageEncounters();
		/// <summary>
		/// The tier passed to every encounter-manager call.
		/// </summary>
		int logic_uScript_ManageEncounters_encounterTier_17 = (int)1;
		bool logic_uScript_ManageEncounters_Out_17 = (bool)true;
		uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19 = new uScript_IsRecipeDiscovered();
		/// <summary>
		/// The wheel block, checked last among the recipes and spawned last among the dispensers,
		/// at Dispenser3Pos.
		/// </summary>
		BlockTypes logic_uScript_IsRecipeDiscovered_block_19 = BlockTypes.VENWheel_222;
		bool logic_uScript_IsRecipeDiscovered_Yes_19 = (bool)true;
		bool logic_uScript_IsRecipeDiscovered_No_19 = (bool)true;
		uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21 = new uScript_SpawnDispenser();
		BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_21 = BlockTypes.VENWheel_222;
		bool logic_uScript_SpawnDispenser_NotCollected_21 = (bool)true;
		/// <summary>
		/// SetBool node 23 writes the guard 2 flag, node 27 the guard 1 flag, and nodes 82 and 89
		/// the can-proceed flag.
		/// </summary>
		uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_23 = new uScriptAct_SetBool( );
		bool logic_uScriptAct_SetBool_Out_23 = true;
		bool logic_uScriptAct_SetBool_SetTrue_23 = true;
		bool logic_uScriptAct_SetBool_SetFalse_23 = true;
		uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25 = new uScriptCon_CompareBool();
		bool logic_uScriptCon_CompareBool_True_25 = true;
		bool logic_uScriptCon_CompareBool_False_25 = true;
		uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_27 = new uScriptAct_SetBool( );
		bool logic_uScriptAct_SetBool_Out_27 = true;
		bool logic_uScriptAct_SetBool_SetTrue_27 = true;
		bool logic_uScriptAct_SetBool_SetFalse_27 = true;
		uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_29 = new uScriptCon_CompareBool();
		bool logic_uScriptCon_CompareBool_True_29 = true;
		bool logic_uScriptCon_CompareBool_False_29 = true;
		/// <summary>
		/// Unlock nodes 31, 34 and 36 act on local_Dispenser1_Tank, local_Dispenser2_Tank and
		/// local_Dispenser3_Tank, in that order.
		/// </summary>
		uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31 = new uScript_UnlockDispenser( );
		bool logic_uScript_UnlockDispenser_Out_31 = true;
		bool logic_uScript_UnlockDispenser_Unlocked_31 = true;
		uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34 = new uScript_UnlockDispenser( );
		bool logic_uScript_UnlockDispenser_Out_34 = true;
		bool logic_uScript_UnlockDispenser_Unlocked_34 = true;
		uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36 = new uScript_UnlockDispenser( );
		bool logic_uScript_UnlockDispenser_Out_36 = true;
		bool logic_uScript_UnlockDispenser_Unlocked_36 = true;
		uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_82 = new uScriptAct_SetBool( );
		bool logic_uScriptAct_SetBool_Out_82 = true;
		bool logic_uScriptAct_SetBool_SetTrue_82 = true;
		bool logic_uScriptAct_SetBool_SetFalse_82 = true;
		/// <summary>
		/// Its enable, disable and destroy events are wired by Awake to the Relay_uScript*_84
		/// methods.
		/// </summary>
		uScript_GraphEvents logic_uScript_GraphEvents_uScript_GraphEvents_84 = new uScript_GraphEvents( );
		uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_89 = new uScriptAct_SetBool( );
		bool logic_uScriptAct_SetBool_Out_89 = true;
		bool logic_uScriptAct_SetBool_SetTrue_89 = true;
		bool logic_uScriptAct_SetBool_SetFalse_89 = true;
		/// <summary>
		/// False until Start or OnEnable finishes, and false again after OnDisable. While it is
		/// false, the sync methods fetch the master object and the owner connections again even if
		/// those fields are already set.
		/// </summary>
		private bool m_RegisteredForEvents = false;
		
		/// <summary>
		/// Hooks the frame events first. It then fills each owner field from parentGameObject when
		/// that field is null or registration has not finished, so a Start that follows SetParent
		/// replaces any stale owner.
		/// </summary>
		void SyncUnityHooks()
		{
			SyncEventListeners();
			
			if ( null == owner_Connection_12 || false == m_RegisteredForEvents )
			{
				owner_Connection_12 = parentGameObject;
			}
			if ( null == owner_Connection_13 || false == m_RegisteredForEvents )
			{
				owner_Connection_13 = parentGameObject;
			}
			if ( null == owner_Connection_14 || false == m_RegisteredForEvents )
			{
				owner_Connection_14 = parentGameObject;
			}
			if ( null == owner_Connection_15 || false == m_RegisteredForEvents )
			{
				owner_Connection_15 = parentGameObject;
			}
			if ( null == owner_Connection_18 || false == m_RegisteredForEvents )
			{
				owner_Connection_18 = parentGameObject;
			}
			if ( null == owner_Connection_22 || false == m_RegisteredForEvents )
			{
				owner_Connection_22 = parentGameObject;
			}
		}
		
		/// <summary>
		/// Only the frame listeners are hooked here; the owner fields are filled by SyncUnityHooks
		/// from Start.
		/// </summary>
		void RegisterForUnityHooks()
		{
			SyncEventListeners();
		}
		
		/// <summary>
		/// Update calls this every frame, but it does work only when no master is cached or the
		/// registration flag is false. If no master exists yet, the field stays null and the next
		/// Update tries again.
		/// </summary>
		void SyncEventListeners()
		{
			if ( null == event_UnityEngine_GameObject_Instance_0 || false == m_RegisteredForEvents )
			{
				event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster;
				
				if ( null != event_UnityEngine_GameObject_Instance_0 )
				{
					// If the master has no uScript_Update component, one is added, so the three
					// frame handlers always have an event source to subscribe to.
					uScript_Update component = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
					if ( null == component )
					{
						component = event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Update>();
					}
					
					if ( null != component )
					{
						component.OnUpdate += new uScript_Update.uScriptEventHandler( Instance_OnUpdate_0 );
						component.OnLateUpdate += new uScript_Update.uScriptEventHandler( Instance_OnLateUpdate_0 );
						component.OnFixedUpdate += new uScript_Update.uScriptEventHandler( Instance_OnFixedUpdate_0 );
					}
				}
			}
		}
		
		/// <summary>
		/// Removes the same three handlers. A delegate built from the same instance method matches
		/// the one added, so the master stops calling into this graph. The cached master stays in
		/// the field, but the flag cleared in OnDisable makes the next sync fetch it again.
		/// </summary>
		void UnregisterEventListeners()
		{
			if ( null != event_UnityEngine_GameObject_Instance_0 )
			{
				uScript_Update component = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
				if ( null != component )
				{
					component.OnUpdate -= new uScript_Update.uScriptEventHandler( Instance_OnUpdate_0 );
					component.OnLateUpdate -= new uScript_Update.uScriptEventHandler( Instance_OnLateUpdate_0 );
					component.OnFixedUpdate -= new uScript_Update.uScriptEventHandler( Instance_OnFixedUpdate_0 );
				}
			}
		}
		
		/// <summary>
		/// Wires the graph-event node to its relays; OnDestroy removes the same three handlers.
		/// </summary>
		public void Awake()
		{
			logic_uScript_GraphEvents_uScript_GraphEvents_84.uScriptEnable += new uScript_GraphEvents.uScriptEventHandler( uScript_GraphEvents_uScriptEnable_84 );
			logic_uScript_GraphEvents_uScript_GraphEvents_84.uScriptDisable += new uScript_GraphEvents.uScriptEventHandler( uScript_GraphEvents_uScriptDisable_84 );
			logic_uScript_GraphEvents_uScript_GraphEvents_84.uScriptDestroy += new uScript_GraphEvents.uScriptEventHandler( uScript_GraphEvents_uScriptDestroy_84 );
		}
		
		/// <summary>
		/// The owner fields start null, so this call fills them from parentGameObject even if
		/// OnEnable has already set the flag. The flag is set only after the sync.
		/// </summary>
		public void Start()
		{
			SyncUnityHooks();
			m_RegisteredForEvents = true;
		}
		
		/// <summary>
		/// Hooks the frame events, marks registration as done, then calls the graph-event node's
		/// OnEnable. Relay_uScriptEnable_84, which is wired to that node's enable event, sets
		/// local_CanProceed to false.
		/// </summary>
		public void OnEnable()
		{
			RegisterForUnityHooks();
			m_RegisteredForEvents = true;
			logic_uScript_GraphEvents_uScript_GraphEvents_84.OnEnable();
		}
		
		/// <summary>
		/// Forwards OnDisable to the spawn, recipe, encounter, unlock and graph-event nodes; the
		/// SetBool and CompareBool nodes get no call. It then unhooks the frame events and clears
		/// the flag, so a later OnEnable registers again from scratch.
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
			logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.OnDisable();
			logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34.OnDisable();
			logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36.OnDisable();
			logic_uScript_GraphEvents_uScript_GraphEvents_84.OnDisable();
			UnregisterEventListeners();
			m_RegisteredForEvents = false;
		}
		
		/// <summary>
		/// Retries the listener hookup each frame. Once a master is cached and the flag is true,
		/// the call does no work.
		/// </summary>
		public void Update()
		{
			SyncEventListeners();
		}
		
		public void OnDestroy()
		{
			logic_uScript_GraphEvents_uScript_GraphEvents_84.OnDestroy();
			logic_uScript_GraphEvents_uScript_GraphEvents_84.uScriptEnable -= new uScript_GraphEvents.uScriptEventHandler( uScript_GraphEvents_uScriptEnable_84 );
			logic_uScript_GraphEvents_uScript_GraphEvents_84.uScriptDisable -= new uScript_GraphEvents.uScriptEventHandler( uScript_GraphEvents_uScriptDisable_84 );
			logic_uScript_GraphEvents_uScript_GraphEvents_84.uScriptDestroy -= new uScript_GraphEvents.uScriptEventHandler( uScript_GraphEvents_uScriptDestroy_84 );
		}
		
		/// <summary>
		/// Adapters from the uScript_Update event signature to the parameterless relays; the sender
		/// and arguments are ignored.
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
		/// Adapters from the graph-event node's signature to the parameterless lifecycle relays.
		/// </summary>
		void uScript_GraphEvents_uScriptEnable_84(object o, System.EventArgs e)
		{
			Relay_uScriptEnable_84();
		}
		
		void uScript_GraphEvents_uScriptDisable_84(object o, System.EventArgs e)
		{
			Relay_uScriptDisable_84();
		}
		
		void uScript_GraphEvents_uScriptDestroy_84(object o, System.EventArgs e)
		{
			Relay_uScriptDestroy_84();
		}
		
		/// <summary>
		/// Each frame starts the whole chain at the fuel-tank recipe check. While a recipe is
		/// missing, the spawn, guard and unlock nodes are therefore called again on every frame.
		/// </summary>
		void Relay_OnUpdate_0()
		{
			Relay_In_11();
		}
		
		/// <summary>
		/// Late and fixed updates drive nothing in this graph.
		/// </summary>
		void Relay_OnLateUpdate_0()
		{}
		
		void Relay_OnFixedUpdate_0()
		{}
		
		/// <summary>
		/// Spawns the booster dispenser at Dispenser1Pos and goes on to the wheel dispenser only
		/// while this one reports NotCollected.
		/// </summary>
		void Relay_In_1()
		{
			/* uScript_SpawnDispenser 'Dispenser 1' */
			logic_uScript_SpawnDispenser_position_1 = Dispenser1Pos;
			logic_uScript_SpawnDispenser_owner_1 = owner_Connection_13;
			logic_uScript_SpawnDispenser_Return_1 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.In(logic_uScript_SpawnDispenser_position_1, logic_uScript_SpawnDispenser_blockToSpawn_1, logic_uScript_SpawnDispenser_owner_1);
			// The booster dispenser's tank is stored in local_Dispenser2_Tank, which Relay_In_34
			// unlocks second.
			local_Dispenser2_Tank = logic_uScript_SpawnDispenser_Return_1;
			{
				bool test = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.NotCollected;
				if ( test == true )
				{
				Relay_In_21();				}
			}
		}
		
		/// <summary>
		/// Spawns guard 1 and records whether it is dead. Guard 2 is spawned on both branches, and on
		/// the alive one before the guard 1 flag is cleared.
		/// </summary>
		void Relay_In_2()
		{
			/* uScript_SpawnEnemyAtPosition 'Guardian 1' */
			logic_uScript_SpawnEnemyAtPosition_preset_2 = Guardian1Preset;
			logic_uScript_SpawnEnemyAtPosition_position_2 = Guardian1Pos;
			logic_uScript_SpawnEnemyAtPosition_owner_2 = owner_Connection_14;
			logic_uScript_SpawnEnemyAtPosition_Return_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.In(logic_uScript_SpawnEnemyAtPosition_preset_2, logic_uScript_SpawnEnemyAtPosition_position_2, logic_uScript_SpawnEnemyAtPosition_aiType_2, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_owner_2, logic_uScript_SpawnEnemyAtPosition_objType_2);
			{
				// Dead and Alive are tested separately. If the node reports neither, this frame
				// leaves the guard 1 flag as it was and skips guard 2. If it reported both,
				// Relay_In_8 would run twice and the alive branch's false would be the value left
				// in the flag.
				bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Dead;
				if ( test == true )
				{
				Relay_True_27();				Relay_In_8();				}
			}
			{
				bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Alive;
				if ( test == true )
				{
				Relay_In_8();				Relay_False_27();				}
			}
		}
		
		/// <summary>
		/// Spawns guard 2 and mirrors its state into Guardian2Dead. It runs while guard 1 is alive
		/// and after it dies.
		/// </summary>
		void Relay_In_8()
		{
			/* uScript_SpawnEnemyAtPosition 'Guardian 2' */
			logic_uScript_SpawnEnemyAtPosition_preset_8 = Guardian2Preset;
			logic_uScript_SpawnEnemyAtPosition_position_8 = Guardian2Pos;
			logic_uScript_SpawnEnemyAtPosition_owner_8 = owner_Connection_15;
			logic_uScript_SpawnEnemyAtPosition_Return_8 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.In(logic_uScript_SpawnEnemyAtPosition_preset_8, logic_uScript_SpawnEnemyAtPosition_position_8, logic_uScript_SpawnEnemyAtPosition_aiType_8, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_owner_8, logic_uScript_SpawnEnemyAtPosition_objType_8);
			{
				// As in Relay_In_2, the guard 2 flag changes only when Dead or Alive is true;
				// otherwise it keeps its last value.
				bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Dead;
				if ( test == true )
				{
				Relay_True_23();				}
			}
			{
				bool test = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Alive;
				if ( test == true )
				{
				Relay_False_23();				}
			}
		}
		
		/// <summary>
		/// Start of the spawning chain, reached when any of the three recipe checks answers No. The
		/// fuel-tank dispenser spawns at Dispenser2Pos. The booster, wheel and guards follow only
		/// while each dispenser in turn reports NotCollected, so collecting one dispenser stops
		/// every step after it.
		/// </summary>
		void Relay_In_10()
		{
			/* uScript_SpawnDispenser 'Dispenser 2' */
			logic_uScript_SpawnDispenser_position_10 = Dispenser2Pos;
			logic_uScript_SpawnDispenser_owner_10 = owner_Connection_12;
			logic_uScript_SpawnDispenser_Return_10 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.In(logic_uScript_SpawnDispenser_position_10, logic_uScript_SpawnDispenser_blockToSpawn_10, logic_uScript_SpawnDispenser_owner_10);
			// This tank is the first one Relay_In_31 unlocks.
			local_Dispenser1_Tank = logic_uScript_SpawnDispenser_Return_10;
			{
				bool test = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.NotCollected;
				if ( test == true )
				{
				Relay_In_1();				}
			}
		}
		
		/// <summary>
		/// First of three recipe gates, checked in the order fuel tank, booster, wheel. Example: if
		/// the fuel tank is known and the booster is not, Relay_In_11 answers Yes, Relay_In_16
		/// answers No, and Relay_In_10 runs the spawn chain.
		/// </summary>
		void Relay_In_11()
		{
			/* uScript_IsRecipeDiscovered 'Is Recipe Discovered?' */
			logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.In(logic_uScript_IsRecipeDiscovered_block_11, logic_uScript_IsRecipeDiscovered_canProceed_11);
			{
				bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.Yes;
				if ( test == true )
				{
				Relay_In_16();				}
			}
			{
				bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.No;
				if ( test == true )
				{
				Relay_In_10();				}
			}
		}
		
		/// <summary>
		/// Second gate. Yes moves on to the wheel check; No starts the spawn chain.
		/// </summary>
		void Relay_In_16()
		{
			/* uScript_IsRecipeDiscovered 'Is Recipe Discovered?' */
			logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.In(logic_uScript_IsRecipeDiscovered_block_16, logic_uScript_IsRecipeDiscovered_canProceed_16);
			{
				bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.Yes;
				if ( test == true )
				{
				Relay_In_19();				}
			}
			{
				bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.No;
				if ( test == true )
				{
				Relay_In_10();				}
			}
		}
		
		/// <summary>
		/// Each manager relay refreshes the owner from owner_Connection_18 before calling, so the
		/// node uses the parent set by the most recent SyncUnityHooks.
		/// </summary>
		void Relay_StartEncounter_17()
		{
			/* uScript_ManageEncounters 'Manage Encounters' */
			logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
			logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartEncounter( logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
		}
		
		/// <summary>
		/// Reached when all three recipes are discovered and the wheel check answers Yes.
		/// </summary>
		void Relay_EndEncouter_17()
		{
			/* uScript_ManageEncounters 'Manage Encounters' */
			logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
			logic_uScript_ManageEncounters_uScript_ManageEncounters_17.EndEncouter( logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
		}
		
		void Relay_StopStep_17()
		{
			/* uScript_ManageEncounters 'Manage Encounters' */
			logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
			logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StopStep( logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
		}
		
		void Relay_ProceedEncounter_17()
		{
			/* uScript_ManageEncounters 'Manage Encounters' */
			logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
			logic_uScript_ManageEncounters_uScript_ManageEncounters_17.ProceedEncounter( logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
		}
		
		void Relay_StartStep_17()
		{
			/* uScript_ManageEncounters 'Manage Encounters' */
			logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
			logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartStep( logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
		}
		
		/// <summary>
		/// Third gate, and the only one given local_CanProceed as its canProceed input. Yes ends
		/// the encounter through the manager; No sends control back to Relay_In_10.
		/// </summary>
		void Relay_In_19()
		{
			/* uScript_IsRecipeDiscovered 'Is Recipe Discovered?' */
			logic_uScript_IsRecipeDiscovered_canProceed_19 = local_CanProceed_System_Boolean;
			logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.In(logic_uScript_IsRecipeDiscovered_block_19, logic_uScript_IsRecipeDiscovered_canProceed_19);
			{
				bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.Yes;
				if ( test == true )
				{
				Relay_EndEncouter_17();				}
			}
			{
				bool test = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.No;
				if ( test == true )
				{
				Relay_In_10();				}
			}
		}
		
		/// <summary>
		/// Spawns the wheel dispenser at Dispenser3Pos and stores its tank in local_Dispenser3_Tank
		/// for the last unlock.
		/// </summary>
		void Relay_In_21()
		{
			/* uScript_SpawnDispenser 'Dispenser 3' */
			logic_uScript_SpawnDispenser_position_21 = Dispenser3Pos;
			logic_uScript_SpawnDispenser_owner_21 = owner_Connection_22;
			logic_uScript_SpawnDispenser_Return_21 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.In(logic_uScript_SpawnDispenser_position_21, logic_uScript_SpawnDispenser_blockToSpawn_21, logic_uScript_SpawnDispenser_owner_21);
			local_Dispenser3_Tank = logic_uScript_SpawnDispenser_Return_21;
			{
				bool test = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.NotCollected;
				if ( test == true )
				{
				// The guards are handled before the dead-flag check, so Relay_In_25 compares flags
				// updated on this same frame. Swapping the two calls would make the unlock
				// decision lag one frame behind the guards' state.
				Relay_In_2();				Relay_In_25();				}
			}
		}
		
		/// <summary>
		/// Sets the flag through the SetBool node's out parameter, then copies it to the shared
		/// field so Relay_In_29 can read it on this or a later frame.
		/// </summary>
		void Relay_True_23()
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_23.True( out logic_uScriptAct_SetBool_Target_23 );
			local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_23;
		}
		
		void Relay_False_23()
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_23.False( out logic_uScriptAct_SetBool_Target_23 );
			local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_23;
		}
		
		/// <summary>
		/// Gates the unlocks on guard 1. Only a true flag continues to the guard 2 check; false
		/// ends the chain for this frame.
		/// </summary>
		void Relay_In_25()
		{
			/* uScript_CompareBool 'Compare Bool' */
			logic_uScriptCon_CompareBool_Bool_25 = local_Guardian1Dead_System_Boolean;
			logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.In(logic_uScriptCon_CompareBool_Bool_25);
			{
				bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.True;
				if ( test == true )
				{
				Relay_In_29();				}
			}
		}
		
		/// <summary>
		/// Records guard 1 as dead for Relay_In_25.
		/// </summary>
		void Relay_True_27()
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_27.True( out logic_uScriptAct_SetBool_Target_27 );
			local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_27;
		}
		
		/// <summary>
		/// Records guard 1 as alive, after guard 2 has been handled on that branch.
		/// </summary>
		void Relay_False_27()
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_27.False( out logic_uScriptAct_SetBool_Target_27 );
			local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_27;
		}
		
		/// <summary>
		/// Second half of the both-guards-dead test. Example: with guard 1 dead and guard 2 alive,
		/// Relay_In_25 sees true and this check sees false, so nothing is unlocked.
		/// </summary>
		void Relay_In_29()
		{
			/* uScript_CompareBool 'Compare Bool' */
			logic_uScriptCon_CompareBool_Bool_29 = local_Guardian2Dead_System_Boolean;
			logic_uScriptCon_CompareBool_uScriptCon_CompareBool_29.In(logic_uScriptCon_CompareBool_Bool_29);
			{
				bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_29.True;
				if ( test == true )
				{
				Relay_In_31();				}
			}
		}
		
		/// <summary>
		/// Unlocks run in the order fuel tank, booster, wheel, each waiting for the previous node's
		/// Out, and the last one sets local_CanProceed true. Because the chain runs from Update,
		/// the unlocks repeat on each frame where both guards stay dead and a recipe is still
		/// missing.
		/// </summary>
		void Relay_In_31()
		{
			/* uScript_UnlockDispenser 'Unlock Dispenser' */
			logic_uScript_UnlockDispenser_dispenser_31 = local_Dispenser1_Tank;
			logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.In(logic_uScript_UnlockDispenser_dispenser_31);
			{
				bool test = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.Out;
				if ( test == true )
				{
				Relay_In_34();				}
			}
		}
		
		/// <summary>
		/// Unlocks the booster dispenser, the tank spawned at Dispenser1Pos.
		/// </summary>
		void Relay_In_34()
		{
			/* uScript_UnlockDispenser 'Unlock Dispenser' */
			logic_uScript_UnlockDispenser_dispenser_34 = local_Dispenser2_Tank;
			logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34.In(logic_uScript_UnlockDispenser_dispenser_34);
			{
				bool test = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34.Out;
				if ( test == true )
				{
				Relay_In_36();				}
			}
		}
		
		/// <summary>
		/// Unlocks the wheel dispenser, the last in the chain.
		/// </summary>
		void Relay_In_36()
		{
			/* uScript_UnlockDispenser 'Unlock Dispenser' */
			logic_uScript_UnlockDispenser_dispenser_36 = local_Dispenser3_Tank;
			logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36.In(logic_uScript_UnlockDispenser_dispenser_36);
			{
				bool test = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36.Out;
				if ( test == true )
				{
				Relay_True_89();				}
			}
		}
		
		/// <summary>
		/// Writes the can-proceed flag through node 82. Only the false path is reached, from the
		/// enable event.
		/// </summary>
		void Relay_True_82()
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_82.True( out logic_uScriptAct_SetBool_Target_82 );
			local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_82;
		}
		
		/// <summary>
		/// Clears the can-proceed flag when the graph is enabled.
		/// </summary>
		void Relay_False_82()
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_82.False( out logic_uScriptAct_SetBool_Target_82 );
			local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_82;
		}
		
		/// <summary>
		/// Because of this reset, a graph that is disabled and enabled again starts with
		/// local_CanProceed false, even if the dispensers were unlocked before.
		/// </summary>
		void Relay_uScriptEnable_84()
		{
			Relay_False_82();
		}
		
		/// <summary>
		/// The disable and destroy events carry no graph action; listener cleanup happens in
		/// OnDisable and OnDestroy.
		/// </summary>
		void Relay_uScriptDisable_84()
		{}
		
		void Relay_uScriptDestroy_84()
		{}
		
		/// <summary>
		/// Final step of the unlock chain. It marks the encounter as able to proceed, which the
		/// wheel recipe check reads on later frames.
		/// </summary>
		void Relay_True_89()
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_89.True( out logic_uScriptAct_SetBool_Target_89 );
			local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_89;
		}
		
		/// <summary>
		/// Writes the same flag to false through node 89.
		/// </summary>
		void Relay_False_89()
		{
			logic_uScriptAct_SetBool_uScriptAct_SetBool_89.False( out logic_uScriptAct_SetBool_Target_89 );
			local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_89;
		}
		}
