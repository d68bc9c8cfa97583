/*
 * Holds the main menu's shared state for a Unity scene: inspector-assigned screens, popups,
 * labels, sprites and prefabs, the loaded player, multiplayer and graphics data, and private
 * camera, touch and selection state. Button handlers change that state directly. Closing the gift
 * popup credits oil and saves both player data sets, the not-enough-oil button swaps the visible
 * screens for the purchase screen, and the graphics handlers edit graphicSettingData and then save
 * it. GetStratLocInPathWay narrows strategic locations down to locked ones next to the player's
 * holdings, and UIStartLevelGenerator spawns one map button per current level entry. Popup closers
 * keep PopupOpen and blackBG in step, and playerData must be set before the level generator or the
 * pathway search runs, since both dereference it without checks.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;
using UnityStandardAssets.ImageEffects;

public partial class MainMenuControl : MonoBehaviour 
{
	//Static Control
	public static MainMenuControl control;

	//outside gismos
	[Header("Gismos")]
	public float explosionRadius;

	//debug var
	[Header("DebugVar")]	
	public bool GuiSystem;

	//for compareing vessel
	public float maxHealthOfFleet;
	public float maxAttack;
	public float MaxSpeed;
	public float MaxDefence;

	//uiTuning Variable
	public float animationDuration;
	public AnimationCurve animationCurve;
	public AnimationCurve zoomIn_Out;

	//other variable
	public bool PopupOpen = false;
	public InfoButtonType lastButtonType;
	public int lastIndexButtonClicked;
	public List<VesselHolderScript> vhActive;
	public bool lowMoney = false;
	public int lowMoneyVesselCost;
	public bool mapPanning;
	public Vector3 randomMainCampos; 
	public Vector2 currentcameraPos;

	//mapAndCloud
	public GameObject mapAndCloud;
	public GameObject buyShipButton;
	public Transform mapFadeBgTrans;
	public GameObject mapFadeBgGameObj;
	public BlurOptimizedOrtho BlurOptimizedOrthoScript;
    public UISprite mainMenuButtonBG;
	float alpha;
	public bool buttonAnimationPlaying;
	public  BoxCollider VesselCanBuyScroll;
	public UIPanel mapScreenUipanel;
	public AudioSource audioSourceButtonClick;
	public AudioSource tributeSoundEffect;
	public bool loadingofplayerDataDone;

	//Sprites
	[Header("Sprites for missions")]
	public Sprite ConquerOilWellLocationSprite;
	public Sprite ConquerStrategicLocationSprite;
	public Sprite ConvoyAmbushSprite;
	public Sprite ConvoyEscortSprite;
	public Sprite DefendOilWellLocationSprite;
	public Sprite DefendStrategicLocationSprite;
	public Sprite TreasureHuntMissionSprite;
	public Sprite BreakOutMissionSprite;
	public Sprite StoryMissionSprite;
	public Transform mapTargetTrans;

	[Header("sprites for maps")]
	public Sprite fort_icon_blueSprite;
	public Sprite fort_icon_whiteSprite;
	public Sprite oilwell_icon_blueSprite;
	public Sprite oilwell_icon_whiteSprite;

	//Other Camera
	[Header("Camera")]
	public Camera mapCamera;
	public Camera uiCamera;


	//all Prefabs
	[Header("All Prefabs")]
	public GameObject oilFieldPrefab;
	public GameObject stratLocPerfab;
	public GameObject levelbuttonPrefab;
	public GameObject oilTribunePrefab;
	public GameObject dollerTribunePrefab;

	//layerController
	[Header("LayerNumber")]
	public LayerMask buttonLayerNumber;	

	//SerializedObjects
	[Header("Parameter")]
	public StratLocParameters[] stratLocParameters;
	public VesselParameters[] vesselParameters;
	public OilFieldParameters[] oilFieldsParameters;
	public StoryMissionParameters[] storyMissionParameters;
	public StratLocParameters TuteStratLocParameter;
	public OilFieldParameters TuteOilFieldsParameters;
	public LevelParameters tut10LevelParameter ;
	public LevelParameters tut11LevelParameter ;
	public LevelParameters tut12LevelParameter;
	public LevelParameters tut13LevelParameter ;
	public LevelParameters tut14LevelParameter ;
	[Header("savedObject")]
	public PlayerData playerData; 
	/// <summary>
	/// Receives the nick name in PlayerNickNameOnUpdate and the kingRichardGifted flag when the
	/// gift popup is closed.
	/// </summary>
	public PlayerDataMultiplayer playerDataMultiplayer;
	public GameplaySettings gameplaySettingData;
	/// <summary>
	/// Edited in place by the water slider and shadow toggle handlers and written out whole by
	/// GRaphicSettingDataSaving through BinaryFormatter, so its type has to be marked serializable
	/// for that save to work.
	/// </summary>
	public GraphicsSettings graphicSettingData;

	//vessel holder button
	public GameObject vesselIconPlayerCanBuyPrefab;
	public GameObject VesseIconPlayerHasBoughtPrefab;
	public GameObject VesselIcon;

	//all Screen
	[Header("AllScreen")]
	public GameObject mainMenuScreen;
	public GameObject settingScreen;
	public GameObject vesselSectionScreen;
	public GameObject multiplayerSelectionScreen;
	public GameObject vesselBuyScreen;
	public GameObject iapScreen;
	public GameObject exchangeMarketScreen ;
	public GameObject graphicSettingPanel;
	public GameObject playerSettingPanel;
	public GameObject mapGO;
	public GameObject mapGoUI;


	//all referecne needed
	[Header("TranformOfScreen")]
	public Transform mapGoUITran;
	public Transform vesselSectionScreenTran;
	public Transform vesselBuyScreenTran;

	//Different Layers
	[Header("layerGameObjs")]	
	public GameObject iconLayerGameObj;

	[Header("GUIReferences")]
	public Transform mapCameraPanningHolder;
	public UISprite volButton;
	public Transform volButtonTran;
	public Transform defultAnchorTran;
	public Transform settingButtonTrans;
	public Transform FbButtonTran;
	public Transform twitterBottonTrans;
	public Transform googlePlusTrans;	
	public UISlider terrainQualitySlider;
	public UISlider particleEffectsQualitySlider;
	public UISlider waterSettingSlider;
	public UISlider antiAliasingSlider;
	public UISprite imageEffectsSprite;
	public UISprite fishOnSprite;
	public UISprite underWaterPlantsOnSprite;
	public UISprite shadowsOnSprite;
	public UISprite chimneySmokeOnSprite;
	public UISprite viewLimitingCameraSprite;
	public UISprite deckGunFiringRecoilSprite;
	public UISprite deckGunTargetSnappingSprite;
	public UISprite friendlyFireSprite;
	public UISprite directSubmarineControlSprite;
	public GameObject vesselIconPlayerCanBuyContainer;
	public GameObject vesselIconPlayerHasBoughtContainer;
	public ScrollHolder VesselsScrollHolder;
	public ScrollHolder VesselHolderScrollHolder;
	public ScrollHolder VesselsHasBoughtScrollHolder;
	public ScrollHolder VesselsCanbuyScrollHolder;
	public GameObject VesselHolderContainer;
	public GameObject antiAliasingTextGO;
	public List<VesselHolderScript> VesselHolder;
	public Transform VesselsScrollViewHasBoughtContainer;
	public GameObject PopUpQuit;
	public GameObject PopUpdontHaveEnoughtOil;
	public GameObject PopUpDontHaveEnoughVessel;
	public GameObject PopUpDontHaveEnoghtMoney;
	public GameObject PopUpAreYouSureBuyVessel;
	public GameObject PopUpMissonBriefing;
	public GameObject PopUpVesselInfo;
	public UISprite attackBarVesselInfo;
	public UISprite speedBarVesselInfo;
	public UISprite defenceBarVesselInfo;
	public UISprite heathBarVesselInfo;

	public UISprite flaginfo;
	public UILabel nameOfVesselinfo;
	public UISprite attackBarTopVesselInfo;
	public UISprite speedBarTopVesselInfo;
	public UISprite defenceBarTopVesselInfo;
	public UISprite heathBarTopVesselInfo;
	public UILabel headingOfMisson;
	public UILabel briefOfMisson;
	public UILabel shipsCountLabel;
	public UILabel SubmarinesCountLabel;
	public UILabel ReqOilAmoutLabel;
	public UILabel RewardAmountLabel;
	public UISprite missionImage;
	public GameObject RewardAmountLabelGameObj;
	public GameObject reqOilAmoutLabelGameObj;
	public UISprite RewardSpriteMoney;
	public UISprite RewardSpriteOil;
	public GameObject shipSilhouette;
	public GameObject submarineSilhouette;
	public Transform shipSilhouetteTran;
	public Transform submarineSilhouetteTran;
	public UISprite VesselSpriteVesselInfo;
	public UISprite tiernoInfo;
	public UISprite blackBG;
	public UILabel currentLangugae;

	public UISprite buySeletedVesselSprite;
	public UISprite tiernobuyVessel;
	public UISprite buySeletedVesselSpriteVesselBuy;
	public GameObject yesSureButton;
	public UILabel infoLableAreyousuretext;
	public UISprite attackBar;
	public UISprite speedBar;
	public UISprite defenceBar;
	public UISprite heathBar;

	public UISprite flagSure;
	public UISprite lockNunlock;
	public UILabel nameOfVesselSure;
	public UISprite attackBarTop;
	public UISprite speedBarTop;
	public UISprite defenceBarTop;
	public UISprite heathBarTop;
	public UILabel vesselCost;
	public UISlider attackBarVesselBuy;
	public UISlider speedBarVesselBuy;
	public UISlider defenceBarVesselBuy;
	public UISlider heathBarVesselBuy;
	public Sprite red;
	public Sprite green;
	public Transform oilTribuneIconContainer;
	public Transform dollerTribuneIconContainer;
	public Transform oilFieldContainer;
	public Transform stratLocContainer;
	public Transform storyMissionContainer;
	public Transform buttonContainer;
	public Transform levelButtonContainer;
	public GameObject levelButtonContainerGameobject;
	public GameObject VesselUIGrid;
	public GameObject LoadButton;
	public Transform oilLabelPos;
	public Transform dollarLabelPos;
	public Transform playerDataLabesTrans;
	public Transform playerDataLabesContainerMap;
	public Transform playerDataLabesContainerVesselSection;
	public Transform playerDataLabesContainerVesselBuy;
	public GameObject oilAndDollarContainer;
	public Collider oilLabelCollider;
	public Collider dollarLabelCollider;

	//map screen labels label
	public UILabel oilLabel;
	public UILabel dollarLabel;

	//iap screen labels
	public UILabel oilLabelIap;
	public UILabel dollarLabelIap;

	//exchange screen labels 
	public UILabel oilLabelExchange;
	public UILabel dollarLabelExchange;

	//don have oil screen label 
	public UILabel oilLabelDontOil;
	public UILabel dollarLabelDontOil;

	//don have dollar screen label 
	public UILabel oilLabelDontMoney;
	public UILabel dollarLabelDontMoney;

	public UILabel requiredOilamountDontOil;
	public UILabel requiredMoneyAmountDontMoney;
	public UILabel headingDontVessel;
	public UISprite vesselSilhouette;
	public UISprite vesselBuyButtonSprite;
	public UISprite buttonoillabelBg;
	public UISprite buttondollarlabelBg;
	public UISprite buttonoillabelIcon;
	public UISprite buttondollarlabelIcon;
	public GameObject BlurrBg;
	public Transform playerSettingButtonTrans;
	public Transform graphicSettingButtonTrans;
	public UISprite graphicSettingButtonSprite;
	public UISprite playerSettingButtonSprite;
	public UILabel graphicSettingButtonLabel;
	public UILabel playerSettingButtonLabel;
	public UILabel oilToDollarExchangeRate;
	public UILabel dollarToOilExchangeRate;
	public Animator oilLabelExchangeAnimator,dollarLabelExchangeAnimator,oilExchangeRateAnimator,DollarExchangeRateAnimator;
	public GameObject nextButtonInfo;
	public GameObject perviousButtonInfo;
	public GameObject nextButtonBuy;
	public GameObject perviousButtonBuy;
	public GameObject rateUsPopup;
	public GameObject thankYouPopup;
	public GameObject[] nextInfoButtons;
	public GameObject[] prevInfoButtons;
	public Transform[] topBottomScaleDownButtons;
	public UISprite admiralImage;
	public UISprite kingImage;
	public GameObject selectFleetTutorial;
	public GameObject buyVesselTutorial;
	public UILabel buyVesselTutorialText;
	public GameObject missionBriefSelectFleetButton;
	public GameObject missionBriefPlayButton;
	public FocusOnPointTute focusScript;

	//other var
	[Header("Others var")]
	public List<OilTribuneScript> listOfOilTribuneIcon;
	public List<VesselIconButtonScript> listOfVesselIcon;
	public List<VesselHasBoughtScript> listOfVesselIconForHasbought;
	public List<VesselCanBuyButtonScript> listOfVesselIconForCanBuy;
	public List<DollarTribuneScript> listOfDollerTribuneIcon;
	public List<ButtonScript> allMissionButton;

	float cameraZoomTimer;
	bool cameraZooming;
	Vector3 Camerapos;
	Vector3 CamerapanningHolderpos;
	Vector3 zoomIn_OutVec;
	
	float focusTime;
	public GameObject CurrentBuyShipButtonPressed;
	/// <summary>
	/// Private and not marked for serialization, so Unity does not show it in the inspector and
	/// every instance starts from this initializer value.
	/// </summary>
	float camerazoomOutZ = -119f;
	Vector3 averagePos;
	bool haveTouchOcurredInTheScene;
	Touch touchInTheScene;
	Vector3 worldPositionOftouchPhase;
	/// <summary>
	/// Starts at 1, the neutral value for a multiplier.
	/// </summary>
	float multiplyerForGui = 1;
	bool clickedOnFleetScreen;
	public bool nowTouchBegain;
	public bool somebuttonClicked;
	Vector3 camerapos;
	float previousDist;
	float currentDist;
	Vector3 worldPositionOftouchPhase1;
	Vector3 currentTouchPos;
	Vector3 inertia;
	Touch initialTouch;
	ScreenState screenPos;
	ScreenState screens;
	/// <summary>
	/// Private and not serialized, so each new instance starts at MapScreen;
	/// BuyOilDontHaveEnoughtOil also sets it back to MapScreen.
	/// </summary>
	ScreenState screensGoingTo = ScreenState.MapScreen;
	Vector3 startingCameraPos;
	Vector3 cameraTargetPos;
	bool panning, scalling;

	//for tute button
	[Header("tute")]
	public GameObject pointingHandGameObj;
	public Transform pointingHandTrans;
	public Animator pointingHandAnimator;

	ButtonScript selectedButtonScript;
	OilTribuneScript selectedOilTribuneIcon;
	DollarTribuneScript selectedDollerTribuneIcon;
	
	public GameObject laodingScreen;
	public UILabel loadingScreenText;
	
	Transform levelSelectedOilTribune;
	Transform levelSelectedDollerTribune ;

	public int Tute1done;
	public Transform Tute1Trans;
	public Transform Tute2Trans;
	public Transform FocusOn15Trans;

	//control var
	public bool ones;
	public bool Sequence1TuteDone;

	public UILabel messagePopUpLabel;
	public GameObject messagePopUp;
	public GameObject settingsVolumeOnGO; 
	public GameObject settingsVolumeOffGO;

	public Transform mainMenuButtonHolder;
	public GameObject googlePlayGamerServicesHolder;
	public GameObject iosGamerCenterHolder;
	public UILabel[] oilCosts;
	public GameObject videoAdButton;
	public Transform dontHaveEnoughOilButtonHolder;
	public GameObject videoAdButtonForRepair;
	public Transform dontHaveEnoughMoneyButtonHolder;
	public UILabel vesselSelectionFleetRecommendation;
	public UISprite buyVesselsHandIcon;
	public Transform buyVesselsHandIconHolder;
	public List<StratLocIcon> listOfStratLocIcons;
	StratLocIcon selectedStratLocIcon;
	List<OilFieldIcon> listOfoilFieldsIcons ;
	OilFieldIcon selectedOilfieldIcon;
	Vector3 clickedTouchPos;
	float previousTime;
	bool makemovingAllowed;
	float makeMovingAllowedTime;
	List<string> levelsDataStringHolderForMultiplayer;
	/// <summary>
	/// Static, so one value is shared by all instances and it survives this component being
	/// destroyed and created again, unlike the instance fields around it.
	/// </summary>
	static bool onlyOnce = false;
	float Ttime;
	float TtimeDif;
	float TdeltaTime;

	private Vector3 camerapospreviousFrame;

	float currentXposition;
	float currentYposition;
	VesselHolderScript selectedVesselHolder;
	int selectedVesselIndex;
	bool vesselSelected;
	int selectedVesselCost;
	bool buyingVessel;
	bool vesselInfoOpen;
	string selectedVesselName;
	string selectedVesselSpriteName;
	public int onGui_seleted;
	bool rateusPopup;
	bool quitPopUp;
	bool dontHaveOil;
	bool dontHaveEnoughMoney;
	bool makeFocusOn;
	bool tryingForauVid;
	bool canShowadds;
	bool wasNotLoading;
	bool wasNotLoadinglevel;
	int maxPRnking;
	int minRanking;
	bool playAsGuestPopupOn;
	bool playAsGuest;

#region MULTIPLAYER_PROPERTIES

	[Header("Multiplayer Components")]
	// Ask Player For Nick Name//
	public GameObject askPlayerForNickNamePopup;

	//warn screen//
	public GameObject warnPlayersAboutCampaignPopup;

	//gift from king Richard//
	public GameObject giftFromKingRichardPopup;

	//fleet selection warning screen//
	public GameObject fleetSelectionWarningPopup;

	//join waiting screen//
	public GameObject mpRoomJoinWaitingScreen;

	#region BEFORE_DOWNLOAD_COMPONENTS
	public UILabel nickNameAskFromUserLabel;
	public UIInput nickNameAskFromUserInput;
	public Transform tickMarkHolder;
	public Transform areaSelectionHolder;
	public Transform fleetSelectionHolder;
	public Transform selectedFleetHolder;
	public UILabel mpSelectionScreenOilIndicator;
	public Transform mpScreenOilHolder;
	public MPVesselHolderScript mpSelectedShipHolder;
	public MPVesselHolderScript mpSelectedSubmarineHolder;
	public MPScrollHolder mpScrollHolder;

	/// <summary>
	/// Vessel button lists split by tier 1 to 3 and by kind (all vessels, ships only, submarines
	/// only), each created empty inline so none of them starts as null.
	/// </summary>
	public List<GameObject> tier1VesselButtons = new List<GameObject>();
	public List<GameObject> tier2VesselButtons = new List<GameObject>();
	public List<GameObject> tier3VesselButtons = new List<GameObject>();
	public List<GameObject> tier1ShipButtons = new List<GameObject>();
	public List<GameObject> tier2ShipButtons = new List<GameObject>();	
	public List<GameObject> tier3ShipButtons = new List<GameObject>();
	public List<GameObject> tier1SubmarineButtons = new List<GameObject>();		
	public List<GameObject> tier2SubmarineButtons = new List<GameObject>();	
	public List<GameObject> tier3SubmarineButtons = new List<GameObject>();
	public UILabel gameTypeLabel;
	public UISprite tier1BG;
	public UISprite tier2BG;
	public UISprite tier3BG;
	public UISprite tier1Icon;
	public UISprite tier2Icon;
	public UISprite tier3Icon;
	public GameObject lobbyPopup;
	public GameObject NotEnoughOilInfo;

	public UILabel loadingRoomsInfo;
	public GameObject roomsHolder;


	public GameObject socialShareGO;
	public Transform socialShareInternalHolder;
	public UILabel socialShareNotEnoughPlayerText;

	//lobby roomscreen stuffs
	public MPLobbyRoomScrollHolder lobbyScroll;
	public Transform roomParent;
	public GameObject mpRoomPrefab;
	public UILabel lobbyOilIndicator;
	public UISprite lobbyShipIcon;
	public UILabel lobbyShipOilCost;
	public UILabel totalOilcost;
	public UISprite lobbySubmarineIcon;
	public UILabel lobbySubmarineOilCost;
	public UISprite newTextMPButton;
	public Transform newTextMPButtonHolder;
	public Transform quickGameButtonHolder;
	public int[] progressionXps;
	public string[] progressionRanks;
	public UISprite xpBar;
	public UISprite xpBarBG;
	public UILabel playerRank;
	public UILabel playerXpOverNextLevelXp;
	bool isRoomSelected;
	bool quickPlaySelected;
	int currentShipDeviationIndex;
	int currentSubmarineDeviationIndex;
	/// <summary>
	/// Room button lists are private and created inline, so they exist from construction and are
	/// never assigned from the inspector.
	/// </summary>
	List<MPRoomIconScript> listOfAllMPRoomButton = new List<MPRoomIconScript>();
	List<MPRoomIconScript> listOfFoundMPRoomButton = new List<MPRoomIconScript>();
	List<GameObject> MPRoomButtons = new List<GameObject>();
	MPRoomIconScript scriptToBeForcedClicked;
	/// <summary>
	/// Display strings for the four team sizes; being const, they are fixed at compile time and
	/// cannot change at run time.
	/// </summary>
	const string oneVsOne = "1 vs 1";
	const string twoVsTwo = "2 vs 2";
	const string threeVsThree = "3 vs 3";
	const string fourVsFour = "4 vs 4";
	bool isRoomConfigured;
	/// <summary>
	/// Starts with no rank constraint value, 0.
	/// </summary>
	float currentRankConstraint = 0;

	bool nickButtonClicked;
	int currentShipOilCost;
	int currentSubmarineOilCost;
	bool fleetWarningActive;
	float roomListRefreshTime;

	#endregion

#endregion

	//UIControler
	public void GiftFromKinRichardClosed()
	{
		// The flag is set before either save call below runs, so both saves already see the gift
		// as given.
		playerDataMultiplayer.kingRichardGifted = true;
		// Closing a popup here pairs hiding it with clearing PopupOpen and the dim background, the
		// same steps BuyOilDontHaveEnoughtOil uses for its popup.
		giftFromKingRichardPopup.SetActive(false);
		PopupOpen = false;
		blackBG.enabled = false;
		// The gift is a flat 2000 oil added to the current balance, so for example 350 oil becomes
		// 2350.
		playerData.oil += 2000;
		// Local player data is saved first, then the oil and money labels are redrawn from the new
		// balance, and the multiplayer data is saved last through PluginManager.manager, which
		// must exist at that point.
		SavePlayerData ();
		UpdateOilAndMoneyLabel();
		PluginManager.manager.SavePlayerMultiplayerData ();
	}

	/// <summary>
	/// Clears the room and quick-play choices and empties the selected ship and submarine holders,
	/// so the multiplayer selection looks as if nothing had been picked.
	/// </summary>
	private void ResetMultiplayerFlags()
	{
		isRoomSelected = false;
		quickPlaySelected = false;
		mpSelectedShipHolder.RemoveVesselFromSelection ();
		mpSelectedSubmarineHolder.RemoveVesselFromSelection ();
	}


	//prepair the Stratloc for load level
	List<StratLocParameters> GetStratLocInPathWay()
	{
		// Builds the result in two passes: first every strategic location whose level
		// CheckIfStratLocLevelIsUnlocked reports as not unlocked, then only those that
		// AreStratLocsConnected links to at least one location the player owns.
		List<StratLocParameters> AllstratLocInPathWay = new List<StratLocParameters>();
		List<StratLocParameters> filteredstratLocInPathWay = new List<StratLocParameters>();
		// Read once before the loops; if the player owns no locations it is 0, the inner loop
		// never runs, and the method returns an empty list.
		int stratLocOwnedByPlayerCount = playerData.playerStratLocs.Count;

	
		//get unowned stratLocstratLoc
		for (int stratLocArrayCount = stratLocParameters.Length, i = 0; i < stratLocArrayCount; i++)
		{

			// The order of the result follows stratLocParameters, because both passes walk their
			// lists front to back and only remove entries.
			if (!CheckIfStratLocLevelIsUnlocked (stratLocParameters [i].stratLocId))
			{
				AllstratLocInPathWay.Add (stratLocParameters [i]);
			}
		}

		//get unowned stratLoc that are closese to owned one
		for (int stratLocCount = AllstratLocInPathWay.Count, i = 0; i < stratLocCount; i++) {

			for (int playerStratLoc = 0; playerStratLoc < stratLocOwnedByPlayerCount; playerStratLoc++) 
			{
				// For example, with owned location A and locked locations B (connected to A) and C
				// (connected to nothing the player owns), only B is kept.
				if (AreStratLocsConnected (playerData.playerStratLocs [playerStratLoc].stratLocId, AllstratLocInPathWay [i].stratLocId))
				{
					filteredstratLocInPathWay.Add (AllstratLocInPathWay [i]);
					// The break stops at the first owned neighbour, so a location touching several
					// owned ones is still added only once.
					break;
				}
			}
		}

		return filteredstratLocInPathWay;
	


	}
	public void PlayerNickNameOnUpdate()
	{
		// Copies the label text into the saved multiplayer data and then into
		// PhotonNetwork.playerName, so the name sent through Photon matches the stored one; an
		// empty label gives an empty name in both places.
		playerDataMultiplayer.playerNickName = nickNameAskFromUserLabel.text;
		PhotonNetwork.playerName = playerDataMultiplayer.playerNickName;
	}


	#region ON_PNL_BUTTON
	public void BuyOilDontHaveEnoughtOil()
	{
		// Switches from the not-enough-oil popup to the purchase screen: every other screen, the
		// map and its UI are hidden, only iapScreen is shown, and the blur background is turned on
		// behind it.
		screensGoingTo = ScreenState.MapScreen;
		mainMenuScreen.SetActive (false);
		settingScreen.SetActive (false);
		vesselSectionScreen.SetActive (false);
		vesselBuyScreen.SetActive (false);
		iapScreen.SetActive (true);
		exchangeMarketScreen.SetActive (false);

	
		mapGO.SetActive(false);
		mapGoUI.SetActive (false);
		// The popup is closed together with clearing PopupOpen and the dim background, keeping the
		// three in step.
		PopUpdontHaveEnoughtOil.SetActive(false);
		PopupOpen = false;
		blackBG.enabled = false;
		BlurrBg.SetActive (true);

	}

	#region GRAPHIC_SETTINGS
	//graphicSetting save data
	public void GRaphicSettingDataSaving()
	{
		// Serializes the whole graphics settings object with BinaryFormatter; FileMode.Create
		// truncates any existing file, so after each save the file holds only the latest settings.
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Open(Application.persistentDataPath + "Level Variant", FileMode.Create);		
		bf.Serialize(file, graphicSettingData);
		file.Close();
		
	}
	public void WaterSettingSlider()
	{
		// Maps the slider's 0 to 1 value onto four water qualities in quarter bands, then for the
		// top two bands checks threeDMarkIceStormGPUScore stored in the settings against 6000 and
		// 3900.
		if (waterSettingSlider.sliderValue < 0.25f) 
		{
			graphicSettingData.waterSetting = WaterSetting.LowQualityWater;
		}
		//then 50%
		else if (waterSettingSlider.sliderValue > 0.25f && waterSettingSlider.sliderValue < 0.5f)
		{
			graphicSettingData.waterSetting = WaterSetting.MidQualityWater;
		}
		//then 75%
		else if (waterSettingSlider.sliderValue > 0.5f && waterSettingSlider.sliderValue < 0.75f)
		{

			// High quality is kept even on a weak device, and a score under 6000 only adds a
			// toast; for example, slider 0.6 with score 5000 stores HighQualityWater and shows the
			// warning.
			graphicSettingData.waterSetting = WaterSetting.HighQualityWater;

			if (graphicSettingData.threeDMarkIceStormGPUScore < 6000)
			{
				// Toasts appear only when PluginManager.manager is set, but the chosen setting is
				// applied either way.
				if (PluginManager.manager) 
				{
					AndroidToast.ShowToastNotification("High Quality Water not recommended on this device", 0);		
				}
			}
		}
		//then 100%
		else if (waterSettingSlider.sliderValue > 0.75f)
		{
			graphicSettingData.waterSetting = WaterSetting.UltraQualityWater;
			
			// Below 3900, Ultra is refused and dropped to Mid rather than High; for example,
			// slider 0.9 with score 3000 stores MidQualityWater.
			if (graphicSettingData.threeDMarkIceStormGPUScore < 3900) 
			{
				graphicSettingData.waterSetting = WaterSetting.MidQualityWater;

				if (PluginManager.manager)
				{
					AndroidToast.ShowToastNotification("Ultra Quality Water not supported on this device", 0);
				}

			}
			else if (graphicSettingData.threeDMarkIceStormGPUScore < 6000) 
			{
				// From 3900 up to 5999, Ultra is kept and only warned about; at 6000 or more it
				// passes with no toast.
				if (PluginManager.manager) 
				{
					AndroidToast.ShowToastNotification("Ultra Quality Water not recommended on this device", 0);		
				}
			}

		}

		// Saves after every slider change, whichever band was chosen.
		SaveGraphicSettings ();
	}

	public void shadowsOnButton()
	{
		// Flips shadowsOn and sets the switch sprite to match the new value before saving, so the
		// sprite shown and the stored flag always agree.
		if (graphicSettingData.shadowsOn)
		{
			graphicSettingData.shadowsOn = false;
			shadowsOnSprite.spriteName = "switch_off";
		}
		else 
		{
			graphicSettingData.shadowsOn = true;	
			shadowsOnSprite.spriteName = "switch_on";
		}
		SaveGraphicSettings ();
	}
	#endregion



	void UIStartLevelGenerator()
	{
		// Level buttons are spawned only when progress is above 16: at 16 or below none are
		// created, and at 17 every entry in currentLevelsData gets a button.
		if (playerData.playerProgress > 16) 
		{
			for (int levelsDataCount = playerData.currentLevelsData.Count, i = 0; i < levelsDataCount; i++)
			{
				// Each button is instantiated at the origin and only moved into place by
				// UpdateObjectPosAndData.
				GameObject icon = Instantiate(levelbuttonPrefab, Vector3.zero, Quaternion.identity);

				// The position is the offset returned by GetLevelPositionOnMap for this location
				// and level type, added to the coordinate of the level's strategic location, so a
				// level sits relative to its own location.
				Vector3 pos = GetLevelPositionOnMap (playerData.currentLevelsData [i].stratLocId, playerData.currentLevelsData [i].levelType) + ReturnStratLocCordinate (playerData.currentLevelsData [i].stratLocId);
				ButtonScript tempButtonScript = icon.transform.GetComponent<ButtonScript> ();
				tempButtonScript.UpdateObjectPosAndData (buttonContainer, pos, playerData.currentLevelsData [i]);

				// The sprite is chosen by level type; any type without a branch here keeps
				// whatever sprite the prefab already carries.
				if (playerData.currentLevelsData [i].levelType == LevelType.ConquerOilWellLocation) 
				{
					icon.transform.GetComponent<SpriteRenderer> ().sprite = ConquerOilWellLocationSprite;
				} 
				else if (playerData.currentLevelsData [i].levelType == LevelType.ConquerStrategicLocation)
				{
					icon.transform.GetComponent<SpriteRenderer> ().sprite = ConquerStrategicLocationSprite;
				} 
				else if (playerData.currentLevelsData [i].levelType == LevelType.ConvoyAmbush) 
				{
					icon.transform.GetComponent<SpriteRenderer> ().sprite = ConvoyAmbushSprite;
				} 
				else if (playerData.currentLevelsData [i].levelType == LevelType.ConvoyEscort)
				{
					icon.transform.GetComponent<SpriteRenderer> ().sprite = ConvoyEscortSprite;
				} 
				else if (playerData.currentLevelsData [i].levelType == LevelType.DefendOilWellLocation)
				{
					icon.transform.GetComponent<SpriteRenderer> ().sprite = DefendOilWellLocationSprite;
					// Only the two defend mission types turn on the defend back-light effect.
					tempButtonScript.backLightEffectDefend.gameObject.SetActive (true);
				}
				else if (playerData.currentLevelsData [i].levelType == LevelType.DefendStrategicLocation) 
				{
					icon.transform.GetComponent<SpriteRenderer> ().sprite = DefendStrategicLocationSprite;
					tempButtonScript.backLightEffectDefend.gameObject.SetActive (true);
				} 
				else if (playerData.currentLevelsData [i].levelType == LevelType.TreasureHuntMission) 
				{
					icon.transform.GetComponent<SpriteRenderer> ().sprite = TreasureHuntMissionSprite;
				} 
				else if (playerData.currentLevelsData [i].levelType == LevelType.BreakOutMission) 
				{
					icon.transform.GetComponent<SpriteRenderer> ().sprite = BreakOutMissionSprite;
				} 

				// Reparented after UpdateObjectPosAndData was given buttonContainer, so the final
				// parent is levelButtonContainer; setting transform.parent keeps the world
				// position.
				icon.transform.parent = levelButtonContainer;
				// Appended without clearing allMissionButton first, so the list grows with every
				// button created by every call.
				allMissionButton.Add (tempButtonScript);
			}
		}
	}
#endregion

}
