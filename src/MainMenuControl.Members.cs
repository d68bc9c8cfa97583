// MainMenuControl's members that its files use and no file of src declared: the state the menu's
// slices share, and the few helpers that no slice holds under any name.
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MainMenuControl : MonoBehaviour
{
	// Update (.11): the once-per-load language notice, the popup swipe and the once-a-second step.
	bool HEOMPJHLAAL = true;
	float KEJODDLPOLD, IDADONPAPIJ;
	Vector3 GPAGJICDNIO;

	// A tribune tap: the icons fly to the labels from this time while the flag is set.
	bool BGDCBGGKHAI;
	float PLLFGOMGJIG;

	// Taps and drags on the map and the screens.
	Touch HJAACKIBJIM, PHPBLKBLHMO, lastTouch;
	Vector3 FDPDAPJPFPK, CJOMLMDHDKH, MPMKFAHOHAK, BJFOMNFDAFB, HMPICNDHAEG;
	float CDPNGKEMMNG, LBEKKJIKOPB, EPJCACPKCLP;
	bool MHFEIFFMGKK, INDCFCGKNAD;

	// Map units per dragged pixel: the orthographic view is 2 x size high, and the map follows the
	// finger, so the camera moves the other way.
	float AFBINNFOHLO
	{
		get { return -2f * mapCamera.orthographicSize / Mathf.Max (1, Screen.height); }
	}

	// The map camera: zoom-in progress (0 when the map opens), zoom-out progress (0 when it closes)
	// from the size it had, the screen's aspect and its place between 16:9 and the widest screens.
	float FKMDIKPIEDP, unZoomTValue = 1f, startingMapZoomLevel, AspectRatio, resolutionMod, lerp;
	Vector3 newcameravel, cameravelocity, wantedcameravel, CHDKGNHCHPC, EBDMLKCJDKO, DDKPBAHLHNE, mapPanningVelocity;
	Vector3 touchStartCameraPos, mainmenuOilLocalPos, mainmenuDollarLocalPos;
	float tapEndTime, mapUiAlpha = 1f, lastNotificationTime, lastZoomTime;
	bool mapTouchStarted, goToMainMenu;

	// The screens that the back buttons return to.
	ScreenState screenStateBeforeIAP, screenStateBeforeBuyingVessel, exchangeMarketFrom, BuyOilUiExchangeMarketFrom;

	// Set by a cloud restore; the reloaded menu then opens the settings and tells the player.
	public static bool isBackUpRequried;

	// Tribunes and tutorial targets on the map.
	DollarTribuneScript tut1UiParent;
	OilTribuneScript EHJAGEPLIFO;
	Transform DEPGONJNPLN, tuteOilIconTrans;
	StratLocIcon iconTutScript;
	OilFieldIcon oilFieldTutScript;
	ButtonScript CBLHFHOCBNC;
	bool aimatingTreasureAtStart;

	// Multiplayer: the tier and kinds picked, the oil they cost and the room size (players).
	int chosenTierNo = 1, costEnter, SavedGameTypeInTheGlobalMenu = 2, GOHEBJPAEHC;
	bool shipChosen, submarineChosen, MAHACPMMJLN, FBIIIAJJBLK, singlePlayerVesselTierOverWritten;
	bool waitingForMultiplayerConnection, isConnectingToMPlay, allowPhotonToReset, isJoiningMPMode, isLobbyJoined, BGKLHMHCHCK;
	bool backFromVesselSelection, vesselSelectionedInMainMenu, LoadingRoomWaitBool;
	int rSelected, indexOfMPRoomToJoin, NLNKAJGOAMG, NumberOfRoomsAvailable, ProcessButtonCounterForDis, roomCountWithFilterOn;
	float lastTimeSmartFoxCallingOnScreen, beginTimeForJoiningRoom, LoadingRoomWaitiingTime;
	Vector3 OilScaleMps = Vector3.one;
	List<MPRoomIconScript> mpRoomIcons, mpRoomIconsFiltered;
	List<MPRoomIconScript> inActiveRoomIcons = new List<MPRoomIconScript> (), listOfRoomIconsForPlayer = new List<MPRoomIconScript> ();
	List<GameObject> mpRoomGameObjects, roomsActiveGameObjicons = new List<GameObject> ();
	MPRoomIconScript playerRoomObjIcon;

	// Settings and language.
	bool playerSetting, normalSwitchState, isComingFromSettingScreen, graphicSettingPanelOpen, jogettingDone, getChangedFirst = true;
	List<string> supportedLanguage, DEBBKHLACLO;

	// Repairs and rewarded ads.
	VesselHolderScript shipInfoScriptRef;
	int RewardedPopUpAmountDollor, currentLevelReqOil;
	public GameObject adsRemoverPopUp;

	// SaveLastGameInfo's snapshot.
	int oldMoney, oldOil, oldProgress;
	bool oldPlayerThanked;
	string oldPlayerStratLocations, oldOilFields;

	// Scene-set looks of the tier tabs.
	public string tier1_tabSprite, tier2_tabSprite, tierLockSprite, tier2LockClickedSprite;
	public Color btnSelectedColor = Color.white, btnUnSelectedColor = Color.gray;

	// getCurrentMissionType's flags and the ShowPlayerData test panel's fields.
	bool isbreakoutmission, iscounqueroilwelllocation, iscounquerstratloc, isconvoyambushmission, isconvoyescortmission, isdefendoilwelllocation, isdefendstratlocmission, isstorymission, istreasurehuntmission;
	bool playerThanked, ConquerStrategicLocation, DefendStrategicLocation, ConquerOilWellLocation, ConvoyAmbush, ConvoyEscort, TreasureHuntMission, BreakOutMission, DefendOilWellLocation, StoryMission;
	int tutorialProgress, levelNoToBeAdded, currentMoneyforCheck, currentOilforCheck, selectedVariants;
	string islandsCounquered = "", oilFieldsConqured = "";

	// The currency labels get their button backgrounds on every screen but the map.
	void enableNeededLabelsGUI (bool on)
	{
		buttonoillabelBg.enabled = on;
		buttondollarlabelBg.enabled = on;
	}

	void enableDisableCharacter (bool mapShown)
	{
		enableNeededLabelsGUI (!mapShown);
	}

	void enableDisableTimerLabelMP (bool on)
	{
		NGUITools.SetActive (loadingRoomsInfo.gameObject, on);
	}

	// The repair price is the class's full repair cost times the share of health lost.
	int GetRepairCost (float health, float maxHealth, int repairCost)
	{
		return maxHealth > 0f ? Mathf.CeilToInt (Mathf.Clamp (repairCost * (maxHealth - health) / maxHealth, 0f, repairCost)) : 0;
	}

	OilFieldParameters GetOilFieldParametersFromStratLocIndex (int index)
	{
		return GetOilFieldParameters (GetOilFieldsIdConnectedToStratLocLoc (stratLocParameters [index].stratLocId));
	}

	bool DoesStrategicLocationHasOil (int index)
	{
		return GetOilFieldParametersFromStratLocIndex (index) != null;
	}

	// A 1-based variant of the level, other than the one last played there when there is a choice.
	int ReturnAValidLevelVariant (int stratLocId, LevelType levelType)
	{
		int count = ABFLAAPJLMF (stratLocId, levelType);
		if (count <= 1)
			return 1;
		int played = ReturnAValidLevelVariantInHistoryData (stratLocId, levelType);
		if (played < 1 || played > count)
			return UnityEngine.Random.Range (1, count + 1);
		int variant = UnityEngine.Random.Range (1, count);
		return variant >= played ? variant + 1 : variant;
	}

	// An oil field's icon sits at its place relative to its strategic location.
	Vector2 SetRandomOffset (float stratLocId)
	{
		return ReturnStratLocCordinate ((int)stratLocId);
	}

	// The brief's select-fleet step: the tapped mission's fleet slots, then the vessel section with
	// the icons of its fleet type; the section's start button (LoadButton) then calls LoadMission.
	void LoadMissionWithTransition ()
	{
		CallVesselIcons ();
		instantiateVesselHolder (new Vector3 (1, 1, 1));
	}

	void SwitchOffButtons (Vector3 scale)
	{
		foreach (Transform button in topBottomScaleDownButtons)
			button.localScale = scale;
	}

	bool doesTheTypeOfAttackOfLevelIsSurface ()
	{
		return CheckPlayerVesselCountUsingLevel () == FleetType.Ship;
	}

	void RefreshTribuneIcons ()
	{
		UpdateStratLocIndicators ();
		UpdateOilFieldOilBar ();
	}

	// A location's boss is its oil well: done when the player holds it or there is none.
	bool IsBossComplete (int index)
	{
		return !DoesStrategicLocationHasOil (index) || isOilFieldPresent (GetOilFieldsIdConnectedToStratLocLoc (stratLocParameters [index].stratLocId));
	}

	bool IsStratLocComplete (int stratLocId)
	{
		return !CheckStraLocStatus (stratLocId);
	}

	void MarketplaceTabButtonClicked (bool open)
	{
		if (open)
			SetupVesselsPlayerCanBuy ();
	}

	// The first start of a day pays the daily reward.
	void CheckDailyReward ()
	{
		string today = DateTime.Now.ToString ("yyyyMMdd");
		if (PlayerPrefs.GetString ("DailyRewardDay", "") == today)
			return;
		PlayerPrefs.SetString ("DailyRewardDay", today);
		playerData.dollars += G.dailyRewardValue;
		SavePlayerData ();
	}

	// A tapped multiplayer holder lists the chosen tier's vessels of its kind.
	public void VesselHolderSelected (MPVesselHolderScript holder)
	{
		bool submarine = holder == mpSelectedSubmarineHolder;
		if (chosenTierNo == 2)
			ShowVesselButtonList (submarine ? tier2SubmarineButtons : tier2ShipButtons);
		else if (chosenTierNo == 3)
			ShowVesselButtonList (submarine ? tier3SubmarineButtons : tier3ShipButtons);
		else
			ShowVesselButtonList (submarine ? tier1SubmarineButtons : tier1ShipButtons);
	}

	// AnalyseWhatCharactersAreAdded's helpers: the menu has no shield numbers or infantry to show.
	void EnableShieldNumberToShow (int number)
	{
	}

	void DisableNumsNotShow (string name)
	{
	}

	int GetInfanterylo (int id, InfanteryType type)
	{
		return 0;
	}

	int GetInfanteryBought (int id, InfanteryType type)
	{
		return 0;
	}
}

// The menu's shorthand for switching a button on or off.
public static class MenuGameObjectExtensions
{
	public static void setRelativeActive (this GameObject gameObject, bool state)
	{
		NGUITools.SetActive (gameObject, state);
	}
}
