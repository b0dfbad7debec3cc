/*
 * Defines the keys for looking up localised text and a UI component that shows one such string. A
 * LocalisedString pairs a StringBanks value with an integer ID. UILocalisedText passes that pair
 * to the Localisation manager's GetLocalisedString and writes the result into the Text component
 * on the same GameObject. The nested enums in LocalisationEnums share their names with StringBanks
 * members, and their members number from zero in declaration order. UILocalisedText fills its text
 * once in Start, then again each time the manager raises OnLanguageChanged, but only if the
 * manager exists when Start runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Groups the enums under one type. Unity serializes enums by their integer. Inserting or
/// reordering a member in any of them renumbers every later member, so integers already saved in
/// scenes or prefabs, such as LocalisedString fields, would then point at other entries. Appending
/// at the end keeps existing numbers.
/// </summary>
public class LocalisationEnums
{
	/// <summary>
	/// Chooses the bank passed as the first argument to GetLocalisedString. BlockNames is 0 and
	/// InGameMessages is 14, so a LocalisedString left at its default points at BlockNames.
	/// </summary>
	public enum StringBanks
	{
		BlockNames,
		BlockDescription,
		SceneryName,
		SceneryDescription,
		ChunkName,
		ChunkDescription,
		FTUEMessages,
		MenuMain,
		MenuOptions,
		MenuChallenges,
		HUD,
		Social,
		KeyBinding,
		UnityInputKeyCode,
		InGameMessages
	}

	/// <summary>
	/// Numbered English 0, US_English 1, German 2, Russian 3; any code that stores a language by
	/// number depends on this order.
	/// </summary>
	public enum Languages
	{
		English,
		US_English,
		German,
		Russian
	}

	/// <summary>
	/// Members number from 0 (msgWelcome) in declaration order, so (int)FTUEMessages.msgTurnCamera
	/// is 3. New messages belong at the end to keep those numbers.
	/// </summary>
	public enum FTUEMessages
	{
		msgWelcome,
		msgWelcomeLoad,
		msgCockpitFacing,
		msgTurnCamera,
		msgStdBlockFirst,
		msgAttachWheels,
		msgAttachPlough,
		msgAttachGun,
		msgExitBeam,
		msgFallenOver,
		msgFallenRecovered,
		msgTryDriving,
		msgTryShooting,
		msgShootEnemyReminder,
		msgGameOver,
		msgFightEnemy,
		msgShootCockpit,
		msgTryScavenge,
		msgFindBase,
		msgTryExplore,
		msgCanRotateBlock,
		msgCantRotateBlock,
		msgLongVehicleTurning,
		msgGunsBlocked,
		msgDontHaveToBeamMode,
		msgGroupedAPs,
		msgExplainDrill,
		msgExplainFuelTank,
		msgExplainRadar,
		msgExplainBooster,
		msgExplainAIModule,
		msgExplainSteerBoost,
		msgExplainLargeWing,
		msgExplainMiniWing,
		msgExplainLaser,
		msgExplainMortar,
		msgExplainCannon,
		msgExplainFan,
		msgExplainDiggerScoop,
		msgExplainJackHammer,
		msgExplainMagnetCrane,
		msgExplainRamSpike,
		msgExplainTractorPad,
		msgExplainTripleBore,
		msgExplainHoverJet,
		msgHereIsBase,
		msgGetPowerGoing,
		msgHarvestSomeTrees,
		msgWatchPowerSource,
		msgShieldWorking,
		msgKeepWellStocked,
		msgDangerUnderAttack,
		msgBaseDestroyed,
		msgToCloseTheMenu,
		msgLetsCraftMini,
		msgHarvestAChunk,
		msgRawOreProcessed,
		msgSelectOre,
		msgOrderPlacedInList,
		msgLeftClickToRepeat,
		msgRefineTheOtherResource,
		msgUseRefinedResources,
		msgRMBToFabricate,
		msgOopsNeedResources,
		msgGreatAttachMiniTrac,
		msgMuchEasierWithTrac,
		msgNoticedOtherCraft,
		msgTheyAreLocked,
		msgToEarnCurrency,
		msgOKNowUseRef,
		msgRememberRepeat,
		msgRepeatInblue,
		msgDeliverSapphire,
		msgDeliveriesAreSent,
		msgSelectSapphireCrys,
		msgAsWiththeRefinery,
		msgWatchYourCounter,
		msgDeliverFiveCrystals,
		msgPlentyOfCurrency,
		msgTurnOffRepeats,
		msgUnlockANewRecipe,
		msgHoldRMBDownOnMenu,
		msgOopsYouNeedCurrecy,
		msgGreatNowBigger,
		msgHarvestRefineNew,
		msgEnsureRepeatOff,
		msgLMBBlueRepeatOff,
		msgCoolHarvestBigger,
		msgBiggerSpeedUp,
		msgOnceCabAndAIMod,
		msgSnapshotButton,
		msgBuildRotateCamera,
		msgCantPickupResource,
		msgBehemothComing,
		msgBehemothHere,
		msgOpenRefineryToPin,
		msgFindWoodBiofuelRecipe,
		msgClickTheRepeatButton,
		msgOKLetsEarnMoney,
		msgLetsSellBackToEarth,
		msgHarvestChunkOfCoal,
		msgRightClickDeliveryCannon,
		msgScrollDownToFindCoal,
		msgGreatCoalIsBlasted,
		msgFindTheEmAndTheAl,
		msgWhenAnOrderIsPlaced,
		msgScrollDownTheList,
		msgNoticeTheRecipeIsLocked,
		msgTheRecipeCostsToUnlock,
		msgNowClickTheThimble,
		msgGoCollectAlamantia,
		msgGoCollectEmerald,
		msgOhItLooksLikeYou,
		msgFindAlamanInTheList,
		msgFindEmeraldInTheList,
		msgToDiscoverMore,
		msgWaveStart,
		msgProtectThePresents,
		msgWaveCompleteRebuild,
		msgPresentsTaken,
		msgPresentLostSingular,
		msgPresentsLostPlural,
		msgAllPresentsLost,
		msgANewHelper,
		msgHelperLost,
		msgWaveCounter,
		msgPresentsRemainingCounter,
		msgMerryChristmas,
		msgConclusionScores,
		msgRetryButton,
		msgExitButton,
		msgRebuildQuickly,
		msgConclusionScoresDied,
		msgHoldSpaceToFire,
		msgGameOverDemo,
		msgToInvade,
		msgReceiversAutoCollect,
		msgDropOffPoint,
		msgDeliveryCannonsSellItems,
		msgPaidInCurrency,
		msgConnectToReceiversAndConveyors,
		msgSilosStoreItems,
		msgEndOfTheLine,
		msgRefineriesTurnLesserItems,
		msgTheyTakeTime,
		msgConnectTheseTogether,
		msgConveyorsTakeItems,
		msgGeneratorsConsumeFuel,
		msgChargeConnectedBatteries,
		msgWoodAndCoalAreFuelItems,
		msgBatteriesChargeUp,
		msgTheyCanPowerShields,
		msgConnectToGenerators,
		msgShieldsEmitProtectiveBubble,
		msgKeepThemPowered,
		msgFabricatorsFuseTwoItems,
		msgOnesWithTwoSlots,
		msgWatchOutGuardian,
		msgGuardiansDefend,
		msgSomethingInteresting,
		msgThisIsPing,
		msgThisIsPeggy,
		msgLookRadar,
		msgWhenRadarOnTech,
		msgTheMiniMap,
		msgLookAtThoseNewBlocks,
		msgTheCab,
		msgTheAIModule,
		msgTheAnchor,
		msgTryMakingNewTech,
		msgMakeItBigger,
		msgRememberSwitchFocus,
		msgDontForgetWheels,
		msgNowYoureReady,
		msgHitSnaphshot,
		msgIfYouChooseToInvade,
		msgNoteYouNeedTwitter,
		msgWhoopsSwitchingTank,
		msgGrabAndAttachBlock,
		msgYouCanRedesignAnyTime,
		msgMoreEnemies,
		msgBuildUpToFightBigger,
		msgBuildWithoutBeam,
		msgHoldToShowInfo,
		msgMouseOverTitle,
		msgCongratsDiscoveredBlock
	}
	/// <summary>
	/// Menu labels, disclaimers and user-profile strings share one numbering, and
	/// msgIncompatibleGameSave is the last member. Anything added after it leaves all earlier
	/// numbers unchanged.
	/// </summary>
	public enum MenuMain
	{
		menuStartNewGame,
		menuContinueGame,
		menuChallenges,
		menuRaD,
		menuOptions,
		menuExit,
		menuLoadLocal,
		menuLoadCommunity,
		menuPause,
		menuResume,
		menuEndGame,
		menuSaveGame,
		menuRestartGame,
		menuLoadNew,
		menuOnQuitMainGame,
		menuOnQuitChallenge,
		menuQuitGame,
		menuYes,
		menuNo,
		menuLoadingVehicles,
		menuLoadingFromTwitter,
		menuLoadingNotFound,
		menuSave,
		menuContinueFromSaved,
		/// <summary>
		/// These language-select labels are separate entries from the Languages enum, so their
		/// numbers have no tie to Languages values; for example, menuLanguageSelectEnglish is 24
		/// while Languages.English is 0.
		/// </summary>
		menuLanguageSelectEnglish,
		menuLanguageSelectUS_English,
		menuLanguageSelectFrench,
		menuLanguageSelectItalian,
		menuLanguageSelectGerman,
		menuLanguageSelectSpanish,
		menuLanguageSelectRussian,
		menuLanguageSelectPolish,
		disclaimerWelcomeToTerraTechBeta,
		disclaimerWelcomeToTerraTechEarlyAccess,
		disclaimerVersion,
		disclaimerNotFinished,
		disclaimerMakeVideos,
		disclaimerTwitchInfo,
		disclaimerValveLegalText,
		disclaimerPayloadLegalText,
		userProfileCurrentUser,
		userProfileAddNewUser,
		upsellGetRAndDPack,
		userProfileCurrentPlayer,
		userProfileAddNewPlayer,
		userProfilePlayerName,
		userProfileEnterPlayerName,
		userProfileAdd,
		msgIncompatibleGameSave
	}

	/// <summary>
	/// Options-screen labels, numbered from menuOptionsGraphics at 0 to menuOptionsAntiAliasing at
	/// 19.
	/// </summary>
	public enum MenuOptions
	{
		menuOptionsGraphics,
		menuOptionsSound,
		menuOptionsControls,
		menuOptionsCamera,
		menuOptionsMusicVolume,
		menuOptionsSFXVolume,
		menuOptionsSave,
		menuOptionsHorizontalSensitivity,
		menuOptionsVerticalSensitivity,
		menuOptionsInvertY,
		menuOptionsResolution,
		menuOptionsQuality,
		menuOptionsDOF,
		menuOptionsHDR,
		menuOptionsFog,
		menuOptionsSSAO,
		menuOptionsFullscreen,
		menuOptionsCameraSpring,
		menuOptionsDisableControllers,
		menuOptionsAntiAliasing
	}

	/// <summary>
	/// Challenge labels, numbered from menuSumoFightAuto at 0 to menuRestartXmasDefense at 14.
	/// </summary>
	public enum MenuChallenges
	{
		menuSumoFightAuto,
		menuSumoFightLocal,
		menuSumoDesign,
		menuRacing,
		menuFlaying,
		menuSumoVersus,
		menuSumoRanked,
		menuSumo,
		menuRestartFlying,
		menuRestartRacing,
		menuRestartSumo,
		menuRestartRaD,
		menuSumoRankedMatch,
		menuXmasDefense,
		menuRestartXmasDefense
	}

	/// <summary>
	/// Three HUD labels, numbered 0 to 2.
	/// </summary>
	public enum HUD
	{
		HUDBest,
		HUDCurrenSpeed,
		HUDTopSpeed
	}

	public enum Social
	{
		socTweetDefault,
		socTweetSumoDefault,
		socWaitForAuthentication,
		socTwitchConfirm,
		socContinue,
		socCancel,
		socTTUsesTwitter,
		socUseTwitterConfirm,
		socTwitterRequired,
		socAskToContinue
	}

	/// <summary>
	/// Fifteen action labels, numbered 0 to 14, for the key-binding text. They are text keys and
	/// have no link to the numbers in UnityInputKeyCode.
	/// </summary>
	public enum KeyBinding
	{
		keyBindingMoveForward,
		keyBindingMoveBackward,
		keyBindingTurnLeft,
		keyBindingTurnRight,
		keyBindingAttachDetachBlocks,
		keyBindingTurnCamera,
		keyBindingCycleBlockOrientationForwards,
		keyBindingCycleBlockOrientationBackwards,
		keyBindingFireWeapons,
		keyBindingFireBoosters,
		keyBindingPauseGame,
		keyBindingToggleBuildMode,
		keyBindingBuildModeTurnCameraLeft,
		keyBindingBuildModeTurnCameraRight,
		keyBindingTakeScreenshot
	}

	/// <summary>
	/// msgInvasionIn1Minute and msgInvasionIn1Second come after the other members, at 6 and 7,
	/// rather than beside the N-minute and N-second forms at 1 and 2.
	/// </summary>
	public enum InGameMessages
	{
		msgInvaderComing,
		msgInvasionInNMinutes,
		msgInvasionInNSeconds,
		msgYouHaveBeenInvaded,
		msgYouDefeatedInvader,
		msgYouWereDefeatedByInvader,
		msgInvasionIn1Minute,
		msgInvasionIn1Second
	}

	/// <summary>
	/// Members take the names of UnityEngine.KeyCode values but number from 0 in this order
	/// (Backspace 0, Tab 1). KeyCode uses other numbers (KeyCode.Backspace is 8), so a conversion
	/// between the two has to go by name, not by integer cast.
	/// </summary>
	public enum UnityInputKeyCode
	{
		Backspace,
		Tab,
		Clear,
		Return,
		Pause,
		Escape,
		Space,
		Exclaim,
		DoubleQuote,
		Hash,
		Dollar,
		Ampersand,
		Quote,
		LeftParen,
		RightParen,
		Asterisk,
		Plus,
		Comma,
		Minus,
		Period,
		Slash,
		Alpha0,
		Alpha1,
		Alpha2,
		Alpha3,
		Alpha4,
		Alpha5,
		Alpha6,
		Alpha7,
		Alpha8,
		Alpha9,
		Colon,
		Semicolon,
		Less,
		Equals,
		Greater,
		Question,
		At,
		LeftBracket,
		Backslash,
		RightBracket,
		Caret,
		Underscore,
		BackQuote,
		A,
		B,
		C,
		D,
		E,
		F,
		G,
		H,
		I,
		J,
		K,
		L,
		M,
		N,
		O,
		P,
		Q,
		R,
		S,
		T,
		U,
		V,
		W,
		X,
		Y,
		Z,
		Delete,
		Keypad0,
		Keypad1,
		Keypad2,
		Keypad3,
		Keypad4,
		Keypad5,
		Keypad6,
		Keypad7,
		Keypad8,
		Keypad9,
		KeypadPeriod,
		KeypadDivide,
		KeypadMultiply,
		KeypadMinus,
		KeypadPlus,
		KeypadEnter,
		KeypadEquals,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow,
		Insert,
		Home,
		End,
		PageUp,
		PageDown,
		F1,
		F2,
		F3,
		F4,
		F5,
		F6,
		F7,
		F8,
		F9,
		F10,
		F11,
		F12,
		F13,
		F14,
		F15,
		Numlock,
		CapsLock,
		ScrollLock,
		RightShift,
		LeftShift,
		RightControl,
		LeftControl,
		RightAlt,
		LeftAlt,
		RightApple,
		RightCommand,
		LeftApple,
		LeftCommand,
		LeftWindows,
		RightWindows,
		AltGr,
		Help,
		Print,
		SysReq,
		Break,
		Menu,
		/// <summary>
		/// Mouse0 and Mouse1 share the same numbering as the keyboard keys, at the end of the list.
		/// </summary>
		Mouse0,
		Mouse1
	}

	/// <summary>
	/// Lists the same members in the same order as ChunkDescription, so one integer picks a chunk's
	/// name in one bank and its description in the other. Adding a chunk to only one of them, or at
	/// a different position, breaks that pairing.
	/// </summary>
	public enum ChunkName
	{
		Wood,
		Stone,
		SapphireOre,
		AlamantiaOre,
		Coal,
		Oil,
		Sap,
		Biofuel,
		Rubber,
		AlamantiaIngot,
		GoldOre,
		GoldIngot,
		SteliusOre,
		SteliusIngot,
		TitusOre,
		TitusIngot,
		GunPowder,
		Sulphur,
		Acid,
		SapphireCrystal,
		RubyOre,
		RubyCrystal,
		EmeraldCrystal,
		EmeraldOre,
		AmethystCrystal,
		AmethystOre,
		DiamondOre,
		DiamondCrystal,
		Plastic,
		IroniteOre,
		IroniteIngot,
		/// <summary>
		/// The four ChristmasPresent entries sit between IroniteIngot and LuftianOre. Every chunk
		/// after them takes its number from their count.
		/// </summary>
		ChristmasPresent1,
		ChristmasPresent2,
		ChristmasPresent3,
		ChristmasPresent4,
		LuftianOre,
		LuftianCrystal,
		PlumbiusOre,
		PlumbiusIngot,
		Monolite,
		BlackPowder,
		Silicus,
		RocketFuel,
		DinkalineOre,
		DinkalineIngot,
		RubianOre,
		RubianCrystal,
		EredianCrystal,
		EredianOre,
		CarbalineOre,
		CarbalineCrystal
	}

	/// <summary>
	/// Mirrors ChunkName entry for entry; for example, Coal is 4 in both.
	/// </summary>
	public enum ChunkDescription
	{
		Wood,
		Stone,
		SapphireOre,
		AlamantiaOre,
		Coal,
		Oil,
		Sap,
		Biofuel,
		Rubber,
		AlamantiaIngot,
		GoldOre,
		GoldIngot,
		SteliusOre,
		SteliusIngot,
		TitusOre,
		TitusIngot,
		GunPowder,
		Sulphur,
		Acid,
		SapphireCrystal,
		RubyOre,
		RubyCrystal,
		EmeraldCrystal,
		EmeraldOre,
		AmethystCrystal,
		AmethystOre,
		DiamondOre,
		DiamondCrystal,
		Plastic,
		IroniteOre,
		IroniteIngot,
		ChristmasPresent1,
		ChristmasPresent2,
		ChristmasPresent3,
		ChristmasPresent4,
		LuftianOre,
		LuftianCrystal,
		PlumbiusOre,
		PlumbiusIngot,
		Monolite,
		BlackPowder,
		Silicus,
		RocketFuel,
		DinkalineOre,
		DinkalineIngot,
		RubianOre,
		RubianCrystal,
		EredianCrystal,
		EredianOre,
		CarbalineOre,
		CarbalineCrystal
	}

	/// <summary>
	/// Twelve entries, matched position by position with SceneryDescription; for example, CoalSeam
	/// is 6 in both.
	/// </summary>
	public enum SceneryName
	{
		ConeTree,
		ShroomTree,
		SmokerRock,
		DesertRock,
		SapphireCrystal,
		SapphireShard,
		CoalSeam,
		OilSpring,
		AlamantiaSeam,
		EmeraldShard,
		RubyShard,
		TitusSeam
	}

	/// <summary>
	/// Must keep the same order as SceneryName for that pairing to hold.
	/// </summary>
	public enum SceneryDescription
	{
		ConeTree,
		ShroomTree,
		SmokerRock,
		DesertRock,
		SapphireCrystal,
		SapphireShard,
		CoalSeam,
		OilSpring,
		AlamantiaSeam,
		EmeraldShard,
		RubyShard,
		TitusSeam
	}

	/// <summary>
	/// Block keys paired by position with BlockDescription, starting with GSOAIController_111 at 0
	/// and GSOBaseFixed_212 at 1.
	/// </summary>
	public enum BlockNames
	{
		GSOAIController_111,
		GSOBaseFixed_212,
		GSOAnchorRotating_111,
		GSOBlock_111,
		GSOBlock_112,
		GSOBlock_112Weak,
		GSOBooster_112,
		GSOCannonTurret_111,
		GSOCockpit_111,
		GSODeliveryCannon_222,
		GSODispenserMini_111,
		GSOFabricator_222,
		GSOFixedDrill_112,
		GSOFuelTank_121,
		GSOHoverJet_111,
		GSOLaserFixed_111,
		GSOLaserForward_111,
		GSOMGunFixed_111,
		GSOMortarFixed_211,
		GSOPlough_311,
		GSOPowerSource_222,
		GSORadar_111,
		GSOReceiver_312,
		GSORefinery2_211,
		GSOSteeringThruster_111,
		GSOStoreBlocks_222,
		GSOStoreResources_222,
		GSOTrack_112,
		GSOTractorMini_111,
		GSOTractorPad_212,
		GSOWheel_111,
		GSOWheelSmall_111,
		GSOWheelTall_121,
		GCBlock_222,
		GCBlock_224,
		GCBlock_424,
		GCBlockGirder_224,
		GCCockpit_221,
		GCCockpit_222,
		GCCockpit_224,
		GCDiggerScoop_433,
		GCJackHammer_244,
		GCMagnetCrane_255,
		GCRamSpike_223,
		GCTrack_324,
		GCTractorPad_414,
		GCTripleBore_234,
		GCWheel_232,
		GCWheelMega_344,
		GCWheelMetal_332,
		GSOFan_221,
		GSOFuelTank_222,
		EXPGyro_111,
		EXPHover_212,
		EXPLandingGear_111,
		EXPLongScanner_121,
		EXPMediumCannon_222,
		EXPMediumMachineGun_121,
		GSOMegaBooster_112,
		EXPMiniMortar_111,
		EXPScrapMagnet_222,
		GSOWingLeft_312,
		GSOWingMini_311,
		GSOWingRight_312,
		GSOWingTail_122,
		VENBlock_111,
		VENBlock_112,
		VENBooster_111,
		VENCockpit_111,
		VENFlameThrower_121,
		VENFrontWing_311,
		VENFuelTank_222,
		VENHydraulicRamSmall_111,
		VENMGun_112,
		VENRPGLauncher_122,
		VENSpinnakerLauncher_111,
		VENWheel_211,
		VENWheel_222,
		VENWing_322,
		VENWingSmall_211,
		EXPScrapMagnetMini_111,
		GSOStoreBlocksAnchored_222,
		SPEBeardWhite_111,
		SPEBeardGreen_111,
		SPEHatRed_111,
		SPEHatGreen_111,
		GSOWheelStabiliser_111,
		VENNoseProp_331,
		EXPOspreyProp_222,
		EXPWheelHub_111,
		EXPBracketDeck_111,
		EXPBracketRightAngle_111,
		EXPBlockHalfNoAP_111,
		EXPBlockLongHalfNoAP_211,
		EXPBlockHalfCornerNoAP_111,
		EXPArmourPlateSmall_111,
		EXPArmourPlateMedium_211,
		EXPArmourPlateLarge_222,
		EXPPloughCowCatcher_321,
		EXPArmourPlateCab_111,
		/// <summary>
		/// GSO entries from here on sit after EXP and VEN entries rather than beside the other GSO
		/// blocks. Regrouping them by prefix would renumber them and every entry between.
		/// </summary>
		GSOConveyor_111,
		GSOConveyorReverse_111,
		GSOConveyorCross_111,
		GSORefinery1_111,
		EXPBaseCollector_111,
		GSOSilo_111,
		GSOReceiver_111,
		EXPBaseLoader_111,
		EXPBaseTransporter_111,
		GSOGenerator_111,
		EXPBaseTractorPad_111,
		EXPBaseTractorPad_212,
		GSOSilo_212,
		GSOSilo_313,
		GSODeliCannon_111,
		GSOShield_111,
		GSOBattery_111,
		GSOFabricator2_211,
		EXPBlock_311,
		EXPBlock_411,
		EXPBlock_511,
		GSOAnchorFixed_111,
		GSORegen_111,
		GSOFabricator3_212,
		GSOFabricator4_212,
		GSOGenerator_212
	}

	/// <summary>
	/// Same members in the same order as BlockNames, so one index gives both a block's name and its
	/// description.
	/// </summary>
	public enum BlockDescription
	{
		GSOAIController_111,
		GSOBaseFixed_212,
		GSOAnchorRotating_111,
		GSOBlock_111,
		GSOBlock_112,
		GSOBlock_112Weak,
		GSOBooster_112,
		GSOCannonTurret_111,
		GSOCockpit_111,
		GSODeliveryCannon_222,
		GSODispenserMini_111,
		GSOFabricator_222,
		GSOFixedDrill_112,
		GSOFuelTank_121,
		GSOHoverJet_111,
		GSOLaserFixed_111,
		GSOLaserForward_111,
		GSOMGunFixed_111,
		GSOMortarFixed_211,
		GSOPlough_311,
		GSOPowerSource_222,
		GSORadar_111,
		GSOReceiver_312,
		GSORefinery2_211,
		GSOSteeringThruster_111,
		GSOStoreBlocks_222,
		GSOStoreResources_222,
		GSOTrack_112,
		GSOTractorMini_111,
		GSOTractorPad_212,
		GSOWheel_111,
		GSOWheelSmall_111,
		GSOWheelTall_121,
		GCBlock_222,
		GCBlock_224,
		GCBlock_424,
		GCBlockGirder_224,
		GCCockpit_221,
		GCCockpit_222,
		GCCockpit_224,
		GCDiggerScoop_433,
		GCJackHammer_244,
		GCMagnetCrane_255,
		GCRamSpike_223,
		GCTrack_324,
		GCTractorPad_414,
		GCTripleBore_234,
		GCWheel_232,
		GCWheelMega_344,
		GCWheelMetal_332,
		GSOFan_221,
		GSOFuelTank_222,
		EXPGyro_111,
		EXPHover_212,
		EXPLandingGear_111,
		EXPLongScanner_121,
		EXPMediumCannon_222,
		EXPMediumMachineGun_121,
		GSOMegaBooster_112,
		EXPMiniMortar_111,
		EXPScrapMagnet_222,
		GSOWingLeft_312,
		GSOWingMini_311,
		GSOWingRight_312,
		GSOWingTail_122,
		VENBlock_111,
		VENBlock_112,
		VENBooster_111,
		VENCockpit_111,
		VENFlameThrower_121,
		VENFrontWing_311,
		VENFuelTank_222,
		VENHydraulicRamSmall_111,
		VENMGun_112,
		VENRPGLauncher_122,
		VENSpinnakerLauncher_111,
		VENWheel_211,
		VENWheel_222,
		VENWing_322,
		VENWingSmall_211,
		EXPScrapMagnetMini_111,
		GSOStoreBlocksAnchored_222,
		SPEBeardWhite_111,
		SPEBeardGreen_111,
		SPEHatRed_111,
		SPEHatGreen_111,
		GSOWheelStabiliser_111,
		VENNoseProp_331,
		EXPOspreyProp_222,
		EXPWheelHub_111,
		EXPBracketDeck_111,
		EXPBracketRightAngle_111,
		EXPBlockHalfNoAP_111,
		EXPBlockLongHalfNoAP_211,
		EXPBlockHalfCornerNoAP_111,
		EXPArmourPlateSmall_111,
		EXPArmourPlateMedium_211,
		EXPArmourPlateLarge_222,
		EXPPloughCowCatcher_321,
		EXPArmourPlateCab_111,
		GSOConveyor_111,
		GSOConveyorReverse_111,
		GSOConveyorCross_111,
		GSORefinery1_111,
		EXPBaseCollector_111,
		GSOSilo_111,
		GSOReceiver_111,
		EXPBaseLoader_111,
		EXPBaseTransporter_111,
		GSOGenerator_111,
		EXPBaseTractorPad_111,
		EXPBaseTractorPad_212,
		GSOSilo_212,
		GSOSilo_313,
		GSODeliCannon_111,
		GSOShield_111,
		GSOBattery_111,
		GSOFabricator2_211,
		EXPBlock_311,
		EXPBlock_411,
		EXPBlock_511,
		GSOAnchorFixed_111,
		GSORegen_111,
		GSOFabricator3_212,
		GSOFabricator4_212,
		GSOGenerator_212
	}
}

/// <summary>
/// Serializable, so Unity saves the bank and ID with whatever component holds it, such as
/// UILocalisedText.m_String. As a struct, its default is bank BlockNames with ID 0, never null.
/// </summary>
[Serializable]
public struct LocalisedString
{
	[SerializeField]
	public LocalisationEnums.StringBanks m_StringBank;
	/// <summary>
	/// A plain int, so nothing ties it to the enum of the chosen bank; any value outside that
	/// enum's range is accepted here.
	/// </summary>
	[SerializeField]
	public int m_StringID;
	/// <summary>
	/// Read-only views of the two fields. The fields themselves are public, so other code can still
	/// assign them directly.
	/// </summary>
	public LocalisationEnums.StringBanks Bank
	{
		get
		{
			return this.m_StringBank;
		}
	}
	public int StringID
	{
		get
		{
			return this.m_StringID;
		}
	}
}

/// <summary>
/// Needs a UnityEngine.UI.Text on the same GameObject, because Start looks that component up and
/// UpdateText writes the localised string into it.
/// </summary>
public class UILocalisedText : MonoBehaviour
{
	/// <summary>
	/// Set in the Inspector; selects which bank and entry this component displays.
	/// </summary>
	public LocalisedString m_String;
	/// <summary>
	/// Assigned in Start, so it is null before Start runs, and an earlier call to UpdateText takes
	/// the error branch.
	/// </summary>
	private Text m_Text;

	/// <summary>
	/// Takes an int only to match the Action&lt;int&gt; that OnLanguageChanged expects. The
	/// argument is ignored, and the string is fetched afresh from the manager each time.
	/// </summary>
	public void UpdateText(int notUsed)
	{
		// Unity's bool conversion on a component is false both when it is null and when it has
		// been destroyed, so either case logs the error below.
		if (this.m_Text)
		{
			// With no Localisation manager, the text is left unchanged and nothing is logged.
			if (Singleton.Manager<Localisation>.inst != null)
			{
				this.m_Text.text = Singleton.Manager<Localisation>.inst.GetLocalisedString(this.m_String.Bank, this.m_String.StringID);
			}
		}
		else
		{
			d.LogError(new object[]
			{
				"UILocalisedText - Must be on a UIText Element"
			});
		}
	}

	public void Start()
	{
		// Must come before the first UpdateText, which reads this field.
		this.m_Text = base.gameObject.GetComponent<Text>();
		// Shows the current language at once instead of waiting for a change; the 0 only fills the
		// unused parameter.
		this.UpdateText(0);
		// Subscribes only if the manager exists right now. If the manager appears later, this
		// component keeps whatever text it had and does not follow language changes.
		if (Singleton.Manager<Localisation>.inst != null)
		{
			// From here on, each OnLanguageChanged event re-runs UpdateText, so the shown text
			// follows the selected language.
			Singleton.Manager<Localisation>.inst.OnLanguageChanged.Subscribe(new Action<int>(this.UpdateText));
		}
	}
}
