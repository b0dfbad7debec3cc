/*
 * Runs a building tutorial as a chain of graph nodes that restarts from its entry node on every
 * update tick. Each pass turns the build beam on, switches three building options off, queues the
 * welcome messages and then climbs a ladder of checks: camera turned, standard block, wheels, gun,
 * plough. For each part it spawns the part, narrows placement and asks whether the player's tank
 * holds it; a failed check shows a hint and ends that pass. Once all parts are on and the player
 * is out of the beam, it switches the options back on and calls ProceedFTUE with the owner object.
 * OnEnable, Start and Update keep the update subscription current through SyncEventListeners, and
 * OnDisable removes it.
 */
using UnityEngine;

/// <summary>
/// Marked serializable so Unity's serializer can store the field values below, including each
/// node's fixed inputs, with the script.
/// </summary>
[System.Serializable]
[NodePath("Graphs")]

[FriendlyName("Untitled", "")]
public class BuildFirstTank : uScriptLogic
{
    // visual node linked properties

    uScript_SpawnBlockWithKick logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_1 = new uScript_SpawnBlockWithKick();
    /// <summary>
    /// Inputs for spawn node 1: one GSOBlock_111 with abovePlayer 10. Relay_In_1 reaches it only
    /// after the camera check in Relay_In_3 passes and ClearMessages has run.
    /// </summary>
    BlockTypes logic_uScript_SpawnBlockWithKick_blockType_1 = BlockTypes.GSOBlock_111;
    System.Int32 logic_uScript_SpawnBlockWithKick_amount_1 = (int)1;
    System.Single logic_uScript_SpawnBlockWithKick_abovePlayer_1 = (float)10;
    /// <summary>
    /// Output flags like this one start true, but each relay assigns them from the node right after
    /// calling In. The starting value is therefore never the one a relay tests.
    /// </summary>
    System.Boolean logic_uScript_SpawnBlockWithKick_Done_1 = (bool)true;
    uScript_SpawnBlockWithKick logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_2 = new uScript_SpawnBlockWithKick();
    /// <summary>
    /// Spawn node 2 asks for four GSOWheelSmall_111. It runs after the standard-block check in
    /// Relay_In_4 reports True and the info overlays are cleared.
    /// </summary>
    BlockTypes logic_uScript_SpawnBlockWithKick_blockType_2 = BlockTypes.GSOWheelSmall_111;
    System.Int32 logic_uScript_SpawnBlockWithKick_amount_2 = (int)4;
    System.Single logic_uScript_SpawnBlockWithKick_abovePlayer_2 = (float)10;
    System.Boolean logic_uScript_SpawnBlockWithKick_Done_2 = (bool)true;
    uScript_HasCameraRotated logic_uScript_HasCameraRotated_uScript_HasCameraRotated_3 = new uScript_HasCameraRotated();
    /// <summary>
    /// Threshold for the first camera gate, the first check after the welcome messages. Its False
    /// output shows msgTurnCamera instead of moving on to spawning parts.
    /// </summary>
    System.Single logic_uScript_HasCameraRotated_turnCameraMinDegrees_3 = (float)30;
    System.Boolean logic_uScript_HasCameraRotated_True_3 = (bool)true;
    System.Boolean logic_uScript_HasCameraRotated_False_3 = (bool)true;
    uScript_DoesPlayerTankHaveBlock logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_4 = new uScript_DoesPlayerTankHaveBlock();
    /// <summary>
    /// Check 4 asks whether the tank holds GSOBlock_111 with amount 1. True leads on to the wheels;
    /// False shows msgStdBlockFirst.
    /// </summary>
    BlockTypes logic_uScript_DoesPlayerTankHaveBlock_blockType_4 = BlockTypes.GSOBlock_111;
    System.Int32 logic_uScript_DoesPlayerTankHaveBlock_amount_4 = (int)1;
    System.Boolean logic_uScript_DoesPlayerTankHaveBlock_True_4 = (bool)true;
    System.Boolean logic_uScript_DoesPlayerTankHaveBlock_False_4 = (bool)true;
    uScript_DoesPlayerTankHaveBlock logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_5 = new uScript_DoesPlayerTankHaveBlock();
    BlockTypes logic_uScript_DoesPlayerTankHaveBlock_blockType_5 = BlockTypes.GSOWheelSmall_111;
    /// <summary>
    /// Check 5 uses amount 2 and check 24 uses amount 4 for the same wheel type, and True here
    /// leads to check 24. A tank that passes 5 but fails 24 therefore goes to the camera-turn timer
    /// path in Relay_In_28, not to the wheel hint.
    /// </summary>
    System.Int32 logic_uScript_DoesPlayerTankHaveBlock_amount_5 = (int)2;
    System.Boolean logic_uScript_DoesPlayerTankHaveBlock_True_5 = (bool)true;
    System.Boolean logic_uScript_DoesPlayerTankHaveBlock_False_5 = (bool)true;
    uScript_SpawnBlockWithKick logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_6 = new uScript_SpawnBlockWithKick();
    /// <summary>
    /// Spawn node 6 supplies one GSOMGunFixed_111 at abovePlayer 10 once check 24 has passed and
    /// overlays 80 are cleared.
    /// </summary>
    BlockTypes logic_uScript_SpawnBlockWithKick_blockType_6 = BlockTypes.GSOMGunFixed_111;
    System.Int32 logic_uScript_SpawnBlockWithKick_amount_6 = (int)1;
    System.Single logic_uScript_SpawnBlockWithKick_abovePlayer_6 = (float)10;
    System.Boolean logic_uScript_SpawnBlockWithKick_Done_6 = (bool)true;
    uScript_SpawnBlockWithKick logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_7 = new uScript_SpawnBlockWithKick();
    /// <summary>
    /// Spawn node 7 supplies one GSOPlough_311 once the gun check in Relay_In_8 passes and overlays
    /// 83 are cleared.
    /// </summary>
    BlockTypes logic_uScript_SpawnBlockWithKick_blockType_7 = BlockTypes.GSOPlough_311;
    System.Int32 logic_uScript_SpawnBlockWithKick_amount_7 = (int)1;
    System.Single logic_uScript_SpawnBlockWithKick_abovePlayer_7 = (float)10;
    System.Boolean logic_uScript_SpawnBlockWithKick_Done_7 = (bool)true;
    uScript_DoesPlayerTankHaveBlock logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_8 = new uScript_DoesPlayerTankHaveBlock();
    /// <summary>
    /// Check 8 looks for one GSOMGunFixed_111. False shows msgAttachGun and ends the pass.
    /// </summary>
    BlockTypes logic_uScript_DoesPlayerTankHaveBlock_blockType_8 = BlockTypes.GSOMGunFixed_111;
    System.Int32 logic_uScript_DoesPlayerTankHaveBlock_amount_8 = (int)1;
    System.Boolean logic_uScript_DoesPlayerTankHaveBlock_True_8 = (bool)true;
    System.Boolean logic_uScript_DoesPlayerTankHaveBlock_False_8 = (bool)true;
    uScript_DoesPlayerTankHaveBlock logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_9 = new uScript_DoesPlayerTankHaveBlock();
    /// <summary>
    /// Check 9 looks for one GSOPlough_311. True is the last part check and leads to overlays 86,
    /// then to re-allowing the beam option.
    /// </summary>
    BlockTypes logic_uScript_DoesPlayerTankHaveBlock_blockType_9 = BlockTypes.GSOPlough_311;
    System.Int32 logic_uScript_DoesPlayerTankHaveBlock_amount_9 = (int)1;
    System.Boolean logic_uScript_DoesPlayerTankHaveBlock_True_9 = (bool)true;
    System.Boolean logic_uScript_DoesPlayerTankHaveBlock_False_9 = (bool)true;
    /// <summary>
    /// Beam check 10 is reached only after every part check has passed and node 15 has re-allowed
    /// ToggleBeam. True shows msgExitBeam; False continues to the exit path.
    /// </summary>
    uScript_IsPlayerInBeam logic_uScript_IsPlayerInBeam_uScript_IsPlayerInBeam_10 = new uScript_IsPlayerInBeam();
    System.Boolean logic_uScript_IsPlayerInBeam_True_10 = (bool)true;
    System.Boolean logic_uScript_IsPlayerInBeam_False_10 = (bool)true;
    uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_11 = new uScript_ShowMessage();
    LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_11 = LocalisationEnums.FTUEMessages.msgExitBeam;
    /// <summary>
    /// msgExitBeam is shown with display time 7 and repeat time 5, and clears earlier messages. It
    /// is shown on every pass in which the player is still in the beam.
    /// </summary>
    System.Int32 logic_uScript_ShowMessage_displayTime_11 = (int)7;
    System.Int32 logic_uScript_ShowMessage_repeatTime_11 = (int)5;
    System.Boolean logic_uScript_ShowMessage_clearPrevious_11 = (bool)true;
    System.Boolean logic_uScript_ShowMessage_Set_11 = (bool)true;
    System.Boolean logic_uScript_ShowMessage_SetAndClear_11 = (bool)true;
    uScript_ChangeBuildingOptions logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_12 = new uScript_ChangeBuildingOptions();
    /// <summary>
    /// Option nodes pair up by option: 12 and 17 both pass this enum default, 13 and 16 both pass
    /// Detach, and 14 and 15 both pass ToggleBeam. The entry chain uses allow false and the exit
    /// chain uses allow true.
    /// </summary>
    uScript_ChangeBuildingOptions.BuildingOptions logic_uScript_ChangeBuildingOptions_change_12 = default(uScript_ChangeBuildingOptions.BuildingOptions);
    System.Boolean logic_uScript_ChangeBuildingOptions_allow_12 = (bool)false;
    System.Boolean logic_uScript_ChangeBuildingOptions_Out_12 = (bool)true;
    uScript_ChangeBuildingOptions logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_13 = new uScript_ChangeBuildingOptions();
    /// <summary>
    /// Detach is refused here (allow false) on entry. Node 16 passes the same option with allow
    /// true just before ProceedFTUE.
    /// </summary>
    uScript_ChangeBuildingOptions.BuildingOptions logic_uScript_ChangeBuildingOptions_change_13 = uScript_ChangeBuildingOptions.BuildingOptions.Detach;
    System.Boolean logic_uScript_ChangeBuildingOptions_allow_13 = (bool)false;
    System.Boolean logic_uScript_ChangeBuildingOptions_Out_13 = (bool)true;
    uScript_ChangeBuildingOptions logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_14 = new uScript_ChangeBuildingOptions();
    /// <summary>
    /// ToggleBeam is refused here on entry. Node 15 re-allows it only after the plough is attached,
    /// and the beam check in node 10 follows it.
    /// </summary>
    uScript_ChangeBuildingOptions.BuildingOptions logic_uScript_ChangeBuildingOptions_change_14 = uScript_ChangeBuildingOptions.BuildingOptions.ToggleBeam;
    System.Boolean logic_uScript_ChangeBuildingOptions_allow_14 = (bool)false;
    System.Boolean logic_uScript_ChangeBuildingOptions_Out_14 = (bool)true;
    uScript_ChangeBuildingOptions logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_15 = new uScript_ChangeBuildingOptions();
    uScript_ChangeBuildingOptions.BuildingOptions logic_uScript_ChangeBuildingOptions_change_15 = uScript_ChangeBuildingOptions.BuildingOptions.ToggleBeam;
    /// <summary>
    /// allow true reopens ToggleBeam. It is set before the beam check so the player can leave the
    /// beam.
    /// </summary>
    System.Boolean logic_uScript_ChangeBuildingOptions_allow_15 = (bool)true;
    System.Boolean logic_uScript_ChangeBuildingOptions_Out_15 = (bool)true;
    uScript_ChangeBuildingOptions logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_16 = new uScript_ChangeBuildingOptions();
    uScript_ChangeBuildingOptions.BuildingOptions logic_uScript_ChangeBuildingOptions_change_16 = uScript_ChangeBuildingOptions.BuildingOptions.Detach;
    System.Boolean logic_uScript_ChangeBuildingOptions_allow_16 = (bool)true;
    System.Boolean logic_uScript_ChangeBuildingOptions_Out_16 = (bool)true;
    uScript_ChangeBuildingOptions logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_17 = new uScript_ChangeBuildingOptions();
    uScript_ChangeBuildingOptions.BuildingOptions logic_uScript_ChangeBuildingOptions_change_17 = default(uScript_ChangeBuildingOptions.BuildingOptions);
    System.Boolean logic_uScript_ChangeBuildingOptions_allow_17 = (bool)true;
    System.Boolean logic_uScript_ChangeBuildingOptions_Out_17 = (bool)true;
    uScript_SetPlacementFilter logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_18 = new uScript_SetPlacementFilter();
    /// <summary>
    /// Filter for the standard-block step: a single offset (0, 0, -1). Node 18 applies it right
    /// after the block spawns and before check 4.
    /// </summary>
    UnityEngine.Vector3[] logic_uScript_SetPlacementFilter_placementFilter_18 = new Vector3[] {new Vector3(0f, 0f, -1f)};
    System.Boolean logic_uScript_SetPlacementFilter_Out_18 = (bool)true;
    uScript_SetPlacementFilter logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_19 = new uScript_SetPlacementFilter();
    /// <summary>
    /// Filter for the wheel step: four offsets, two at z 0 and two at z -1, with x of ±1.
    /// </summary>
    UnityEngine.Vector3[] logic_uScript_SetPlacementFilter_placementFilter_19 = new Vector3[] {new Vector3(1f, 0f, -1f), new Vector3(-1f, 0f, -1f), new Vector3(1f, 0f, 0f), new Vector3(-1f, 0f, 0f)};
    System.Boolean logic_uScript_SetPlacementFilter_Out_19 = (bool)true;
    uScript_SetPlacementFilter logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_20 = new uScript_SetPlacementFilter();
    /// <summary>
    /// Filter for the gun step: two offsets, both with y 1.
    /// </summary>
    UnityEngine.Vector3[] logic_uScript_SetPlacementFilter_placementFilter_20 = new Vector3[] {new Vector3(0f, 1f, 0f), new Vector3(0f, 1f, -1f)};
    System.Boolean logic_uScript_SetPlacementFilter_Out_20 = (bool)true;
    uScript_SetPlacementFilter logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_21 = new uScript_SetPlacementFilter();
    /// <summary>
    /// Filter for the plough step: a single offset (0, 0, 1).
    /// </summary>
    UnityEngine.Vector3[] logic_uScript_SetPlacementFilter_placementFilter_21 = new Vector3[] {new Vector3(0f, 0f, 1f)};
    System.Boolean logic_uScript_SetPlacementFilter_Out_21 = (bool)true;
    uScript_SetPlacementFilter logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_22 = new uScript_SetPlacementFilter();
    /// <summary>
    /// Empty array passed by node 22 on the exit path, after HideHUD and before the building
    /// options are re-allowed.
    /// </summary>
    UnityEngine.Vector3[] logic_uScript_SetPlacementFilter_placementFilter_22 = new Vector3[] {};
    System.Boolean logic_uScript_SetPlacementFilter_Out_22 = (bool)true;
    uScript_ToggleBuildBeam logic_uScript_ToggleBuildBeam_uScript_ToggleBuildBeam_23 = new uScript_ToggleBuildBeam();
    /// <summary>
    /// The beam node gets active true at the start of every pass. Its Out output is what lets the
    /// rest of the chain run.
    /// </summary>
    System.Boolean logic_uScript_ToggleBuildBeam_active_23 = (bool)true;
    System.Boolean logic_uScript_ToggleBuildBeam_Out_23 = (bool)true;
    uScript_DoesPlayerTankHaveBlock logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_24 = new uScript_DoesPlayerTankHaveBlock();
    BlockTypes logic_uScript_DoesPlayerTankHaveBlock_blockType_24 = BlockTypes.GSOWheelSmall_111;
    /// <summary>
    /// Check 24 needs amount 4 of the wheel. True clears overlays and moves to the gun; False goes
    /// to the camera-turn timer path.
    /// </summary>
    System.Int32 logic_uScript_DoesPlayerTankHaveBlock_amount_24 = (int)4;
    System.Boolean logic_uScript_DoesPlayerTankHaveBlock_True_24 = (bool)true;
    System.Boolean logic_uScript_DoesPlayerTankHaveBlock_False_24 = (bool)true;
    /// <summary>
    /// Stopwatch used for the rotate-camera nag. Update() advances it every tick, and each relay
    /// below copies its seconds output into local_27_System_Single.
    /// </summary>
    uScriptAct_Stopwatch logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_25 = new uScriptAct_Stopwatch( );
    System.Boolean logic_uScriptAct_Stopwatch_Started_25 = true;
    System.Boolean logic_uScriptAct_Stopwatch_Stopped_25 = true;
    System.Boolean logic_uScriptAct_Stopwatch_Reset_25 = true;
    System.Boolean logic_uScriptAct_Stopwatch_CheckedTime_25 = true;
    System.Single logic_uScriptAct_Stopwatch_Seconds_25 = (float)0;
    uScriptCon_CompareFloat logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_26 = new uScriptCon_CompareFloat();
    System.Single logic_uScriptCon_CompareFloat_A_26 = (float)0;
    /// <summary>
    /// Elapsed seconds are compared with 5. With 5.2 s GreaterThanOrEqualTo is true, so
    /// msgBuildRotateCamera shows and the timer resets; with 4.9 s nothing else happens in that
    /// pass.
    /// </summary>
    System.Single logic_uScriptCon_CompareFloat_B_26 = (float)5;
    System.Boolean logic_uScriptCon_CompareFloat_GreaterThan_26 = (bool)true;
    System.Boolean logic_uScriptCon_CompareFloat_GreaterThanOrEqualTo_26 = (bool)true;
    System.Boolean logic_uScriptCon_CompareFloat_EqualTo_26 = (bool)true;
    System.Boolean logic_uScriptCon_CompareFloat_NotEqualTo_26 = (bool)true;
    System.Boolean logic_uScriptCon_CompareFloat_LessThanOrEqualTo_26 = (bool)true;
    System.Boolean logic_uScriptCon_CompareFloat_LessThan_26 = (bool)true;
    uScript_HasCameraRotated logic_uScript_HasCameraRotated_uScript_HasCameraRotated_28 = new uScript_HasCameraRotated();
    /// <summary>
    /// The second camera gate uses threshold 3, much lower than the 30 of node 3. Only its False
    /// output is read, and that output starts the stopwatch.
    /// </summary>
    System.Single logic_uScript_HasCameraRotated_turnCameraMinDegrees_28 = (float)3;
    System.Boolean logic_uScript_HasCameraRotated_True_28 = (bool)true;
    System.Boolean logic_uScript_HasCameraRotated_False_28 = (bool)true;
    uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_29 = new uScript_ShowMessage();
    LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_29 = LocalisationEnums.FTUEMessages.msgBuildRotateCamera;
    /// <summary>
    /// msgBuildRotateCamera uses display and repeat time 0 and does not clear earlier messages. Its
    /// Set output triggers the timer reset.
    /// </summary>
    System.Int32 logic_uScript_ShowMessage_displayTime_29 = (int)0;
    System.Int32 logic_uScript_ShowMessage_repeatTime_29 = (int)0;
    System.Boolean logic_uScript_ShowMessage_clearPrevious_29 = (bool)false;
    System.Boolean logic_uScript_ShowMessage_Set_29 = (bool)true;
    System.Boolean logic_uScript_ShowMessage_SetAndClear_29 = (bool)true;
    uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_30 = new uScript_ShowMessage();
    LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_30 = LocalisationEnums.FTUEMessages.msgTurnCamera;
    /// <summary>
    /// Step hints such as msgTurnCamera use display time 1000000 with no repeat. They are re-issued
    /// on every pass that fails the matching check.
    /// </summary>
    System.Int32 logic_uScript_ShowMessage_displayTime_30 = (int)1000000;
    System.Int32 logic_uScript_ShowMessage_repeatTime_30 = (int)0;
    System.Boolean logic_uScript_ShowMessage_clearPrevious_30 = (bool)false;
    System.Boolean logic_uScript_ShowMessage_Set_30 = (bool)true;
    System.Boolean logic_uScript_ShowMessage_SetAndClear_30 = (bool)true;
    uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_31 = new uScript_ShowMessage();
    LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_31 = LocalisationEnums.FTUEMessages.msgStdBlockFirst;
    System.Int32 logic_uScript_ShowMessage_displayTime_31 = (int)1000000;
    System.Int32 logic_uScript_ShowMessage_repeatTime_31 = (int)0;
    /// <summary>
    /// Part hints clear earlier messages, so moving from one failed check to the next replaces the
    /// old hint. msgTurnCamera (node 30) and msgBuildRotateCamera (node 29) do not clear earlier
    /// messages.
    /// </summary>
    System.Boolean logic_uScript_ShowMessage_clearPrevious_31 = (bool)true;
    System.Boolean logic_uScript_ShowMessage_Set_31 = (bool)true;
    System.Boolean logic_uScript_ShowMessage_SetAndClear_31 = (bool)true;
    uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_32 = new uScript_ShowMessage();
    LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_32 = LocalisationEnums.FTUEMessages.msgAttachWheels;
    System.Int32 logic_uScript_ShowMessage_displayTime_32 = (int)1000000;
    System.Int32 logic_uScript_ShowMessage_repeatTime_32 = (int)0;
    System.Boolean logic_uScript_ShowMessage_clearPrevious_32 = (bool)true;
    System.Boolean logic_uScript_ShowMessage_Set_32 = (bool)true;
    System.Boolean logic_uScript_ShowMessage_SetAndClear_32 = (bool)true;
    uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_33 = new uScript_ShowMessage();
    LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_33 = LocalisationEnums.FTUEMessages.msgAttachGun;
    System.Int32 logic_uScript_ShowMessage_displayTime_33 = (int)1000000;
    System.Int32 logic_uScript_ShowMessage_repeatTime_33 = (int)0;
    System.Boolean logic_uScript_ShowMessage_clearPrevious_33 = (bool)true;
    System.Boolean logic_uScript_ShowMessage_Set_33 = (bool)true;
    System.Boolean logic_uScript_ShowMessage_SetAndClear_33 = (bool)true;
    uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_34 = new uScript_ShowMessage();
    LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_34 = LocalisationEnums.FTUEMessages.msgAttachPlough;
    System.Int32 logic_uScript_ShowMessage_displayTime_34 = (int)1000000;
    System.Int32 logic_uScript_ShowMessage_repeatTime_34 = (int)0;
    System.Boolean logic_uScript_ShowMessage_clearPrevious_34 = (bool)true;
    System.Boolean logic_uScript_ShowMessage_Set_34 = (bool)true;
    System.Boolean logic_uScript_ShowMessage_SetAndClear_34 = (bool)true;
    uScript_ClearMessages logic_uScript_ClearMessages_uScript_ClearMessages_35 = new uScript_ClearMessages();
    /// <summary>
    /// ClearMessages node 35 sits between the passed camera check and the first spawn. It removes
    /// the hints before part spawning starts.
    /// </summary>
    System.Boolean logic_uScript_ClearMessages_Out_35 = (bool)true;
    uScript_ProceedFTUE logic_uScript_ProceedFTUE_uScript_ProceedFTUE_36 = new uScript_ProceedFTUE();
    /// <summary>
    /// Filled from owner_Connection_37 in Relay_In_36 just before ProceedFTUE runs. It holds
    /// whatever parentGameObject was when Start ran.
    /// </summary>
    UnityEngine.GameObject logic_uScript_ProceedFTUE_owner_36 = default(UnityEngine.GameObject);
    System.Boolean logic_uScript_ProceedFTUE_Out_36 = (bool)true;
    uScript_OnScreenMessage logic_uScript_OnScreenMessage_uScript_OnScreenMessage_38 = new uScript_OnScreenMessage();
    /// <summary>
    /// Two welcome messages are queued with duration 9. clearQueue is true and reshow and repeating
    /// are off. Node 38 runs on every pass before the camera check.
    /// </summary>
    LocalisationEnums.FTUEMessages[] logic_uScript_OnScreenMessage_message_38 = new LocalisationEnums.FTUEMessages[] { LocalisationEnums.FTUEMessages.msgWelcome,LocalisationEnums.FTUEMessages.msgCockpitFacing};
    System.Single logic_uScript_OnScreenMessage_duration_38 = (float)9;
    System.Boolean logic_uScript_OnScreenMessage_clearQueue_38 = (bool)true;
    System.Boolean logic_uScript_OnScreenMessage_reshow_38 = (bool)false;
    System.Boolean logic_uScript_OnScreenMessage_repeating_38 = (bool)false;
    System.Single logic_uScript_OnScreenMessage_repeatTime_38 = (float)0;
    System.Boolean logic_uScript_OnScreenMessage_Out_38 = true;
    System.Boolean logic_uScript_OnScreenMessage_Finished_38 = true;
    uScript_HideHUD logic_uScript_HideHUD_uScript_HideHUD_39 = new uScript_HideHUD();
    /// <summary>
    /// hide false is passed on the exit path after the player leaves the beam.
    /// </summary>
    System.Boolean logic_uScript_HideHUD_hide_39 = (bool)false;
    System.Boolean logic_uScript_HideHUD_Out_39 = (bool)true;
    /// <summary>
    /// Each of the four clear-overlay nodes sits between a passed part check and the next step.
    /// Node 76 comes after the block, 80 after the wheels, 83 after the gun and 86 after the
    /// plough.
    /// </summary>
    uScript_ClearInfoOverlays logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_76 = new uScript_ClearInfoOverlays();
    System.Boolean logic_uScript_ClearInfoOverlays_Out_76 = (bool)true;
    uScript_ClearInfoOverlays logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_80 = new uScript_ClearInfoOverlays();
    System.Boolean logic_uScript_ClearInfoOverlays_Out_80 = (bool)true;
    uScript_ClearInfoOverlays logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_83 = new uScript_ClearInfoOverlays();
    System.Boolean logic_uScript_ClearInfoOverlays_Out_83 = (bool)true;
    uScript_ClearInfoOverlays logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_86 = new uScript_ClearInfoOverlays();
    System.Boolean logic_uScript_ClearInfoOverlays_Out_86 = (bool)true;

