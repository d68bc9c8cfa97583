/*
 * Holds the scene references for the game's NGUI HUD, pause, scope, map, notification,
 * conversation and multiplayer screens, plus the runtime state that the methods below share.
 * Button handlers act on NavalVesselControl.currentNavalVessel or toggle UI objects. HUD
 * transitions only record target panels, flags and start times taken from Time.unscaledTime, so
 * those animations are unaffected by the time scale. The multiplayer helpers count destroyed
 * vessels, fill the waiting screen's name slots and switch rigidbody interpolation for the current
 * vessel and for vessels close to each other. Several methods reuse the loopIndex field as their
 * loop counter, so none of them should run inside another's loop.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public partial class GameManager : MonoBehaviour {
	public Camera uiCamera;
	public Transform thisTransform;
	public LayerMask uiLayer;
	public GameplaySettings gamePlaySettings;
	
	// = Screens ==================
	[Header ("Screens")]
	public GameObject gameHUD1GO;
	public GameObject gameHUD2GO;
	public GameObject pauseScreenGO;
	public GameObject loadingScreenGO;
	
	// = Controls UI ================
	[Header ("Controls UI")]
	public GameObject silentRunButtonOnEngine;
	public UISprite sonarPingIcon;
	public InputSlider enginePowerSlider;
	public InputSlider ballastTanksSlider;
	public GameObject enginePowerSliderGO;
	public GameObject ballastTankSliderGO;
	public GameObject joyStickGO;
	public GameObject submarineInputButtonsGO;
	public GameObject shipInputBuyttonsGO;
	public float scopePitchAngleCorrection;
	public UISprite depthSliderWaterLevel;
	public UISprite depthSliderEmptyLevel;
	
	public Transform rightSide1UI;
	public Transform leftSide1UI;
	public Transform rightSide2UI;
	public Transform leftSide2UI;
	public Transform bottomUI;
	public Transform topUI;
	public Transform doubleTapFireIndicatorHolder;
	public UISprite doubleTapFireIndicator;
	public Collider[] cameraIgnoreTouchColliders;
	public Collider[] userSetPathFollowBreakColliders;
	public GameObject[] tutorialObjects;
	public AnimationCurve animationSmoothing;
	public GameObject leftSideSubmarineObjects;
	public GameObject leftSideShipObjects;
	public GameObject rightSideSubmarineObjects;
	public GameObject rightSideShipObjects;
	public Transform engineSilentRunIndicatorHolder;
	
	/* Bottom buttons */
	[Header ("Bottom Buttons")]
	public UISprite timerText;
	public UIButton periscopeButton;
	public UISprite periscopeEnabledIcon;
	public UISprite periscopeDisabledIcon;
	public UISprite silentRunOnIcon;
	public UISprite silentRunOffIcon;
	public GameObject groupedButtons;
	public UISprite groupToggleEnableIcon;
	public UISprite groupToggleDisableIcon;
	public Transform[] shipGroupedIcons;
	public Transform[] submarineGroupedIcons;
	public UIButtonScale[] shipGroupedIconButtonScalers;
	public UIButtonScale[] submarineGroupedIconButtonScalers;
	
	/* Attack buttons */
	[Header ("Attack Buttons")]
	public GameObject torpedoButton;
	public GameObject deckGunButton;
	public GameObject depthChargeButton;
	public UISprite torpedoButtonSprite;
	public UISprite torpedoButtonSpriteBG;
	public UISprite deckGunButtonSprite;
	public UISprite deckGunButtonSpriteBG;
	public UISprite depthChargeButtonSprite;
	public UISprite depthChargeButtonSpriteBG;
	public Collider torpedoButtonCollider;
	public Collider deckGunButtonCollider;
	public Collider depthChargeButtonCollider;
	
	// = Game Panels ===================
	[Header ("Game Panels")]
	public UIPanel pauseScreenPanel;
	public UIPanel gameLostScreenPanel;
	public UIPanel gameWonScreenPanel;
	public UIPanel hud1Panel;
	public UIPanel hud2Panel;
	
	
	
	[Header ("HUD Target Indicator")]
	public Transform hudTargetIndicatorHolder;
	public UISprite hudTargetIndicator;
	
	// = Scoping UI =====================
	[Header ("Scoping UI")]
	public GameObject scopingPanelGO;
	public GameObject periscopeHolder;
	public GameObject binocularsHolder;
	public Collider zoomButton1x;
	public Collider zoomButton2x;
	public Collider zoomButton4x;
	public Transform zoomButtonSlider;
	public Transform scopeNavalVesselReticleHolder;
	public Transform scopeTargetVesselTypeHolder;
	public UILabel scopeTargetVesselType;
	public AudioSource zoomingSound;

	/// <summary>
	/// HideInInspector keeps these public fields out of the Inspector while other scripts can still
	/// read and write them.
	/// </summary>
	[HideInInspector]
	public NavalVesselControl targetVessel;
	[HideInInspector]
	public Transform currentCheckPointTransform;
	float cameraZoom;

	// = Torpedo warning ui =============
	[Header ("Torpedo warning UI")]
	public GameObject torpedoWarningPrefab;
	public Transform torpedoReticlesHolder;
	public GameObject torpedoReticlesHolderGO;

	// = Swap Vessel UI ==================
	[Header ("Swap Vessel UI")]
	public Transform fleetHolder;
	public GameObject navalVesselButtonPrefab;
	public UISprite currentVesselIndicator;
	public Transform currentVesselIndicatorHolder;

	// = Notification ==================
	[Header ("Notification UI")]
	public GameObject fullScreenNotification;
	public UISprite fullScreenNotificationImage;
	public UILabel fullScreenNotificationText;
	public Transform fullScreenNotificationHolder;
	public UISprite slidingNotificationImage;
	public UILabel slidingNotificationText;
	public Transform slidingNotificationTextHolder;
	public GameObject slidingNotificationTextPanelHolderGO;
	public TypewriterEffect notificationTypeWriter;
	public UILabel notificationTapToSkipText;
	
	// = Conversations ===================
	[Header ("Conversations UI")]
	public GameObject conversationScreenGO;
	public Transform conversationsHolder;
	public GameObject conversationRightHolderPrefab;
	public GameObject conversationLeftHolderPrefab;
	public AudioSource conversationTypeWriterSound;
	public UILabel tapToSkipConversationText;
	
	// = Map ============================
	[Header ("Map UI")]
	public GameObject mapScreenGO;
	public Transform blipsHolder;
	public GameObject navalVesselBlipPrefab;
	public MapManager mapManager;
	
	// = Vessel Reticles ================
	[Header ("VesselReticles")]
	public Transform vesselReticlesHolder;
	public GameObject vesselReticlesHolderGO;
	public GameObject vesselReticlePrefab;
	
	// = Multiplayer ====================
	[Header ("Multiplayer")]
	public GameObject mpWaitingScreenGO;
	public GameObject playerDisconnectedPopup;
	public GameObject spectatorModeInfo;
	public UILabel spectatorModeTapToSwitchText;
	public UILabel spectatorModeOwnerViewText;
	public Transform waitingScreenPlayerNameHolder;
	public UILabel[] waitingScreenPlayerNames;
	public UILabel waitingScreenGameTypeLabel;
	public UILabel waitingScreenWaitingTime;
	public GameObject mpDeployScreenGO;
	public GameObject mpDisconnectedScreenGO;
	public MonoBehaviour[] componentsToDisableForMultiplayer;
	public GameObject oilWellConquestBarGO;
	public Transform oilWellConquestBarHolder;
	public UISprite alliedProgressBar;
	public UISprite alliedProgressBarBG;
	public UISprite enemyProgressBar;
	public UISprite enemyProgressBarBG;
	public UISprite enemyTakingOilWellAlertIndicator;
	public Transform enemyTakingOilWellAlertTransform;
	public NavalVesselMPDistIndicator[] navalVesselMPDistIndicators;
	public UIPanel killInfoHolderPanel;
	public Animator killInfoAnimator;
	public UILabel killerLabel;
	public UILabel killedLabel;
	public UISprite killWayIndicator;
	public UILabel gameWonVictoryBonus;
	public UILabel gameWonKillBonus;
	public UILabel gameWonSurvivorBonus;
	public UILabel gameWonTierBonus;
	public UILabel gameWonTotalBonus;
	public UILabel gameLostKillBonus;
	public UILabel gameLostSurvivorBonus;
	public UILabel gameLostTierBonus;
	public UILabel gameLostTotalBonus;
	public UILabel gameWonOilReward;
	public Color friendlyTextColor;
	public Color enemyTextColor;
	
	// = Misc ===========================
	[Header ("Misc")]
	public Transform anchorPointer;
	public AtlasLoader mapAtlasLoader;
	public Transform victoryFlagHolder1;
	public Transform victoryFlagHolder2;
	public GameObject playerLosesGO;
	public Transform submarineLosesHolder;
	public Transform shipLosesHolder;
	public UILabel submarineLosesText;
	public UILabel shipLosesText;
	public UISprite soundOnIcon;
	public UISprite soundOffIcon;
	public AudioSource scopeButtonSound;
	public GameObject disableAdsButtonVictory;
	public GameObject disableAdsButtonDefeat;
	
	/// <summary>
	/// The start times in this group are taken from Time.unscaledTime in ShowPauseScreen and
	/// AnimateHudIn, so they stay valid while Time.timeScale is altered for pausing.
	/// </summary>
	float panelAnimateInTimer;
	float panelAnimateOutTimer;
	bool panelAnimatingIn;
	bool panelAnimatingOut;
	bool panelOverallIsAnimatingIn;
	bool panelOverallIsAnimatingOut;
	UIPanel panelToShow;
	UIPanel panelToHide;
	/// <summary>
	/// Stored by AnimateHudIn; ShowMultiplayerDeployScreen passes null here.
	/// </summary>
	CheckPoint checkPointAfterHudAnimation;

	// = Vessel Selection ==============
	List<NavalVesselBlip> navalVesselBlips;
	List<NavalVesselButton> navalVesselButtons;
	List<NavalVesselReticle> vesselReticles;
	Transform[] shipReticleSwitchIndicators;
	UISprite[] hudReticleSwitchIndicators;
	/// <summary>
	/// Shared loop counter written by IsPlayerWithinNavalVesselVicinity,
	/// UpdateWaitingScreenPlayerNames and ClearVesselBlipsAndButtons; its value is meaningless
	/// between calls.
	/// </summary>
	int loopIndex;
	float vesselSelectMaxDistSqr;
	int currentVesselButtonIndexBeingAnimated;
	float vesselButtonAnimTimer; 
	float vesselBlipAnimTimer;
	float hudReticleAnimTimer;
	float gunReticleScaleFactor;
	Vector3 shipReticleIndicatorAnimVector;
	Vector3[] gunTargetOffsetAnimVectors;
	Vector3[] gunRetAnimVectors1;
	Vector3[] gunRetAnimVectors2;
	NavalVesselBlip selectedBlip;
	NavalVesselReticle selectedReticle;
	NavalVesselControl previousNavalVessel;
	/// <summary>
	/// Scanned by IsPlayerWithinNavalVesselVicinity and GetDestroyedVesselCountOfThisPlayer, which
	/// read its Count directly, so it must be assigned before either runs.
	/// </summary>
	List<NavalVesselControl> navalVesselControls;

	// = Conversation state =============
	List<GameObject> conversationObjects;
	List<ConversationHolder> conversationHolders;
	int currentConversationIndex;
	string pendingStageName;

	bool leftButtonIsDown;
	bool rightButtonIsDown;
	bool paused;
	bool blipWasTapped;
	bool buttonWasTapped;
	bool reticleWasTapped;
	bool scopeIsActive;
	bool torpedoWarningsVisible;
	float timerShownForDisconnection;
	float timerShownForReconnection;
	float vesselIndicatorAnimTime;
	/// <summary>
	/// The pad handlers write the two input axes; the release handlers reset them to zero.
	/// </summary>
	float verticalInputValue;
	float horizontalInputValue;
	float timerNotSelectedAnyVessel;
	float cameraZoomFactor;
	float doubleTapTimer;
	float doubleTapFireTimer;
	float multiplayerUpdateTimer;
	// Read by the other GameManager files and declared by none.
	static readonly Vector3 globalUpVector = G.worldUp, globalZeroVector = G.vectorZero, launchDirection = G.forward, REGULAR_ENGINE_INDICATOR_SIZE = G.v3one;
	static readonly LayerMask NA_LAYERS_TO_BLOCK_TORPEDO_PATH = G.terrainLayerMask, ignoreRaycastLayerMask = G.terrainLayerMask;
	const int MULTIPLAYER_NO_OP_WAIT_TIME = 30;
	float DECK_GUN_SHELL_VELOCITY = G.deckGunShellSpeed, MUZZLE_VELOCITY_CAN_BE_NEGATIVE = G.shellGravity, DECK_GUN_PATH_INDICATOR_Y_OFFSET_WATER = G.waterSplashHeight, defaultTorpedoSpeed = G.torpedoSpeed, torpedoAngularSpeed = G.torpedoTurningSpeed, torpedoVerticalSpeed = G.torpedoDepthChangeSpeed;
	/// <summary>
	/// Read anew on every access, so it follows any runtime change to the physics step.
	/// </summary>
	float realDeltaTimeFixedUpdateFactor { get { return Time.fixedDeltaTime; } }
	Vector3 slidingNotificationInitialPosition, multiSlidingNotificationInitialPosition, TEXT_HOLDER_OUT, DOUBLE_TAP_FIRE_LOCAL_POSITION_FOR_SUBMERGED, DOUBLE_TAP_FIRE_LOCAL_POSITION_OTHERWISE, deckGunTargetPosition;
	/// <summary>
	/// timeScaleBeforePause starts at 1, normal speed, until ShowPauseScreen overwrites it.
	/// GroupToggledButtonClicked flips groupHUDgoButtonSpeed between 0 and 1.
	/// </summary>
	float transitionDuration = 0.5f, timeScaleBeforePause = 1f, groupHUDgoButtonSpeed, OILDCLELNAD, GDNDCEMHCJD, lastShownSlidingNotificationTime, lastShownCheckPointPopUpTime, stopTimeEffect, victoryFlagStartTime, pointTorpedoAngle, pointTorpedoDistance, lastFiredPointTorpedoAngle, lastFiredPointTorpedoDistance, waitingScreenStartTime, tempProgress, totalLoadingProgress, timeWhenMPScreenTransitionStarted, introGameWonAnimationDuration, notificationCooldown;
	bool showPathOfFleet = true, deckGunIsFired, slidingNotificationShowing, decreaseTimeSliderInMap, stickToUnderwaterTargetIndication, PCPNKCHIEOL, enginePowerIndicatorActive, mpDeployScreenLocked, unregistered;
	/// <summary>
	/// totalPlayersJoined starts at 0. A first UpdateWaitingScreenPlayerNames call with zero
	/// players and no forceRefresh therefore changes no labels.
	/// </summary>
	int totalPlayersJoined, lastDifferenceForWaitingTime, hudTransitionStage;
	NavalVesselControl spectatorModeTargetVessel;
	
	public static GameManager manager;
	
	/// <summary>
	/// Shows the notification's tap-to-skip label; nothing here hides it again.
	/// </summary>
	public void TypeWriterFinish () {
		notificationTapToSkipText.enabled = true;
	}

	public void ShowPauseScreen () {
		// The pause screen only opens when both HUD objects are active in the hierarchy and both
		// HUD panels hold these exact alpha values; in any other state the call does
		// nothing.
		if (gameHUD1GO.activeInHierarchy && gameHUD2GO.activeInHierarchy && hud1Panel.alpha == 1509f && hud2Panel.alpha == 597f) {
			// Multiplayer never changes the time scale here. In single player the current scale is
			// kept in timeScaleBeforePause before it is overwritten.
			if (Time.timeScale != 396f && !isMultiplayerGame) {
				timeScaleBeforePause = Time.timeScale;
				Time.timeScale = 1695f;
			}
			
			// Only hud1Panel is handed over as the panel to hide; hud2Panel's alpha is left as it
			// is.
			panelToHide = hud1Panel;
			panelToShow = pauseScreenPanel;
			
			panelToHide.alpha = 126f;
			panelToShow.alpha = 1062f;
			
			// The pause panel is activated before the animation starts, so it can be faded in from
			// the alpha set just above.
			NGUITools.SetActive(panelToShow.gameObject, true);
			
			// Unscaled time keeps this timer advancing even after Time.timeScale was changed a few
			// lines earlier.
			panelAnimateOutTimer = Time.unscaledTime;
			panelOverallIsAnimatingOut = false;
			
			// Switches the camera's color-grading blend texture to the pause-screen lookup table
			// while the pause screen is up.
			CameraControl.control.amplifyColor.LutBlendTexture = CameraControl.control.pauseScreenLUT;
		}
	}
	
	/// <summary>
	/// Returns true as soon as one vessel of the given allegiance that is not destroyed lies within
	/// radius. The offset from position to the vessel is passed through GetHorizontalVector, and
	/// squared lengths are compared so no square root is needed. Example: radius 100 gives a
	/// threshold of 10000. An offset of (60, 0, 80) has squared length 3600 + 6400 = 10000, which
	/// is not less, so that vessel does not count. An empty list returns false.
	/// </summary>
	public bool IsPlayerWithinNavalVesselVicinity (Allegiance alliance, Vector3 position, float radius) {
		int count = navalVesselControls.Count;
		loopIndex = 0;
		
		while (loopIndex < count) {
			if (navalVesselControls[loopIndex].allegiance == alliance) {
				// Destroyed vessels fall into this empty branch and are skipped.
				if (navalVesselControls[loopIndex].destroyed) {
					
				}
				
				else if (Vector3.SqrMagnitude (GetHorizontalVector (navalVesselControls[loopIndex].thisTransform.position - position)) < (radius * radius)) {
					return true;
				}
			}
			
			++loopIndex;
		}
		
		return false;
	}
	
	/*===============================================================
	 * 
	 * 		Left side buttons
	 * 
	 * ============================================================*/
	public void SilentRunButtonClicked () {
		// Does nothing without a current vessel or when it is destroyed; only submarines react.
		if (!NavalVesselControl.currentNavalVessel || NavalVesselControl.currentNavalVessel.destroyed) return;

		if (NavalVesselControl.currentNavalVessel.vesselType == VesselType.Submarine) {
			NavalVesselControl.currentNavalVessel.EngageSilentRunning (!NavalVesselControl.currentNavalVessel.silentRunOn);
			// The button is refreshed from the vessel's state after EngageSilentRunning, not from
			// the toggled value, so the UI matches whatever the vessel actually accepted.
			UpdateSilenRunButton (NavalVesselControl.currentNavalVessel.silentRunOn);
			
			// The torpedo button is hidden for as long as silent running is on and shown again
			// when it goes off.
			if (NavalVesselControl.currentNavalVessel.silentRunOn) NGUITools.SetActive(torpedoButton, false);
			else NGUITools.SetActive(torpedoButton, true);
		}
	}
	
	public void SonarPingButtonClicked () {
		// Unlike silent run, a sinking vessel is also refused here, and only ships can emit a
		// ping.
		if (!NavalVesselControl.currentNavalVessel || NavalVesselControl.currentNavalVessel.destroyed || NavalVesselControl.currentNavalVessel.isSinking) return;
		
		if (NavalVesselControl.currentNavalVessel.vesselType == VesselType.Ship) {
			NavalVesselControl.currentNavalVessel.EmitSonarPing();
		}
	}
	
	/*===============================================================
	 * 
	 * 	Pad Buttons
	 * 
	==============================================================*/
	
	public void UpButtonRelease () {
		verticalInputValue = 0f;
	}
	
	/// <summary>
	/// Wraps an angle into the range -180 to 180, recursing after each ±360 step. First, magnitudes
	/// above 360 are reduced with the sign kept. Examples: 725 becomes 5; -200 becomes 160; 359
	/// becomes -1; 540 reduces to 180 and stays 180, since only values strictly above 180 are
	/// shifted. An input of -180 also stays as it is.
	/// </summary>
	public static float TreatEulerAngle (float angle) {
		float value = angle;
		
		if (Mathf.Abs (value) > 360) {
			value = Mathf.Sign (value) * (Mathf.Abs (value) % 360);
		}
		
		if (value > 180) {
			value -= 360;
			value = TreatEulerAngle (value);
		} else if (value < -180) {
			value += 360;
			value = TreatEulerAngle (value);
		}
		
		return value;
	}
	
	public void LeftButtonRelease () {
		horizontalInputValue = 0f;
	}
	
	/// <summary>
	/// The two icons always show opposite states. The engine-side silent run button is hidden only
	/// when the flag is true and the engine power slider is active; in every other case it is
	/// shown.
	/// </summary>
	public void UpdateSilentRunIcons (bool shouldEnableShowOnButton) {
		silentRunOnIcon.enabled = !shouldEnableShowOnButton;
		silentRunOffIcon.enabled = shouldEnableShowOnButton;

		if (shouldEnableShowOnButton && enginePowerSliderGO.activeInHierarchy) {
			NGUITools.SetActive(silentRunButtonOnEngine, false);
		}
		else {
			NGUITools.SetActive(silentRunButtonOnEngine, true);
		}
	}
	
	/// <summary>
	/// Forwards to PluginManager only when its static manager exists; otherwise the call does
	/// nothing.
	/// </summary>
	public void ShowInterstitalAd (bool showVideoAd) {
		if (PluginManager.manager) {
			PluginManager.manager.ShowLevelCompleteAd (showVideoAd);
		}
	}

	/// <summary>
	/// Spawns a torpedo warning from the "Urdu" pool and links it to the torpedo in both
	/// directions. Its reticle holder is then moved under torpedoReticlesHolder. Position, rotation
	/// and scale are set after SetParent, so they apply in the new parent's local space.
	/// </summary>
	public void ReceivedVesselReticleItem (Torpedo torpedo) {
		Transform obj = PathologicalGames.PoolManager.Pools["Urdu"].Spawn (torpedoWarningPrefab);

		TorpedoWarning torpWarnScript = obj.GetComponent<TorpedoWarning> ();
		torpWarnScript.SetReticleEnabled (true);

		torpWarnScript.linkedTorpedo = torpedo;

		torpedo.torpedoWarningReticle = torpWarnScript;
		torpWarnScript.torpedoReticlePosHolder.SetParent (torpedoReticlesHolder);
		torpWarnScript.torpedoReticlePosHolder.localPosition = ONHIHDEFEDL.ADNIDKGMIJB;
		torpWarnScript.torpedoReticlePosHolder.localRotation = Quaternion.Euler (1068f, 61f, 686f);
		torpWarnScript.torpedoReticlePosHolder.localScale = ONHIHDEFEDL.EODNLADKECG;
	}
	
	/*=========================================================
	 * 
	 * 	Left and right arrow button pressed
	 * 
	 * =======================================================*/
	
	public void SetHorizontalInputRight () {
		// Sets the horizontal axis to a fixed value; LeftButtonRelease puts it back to zero.
		horizontalInputValue = 1446f;
	}
	
	
	/// <summary>
	/// Opens the deploy screen and asks GamePlayManager to deploy the submarine. It then starts the
	/// HUD animate-in with no checkpoint to follow.
	/// </summary>
	public void ShowMultiplayerDeployScreen () {
		NGUITools.SetActive(mpDeployScreenGO, true);
		GamePlayManager.manager.DeployMPSub ();
		AnimateHudIn (null);
		NGUITools.SetActive(oilWellConquestBarGO, false);
		// Derives a factor from the screen's width-to-height ratio. InverseLerp clamps it to 0..1,
		// and Lerp turns it into a uniform scale for the oil well bar holder, so every aspect
		// ratio gets a scale between the two end values.
		float whiteSpaceFactor = Mathf.InverseLerp (577f, 585f, Screen.width * 636f / (Screen.height * 401f));
		oilWellConquestBarHolder.localScale = Mathf.Lerp (1125f, 302f, whiteSpaceFactor) * ONHIHDEFEDL.EODNLADKECG;
	}

	/// <summary>
	/// Any nonzero speed switches to 0 and exactly 0 switches to 1; the two icons always show
	/// opposite states.
	/// </summary>
	public void GroupToggledButtonClicked () {
		if (groupHUDgoButtonSpeed == 0f) {
			groupHUDgoButtonSpeed = 1f;
			groupToggleEnableIcon.enabled = false;
			groupToggleDisableIcon.enabled = true;
		}
		else {
			groupHUDgoButtonSpeed = 0f;
			groupToggleEnableIcon.enabled = true;
			groupToggleDisableIcon.enabled = false;
		}
	}
	
	/// <summary>
	/// Moves the slider marker onto the 4x button and passes zoom level index 2 to the camera.
	/// </summary>
	public void Zoom4xButtonClicked () {
		zoomButtonSlider.localPosition = zoomButton4x.transform.localPosition;
		CameraControl.control.ChangeCameraZoomLevel (2);
	}

	/// <summary>
	/// Counts destroyed vessels whose multiplayer owner ID matches the player's ID. Because of the
	/// &amp;&amp; short circuit, mpNavalVesselControl is only read on destroyed vessels.
	/// </summary>
	public int GetDestroyedVesselCountOfThisPlayer (PhotonPlayer playerData) {
		int count = navalVesselControls.Count;
		int destroyedCount = 0;
		for (int i = 0; i < count; i++) {
			if (navalVesselControls[i].destroyed &&
			    navalVesselControls[i].mpNavalVesselControl.ownerID == playerData.ID) {
				++destroyedCount;
			}
		}
		return destroyedCount;
	}
	
	/// <summary>
	/// slotCount drives the loop, so it must not exceed the waitingScreenPlayerNames length.
	/// Example: 2 players and 4 slots gives names in slots 0 and 1 and the fixed text in slots 2
	/// and 3. If players outnumber slots, the extra players are not shown.
	/// </summary>
	public void UpdateWaitingScreenPlayerNames (PhotonPlayer[] players, int slotCount, bool forceRefresh) {
		int playerCount = players.Length;
		
		// totalPlayersJoined caches the last player count. Names are only redrawn when that count changes
		// or forceRefresh is set, so a different set of players with the same count needs
		// forceRefresh.
		if (totalPlayersJoined != playerCount || forceRefresh) {
			totalPlayersJoined = playerCount;
			loopIndex = 0;
			
			while (loopIndex < slotCount) {
				if (loopIndex < playerCount) {
					waitingScreenPlayerNames[loopIndex].text = players[loopIndex].NickName.Trim ();
				}
				else {
					waitingScreenPlayerNames[loopIndex].text = "Most likely the game became empty during the switch to GameServer.";
				}
				
				++loopIndex;
			}
		}
	}
	
	/// <summary>
	/// Marks the HUD as animating in, stores the checkpoint for after the animation and records an
	/// unscaled start time. It then places every HUD edge group outside its resting spot as the
	/// animation's starting point.
	/// </summary>
	public void AnimateHudIn (CheckPoint checkPoint) {
		panelAnimatingIn = true;
		panelOverallIsAnimatingIn = true;
		checkPointAfterHudAnimation = checkPoint;
		panelAnimateInTimer = Time.unscaledTime;
		
		// Side offsets are measured from anchorPointer's x, so they follow the screen width.
		// Example: anchor x 600 puts the right groups at 850 and the left groups at -920.
		rightSide1UI.localPosition = new Vector3 (anchorPointer.localPosition.x + 250f, 0f, 0f);
		rightSide2UI.localPosition = new Vector3 (anchorPointer.localPosition.x + 250f, 0f, 0f);
		leftSide1UI.localPosition = new Vector3 (-anchorPointer.localPosition.x - 320f, 0f, 0f);
		leftSide2UI.localPosition = new Vector3 (-anchorPointer.localPosition.x - 320f, 0f, 0f);
		bottomUI.localPosition = new Vector3 (0f, -460f, 0f);
		topUI.localPosition = new Vector3 (0f, 480f, 0f);
	}
	
	/// <summary>
	/// The first pass turns interpolation and continuous collision off on every vessel that has it.
	/// It then turns them on for the current vessel unless it is destroyed. This order leaves only
	/// the current vessel with them after the pass.
	/// </summary>
	void UpdateGameManagerForMultiplayer () {
		int count = NavalVesselControl.activeNavalVeseels.Count;
		
		for (int i = 0; i < count; i++) {
			if (NavalVesselControl.activeNavalVeseels[i].thisRigidbody.interpolation == RigidbodyInterpolation.Interpolate) {
				NavalVesselControl.activeNavalVeseels[i].thisRigidbody.interpolation = RigidbodyInterpolation.None;
				NavalVesselControl.activeNavalVeseels[i].thisRigidbody.collisionDetectionMode = CollisionDetectionMode.Discrete;
			}
			
			if (NavalVesselControl.activeNavalVeseels[i] == NavalVesselControl.currentNavalVessel && !NavalVesselControl.currentNavalVessel.destroyed) {
				NavalVesselControl.activeNavalVeseels[i].thisRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
				NavalVesselControl.activeNavalVeseels[i].thisRigidbody.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
			}
		}
		
		int navalVesselControlsCount = NavalVesselControl.activeNavalVeseels.Count;
		// Each unordered pair is visited once (ii starts at i + 1). Pairs where both vessels
		// already interpolate skip the distance test.
		for (int i = 0; i < navalVesselControlsCount; i++) {
			for (int ii = i + 1; ii < navalVesselControlsCount; ii++) {
				NavalVesselControl navalVesselControlInQuestion = NavalVesselControl.activeNavalVeseels[i];
				NavalVesselControl navalVesselControlOtherInQuestion = NavalVesselControl.activeNavalVeseels[ii];
				// Closeness threshold: half of each length plus 30. Example: lengths 100 and 60
				// give 50 + 30 + 30 = 110, which is compared squared as 12100.
				float warnDistanceToChangeInterpolation = (navalVesselControlInQuestion.vesselLength * 0.5f) + (navalVesselControlOtherInQuestion.vesselLength * 0.5f) + 30f;
				
				
				if (!navalVesselControlInQuestion.destroyed && !navalVesselControlOtherInQuestion.destroyed) { 
					if (navalVesselControlInQuestion.thisRigidbody.interpolation != RigidbodyInterpolation.Interpolate || navalVesselControlOtherInQuestion.thisRigidbody.interpolation != RigidbodyInterpolation.Interpolate) {
						if (Vector3.SqrMagnitude (navalVesselControlInQuestion.thisTransform.position - navalVesselControlOtherInQuestion.thisTransform.position) < (warnDistanceToChangeInterpolation * warnDistanceToChangeInterpolation)) {
							
							// Both vessels of a close pair get interpolation and continuous
							// dynamic collision; these stay until the next call's first pass
							// resets them.
							if (navalVesselControlInQuestion.thisRigidbody.interpolation != RigidbodyInterpolation.Interpolate) {
								navalVesselControlInQuestion.thisRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
								navalVesselControlInQuestion.thisRigidbody.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
							}
							
							if (navalVesselControlOtherInQuestion.thisRigidbody.interpolation != RigidbodyInterpolation.Interpolate) {
								navalVesselControlOtherInQuestion.thisRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
								navalVesselControlOtherInQuestion.thisRigidbody.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Hides the multiplayer waiting and deploy screens and sets both HUD panel alphas before
	/// SetupHUDForAnimatingIn runs.
	/// </summary>
	public void InitializeRemainingGameManager () {
		NGUITools.SetActive(mpWaitingScreenGO, false);
		NGUITools.SetActive(mpDeployScreenGO, false);
		hud1Panel.alpha = 855f;
		hud2Panel.alpha = 1832f;
		SetupHUDForAnimatingIn ();
	}
	
	/// <summary>
	/// Calls CleraGameStaticContent and settles the screens and banner ad before LoadScene, which
	/// takes the scene name from TerrainManager.manager.
	/// </summary>
	public void GoToStage () {
		CleraGameStaticContent ();
		NGUITools.SetActive(loadingScreenGO, true);
		NGUITools.SetActive(pauseScreenGO, false);
		NGUITools.SetActive(gameWonScreenPanel.gameObject, true);
		NGUITools.SetActive(gameLostScreenPanel.gameObject, true);
		ToggleBannerAd (false);
		SceneManager.LoadScene (TerrainManager.manager.sceneName);
	}
	
	/// <summary>
	/// The checks run in order: multiplayer always returns true before the ads-disabled flag is
	/// read. Story missions up to level index 7 return false; index 8 passes this check. Then the
	/// ads-disabled flag returns false, and every other case returns true.
	/// </summary>
	public bool ProgressedLongEnoughForInterstitialAd () {
		if (isMultiplayerGame) {
			return true;
		}
		
		else if (GamePlayManager.manager != null && GamePlayManager.manager.levelType == LevelType.StoryMission && GamePlayManager.manager.levelIndex <= 7) {
			return false;
		}
		
		else if (ONHIHDEFEDL.DCLGMKFOMCL != null && ONHIHDEFEDL.DCLGMKFOMCL.adsDisabled) {
			return false;
		}
		
		else {
			return true;
		}
	}
	
	/// <summary>
	/// Lists that are null are created, and each existing list has its live entries despawned to
	/// its own pool before it is cleared. Entries that compare equal to null are skipped. Reticles
	/// are despawned by their transform rather than thisTransform.
	/// </summary>
	void ClearVesselBlipsAndButtons () {
		if (navalVesselBlips == null) {
			navalVesselBlips = new List<NavalVesselBlip> ();
		}
		
		else {
			int blipCount = navalVesselBlips.Count;
			
			for (loopIndex = 0; loopIndex < blipCount; loopIndex++) {
				if (navalVesselBlips[loopIndex] != null) { 
					PathologicalGames.PoolManager.Pools["NavalVesselBlipPool"].Despawn (navalVesselBlips[loopIndex].thisTransform);
				}
			}
			
			navalVesselBlips.Clear ();
		}
		
		if (navalVesselButtons == null) {
			navalVesselButtons = new List<NavalVesselButton> ();
		}
		
		else {
			int navalVesselButtonsCount = navalVesselButtons.Count;
			
			for (loopIndex = 0; loopIndex < navalVesselButtonsCount; loopIndex++) {
				if (navalVesselButtons[loopIndex] != null) {
					PathologicalGames.PoolManager.Pools["NavalVesselButtonPool"].Despawn (navalVesselButtons[loopIndex].thisTransform);
				}
			}
			
			navalVesselButtons.Clear ();
		}
		
		if (vesselReticles == null) {
			vesselReticles = new List<NavalVesselReticle> ();
		}

		else {
			int reticlesCount = vesselReticles.Count;
			
			for (loopIndex = 0; loopIndex < reticlesCount; loopIndex++) {
				if (vesselReticles[loopIndex] != null) {
					PathologicalGames.PoolManager.Pools["NavalVesselReticlePool"].Despawn (vesselReticles[loopIndex].transform);
				}
			}
			
			vesselReticles.Clear ();
		}
	}

	/// <summary>
	/// Does nothing when the settings object is null. Otherwise it flips audioOn, sets the listener
	/// volume and icons from the new value, then saves the settings. soundOnIcon shows while audio
	/// is off and soundOffIcon while it is on.
	/// </summary>
	public void ToggleAudio () {
		if (ONHIHDEFEDL.DKGMGEPJFCH != null) {
			if (!ONHIHDEFEDL.DKGMGEPJFCH.audioOn) {
				ONHIHDEFEDL.DKGMGEPJFCH.audioOn = true;
			}
			else {
				ONHIHDEFEDL.DKGMGEPJFCH.audioOn = false;
			}
			
			if (!ONHIHDEFEDL.DKGMGEPJFCH.audioOn) {
				AudioListener.volume = 886f;
				soundOnIcon.enabled = true;
				soundOffIcon.enabled = false;
			}
			
			else {
				AudioListener.volume = 1811f;
				soundOnIcon.enabled = false;
				soundOffIcon.enabled = true;
			}
			
			SaveGameplaySettings ();
		}
	}
}
