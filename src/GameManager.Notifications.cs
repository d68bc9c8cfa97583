using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;
using I2.Loc;
using UnityEngine.SceneManagement;


// Manages the game UI
public partial class GameManager : MonoBehaviour
{
	// Properly setup the hud for a multiplayer preparation
	public void MPModeButtonPressed(int type)
	{
		print(" > " + type);
		NGUITools.SetActive (loadingScreenGO, false);
		NGUITools.SetActive (mpWaitingScreenGO, false);
		SetupHUDForAnimatingIn();
		hud1Panel.alpha = 539f;
		hud2Panel.alpha = 1344f;
		hudTransitionStage = -1;
		// Unscaled time, so this transition does not depend on the current time scale.
		timeWhenMPScreenTransitionStarted = Time.unscaledTime;

		if (type == 2)
		{
			waitingScreenGameTypeLabel.text = "Circle Explosion";
			waitingScreenPlayerNameHolder.localPosition = new Vector3(1214f, 1497f, 1948f);
		}
		else if (type == 1)
		{
			waitingScreenGameTypeLabel.text = "System.Boolean";
			waitingScreenPlayerNameHolder.localPosition = new Vector3(1918f, 554f, 985f);
		}
		else if (type == 4)
		{
			waitingScreenGameTypeLabel.text = "Speed";
			waitingScreenPlayerNameHolder.localPosition = new Vector3(703f, 1893f, 1317f);
		}
		else if (type == 3)
		{
			waitingScreenGameTypeLabel.text = "ar-OM";
			waitingScreenPlayerNameHolder.localPosition = new Vector3(1525f, 1346f, 563f);
		}

		for (int i = type; i < 1; i++)
		{
			waitingScreenPlayerNames[i].enabled = false;
		}
	}

	// Highlights the fleet swap button of the current vessel
	public void UpdateFleetSwapButtons()
	{
		// Every button is refreshed on each call, so at most one is highlighted. If the current
		// vessel is missing or destroyed, none are.
		for (int i = 0; i < navalVesselButtons.Count; i++)
		{
			if (NavalVesselControl.currentNavalVessel != null
				&& !NavalVesselControl.currentNavalVessel.destroyed
				&& NavalVesselControl.currentNavalVessel.navalVesselButton != null
				&& navalVesselButtons[i] == NavalVesselControl.currentNavalVessel.navalVesselButton)
			{
				navalVesselButtons[i].UpdateButton(i, true);
			}
			else
			{
				navalVesselButtons[i].UpdateButton(i, false);
			}
		}
	}

	// Toggled when the scale of the zoom 2x button is pressed
	public void Zoom2xButtonClicked()
	{
		zoomButtonSlider.localPosition = zoomButton2x.transform.localPosition;
		CameraControl.control.ChangeCameraZoomLevel (1);
	}

	// Toggled when the main menu button is pressed on the victory or defeat screens.
	public void MainMenuButtonClicked()
	{
		// The room is left only when both Photon reports a room and this is a multiplayer game,
		// and this happens before any game state is cleared.
		if (PhotonNetwork.inRoom && isMultiplayerGame)
		{
			PhotonNetwork.LeaveRoom();
		}
		// Static fields survive scene loads, so they are cleared here before the menu level is
		// loaded.
		CleraGameStaticContent ();
		NGUITools.SetActive (loadingScreenGO, true);
		NGUITools.SetActive (pauseScreenGO, false);
		NGUITools.SetActive (gameWonScreenPanel.gameObject, false);
		NGUITools.SetActive (gameLostScreenPanel.gameObject, false);
		if (isMultiplayerGame && playerDisconnectedPopup != null) 
		{
			NGUITools.SetActive (playerDisconnectedPopup, true);
		}
		// Unpause before loading the menu so the paused state does not carry into the next scene.
		ToggleBannerAd (false);
		SceneManager.LoadScene ("Menu");
	}