    // per script properties

    System.Single local_27_System_Single = 0f;



    // event nodes

    UnityEngine.GameObject owner_Connection_37 = null;
    /// <summary>
    /// Master object whose uScript_Update component provides the tick events. While it is null,
    /// SyncEventListeners looks it up again on each call.
    /// </summary>
    UnityEngine.GameObject event_UnityEngine_GameObject_Instance_0 = null;

    #region Variables

    /// <summary>
    /// Set by SetParent. Start copies it into owner_Connection_37, which ProceedFTUE later
    /// receives.
    /// </summary>
    UnityEngine.GameObject parentGameObject = null;
    uScript_GUI thisScriptsOnGuiListener = null;
    /// <summary>
    /// False until OnEnable or Start has run and again after OnDisable. While it is false,
    /// SyncEventListeners subscribes even if a master is already held, which is how the handlers
    /// are re-added after re-enabling.
    /// </summary>
    bool m_RegisteredForEvents = false;

    #endregion

    #region Functions

    /// <summary>
    /// Stores g and forwards it to every node instance so each node knows its owning object. It
    /// needs to run before Start for the owner link to be non-null.
    /// </summary>
    public override void SetParent(UnityEngine.GameObject g)
    {
      parentGameObject = g;
      logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_1.SetParent(g);
      logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_2.SetParent(g);
      logic_uScript_HasCameraRotated_uScript_HasCameraRotated_3.SetParent(g);
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_4.SetParent(g);
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_5.SetParent(g);
      logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_6.SetParent(g);
      logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_7.SetParent(g);
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_8.SetParent(g);
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_9.SetParent(g);
      logic_uScript_IsPlayerInBeam_uScript_IsPlayerInBeam_10.SetParent(g);
      logic_uScript_ShowMessage_uScript_ShowMessage_11.SetParent(g);
      logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_12.SetParent(g);
      logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_13.SetParent(g);
      logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_14.SetParent(g);
      logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_15.SetParent(g);
      logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_16.SetParent(g);
      logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_17.SetParent(g);
      logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_18.SetParent(g);
      logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_19.SetParent(g);
      logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_20.SetParent(g);
      logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_21.SetParent(g);
      logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_22.SetParent(g);
      logic_uScript_ToggleBuildBeam_uScript_ToggleBuildBeam_23.SetParent(g);
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_24.SetParent(g);
      logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_25.SetParent(g);
      logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_26.SetParent(g);
      logic_uScript_HasCameraRotated_uScript_HasCameraRotated_28.SetParent(g);
      logic_uScript_ShowMessage_uScript_ShowMessage_29.SetParent(g);
      logic_uScript_ShowMessage_uScript_ShowMessage_30.SetParent(g);
      logic_uScript_ShowMessage_uScript_ShowMessage_31.SetParent(g);
      logic_uScript_ShowMessage_uScript_ShowMessage_32.SetParent(g);
      logic_uScript_ShowMessage_uScript_ShowMessage_33.SetParent(g);
      logic_uScript_ShowMessage_uScript_ShowMessage_34.SetParent(g);
      logic_uScript_ClearMessages_uScript_ClearMessages_35.SetParent(g);
      logic_uScript_ProceedFTUE_uScript_ProceedFTUE_36.SetParent(g);
      logic_uScript_OnScreenMessage_uScript_OnScreenMessage_38.SetParent(g);
      logic_uScript_HideHUD_uScript_HideHUD_39.SetParent(g);
      logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_76.SetParent(g);
      logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_80.SetParent(g);
      logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_83.SetParent(g);
      logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_86.SetParent(g);
    }

