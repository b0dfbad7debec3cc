/*
 * Drives an armour-plate encounter from a shared update component. On each update event it checks
 * a DLC pack, then four armour-plate recipes. If any recipe is undiscovered, it spawns four block
 * dispensers and polls three guard enemies. Once all three guards have been seen dead, it unlocks
 * the dispensers one after another. If the pack check fails, or all four recipes are discovered,
 * it ends the encounter instead. Control passes through chained Relay_ methods, and the spawned
 * dispenser tanks and guard death flags sit in local_ fields that the spawn, guard and unlock
 * chains share across updates.
 */
using System;
using UnityEngine;

[System.Serializable]
[NodePath("Graphs")]
[FriendlyNameAttribute("Untitled", "")]
public class Encounter_ArmourPlates : uScriptLogic
{
   /// <summary>
   /// Owner object received in SetParent. SyncUnityHooks copies it into each owner_Connection_
   /// field, so SetParent has to run before Start for the spawn and encounter nodes to get a real
   /// owner.
   /// </summary>
   private GameObject parentGameObject;
   private uScript_GUI thisScriptsOnGuiListener;
   /// <summary>
   /// False until Start or OnEnable completes, and false again after OnDisable. While it is false,
   /// SyncUnityHooks and SyncEventListeners refresh their cached objects even when those objects
   /// are not null.
   /// </summary>
   bool m_RegisteredForEvents = false;
   /// <summary>
   /// Read by Relay_In_1, which spawns the small plate dispenser and stores it in
   /// local_Dispenser2_Tank.
   /// </summary>
   public PlacementTransform Dispenser1Pos;
   /// <summary>
   /// Read by Relay_In_10, the first spawn in the chain, which places the cab plate dispenser and
   /// stores it in local_Dispenser1_Tank.
   /// </summary>
   public PlacementTransform Dispenser2Pos;
   /// <summary>
   /// Read by Relay_In_21, which spawns the medium plate dispenser and stores it in
   /// local_Dispenser3_Tank.
   /// </summary>
   public PlacementTransform Dispenser3Pos;
   /// <summary>
   /// Read by Relay_In_51, which spawns the large plate dispenser. That dispenser's NotCollected
   /// output gates both the guard polling and the unlock check.
   /// </summary>
   public PlacementTransform Dispenser4Pos;
   /// <summary>
   /// Guard 1's placement and preset feed Relay_In_2, the first of the three chained guard spawns.
   /// </summary>
   public PlacementTransform Guardian1Pos;
   public TankPreset Guardian1Preset;
   /// <summary>
   /// Guard 2's placement and preset feed Relay_In_8, which runs only from Relay_In_2's Dead or
   /// Alive branch.
   /// </summary>
   public PlacementTransform Guardian2Pos;
   public TankPreset Guardian2Preset;
   /// <summary>
   /// Guard 3's placement and preset feed Relay_In_42, which runs only from Relay_In_8's Dead or
   /// Alive branch.
   /// </summary>
   public PlacementTransform Guardian3Pos;
   public TankPreset Guardian3Preset;
    /// <summary>
    /// Tanks returned by the four spawn nodes. They are written whenever the spawn chain reaches
    /// the matching relay and read later by the unlock chain, and they keep their default value
    /// until that relay has run.
    /// </summary>
    Tank local_Dispenser1_Tank = default(Tank);
    Tank local_Dispenser2_Tank = default(Tank);
    Tank local_Dispenser3_Tank = default(Tank);
    Tank local_Dispenser4_Tank = default(Tank);
    /// <summary>
    /// These start false, so the unlock check in Relay_In_25 cannot pass until each guard has
    /// reported Dead. Relay_In_2, Relay_In_8 and Relay_In_42 rewrite them on every poll, so a later
    /// Alive report clears them again.
    /// </summary>
    System.Boolean local_Guardian1Dead_System_Boolean = default(System.Boolean);
    System.Boolean local_Guardian2Dead_System_Boolean = default(System.Boolean);
    System.Boolean local_Guardian3Dead_System_Boolean = default(System.Boolean);
    /// <summary>
    /// Each one is the owner passed to one node. SyncUnityHooks fills all of them from
    /// parentGameObject, and they stay null until it has run.
    /// </summary>
    UnityEngine.GameObject owner_Connection_12 = null;
    UnityEngine.GameObject owner_Connection_13 = null;
    UnityEngine.GameObject owner_Connection_14 = null;
    UnityEngine.GameObject owner_Connection_15 = null;
    UnityEngine.GameObject owner_Connection_18 = null;
    UnityEngine.GameObject owner_Connection_22 = null;
    UnityEngine.GameObject owner_Connection_45 = null;
    UnityEngine.GameObject owner_Connection_52 = null;
    /// <summary>
    /// Per-node input and output fields. Each relay copies its inputs here just before calling its
    /// node and copies the outputs back right after, so between calls they hold only the last
    /// call's values.
    /// </summary>
    PlacementTransform logic_uScript_SpawnDispenser_position_1 = default(PlacementTransform);
    UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_1 = null;
    Tank logic_uScript_SpawnDispenser_Return_1 = default(Tank);
    TankPreset logic_uScript_SpawnEnemyAtPosition_preset_2 = default(TankPreset);
    PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_2 = default(PlacementTransform);
    /// <summary>
    /// Minimum and maximum spawn distance stay 0 for all three guard spawns; nothing in this class
    /// assigns them.
    /// </summary>
    System.Single logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2 = (float) 0;
    System.Single logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2 = (float) 0;
    UnityEngine.GameObject logic_uScript_SpawnEnemyAtPosition_owner_2 = null;
    Tank logic_uScript_SpawnEnemyAtPosition_Return_2 = default(Tank);
    TankPreset logic_uScript_SpawnEnemyAtPosition_preset_8 = default(TankPreset);
    PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_8 = default(PlacementTransform);
    System.Single logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8 = (float) 0;
    System.Single logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8 = (float) 0;
    UnityEngine.GameObject logic_uScript_SpawnEnemyAtPosition_owner_8 = null;
    Tank logic_uScript_SpawnEnemyAtPosition_Return_8 = default(Tank);
    PlacementTransform logic_uScript_SpawnDispenser_position_10 = default(PlacementTransform);
    UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_10 = null;
    Tank logic_uScript_SpawnDispenser_Return_10 = default(Tank);
    /// <summary>
    /// Encounter and step indexes stay 0 and the tier below stays 1, so every ManageEncounters
    /// relay passes the same three numbers.
    /// </summary>
    System.Int32 logic_uScript_ManageEncounters_encounter_17 = (int) 0;
    System.Int32 logic_uScript_ManageEncounters_step_17 = (int) 0;
    UnityEngine.GameObject logic_uScript_ManageEncounters_owner_17 = null;
    PlacementTransform logic_uScript_SpawnDispenser_position_21 = default(PlacementTransform);
    UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_21 = null;
    Tank logic_uScript_SpawnDispenser_Return_21 = default(Tank);
    System.Boolean logic_uScriptAct_SetBool_Target_23 = default(System.Boolean);
    System.Boolean logic_uScriptCon_CompareBool_Bool_25 = (bool) false;
    System.Boolean logic_uScriptAct_SetBool_Target_27 = default(System.Boolean);
    System.Boolean logic_uScriptCon_CompareBool_Bool_29 = (bool) false;
    Tank logic_uScript_UnlockDispenser_dispenser_31 = default(Tank);
    Tank logic_uScript_UnlockDispenser_dispenser_34 = default(Tank);
    Tank logic_uScript_UnlockDispenser_dispenser_36 = default(Tank);
    TankPreset logic_uScript_SpawnEnemyAtPosition_preset_42 = default(TankPreset);
    PlacementTransform logic_uScript_SpawnEnemyAtPosition_position_42 = default(PlacementTransform);
    System.Single logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_42 = (float) 0;
    System.Single logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_42 = (float) 0;
    UnityEngine.GameObject logic_uScript_SpawnEnemyAtPosition_owner_42 = null;
    Tank logic_uScript_SpawnEnemyAtPosition_Return_42 = default(Tank);
    System.Boolean logic_uScriptAct_SetBool_Target_46 = default(System.Boolean);
    System.Boolean logic_uScriptCon_CompareBool_Bool_48 = (bool) false;
    Tank logic_uScript_UnlockDispenser_dispenser_50 = default(Tank);
    PlacementTransform logic_uScript_SpawnDispenser_position_51 = default(PlacementTransform);
    UnityEngine.GameObject logic_uScript_SpawnDispenser_owner_51 = null;
    Tank logic_uScript_SpawnDispenser_Return_51 = default(Tank);
    /// <summary>
    /// Object that carries the shared uScript_Update component, taken from
    /// uScript_MasterComponent.LatestMaster. While it is null, no update handlers are attached and
    /// the graph does not run.
    /// </summary>
    UnityEngine.GameObject event_UnityEngine_GameObject_Instance_0 = null;
    /// <summary>
    /// Node objects are created once per graph instance and reused on every update, so any state a
    /// node keeps carries over from one call to the next.
    /// </summary>
    uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1 = new uScript_SpawnDispenser();
    /// <summary>
    /// Small plate block handed out by the Relay_In_1 dispenser. The recipe check in Relay_In_16
    /// tests the same block.
    /// </summary>
    BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_1 = BlockTypes.EXPArmourPlateSmall_111;
    System.Boolean logic_uScript_SpawnDispenser_NotCollected_1 = (bool) true;
    uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2 = new uScript_SpawnEnemyAtPosition();
    /// <summary>
    /// All three guard spawns use the Guard AI type and the Enemy object type, and no relay changes
    /// these fields.
    /// </summary>
    ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_2 = ModuleAIBot.AITypes.Guard;
    ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_2 = ManVisible.ObjType.Enemy;
    /// <summary>
    /// The output flags start true but are overwritten from the node immediately after each call,
    /// before any branch reads them.
    /// </summary>
    System.Boolean logic_uScript_SpawnEnemyAtPosition_Out_2 = (bool) true;
    System.Boolean logic_uScript_SpawnEnemyAtPosition_Dead_2 = (bool) true;
    System.Boolean logic_uScript_SpawnEnemyAtPosition_Alive_2 = (bool) true;
    uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8 = new uScript_SpawnEnemyAtPosition();
    ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_8 = ModuleAIBot.AITypes.Guard;
    ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_8 = ManVisible.ObjType.Enemy;
    System.Boolean logic_uScript_SpawnEnemyAtPosition_Out_8 = (bool) true;
    System.Boolean logic_uScript_SpawnEnemyAtPosition_Dead_8 = (bool) true;
    System.Boolean logic_uScript_SpawnEnemyAtPosition_Alive_8 = (bool) true;
    uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10 = new uScript_SpawnDispenser();
    /// <summary>
    /// Cab plate block handed out by the Relay_In_10 dispenser. The first recipe check,
    /// Relay_In_11, tests the same block.
    /// </summary>
    BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_10 = BlockTypes.EXPArmourPlateCab_111;
    System.Boolean logic_uScript_SpawnDispenser_NotCollected_10 = (bool) true;
    /// <summary>
    /// The recipe checks run in this order: cab in Relay_In_11, small in Relay_In_16, medium in
    /// Relay_In_19, then large in Relay_In_40.
    /// </summary>
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11 = new uScript_IsRecipeDiscovered();
    BlockTypes logic_uScript_IsRecipeDiscovered_block_11 = BlockTypes.EXPArmourPlateCab_111;
    /// <summary>
    /// The canProceed inputs of all four recipe checks stay true and are passed unchanged to each
    /// In call.
    /// </summary>
    System.Boolean logic_uScript_IsRecipeDiscovered_canProceed_11 = (bool) true;
    System.Boolean logic_uScript_IsRecipeDiscovered_Yes_11 = (bool) true;
    System.Boolean logic_uScript_IsRecipeDiscovered_No_11 = (bool) true;
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16 = new uScript_IsRecipeDiscovered();
    BlockTypes logic_uScript_IsRecipeDiscovered_block_16 = BlockTypes.EXPArmourPlateSmall_111;
    System.Boolean logic_uScript_IsRecipeDiscovered_canProceed_16 = (bool) true;
    System.Boolean logic_uScript_IsRecipeDiscovered_Yes_16 = (bool) true;
    System.Boolean logic_uScript_IsRecipeDiscovered_No_16 = (bool) true;
    uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_17 = new uScript_ManageEncounters();
    /// <summary>
    /// Tier passed to every ManageEncounters operation along with encounter 0 and step 0.
    /// </summary>
    System.Int32 logic_uScript_ManageEncounters_encounterTier_17 = (int) 1;
    System.Boolean logic_uScript_ManageEncounters_Out_17 = (bool) true;
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19 = new uScript_IsRecipeDiscovered();
    BlockTypes logic_uScript_IsRecipeDiscovered_block_19 = BlockTypes.EXPArmourPlateMedium_211;
    System.Boolean logic_uScript_IsRecipeDiscovered_canProceed_19 = (bool) true;
    System.Boolean logic_uScript_IsRecipeDiscovered_Yes_19 = (bool) true;
    System.Boolean logic_uScript_IsRecipeDiscovered_No_19 = (bool) true;
    uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21 = new uScript_SpawnDispenser();
    /// <summary>
    /// Medium plate block, used both by the Relay_In_21 dispenser and by the Relay_In_19 recipe
    /// check.
    /// </summary>
    BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_21 = BlockTypes.EXPArmourPlateMedium_211;
    System.Boolean logic_uScript_SpawnDispenser_NotCollected_21 = (bool) true;
    /// <summary>
    /// SetBool nodes 23, 27 and 46 write the dead flags for guards 2, 1 and 3, in that order of
    /// node number.
    /// </summary>
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_23 = new uScriptAct_SetBool( );
    System.Boolean logic_uScriptAct_SetBool_Out_23 = (bool) true;
    System.Boolean logic_uScriptAct_SetBool_SetTrue_23 = true;
    System.Boolean logic_uScriptAct_SetBool_SetFalse_23 = true;
    /// <summary>
    /// CompareBool nodes 25, 29 and 48 test the flags for guards 1, 2 and 3 in turn. Only their
    /// True output is followed.
    /// </summary>
    uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25 = new uScriptCon_CompareBool( );
    System.Boolean logic_uScriptCon_CompareBool_True_25 = (bool) true;
    System.Boolean logic_uScriptCon_CompareBool_False_25 = (bool) true;
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_27 = new uScriptAct_SetBool( );
    System.Boolean logic_uScriptAct_SetBool_Out_27 = (bool) true;
    System.Boolean logic_uScriptAct_SetBool_SetTrue_27 = true;
    System.Boolean logic_uScriptAct_SetBool_SetFalse_27 = true;
    uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_29 = new uScriptCon_CompareBool( );
    System.Boolean logic_uScriptCon_CompareBool_True_29 = (bool) true;
    System.Boolean logic_uScriptCon_CompareBool_False_29 = (bool) true;
    /// <summary>
    /// Unlock nodes 31, 34, 36 and 50 act on dispenser tanks 1 to 4 in that order, and each one
    /// runs only if the previous node reported Out.
    /// </summary>
    uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31 = new uScript_UnlockDispenser();
    System.Boolean logic_uScript_UnlockDispenser_Out_31 = (bool) true;
    System.Boolean logic_uScript_UnlockDispenser_Unlocked_31 = (bool) true;
    uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34 = new uScript_UnlockDispenser();
    System.Boolean logic_uScript_UnlockDispenser_Out_34 = (bool) true;
    System.Boolean logic_uScript_UnlockDispenser_Unlocked_34 = (bool) true;
    uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36 = new uScript_UnlockDispenser();
    System.Boolean logic_uScript_UnlockDispenser_Out_36 = (bool) true;
    System.Boolean logic_uScript_UnlockDispenser_Unlocked_36 = (bool) true;
    uScript_IsRecipeDiscovered logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40 = new uScript_IsRecipeDiscovered();
    /// <summary>
    /// Large plate block, used both by the Relay_In_51 dispenser and by the Relay_In_40 recipe
    /// check, which is the last check before the encounter can end.
    /// </summary>
    BlockTypes logic_uScript_IsRecipeDiscovered_block_40 = BlockTypes.EXPArmourPlateLarge_222;
    System.Boolean logic_uScript_IsRecipeDiscovered_canProceed_40 = (bool) true;
    System.Boolean logic_uScript_IsRecipeDiscovered_Yes_40 = (bool) true;
    System.Boolean logic_uScript_IsRecipeDiscovered_No_40 = (bool) true;
    uScript_SpawnEnemyAtPosition logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_42 = new uScript_SpawnEnemyAtPosition();
    ModuleAIBot.AITypes logic_uScript_SpawnEnemyAtPosition_aiType_42 = ModuleAIBot.AITypes.Guard;
    ManVisible.ObjType logic_uScript_SpawnEnemyAtPosition_objType_42 = ManVisible.ObjType.Enemy;
    System.Boolean logic_uScript_SpawnEnemyAtPosition_Out_42 = (bool) true;
    System.Boolean logic_uScript_SpawnEnemyAtPosition_Dead_42 = (bool) true;
    System.Boolean logic_uScript_SpawnEnemyAtPosition_Alive_42 = (bool) true;
    uScriptAct_SetBool logic_uScriptAct_SetBool_uScriptAct_SetBool_46 = new uScriptAct_SetBool( );
    System.Boolean logic_uScriptAct_SetBool_Out_46 = (bool) true;
    System.Boolean logic_uScriptAct_SetBool_SetTrue_46 = true;
    System.Boolean logic_uScriptAct_SetBool_SetFalse_46 = true;
    uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_48 = new uScriptCon_CompareBool( );
    System.Boolean logic_uScriptCon_CompareBool_True_48 = (bool) true;
    System.Boolean logic_uScriptCon_CompareBool_False_48 = (bool) true;
    uScript_UnlockDispenser logic_uScript_UnlockDispenser_uScript_UnlockDispenser_50 = new uScript_UnlockDispenser();
    System.Boolean logic_uScript_UnlockDispenser_Out_50 = (bool) true;
    System.Boolean logic_uScript_UnlockDispenser_Unlocked_50 = (bool) true;
    uScript_SpawnDispenser logic_uScript_SpawnDispenser_uScript_SpawnDispenser_51 = new uScript_SpawnDispenser();
    BlockTypes logic_uScript_SpawnDispenser_blockToSpawn_51 = BlockTypes.EXPArmourPlateLarge_222;
    System.Boolean logic_uScript_SpawnDispenser_NotCollected_51 = (bool) true;
    /// <summary>
    /// Root node of the graph. Relay_In_55 calls it first on each update, and its Yes and No
    /// outputs choose between the recipe checks and ending the encounter.
    /// </summary>
    uScript_HasDLCPack logic_uScript_HasDLCPack_uScript_HasDLCPack_55 = new uScript_HasDLCPack();
    System.Boolean logic_uScript_HasDLCPack_Yes_55 = true;
    System.Boolean logic_uScript_HasDLCPack_No_55 = (bool) true;
    