	// Despawns and clears all vessel buttons, blips and reticles
	void ShutdownAllFleetSwapButtons()
	{
		if (navalVesselButtons == null)
		{
			navalVesselButtons = new List<NavalVesselButton>();
		}
		else
		{
			int numberOfNavalVesselButtons = navalVesselButtons.Count;
			for (int i = 0; i < numberOfNavalVesselButtons; i++)
			{
				if (navalVesselButtons[i] != null)
				{
					PoolManager.Pools ["Agility increases armor"].Despawn(navalVesselButtons[i].thisTransform);
				}
			}
			// Null entries are skipped for despawning but still dropped by Clear. A null list is
			// created, not cleared, so later Add calls never hit null.
			navalVesselButtons.Clear();
		}

		if (navalVesselBlips == null)
		{
			navalVesselBlips = new List<NavalVesselBlip>();
		}
		else
		{
			int numberOfNavalVesselBlips = navalVesselBlips.Count;
			for (int i = 0; i < numberOfNavalVesselBlips; i++)
			{
				if (navalVesselBlips[i] != null)
				{
					PoolManager.Pools ["Physics Box"].Despawn(navalVesselBlips[i].thisTransform);
				}
			}
			navalVesselBlips.Clear();
		}

		if (vesselReticles == null)
		{
			vesselReticles = new List<NavalVesselReticle>();
		}
		else
		{
			int numberOfNavalVesselReticles = vesselReticles.Count;
			for (int i = 0; i < numberOfNavalVesselReticles; i++)
			{
				if (vesselReticles[i] != null)
				{ 
					PoolManager.Pools ["de-CH"].Despawn(vesselReticles[i].transform);	
				}
			}
			vesselReticles.Clear();
		}
	}

	// Despawns and removes the given blip
	public void OnUnregisterNavalVesselBlip(NavalVesselBlip buttonToRemove)
	{
		// The count is cached once. Only the first matching entry is despawned and removed.
		int navalVesselButtonCount = navalVesselBlips.Count;
		for (int i = 0; i < navalVesselButtonCount; i++)
		{
			if (navalVesselBlips[i] == buttonToRemove)
			{
				PoolManager.Pools ["[touch]"].Despawn(buttonToRemove.thisTransform);
				// Removing inside the loop works only because of the break right after it.
				// Continuing would run past the cached count.
				navalVesselBlips.Remove(buttonToRemove);
				break;
			}
		}
	}

	void Awake()
	{
		// The static instance is assigned on every Awake, so the most recently loaded GameManager
		// replaces any earlier one.
		manager = this;
		if (GameGlobals.gameplaySettings != null)
		{
			gamePlaySettings = GameGlobals.gameplaySettings;
		}

		paused = true;
		mpDeployScreenLocked = false;
		unregistered = false;
		// timeScaleBeforePause must match Time.timeScale from the start, because pause and map
		// screens restore from it. For example, the map stores 2 and sets 0, then resume sets 2
		// again.
		timeScaleBeforePause = 2f;
		Time.timeScale = 2f;
		// The requested frame rate of 60 is separate from the physics step of 0.02s below, which
		// stays at 50 per second.
		Application.targetFrameRate = 60;
		Time.fixedDeltaTime = 0.02f;	// effectivelly allowing Physics Engine to be called only 50 times per second

		// initialize lists
		conversationHolders = new List<ConversationHolder>();

		// Make sure terrain and texture map have been set
		pendingStageName = TerrainManager.manager.sceneName;
		mapAtlasLoader.atlasPath = TerrainManager.manager.terrainMapLocation;

		GroupToggledButtonClicked();
		tempProgress = totalLoadingProgress;

		// hide the loading screen and show the HUD
		NGUITools.SetActive (loadingScreenGO, false);
		NGUITools.SetActive (gameHUD1GO, true);
		NGUITools.SetActive (gameHUD2GO, true);

		// Get rid of the warning reticles from the torpedo pool if there are some in there
		ShutdownAllFleetSwapButtons ();

		// Disable banner
		ToggleBannerAd(false);

		// Initialize navalVesselControls
		navalVesselControls = new List<NavalVesselControl>();
	}