    #endregion
    public void Awake()
    {
    }

    /// <summary>
    /// Runs SyncUnityHooks while m_RegisteredForEvents still holds whatever OnEnable left, then
    /// marks the script registered.
    /// </summary>
    public void Start()
    {
      SyncUnityHooks();
      m_RegisteredForEvents = true;
    }

    /// <summary>
    /// Subscribes to the master's tick events, then sets the flag. The flag is set even when no
    /// master was found, so Update keeps retrying through the null check on the instance.
    /// </summary>
    public void OnEnable()
    {
      RegisterForUnityHooks();
      m_RegisteredForEvents = true;
    }

    /// <summary>
    /// Forwards OnDisable to the node instances that take it, then unsubscribes from the master.
    /// The flag is cleared so the next OnEnable subscribes again rather than relying on the stale
    /// instance.
    /// </summary>
    public void OnDisable()
    {
      logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_1.OnDisable();
      logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_2.OnDisable();
      logic_uScript_HasCameraRotated_uScript_HasCameraRotated_3.OnDisable();
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_4.OnDisable();
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_5.OnDisable();
      logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_6.OnDisable();
      logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_7.OnDisable();
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_8.OnDisable();
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_9.OnDisable();
      logic_uScript_ShowMessage_uScript_ShowMessage_11.OnDisable();
      logic_uScript_ToggleBuildBeam_uScript_ToggleBuildBeam_23.OnDisable();
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_24.OnDisable();
      logic_uScript_HasCameraRotated_uScript_HasCameraRotated_28.OnDisable();
      logic_uScript_ShowMessage_uScript_ShowMessage_29.OnDisable();
      logic_uScript_ShowMessage_uScript_ShowMessage_30.OnDisable();
      logic_uScript_ShowMessage_uScript_ShowMessage_31.OnDisable();
      logic_uScript_ShowMessage_uScript_ShowMessage_32.OnDisable();
      logic_uScript_ShowMessage_uScript_ShowMessage_33.OnDisable();
      logic_uScript_ShowMessage_uScript_ShowMessage_34.OnDisable();
      logic_uScript_ClearMessages_uScript_ClearMessages_35.OnDisable();
      logic_uScript_OnScreenMessage_uScript_OnScreenMessage_38.OnDisable();
      logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_76.OnDisable();
      logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_80.OnDisable();
      logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_83.OnDisable();
      logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_86.OnDisable();
      UnregisterEventListeners();
      m_RegisteredForEvents = false;
    }

