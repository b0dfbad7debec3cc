/*
 * Runs a per-frame encounter graph that, once GSOCockpit_111 is discovered, checks the
 * GCCockpit_221, _222 and _224 recipes in turn. If one of them is still undiscovered it spawns
 * three dispensers and two guardians; if all three are discovered it ends the encounter through
 * the encounter manager. Each frame the master object's uScript_Update event calls
 * Relay_OnUpdate_0, which walks a chain of Relay_ methods. Each relay copies inputs into node
 * fields, calls a node's In method and follows the node's true outputs to the next relay. Guardian
 * death flags written early in a pass are read later in the same pass, and only when both are set
 * are the three dispensers unlocked in sequence, which then sets local_CanProceed. SetParent,
 * OnEnable, Start and OnDisable wire the owners, update listeners and graph events, and their
 * order decides when those are valid.
 */
using System;
using UnityEngine;
[NodePath("Graphs")]
[System.Serializable]
[FriendlyNameAttribute("Untitled", "")]

public class Encounter_GeoCorpCabs : uScriptLogic
{
   /// <summary>
   /// Set by SetParent and copied into every owner_Connection field by SyncUnityHooks; it stays
   /// null until SetParent runs.
   /// </summary>
   private GameObject parentGameObject;
   private uScript_GUI thisScriptsOnGuiListener;
   /// <summary>
   /// False until OnEnable wires the listeners, and cleared again by OnDisable. While it is false,
   /// SyncEventListeners rebinds to the latest master and SyncUnityHooks overwrites every owner.
   /// Once it is true, both touch only fields that are null, so the update handlers are not
   /// subscribed twice.
   /// </summary>
   private bool m_RegisteredForEvents = false;
/// <summary>
/// Dispenser2Pos feeds the first dispenser spawned (Relay_In_10, GCCockpit_221), Dispenser1Pos the
/// second (Relay_In_1, GCCockpit_222) and Dispenser3Pos the third (Relay_In_21, GCCockpit_224).
/// </summary>
public PlacementTransform Dispenser1Pos;
public PlacementTransform Dispenser2Pos;
public PlacementTransform Dispenser3Pos;
/// <summary>
/// Placement and preset pairs for the two enemy spawn nodes, used by Relay_In_2 and Relay_In_8.
/// </summary>
public PlacementTransform Guardian1Pos;
public TankPreset Guardian1Preset;
public PlacementTransform Guardian2Pos;
public TankPreset Guardian2Preset;
/// <summary>
/// Set false by the graph's enable event (Relay_False_86) and true once the third dispenser unlock
/// reports Out (Relay_True_91).
/// </summary>
bool local_CanProceed_System_Boolean = (bool) false;
/// <summary>
/// Spawned dispenser tanks kept for the unlock nodes: Dispenser1 holds the return of Relay_In_10,
/// Dispenser2 that of Relay_In_1 and Dispenser3 that of Relay_In_21. Each is reassigned on every
/// pass that reaches its relay.
/// </summary>
Tank local_Dispenser1_Tank = default(Tank);
Tank local_Dispenser2_Tank = default(Tank);
Tank local_Dispenser3_Tank = default(Tank);
/// <summary>
/// Written on each pass that reaches Relay_In_2, and read by Relay_In_33, which gates the check on
/// guardian 2.
/// </summary>
bool local_Guardian1Dead_System_Boolean = (bool) false;
/// <summary>
/// Updated whether guardian 1 is alive or dead. See the note in Relay_In_2.
/// </summary>
bool local_Guardian2Dead_System_Boolean = (bool) false;
/// <summary>
/// Owners handed to the nodes: 12 to Relay_In_10, 13 to Relay_In_1, 14 to Relay_In_2, 15 to
/// Relay_In_8, 18 to the encounter manager and 22 to Relay_In_21. All of them receive
/// parentGameObject in SyncUnityHooks.
/// </summary>
GameObject owner_Connection_12 = default(GameObject);
GameObject owner_Connection_13 = default(GameObject);
GameObject owner_Connection_14 = default(GameObject);
GameObject owner_Connection_15 = default(GameObject);
GameObject owner_Connection_18 = default(GameObject);
GameObject owner_Connection_22 = default(GameObject);
//pointer to script instanced logic
uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1 = new uScript_SpawnDispenser();
   PlacementTransform logic_uScript_SpawnDispenser_position_1 = default(PlacementTransform);
   GameObject logic_uScript_SpawnDispenser_owner_1 = default(GameObject);
   Tank logic_uScript_SpawnDispenser_Return_1 = default(Tank);
   /// <summary>
   /// Called from Start, which Unity runs after OnEnable, so m_RegisteredForEvents is already true
   /// here. At first start the owner fields are all null, so each one still gets parentGameObject;
   /// if SetParent has not run by then, they stay null.
   /// </summary>
   private void SyncUnityHooks()
{
SyncEventListeners();
if ( null == owner_Connection_12 || !m_RegisteredForEvents ) { owner_Connection_12 = parentGameObject; }
if ( null == owner_Connection_13 || !m_RegisteredForEvents ) { owner_Connection_13 = parentGameObject; }
if ( null == owner_Connection_14 || !m_RegisteredForEvents ) { owner_Connection_14 = parentGameObject; }
if ( null == owner_Connection_15 || !m_RegisteredForEvents ) { owner_Connection_15 = parentGameObject; }
if ( null == owner_Connection_18 || !m_RegisteredForEvents ) { owner_Connection_18 = parentGameObject; }
if ( null == owner_Connection_22 || !m_RegisteredForEvents ) { owner_Connection_22 = parentGameObject; }
}
/// <summary>
/// Called from OnEnable while m_RegisteredForEvents is false (its initial value, or cleared by
/// OnDisable), so the sync binds to the current uScript_MasterComponent.LatestMaster.
/// </summary>
private void RegisterForUnityHooks()
{
SyncEventListeners();
}
/// <summary>
/// Acts when no master is stored or the listeners are not registered. Update calls this every
/// frame, so if LatestMaster was null at enable, the binding is retried each frame until a master
/// exists. Once a master is bound and the flag is set, it does nothing.
/// </summary>
private void SyncEventListeners()
{
   if ( null == event_UnityEngine_GameObject_Instance_0  || !m_RegisteredForEvents)
   {
      event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster;
      if ( null != event_UnityEngine_GameObject_Instance_0 )
      {
         uScript_Update temp = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
         if ( null == temp )
         {
            // Adding the component when it is missing gives even a fresh master the frame events
            // to subscribe to.
            temp = event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Update>();
         }
         if ( null != temp )
         {
            temp.OnUpdate += Instance_OnUpdate_0;
            temp.OnLateUpdate += Instance_OnLateUpdate_0;
            temp.OnFixedUpdate += Instance_OnFixedUpdate_0;
         }
      }
   }
}
/// <summary>
/// Removes the three handlers from the stored master's component; if the master or its component is
/// gone, nothing is removed. The stored master is kept, and the next OnEnable replaces it because
/// the flag is then false.
/// </summary>
private void UnregisterEventListeners()
{
   if ( null != event_UnityEngine_GameObject_Instance_0 )
   {
      uScript_Update temp = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
      if ( null != temp )
      {
         temp.OnUpdate -= Instance_OnUpdate_0;
         temp.OnLateUpdate -= Instance_OnLateUpdate_0;
         temp.OnFixedUpdate -= Instance_OnFixedUpdate_0;
      }
   }
}
/// <summary>
/// Passes the owner to every node instance. SyncUnityHooks later copies it into the owner fields,
/// so it has to be called before Start for those owners to be non-null.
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
logic_uScriptAct_SetBool_uScriptAct_SetBool_25.SetParent(g);
logic_uScriptAct_SetBool_uScriptAct_SetBool_28.SetParent(g);
logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30.SetParent(g);
logic_uScriptCon_CompareBool_uScriptCon_CompareBool_33.SetParent(g);
logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34.SetParent(g);
logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36.SetParent(g);
logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.SetParent(g);
logic_uScript_GraphEvents_uScript_GraphEvents_85.SetParent(g);
logic_uScriptAct_SetBool_uScriptAct_SetBool_86.SetParent(g);
logic_uScriptAct_SetBool_uScriptAct_SetBool_91.SetParent(g);}
// pointer to script instanced logic
uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2 = new uScript_SpawnEnemyAtPosition();
   TankPreset logic_uScript_SpawnEnemyAtPosition_preset_2 = default(TankPreset);
   PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_2 = default(PlacementTransform);
   float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2 = default(float);
   float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2 = default(float);
   GameObject logic_uScript_SpawnEnemyAtPosition_owner_2 = default(GameObject);
   Tank logic_uScript_SpawnEnemyAtPosition_Return_2 = default(Tank);
   /// <summary>
   /// The guardian nodes spawn with Guard AI as Enemy objects; their min and max spawn distances
   /// stay at the default 0.
   /// </summary>
   ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_2 = ModuleAIBot.AITypes.Guard;
   ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_2 = ManVisible.ObjType.Enemy;
   bool logic_uScript_SpawnEnemyAtPosition_Out_2 = true;
   bool logic_uScript_SpawnEnemyAtPosition_Dead_2 = true;
   bool logic_uScript_SpawnEnemyAtPosition_Alive_2 = true;