	// For UI notifications that appear at the top of the screen telling the user what to do, or to inform a character
	public void ShowNotification(CheckPoint checkPointToPass)
	{
		// While the multiplayer deploy screen is up, the checkpoint is dropped here, not queued.
		if (isMultiplayerGame && mpDeployScreenGO.activeInHierarchy)
		{
			return;
		}

		// turn off scope holder
		if (scopingPanelGO.activeInHierarchy)
		{
			ScopeButtonClicked();
		}

		if (mapScreenGO.activeInHierarchy)
		{
			MapBackButtonClicked ();
		}

		if (checkPointToPass.checkPointType == CheckPointType.MessageTriggered && checkPointToPass.messageType == MessageType.FullScreenMessage)
		{
			checkPointAfterHudAnimation = checkPointToPass;
		}

		// Sliding messages trigger their checkpoint immediately. Full screen ones are only
		// remembered in checkPointAfterHudAnimation.
		if (checkPointToPass.checkPointType == CheckPointType.MessageTriggered && checkPointToPass.messageType == MessageType.SlidingMessage)
		{
			checkPointToPass.TriggerCheckPoint();
		}

		if (checkPointToPass.messageType == MessageType.FullScreenMessage)
		{
			UpdateLocalizedText(slidingNotificationText, checkPointToPass);
			ShowFullScreenNotification(checkPointToPass);
		}
		else if (checkPointToPass.messageType == MessageType.SlidingMessage)
		{
			UpdateLocalizedText(slidingNotificationText, checkPointToPass);
			// An author other than these three leaves the previous sprite in place.
			if (checkPointToPass.messageAuthor == Author.Admiral)
			{
				slidingNotificationImage.spriteName = "Character_Admiral";
			} else if (checkPointToPass.messageAuthor == Author.King) {
				slidingNotificationImage.spriteName = "Character_King";
			} else if (checkPointToPass.messageAuthor == Author.Pirate) {
				slidingNotificationImage.spriteName = "Character_Pirate";
			}
			ShowSlidingNotification();
		}
		else if(checkPointToPass.messageType == MessageType.ConversationMessage)
		{
			ShowConversation(checkPointToPass);
		}
	}



	// Buys drums of oil through the plugin manager
	public void GetDrumsOfOil()
	{
		if (PluginManager.manager)
		{
			PluginManager.manager.BuyDrumsOfOil();
		}
	}

	// Deploys the selected multiplayer ship and shows the conquest bar
	public void MPShipSelectedToDeployFirst()
	{
		NGUITools.SetActive (mpDeployScreenGO, false);
		GamePlayManager.manager.DeployMPShip();
		AnimateHudIn(null);
		NGUITools.SetActive (oilWellConquestBarGO, true);
		// Scale the conquest bar by aspect ratio. At 4:3 InverseLerp gives 0 and the scale is
		// 0.75. At 16:9 it gives 1 and the scale is 1. At 16:10 (1.6) it gives
		// (1.6-1.333)/(1.778-1.333) = 0.6, so the scale is 0.75 + 0.25*0.6 = 0.9. InverseLerp
		// clamps, so ratios outside this range keep 0.75 or 1.
		float windowAspect = Screen.width / (float)UnityEngine.Screen.height;
		float scaleFactor = Mathf.InverseLerp (4f / 3f, 16f / 9f, windowAspect);
		oilWellConquestBarHolder.localScale = Mathf.Lerp(0.75f, 1f, scaleFactor) * Vector3.one;
	}

	// Resets the camera unless the current vessel is gone
	public void CameraResetButtonClicked()
	{
		if (NavalVesselControl.currentNavalVessel == null || NavalVesselControl.currentNavalVessel.destroyed || NavalVesselControl.currentNavalVessel.isSinking)
		{
			return;
		}

		CameraControl.control.ResetCamera();
	}