    /// <summary>
    /// The tutorial chain is not run from here; it runs from the master's OnUpdate event. This
    /// method only retries the subscription and advances the stopwatch so elapsed time keeps
    /// growing between passes.
    /// </summary>
    public void Update()
    {
      SyncEventListeners();
      logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_25.Update();
    }

    public void OnDestroy()
    {
    }
    /// <summary>
    /// Besides syncing listeners, this copies parentGameObject into owner_Connection_37 if none is
    /// held yet. Nothing else in this class assigns that link.
    /// </summary>
    private void SyncUnityHooks()
    {
      SyncEventListeners();

      // The flag is already true when Start calls this after OnEnable, so only the null check
      // decides here. A null parent at that moment leaves the owner link null.
      if (null == owner_Connection_37 || m_RegisteredForEvents == false)
      owner_Connection_37 = parentGameObject;
    }

    private void RegisterForUnityHooks()
    {
      SyncEventListeners();
    }

    /// <summary>
    /// Looks up the current master and hooks the three tick events of its uScript_Update component,
    /// adding the component if the master lacks one.
    /// </summary>
    private void SyncEventListeners()
    {
      if (null == event_UnityEngine_GameObject_Instance_0 || m_RegisteredForEvents == false)
      {
        // LatestMaster can be null. In that case nothing is subscribed and the next call from
        // Update tries again.
        event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster;

        if (null != event_UnityEngine_GameObject_Instance_0)
        {
          uScript_Update proxy = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
          if (null == proxy) proxy = event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Update>();
          if (null != proxy)
          {
            // This is reached only when no instance is held or the flag is false. Calls made with
            // the flag true and an instance already set skip it, so they do not add a second
            // handler.
            proxy.OnUpdate += Instance_OnUpdate_0;
            proxy.OnLateUpdate += Instance_OnLateUpdate_0;
            proxy.OnFixedUpdate += Instance_OnFixedUpdate_0;
          }
        }

      }

    }
    /// <summary>
    /// Removes the three handlers from the held master's proxy. Nothing happens if no master was
    /// ever found or the component is gone.
    /// </summary>
    private void UnregisterEventListeners()
    {
      if (null != event_UnityEngine_GameObject_Instance_0)
      {
        uScript_Update proxy = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
        if (null != proxy)
        {
          proxy.OnUpdate -= Instance_OnUpdate_0;
          proxy.OnLateUpdate -= Instance_OnLateUpdate_0;
          proxy.OnFixedUpdate -= Instance_OnFixedUpdate_0;
        }

      }

    }

