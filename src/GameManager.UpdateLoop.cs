/*
 * Runs the per-frame logic of the partial GameManager class: cross-fading UI panels, keeping HUD
 * indicators, reload fills, the depth slider, sliding notifications, victory flags and multiplayer
 * oil-well bars in step with the current vessel and game state. Update drives all of this each
 * frame, mostly on unscaled time so fades and animations keep running while the game is paused or
 * sped up. PathFindingForLaunches simulates a submarine torpedo's turn and run, picks the enemy
 * closest to that line and draws the result. It writes into gunTargetOffsetAnimVectors, which
 * RefreshOnSceneChange must size first. Smaller handlers cover game speed, vessel switching, ad
 * banner rules, sharing, saving settings and removing map vessel buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using PathologicalGames;

public partial class GameManager : MonoBehaviour
{

    public float sliderNotificationHoldTime = 5f;

    private int shipCheckPointBase = -1;
    private int submarineCheckPointBase = -1;
    private float multiPlayerCheckPointBaseInterval = 2f;
    private float multiPlayerCheckPointBaseIntervalMap = 1f;

    private float lastTorpedoLaunchTime = -1f;
    private float sliderNotificationHoldTimeMap = 1f;

    /// <summary>
    /// Number of leading torpedo path samples left out of the drawn line. Only samples from this
    /// index onward are stored, so the buffer holds torpedoPathResolution minus this value.
    /// </summary>
    private int torpedoPathInitialResolution = 3;
    private float torpedoLaunchInterval = 1f;
    private float lastSliderNotificationTime = -20f;
    private float multiplayerDepthObscurityFactor = 0.75f;

    private bool useTimeSliderInMap = true;
    /// <summary>
    /// Length in unscaled seconds of a full panel swap: the first half fades the old panel out, the
    /// second half fades the new one in.
    /// </summary>
    private float panelFadeDuration = 0.5f;

    /// <summary>
    /// Unscaled time when the silent-run engine indicator started pulsing; the pulse stops one
    /// second after it.
    /// </summary>
    private float lastTableTouchTime = -100f;
    private int torpedoDirection = -1;


    /// <summary>
    /// Must run before PathFindingForLaunches whenever the camera's torpedo path resolution may
    /// have changed. The torpedo buffer is sized resolution minus torpedoPathInitialResolution: for
    /// example, resolution 20 gives 17 slots, the same count PathFindingForLaunches hands to the
    /// line renderer. The resolution must therefore be at least torpedoPathInitialResolution,
    /// because a negative array size throws.
    /// </summary>
    void RefreshOnSceneChange()
    {
        if (NavalVesselControl.currentNavalVessel)
        {
            NavalVesselControl.currentNavalVessel.LinkWithCamera();
        }

        gunTargetOffsetAnimVectors = new Vector3[CameraControl.control.torpedoPathResolution - torpedoPathInitialResolution];
        gunRetAnimVectors1 = new Vector3[CameraControl.control.deckGunPathResolution + 0];
        gunRetAnimVectors2 = new Vector3[CameraControl.control.deckGunPathResolution + 0];

        mapManager.AssignDefaultValues();

        // Null settings count as audio on, so the listener is unmuted and the "on" icon shown.
        if (gamePlaySettings != null && !gamePlaySettings.audioOn)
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

        // In multiplayer the HUD target indicator is repointed at the shared oil well with fixed
        // radar range and velocity values instead of a story checkpoint.
        if (isMultiplayerGame)
        {
            //turn off appropriate components
            for (int i = 0; i < componentsToDisableForMultiplayer.Length; i++)
            {
                componentsToDisableForMultiplayer[i].enabled = false;
            }

            hudTargetIndicator.locStringKey = "TaggedPlayer";
            currentCheckPointTransform = GamePlayManager.manager.multiplayerOilWellTransform;
            hudTargetIndicator.currentRadarRange = 60;
            hudTargetIndicator.currentTargetVelocity = Mathf.RoundToInt(1587f);

        }

    }

    /// <summary>
    /// Cycles the game speed 1x, 2x, 4x, then back to 1x, and updates the label to match. Any other
    /// time scale, such as 0 while paused, matches no branch and is left unchanged. Multiplayer
    /// games never change speed.
    /// </summary>
    public void TimeMultiButtonClicked()
    {
        if (isMultiplayerGame) return;

        if (Time.timeScale == 1.0f)
        {
            Time.timeScale = 2.0f;
            timerText.locStringKey = "GameSpeed2x";
        }
        else if (Time.timeScale == 2.0f)
        {
            Time.timeScale = 4.0f;
            timerText.locStringKey = "GameSpeed4x";
        }
        else if (Time.timeScale == 4.0f)
        {
            Time.timeScale = 1.0f;
            timerText.locStringKey = "GameSpeed1x";
        }
    }

    /// <summary>
    /// The vessel is made current before it links to the camera, and the fleet swap buttons refresh
    /// afterwards so they reflect the new selection.
    /// </summary>
    public void ChangeVessel(NavalVesselControl navalVessel)
    {
        NavalVesselControl.currentNavalVessel = navalVessel;
        NavalVesselControl.currentNavalVessel.LinkWithCamera();
        UpdateFleetSwapButtons();
    }

  

    /// <summary>
    /// Runs every frame. Most animations use unscaled time, so they still advance when
    /// Time.timeScale is 0 or raised by the speed button.
    /// </summary>
    void Update()
    {

        // Cross-fade between two panels started elsewhere at panelAnimateOutTimer. Both panels
        // must be set; otherwise nothing animates and the flag stays raised.
        if (panelOverallIsAnimatingOut && panelToHide != null && panelToShow != null)
        {
            // Fade finished: alphas are snapped and activation is swapped in one step. End screens
            // and the pause screen may then show a banner or interstitial ad.
            if (Time.unscaledTime > panelAnimateOutTimer + panelFadeDuration)
            {
                panelOverallIsAnimatingOut = false;
                panelToShow.alpha = 1;
                panelToHide.alpha = 0;
                NGUITools.SetActive(panelToShow.gameObject, true);
                NGUITools.SetActive(panelToHide.gameObject, false);

                if (!isMultiplayerGame)
                {
                    if (panelToShow == gameWonScreenPanel || panelToShow == gameLostScreenPanel || panelToShow == pauseScreenPanel)
                    {
                        ToggleBannerAd(true);
                    }
                }

                if (panelToShow == gameWonScreenPanel || panelToShow == gameLostScreenPanel)
                {
                    if (ProgressedLongEnoughForInterstitialAd())
                    {
                        ToggleDisableAdsButtons(true);
                        ShowInterstitalAd(panelToShow == gameWonScreenPanel);
                    }
                }
            }
            else
            {
                // normTime runs 0 to 1 over panelFadeDuration. For example, 0.125 s in gives
                // normTime 0.25, so the old panel's alpha is (0.5 - 0.25) * 2 = 0.5. At 0.375 s,
                // normTime 0.75 gives the new panel alpha 0.5.
                float normTime = ((Time.unscaledTime - panelAnimateOutTimer) / panelFadeDuration);
                if (normTime < 0.5f)
                {
                    panelToHide.alpha = (0.5f - normTime) * 2f;
                    panelToShow.alpha = 0;
                }
                else
                {
                    panelToHide.alpha = 0f;
                    panelToShow.alpha = (normTime - 0.5f) * 2f;
                }
            }


            //force depth screen paners to be the same

            if (hud1Panel.alpha != hud2Panel.alpha)
            {
                hud2Panel.alpha = hud1Panel.alpha;
            }
        }


        // stopTimeEffect moves toward 0 while any of these screens is up and toward 1 otherwise,
        // at 2 per second, so a full blend change takes half a second. The color grading blend
        // follows it.
        if (gameHUD1GO.activeInHierarchy || conversationScreenGO.activeInHierarchy || fullScreenNotification.activeInHierarchy || scopingPanelGO.activeInHierarchy)
        {
            stopTimeEffect = Mathf.Clamp01(stopTimeEffect - Time.unscaledDeltaTime * 2f);

            CameraControl.control.amplifyColor.BlendAmount = stopTimeEffect;
        }
        else
        {
            stopTimeEffect = Mathf.Clamp01(stopTimeEffect + Time.unscaledDeltaTime * 2f);
            CameraControl.control.amplifyColor.BlendAmount = stopTimeEffect;
        }

        //update current vesselindicatorholder

        if (NavalVesselControl.currentNavalVessel != null && NavalVesselControl.currentNavalVessel.navalVesselButton != null && !NavalVesselControl.currentNavalVessel.destroyed)
        {
            // The highlight is moved under the current vessel's button each frame, so it follows
            // button layout changes. It hides when the vessel is gone or destroyed.
            if (!currentVesselIndicator.enabled) currentVesselIndicator.enabled = true;
            currentVesselIndicatorHolder.localPosition = NavalVesselControl.currentNavalVessel.navalVesselButton.thisTransform.localPosition;
        }
        else
        {
            if (currentVesselIndicator.enabled) currentVesselIndicator.enabled = false;
        }

        //update doubletapfire position for submarines and ships
        if (NavalVesselControl.currentNavalVessel != null)
        {
            if (!doubleTapFireIndicator.enabled) doubleTapFireIndicator.enabled = true;
            // Submarines, and any vessel while the camera is below water, use the submerged
            // position. The y check avoids reassigning the transform every frame.
            if (NavalVesselControl.currentNavalVessel.vesselType == VesselType.Submarine || !CameraControl.control.isAboveWater)
            {
                if (doubleTapFireIndicatorHolder.localPosition.y != DOUBLE_TAP_FIRE_LOCAL_POSITION_FOR_SUBMERGED.y)
                {
                    doubleTapFireIndicatorHolder.localPosition = DOUBLE_TAP_FIRE_LOCAL_POSITION_FOR_SUBMERGED; //for submarine type
                }
            }
            else
            {
                if (doubleTapFireIndicatorHolder.localPosition.y != DOUBLE_TAP_FIRE_LOCAL_POSITION_OTHERWISE.y)
                {
                    doubleTapFireIndicatorHolder.localPosition = DOUBLE_TAP_FIRE_LOCAL_POSITION_OTHERWISE;//for other vessels
                }
            }

        }
        else
        {
            if (doubleTapFireIndicator.enabled) doubleTapFireIndicator.enabled = false;
        }

        //submarine reload indicator
        if (NavalVesselControl.currentNavalVessel != null)
        {
            if (NavalVesselControl.currentNavalVessel.vesselType == VesselType.Submarine)
            {
                // Reload factors drive two complementary fills; for example, a factor of 0.3 fills
                // the button 0.3 and its background 0.7. Submarines update the torpedo button,
                // ships the deck gun and depth charge buttons.
                torpedoButtonSprite.fillAmount = NavalVesselControl.currentNavalVessel.GetTorpedoReloadingFactor();
                torpedoButtonSpriteBG.fillAmount = 1f - NavalVesselControl.currentNavalVessel.GetTorpedoReloadingFactor();
            }
            else if (NavalVesselControl.currentNavalVessel.vesselType == VesselType.Ship)
            {
                deckGunButtonSprite.fillAmount = NavalVesselControl.currentNavalVessel.GetDeckGunReloadingFactor();
                deckGunButtonSpriteBG.fillAmount = 1f - NavalVesselControl.currentNavalVessel.GetDeckGunReloadingFactor();

                depthChargeButtonSprite.fillAmount = NavalVesselControl.currentNavalVessel.GetDepthChargeReloadingFactor();
                depthChargeButtonSpriteBG.fillAmount = 1f - NavalVesselControl.currentNavalVessel.GetDepthChargeReloadingFactor();
            }
        }

        // Escape closes the topmost overlay in this priority order: scope, map, fully shown pause
        // screen, full-screen notification, conversation, disconnect popup. Only when none is open
        // does it pause the game.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            //downgrade the screen
            if (scopingPanelGO.activeInHierarchy)
            {
                ScopeButtonClicked();
            }
            else if (mapScreenGO.activeInHierarchy)
            {
                MapBackButtonClicked();
            }
            else if (pauseScreenGO.activeInHierarchy && pauseScreenPanel.alpha == 1)
            {
                ResumeButtonClicked();
            }
            else if (fullScreenNotification.activeInHierarchy)
            {
                FullScreenNotificationSkipOrCloseButtonClicked();
            }
            else if (conversationScreenGO.activeInHierarchy)
            {
                ConversationSkipOrCloseButtonClicked();
            }
            else if (playerDisconnectedPopup != null && playerDisconnectedPopup.activeInHierarchy)
            {
                ContinueButtonClicked();
            }
            else
            {
                PauseButtonClicked();
            }
        }
        if (Input.GetKeyUp(KeyCode.F) && !isMultiplayerGame)
        {
            TimeMultiButtonClicked();
        }


        //slider of the ballast and depth
        if (NavalVesselControl.currentNavalVessel != null)
        {
            // Ballast occupancy is a percentage, so 30 gives a water fill of 0.7. The empty fill
            // below is always its complement, including when there is no vessel and the water fill
            // keeps its last value.
            depthSliderWaterLevel.fillAmount = Mathf.Clamp01(1f - (NavalVesselControl.currentNavalVessel.ballastTanksOccupancyPercentage / 100f));
        }

        depthSliderEmptyLevel.fillAmount = 1f - depthSliderWaterLevel.fillAmount;


        //overlay touch system
        RaycastHit rayCastHit;
        // While the scope is open, the UI camera raycasts under the pointer each frame against the
        // UI layer. Hitting a zoom collider calls that zoom handler.
        if (scopingPanelGO.activeInHierarchy)
        {
            if (Physics.Raycast(uiCamera.ScreenPointToRay(Input.mousePosition), out rayCastHit, Mathf.Infinity, uiLayer.value))
            {
                if (rayCastHit.collider == zoomButton1x)
                {
                    Zoom1xButtonClicked();
                }
                else if (rayCastHit.collider == zoomButton2x)
                {
                    Zoom2xButtonClicked();
                }
                else if (rayCastHit.collider == zoomButton4x)
                {
                    Zoom4xButtonClicked();
                }
            }
        }


        //conversation animation!
        if (conversationScreenGO.activeInHierarchy)
        {
            // The target offset is one conversation gap per entry beyond the first. The remaining
            // distance is mapped to a speed: 0 gives 10 units per second and 200 or more gives
            // 800. For example, 100 units gives a normalizer of 0.5 and a speed of 405, so long
            // jumps catch up fast and the motion eases near the end.
            var distanceToTarget = (-ConversationHolder.conversationGap * Vector3.up * Mathf.Max(0, currentConversationIndex - 1) - conversationsHolder.localPosition).magnitude;
            var normalizer = Mathf.InverseLerp(0f, 200, distanceToTarget);
            distanceToTarget = Mathf.Lerp(10f, 800f, normalizer);

            conversationsHolder.localPosition = Vector3.MoveTowards(conversationsHolder.localPosition, -ConversationHolder.conversationGap * Vector3.up * Mathf.Max(0, currentConversationIndex - 1), Time.unscaledDeltaTime * distanceToTarget);
        }


        // When either HUD panel is not almost fully visible or not active, the point-torpedo aim
        // is cleared so no stale aim is copied into the last-fired values below.
        if (hud1Panel.alpha < 0.95f || hud2Panel.alpha < 0.95f || !gameHUD1GO.activeInHierarchy || !gameHUD2GO.activeInHierarchy)
        {
            pointTorpedoAngle = 0f;
            pointTorpedoDistance = 0f;
        }


        lastFiredPointTorpedoAngle = pointTorpedoAngle;
        lastFiredPointTorpedoDistance = pointTorpedoDistance;

        TerrainManager.manager.ResetBaseMapDistance();


        if (NavalVesselControl.currentNavalVessel != null && NavalVesselControl.currentNavalVessel.destroyed && scopingPanelGO.activeInHierarchy)
        {
            CameraControl.control.ToggleScopeState(false);
            CameraControl.control.thisCamera.rect = new Rect(0, 0, 1, 1);
            NGUITools.SetActive(scopingPanelGO, false);
        }


        //engine noise for silent running
        if (enginePowerSlider.isBeingTouched && NavalVesselControl.currentNavalVessel.silentRunOn && !enginePowerIndicatorActive)
        {
            engineSilentRunIndicatorHolder.localScale = REGULAR_ENGINE_INDICATOR_SIZE;
            enginePowerIndicatorActive = true;
            lastTableTouchTime = Time.unscaledTime;
        }

        if (enginePowerIndicatorActive && NavalVesselControl.currentNavalVessel.silentRunOn)
        {
            // Scale swings between 1 and 1.125 times the regular size. PingPong over 0.125 at 0.75
            // per second rises and falls about three times within the second before the scale is
            // reset.
            engineSilentRunIndicatorHolder.localScale = REGULAR_ENGINE_INDICATOR_SIZE * (1 + Mathf.PingPong((Time.unscaledTime - lastTableTouchTime) * 0.75f, 0.125f));

            if (Time.unscaledTime > lastTableTouchTime + 1f)
            {
                engineSilentRunIndicatorHolder.localScale = REGULAR_ENGINE_INDICATOR_SIZE;
                enginePowerIndicatorActive = false;
            }
        }


        //slider notification timer interactions
        if (slidingNotificationShowing)
        {
            // The notification lifetime is 10 scaled seconds mapped to 0..1. The first 15 percent
            // slides the text in from x 0 to its resting x, 15 to 85 percent holds it, 85 to 99
            // percent slides it back, and past 99 percent it is hidden. Multiplayer uses its own
            // resting x and a y of 13.
            float normTime = Mathf.InverseLerp(0f, 10f, Time.time - lastSliderNotificationTime);

            // With decreaseTimeSliderInMap set, the clock is pinned at the halfway point by
            // rewinding lastSliderNotificationTime to 5 seconds ago each frame, so the text holds
            // in place for as long as the flag stays set.
            if (normTime > 0.5f && decreaseTimeSliderInMap)
            {
                normTime = 0.5f;
                lastSliderNotificationTime = Time.time - Mathf.Lerp(0, 10, normTime);

            }

            if (normTime < 0.15f)
            {
                slidingNotificationTextHolder.localPosition = new Vector3((isMultiplayerGame ? multiSlidingNotificationInitialPosition.x : slidingNotificationInitialPosition.x) * normTime / 0.15f, isMultiplayerGame ? 13f : 0, 0);
            }
            else if (normTime > 0.99f)
            {
                slidingNotificationTextHolder.localPosition = isMultiplayerGame ? new Vector3(0, 13, 0) : TEXT_HOLDER_OUT;
                NGUITools.SetActive(slidingNotificationTextPanelHolderGO, false);
                slidingNotificationShowing = false;
            }
            else if (normTime > 0.85f)
            {
                slidingNotificationTextHolder.localPosition = new Vector3((isMultiplayerGame ? multiSlidingNotificationInitialPosition.x : slidingNotificationInitialPosition.x) * (1f - normTime) / 0.15f, isMultiplayerGame ? 13f : 0, 0);
            }
            else
            {
                slidingNotificationTextHolder.localPosition = new Vector3(isMultiplayerGame ? multiSlidingNotificationInitialPosition.x : slidingNotificationInitialPosition.x, isMultiplayerGame ? 13f : 0, 0);
            }
        }

        //victory flags
        if (gameWonScreenPanel.alpha != 0)
        {
            // Flags swing between -5 and +5 degrees over a 2-second round trip, with the second
            // flag half a cycle ahead of the first. While the panel is still fading, they stay
            // level and the start time keeps resetting, so the swing begins at rest when the panel
            // becomes fully opaque.
            if (gameWonScreenPanel.alpha == 1)
            {
                victoryFlagHolder1.localRotation = Quaternion.Euler(0, 0, -5f + Mathf.PingPong(Time.unscaledTime - victoryFlagStartTime, 1f) * 10f);
                victoryFlagHolder2.localRotation = Quaternion.Euler(0, 0, -5f + Mathf.PingPong(Time.unscaledTime - victoryFlagStartTime + 0.5f, 1f) * 10f);
            }
            else
            {
                victoryFlagHolder1.localRotation = Quaternion.identity;
                victoryFlagHolder2.localRotation = Quaternion.identity;
                victoryFlagStartTime = Time.unscaledTime;
            }
        }

        //take over progress bars
        if (isMultiplayerGame)
        {
            // A positive control value fills the allied bar by its amount, and a negative one
            // fills the enemy bar by its magnitude. Zero empties both. Each bar's background holds
            // the remainder.
            float oilControlValue = GamePlayManager.manager.GetOilWellControlValue();
            int oilControlDirection = GamePlayManager.manager.OilWellControlGrowthDirection();

            if (oilControlValue > 0)
            {
                alliedProgressBar.fillAmount = oilControlValue;
                alliedProgressBarBG.fillAmount = 1 - oilControlValue;
                enemyProgressBar.fillAmount = 0;
                enemyProgressBarBG.fillAmount = 1f;
            }
            else if (oilControlValue < 0)
            {
                alliedProgressBar.fillAmount = 0;
                alliedProgressBarBG.fillAmount = 1f;
                enemyProgressBar.fillAmount = -oilControlValue;
                enemyProgressBarBG.fillAmount = 1f - -oilControlValue;
            }
            else
            {
                alliedProgressBar.fillAmount = 0;
                alliedProgressBarBG.fillAmount = 1f;
                enemyProgressBar.fillAmount = 0;
                enemyProgressBarBG.fillAmount = 1f;
            }

            //enemy taking over oil well indicator
            if (oilControlValue < -0.5f && oilControlDirection == -1)
            {
                if (!enemyTakingOilWellAlertIndicator.enabled)
                {
                    enemyTakingOilWellAlertIndicator.enabled = true;
                }
                enemyTakingOilWellAlertTransform.localScale = REGULAR_ENGINE_INDICATOR_SIZE * (0.9f + Mathf.PingPong(Time.unscaledTime, 0.2f));
            }
            else if (enemyTakingOilWellAlertIndicator.enabled)
            {
                enemyTakingOilWellAlertIndicator.enabled = false;
            }
        }

        //update the countdown on the multiplayer waiting screen
        if (isMultiplayerGame && mpWaitingScreenGO.activeInHierarchy)
        {
            // Elapsed whole seconds are clamped to the wait limit, and the label is rewritten only
            // when that number changes. For example, with a limit of 30 and 12.4 s elapsed, dif is
            // 12 and the label reads "(18)".
            int dif = Mathf.Clamp(Mathf.RoundToInt(Time.unscaledTime - waitingScreenStartTime), 0, MULTIPLAYER_NO_OP_WAIT_TIME);
            if (dif != lastDifferenceForWaitingTime)
            {
                lastDifferenceForWaitingTime = dif;
                waitingScreenWaitingTime.locString = "(" + (MULTIPLAYER_NO_OP_WAIT_TIME - dif) + ")";
            }

        }

    }

    /// <summary>
    /// Multiplayer always returns true, and the first story mission (level index 0 or below)
    /// returns false.
    /// </summary>
    public bool ShouldDisplayAdBanners()
    {
        if (isMultiplayerGame) return true;

        if (GamePlayManager.manager != null && GamePlayManager.manager.levelType == LevelType.StoryMission && GamePlayManager.manager.levelIndex <= 0)
        {
            return false;
        }

        if (GameGlobals.activePlayerData != null && GameGlobals.activePlayerData.adsDisabled)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Draws the path a torpedo would follow if fired now toward where the camera faces. The first
    /// pass steps a helper transform from the launch point, turning at the torpedo's angular rate
    /// until it faces the camera direction, and records each position. From the turning point it
    /// then picks the nearest eligible enemy near that line. Below water, a second pass adjusts the
    /// recorded heights toward that target's depth and cuts the path at blocking geometry. The line
    /// is hidden whenever any listed condition fails.
    /// </summary>
    void PathFindingForLaunches()
    {
        NavalVesselControl navalVesselControl = NavalVesselControl.currentNavalVessel;
        if (showPathOfFleet &&
            CameraControl.control != null &&
            !scopingPanelGO.activeInHierarchy &&
            !mapScreenGO.activeInHierarchy &&
            navalVesselControl != null &&
            !navalVesselControl.silentRunOn &&
            navalVesselControl.vesselType == VesselType.Submarine &&
            !navalVesselControl.destroyed &&
            !scopingPanelGO.activeInHierarchy &&
            !navalVesselControl.skipOffensiveAction
            )
        {
            CameraControl mainCameraControl = CameraControl.control;
            if (!mainCameraControl.torpedoPathRender.enabled)
            {
                mainCameraControl.torpedoPathRender.enabled = true;
            }

            Vector3 cameraForward = GetHorizontalVector(mainCameraControl.cameraTransform.forward).normalized;

            bool showForward = true;

            // If the camera looks more than 90 degrees away from the hull's heading and the vessel
            // has aft tubes, the path starts from the stern instead of the bow.
            if (Vector3.Angle(cameraForward, GetHorizontalVector(navalVesselControl.thisTransform.forward)) > 90f && navalVesselControl.aftTorpedoDoors != null && navalVesselControl.aftTorpedoDoors.Length > 0)
            {
                showForward = false;
            }

            //torpedo can be launched from here
            navalVesselControl.AssignTorpedoTrailHelper(mainCameraControl.torpedoPathHelper, showForward);

            // The launch position is kept so the underwater second pass can restart from it.
            Vector3 originPoint = mainCameraControl.torpedoPathHelper.position;

            // Only the heading is kept, so the simulated torpedo turns in the horizontal plane.
            mainCameraControl.torpedoPathHelper.rotation = Quaternion.LookRotation(GetHorizontalVector(mainCameraControl.torpedoPathHelper.forward).normalized, globalUpVector);

            if (mainCameraControl.isAboveWater)
            {
                mainCameraControl.torpedoPathHelper.position = GetHorizontalVector(mainCameraControl.torpedoPathHelper.position) + globalUpVector * ((GraphicsManager.settings.waterSetting != WaterSetting.HighQualityWater || GraphicsManager.settings.waterSetting == WaterSetting.UltraQualityWater || mainCameraControl.isOpaqueWater) ? 1 : 0);
            }

            bool notFoundTurningPointYet = true;
            Vector3 turningPointPosition = mainCameraControl.torpedoPathHelper.position;

            // Distance covered per simulated step, scaled by game speed. Faster game speed gives
            // longer steps, so the same number of samples reaches farther.
            float forwardMove = defaultTorpedoSpeed * realDeltaTimeFixedUpdateFactor * Time.timeScale;
            int numNewWayPoints = mainCameraControl.torpedoPathResolution - torpedoPathInitialResolution;
            bool aboveLandFound = false;
            Vector3 aboveLandPosition = globalZeroVector;
            int turningPointIndex = -1;

            for (int i = 0; i < mainCameraControl.torpedoPathResolution; i++)
            {
                // The first torpedoPathInitialResolution samples are simulated but not stored;
                // later samples fill the buffer from index 0.
                if (i > torpedoPathInitialResolution - 1)
                {
                    gunTargetOffsetAnimVectors[i - torpedoPathInitialResolution] = mainCameraControl.torpedoPathHelper.position;
                }

                Quaternion targetTorpedoRotation = Quaternion.LookRotation(cameraForward, globalUpVector);

                if (notFoundTurningPointYet)
                {
                    // The turning point is the first step whose heading is within 0.05 degrees of
                    // the camera direction. There the heading snaps to that direction and the
                    // remaining run is straight.
                    float deltaAngle = Quaternion.Angle(mainCameraControl.torpedoPathHelper.rotation, targetTorpedoRotation);
                    if (deltaAngle < 0.05f)
                    {
                        notFoundTurningPointYet = false;
                        turningPointIndex = i;
                        turningPointPosition = mainCameraControl.torpedoPathHelper.position;
                        mainCameraControl.torpedoPathHelper.rotation = targetTorpedoRotation;


                        if (mainCameraControl.isAboveWater)
                        {
                            RaycastHit rayHit;
                            // Above water, one ray from the turning point along the remaining
                            // straight run finds the first blocking object. Its length is the step
                            // distance times the steps left.
                            if (Physics.Raycast(turningPointPosition, cameraForward, out rayHit, forwardMove * (mainCameraControl.torpedoPathResolution - i - 1), NA_LAYERS_TO_BLOCK_TORPEDO_PATH.value))
                            {
                                aboveLandPosition = rayHit.point;
                                aboveLandFound = true;

                            }
                        }


                    }
                }

                // Once another step would move the helper farther from the blocking point than it
                // is now, the step length becomes zero. The rest of the samples then collect at
                // that spot and the drawn line ends there.
                if (!notFoundTurningPointYet && aboveLandFound && forwardMove > 0 && Vector3.SqrMagnitude(aboveLandPosition - mainCameraControl.torpedoPathHelper.position) < Vector3.SqrMagnitude(aboveLandPosition - mainCameraControl.torpedoPathHelper.position - mainCameraControl.torpedoPathHelper.forward * forwardMove))
                {
                    forwardMove = 0;
                }

                mainCameraControl.torpedoPathHelper.position += mainCameraControl.torpedoPathHelper.forward * forwardMove;

                if (notFoundTurningPointYet)
                {
                    // Until the turning point is reached, the heading turns by half the per-step
                    // angular rate, after the position has been advanced.
                    mainCameraControl.torpedoPathHelper.rotation = Quaternion.RotateTowards(
                        mainCameraControl.torpedoPathHelper.rotation,
                        targetTorpedoRotation, torpedoAngularSpeed * realDeltaTimeFixedUpdateFactor * Time.timeScale * 0.5f);
                }

            }


            int vesselCount = NavalVesselControl.activeNavalVeseels.Count;
            // The threshold is a squared distance, so only vessels within 200 units of the
            // straight run can be picked.
            float smallestDotDistance = 40000f;
            for (int i = 0; i < vesselCount; i++)
            {
                NavalVesselControl vessel = NavalVesselControl.activeNavalVeseels[i];

                if (vessel.destroyed) continue;
                if (!NavalVesselControl.AllegianceCheckAttack(navalVesselControl, vessel)) continue;
                if (!NavalVesselControl.AreVesselsVisibleToOneAnother(navalVesselControl, vessel)) continue;

                //need to see the vessel
                if (NavalVesselControl.CalculateCombinedDetectionFactor(navalVesselControl, vessel) <= 0) continue;


                // The vessel's offset from the turning point is split into its part along the
                // camera direction and the perpendicular remainder. The remainder's squared length
                // is the distance to the torpedo line. The angle check keeps only vessels whose
                // projection points ahead rather than behind.
                Vector3 vesselVector = vessel.thisTransform.position - turningPointPosition;
                Vector3 directionForTorpedo = Vector3.Project(vesselVector, cameraForward);
                Vector3 reverseForTorpedo = vesselVector - directionForTorpedo;
                float distanceToTorpedoTrajectory = reverseForTorpedo.sqrMagnitude;

                if (distanceToTorpedoTrajectory < smallestDotDistance && Vector3.Angle(cameraForward, directionForTorpedo) < 45f)
                {
                    targetVessel = vessel;
                    smallestDotDistance = distanceToTorpedoTrajectory;
                }
            }

            // The obstacle flag is cleared so the underwater pass can find its own blocking point.
            aboveLandFound = false;

            if (!mainCameraControl.isAboveWater)
            {


                // The helper goes back to the launch point. In this pass it only moves vertically,
                // and each stored sample takes the helper's current height.
                mainCameraControl.torpedoPathHelper.position = originPoint;

                for (int i = 0; i < mainCameraControl.torpedoPathResolution; i++)
                {
                    if (i > torpedoPathInitialResolution - 1)
                    {
                        if (aboveLandFound && i > torpedoPathInitialResolution - 3)
                        {

                            Vector3 aboveLandStraightPositionVector = aboveLandPosition -
                                new Vector3(gunTargetOffsetAnimVectors[i - torpedoPathInitialResolution].x, mainCameraControl.torpedoPathHelper.position.y, gunTargetOffsetAnimVectors[i - torpedoPathInitialResolution].z);

                            // A negative dot product means the blocking point lies behind this
                            // sample along the camera direction. The sample is pulled back onto
                            // the blocking point, so the line stops at it.
                            if (Vector3.Dot(cameraForward, aboveLandStraightPositionVector) < 0)
                            {
                                gunTargetOffsetAnimVectors[i - torpedoPathInitialResolution] = aboveLandPosition;
                            }
                            else
                            {
                                gunTargetOffsetAnimVectors[i - torpedoPathInitialResolution] = new Vector3(gunTargetOffsetAnimVectors[i - torpedoPathInitialResolution].x, mainCameraControl.torpedoPathHelper.position.y, gunTargetOffsetAnimVectors[i - torpedoPathInitialResolution].z);
                            }
                        }
                        else
                        {
                            gunTargetOffsetAnimVectors[i - torpedoPathInitialResolution] = new Vector3(gunTargetOffsetAnimVectors[i - torpedoPathInitialResolution].x, mainCameraControl.torpedoPathHelper.position.y, gunTargetOffsetAnimVectors[i - torpedoPathInitialResolution].z);
                        }

                    }

                    if (targetVessel == null)
                    {

                        if (i > torpedoPathInitialResolution - 1)
                        {

                            if (i >= turningPointIndex && turningPointIndex != -1 && !aboveLandFound)
                            {

                                RaycastHit rayHit;
                                if (Physics.Raycast(gunTargetOffsetAnimVectors[i - torpedoPathInitialResolution], cameraForward, out rayHit, forwardMove * (mainCameraControl.torpedoPathResolution - i - 1), NA_LAYERS_TO_BLOCK_TORPEDO_PATH.value))
                                {
                                    aboveLandPosition = rayHit.point;
                                    aboveLandFound = true;

                                }
                            }
                        }
                    }
                    else
                    {
                        // With a target, the helper's depth moves toward the target's height,
                        // capped at 0 so the path never rises above the surface, at half the
                        // vertical rate per step. Samples stored in later steps pick up the
                        // changed height, so the line slopes toward the target. Land is checked
                        // only once that depth is reached.
                        Vector3 currentPosition = mainCameraControl.torpedoPathHelper.position;
                        currentPosition = new Vector3(currentPosition.x, Mathf.Min(0, targetVessel.thisTransform.position.y), currentPosition.z);
                        mainCameraControl.torpedoPathHelper.position = Vector3.MoveTowards(mainCameraControl.torpedoPathHelper.position, currentPosition, torpedoVerticalSpeed * realDeltaTimeFixedUpdateFactor * Time.timeScale * 0.5f);

                        if (mainCameraControl.torpedoPathHelper.position.y == currentPosition.y)
                        {
                            if (i > torpedoPathInitialResolution - 1)
                            {

                                if (i >= turningPointIndex && turningPointIndex != -1 && !aboveLandFound)
                                {
                                    RaycastHit rayHit;
                                    if (Physics.Raycast(gunTargetOffsetAnimVectors[i - torpedoPathInitialResolution], cameraForward, out rayHit, forwardMove * (mainCameraControl.torpedoPathResolution - i - 1), NA_LAYERS_TO_BLOCK_TORPEDO_PATH.value))
                                    {
                                        aboveLandPosition = rayHit.point;
                                        aboveLandFound = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Only the stored samples are sent to the renderer, matching the buffer length set in
            // RefreshOnSceneChange.
            mainCameraControl.torpedoPathRender.numPositions = numNewWayPoints;
            mainCameraControl.torpedoPathRender.SetPositions(gunTargetOffsetAnimVectors);
        }
        else if (CameraControl.control != null && CameraControl.control.torpedoPathRender.enabled)
        {
            CameraControl.control.torpedoPathRender.enabled = false;
        }



    }

    public void LaunchDepthChargeButtonClicked()
    {
        // Ignored when the current vessel is destroyed or the depth charge button is not active.
        // Only ship-type vessels drop depth charges.
        if ((NavalVesselControl.currentNavalVessel != null && NavalVesselControl.currentNavalVessel.destroyed) || !depthChargeButton.activeInHierarchy)
            return;

        if (NavalVesselControl.currentNavalVessel.vesselType == VesselType.Ship)
        {
            NavalVesselControl.currentNavalVessel.LaunchDepthCharges();
        }
    }

    public void EmbassyButtonDirect()
	{
		// The URL is a fixed prefix followed by the URI-escaped store link.
		string url = "T760 MP6" + System.Uri.EscapeUriString(MainMenuControl.appStoreLink);
		Application.OpenURL (url);
	}



    /// <summary>
    /// Writes the current settings over the existing file with BinaryFormatter. FileMode.Open
    /// requires the file to exist already and throws if it does not.
    /// </summary>
    public void SaveGameplaySettings()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream localRankList = File.Open(Application.persistentDataPath + "/GameplaySettingInfo.dat", FileMode.Open);

        bf.Serialize(localRankList, gamePlaySettings);
        localRankList.Close();


    }

    public void ShareOnTwitter()
    {
        // The text already holds percent-encoded @ and # signs. Spaces are encoded here, and the
        // store link is appended as it is.
        string message = "This Naval Warfare game by %40ixnelix is awesome. Check it out! %23Battleships %23Submarines";
        message = message.Replace(" ", "%20");
        Application.OpenURL("http://twitter.com/share?text=" + message + "&url=" + MainMenuControl.appStoreLink);
    }

    /// <summary>
    /// Finds the given button in the list, despawns its transform through the named pool, and
    /// removes it. The loop breaks right after Remove because the list has changed under it. The
    /// fleet swap buttons refresh even when no match was found.
    /// </summary>
    public void ManageMapVesselButtons(NavalVesselButton navalVesselButton)
    {

        int navalVesselButtonCount = navalVesselButtons.Count;
        for (int i = 0; i < navalVesselButtonCount; i++)
        {
            if (navalVesselButtons[i] == navalVesselButton)
            {
                PoolManager.Pools["UnderWaterExplosionEffect"].Despawn(navalVesselButton.thisTransform);
                navalVesselButtons.Remove(navalVesselButton);
                break;
            }
        }
        UpdateFleetSwapButtons();
    }

}