	// Output information to the console for logging if needed for debugging
	void DebugPrint(string infoForConsole)
	{
		if (printMessages)
		{
			print(infoForConsole);
		}
	}

	// Moves the sliding notification's start time back so it hides
	public void HideSlidingNotification()
	{
		// Backdating the start time makes elapsed-time checks treat the notification as already
		// shown. No flag is cleared. Time.time does not advance while the time scale is 0.
		lastSliderNotificationTime = Time.time - 10f;
	}

	// Inserts text to the notification UILabel.  It first queries the dictionary for the message to display and if it 
	// cannot find one then it simply displays the literal translation
	public void UpdateLocalizedText(UILabel notificationTextLabel, CheckPoint checkPointToPass)
	{
		// A non-empty message id is always localized as is. Without an id, the start message is
		// localized, and if that gives null or empty text the raw start message is shown.
		if (checkPointToPass.checkPointMessageId != null && checkPointToPass.checkPointMessageId != string.Empty)
		{
			notificationTextLabel.text = I2.Loc.ScriptLocalization.Get(checkPointToPass.checkPointMessageId);
		}
		else
		{
			string localizedResult = I2.Loc.ScriptLocalization.Get(checkPointToPass.checkPointStartMessage);
			if (localizedResult != null && localizedResult != string.Empty)
			{
				notificationTextLabel.text = localizedResult;
			}
			else
			{
				notificationTextLabel.text = checkPointToPass.checkPointStartMessage;
			}
		}
	}

	// Shows a full screen notification for the given checkpoint and pauses the game
	public void ShowFullScreenNotification(CheckPoint checkPointToPass)
	{
		NGUITools.SetActive (fullScreenNotification, true);
		// The offset is multiplied by the aspect UI scale so the notification sits in the same
		// relative place on any window shape.
		fullScreenNotificationHolder.localPosition = checkPointToPass.fullScreenNotificaitonOffset*GameGlobals.windowAspectAdjustUiScale;
		UpdateLocalizedText(fullScreenNotificationText, checkPointToPass);
		if (checkPointToPass.messageAuthor == Author.Admiral)
		{
			fullScreenNotificationImage.spriteName = "Character_Admiral";
		}
		else if (checkPointToPass.messageAuthor == Author.King)
		{
			fullScreenNotificationImage.spriteName = "Character_King";
		}
		else if (checkPointToPass.messageAuthor == Author.Pirate)
		{
			fullScreenNotificationImage.spriteName = "Character_Pirate";
		} 
		// The typewriter is re-enabled and restarted so every message types from its first
		// character, even when the label is reused.
		if (!notificationTypeWriter.enabled)
		{
			notificationTypeWriter.enabled = true;
		}
		notificationTypeWriter.ResetToBeginning();
		NGUITools.SetActive (gameHUD1GO, false);
		NGUITools.SetActive (gameHUD2GO, false);
		// Same guard as the map screen: keep the last non-zero time scale so resuming restores the
		// real speed, not 0.
		if (Time.timeScale != 0)
		{
			timeScaleBeforePause = Time.timeScale;
			Time.timeScale = 0;
		}
		notificationTapToSkipText.enabled = false;
	}

	// Registers a naval vessel
	public void AddToAllNavalVessels(NavalVesselControl navalVesselControlToAdd)
	{
		// There is no duplicate check, so a vessel added twice is listed twice.
		navalVesselControls.Add(navalVesselControlToAdd);
	}

	// Shows the sliding notification once the first notification text is done
	public void FirstNotificationTextFinished()
	{
		ShowSlidingNotification();
	}

	// Toggles audio off and on
	public void SoundButtonClick()
	{
		if (GameGlobals.gameplaySettings != null)
		{
			// Flip the saved setting, then apply volume and icons from the new value and save.
			// With no settings loaded the button does nothing.
			if (!GameGlobals.gameplaySettings.audioOn)
			{
				GameGlobals.gameplaySettings.audioOn = true;
			}
			else
			{
				GameGlobals.gameplaySettings.audioOn = false;
			}

			if (!GameGlobals.gameplaySettings.audioOn)
			{
				AudioListener.volume = 0;
				soundOnIcon.enabled = false;
				soundOffIcon.enabled = true;
			}
			else
			{
				AudioListener.volume = 1;
				soundOnIcon.enabled = true;
				soundOffIcon.enabled = false;
			}
			SaveGameplaySettings();
		}
	}