    /// <summary>
    /// Adapts the event signature to the relay; the arguments are ignored.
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
    /// Entry point of every pass. It always starts at the beam toggle, so the whole ladder of
    /// checks is walked again from the top each tick.
    /// </summary>
    void Relay_OnUpdate_0()
    {
      {
        Relay_In_23();
      }

    }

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
    /// Spawns the standard block and, once Done, narrows placement before checking whether the tank
    /// holds it.
    /// </summary>
    void Relay_In_1()
    {
      logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_1.In(logic_uScript_SpawnBlockWithKick_blockType_1, logic_uScript_SpawnBlockWithKick_amount_1, logic_uScript_SpawnBlockWithKick_abovePlayer_1);
      logic_uScript_SpawnBlockWithKick_Done_1 = logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_1.Done;
      if ( logic_uScript_SpawnBlockWithKick_Done_1 == true )
      {
        Relay_In_18();
      }
    }

    /// <summary>
    /// Spawns the wheels and then applies the four-offset filter before check 5.
    /// </summary>
    void Relay_In_2()
    {
      logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_2.In(logic_uScript_SpawnBlockWithKick_blockType_2, logic_uScript_SpawnBlockWithKick_amount_2, logic_uScript_SpawnBlockWithKick_abovePlayer_2);
      logic_uScript_SpawnBlockWithKick_Done_2 = logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_2.Done;
      if ( logic_uScript_SpawnBlockWithKick_Done_2 == true )
      {
        Relay_In_19();
      }
    }

    /// <summary>
    /// Reads both outputs and tests each separately. True clears messages and starts the part
    /// ladder; False shows msgTurnCamera and ends this pass.
    /// </summary>
    void Relay_In_3()
    {
      logic_uScript_HasCameraRotated_uScript_HasCameraRotated_3.In(logic_uScript_HasCameraRotated_turnCameraMinDegrees_3);
      logic_uScript_HasCameraRotated_True_3 = logic_uScript_HasCameraRotated_uScript_HasCameraRotated_3.True;
      logic_uScript_HasCameraRotated_False_3 = logic_uScript_HasCameraRotated_uScript_HasCameraRotated_3.False;
      if ( logic_uScript_HasCameraRotated_True_3 == true )
      {
        Relay_In_35();
      }
      if ( logic_uScript_HasCameraRotated_False_3 == true )
      {
        Relay_In_30();
      }
    }

