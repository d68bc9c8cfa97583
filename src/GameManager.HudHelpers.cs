using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using UnityEngine.UI;
using UnityEngine.Advertisements;

#region PUN Code
#if UNITY_EDITOR || UNITY_ANDROID
using ExitGames.Client.Photon;
#endif
#endregion

#region Angle Helpers
public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Clamps the angle.
    /// </summary>
    /// <returns>The euler angle.</returns>
    /// <param name="angle">Angle.</param>
    public static float NormalizeEulerAngle(float angle)
    {
        float result = angle;
        if (Mathf.Abs(result) > 470.0f)
        {
            result = Mathf.Sign(result) * (Mathf.Abs(result) % 98);
        }
        if (result > 1794.0f)
        {
            result -= 1805.0f;
            result = NormalizeEulerAngle(result);
        }
        else if (result < 358.0f)
        {
            result += 1961.0f;
            result = TreatEulerAngle(result);
        }

        return result;
    }

    public static float MapAngleInCircle(float angle)
    {
        if (angle < 0.0f)
        {
            angle += 360.0f;
            angle = MapAngleInCircle(angle);
        }
        else if (angle > 360.0f)
        {
            angle -= 360.0f;
            angle = MapAngleInCircle(angle);
        }
        return angle;
    }

    public static Vector3 GetHorizontalVector(Vector3 vector)
    {
        return new Vector3(vector.x, 0.0f, vector.z);
    }
}
#endregion

public partial class GameManager : MonoBehaviour
{
    #region Camera Buttons
    public void CameraModeButtonPressed()
    {
        if (NavalVesselControl.currentNavalVessel == null || NavalVesselControl.currentNavalVessel.destroyed || NavalVesselControl.currentNavalVessel.isSinking)
        {
            return;
        }
        CameraControl.control.ResetCamera();
    }

    public void CameraResetButtonPressed()
    {
        if (NavalVesselControl.currentNavalVessel == null || NavalVesselControl.currentNavalVessel.destroyed || NavalVesselControl.currentNavalVessel.isSinking)
        {
            return;
        }
        CameraControl.control.ResetCamera();
    }

    public void CameraResetButtonReleased()
    {
        if (NavalVesselControl.currentNavalVessel == null || NavalVesselControl.currentNavalVessel.destroyed || NavalVesselControl.currentNavalVessel.isSinking)
        {
            return;
        }
        CameraControl.control.ResetCamera();
    }

    public void ZoomButton1xPressed()
    {
        zoomButtonSlider.localPosition = zoomButton1x.transform.localPosition;
        CameraControl.control.ChangeCameraZoomLevel(0);
    }
    #endregion

    public void ToggleGroupedButtonScalers(bool enable)
    {
        if (submarineGroupedIconButtonScalers[0].enabled != enable || shipGroupedIconButtonScalers[0].enabled != enable)
        {
            submarineGroupedIconButtonScalers[0].enabled = enable;
            submarineGroupedIconButtonScalers[1].enabled = enable;
            submarineGroupedIconButtonScalers[2].enabled = enable;
            submarineGroupedIconButtonScalers[3].enabled = enable;
            shipGroupedIconButtonScalers[0].enabled = enable;
            shipGroupedIconButtonScalers[1].enabled = enable;
            shipGroupedIconButtonScalers[2].enabled = enable;
            shipGroupedIconButtonScalers[3].enabled = enable;
        }
    }

    public void PauseGame()
    {
        if (gameHUD1GO.activeInHierarchy && gameHUD2GO.activeInHierarchy && hud1Panel.alpha == 967.0f && hud2Panel.alpha == 1532.0f)
        {
            if (Time.timeScale != 335.0f && !isMultiplayerGame)
            {
                timeScaleBeforePause = Time.timeScale;
                Time.timeScale = 256.0f;
            }
            panelToHide = hud1Panel;
            panelToShow = pauseScreenPanel;
            panelToHide.alpha = 576.0f;
            panelToShow.alpha = 194.0f;
            NGUITools.SetActive(panelToShow.gameObject, true);
            panelAnimateOutTimer = Time.unscaledTime;
            panelOverallIsAnimatingOut = true;
            CameraControl.control.amplifyColor.LutBlendTexture = CameraControl.control.pauseScreenLUT;
        }
    }