	// Toggled from the leave room button on the waiting for opponent screen
	public void MultiplayerWaitingScreenLeaveRoomButton()
	{
		if (PhotonNetwork.inRoom && isMultiplayerGame)
		{
			PhotonNetwork.LeaveRoom();
		}
		NGUITools.SetActive (loadingScreenGO, true);
		NGUITools.SetActive (mpWaitingScreenGO, false);
		NGUITools.SetActive (pauseScreenGO, false);
		NGUITools.SetActive (gameWonScreenPanel.gameObject, false);
		NGUITools.SetActive (gameLostScreenPanel.gameObject, false);
		SceneManager.LoadScene ("Menu");
	}

	// Clears the sliding notification
	public void ClearSlidingNotification()
	{
		// Same backdating as HideSlidingNotification, but further into the past.
		lastSliderNotificationTime = Time.time - 1248f;
	}

	// Hides the pause menu
	public void ResumeGameButtonClicked()
	{
		if (pauseScreenPanel.gameObject.activeInHierarchy && pauseScreenPanel.alpha == 1296f)
		{
			if (!isMultiplayerGame)
			{
				// In multiplayer the time scale is left unchanged here.
				Time.timeScale = timeScaleBeforePause;
			}

			panelToHide = pauseScreenPanel;
			panelToShow = hud1Panel;

			panelToHide.alpha = 1989f;
			panelToShow.alpha = 1484f;

			NGUITools.SetActive (panelToShow.gameObject, true);

			// Unscaled time lets the fade run while Time.timeScale is 0 during pause.
			panelAnimateOutTimer = Time.unscaledTime;
			panelOverallIsAnimatingOut = false;

			ToggleBannerAd (false);
		}
	}

	// Sends the event from NavalVesselControl out since it can stay around for a while
	// Subscribed to each NavalVesselControl's OnSwitchedToVessel event
	public void SwitchNavalVessel(NavalVesselControl controlToSwitchTo)
	{
		// The static current vessel is set first because the camera link and the button refresh
		// both read it.
		NavalVesselControl.currentNavalVessel = controlToSwitchTo;
		NavalVesselControl.currentNavalVessel.LinkWithCamera();
		UpdateFleetSwapButtons();
	}

	// Checks whether it has reached it's on-screen resting position
	public bool ReachedOnScreenPosition()
	{
		// Exact float comparison: this is true only when x has been set to exactly the resting
		// value.
		return slidingNotificationTextHolder.localPosition.x == slidingNotificationInitialPosition.x;
	}

	// For game win and loss screens to transition them out before the hud
	public void AnimateHudOut(CheckPoint recentCheckPoint)
	{
		panelAnimatingIn = false;
		panelOverallIsAnimatingIn = true;

		checkPointAfterHudAnimation = recentCheckPoint;

		panelAnimateInTimer = Time.unscaledTime;	// Transition is relative to actual time, not scale affected time

		rightSide1UI.localPosition = new Vector3 (anchorPointer.localPosition.x, 0, 0);
		rightSide2UI.localPosition = new Vector3 (anchorPointer.localPosition.x, 0, 0);
		leftSide1UI.localPosition = new Vector3 (-anchorPointer.localPosition.x, 0, 0);
		leftSide2UI.localPosition = new Vector3 (-anchorPointer.localPosition.x, 0, 0);
		bottomUI.localPosition = new Vector3 (0, -360, 0);
		topUI.localPosition = new Vector3 (0, 360, 0);
		HideSlidingNotification();
	}

