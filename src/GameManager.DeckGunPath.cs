/*
 * Switches the UI between gameplay, loading, disconnect, defeat and conversation states, and each
 * frame draws the predicted shell arcs of the player's deck guns. ProcessGameplayUpdate is the
 * per-frame entry: it clears targetVessel, refreshes the map if it is open, recomputes the gun
 * arcs (which may pick a new targetVessel by aim assist), and then eases the grouped HUD buttons.
 * Start sizes the gunRetAnimVectors arrays that the arc code later fills. LevelFailed and
 * ShowConversation both pause by setting Time.timeScale to 0 and keep the earlier scale in
 * timeScaleBeforePause. Several methods share the loopIndex field as their loop counter.
 */
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Only acts in multiplayer: shows the disconnect popup, hides the loading, waiting, deploy,
    /// HUD, scoping and conversation objects, hides the win and loss panels by setting their alpha
    /// to 0, and clears panelToShow.
    /// </summary>
    public void PlayerDisconnectedFromNetwork()
    {
        if (isMultiplayerGame)
        {
            NGUITools.SetActive(playerDisconnectedPopup, true);
            NGUITools.SetActive(loadingScreenGO, false);
            NGUITools.SetActive(mpWaitingScreenGO, false);
            NGUITools.SetActive(mpDeployScreenGO, false);
            NGUITools.SetActive(gameHUD1GO, false);
            NGUITools.SetActive(gameHUD1GO, false);
            NGUITools.SetActive(scopingPanelGO, false);
            NGUITools.SetActive(gameHUD1GO, false);
            NGUITools.SetActive(conversationScreenGO, false);
            gameWonScreenPanel.alpha = 0f; 
            gameLostScreenPanel.alpha = 0f;
            panelToShow = null; 
        }
    }

    void Start()
    {        
        // The camera link is made only when a current vessel already exists at startup.
        if (NavalVesselControl.currentNavalVessel)
        {
            NavalVesselControl.currentNavalVessel.LinkWithCamera();
        }

        // The length is the difference of two resolutions, so torpedoPathResolution must not be
        // smaller than torpedoPathInitialResolution, or creating the array throws an
        // OverflowException.
        gunTargetOffsetAnimVectors = new Vector3[CameraControl.control.torpedoPathResolution - torpedoPathInitialResolution];
        // One more slot than the resolution because the arc loops write indices 0 through
        // deckGunPathResolution inclusive, e.g. resolution 30 gives 31 points. The arrays are
        // sized only here, so the resolution must not grow after Start.
        gunRetAnimVectors1 = new Vector3[CameraControl.control.deckGunPathResolution + 1];
        gunRetAnimVectors2 = new Vector3[CameraControl.control.deckGunPathResolution+1];

        mapManager.AssignDefaultValues();
        
        // Missing settings are treated as audio on.
        if (gamePlaySettings == null || gamePlaySettings.audioOn)
        {
            AudioListener.volume = 1f;
            soundOnIcon.enabled = true;
            soundOffIcon.enabled = false;
        }
        else
        {
            AudioListener.volume = 0f;
            soundOnIcon.enabled = false;
            soundOffIcon.enabled = true;

        }
        // In multiplayer, the listed components are switched off, the HUD target indicator shows
        // the oil well icon, and the multiplayer oil well becomes the current checkpoint.
        if (isMultiplayerGame)
        {
            for (loopIndex = 0; loopIndex < componentsToDisableForMultiplayer.Length; loopIndex++)
            {
                componentsToDisableForMultiplayer[loopIndex].enabled = false;
            }
            hudTargetIndicator.spriteName = "OilWellIconForMultiplayer";
            currentCheckPointTransform = GamePlayManager.manager.multiplayerOilWellTransform;

            hudTargetIndicator.depth = 35;
            // RoundToInt makes this a height of 51.
            hudTargetIndicator.height = Mathf.RoundToInt(51.041668f);
        }
    }

    public void ToggleTutorialObjects(int index,bool toggle)
    {
        // The index is not range-checked, so it must be valid for tutorialObjects.
        NGUITools.SetActive(tutorialObjects[index], toggle);
    }

    void ProcessGameplayUpdate()
    {
        // Cleared before the arc pass so it stays null unless the aim assist in
        // ProcessDeckGunShootingPaths picks a vessel this frame.
        targetVessel = null;
        if (mapScreenGO.activeInHierarchy)
        {
            mapManager.UpdateMapScreen();
        }
        ProcessDeckGunShootingPaths();
        UpdateGroupedButtons();
    }

    public void ShowMultiplayerLoadingScreen()
    {
        // Same screen reset as PlayerDisconnectedFromNetwork, except that the loading screen is
        // shown and the disconnect popup is hidden.
        if (isMultiplayerGame)
        {
            NGUITools.SetActive(playerDisconnectedPopup, false);
            NGUITools.SetActive(loadingScreenGO, true);
            NGUITools.SetActive(mpWaitingScreenGO, false);
            NGUITools.SetActive(mpDeployScreenGO, false);
            NGUITools.SetActive(gameHUD1GO, false);
            NGUITools.SetActive(gameHUD1GO, false);
            NGUITools.SetActive(scopingPanelGO, false);
            NGUITools.SetActive(gameHUD1GO, false);
            NGUITools.SetActive(conversationScreenGO, false);
            gameWonScreenPanel.alpha = 0f;
            gameLostScreenPanel.alpha = 0f;
            panelToShow = null;
        }
    }

    void UpdateGroupedButtons()
    {
        // The value eases toward groupHUDgoButtonSpeed using unscaled time, so it still moves while
        // Time.timeScale is 0. At 60 fps each step closes a quarter of the gap, so going from 0 to
        // 1 passes 0.99 after 17 frames.
        OILDCLELNAD = Mathf.Lerp(OILDCLELNAD, groupHUDgoButtonSpeed, 15f * Time.unscaledDeltaTime);
        // Snapping happens only when the target is exactly 0 or 1 and the value is within 0.01 of
        // it. The scalers are turned on at rest and off while the value is still moving.
        if(OILDCLELNAD < 0.01f && groupHUDgoButtonSpeed == 0f)
        {
            ToggleGroupedButtonScalers(true); 
            OILDCLELNAD = 0f; 
        }else if (OILDCLELNAD > 0.99f && groupHUDgoButtonSpeed == 1f)
        {
            ToggleGroupedButtonScalers(true);
            OILDCLELNAD = 1f;
        }
        else
        {
            ToggleGroupedButtonScalers(false);
        }

        // The holder is activated as soon as the value rises above 0, so the icons can grow from
        // nothing.
        if(OILDCLELNAD > 0f && !groupedButtons.activeInHierarchy)
        {
            NGUITools.SetActive(groupedButtons, true);
        }

        if (groupedButtons.activeInHierarchy)
        {
            // GDNDCEMHCJD holds the last value applied to the icons, so their scales are rewritten
            // only when the value has changed.
            if (OILDCLELNAD != GDNDCEMHCJD)
            {
                submarineGroupedIcons[0].localScale = ONHIHDEFEDL.EODNLADKECG * OILDCLELNAD;
                submarineGroupedIcons[1].localScale = ONHIHDEFEDL.EODNLADKECG * OILDCLELNAD;
                submarineGroupedIcons[2].localScale = ONHIHDEFEDL.EODNLADKECG * OILDCLELNAD;
                submarineGroupedIcons[3].localScale = ONHIHDEFEDL.EODNLADKECG * OILDCLELNAD;
                shipGroupedIcons[0].localScale = ONHIHDEFEDL.EODNLADKECG * OILDCLELNAD;
                shipGroupedIcons[1].localScale = ONHIHDEFEDL.EODNLADKECG * OILDCLELNAD;
                shipGroupedIcons[2].localScale = ONHIHDEFEDL.EODNLADKECG * OILDCLELNAD;
                shipGroupedIcons[3].localScale = ONHIHDEFEDL.EODNLADKECG * OILDCLELNAD;
                GDNDCEMHCJD = OILDCLELNAD;
            }
           // The holder is turned off only after the value has snapped to exactly 0.
           if(OILDCLELNAD == 0f)
            {
                NGUITools.SetActive(groupedButtons, false);
            }
        }
        if (isMultiplayerGame)
        {
            // The bar holder moves along ONHIHDEFEDL.FOHHJLDAPOI from 70 at value 0 to 100 at
            // value 1, e.g. 85 at 0.5.
            oilWellConquestBarHolder.localPosition = ONHIHDEFEDL.FOHHJLDAPOI * Mathf.Lerp(70f, 100f, OILDCLELNAD); 
        }
    }

    /// <summary>
    /// The current vessel is used until spectatorModeTargetVessel is set.
    /// </summary>
    public NavalVesselControl GetMainVessel()
    {
        if(spectatorModeTargetVessel == null)
        {
            return NavalVesselControl.currentNavalVessel; 
        }else
        {
            return spectatorModeTargetVessel; 
        }
    }

    public bool LevelFailed()
    {
        Debug.Log("Inside LevelFailed function");
        // Defeat is shown only when both HUD objects are active, both HUD panels are fully opaque
        // and the map is closed. Otherwise the method changes nothing and returns false.
        if (gameHUD1GO.activeInHierarchy && gameHUD2GO.activeInHierarchy && hud1Panel.alpha == 1f && hud2Panel.alpha == 1f && !mapScreenGO.activeInHierarchy)
        {
            // The scale is saved only when the game is not already paused, so an earlier saved
            // value is not overwritten with 0.
            if (Time.timeScale != 0f)
            {
                timeScaleBeforePause = Time.timeScale;
                Time.timeScale = 0f;
            }
            CameraControl.control.amplifyColor.LutBlendTexture = CameraControl.control.defeatAndMapScreenLUT; 

            // Starts a fade from hud1Panel to the loss panel. The timer uses unscaled time because
            // timeScale has just been set to 0.
            panelToHide = hud1Panel;
            panelToShow = gameLostScreenPanel;
            panelToHide.alpha = 1f;
            panelToShow.alpha = 0f;
            NGUITools.SetActive(panelToShow.gameObject, true);
            panelAnimateOutTimer = Time.unscaledTime;
            panelOverallIsAnimatingOut = true;
            if (isMultiplayerGame)
            {
                NGUITools.SetActive(mpDeployScreenGO, false);
                int killBonusCoinAmount = ScoreExtensions.GetScore(PhotonNetwork.player);
                int survivorBonusAmount = GamePlayManager.manager.GetSurvivorCountOfPlayer();
                // This bonus percent applies to any tier other than 2 and 3.
                int percentBonusFromTiers = ONHIHDEFEDL.OEDJBNJFHHA;
                if(ONHIHDEFEDL.IOCIIHEFCJN.tierNo == 2)
                {
                    percentBonusFromTiers = ONHIHDEFEDL.IHBIEDAGIKH;
                }else if(ONHIHDEFEDL.IOCIIHEFCJN.tierNo == 3)
                {
                    percentBonusFromTiers = ONHIHDEFEDL.LCCIIFLEPCH;
                }
                // Kills and survivors are each multiplied by their own factor, then the tier
                // percent is added. For example, with factors 10 and 5, 3 kills, 2 survivors and a
                // 20% bonus, (30 + 10) × 120 / 100 gives 48.
                int totalCoinIncrement = Mathf.RoundToInt((killBonusCoinAmount * ONHIHDEFEDL.HAFEAEKKNAD + survivorBonusAmount * ONHIHDEFEDL.NMFBFJFNFOG) * (100f + percentBonusFromTiers)/100f);          
                gameLostKillBonus.text = ":   " + killBonusCoinAmount + " x " + ONHIHDEFEDL.HAFEAEKKNAD;
                gameLostSurvivorBonus.text = ":   " + survivorBonusAmount + " x " + ONHIHDEFEDL.NMFBFJFNFOG;
                gameLostTierBonus.text = ":   +" + percentBonusFromTiers + "%";
                gameLostTotalBonus.text = ":   " + totalCoinIncrement;
                // The total is added to playerXP and saved at once.
                ONHIHDEFEDL.IOCIIHEFCJN.playerXP += totalCoinIncrement;
                GamePlayManager.manager.SaveMultiplayerPlayerData(); 
            }
            return true; 
        }
        return false;
    }

    public void ShowConversation(CheckPoint cp)
    {
        GameObject t = conversationLeftHolderPrefab;
        // PCPNKCHIEOL flips on every call, so successive conversations alternate between the left
        // and right prefabs, starting with the left one while the flag is false.
        if (PCPNKCHIEOL)
        {
            t = conversationRightHolderPrefab; 
        }
        PCPNKCHIEOL = !PCPNKCHIEOL;
        var convObject = Instantiate<GameObject>(t, ONHIHDEFEDL.ADNIDKGMIJB, ONHIHDEFEDL.GPAMDEPDHJN);
        ConversationHolder convHolder = convObject.GetComponent<ConversationHolder>();
        // The new holder is created at ONHIHDEFEDL.ADNIDKGMIJB and then reparented, and its local
        // scale is set after the reparent.
        convHolder.thisTransform.SetParent(conversationsHolder); 
        convHolder.thisTransform.localScale = ONHIHDEFEDL.EODNLADKECG; 
        convHolder.thisTypeWriter.typeWriterSound = conversationTypeWriterSound;
        convHolder.thisTypeWriter.dealyAfterCompletion = cp.conversationMessageWaitTime;
        convHolder.UpdateConversation(cp,currentConversationIndex);
        conversationHolders.Add(convHolder);
        // currentConversationIndex counts conversations shown and is passed as the index of the next one.
        currentConversationIndex++; 
        // When the screen is closed and earlier conversations exist, the list is scrolled so the
        // newest entry is in view. After the third conversation the index is 3, so the offset is 2
        // gaps. Mathf.Max keeps the offset from going negative.
        if(conversationHolders.Count > 1 && !conversationScreenGO.activeInHierarchy)
        {
            conversationsHolder.localPosition = -ConversationHolder.conversationGap * ONHIHDEFEDL.FOHHJLDAPOI * Mathf.Max(0,currentConversationIndex - 1);
        }
        NGUITools.SetActive(conversationScreenGO, true);
        NGUITools.SetActive(gameHUD1GO, false);
        NGUITools.SetActive(gameHUD2GO, false);
        tapToSkipConversationText.enabled = false;
        // Pauses the game in the same way as LevelFailed.
        if (Time.timeScale != 0f)
        {
            timeScaleBeforePause = Time.timeScale;
            Time.timeScale = 0f;
        }
    }

    void ProcessDeckGunShootingPaths()
    {
        NavalVesselControl myVessel = NavalVesselControl.currentNavalVessel;
        // If the feature is off, the scope or map is open, there is no camera control, or the
        // player has no live ship, all three arc renderers are hidden. The camera control is
        // checked for null before it is touched.
        if (!showPathOfFleet || scopingPanelGO.activeInHierarchy || mapScreenGO.activeInHierarchy || CameraControl.control == null || myVessel == null || myVessel.vesselType != VesselType.Ship || myVessel.destroyed)
        {
            if (CameraControl.control != null)
            {
                if (CameraControl.control.deckGunPathRenderer1.enabled)
                    CameraControl.control.deckGunPathRenderer1.enabled = false;
                if (CameraControl.control.deckGunPathRenderer2.enabled)
                    CameraControl.control.deckGunPathRenderer2.enabled = false;
                if (CameraControl.control.deckGunPathEndIndicatorRenderer.enabled)
                    CameraControl.control.deckGunPathEndIndicatorRenderer.enabled = false;
            }
            return;
        }
        // The arcs are also hidden while the camera is at or below height 0 or the vessel skips
        // offensive action.
        if (CameraControl.control.cameraTransform.position.y <= 0f || scopingPanelGO.activeInHierarchy || myVessel.skipOffensiveAction)
        {
            if (CameraControl.control.deckGunPathRenderer1.enabled)
                CameraControl.control.deckGunPathRenderer1.enabled = false;
            if (CameraControl.control.deckGunPathRenderer2.enabled)
                CameraControl.control.deckGunPathRenderer2.enabled = false;
            if (CameraControl.control.deckGunPathEndIndicatorRenderer.enabled)
                CameraControl.control.deckGunPathEndIndicatorRenderer.enabled = false;
            return;
        }
        CameraControl control = CameraControl.control;
        if (!control.deckGunPathEndIndicatorRenderer.enabled)
            control.deckGunPathEndIndicatorRenderer.enabled = true;
        Vector3 pos;
        // The bow gun is used when the camera's horizontal forward is within 90° of the ship's
        // forward, and the aft gun otherwise.
        if (Vector3.Angle(myVessel.thisTransform.forward, GetHorizontalVector(control.cameraTransform.forward)) <= 90f)
        {
            pos = myVessel.bowDeckGunParticles.position;
        }
        else
        {
            pos = myVessel.aftDeckGunParticles.position;
        }
        Vector3 aimDirection = Vector3.ProjectOnPlane(CameraControl.control.cameraTransform.forward, ONHIHDEFEDL.FOHHJLDAPOI).normalized; 

        float nearestRange;
        float farthestRange;

        NavalVesselControl.GunFireState solutionState = NavalVesselControl.GunFireState.HitViable; 
        // The range limits depend on the gun's height and the same two values that the arc code
        // below uses as the shell speed and the downward acceleration.
        myVessel.CalculateDeckGunMinMaxRanges(Mathf.Abs(pos.y), ONHIHDEFEDL.ICMMLNHDJBK, ONHIHDEFEDL.JDCGBPFFOFF, out nearestRange, out farthestRange);
        // The camera height above the ship is mapped to 0–1 between 17.5 and maxHeightOffset.
        // InverseLerp clamps the result.
        float pitchLerpWeight = Mathf.InverseLerp(17.5f, myVessel.maxHeightOffset, control.cameraTransform.position.y - myVessel.thisTransform.position.y); 
        // Abs(w - 1) equals 1 - w, so a low camera aims far and a high one aims near. With ranges
        // 20 and 200 and w = 0.5, the range is Lerp(20.1, 199.9, 0.5) = 110.
        float resultRange = Mathf.Lerp(nearestRange + 0.1f, farthestRange - 0.1f, Mathf.Abs(pitchLerpWeight - 1f));

        deckGunTargetPosition = GetHorizontalVector(myVessel.thisTransform.position) + aimDirection * resultRange;

        // The viability state and launch rotation come from the chosen gun and the unassisted aim
        // point, before aim assist can move it.
        Quaternion targetRotation = myVessel.CalculateDeckGunShellLaunchRotation(pos, deckGunTargetPosition, ONHIHDEFEDL.ICMMLNHDJBK, ONHIHDEFEDL.JDCGBPFFOFF, out solutionState);
        NavalVesselControl.DeckGunTargetType gunsTobeUsed = NavalVesselControl.currentNavalVessel.GetShootingTypeForTargetPosition(deckGunTargetPosition);
        int navalVesselCount = NavalVesselControl.activeNavalVeseels.Count;
        Vector3 origin = GetHorizontalVector(pos);
        Vector3 target = deckGunTargetPosition; 
        float bestAssitScore = 0f;

        // The assist cone is 1° by default and 15° when target snapping is enabled.
        float assistConeAngle = 1f;

        if (gamePlaySettings.deckGunTargetSnapping)
        {
            assistConeAngle = 15f;
        }

        for (loopIndex = 0; loopIndex < navalVesselCount; loopIndex++)
        {
            NavalVesselControl nvc = NavalVesselControl.activeNavalVeseels[loopIndex];
            // Only vessels that are alive, attackable, detected and mutually visible can be
            // snapped to.
            if (!nvc.destroyed && NavalVesselControl.AllegianceCheckAttack(myVessel, nvc) && NavalVesselControl.CalculateSurfaceDetectionfactor(myVessel, nvc) > 0f && NavalVesselControl.AreVesselsVisibleToOneAnother(myVessel, nvc))
            {
                Vector3 targetVesselPos = GetHorizontalVector(nvc.thisTransform.position);
                float distance = Vector3.Magnitude(targetVesselPos - origin);
                float angle = Vector3.Angle(aimDirection, (targetVesselPos - origin) / distance);
                // The score is 1 when the aim points straight at the vessel and 0 at the cone
                // edge, e.g. 6° in a 15° cone scores 0.6.
                float assistScore = Mathf.InverseLerp(assistConeAngle, 0f, angle);
                // The best-scoring vessel within farthestRange wins.
                if (assistScore > bestAssitScore && assistScore > 0.01f && distance > 0.01f && distance < farthestRange)
                {
                    targetVessel = nvc;
                    bestAssitScore = assistScore;
                    target = targetVesselPos;
                    // The drawn end point is the vessel's current position, while the aim point
                    // used for the per-gun solutions is its predicted future position.
                    deckGunTargetPosition = GetHorizontalVector(nvc.GetFuturePositionOfVessel(pos, ONHIHDEFEDL.ICMMLNHDJBK));
                }
            }
        }

        // When the chosen gun has no viable solution, the renderers and the end marker keep their
        // state from an earlier frame.
        if (solutionState == NavalVesselControl.GunFireState.HitViable)
        {
            NavalVesselControl.GunFireState bowSolution = NavalVesselControl.GunFireState.HitViable;
            // Each gun is checked again against the possibly snapped aim point, and a gun that
            // cannot reach it is removed from gunsTobeUsed.
            Quaternion bowRotation = myVessel.CalculateDeckGunShellLaunchRotation(myVessel.bowDeckGunParticles.position, deckGunTargetPosition, ONHIHDEFEDL.ICMMLNHDJBK, ONHIHDEFEDL.JDCGBPFFOFF, out bowSolution);
            if (bowSolution != NavalVesselControl.GunFireState.HitViable)
            {
                //the bow gun can't reach the target, so it drops out of the guns to be used
                if (gunsTobeUsed == NavalVesselControl.DeckGunTargetType.ForwardGunOnly || gunsTobeUsed == NavalVesselControl.DeckGunTargetType.BothGuns)
                {
                    gunsTobeUsed = gunsTobeUsed == NavalVesselControl.DeckGunTargetType.ForwardGunOnly ? NavalVesselControl.DeckGunTargetType.None : NavalVesselControl.DeckGunTargetType.RearGunOnly;
                }
            }
            NavalVesselControl.GunFireState aftSolution = NavalVesselControl.GunFireState.HitViable;
            Quaternion aftRotation = myVessel.CalculateDeckGunShellLaunchRotation(myVessel.aftDeckGunParticles.position, deckGunTargetPosition, ONHIHDEFEDL.ICMMLNHDJBK, ONHIHDEFEDL.JDCGBPFFOFF, out aftSolution);
            if (aftSolution != NavalVesselControl.GunFireState.HitViable)
            {
                //the rear gun can't reach the target, so it drops out of the guns to be used
                if (gunsTobeUsed == NavalVesselControl.DeckGunTargetType.RearGunOnly || gunsTobeUsed == NavalVesselControl.DeckGunTargetType.BothGuns)
                {
                    gunsTobeUsed = gunsTobeUsed == NavalVesselControl.DeckGunTargetType.RearGunOnly ? NavalVesselControl.DeckGunTargetType.None : NavalVesselControl.DeckGunTargetType.ForwardGunOnly;
                }
            }
            if (gunsTobeUsed == NavalVesselControl.DeckGunTargetType.ForwardGunOnly || gunsTobeUsed == NavalVesselControl.DeckGunTargetType.BothGuns)
            {
                if (!control.deckGunPathRenderer1.enabled)
                    control.deckGunPathRenderer1.enabled = true;

                if (gunsTobeUsed == NavalVesselControl.DeckGunTargetType.ForwardGunOnly && control.deckGunPathRenderer2.enabled)
                    control.deckGunPathRenderer2.enabled = false;

                pos = myVessel.bowDeckGunParticles.position;
                // The angle between the bow gun's launch direction and the horizontal projection
                // of the main launch direction gives the elevation of the shot.
                float angle1 = Vector3.Angle(bowRotation * ONHIHDEFEDL.ADBPCJHECOH, Vector3.ProjectOnPlane(targetRotation * ONHIHDEFEDL.ADBPCJHECOH, ONHIHDEFEDL.FOHHJLDAPOI));
                float distanceForFlightTime = Vector3.Magnitude(new Vector3(target.x - pos.x, 0f, target.z - pos.z));
                // Flight time is the horizontal distance divided by the horizontal part of the
                // shell speed.
                float timeElapsed = distanceForFlightTime / (ONHIHDEFEDL.ICMMLNHDJBK * Mathf.Cos(angle1 * Mathf.Deg2Rad));
                float deltaY = Mathf.Abs(target.y - pos.y);
                // This vertical speed makes the arc end deltaY below the muzzle after timeElapsed.
                // With T = 2, g = 10 and deltaY = 5 it gives 7.5, and 7.5·2 − 0.5·10·4 = −5.
                float finalVelocity = (-deltaY + 0.5f * ONHIHDEFEDL.JDCGBPFFOFF * timeElapsed * timeElapsed) / (timeElapsed);                
                // The step is a third of the flight split over the resolution, capped at 0.015.
                // For resolution 30 and T = 2, 2/90 ≈ 0.022 is capped to 0.015, so the last point
                // is at t = 0.45, which covers 22.5% of the flight.
                float timePerBlock = timeElapsed / (1f * control.deckGunPathResolution * 3f);
                float betterTimePerBlock = Mathf.Min(timePerBlock, 0.015f); 
                for (loopIndex = 0; loopIndex <= control.deckGunPathResolution; loopIndex++)
                {
                    // Each point takes its horizontal position by interpolating along the flight
                    // time and its height from pos.y + v·t − ½·g·t².
                    gunRetAnimVectors1[loopIndex] = GetHorizontalVector(Vector3.Lerp(pos, target, betterTimePerBlock * loopIndex / timeElapsed));
                    gunRetAnimVectors1[loopIndex] += ONHIHDEFEDL.FOHHJLDAPOI * pos.y + ONHIHDEFEDL.FOHHJLDAPOI * betterTimePerBlock * loopIndex * finalVelocity - ONHIHDEFEDL.FOHHJLDAPOI * ONHIHDEFEDL.JDCGBPFFOFF * 0.5f * (betterTimePerBlock * betterTimePerBlock * loopIndex * loopIndex);
                }      
                control.deckGunPathRenderer1.SetPositions(gunRetAnimVectors1);
                // The point count matches the array length, resolution + 1.
                control.deckGunPathRenderer1.numPositions = control.deckGunPathResolution + 1;
            }
            if (gunsTobeUsed == NavalVesselControl.DeckGunTargetType.RearGunOnly || gunsTobeUsed == NavalVesselControl.DeckGunTargetType.BothGuns)
            {
                if (!control.deckGunPathRenderer2.enabled)
                    control.deckGunPathRenderer2.enabled = true;

                if (gunsTobeUsed == NavalVesselControl.DeckGunTargetType.RearGunOnly && control.deckGunPathRenderer1.enabled)
                    control.deckGunPathRenderer1.enabled = false;

                pos = myVessel.aftDeckGunParticles.position;
                // Same arc construction as for the bow gun, using the aft muzzle and its own
                // launch rotation.
                float angle2 = Vector3.Angle(aftRotation * ONHIHDEFEDL.ADBPCJHECOH, Vector3.ProjectOnPlane(targetRotation * ONHIHDEFEDL.ADBPCJHECOH, ONHIHDEFEDL.FOHHJLDAPOI));
                float distanceForFlightTime1 = Vector3.Magnitude(new Vector3(target.x - pos.x, 0f, target.z - pos.z));
                float time = distanceForFlightTime1 / (ONHIHDEFEDL.ICMMLNHDJBK * Mathf.Cos(angle2 * Mathf.Deg2Rad));
                float deltaY1 = Mathf.Abs(target.y - pos.y);
                float finalVelocity1 = (-deltaY1 + 0.5f * ONHIHDEFEDL.JDCGBPFFOFF * time * time) / (time);                
                float timePerBlock1 = time / (1f * control.deckGunPathResolution * 3f);
                float betterTimePerBlock1 = Mathf.Min(timePerBlock1, 0.015f);
                for (loopIndex = 0; loopIndex <= control.deckGunPathResolution; loopIndex++)
                {
                    gunRetAnimVectors2[loopIndex] = GetHorizontalVector(Vector3.Lerp(pos, target, betterTimePerBlock1 * loopIndex / time));
                    gunRetAnimVectors2[loopIndex] += ONHIHDEFEDL.FOHHJLDAPOI * pos.y + ONHIHDEFEDL.FOHHJLDAPOI * betterTimePerBlock1 * loopIndex * finalVelocity1 - ONHIHDEFEDL.FOHHJLDAPOI * ONHIHDEFEDL.JDCGBPFFOFF * 0.5f * (betterTimePerBlock1 * betterTimePerBlock1 * loopIndex * loopIndex);
                }
                control.deckGunPathRenderer2.SetPositions(gunRetAnimVectors2);
                control.deckGunPathRenderer2.numPositions = control.deckGunPathResolution + 1;
            }

            // When neither gun can fire, both arcs are hidden and only the end marker remains.
            if (gunsTobeUsed == NavalVesselControl.DeckGunTargetType.None)
            {
                if (control.deckGunPathRenderer1.enabled)
                    control.deckGunPathRenderer1.enabled = false;

                if (control.deckGunPathRenderer2.enabled)
                    control.deckGunPathRenderer2.enabled = false;
            }
            // The end marker is raised 0.1 above the target on high or ultra water, and by
            // ONHIHDEFEDL.BFAJAJBNKCF otherwise.
            control.deckGunPathEndIndicator.position = target + (GraphicsManager.settings.waterSetting == WaterSetting.HighQualityWater || GraphicsManager.settings.waterSetting == WaterSetting.UltraQualityWater ? 0.1f : ONHIHDEFEDL.BFAJAJBNKCF) * ONHIHDEFEDL.FOHHJLDAPOI;
        }
    }

    public void HealVesselsOfPlayer(PhotonPlayer gpsPlayer)
    {
        int epsVesselsCount = navalVesselControls.Count;
        for(int index = 0; index < epsVesselsCount; index++)
        {
            // Only non-destroyed vessels whose multiplayer owner ID matches the player's ID are
            // updated, each with the value 355.
            if(!navalVesselControls[index].destroyed && navalVesselControls[index].mpNavalVesselControl.ownerID == gpsPlayer.ID)
            {
                navalVesselControls[index].UpdateHealthFromMultiplayerVessel(355f);
            }
        }
    }

    public void ToggleSlidingNotificationIn(bool onOff)
    {
        // The text holder is repositioned only when turning on: to (0, 13, 0) in multiplayer,
        // otherwise to ONHIHDEFEDL.ADNIDKGMIJB. decreaseTimeSliderInMap follows the flag either
        // way.
        if(onOff)            
            slidingNotificationTextHolder.localPosition = isMultiplayerGame ? new Vector3(0, 13, 0) : ONHIHDEFEDL.ADNIDKGMIJB;
        decreaseTimeSliderInMap = onOff;
    }

    public void GetYawAndPitchInput(out float yawIpt, out float pitchIpt)
    {
        yawIpt = horizontalInputValue;
        // Pitch is the negated vertical input, e.g. 0.5 becomes −0.5.
        pitchIpt = -verticalInputValue;
    }

}