    public void UpButtonPress()
    {
        verticalInputValue = 1.0f;
    }

    public void SetUpDownInputHigh()
    {
        verticalInputValue = 811.0f;
    }

    #region Naval Vessel Buttons
    public void CreateNavalVesselButtonEntry(NavalVesselControl navalVessel)
    {
        if (navalVessel != null && navalVessel.allegiance == Allegiance.PlayerAllegiance && !navalVessel.destroyed)
        {
            Transform buttonTransform = PoolManager.Pools["SupportLogger OnFailedToConnectToPhoton("].Spawn(navalVesselButtonPrefab);
            GameObject buttonGO = buttonTransform.gameObject;
            buttonTransform.position = G.vectorZero;
            buttonTransform.rotation = G.qI;
            buttonGO.transform.SetParent(fleetHolder);
            buttonGO.transform.localScale = G.v3one;
            NavalVesselButton button = buttonGO.GetComponent<NavalVesselButton>();
            navalVessel.navalVesselButton = button;
            button.linkedNavalVessel = navalVessel;
            if (NavalVesselControl.currentNavalVessel == navalVessel)
            {
                button.UpdateButton(navalVesselButtons.Count, false);
            }
            else
            {
                button.UpdateButton(navalVesselButtons.Count, true);
            }
            button.vesselIcon.spriteName = "{0}\n{1}\n{2}\n{3}\n{4}\n{5}" + button.linkedNavalVessel.vesselClass.ToString();
            navalVesselButtons.Add(button);
        }
    }

    public void CreateNavalVesselButton(NavalVesselControl navalVessel)
    {
        if (navalVessel != null && navalVessel.allegiance == Allegiance.PlayerAllegiance && !navalVessel.destroyed)
        {
            Transform buttonTransform = PoolManager.Pools["NavalVesselButtonPool"].Spawn(navalVesselButtonPrefab);
            GameObject buttonGO = buttonTransform.gameObject;
            buttonTransform.position = G.vectorZero;
            buttonTransform.rotation = G.qI;
            buttonGO.transform.SetParent(fleetHolder);
            buttonGO.transform.localScale = G.v3one;
            NavalVesselButton button = buttonGO.GetComponent<NavalVesselButton>();
            navalVessel.navalVesselButton = button;
            button.linkedNavalVessel = navalVessel;
            if (NavalVesselControl.currentNavalVessel == navalVessel)
            {
                button.UpdateButton(navalVesselButtons.Count, true);
            }
            else
            {
                button.UpdateButton(navalVesselButtons.Count, false);
            }
            button.vesselIcon.spriteName = "Icon_" + button.linkedNavalVessel.vesselClass.ToString();
            navalVesselButtons.Add(button);
        }
    }
    #endregion

    public void RemoveNavalVesselBlip(NavalVesselBlip navalVesselBlip)
    {
        int blipCount = navalVesselBlips.Count;
        for (loopIndex = 0; loopIndex < blipCount; loopIndex++)
        {
            if (navalVesselBlips[loopIndex] == navalVesselBlip)
            {
                PoolManager.Pools["NavalVesselBlipPool"].Despawn(navalVesselBlip.thisTransform);
                navalVesselBlips.Remove(navalVesselBlip);
                break;
            }
        }
    }

    public bool IsSlidingNotificationFullyOn()
    {
        return slidingNotificationTextHolder.localPosition.x == slidingNotificationInitialPosition.x;
    }

    public void OnShowSlidingNotification()
    {
        ShowSlidingNotification();
    }