// pointer to script instanced logic
uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8 = new uScript_SpawnEnemyAtPosition();
   TankPreset logic_uScript_SpawnEnemyAtPosition_preset_8 = default(TankPreset);
   PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_8 = default(PlacementTransform);
   float logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8 = default(float);
   float logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8 = default(float);
   GameObject logic_uScript_SpawnEnemyAtPosition_owner_8 = default(GameObject);
   Tank logic_uScript_SpawnEnemyAtPosition_Return_8 = default(Tank);
   ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_8 = ModuleAIBot.AITypes.Guard;
   ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_8 = ManVisible.ObjType.Enemy;
   bool logic_uScript_SpawnEnemyAtPosition_Out_8 = true;
   bool logic_uScript_SpawnEnemyAtPosition_Dead_8 = true;
   bool logic_uScript_SpawnEnemyAtPosition_Alive_8 = true;
//pointer to script instanced logic
uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10 = new uScript_SpawnDispenser();
   PlacementTransform logic_uScript_SpawnDispenser_position_10 = default(PlacementTransform);
   GameObject logic_uScript_SpawnDispenser_owner_10 = default(GameObject);
   Tank logic_uScript_SpawnDispenser_Return_10 = default(Tank);
//pointer to script instanced logic
uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11 = new uScript_IsRecipeDiscovered();
//pointer to script instanced logic
uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16 = new uScript_IsRecipeDiscovered();
//pointer to script instanced logic
uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_17 = new uScript_ManageEncounters();
   int logic_uScript_ManageEncounters_encounter_17 = default(int);
   int logic_uScript_ManageEncounters_step_17 = default(int);
   GameObject logic_uScript_ManageEncounters_owner_17 = default(GameObject);