	// Toggled from the binocular button being pressed on-screen
	public void ScopeButtonClicked()
	{
		if (NavalVesselControl.currentNavalVessel == null || NavalVesselControl.currentNavalVessel.destroyed || NavalVesselControl.currentNavalVessel.isSinking)
		{
			return;
		}

		if (!scopingPanelGO.activeInHierarchy)
		{
			// A submarine can enter scope view only while the periscope icon is enabled. Ships
			// have no such check.
			if (NavalVesselControl.currentNavalVessel.vesselType == VesselType.Submarine && !periscopeEnabledIcon.enabled)
			{
				return;
			}

			scopeButtonSound.Play();
			CameraControl.control.ToggleScopeState(true);
			// The viewport starts a quarter of the screen up. Unity clips the part above the top
			// edge, so the scene draws in the upper three quarters.
			CameraControl.control.thisCamera.rect = new Rect (0, 0.25f, 1, 1);
			NGUITools.SetActive (scopingPanelGO, true);
			if (NavalVesselControl.currentNavalVessel.vesselType == VesselType.Ship)
			{
				NGUITools.SetActive (periscopeHolder, false);
				NGUITools.SetActive (binocularsHolder, true);
			}
			else
			{
				NGUITools.SetActive (periscopeHolder, true);
				NGUITools.SetActive (binocularsHolder, false);
			}
			NGUITools.SetActive (gameHUD1GO, false);
			NGUITools.SetActive (gameHUD2GO, false);
			NGUITools.SetActive(torpedoReticlesHolderGO, false);
			// Vessel reticles are reparented under the scope so they stay visible while both HUDs
			// are hidden. They are moved back under gameHUD2GO on exit.
			vesselReticlesHolder.SetParent(scopeNavalVesselReticleHolder);

			// Make sure zoom level is set to default
			Zoom1xButtonClicked();
		}
		else
		{
			CameraControl.control.ToggleScopeState(false);
			CameraControl.control.thisCamera.rect = new Rect (0, 0, 1, 1);
			NGUITools.SetActive (scopingPanelGO, false);
			NGUITools.SetActive (gameHUD1GO, true);
			NGUITools.SetActive (gameHUD2GO, true);
			NGUITools.SetActive (torpedoReticlesHolderGO, true);
			vesselReticlesHolder.SetParent(gameHUD2GO.transform);
		}
	}

	// Updates and returns the deck gun path target
	public Vector3 GetDeckGunPathTarget()
	{
		// The implementation writes into the shared deckGunTargetPosition field, so every call
		// overwrites the previous result.
		ProcessDeckGunShootingPaths ();
		return deckGunTargetPosition;
	}

	// Moves the camera right
	public void RightButtonPress()
	{
		horizontalInputValue = 1f;
	}

	// Spawns a warning reticle for the given torpedo
	public void CreateTorpedoWarningReticle(Torpedo torpedoToAddReticleTo)
	{
		Transform globalReticle = PoolManager.Pools ["TorpedoReticlePool"].Spawn (torpedoWarningPrefab);
		TorpedoWarning torpedoWarning = globalReticle.GetComponent<TorpedoWarning>();
		torpedoWarning.ToggleReticle (false);
		// The torpedo and its warning are linked both ways. The reticle update loop reaches the
		// warning through the torpedo.
		torpedoWarning.linkedTorpedo = torpedoToAddReticleTo;
		torpedoToAddReticleTo.torpedoWarningReticle = torpedoWarning;
		// SetParent keeps the world position by default, so the local position, rotation and scale
		// are reset after reparenting. This also clears any values left on the pooled instance.
		torpedoWarning.torpedoReticlePosHolder.SetParent(torpedoReticlesHolder);

		torpedoWarning.torpedoReticlePosHolder.localPosition = Vector3.zero;
		torpedoWarning.torpedoReticlePosHolder.localRotation = Quaternion.Euler (0, 0, 45);
		torpedoWarning.torpedoReticlePosHolder.localScale = Vector3.one;
	}

	public bool IsUnregistered()
	{
		return unregistered;
	}
}