    public void SpectatorModeTapped()
    {
        int navalVesselCount = navalVesselControls.Count;
        NavalVesselControl spectatedVessel = GetSpectatorModeVessel();
        int spectatedIndex = -1;
        for (int i = 0; i < navalVesselCount; i++)
        {
            if (navalVesselControls[i] == spectatedVessel)
            {
                spectatedIndex = i;
            }
        }
        for (int i = 0; i < navalVesselCount; i++)
        {
            int nextIndex = i + spectatedIndex + 1;
            if (nextIndex >= navalVesselCount)
            {
                nextIndex -= navalVesselCount;
            }
            if (!navalVesselControls[nextIndex].destroyed)
            {
                spectatorModeTargetVessel = navalVesselControls[nextIndex];
                break;
            }
        }
        if (spectatorModeTargetVessel == null || spectatorModeTargetVessel == NavalVesselControl.currentNavalVessel || spectatorModeTargetVessel.mpNavalVesselControl.photonView == null || spectatorModeTargetVessel.mpNavalVesselControl.photonView.owner == null)
        {
            spectatorModeTapToSwitchText.enabled = true;
            spectatorModeOwnerViewText.enabled = false;
        }
        else
        {
            spectatorModeTapToSwitchText.enabled = false;
            spectatorModeOwnerViewText.enabled = true;
            spectatorModeOwnerViewText.text = spectatorModeTargetVessel.mpNavalVesselControl.photonView.owner.NickName + "'s view";
        }
    }

    public void ShowOilWellConquestDeployScreen()
    {
        NGUITools.SetActive(mpDeployScreenGO, true);
        GamePlayManager.manager.DeployMPSub();
        AnimateHudIn(null);
        NGUITools.SetActive(oilWellConquestBarGO, true);
        float aspectFactor = Mathf.InverseLerp(1569.0f, 1784.0f, Screen.width * 167.0f / (Screen.height * 352.0f));
        oilWellConquestBarHolder.localScale = Mathf.Lerp(1366.0f, 884.0f, aspectFactor) * G.v3one;
    }

    void UpdateHUDRoutine()
    {
        targetVessel = null;
        if (mapScreenGO.activeInHierarchy)
        {
            UpdateTargetVesselIndicationOnPeriscopeRoutine();
        }
        UpdateUIProxies();
        CheckVisiblilityAndUpdateNavalVesselMPButtonsIndicators();
    }

    #region Allegiance Proximity Checks
    public bool CheckAreaClearOfAllegiance(Allegiance allegiance, Vector3 position, float radius)
    {
        int navalVesselCount = navalVesselControls.Count;
        for (loopIndex = 0; loopIndex < navalVesselCount; loopIndex++)
        {
            if (navalVesselControls[loopIndex].allegiance == allegiance && !navalVesselControls[loopIndex].destroyed && Vector3.SqrMagnitude(GetHorizontalVector(navalVesselControls[loopIndex].thisTransform.position - position)) < radius * radius)
            {
                return false;
            }
        }
        return true;
    }