// pointer to script instanced logic
uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19 = new uScript_IsRecipeDiscovered();
//pointer to script instanced logic
uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21 = new uScript_SpawnDispenser();
   PlacementTransform logic_uScript_SpawnDispenser_position_21 = default(PlacementTransform);
   GameObject logic_uScript_SpawnDispenser_owner_21 = default(GameObject);
   Tank logic_uScript_SpawnDispenser_Return_21 = default(Tank);
   /// <summary>
   /// Dispenser spawns and recipe checks pair up by cockpit: 221 for nodes 10 and 11, 222 for nodes
   /// 1 and 16, and 224 for nodes 21 and 19.
   /// </summary>
   BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_1 = BlockTypes.GCCockpit_222;
   BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_10 = BlockTypes.GCCockpit_221;
   BlockTypes logic_uScript_IsRecipeDiscovered_block_11 = BlockTypes.GCCockpit_221;
   BlockTypes logic_uScript_IsRecipeDiscovered_block_16 = BlockTypes.GCCockpit_222;
   /// <summary>
   /// Tier 1 is passed to every encounter manager call; encounter and step keep their default 0.
   /// </summary>
   int logic_uScript_ManageEncounters_encounterTier_17 = (int)1;
   BlockTypes logic_uScript_IsRecipeDiscovered_block_19 = BlockTypes.GCCockpit_224;
   BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_21 = BlockTypes.GCCockpit_224;
   /// <summary>
   /// The relays read each node output into a local variable of the same name, which shadows these
   /// fields, so the fields keep their initial true.
   /// </summary>
   bool logic_uScript_SpawnDispenser_NotCollected_1 = true;
   bool logic_uScript_SpawnDispenser_NotCollected_10 = true;
   /// <summary>
   /// The canProceed inputs stay true and are passed unchanged to each recipe check.
   /// </summary>
   bool logic_uScript_IsRecipeDiscovered_canProceed_11 = true;
   bool logic_uScript_IsRecipeDiscovered_canProceed_16 = true;
   bool logic_uScript_IsRecipeDiscovered_Yes_11 = true;
   bool logic_uScript_IsRecipeDiscovered_Yes_16 = true;
   bool logic_uScript_IsRecipeDiscovered_No_11 = true;
   bool logic_uScript_IsRecipeDiscovered_No_16 = true;
   bool logic_uScript_ManageEncounters_Out_17 = true;
   bool logic_uScript_IsRecipeDiscovered_canProceed_19 = true;
   bool logic_uScript_IsRecipeDiscovered_Yes_19 = true;
   bool logic_uScript_IsRecipeDiscovered_No_19 = true;
   bool logic_uScript_SpawnDispenser_NotCollected_21 = true;