    /// <summary>
    /// The standard-block gate. Passing clears overlays and moves to the wheels; failing shows
    /// msgStdBlockFirst, and the pass ends there.
    /// </summary>
    void Relay_In_4()
    {
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_4.In(logic_uScript_DoesPlayerTankHaveBlock_blockType_4, logic_uScript_DoesPlayerTankHaveBlock_amount_4);
      logic_uScript_DoesPlayerTankHaveBlock_True_4 = logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_4.True;
      logic_uScript_DoesPlayerTankHaveBlock_False_4 = logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_4.False;
      if ( logic_uScript_DoesPlayerTankHaveBlock_True_4 == true )
      {
        Relay_In_76();
      }
      if ( logic_uScript_DoesPlayerTankHaveBlock_False_4 == true )
      {
        Relay_In_31();
      }
    }

    /// <summary>
    /// The first wheel gate, with amount 2. Passing goes on to the stricter amount-4 check in
    /// Relay_In_24; failing shows msgAttachWheels.
    /// </summary>
    void Relay_In_5()
    {
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_5.In(logic_uScript_DoesPlayerTankHaveBlock_blockType_5, logic_uScript_DoesPlayerTankHaveBlock_amount_5);
      logic_uScript_DoesPlayerTankHaveBlock_True_5 = logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_5.True;
      logic_uScript_DoesPlayerTankHaveBlock_False_5 = logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_5.False;
      if ( logic_uScript_DoesPlayerTankHaveBlock_True_5 == true )
      {
        Relay_In_24();
      }
      if ( logic_uScript_DoesPlayerTankHaveBlock_False_5 == true )
      {
        Relay_In_32();
      }
    }

    /// <summary>
    /// Spawns the gun and then applies the two-offset filter before check 8.
    /// </summary>
    void Relay_In_6()
    {
      logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_6.In(logic_uScript_SpawnBlockWithKick_blockType_6, logic_uScript_SpawnBlockWithKick_amount_6, logic_uScript_SpawnBlockWithKick_abovePlayer_6);
      logic_uScript_SpawnBlockWithKick_Done_6 = logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_6.Done;
      if ( logic_uScript_SpawnBlockWithKick_Done_6 == true )
      {
        Relay_In_20();
      }
    }

    /// <summary>
    /// Spawns the plough and then applies the single-offset filter before check 9.
    /// </summary>
    void Relay_In_7()
    {
      logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_7.In(logic_uScript_SpawnBlockWithKick_blockType_7, logic_uScript_SpawnBlockWithKick_amount_7, logic_uScript_SpawnBlockWithKick_abovePlayer_7);
      logic_uScript_SpawnBlockWithKick_Done_7 = logic_uScript_SpawnBlockWithKick_uScript_SpawnBlockWithKick_7.Done;
      if ( logic_uScript_SpawnBlockWithKick_Done_7 == true )
      {
        Relay_In_21();
      }
    }

    /// <summary>
    /// The gun gate. Passing clears overlays 83 and spawns the plough; failing shows msgAttachGun.
    /// </summary>
    void Relay_In_8()
    {
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_8.In(logic_uScript_DoesPlayerTankHaveBlock_blockType_8, logic_uScript_DoesPlayerTankHaveBlock_amount_8);
      logic_uScript_DoesPlayerTankHaveBlock_True_8 = logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_8.True;
      logic_uScript_DoesPlayerTankHaveBlock_False_8 = logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_8.False;
      if ( logic_uScript_DoesPlayerTankHaveBlock_True_8 == true )
      {
        Relay_In_83();
      }
      if ( logic_uScript_DoesPlayerTankHaveBlock_False_8 == true )
      {
        Relay_In_33();
      }
    }

    /// <summary>
    /// The last part gate. Passing clears overlays 86 and re-allows ToggleBeam; failing shows
    /// msgAttachPlough.
    /// </summary>
    void Relay_In_9()
    {
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_9.In(logic_uScript_DoesPlayerTankHaveBlock_blockType_9, logic_uScript_DoesPlayerTankHaveBlock_amount_9);
      logic_uScript_DoesPlayerTankHaveBlock_True_9 = logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_9.True;
      logic_uScript_DoesPlayerTankHaveBlock_False_9 = logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_9.False;
      if ( logic_uScript_DoesPlayerTankHaveBlock_True_9 == true )
      {
        Relay_In_86();
      }
      if ( logic_uScript_DoesPlayerTankHaveBlock_False_9 == true )
      {
        Relay_In_34();
      }
    }

    /// <summary>
    /// The beam gate at the end of the ladder. Staying in the beam re-shows msgExitBeam on each
    /// pass; leaving it runs the exit path of HideHUD, empty filter, options and ProceedFTUE.
    /// </summary>
    void Relay_In_10()
    {
      logic_uScript_IsPlayerInBeam_uScript_IsPlayerInBeam_10.In();
      logic_uScript_IsPlayerInBeam_True_10 = logic_uScript_IsPlayerInBeam_uScript_IsPlayerInBeam_10.True;
      logic_uScript_IsPlayerInBeam_False_10 = logic_uScript_IsPlayerInBeam_uScript_IsPlayerInBeam_10.False;
      if ( logic_uScript_IsPlayerInBeam_True_10 == true )
      {
        Relay_In_11();
      }
      if ( logic_uScript_IsPlayerInBeam_False_10 == true )
      {
        Relay_In_39();
      }
    }

    /// <summary>
    /// Ends the pass; nothing follows the exit-beam message.
    /// </summary>
    void Relay_In_11()
    {
      logic_uScript_ShowMessage_uScript_ShowMessage_11.In(logic_uScript_ShowMessage_message_11, logic_uScript_ShowMessage_displayTime_11, logic_uScript_ShowMessage_repeatTime_11, logic_uScript_ShowMessage_clearPrevious_11);
    }

    /// <summary>
    /// First link of the entry chain 12 → 13 → 14 → 38. It turns off the default option, Detach and
    /// ToggleBeam in that order before the welcome messages.
    /// </summary>
    void Relay_In_12()
    {
      logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_12.In(logic_uScript_ChangeBuildingOptions_change_12, logic_uScript_ChangeBuildingOptions_allow_12);
      logic_uScript_ChangeBuildingOptions_Out_12 = logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_12.Out;
      if ( logic_uScript_ChangeBuildingOptions_Out_12 == true )
      {
        Relay_In_13();
      }
    }

    void Relay_In_13()
    {
      logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_13.In(logic_uScript_ChangeBuildingOptions_change_13, logic_uScript_ChangeBuildingOptions_allow_13);
      logic_uScript_ChangeBuildingOptions_Out_13 = logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_13.Out;
      if ( logic_uScript_ChangeBuildingOptions_Out_13 == true )
      {
        Relay_In_14();
      }
    }

    void Relay_In_14()
    {
      logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_14.In(logic_uScript_ChangeBuildingOptions_change_14, logic_uScript_ChangeBuildingOptions_allow_14);
      logic_uScript_ChangeBuildingOptions_Out_14 = logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_14.Out;
      if ( logic_uScript_ChangeBuildingOptions_Out_14 == true )
      {
        Relay_In_38();
      }
    }

    /// <summary>
    /// Re-allows ToggleBeam once all parts are attached, then asks whether the player is still in
    /// the beam.
    /// </summary>
    void Relay_In_15()
    {
      logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_15.In(logic_uScript_ChangeBuildingOptions_change_15, logic_uScript_ChangeBuildingOptions_allow_15);
      logic_uScript_ChangeBuildingOptions_Out_15 = logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_15.Out;
      if ( logic_uScript_ChangeBuildingOptions_Out_15 == true )
      {
        Relay_In_10();
      }
    }