    public Encounter_ArmourPlates()
    {}
    
    /// <summary>
    /// Refreshes the update subscription, then points each owner_Connection_ field at
    /// parentGameObject. Because the refresh is forced while m_RegisteredForEvents is false, a
    /// Start after OnDisable picks up a new parent even if the old fields are not null.
    /// </summary>
    private void SyncUnityHooks()
    {
        SyncEventListeners();
        
        if((null == owner_Connection_12)||(false == m_RegisteredForEvents))
        {
            owner_Connection_12 = parentGameObject;
        }
        if((null == owner_Connection_13)||(false == m_RegisteredForEvents))
        {
            owner_Connection_13 = parentGameObject;
        }
        if((null == owner_Connection_14)||(false == m_RegisteredForEvents))
        {
            owner_Connection_14 = parentGameObject;
        }
        if((null == owner_Connection_15)||(false == m_RegisteredForEvents))
        {
            owner_Connection_15 = parentGameObject;
        }
        if((null == owner_Connection_18)||(false == m_RegisteredForEvents))
        {
            owner_Connection_18 = parentGameObject;
        }
        if((null == owner_Connection_22)||(false == m_RegisteredForEvents))
        {
            owner_Connection_22 = parentGameObject;
        }
        if((null == owner_Connection_45)||(false == m_RegisteredForEvents))
        {
            owner_Connection_45 = parentGameObject;
        }
        if((null == owner_Connection_52)||(false == m_RegisteredForEvents))
        {
            owner_Connection_52 = parentGameObject;
        }
    }
    /// <summary>
    /// Only refreshes the update subscription; unlike SyncUnityHooks, it leaves the
    /// owner_Connection_ fields unchanged.
    /// </summary>
    private void RegisterForUnityHooks()
    {
        SyncEventListeners();
    }
    /// <summary>
    /// Called from Start, OnEnable and each Update. Once registered, it does nothing unless the
    /// cached master object is null or destroyed (the Unity null comparison treats both the same),
    /// so the handlers are not attached again on every frame.
    /// </summary>
    private void SyncEventListeners()
    {
        if((null == event_UnityEngine_GameObject_Instance_0)||(false == m_RegisteredForEvents))
        {
            // LatestMaster can be null. In that case nothing is attached, and Update keeps
            // retrying until a master exists.
            event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster;
        if (null != event_UnityEngine_GameObject_Instance_0)
            {
                uScript_Update evt = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
                // If the master has no update component, one is added so this graph has a source
                // of update events.
                if (null == evt)
                {
                    evt = event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Update>();
                }
                if (null != evt)
                {
                        // Only OnUpdate leads anywhere. The late and fixed update relays have
                        // empty bodies.
                        evt.OnUpdate += new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
                        evt.OnLateUpdate += new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
                        evt.OnFixedUpdate += new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
                }
            }
        }
    }
    /// <summary>
    /// Each new delegate built from the same method and target compares equal to the one added
    /// earlier, so these removals detach the handlers that SyncEventListeners attached.
    /// </summary>
    private void UnregisterEventListeners()
    {
        if (null != event_UnityEngine_GameObject_Instance_0)
        {
            uScript_Update evt = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
            if (null != evt)
            {
                evt.OnUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
                        evt.OnLateUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
                        evt.OnFixedUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
            }
        }
    }
    /// <summary>
    /// Stores the owner and passes it to each node. The owner_Connection_ fields pick it up only at
    /// the next SyncUnityHooks call, so SetParent belongs before Start.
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
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.SetParent(g);
        logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_42.SetParent(g);
        logic_uScriptAct_SetBool_uScriptAct_SetBool_46.SetParent(g);
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_48.SetParent(g);
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_50.SetParent(g);
        logic_uScript_SpawnDispenser_uScript_SpawnDispenser_51.SetParent(g);
        logic_uScript_HasDLCPack_uScript_HasDLCPack_55.SetParent(g);}
    
   public  void Awake()
    {}
    
   public  void Start()
    {
        // The flag is set only after SyncUnityHooks runs. So the first call, or a call after
        // OnDisable, refreshes every cached owner, while later calls fill only fields that are
        // still null.
        SyncUnityHooks();m_RegisteredForEvents = true;
    }
    
    public void OnEnable()
    {
        // Attaches the update handlers without touching the owners. The flag then stops each later
        // Update from attaching them again.
        RegisterForUnityHooks();m_RegisteredForEvents = true;
    }
    
   public  void OnDisable()
    {
            // Forwards OnDisable to the spawn, recipe, encounter and unlock nodes, but not to the
            // SetBool, CompareBool or DLC nodes.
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
            logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.OnDisable();
            logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_42.OnDisable();
            logic_uScript_UnlockDispenser_uScript_UnlockDispenser_50.OnDisable();
            logic_uScript_SpawnDispenser_uScript_SpawnDispenser_51.OnDisable();
        // Clearing the flag makes the next Start or OnEnable look up the master object again and
        // reattach the handlers.
        UnregisterEventListeners();m_RegisteredForEvents = false;
    }
    
    public void Update()
    {
        // Polls the subscription each frame, so the graph attaches itself once a master object
        // appears. The graph logic itself runs from the update event, not from this method.
        SyncEventListeners();
    }
    
    public void OnDestroy()
    {}
    
    void Instance_OnUpdate_0(System.Object o, System.EventArgs e)
    {
        // The sender and event arguments are ignored; each update event simply starts the graph.
        Relay_OnUpdate_0();
    }
    
    void Instance_OnLateUpdate_0(System.Object o, System.EventArgs e)
    {
        Relay_OnLateUpdate_0();
    }
    
    void Instance_OnFixedUpdate_0(System.Object o, System.EventArgs e)
    {
        Relay_OnFixedUpdate_0();
    }
    
    void Relay_OnUpdate_0()
    {
        // Each update event starts the whole graph over from the DLC check; no relay remembers how
        // far the previous update got.
        Relay_In_55();
    }
    
    void Relay_OnLateUpdate_0()
    {}
    
    void Relay_OnFixedUpdate_0()
    {}
    
    /// <summary>
    /// Second spawn in the chain. It puts the small plate dispenser at Dispenser1Pos and stores it
    /// as local_Dispenser2_Tank, the tank the unlock chain handles second.
    /// </summary>
    void Relay_In_1()
    {
        logic_uScript_SpawnDispenser_position_1 = Dispenser1Pos;
{logic_uScript_SpawnDispenser_owner_1 = owner_Connection_13;
        logic_uScript_SpawnDispenser_Return_1 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.In(logic_uScript_SpawnDispenser_position_1, logic_uScript_SpawnDispenser_blockToSpawn_1, logic_uScript_SpawnDispenser_owner_1);
        local_Dispenser2_Tank = logic_uScript_SpawnDispenser_Return_1;
            logic_uScript_SpawnDispenser_NotCollected_1 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_1.NotCollected;}
        // If the node reports the dispenser as collected, the chain stops here for this update, so
        // the medium and large spawns, the guard polling and the unlock check are all skipped.
        if (logic_uScript_SpawnDispenser_NotCollected_1 == true)
            Relay_In_21();
    }
    
    /// <summary>
    /// Runs after Relay_In_25 within the same update, so the flags written here are checked only on
    /// the next update. For example, if guard 3 first reports Dead on update 10, the unlock chain
    /// first runs on update 11.
    /// </summary>
    void Relay_In_2()
    {
        // The preset and placement are copied from the public fields on every call, so edits to
        // those fields reach the node on the next poll.
        logic_uScript_SpawnEnemyAtPosition_preset_2 = Guardian1Preset;
        logic_uScript_SpawnEnemyAtPosition_position_2 = Guardian1Pos;
{logic_uScript_SpawnEnemyAtPosition_owner_2 = owner_Connection_14;
        logic_uScript_SpawnEnemyAtPosition_Return_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.In(logic_uScript_SpawnEnemyAtPosition_preset_2, logic_uScript_SpawnEnemyAtPosition_position_2, logic_uScript_SpawnEnemyAtPosition_aiType_2, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_2, logic_uScript_SpawnEnemyAtPosition_owner_2, logic_uScript_SpawnEnemyAtPosition_objType_2);
            logic_uScript_SpawnEnemyAtPosition_Dead_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Dead;
            logic_uScript_SpawnEnemyAtPosition_Alive_2 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_2.Alive;}
        // The guard 1 flag is set true on Dead and false on Alive. Guard 2 is polled on both, so
        // its flag follows it in whatever order the guards die.
        if (logic_uScript_SpawnEnemyAtPosition_Dead_2 == true)
        {
            // The Dead branch sets the flag before polling guard 2, and the Alive branch polls
            // guard 2 before clearing it. Either way, both steps finish before Relay_In_25 next
            // reads the flag.
            Relay_True_27();
            Relay_In_8();
        }
        if (logic_uScript_SpawnEnemyAtPosition_Alive_2 == true)
        {
            Relay_In_8();
            Relay_False_27();
        }
    }
    
    /// <summary>
    /// Polls guard 2, reached only from guard 1's Dead or Alive branch. It records the result
    /// through SetBool node 23 into local_Guardian2Dead_System_Boolean.
    /// </summary>
    void Relay_In_8()
    {
        logic_uScript_SpawnEnemyAtPosition_preset_8 = Guardian2Preset;
        logic_uScript_SpawnEnemyAtPosition_position_8 = Guardian2Pos;
{logic_uScript_SpawnEnemyAtPosition_owner_8 = owner_Connection_15;
        logic_uScript_SpawnEnemyAtPosition_Return_8 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.In(logic_uScript_SpawnEnemyAtPosition_preset_8, logic_uScript_SpawnEnemyAtPosition_position_8, logic_uScript_SpawnEnemyAtPosition_aiType_8, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_8, logic_uScript_SpawnEnemyAtPosition_owner_8, logic_uScript_SpawnEnemyAtPosition_objType_8);
            logic_uScript_SpawnEnemyAtPosition_Dead_8 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Dead;
            logic_uScript_SpawnEnemyAtPosition_Alive_8 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_8.Alive;}
        // Guard 3 is polled whether guard 2 is alive or dead, in the same way.
        if (logic_uScript_SpawnEnemyAtPosition_Dead_8 == true)
        {
            // The flag is written before guard 3 is polled in both branches, so all three flags
            // are current before the update ends.
            Relay_True_23();
            Relay_In_42();
        }
        if (logic_uScript_SpawnEnemyAtPosition_Alive_8 == true)
        {
            Relay_False_23();
            Relay_In_42();
        }
    }
    
    /// <summary>
    /// Entry to the spawn chain, reached from the No branch of any of the four recipe checks. It
    /// places the cab plate dispenser at Dispenser2Pos and stores it as local_Dispenser1_Tank, the
    /// first tank the unlock chain handles.
    /// </summary>
    void Relay_In_10()
    {
        logic_uScript_SpawnDispenser_position_10 = Dispenser2Pos;
{logic_uScript_SpawnDispenser_owner_10 = owner_Connection_12;
        logic_uScript_SpawnDispenser_Return_10 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.In(logic_uScript_SpawnDispenser_position_10, logic_uScript_SpawnDispenser_blockToSpawn_10, logic_uScript_SpawnDispenser_owner_10);
        local_Dispenser1_Tank = logic_uScript_SpawnDispenser_Return_10;
            logic_uScript_SpawnDispenser_NotCollected_10 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_10.NotCollected;}
        // If this first dispenser is reported collected, none of the other three spawn relays run
        // and the guards are not polled on this update.
        if (logic_uScript_SpawnDispenser_NotCollected_10 == true)
            Relay_In_1();
    }
    
    /// <summary>
    /// First recipe check. Each Yes moves on to the next check and each No jumps to the spawn
    /// chain, so a single undiscovered recipe is enough to run the full spawn chain.
    /// </summary>
    void Relay_In_11()
    {
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.In(logic_uScript_IsRecipeDiscovered_block_11, logic_uScript_IsRecipeDiscovered_canProceed_11);
            logic_uScript_IsRecipeDiscovered_Yes_11 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.Yes;
            logic_uScript_IsRecipeDiscovered_No_11 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_11.No;
        // Yes and No are tested separately rather than as if and else, so whichever of them the
        // node reports true decides the branch.
        if (logic_uScript_IsRecipeDiscovered_Yes_11 == true)
            Relay_In_16();
        if (logic_uScript_IsRecipeDiscovered_No_11 == true)
            Relay_In_10();
    }
    
    /// <summary>
    /// Second recipe check, for the small plate block. A No restarts the spawn chain at the cab
    /// dispenser, not at the small one.
    /// </summary>
    void Relay_In_16()
    {
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.In(logic_uScript_IsRecipeDiscovered_block_16, logic_uScript_IsRecipeDiscovered_canProceed_16);
            logic_uScript_IsRecipeDiscovered_Yes_16 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.Yes;
            logic_uScript_IsRecipeDiscovered_No_16 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_16.No;
        if (logic_uScript_IsRecipeDiscovered_Yes_16 == true)
            Relay_In_19();
        if (logic_uScript_IsRecipeDiscovered_No_16 == true)
            Relay_In_10();
    }
    
    /// <summary>
    /// Each ManageEncounters relay refreshes the owner from owner_Connection_18 and then calls one
    /// operation with tier 1, encounter 0 and step 0.
    /// </summary>
    void Relay_StartEncounter_17()
    {
        logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
        logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartEncounter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
    }
    
    /// <summary>
    /// Reached from the DLC check's No branch and from the final recipe check's Yes branch. While
    /// either condition holds, it runs again on each update.
    /// </summary>
    void Relay_EndEncouter_17()
    {
        logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
        logic_uScript_ManageEncounters_uScript_ManageEncounters_17.EndEncouter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
    }
    
    void Relay_StopStep_17()
    {
        logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
        logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StopStep(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
    }
    
    void Relay_ProceedEncounter_17()
    {
        logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
        logic_uScript_ManageEncounters_uScript_ManageEncounters_17.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
    }
    
    void Relay_StartStep_17()
    {
        logic_uScript_ManageEncounters_owner_17 = owner_Connection_18;
        logic_uScript_ManageEncounters_uScript_ManageEncounters_17.StartStep(logic_uScript_ManageEncounters_encounterTier_17, logic_uScript_ManageEncounters_encounter_17, logic_uScript_ManageEncounters_step_17, logic_uScript_ManageEncounters_owner_17);
    }
    
    /// <summary>
    /// Third recipe check, for the medium plate block. Its Yes leads to the large plate check, and
    /// its No leads to the spawn chain.
    /// </summary>
    void Relay_In_19()
    {
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.In(logic_uScript_IsRecipeDiscovered_block_19, logic_uScript_IsRecipeDiscovered_canProceed_19);
            logic_uScript_IsRecipeDiscovered_Yes_19 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.Yes;
            logic_uScript_IsRecipeDiscovered_No_19 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_19.No;
        if (logic_uScript_IsRecipeDiscovered_Yes_19 == true)
            Relay_In_40();
        if (logic_uScript_IsRecipeDiscovered_No_19 == true)
            Relay_In_10();
    }
    
    /// <summary>
    /// Third spawn: the medium plate dispenser at Dispenser3Pos, stored as local_Dispenser3_Tank.
    /// It continues to the large plate spawn only while the node reports NotCollected.
    /// </summary>
    void Relay_In_21()
    {
        logic_uScript_SpawnDispenser_position_21 = Dispenser3Pos;
{logic_uScript_SpawnDispenser_owner_21 = owner_Connection_22;
        logic_uScript_SpawnDispenser_Return_21 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.In(logic_uScript_SpawnDispenser_position_21, logic_uScript_SpawnDispenser_blockToSpawn_21, logic_uScript_SpawnDispenser_owner_21);
        local_Dispenser3_Tank = logic_uScript_SpawnDispenser_Return_21;
            logic_uScript_SpawnDispenser_NotCollected_21 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_21.NotCollected;}
        if (logic_uScript_SpawnDispenser_NotCollected_21 == true)
            Relay_In_51();
    }
    
    /// <summary>
    /// Sets guard 2's dead flag through the SetBool node's out parameter, then copies it into the
    /// shared local field that Relay_In_29 reads.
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
    /// Start of the unlock check. It tests guard 1 here, guard 2 in Relay_In_29 and guard 3 in
    /// Relay_In_48. Unlocking begins only if all three flags are true, and any false flag ends the
    /// check for this update.
    /// </summary>
    void Relay_In_25()
    {
        logic_uScriptCon_CompareBool_Bool_25 = local_Guardian1Dead_System_Boolean;
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.In(logic_uScriptCon_CompareBool_Bool_25);
        if (logic_uScriptCon_CompareBool_uScriptCon_CompareBool_25.True == true)
            Relay_In_29();
    }
    
    /// <summary>
    /// Sets guard 1's dead flag from Relay_In_2's Dead branch. Relay_False_27 clears it from the
    /// Alive branch.
    /// </summary>
    void Relay_True_27()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_27.True( out logic_uScriptAct_SetBool_Target_27 );
        local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_27;
    }
    
    void Relay_False_27()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_27.False( out logic_uScriptAct_SetBool_Target_27 );
        local_Guardian1Dead_System_Boolean = logic_uScriptAct_SetBool_Target_27;
    }
    
    /// <summary>
    /// Second gate of the unlock check. It reads guard 2's flag as written by the previous update's
    /// Relay_In_8.
    /// </summary>
    void Relay_In_29()
    {
        logic_uScriptCon_CompareBool_Bool_29 = local_Guardian2Dead_System_Boolean;
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_29.In(logic_uScriptCon_CompareBool_Bool_29);
        if (logic_uScriptCon_CompareBool_uScriptCon_CompareBool_29.True == true)
            Relay_In_48();
    }
    
    /// <summary>
    /// First unlock step. The unlock chain can run on each update while all three flags stay true
    /// and the large plate dispenser stays NotCollected.
    /// </summary>
    void Relay_In_31()
    {
        // This is the cab plate tank that Relay_In_10 stored; it was spawned at Dispenser2Pos.
        logic_uScript_UnlockDispenser_dispenser_31 = local_Dispenser1_Tank;
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.In(logic_uScript_UnlockDispenser_dispenser_31);
        if (logic_uScript_UnlockDispenser_uScript_UnlockDispenser_31.Out == true)
            Relay_In_34();
    }
    
    void Relay_In_34()
    {
        // This is the small plate tank that Relay_In_1 stored; it was spawned at Dispenser1Pos.
        // This step is reached only if unlock node 31 reported Out.
        logic_uScript_UnlockDispenser_dispenser_34 = local_Dispenser2_Tank;
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34.In(logic_uScript_UnlockDispenser_dispenser_34);
        if (logic_uScript_UnlockDispenser_uScript_UnlockDispenser_34.Out == true)
            Relay_In_36();
    }
    
    void Relay_In_36()
    {
        // This is the medium plate tank that Relay_In_21 stored, and it is reached only if unlock
        // node 34 reported Out.
        logic_uScript_UnlockDispenser_dispenser_36 = local_Dispenser3_Tank;
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36.In(logic_uScript_UnlockDispenser_dispenser_36);
        if (logic_uScript_UnlockDispenser_uScript_UnlockDispenser_36.Out == true)
            Relay_In_50();
    }
    
    /// <summary>
    /// Last recipe check. The encounter ends only when all four recipes, cab, small, medium and
    /// large, are discovered. A No sends control back to the start of the spawn chain.
    /// </summary>
    void Relay_In_40()
    {
        logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.In(logic_uScript_IsRecipeDiscovered_block_40, logic_uScript_IsRecipeDiscovered_canProceed_40);
            logic_uScript_IsRecipeDiscovered_Yes_40 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.Yes;
            logic_uScript_IsRecipeDiscovered_No_40 = logic_uScript_IsRecipeDiscovered_uScript_IsRecipeDiscovered_40.No;
        if (logic_uScript_IsRecipeDiscovered_Yes_40 == true)
            Relay_EndEncouter_17();
        if (logic_uScript_IsRecipeDiscovered_No_40 == true)
            Relay_In_10();
    }
    
    /// <summary>
    /// Polls guard 3, the last in the guard chain. Its outputs only set the guard 3 flag and call
    /// nothing further.
    /// </summary>
    void Relay_In_42()
    {
        logic_uScript_SpawnEnemyAtPosition_preset_42 = Guardian3Preset;
        logic_uScript_SpawnEnemyAtPosition_position_42 = Guardian3Pos;
{logic_uScript_SpawnEnemyAtPosition_owner_42 = owner_Connection_45;
        logic_uScript_SpawnEnemyAtPosition_Return_42 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_42.In(logic_uScript_SpawnEnemyAtPosition_preset_42, logic_uScript_SpawnEnemyAtPosition_position_42, logic_uScript_SpawnEnemyAtPosition_aiType_42, logic_uScript_SpawnEnemyAtPosition_minSpawnDistance_42, logic_uScript_SpawnEnemyAtPosition_maxSpawnDistance_42, logic_uScript_SpawnEnemyAtPosition_owner_42, logic_uScript_SpawnEnemyAtPosition_objType_42);
            logic_uScript_SpawnEnemyAtPosition_Dead_42 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_42.Dead;
            logic_uScript_SpawnEnemyAtPosition_Alive_42 = logic_uScript_SpawnEnemyAtPosition_uScript_SpawnEnemyAtPosition_42.Alive;}
        if (logic_uScript_SpawnEnemyAtPosition_Dead_42 == true)
            Relay_True_46();
        if (logic_uScript_SpawnEnemyAtPosition_Alive_42 == true)
            Relay_False_46();
    }
    
    /// <summary>
    /// Sets guard 3's dead flag, which Relay_In_48 reads on the next update as the final gate
    /// before unlocking.
    /// </summary>
    void Relay_True_46()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_46.True( out logic_uScriptAct_SetBool_Target_46 );
        local_Guardian3Dead_System_Boolean = logic_uScriptAct_SetBool_Target_46;
    }
    
    void Relay_False_46()
    {
        logic_uScriptAct_SetBool_uScriptAct_SetBool_46.False( out logic_uScriptAct_SetBool_Target_46 );
        local_Guardian3Dead_System_Boolean = logic_uScriptAct_SetBool_Target_46;
    }
    
    /// <summary>
    /// Final gate before unlocking. When it reports True, the four unlock nodes run in sequence,
    /// starting at Relay_In_31.
    /// </summary>
    void Relay_In_48()
    {
        logic_uScriptCon_CompareBool_Bool_48 = local_Guardian3Dead_System_Boolean;
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_48.In(logic_uScriptCon_CompareBool_Bool_48);
        if (logic_uScriptCon_CompareBool_uScriptCon_CompareBool_48.True == true)
            Relay_In_31();
    }
    
    /// <summary>
    /// End of the unlock chain. It unlocks the large plate tank that Relay_In_51 stored, and this
    /// node's Out output is not followed.
    /// </summary>
    void Relay_In_50()
    {
        logic_uScript_UnlockDispenser_dispenser_50 = local_Dispenser4_Tank;
        logic_uScript_UnlockDispenser_uScript_UnlockDispenser_50.In(logic_uScript_UnlockDispenser_dispenser_50);
    }
    
    /// <summary>
    /// Fourth and last spawn: the large plate dispenser at Dispenser4Pos, stored as
    /// local_Dispenser4_Tank. The whole guard and unlock logic hangs off its NotCollected output.
    /// </summary>
    void Relay_In_51()
    {
        logic_uScript_SpawnDispenser_position_51 = Dispenser4Pos;
{logic_uScript_SpawnDispenser_owner_51 = owner_Connection_52;
        logic_uScript_SpawnDispenser_Return_51 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_51.In(logic_uScript_SpawnDispenser_position_51, logic_uScript_SpawnDispenser_blockToSpawn_51, logic_uScript_SpawnDispenser_owner_51);
        local_Dispenser4_Tank = logic_uScript_SpawnDispenser_Return_51;
            logic_uScript_SpawnDispenser_NotCollected_51 = logic_uScript_SpawnDispenser_uScript_SpawnDispenser_51.NotCollected;}
        if (logic_uScript_SpawnDispenser_NotCollected_51 == true)
        {
            // Both the unlock check and the guard poll depend on this dispenser being uncollected.
            // Once it is collected, neither runs, and the dead flags keep their last values.
            Relay_In_25();
            Relay_In_2();
        }
    }
    
    /// <summary>
    /// Entry point on each update event. Only the Yes branch reaches the recipe checks, spawns,
    /// guards and unlocks.
    /// </summary>
    void Relay_In_55()
    {
        logic_uScript_HasDLCPack_uScript_HasDLCPack_55.In();
            logic_uScript_HasDLCPack_Yes_55 = logic_uScript_HasDLCPack_uScript_HasDLCPack_55.Yes;
            logic_uScript_HasDLCPack_No_55 = logic_uScript_HasDLCPack_uScript_HasDLCPack_55.No;
        // Yes leads to the recipe checks, which either end the encounter or run the spawn chain.
        if (logic_uScript_HasDLCPack_Yes_55 == true)
            Relay_In_11();
        // A No ends the encounter on each update where it is reported, and the recipe, spawn and
        // guard nodes are not called on that path.
        if (logic_uScript_HasDLCPack_No_55 == true)
            Relay_EndEncouter_17();
    }
}