//pointer to script instanced logic
uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_24 = new uScriptCon_CompareBool();
   bool logic_uScriptCon_CompareBool_Bool_24 = default(bool);
//pointer to script instanced logic
uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_25 = new uScriptAct_SetBool();
   bool logic_uScriptAct_SetBool_Target_25 = default(bool);
//pointer to script instanced logic
uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_28 = new uScriptAct_SetBool();
   bool logic_uScriptAct_SetBool_Target_28 = default(bool);
//pointer to script instanced logic
uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30 = new uScript_UnlockDispenser();
   Tank logic_uScript_UnlockDispenser_dispenser_30 = default(Tank);
//pointer to script instanced logic
uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_33 = new uScriptCon_CompareBool();
   bool logic_uScriptCon_CompareBool_Bool_33 = default(bool);
//pointer to script instanced logic
uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34 = new uScript_UnlockDispenser();
   Tank logic_uScript_UnlockDispenser_dispenser_34 = default(Tank);
//pointer to script instanced logic
uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36 = new uScript_UnlockDispenser();
   Tank logic_uScript_UnlockDispenser_dispenser_36 = default(Tank);
   bool logic_uScriptAct_SetBool_Out_25 = true;
   bool logic_uScriptAct_SetBool_Out_28 = true;
   bool logic_uScript_UnlockDispenser_Out_30 = true;
   bool logic_uScript_UnlockDispenser_Out_34 = true;
   bool logic_uScript_UnlockDispenser_Out_36 = true;
   bool logic_uScriptAct_SetBool_SetTrue_25 = true;
   bool logic_uScriptAct_SetBool_SetFalse_25 = true;
   bool logic_uScriptAct_SetBool_SetTrue_28 = true;
   bool logic_uScriptAct_SetBool_SetFalse_28 = true;
   bool logic_uScript_UnlockDispenser_Unlocked_30 = true;
   bool logic_uScript_UnlockDispenser_Unlocked_34 = true;
   bool logic_uScript_UnlockDispenser_Unlocked_36 = true;
   bool logic_uScriptCon_CompareBool_True_24 = true;
   bool logic_uScriptCon_CompareBool_False_24 = true;
   bool logic_uScriptCon_CompareBool_True_33 = true;
   bool logic_uScriptCon_CompareBool_False_33 = true;
//pointer to script instanced logic
uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40 = new uScript_IsRecipeDiscovered();
   /// <summary>
   /// Root recipe check, run every frame. Only its Yes output continues, so nothing else in the
   /// graph runs until this recipe is discovered.
   /// </summary>
   BlockTypes logic_uScript_IsRecipeDiscovered_block_40 = BlockTypes.GSOCockpit_111;
   bool logic_uScript_IsRecipeDiscovered_canProceed_40 = true;
   bool logic_uScript_IsRecipeDiscovered_Yes_40 = true;
   bool logic_uScript_IsRecipeDiscovered_No_40 = true;
   /// <summary>
   /// Master object whose uScript_Update supplies the frame events; set in SyncEventListeners and
   /// read when unregistering.
   /// </summary>
   GameObject event_UnityEngine_GameObject_Instance_0 = default(GameObject);
// pointer to script instanced logic
uScript_GraphEvents logic_uScript_GraphEvents_uScript_GraphEvents_85 = new uScript_GraphEvents();
//pointer to script instanced logic
uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_86 = new uScriptAct_SetBool();
   bool logic_uScriptAct_SetBool_Target_86 = default(bool);
//pointer to script instanced logic
uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_91 = new uScriptAct_SetBool();
   bool logic_uScriptAct_SetBool_Target_91 = default(bool);
   bool logic_uScriptAct_SetBool_Out_86 = true;
   bool logic_uScriptAct_SetBool_Out_91 = true;
   bool logic_uScriptAct_SetBool_SetTrue_86 = true;
   bool logic_uScriptAct_SetBool_SetFalse_86 = true;
   bool logic_uScriptAct_SetBool_SetTrue_91 = true;
   bool logic_uScriptAct_SetBool_SetFalse_91 = true;