    /// <summary>
    /// Re-allows Detach and then hands control to ProceedFTUE. This is the last step of the exit
    /// chain.
    /// </summary>
    void Relay_In_16()
    {
      logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_16.In(logic_uScript_ChangeBuildingOptions_change_16, logic_uScript_ChangeBuildingOptions_allow_16);
      logic_uScript_ChangeBuildingOptions_Out_16 = logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_16.Out;
      if ( logic_uScript_ChangeBuildingOptions_Out_16 == true )
      {
        Relay_In_36();
      }
    }

    /// <summary>
    /// Re-allows the default option and continues to Detach. It is reached only through the empty
    /// placement filter in node 22.
    /// </summary>
    void Relay_In_17()
    {
      logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_17.In(logic_uScript_ChangeBuildingOptions_change_17, logic_uScript_ChangeBuildingOptions_allow_17);
      logic_uScript_ChangeBuildingOptions_Out_17 = logic_uScript_ChangeBuildingOptions_uScript_ChangeBuildingOptions_17.Out;
      if ( logic_uScript_ChangeBuildingOptions_Out_17 == true )
      {
        Relay_In_16();
      }
    }

    /// <summary>
    /// Applies the standard-block filter, then checks for the block.
    /// </summary>
    void Relay_In_18()
    {
      logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_18.In(logic_uScript_SetPlacementFilter_placementFilter_18);
      logic_uScript_SetPlacementFilter_Out_18 = logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_18.Out;
      if ( logic_uScript_SetPlacementFilter_Out_18 == true )
      {
        Relay_In_4();
      }
    }

    /// <summary>
    /// Applies the wheel filter, then runs the amount-2 wheel check.
    /// </summary>
    void Relay_In_19()
    {
      logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_19.In(logic_uScript_SetPlacementFilter_placementFilter_19);
      logic_uScript_SetPlacementFilter_Out_19 = logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_19.Out;
      if ( logic_uScript_SetPlacementFilter_Out_19 == true )
      {
        Relay_In_5();
      }
    }

    /// <summary>
    /// Applies the gun filter, then checks for the gun.
    /// </summary>
    void Relay_In_20()
    {
      logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_20.In(logic_uScript_SetPlacementFilter_placementFilter_20);
      logic_uScript_SetPlacementFilter_Out_20 = logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_20.Out;
      if ( logic_uScript_SetPlacementFilter_Out_20 == true )
      {
        Relay_In_8();
      }
    }

    /// <summary>
    /// Applies the plough filter, then checks for the plough.
    /// </summary>
    void Relay_In_21()
    {
      logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_21.In(logic_uScript_SetPlacementFilter_placementFilter_21);
      logic_uScript_SetPlacementFilter_Out_21 = logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_21.Out;
      if ( logic_uScript_SetPlacementFilter_Out_21 == true )
      {
        Relay_In_9();
      }
    }

    /// <summary>
    /// Passes the empty filter and then opens the exit chain of re-allowing options.
    /// </summary>
    void Relay_In_22()
    {
      logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_22.In(logic_uScript_SetPlacementFilter_placementFilter_22);
      logic_uScript_SetPlacementFilter_Out_22 = logic_uScript_SetPlacementFilter_uScript_SetPlacementFilter_22.Out;
      if ( logic_uScript_SetPlacementFilter_Out_22 == true )
      {
        Relay_In_17();
      }
    }

    /// <summary>
    /// Forces the build beam active with active true. The rest of the pass runs only if the node
    /// reports Out.
    /// </summary>
    void Relay_In_23()
    {
      logic_uScript_ToggleBuildBeam_uScript_ToggleBuildBeam_23.In(logic_uScript_ToggleBuildBeam_active_23);
      logic_uScript_ToggleBuildBeam_Out_23 = logic_uScript_ToggleBuildBeam_uScript_ToggleBuildBeam_23.Out;
      if ( logic_uScript_ToggleBuildBeam_Out_23 == true )
      {
        Relay_In_12();
      }
    }

    /// <summary>
    /// The amount-4 wheel gate. Passing clears overlays and spawns the gun; failing sends the pass
    /// to the camera-turn timer in Relay_In_28 instead of showing a wheel hint.
    /// </summary>
    void Relay_In_24()
    {
      logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_24.In(logic_uScript_DoesPlayerTankHaveBlock_blockType_24, logic_uScript_DoesPlayerTankHaveBlock_amount_24);
      logic_uScript_DoesPlayerTankHaveBlock_True_24 = logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_24.True;
      logic_uScript_DoesPlayerTankHaveBlock_False_24 = logic_uScript_DoesPlayerTankHaveBlock_uScript_DoesPlayerTankHaveBlock_24.False;
      if ( logic_uScript_DoesPlayerTankHaveBlock_True_24 == true )
      {
        Relay_In_80();
      }
      if ( logic_uScript_DoesPlayerTankHaveBlock_False_24 == true )
      {
        Relay_In_28();
      }
    }

    /// <summary>
    /// Starts the stopwatch, copies its seconds into local_27_System_Single and, if the node
    /// reports Started, compares them against 5.
    /// </summary>
    void Relay_StartTimer_25()
    {
      logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_25.StartTimer(out logic_uScriptAct_Stopwatch_Seconds_25);
      local_27_System_Single = logic_uScriptAct_Stopwatch_Seconds_25;
      logic_uScriptAct_Stopwatch_Started_25 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_25.Started;
      if ( logic_uScriptAct_Stopwatch_Started_25 == true )
      {
        Relay_In_26();
      }
    }

    void Relay_Stop_25()
    {
      logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_25.Stop(out logic_uScriptAct_Stopwatch_Seconds_25);
      local_27_System_Single = logic_uScriptAct_Stopwatch_Seconds_25;
      logic_uScriptAct_Stopwatch_Started_25 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_25.Started;
      if ( logic_uScriptAct_Stopwatch_Started_25 == true )
      {
        Relay_In_26();
      }
    }

    /// <summary>
    /// The value returned by ResetTimer is compared again in Relay_In_26. The loop 26 → 29 → reset
    /// → 26 therefore ends only once that value is below 5.
    /// </summary>
    void Relay_ResetTimer_25()
    {
      logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_25.ResetTimer(out logic_uScriptAct_Stopwatch_Seconds_25);
      local_27_System_Single = logic_uScriptAct_Stopwatch_Seconds_25;
      logic_uScriptAct_Stopwatch_Started_25 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_25.Started;
      if ( logic_uScriptAct_Stopwatch_Started_25 == true )
      {
        Relay_In_26();
      }
    }

    void Relay_CheckTime_25()
    {
      logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_25.CheckTime(out logic_uScriptAct_Stopwatch_Seconds_25);
      local_27_System_Single = logic_uScriptAct_Stopwatch_Seconds_25;
      logic_uScriptAct_Stopwatch_Started_25 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_25.Started;
      if ( logic_uScriptAct_Stopwatch_Started_25 == true )
      {
        Relay_In_26();
      }
    }

    /// <summary>
    /// Copies the stored seconds into input A before comparing, because A keeps its last value
    /// otherwise. Only the GreaterThanOrEqualTo output is read.
    /// </summary>
    void Relay_In_26()
    {
      logic_uScriptCon_CompareFloat_A_26 = local_27_System_Single;
      logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_26.In(logic_uScriptCon_CompareFloat_A_26, logic_uScriptCon_CompareFloat_B_26);
      logic_uScriptCon_CompareFloat_GreaterThanOrEqualTo_26 = logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_26.GreaterThanOrEqualTo;
      if ( logic_uScriptCon_CompareFloat_GreaterThanOrEqualTo_26 == true )
      {
        Relay_In_29();
      }
    }