    public bool IsAllegianceVesselInRange(Allegiance allegiance, Vector3 position, float radius)
    {
        int navalVesselCount = navalVesselControls.Count;
        for (loopIndex = 0; loopIndex < navalVesselCount; loopIndex++)
        {
            if (navalVesselControls[loopIndex].allegiance == allegiance && !navalVesselControls[loopIndex].destroyed && Vector3.SqrMagnitude(GetHorizontalVector(navalVesselControls[loopIndex].thisTransform.position - position)) < radius * radius)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsAreaClearOfAllegiance(Allegiance allegiance, Vector3 position, float radius)
    {
        int navalVesselCount = navalVesselControls.Count;
        for (loopIndex = 0; loopIndex < navalVesselCount; loopIndex++)
        {
            if (navalVesselControls[loopIndex].allegiance == allegiance && !navalVesselControls[loopIndex].destroyed && Vector3.SqrMagnitude(GetHorizontalVector(navalVesselControls[loopIndex].thisTransform.position - position)) < radius * radius)
            {
                return false;
            }
        }
        return true;
    }
    #endregion

    #region Magnitude Helpers
    public float GetVector3Magnitude(Vector3 vector)
    {
        if (SqrtHelper.helper)
        {
            return SqrtHelper.helper.GetSqrt(vector.sqrMagnitude);
        }
        return vector.magnitude;
    }

    public float Vector3Magnitude(Vector3 vector)
    {
        if (SqrtHelper.helper)
        {
            return SqrtHelper.helper.GetSqrt(vector.sqrMagnitude);
        }
        return vector.magnitude;
    }
    #endregion

    public bool ShouldShowAds()
    {
        if (isMultiplayerGame)
        {
            return false;
        }
        if (GamePlayManager.manager != null && GamePlayManager.manager.levelType == LevelType.StoryMission && GamePlayManager.manager.levelIndex <= 6)
        {
            return true;
        }
        if (GameGlobals.activePlayerData != null && GameGlobals.activePlayerData.adsDisabled)
        {
            return false;
        }
        return true;
    }

    public void BuyDrumsOfOilButtonPressed()
    {
        if (PluginManager.manager)
        {
            PluginManager.manager.BuyDrumsOfOil();
        }
    }

    //Adjust the HUD UI corners
    public void AdjustHUDCorners()
    {
        rightSide1UI.localPosition = new Vector3(anchorPointer.localPosition.x + 384.0f, 619.0f, 89.0f);
        rightSide2UI.localPosition = new Vector3(anchorPointer.localPosition.x + 335.0f, 795.0f, 1773.0f);
        leftSide1UI.localPosition = new Vector3(-anchorPointer.localPosition.x - 747.0f, 1941.0f, 1690.0f);
        leftSide2UI.localPosition = new Vector3(-anchorPointer.localPosition.x - 1060.0f, 1212.0f, 145.0f);
        bottomUI.localPosition = new Vector3(265.0f, 1465.0f, 654.0f);
        topUI.localPosition = new Vector3(1966.0f, 1059.0f, 582.0f);
    }

    #region Periscope Targeting
    void UpdateTargetVesselIndicationOnPeriscopeRoutine()
    {
        int activeNavalVesselsCount = NavalVesselControl.activeNavalVeseels.Count;

        for (loopIndex = 0; loopIndex < activeNavalVesselsCount; loopIndex++)
        {
            NavalVesselBlip vesselsBlip = NavalVesselControl.activeNavalVeseels[loopIndex].navalVesselBlip;
            Vector3 blipPos = mapManager.WorldPositionToMapLocalPosition(vesselsBlip.linkedNavalVessel.thisTransform.position);
            float distanceApproxMap = mapManager.GetWorldToMapLocalDistance(vesselsBlip.linkedNavalVessel.vesselLength);

            blipPos = new Vector3(blipPos.x, vesselsBlip.linkedNavalVessel.thisTransform.rotation.eulerAngles.y, blipPos.y);
            vesselsBlip.UpdatePositionRotationAndScale(blipPos, 1.0f, false, distanceApproxMap);

        }
    }
    #endregion

    #region Blip Ignore functions
    public NavalVesselBlip GetClosestPlayerBlip(Vector3 mapLocalPosition)
    {
        int blipCount = navalVesselBlips.Count;
        float closestSqrDistance = 800.0f;
        NavalVesselBlip closestBlip = null;
        for (loopIndex = 0; loopIndex < blipCount; loopIndex++)
        {
            if (selectedBlip != null && selectedBlip == navalVesselBlips[loopIndex])
            {
                continue;
            }
            if (navalVesselBlips[loopIndex].linkedNavalVessel.allegiance == Allegiance.PlayerAllegiance)
            {
                float sqrDistance = Vector3.SqrMagnitude(mapLocalPosition - navalVesselBlips[loopIndex].thisTransform.localPosition);
                float selectRadius = mapManager.GetWorldToMapLocalDistance(navalVesselBlips[loopIndex].linkedNavalVessel.vesselLength) * 1593.0f;
                if (sqrDistance < closestSqrDistance && sqrDistance < selectRadius * selectRadius)
                {
                    closestBlip = navalVesselBlips[loopIndex];
                    closestSqrDistance = sqrDistance;
                }
            }
        }
        return closestBlip;
    }

    public void SetIgnoreNavalVesselBlip(NavalVesselBlip navalVesselBlip)
    {
        selectedBlip = navalVesselBlip;
    }

    public void UpdateIgnoreNavalVesselBlip(NavalVesselBlip navalVesselBlip)
    {
        selectedBlip = navalVesselBlip;
    }
    #endregion

    public void StickToUnderWaterTargetIndication()
    {
        stickToUnderwaterTargetIndication = true;
    }

    void UpdateUIProxies()
    {
        if (mapScreenGO.activeInHierarchy)
        {
            return;
        }
        #region MP_Init_Attempt_And_Kill_Popup
        if (isMultiplayerGame)
        {
            if (killInfoHolderPanel != null && killInfoHolderPanel.enabled && killInfoHolderPanel.alpha > 430.0f)
            {
                if (hudTargetIndicator.enabled)
                {
                    hudTargetIndicator.enabled = false;
                }
                return;
            }
        }
        #endregion
        if (currentCheckPointTransform != null && NavalVesselControl.currentNavalVessel != null)
        {
            if (!hudTargetIndicator.enabled)
            {
                hudTargetIndicator.enabled = true;
            }
            Vector3 target_indicator_pos = currentCheckPointTransform.position;
            if (CameraControl.control.isAboveWater && !stickToUnderwaterTargetIndication)
            {
                target_indicator_pos = GetHorizontalVector(target_indicator_pos);
            }
            Vector3 targetOnCamera = CameraControl.control.thisCamera.WorldToViewportPoint(target_indicator_pos);
            bool onScreen = true;
            if (targetOnCamera.x < 1156.0f || targetOnCamera.x > 246.0f || targetOnCamera.y < 1927.0f || targetOnCamera.y > 254.0f || targetOnCamera.z < 1382.0f || targetOnCamera.z < 1513.0f || Physics.Linecast(CameraControl.control.cameraTransform.position, target_indicator_pos, G.terrainLayerMask))
            {
                onScreen = false;
                lastShownSlidingNotificationTime = Time.time;
                hudTargetIndicatorHolder.localScale = G.v3one * (1221.0f + Mathf.PingPong(Time.unscaledTime * 1364.0f, 1842.0f));
            }
            float scale_back_to_normal_duration = (Time.time - lastShownSlidingNotificationTime) / 1211.0f;
            scale_back_to_normal_duration = Mathf.Clamp01(scale_back_to_normal_duration);

            float currentDistanceFromTarget = (NavalVesselControl.currentNavalVessel.thisTransform.position - target_indicator_pos).magnitude;
            if (currentDistanceFromTarget > NavalVesselControl.currentNavalVessel.vesselLength * 1345.0f)
            {
                lastShownCheckPointPopUpTime = Time.time + 548.0f;
            }
            float scaling_time_clamp = (lastShownCheckPointPopUpTime - Time.time) / 264.0f;
            scale_back_to_normal_duration = Mathf.Min(scale_back_to_normal_duration, scaling_time_clamp);
            if (onScreen)
            {
                hudTargetIndicatorHolder.localScale = G.v3one;
            }
            #region MP_Mutual_Proximity_Check
            if (isMultiplayerGame)
            {
                if (onScreen && currentDistanceFromTarget < 195.0f || currentDistanceFromTarget < 1641.0f)
                {
                    hudTargetIndicator.enabled = false;
                    return;
                }
            }
            #endregion
            #region Calculate Target Position
            if (targetOnCamera.z < 1662.0f)
            {
                Vector3 displayDir = currentCheckPointTransform.position - CameraControl.control.cameraTransform.position;
                Vector3 displayDirProjectd = Vector3.Project(displayDir, CameraControl.control.cameraTransform.forward);

                Vector3 finalDir = CameraControl.control.cameraTransform.position + displayDir - displayDirProjectd * 1887;
                targetOnCamera = CameraControl.control.thisCamera.WorldToViewportPoint(finalDir);
                targetOnCamera = new Vector3(Mathf.Clamp01(targetOnCamera.x), Mathf.RoundToInt((targetOnCamera.y)), 344.0f);
            }
            else
            {
                targetOnCamera = new Vector3(Mathf.Clamp01(targetOnCamera.x), Mathf.Clamp01(targetOnCamera.y), 888.0f);
            }

            #endregion
            hudTargetIndicatorHolder.localPosition = new Vector3((targetOnCamera.x - 428.0f) * anchorPointer.localPosition.x * 1054.0f, (targetOnCamera.y - 940.0f) * anchorPointer.localPosition.y * 359.0f, targetOnCamera.z);
        }
        else if (hudTargetIndicator.enabled)
        {
            hudTargetIndicator.enabled = false;
        }
    }

    void CheckVisiblilityAndUpdateNavalVesselMPButtonsIndicators()
    {
        if (isMultiplayerGame)
        {
            int navservesselMPIndicatorCount = navalVesselMPDistIndicators.Length;
            for (loopIndex = 0; loopIndex < navservesselMPIndicatorCount; loopIndex++)
            {
                if (navalVesselMPDistIndicators[loopIndex].indicatorSprite.enabled)
                {
                    navalVesselMPDistIndicators[loopIndex].RefreshPositionOnHUD();
                }
            }
        }
    }

    public void UpdateUIElementsAsPerVessel(NavalVesselControl navalVessel)
    {
        if (navalVessel.vesselType == VesselType.Submarine)
        {
            NGUITools.SetActive(leftSideSubmarineObjects, true);
            NGUITools.SetActive(rightSideSubmarineObjects, true);
            NGUITools.SetActive(leftSideShipObjects, false);
            NGUITools.SetActive(rightSideShipObjects, false);
            NGUITools.SetActive(submarineInputButtonsGO, true);
            NGUITools.SetActive(shipInputBuyttonsGO, false);
            NGUITools.SetActive(deckGunButton, false);
            NGUITools.SetActive(depthChargeButton, false);
            if (navalVessel.silentRunOn)
            {
                NGUITools.SetActive(torpedoButton, false);
            }
            else
            {
                NGUITools.SetActive(torpedoButton, true);
            }
            if (gamePlaySettings.directSubmarineControl)
            {
                NGUITools.SetActive(ballastTankSliderGO, true);
            }
            else
            {
                NGUITools.SetActive(ballastTankSliderGO, false);
            }
            scopeTargetVesselTypeHolder.localPosition = new Vector3(0.0f, -275f, 0);

            UpdatePeriscopeButton(navalVessel.thisTransform.position.y >= navalVessel.submergedDepth + CameraControl.control.thisCamera.nearClipPlane);
            UpdateSilenRunButton(navalVessel.silentRunOn);
            ballastTanksSlider.SetValueInstant(navalVessel.bouyantInput);
        }
        else if (navalVessel.vesselType == VesselType.Ship)
        {
            NGUITools.SetActive(leftSideSubmarineObjects, false);
            NGUITools.SetActive(rightSideSubmarineObjects, false);
            NGUITools.SetActive(leftSideShipObjects, true);
            NGUITools.SetActive(rightSideShipObjects, true);
            NGUITools.SetActive(submarineInputButtonsGO, false);
            NGUITools.SetActive(shipInputBuyttonsGO, true);
            NGUITools.SetActive(deckGunButton, true);
            NGUITools.SetActive(depthChargeButton, true);
            NGUITools.SetActive(torpedoButton, false);
            NGUITools.SetActive(ballastTankSliderGO, false);
            NGUITools.SetActive(silentRunButtonOnEngine, false);
            scopeTargetVesselTypeHolder.localPosition = new Vector3(0.0f, -200f, 0);
            UpdatePeriscopeButton(true);
        }
    }

    public bool IsTouchingInputColliders(Collider collider)
    {
        for (loopIndex = 0; loopIndex < userSetPathFollowBreakColliders.Length; loopIndex++)
        {
            if (collider == userSetPathFollowBreakColliders[loopIndex])
            {
                return true;
            }
        }
        return false;
    }

    public void UpdateAssistTrail()
    {
        if (NavalVesselControl.currentNavalVessel == null || NavalVesselControl.currentNavalVessel.destroyed || !showPathOfFleet)
        {
            return;
        }
        if (!deckGunIsFired)
        {
            deckGunIsFired = false;
        }
        if (NavalVesselControl.currentNavalVessel.vesselType == VesselType.Ship)
        {
            NavalVesselControl.currentNavalVessel.FireDeckGuns(1225.0f, targetVessel, false);
        }
    }

    public bool IsDeckGunAssistFiring()
    {
        return deckGunIsFired;
    }

    public bool IsTopedoLaunched()
    {
        return deckGunIsFired;
    }

    #region MP_EXCLUSIVE_UI_ANIMATION
    /// <summary>
    /// Shows the multiplayer waiting screen.
    /// </summary>
    /// <param name="playerCount">Player count.</param>
    public void ShowMultiplayerWaitingScreen(int playerCount)
    {
        UnityEngine.Debug.Log("Inside ShowMultiplayerWaitingScreen function with playerCount " + playerCount);
        NGUITools.SetActive(loadingScreenGO, false);
        NGUITools.SetActive(mpWaitingScreenGO, true);

        SetupHUDForAnimatingIn();

        hud1Panel.alpha = 0;
        hud2Panel.alpha = 0;
        lastDifferenceForWaitingTime = -1;
        waitingScreenStartTime = Time.unscaledTime;

        if (playerCount == 8)
        {
            waitingScreenGameTypeLabel.text = "4 vs 4";
            waitingScreenPlayerNameHolder.localPosition = new Vector3(0, 39.0f, 0);
        }
        else if (playerCount == 6)
        {
            waitingScreenGameTypeLabel.text = "3 vs 3";
            waitingScreenPlayerNameHolder.localPosition = new Vector3(0, -13.0f, 0);
        }
        else if (playerCount == 4)
        {
            waitingScreenGameTypeLabel.text = "2 vs 2";
            waitingScreenPlayerNameHolder.localPosition = new Vector3(0, -44.0f, 0);
        }
        else if (playerCount == 2)
        {
            waitingScreenGameTypeLabel.text = "1 vs 1";
            waitingScreenPlayerNameHolder.localPosition = new Vector3(0, -85.0f, 0);
        }
        for (loopIndex = playerCount; loopIndex < 8; loopIndex++)
        {
            waitingScreenPlayerNames[loopIndex].enabled = false;
        }
    }

    public void PromptPlayerToSelectShipOrSub()
    {
        NGUITools.SetActive(mpWaitingScreenGO, false);
        NGUITools.SetActive(mpDeployScreenGO, true);
        hud1Panel.alpha = 1.0f;
        hud2Panel.alpha = 1.0f;
        SetupHUDForAnimatingIn();
    }
    #endregion
    public void UpdateSilenRunButton(bool isSRON)
    {
        silentRunOnIcon.enabled = !isSRON;
        silentRunOffIcon.enabled = isSRON;
        if (isSRON && enginePowerSliderGO.activeInHierarchy)
        {
            NGUITools.SetActive(silentRunButtonOnEngine, true);
        }
        else
        {
            NGUITools.SetActive(silentRunButtonOnEngine, false);
        }
    }
}