/// <summary>
/// Subscribes the three graph-event handlers once for the component's lifetime; OnDestroy removes
/// the same three.
/// </summary>
public void Awake()
{
    logic_uScript_GraphEvents_uScript_GraphEvents_85.uScriptEnable += new uScript_GraphEvents.uScriptEventHandler( uScript_GraphEvents_uScriptEnable_85 );
    logic_uScript_GraphEvents_uScript_GraphEvents_85.uScriptDisable += new uScript_GraphEvents.uScriptEventHandler( uScript_GraphEvents_uScriptDisable_85 );
    logic_uScript_GraphEvents_uScript_GraphEvents_85.uScriptDestroy += new uScript_GraphEvents.uScriptEventHandler( uScript_GraphEvents_uScriptDestroy_85 );
}
/// <summary>
/// The listener sync here only acts if OnEnable found no master; setting the flag afterwards keeps
/// later owner syncs from overwriting owners that are already set.
/// </summary>
public void Start()
{
   SyncUnityHooks();
   m_RegisteredForEvents = true;
}
/// <summary>
/// Binds the update listeners before marking them registered, then forwards enable to the
/// graph-events node, whose uScriptEnable handler sets local_CanProceed false.
/// </summary>
public void OnEnable()
{
    RegisterForUnityHooks();
    m_RegisteredForEvents = true;
    logic_uScript_GraphEvents_uScript_GraphEvents_85.OnEnable();
}
/// <summary>
/// Forwards disable to the spawn, recipe, encounter, unlock and graph-event nodes; the compare and
/// set-bool nodes get no call. It then drops the update handlers and clears the flag so the next
/// OnEnable rebinds cleanly.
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
   logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30.OnDisable();
   logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34.OnDisable();
   logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36.OnDisable();
   logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.OnDisable();
   logic_uScript_GraphEvents_uScript_GraphEvents_85.OnDisable();
    UnregisterEventListeners();
    m_RegisteredForEvents = false;
}
/// <summary>
/// Keeps retrying the master binding on each frame while none has been found.
/// </summary>
public void Update()
{
    SyncEventListeners();
}
/// <summary>
/// Removing a newly built delegate works because C# delegate removal matches on target and method,
/// so these lines undo the subscriptions made in Awake.
/// </summary>
public void OnDestroy()
{
   logic_uScript_GraphEvents_uScript_GraphEvents_85.OnDestroy();
    logic_uScript_GraphEvents_uScript_GraphEvents_85.uScriptEnable -= new uScript_GraphEvents.uScriptEventHandler( uScript_GraphEvents_uScriptEnable_85 );
    logic_uScript_GraphEvents_uScript_GraphEvents_85.uScriptDisable -= new uScript_GraphEvents.uScriptEventHandler( uScript_GraphEvents_uScriptDisable_85 );
    logic_uScript_GraphEvents_uScript_GraphEvents_85.uScriptDestroy -= new uScript_GraphEvents.uScriptEventHandler( uScript_GraphEvents_uScriptDestroy_85 );
}
/// <summary>
/// The event handlers only forward to relays, and the late and fixed update relays are empty, so
/// all graph work happens in Relay_OnUpdate_0.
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
void uScript_GraphEvents_uScriptEnable_85(object o, System.EventArgs e)
{
Relay_uScriptEnable_85();
}
void uScript_GraphEvents_uScriptDisable_85(object o, System.EventArgs e)
{
Relay_uScriptDisable_85();
}
void uScript_GraphEvents_uScriptDestroy_85(object o, System.EventArgs e)
{
Relay_uScriptDestroy_85();
}
/// <summary>
/// Every frame's graph pass starts here with the root recipe check.
/// </summary>
void Relay_OnUpdate_0()
{
Relay_In_40();
}
void Relay_OnLateUpdate_0()
{
}
void Relay_OnFixedUpdate_0()
{
}
/// <summary>
/// Second dispenser in the chain; the third dispenser is spawned only while this one reports
/// NotCollected.
/// </summary>
void Relay_In_1()
{
logic_uScript_SpawnDispenser_position_1 = Dispenser1Pos;
logic_uScript_SpawnDispenser_owner_1 = owner_Connection_13;
logic_uScript_SpawnDispenser_Return_1 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.In(logic_uScript_SpawnDispenser_position_1, logic_uScript_SpawnDispenser_blockToSpawn_1, logic_uScript_SpawnDispenser_owner_1);
local_Dispenser2_Tank = logic_uScript_SpawnDispenser_Return_1;
bool logic_uScript_SpawnDispenser_NotCollected_1 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.NotCollected;
if (logic_uScript_SpawnDispenser_NotCollected_1 == true)
{
Relay_In_21();
}
}
/// <summary>
/// Guardian 1. Dead sets local_Guardian1Dead true, and Alive clears it; both drive guardian 2.
/// The flag is rewritten on every pass through here, so it follows the node's current output.
/// </summary>
void Relay_In_2()
{
logic_uScript_SpawnEnemyAtPosition_preset_2 = Guardian1Preset;
logic_uScript_SpawnEnemyAtPosition_position_2 = Guardian1Pos;
logic_uScript_SpawnEnemyAtPosition_owner_2 = owner_Connection_14;
logic_uScript_SpawnEnemyAtPosition_Return_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.In(logic_uScript_SpawnEnemyAtPosition_preset_2, logic_uScript_SpawnEnemyAtPosition_position_2, logic_uScript_SpawnEnemyAtPosition_aiType_2, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_owner_2, logic_uScript_SpawnEnemyAtPosition_objType_2);
bool logic_uScript_SpawnEnemyAtPosition_Dead_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Dead;
bool logic_uScript_SpawnEnemyAtPosition_Alive_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Alive;
// Example: guardian 1 dead and guardian 2 alive leaves local_Guardian1Dead true and
// local_Guardian2Dead false. Relay_In_33 then passes but Relay_In_24 stops, so no dispenser
// unlocks on that frame.
if (logic_uScript_SpawnEnemyAtPosition_Dead_2 == true)
{
// Relay_True_25 runs before Relay_In_8 here but after it on the Alive branch. The order changes
// neither flag, because each relay writes a different one.
Relay_True_25();
Relay_In_8();
}
// Guardian 2 (Relay_In_8) is driven whether guardian 1 reports Alive or Dead, so
// local_Guardian2Dead follows guardian 2 in whatever order the guardians die.
if (logic_uScript_SpawnEnemyAtPosition_Alive_2 == true)
{
Relay_In_8();
Relay_False_25();
}
}
/// <summary>
/// Spawns guardian 2 and mirrors its Dead and Alive outputs into local_Guardian2Dead, which
/// Relay_In_24 reads later in the same pass.
/// </summary>
void Relay_In_8()
{
logic_uScript_SpawnEnemyAtPosition_preset_8 = Guardian2Preset;
logic_uScript_SpawnEnemyAtPosition_position_8 = Guardian2Pos;
logic_uScript_SpawnEnemyAtPosition_owner_8 = owner_Connection_15;
logic_uScript_SpawnEnemyAtPosition_Return_8 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.In(logic_uScript_SpawnEnemyAtPosition_preset_8, logic_uScript_SpawnEnemyAtPosition_position_8, logic_uScript_SpawnEnemyAtPosition_aiType_8, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_owner_8, logic_uScript_SpawnEnemyAtPosition_objType_8);
bool logic_uScript_SpawnEnemyAtPosition_Dead_8 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Dead;
bool logic_uScript_SpawnEnemyAtPosition_Alive_8 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Alive;
if (logic_uScript_SpawnEnemyAtPosition_Dead_8 == true)
{
Relay_True_28();
}
if (logic_uScript_SpawnEnemyAtPosition_Alive_8 == true)
{
Relay_False_28();
}
}
/// <summary>
/// First dispenser, reached whenever a recipe check's No output fires. NotCollected leads on to
/// Relay_In_1, so once this dispenser is collected, the later dispensers, guardians and unlocks do
/// not run on that pass.
/// </summary>
void Relay_In_10()
{
logic_uScript_SpawnDispenser_position_10 = Dispenser2Pos;
logic_uScript_SpawnDispenser_owner_10 = owner_Connection_12;
logic_uScript_SpawnDispenser_Return_10 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.In(logic_uScript_SpawnDispenser_position_10, logic_uScript_SpawnDispenser_blockToSpawn_10, logic_uScript_SpawnDispenser_owner_10);
local_Dispenser1_Tank = logic_uScript_SpawnDispenser_Return_10;
bool logic_uScript_SpawnDispenser_NotCollected_10 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.NotCollected;
if (logic_uScript_SpawnDispenser_NotCollected_10 == true)
{
Relay_In_1();
}
}
/// <summary>
/// Example: if 221 and 222 are discovered but 224 is not, the pass runs 11, then 16, then 19, and
/// the No output of Relay_In_19 starts the dispenser chain at Relay_In_10.
/// </summary>
void Relay_In_11()
{
logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.In(logic_uScript_IsRecipeDiscovered_block_11, logic_uScript_IsRecipeDiscovered_canProceed_11);
bool logic_uScript_IsRecipeDiscovered_Yes_11 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.Yes;
bool logic_uScript_IsRecipeDiscovered_No_11 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.No;
if (logic_uScript_IsRecipeDiscovered_Yes_11 == true)
{
Relay_In_16();
}
if (logic_uScript_IsRecipeDiscovered_No_11 == true)
{
Relay_In_10();
}
}
/// <summary>
/// Checks GCCockpit_222; discovered moves on to the 224 check, undiscovered starts the dispenser
/// chain.
/// </summary>
void Relay_In_16()
{
logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.In(logic_uScript_IsRecipeDiscovered_block_16, logic_uScript_IsRecipeDiscovered_canProceed_16);
bool logic_uScript_IsRecipeDiscovered_Yes_16 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.Yes;
bool logic_uScript_IsRecipeDiscovered_No_16 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.No;
if (logic_uScript_IsRecipeDiscovered_Yes_16 == true)
{
Relay_In_19();
}
if (logic_uScript_IsRecipeDiscovered_No_16 == true)
{
Relay_In_10();
}
}
/// <summary>
/// Each encounter manager relay refreshes the owner from owner_Connection_18 before calling the
/// node with tier 1, encounter 0 and step 0.
/// </summary>
void Relay_StartEncounter_17()
{
logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartEncounter( logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
}
void Relay_EndEncouter_17()
{
logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
logic_uScript_ManageEncounters_uScript_ManageEncounters_17.EndEncouter( logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
}
void Relay_StopStep_17()
{
logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StopStep( logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
}
void Relay_ProceedEncounter_17()
{
logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
logic_uScript_ManageEncounters_uScript_ManageEncounters_17.ProceedEncounter( logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
}
void Relay_StartStep_17()
{
logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartStep( logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
}
/// <summary>
/// Last recipe check. Because the graph runs every frame, EndEncouter is called again on each later
/// frame while all the checks keep passing.
/// </summary>
void Relay_In_19()
{
logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.In(logic_uScript_IsRecipeDiscovered_block_19, logic_uScript_IsRecipeDiscovered_canProceed_19);
bool logic_uScript_IsRecipeDiscovered_Yes_19 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.Yes;
bool logic_uScript_IsRecipeDiscovered_No_19 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.No;
if (logic_uScript_IsRecipeDiscovered_Yes_19 == true)
{
Relay_EndEncouter_17();
}
if (logic_uScript_IsRecipeDiscovered_No_19 == true)
{
Relay_In_10();
}
}
/// <summary>
/// The guardian relay runs before Relay_In_33, so the death flags compared there reflect this
/// frame's guardian outputs rather than the previous frame's.
/// </summary>
void Relay_In_21()
{
logic_uScript_SpawnDispenser_position_21 = Dispenser3Pos;
logic_uScript_SpawnDispenser_owner_21 = owner_Connection_22;
logic_uScript_SpawnDispenser_Return_21 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.In(logic_uScript_SpawnDispenser_position_21, logic_uScript_SpawnDispenser_blockToSpawn_21, logic_uScript_SpawnDispenser_owner_21);
local_Dispenser3_Tank = logic_uScript_SpawnDispenser_Return_21;
bool logic_uScript_SpawnDispenser_NotCollected_21 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.NotCollected;
if (logic_uScript_SpawnDispenser_NotCollected_21 == true)
{
Relay_In_2();
Relay_In_33();
}
}
/// <summary>
/// Second gate of the unlock chain, reached only when guardian 1 is flagged dead; unlocking starts
/// only when guardian 2 is flagged dead too.
/// </summary>
void Relay_In_24()
{
logic_uScriptCon_CompareBool_Bool_24 = local_Guardian2Dead_System_Boolean;
logic_uScriptCon_CompareBool_uScriptCon_CompareBool_24.In(logic_uScriptCon_CompareBool_Bool_24);
bool logic_uScriptCon_CompareBool_True_24 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_24.True;
if (logic_uScriptCon_CompareBool_True_24 == true)
{
Relay_In_34();
}
}
/// <summary>
/// The set-bool node writes its out target, and that value is copied into the guardian 1 flag;
/// Relay_False_25 does the same with false.
/// </summary>
void Relay_True_25()
{
logic_uScriptAct_SetBool_uScriptAct_SetBool_25.True( out logic_uScriptAct_SetBool_Target_25 );
local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_25;
}
void Relay_False_25()
{
logic_uScriptAct_SetBool_uScriptAct_SetBool_25.False( out logic_uScriptAct_SetBool_Target_25 );
local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_25;
}
/// <summary>
/// Same pattern for guardian 2's flag, driven by Relay_In_8's outputs.
/// </summary>
void Relay_True_28()
{
logic_uScriptAct_SetBool_uScriptAct_SetBool_28.True( out logic_uScriptAct_SetBool_Target_28 );
local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_28;
}
void Relay_False_28()
{
logic_uScriptAct_SetBool_uScriptAct_SetBool_28.False( out logic_uScriptAct_SetBool_Target_28 );
local_Guardian2Dead_System_Boolean = logic_uScriptAct_SetBool_Target_28;
}
/// <summary>
/// Unlocks local_Dispenser2_Tank, the GCCockpit_222 dispenser. The unlock chain runs 34, then 30,
/// then 36, and each step waits for the previous unlock's Out.
/// </summary>
void Relay_In_30()
{
logic_uScript_UnlockDispenser_dispenser_30 = local_Dispenser2_Tank;
logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30.In(logic_uScript_UnlockDispenser_dispenser_30);
bool logic_uScript_UnlockDispenser_Out_30 = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_30.Out;
if (logic_uScript_UnlockDispenser_Out_30 == true)
{
Relay_In_36();
}
}
/// <summary>
/// First gate: reads the guardian 1 flag that Relay_In_2 set earlier in the same pass.
/// </summary>
void Relay_In_33()
{
logic_uScriptCon_CompareBool_Bool_33 = local_Guardian1Dead_System_Boolean;
logic_uScriptCon_CompareBool_uScriptCon_CompareBool_33.In(logic_uScriptCon_CompareBool_Bool_33);
bool logic_uScriptCon_CompareBool_True_33 = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_33.True;
if (logic_uScriptCon_CompareBool_True_33 == true)
{
Relay_In_24();
}
}
/// <summary>
/// First unlock, applied to the tank that Relay_In_10 returned earlier in this pass.
/// </summary>
void Relay_In_34()
{
logic_uScript_UnlockDispenser_dispenser_34 = local_Dispenser1_Tank;
logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34.In(logic_uScript_UnlockDispenser_dispenser_34);
bool logic_uScript_UnlockDispenser_Out_34 = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34.Out;
if (logic_uScript_UnlockDispenser_Out_34 == true)
{
Relay_In_30();
}
}
/// <summary>
/// Last unlock; its Out sets local_CanProceed true through Relay_True_91.
/// </summary>
void Relay_In_36()
{
logic_uScript_UnlockDispenser_dispenser_36 = local_Dispenser3_Tank;
logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36.In(logic_uScript_UnlockDispenser_dispenser_36);
bool logic_uScript_UnlockDispenser_Out_36 = logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36.Out;
if (logic_uScript_UnlockDispenser_Out_36 == true)
{
Relay_True_91();
}
}
/// <summary>
/// Runs the root check; a No result ends the pass with nothing spawned or checked.
/// </summary>
void Relay_In_40()
{
logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.In(logic_uScript_IsRecipeDiscovered_block_40, logic_uScript_IsRecipeDiscovered_canProceed_40);
bool logic_uScript_IsRecipeDiscovered_Yes_40 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.Yes;
if (logic_uScript_IsRecipeDiscovered_Yes_40 == true)
{
Relay_In_11();
}
}
/// <summary>
/// Resets local_CanProceed to false whenever the graph-events node raises enable; the disable and
/// destroy relays do nothing.
/// </summary>
void Relay_uScriptEnable_85()
{
Relay_False_86();
}
void Relay_uScriptDisable_85()
{
}
void Relay_uScriptDestroy_85()
{
}
/// <summary>
/// Nodes 86 and 91 both write local_CanProceed, so whichever relay runs last sets its value.
/// </summary>
void Relay_True_86()
{
logic_uScriptAct_SetBool_uScriptAct_SetBool_86.True( out logic_uScriptAct_SetBool_Target_86 );
local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_86;
}
void Relay_False_86()
{
logic_uScriptAct_SetBool_uScriptAct_SetBool_86.False( out logic_uScriptAct_SetBool_Target_86 );
local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_86;
}
void Relay_True_91()
{
logic_uScriptAct_SetBool_uScriptAct_SetBool_91.True( out logic_uScriptAct_SetBool_Target_91 );
local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_91;
}
void Relay_False_91()
{
logic_uScriptAct_SetBool_uScriptAct_SetBool_91.False( out logic_uScriptAct_SetBool_Target_91 );
local_CanProceed_System_Boolean = logic_uScriptAct_SetBool_Target_91;
}
}