    /// <summary>
    /// Only the False output is read. When the camera has not turned by 3 degrees the stopwatch
    /// starts; a True result does nothing in this pass.
    /// </summary>
    void Relay_In_28()
    {
      logic_uScript_HasCameraRotated_uScript_HasCameraRotated_28.In(logic_uScript_HasCameraRotated_turnCameraMinDegrees_28);
      logic_uScript_HasCameraRotated_False_28 = logic_uScript_HasCameraRotated_uScript_HasCameraRotated_28.False;
      if ( logic_uScript_HasCameraRotated_False_28 == true )
      {
        Relay_StartTimer_25();
      }
    }

    /// <summary>
    /// Shows the rotate-camera nag and, once its Set output is true, resets the timer so the
    /// 5-second comparison starts over.
    /// </summary>
    void Relay_In_29()
    {
      logic_uScript_ShowMessage_uScript_ShowMessage_29.In(logic_uScript_ShowMessage_message_29, logic_uScript_ShowMessage_displayTime_29, logic_uScript_ShowMessage_repeatTime_29, logic_uScript_ShowMessage_clearPrevious_29);
      logic_uScript_ShowMessage_Set_29 = logic_uScript_ShowMessage_uScript_ShowMessage_29.Set;
      if ( logic_uScript_ShowMessage_Set_29 == true )
      {
        Relay_ResetTimer_25();
      }
    }

    /// <summary>
    /// Ends the pass after msgTurnCamera; the part ladder is not entered until the 30-degree camera
    /// gate passes.
    /// </summary>
    void Relay_In_30()
    {
      logic_uScript_ShowMessage_uScript_ShowMessage_30.In(logic_uScript_ShowMessage_message_30, logic_uScript_ShowMessage_displayTime_30, logic_uScript_ShowMessage_repeatTime_30, logic_uScript_ShowMessage_clearPrevious_30);
    }

    /// <summary>
    /// Ends the pass after msgStdBlockFirst.
    /// </summary>
    void Relay_In_31()
    {
      logic_uScript_ShowMessage_uScript_ShowMessage_31.In(logic_uScript_ShowMessage_message_31, logic_uScript_ShowMessage_displayTime_31, logic_uScript_ShowMessage_repeatTime_31, logic_uScript_ShowMessage_clearPrevious_31);
    }

    /// <summary>
    /// Ends the pass after msgAttachWheels.
    /// </summary>
    void Relay_In_32()
    {
      logic_uScript_ShowMessage_uScript_ShowMessage_32.In(logic_uScript_ShowMessage_message_32, logic_uScript_ShowMessage_displayTime_32, logic_uScript_ShowMessage_repeatTime_32, logic_uScript_ShowMessage_clearPrevious_32);
    }

    /// <summary>
    /// Ends the pass after msgAttachGun.
    /// </summary>
    void Relay_In_33()
    {
      logic_uScript_ShowMessage_uScript_ShowMessage_33.In(logic_uScript_ShowMessage_message_33, logic_uScript_ShowMessage_displayTime_33, logic_uScript_ShowMessage_repeatTime_33, logic_uScript_ShowMessage_clearPrevious_33);
    }

    /// <summary>
    /// Ends the pass after msgAttachPlough.
    /// </summary>
    void Relay_In_34()
    {
      logic_uScript_ShowMessage_uScript_ShowMessage_34.In(logic_uScript_ShowMessage_message_34, logic_uScript_ShowMessage_displayTime_34, logic_uScript_ShowMessage_repeatTime_34, logic_uScript_ShowMessage_clearPrevious_34);
    }

    /// <summary>
    /// Clears the messages and then spawns the standard block. This sits between the passed camera
    /// gate and the part ladder.
    /// </summary>
    void Relay_In_35()
    {
      logic_uScript_ClearMessages_uScript_ClearMessages_35.In();
      logic_uScript_ClearMessages_Out_35 = logic_uScript_ClearMessages_uScript_ClearMessages_35.Out;
      if ( logic_uScript_ClearMessages_Out_35 == true )
      {
        Relay_In_1();
      }
    }

    /// <summary>
    /// Copies the owner link into the node's input right before use, so a change to
    /// owner_Connection_37 takes effect on the next call.
    /// </summary>
    void Relay_In_36()
    {
      logic_uScript_ProceedFTUE_owner_36 = owner_Connection_37;
      logic_uScript_ProceedFTUE_uScript_ProceedFTUE_36.In(logic_uScript_ProceedFTUE_owner_36);
    }

    /// <summary>
    /// Queues the two welcome messages and, once Out is true, runs the 30-degree camera gate.
    /// </summary>
    void Relay_In_38()
    {
      logic_uScript_OnScreenMessage_uScript_OnScreenMessage_38.In(logic_uScript_OnScreenMessage_message_38, logic_uScript_OnScreenMessage_duration_38, logic_uScript_OnScreenMessage_clearQueue_38, logic_uScript_OnScreenMessage_reshow_38, logic_uScript_OnScreenMessage_repeating_38, logic_uScript_OnScreenMessage_repeatTime_38);
      logic_uScript_OnScreenMessage_Out_38 = logic_uScript_OnScreenMessage_uScript_OnScreenMessage_38.Out;
      if ( logic_uScript_OnScreenMessage_Out_38 == true )
      {
        Relay_In_3();
      }
    }

    /// <summary>
    /// Passes hide false and then applies the empty placement filter.
    /// </summary>
    void Relay_In_39()
    {
      logic_uScript_HideHUD_uScript_HideHUD_39.In(logic_uScript_HideHUD_hide_39);
      logic_uScript_HideHUD_Out_39 = logic_uScript_HideHUD_uScript_HideHUD_39.Out;
      if ( logic_uScript_HideHUD_Out_39 == true )
      {
        Relay_In_22();
      }
    }

    /// <summary>
    /// Clears overlays after the standard block is found, then spawns the wheels.
    /// </summary>
    void Relay_In_76()
    {
      logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_76.In();
      logic_uScript_ClearInfoOverlays_Out_76 = logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_76.Out;
      if ( logic_uScript_ClearInfoOverlays_Out_76 == true )
      {
        Relay_In_2();
      }
    }

    /// <summary>
    /// Clears overlays after four wheels are found, then spawns the gun.
    /// </summary>
    void Relay_In_80()
    {
      logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_80.In();
      logic_uScript_ClearInfoOverlays_Out_80 = logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_80.Out;
      if ( logic_uScript_ClearInfoOverlays_Out_80 == true )
      {
        Relay_In_6();
      }
    }

    /// <summary>
    /// Clears overlays after the gun is found, then spawns the plough.
    /// </summary>
    void Relay_In_83()
    {
      logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_83.In();
      logic_uScript_ClearInfoOverlays_Out_83 = logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_83.Out;
      if ( logic_uScript_ClearInfoOverlays_Out_83 == true )
      {
        Relay_In_7();
      }
    }

    /// <summary>
    /// Clears overlays after the plough is found, then re-allows ToggleBeam via node 15.
    /// </summary>
    void Relay_In_86()
    {
      logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_86.In();
      logic_uScript_ClearInfoOverlays_Out_86 = logic_uScript_ClearInfoOverlays_uScript_ClearInfoOverlays_86.Out;
      if ( logic_uScript_ClearInfoOverlays_Out_86 == true )
      {
        Relay_In_15();
      }
    }

}
