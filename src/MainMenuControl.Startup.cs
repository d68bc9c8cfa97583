/*
 * Sets up the main menu when the scene starts and handles several menu buttons and popups. Start
 * restores saved player, gameplay and graphics data, builds the map's mission buttons, oil-field
 * data and vessel holders, and then opens multiplayer, the play screen or the plain main menu,
 * depending on GameManager.isMultiplayerGame and GameGlobals.gameLevel. Each popup opener shown
 * here sets PopupOpen and enables blackBG together. ThankThePlayer runs from Start only if an
 * earlier step left PopupOpen unset. OnDrawGizmos draws the map layout from the same parameter
 * tables, using the same offsets that runtime placement uses.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using I2.Loc;

public partial class MainMenuControl : MonoBehaviour
{
    /// <summary>
    /// Builds one vessel icon from the VesselIcon prefab: its count label, its "Icon_" plus class
    /// sprite name and its tier bar width, then parents it under VesselUIGrid.
    /// </summary>
    private VesselIconButtonScript CreateVesselIcon(PlayerVesselsOfCertainClass playerVesselsInThisClass, int VesselHolderIndex, Vector3 posInGrid, int indexNumber)
    {
        GameObject clone = Instantiate(VesselIcon, Vector3.zero, Quaternion.identity);
        VesselIconButtonScript byb = clone.GetComponent<VesselIconButtonScript>();

        byb.countLabel.text = playerVesselsInThisClass.count.ToString();
        byb.vesselIcon.spriteName = "Icon_" + playerVesselsInThisClass.vesselClass;
        byb.buttonType = InfoButtonType.VesselIcon;
        byb.indexNumber = indexNumber;
        // Tier maps to bar width: tier 1 gives 51, tier 2 gives 102, and any other tier (3, or 0
        // for an unknown class) gives 153.
        int tier = GetVesselParameters(playerVesselsInThisClass.vesselClass).tierNo;

        if (tier == 1)
        { byb.tierSprite.width = 51; }
        else
            if (tier == 2)
        { byb.tierSprite.width = 102; }
        else
        { byb.tierSprite.width = 153; }

        byb.playerVesselsOfcertainClass = playerVesselsInThisClass;
        // Setting transform.parent keeps the world position, so localPosition and localScale are
        // reset after reparenting to seat the clone at the grid origin at unit scale.
        clone.transform.parent = VesselUIGrid.transform;
        clone.transform.localPosition = Vector3.zero;
        clone.transform.localScale = Vector3.one;
        return byb;
    }




    public void GameTypeLeftArrowClick()
    {
        // Moves the saved game type down by two, the same step as between the 4 and 6 values that
        // SetMaxNoOfPlayersToUI receives elsewhere. No bound is checked here.
        SavedGameTypeInTheGlobalMenu -= 2;
        SetMaxNoOfPlayersToUI(SavedGameTypeInTheGlobalMenu);
    }




    public void ShowMultiplayerGameSelectionScreen()
    {
        // The Photon player name is copied from the multiplayer profile before the custom
        // properties are reset, so the lobby shows the current nickname.
        PhotonNetwork.playerName = playerDataMultiplayer.playerNickName;
        MultiplayerManager.manager.ResetPlayerCustomProperties();


        if (pointingHandGameObj.activeInHierarchy)
        { NGUITools.SetActive(pointingHandGameObj, false); }


        mainMenuScreen.SetActive(false);
        multiplayerSelectionScreen.SetActive(true);
        BlurrBg.SetActive(true);


        // Each time this screen opens, the selection goes back to island two, the Tench submarine,
        // the Flower ship and tier 1. Earlier choices are overwritten.
        IslandTwoChosen();
        playerDataMultiplayer.chosenSubmarine = VesselClass.TenchClass;
        playerDataMultiplayer.chosenShip = VesselClass.FlowerClass;
        playerDataMultiplayer.tierNo = 1;

        float leftX = Screen.width * 1.0f / (Screen.height * 1.0f);
        float rightX = Mathf.InverseLerp((16f / 9f), (18.5f / 9f), leftX);

        // The gift popup appears only while kingRichardGifted is false. This method does not set
        // the flag itself.
        if (!playerDataMultiplayer.kingRichardGifted)
        { GiftFromKingRichard(); }


        UpdateOilAndMoneyLabel();

        // Room capacity picks the player count: a maxRoomCount of 12 shows 4 players, and 13 shows
        // 6.
        if (MultiplayerManager.maxRoomCount <= 12) {
            SetMaxNoOfPlayersToUI(4);
        
        } else {
            SetMaxNoOfPlayersToUI(6);
        }


        UpdateXpBar(true);

        mpSelectionScreenOilIndicator.text = playerData.oil.ToString();
        Tier1ButtonTapped();
        // The call is made by a method-name string after 0.1 seconds, so renaming
        // AlineNewBuyShipAtCenter breaks it without a compile error.
        Invoke("AlineNewBuyShipAtCenter", 0.1f);
    }


    public void PopUpDontHaveEnoghtMoneySetActiveTrue(VesselHolderScript vessel, int amount = 0)   // popup for repair and player doesn't have engough money
    {

        // The video-ad repair button shows only when a vessel is given and PluginManager reports
        // an ad. The amount is kept in RewardedPopUpAmountDollor, and the button holder moves 125
        // units on x. Otherwise the holder sits at 0.
        if (vessel != null && PluginManager.manager != null && PluginManager.manager.IsVideoAdAvailable())
        {
            RewardedPopUpAmountDollor = amount;
            NGUITools.SetActive(videoAdButtonForRepair, true);
            dontHaveEnoughMoneyButtonHolder.localPosition = new Vector3(125, 0, 0);
        }
        else {
            NGUITools.SetActive(videoAdButtonForRepair, false);
            dontHaveEnoughMoneyButtonHolder.localPosition = new Vector3(0, 0, 0);
        }

        // The vessel reference is stored even when it is null, and that null is what hides the ad
        // button above.
        shipInfoScriptRef = vessel;
        // The buy-confirmation popup is hidden first so the two popups never show together.
        PopUpAreYouSureBuyVessel.SetActive(false);
        oilLabelDontMoney.text = playerData.oil.ToString();
        dollarLabelDontMoney.text = playerData.dollars.ToString();
        requiredMoneyAmountDontMoney.text = amount.ToString();
        PopUpDontHaveEnoghtMoney.SetActive(true);
        PopupOpen = true;
        blackBG.enabled = true;
    }
    // Go - vessel button, active num based on max


    private void CallVesselIcons()
    {
        float colWidth = (2f * Mathf.Abs(defultAnchorTran.localPosition.x));
        int vesselCanBuy;
        vesselCanBuy = GetVesselsAllowedForLevel();
        // Clears the scroll container and resets every holder to an empty slot (class None, count
        // 0, no vessel data). It then activates only the first vesselCanBuy holders.
        // GetVesselsAllowedForLevel must not return more than VesselHolder.Count.
        VesselHolderScrollHolder.ScrollHolderContainer.Clear();
        for (int i = 0; i < VesselHolder.Count; i++)
        {
            VesselHolder[i].vesselHolder.SetActive(false);
            VesselHolder[i].icon.spriteName = "empty_slot";
            VesselHolder[i].transform.GetChild(0).gameObject.SetActive(false);
            VesselHolder[i].playerVesselsOfcertainClass.vesselClass = VesselClass.None;
            VesselHolder[i].playerVesselsOfcertainClass.count = 0;
            VesselHolder[i].playerVesselsOfcertainClass.listvesselDatas.Clear();
        }
        for (int h = 0; h < vesselCanBuy; h++)
        {
            VesselHolder[h].vesselHolder.SetActive(true);
            VesselHolderScrollHolder.ScrollHolderContainer.Add(VesselHolder[h].vesselHolder);
        }
        // Arrangement runs only after all active holders have been added, so the layout sees the
        // final set.
        VesselHolderScrollHolder.ArrangeObject(false);
    }


    public void nextInfo() {

        // Navigation works only while one of the two next buttons is visible. Otherwise nothing
        // happens.
        if (!nextInfoButtons[0].activeInHierarchy && !nextInfoButtons[1].activeInHierarchy) { return; }

        // lastButtonType picks which list to step through. In every branch, lastIndexButtonClicked
        // is incremented before the list is read, so the caller must keep index+1 within that
        // list's Count.
        if (lastButtonType == InfoButtonType.VesselIcon)
        {
            if (lastIndexButtonClicked + 1 < listOfVesselIcon.Count - 1)
            {
                lastIndexButtonClicked++;
                OpenVesselInfoPopup(listOfVesselIcon[lastIndexButtonClicked].playerVesselsOfcertainClass.vesselClass, InfoButtonType.VesselIcon, lastIndexButtonClicked);
            } else {
                lastIndexButtonClicked++;
                OpenVesselInfoPopup(listOfVesselIcon[lastIndexButtonClicked].playerVesselsOfcertainClass.vesselClass, InfoButtonType.VesselIcon, lastIndexButtonClicked);
            }
        } else if (lastButtonType == InfoButtonType.VesselHasBought)
        {
            if (lastIndexButtonClicked + 1 < listOfVesselIconForHasbought.Count - 1)
            {
                lastIndexButtonClicked++;
                OpenVesselInfoPopup(listOfVesselIconForHasbought[lastIndexButtonClicked].vesselClass, InfoButtonType.VesselHasBought, lastIndexButtonClicked);
            } else {
                lastIndexButtonClicked++;
                OpenVesselInfoPopup(listOfVesselIconForHasbought[lastIndexButtonClicked].vesselClass, InfoButtonType.VesselHasBought, lastIndexButtonClicked);
            }
        } else if (lastButtonType == InfoButtonType.buyVessel)
        {
            if (lastIndexButtonClicked + 1 < listOfVesselIconForCanBuy.Count - 1)
            {
                lastIndexButtonClicked++;
                OpenPopUpAccordingly(listOfVesselIconForCanBuy[lastIndexButtonClicked]);
            } else {
                lastIndexButtonClicked++;
                OpenPopUpAccordingly(listOfVesselIconForCanBuy[lastIndexButtonClicked]);
            }
        } else if (lastButtonType == InfoButtonType.VesselHolder)
        {
            // Holder entries also pass the current vessel's health to the popup. The other types
            // use the overload without it.
            if (lastIndexButtonClicked + 1 < vhActive.Count - 1)
            {
                lastIndexButtonClicked++;
                OpenVesselInfoPopup(vhActive[lastIndexButtonClicked].playerVesselsOfcertainClass.vesselClass, vhActive[lastIndexButtonClicked].currentVessel.vesselHealth, InfoButtonType.VesselHolder, lastIndexButtonClicked);
            } else {
                lastIndexButtonClicked++;
                OpenVesselInfoPopup(vhActive[lastIndexButtonClicked].playerVesselsOfcertainClass.vesselClass, vhActive[lastIndexButtonClicked].currentVessel.vesselHealth, InfoButtonType.VesselHolder, lastIndexButtonClicked);
            }
        }

    }


    public void GiftFromKingRichard()
    {
        // Opens the gift popup with the shared PopupOpen flag and the blackBG dimmer.
        giftFromKingRichardPopup.SetActive(true);
        PopupOpen = true;
        blackBG.enabled = true;
    }

    void Start()
    {
        // When a backup restore is pending, PluginManager is told to skip the time-based cloud
        // save before any data is loaded.
        if (isBackUpRequried)
        {
            if (PluginManager.manager != null)
                PluginManager.manager.AvoidSaveToCloudUsingTime();
        }

        RateOurGame(); // app rate
        listOfoilFieldsIcons = new List<OilFieldIcon>();

        // These components are added at runtime and hold the icon data used later for
        // notifications.
        selectedStratLocIcon = this.gameObject.AddComponent<StratLocIcon>(); // stratloc icon data for notification
        selectedOilfieldIcon = this.gameObject.AddComponent<OilFieldIcon>(); // oilfield icon data for notification
        // The label positions are copied now, before anything moves the oil and dollar labels.
        mainmenuOilLocalPos = new Vector3(oilLabelPos.localPosition.x, oilLabelPos.localPosition.y, oilLabelPos.localPosition.z);
        mainmenuDollarLocalPos = new Vector3(dollarLabelPos.localPosition.x, dollarLabelPos.localPosition.y, dollarLabelPos.localPosition.z);

        mainMenuScreen.SetActive(true);
        settingScreen.SetActive(false);
        vesselSectionScreen.SetActive(false);
        vesselBuyScreen.SetActive(false);

        lastNotificationTime = Time.time;
        lastZoomTime = Time.time;
        NGUITools.SetActive(mapGO, false);
        // Player data has to be loaded before any progress check below. Below progress 9, the
        // tutorial strategic location pays 2000 dollars.
        LoadPlayerData();
        if (playerData != null && playerData.playerProgress < 9)
        {
            TuteStratLocParameter.dollarAmount = 2000;
        }
        LoadGameplaySettings();
        LoadGraphicSettings();
        // These steps run in order on the loaded data: completed-level processing, map missions,
        // generated levels and buyable vessels come before the button and oil-field setup that
        // reads them.
        ProcessLastCompletedLevel();
        AddStratLockLevelToMissionMap();
        MaintainRandomGeneratedLevelCount();
        SetupVesselsPlayerCanBuy();
        AddMissionFromFconquers();
        UIStartLevelGenerator();
        CreateCrossLevelButtons();
        GetOilFields();
        BBPGJADEHJE();
        // Leftover fleet for a level is returned to the bought fleet only when any is present.
        if (playerData.playerFleetForLevel.Count > 0)
        {
            SetRemainingPlayerFleetToBoughtFleetBecauseNotUsed();
        }
        // Holders are reset here before RefreshActiveVesselHolders fills them, so stale vessel
        // data never shows.
        CallVesselIcons();
        DefaultSettingGUI();
        RefreshActiveVesselHolders();
        UpdateOilAndDollarContainerVisibility();
        RandomizeMapCameraPosition();
        ShowMissionButtonNotifications();
        CheckDailyReward();
        SetDollorOilExchangeValue();
        MEJLNMGNIFK(); // notification, oil income on map

        UpdateOilAndMoneyLabel();
        mapPanning = true;
        mapPanningVelocity = Vector3.zero;
        ones = true;
        Sequence1TuteDone = false;


        // Chooses where the menu lands. A multiplayer game reopens multiplayer, a pending level
        // opens the play screen, and otherwise goToMainMenu is set.
        if (GameManager.isMultiplayerGame)
        {
            MultiplayerButton();
        }
        else if (GameGlobals.gameLevel != null)
        { PlayButton(); }
        else
        { goToMainMenu = true; }


        // Tutorial at progress 16: scrolling is disabled and the buy tutorial is shown. With 3 or
        // more bought vessels the text is _TUT_L16_2; with 2 it is _TUT_L16_1.
        if (playerData.playerProgress == 16)
        {
            VesselCanBuyScroll.enabled = false;
            NGUITools.SetActive(buyVesselTutorial, true);
            if (playerData.vesselsPlayerHasBought.Count >= 3)
            {
                buyVesselTutorialText.text = ScriptLocalization.Get("TUTORIAL/_TUT_L16_2");
            }
            else {
                buyVesselTutorialText.text = ScriptLocalization.Get("TUTORIAL/_TUT_L16_1");
            }

        }
        else if (playerData.playerProgress == 15)
        {
            // At progress 15 the buy-ship button is hidden, so the fleet-selection tutorial is the
            // only way forward.
            buyShipButton.SetActive(false);
            NGUITools.SetActive(selectFleetTutorial, true);
            pointingHandAnimator.SetTrigger("lowAmp");
            buyVesselTutorialText.text = ScriptLocalization.Get("TUTORIAL/_TUT_L15_2");
        }

        // The saved audio flag sets both the settings icons and the global AudioListener volume,
        // either 1 or 0.
        if (gameplaySettingData.audioOn)
        {
            NGUITools.SetActive(settingsVolumeOnGO, true);
            NGUITools.SetActive(settingsVolumeOffGO, false);
            volButton.spriteName = "soundon_icon";
            AudioListener.volume = 1.0f;
        }
        else
        {
            NGUITools.SetActive(settingsVolumeOnGO, false);
            NGUITools.SetActive(settingsVolumeOffGO, true);
            volButton.spriteName = "soundoff_icon";
            AudioListener.volume = 0.0f;
        }

        // After a restore, the flag is cleared so the restore runs once, the settings screens
        // open, and the player is informed if PluginManager exists.
        if (isBackUpRequried)
        {
            isBackUpRequried = false;

            SettingButton();
            playerSettingButton();

            if ((bool)PluginManager.manager)
            {
                PluginManager.manager.InformPlayer("Data Restoration", "Player Data Restored");
            }
        }
        // This runs on every start, so after a restore playerSettingButton runs a second time.
        playerSettingButton();



        // The thank-you popup waits while any popup opened earlier in Start (gift, restore,
        // tutorials) has set PopupOpen.
        if (!PopupOpen)
        {
            ThankThePlayer();
        }

        // A stored PlayerPrefs value of 1 forces the English localisation on each start.
        if (PlayerPrefs.HasKey("LanguageDefaultedToEnglish") && PlayerPrefs.GetInt("LanguageDefaultedToEnglish") == 1)
        {
            LocalizationManager.CurrentLanguage = "English";
        }

        if (playerData != null)
        {
            // The multiplayer "new" label is enabled only beyond progress 9.
            if (playerData.playerProgress > 9)
            { newTextMPButton.enabled = true; }
        }
    }

    /// <summary>
    /// Returns true only when the last historic entry has the same stratLocId and levelType as
    /// _last. An empty history gives false.
    /// </summary>
    private bool LastLocCompleted(GameLevelData _last)
    {
        int c = playerData.historicLevelsData.Count;

        if (c > 0 &&
            playerData.historicLevelsData[c - 1].stratLocId == _last.stratLocId &&
            playerData.historicLevelsData[c - 1].levelType == _last.levelType
            )
        {
            return true;
        }
        return false;


    }

    /// <summary>
    /// Returns the repair cost of the first vesselParameters entry for the class, or 0 when no
    /// entry matches.
    /// </summary>
    private int GetRepairCost(VesselClass inputCT)
    {
        int sq = 0;

        for (int i = 0; i < vesselParameters.Length; i++)
        {
            if (vesselParameters[i].vesselClass == inputCT)
            {
                sq = vesselParameters[i].repairCost;
                return sq;
            }
        }
        return sq;

    }

    /// <summary>
    /// Gathers pending oil income pop-ups. These come from the last mission tribune (Oil type
    /// only), the tutorial oil field, and each owned oil field whose payout time has passed, each
    /// placed on the map.
    /// </summary>
    private List<IncomeData> GetNonNotifiedNotification()
    {
        int noOfEntries, oilFieldCount;
        Vector2 pos;
        Vector3 offset = GeneralVariables.DefaultTribunePos;
        List<IncomeData> oilAmount = new List<IncomeData>();

        if (playerData.lastMissionTribune != null)
        {
            if (playerData.lastMissionTribune.tribuneType != TribuneType.None)
            {
                if (playerData.lastMissionTribune.tribuneType == TribuneType.Oil)
                {
                    IncomeData tempOIlField = new IncomeData();
                    tempOIlField.txt = playerData.lastMissionTribune.tribuneAmout;
                    // The tribune's stored map position is offset by
                    // GeneralVariables.DefaultTribunePos.
                    tempOIlField.iconLoc = (new Vector3(playerData.lastMissionTribune.posOnMapx, playerData.lastMissionTribune.posOnMapy, playerData.lastMissionTribune.posOnMapz)) + offset;
                    oilAmount.Add(tempOIlField);
                }
            }
        }

        if (playerData.playerProgress > 9 && playerData.tutedefendOilFiled)
        {
            TimeSpan tuteOilSince = System.DateTime.Now.Subtract(playerData.tuteOilField.lastTribunetime);
            // An entry is due after more than 5 whole days or once oilDuration seconds have
            // passed. With a 10-day duration, it is due on day 6. With 3600 seconds, it is due
            // after one hour.
            if (tuteOilSince.Days > 5 || tuteOilSince.TotalSeconds >= TuteOilFieldsParameters.oilDuration)
            {
                IncomeData tempOIlField = new IncomeData();
                tempOIlField.txt = TuteOilFieldsParameters.oilAmount;
                pos = TuteOilFieldsParameters.oilFieldLocationOnMap;
                // offset is reused; from here on it holds the tutorial strategic location instead
                // of GeneralVariables.DefaultTribunePos.
                offset = new Vector3(TuteStratLocParameter.stratLocLocationOnMap.x, TuteStratLocParameter.stratLocLocationOnMap.y, 0);
                tempOIlField.iconLoc = new Vector3(pos.x, pos.y, 0) + offset;
                oilAmount.Add(tempOIlField);
            }
        }

        // With no owned oil fields, only the tribune and tutorial entries gathered so far are
        // returned.
        if (playerData.playerOilFields == null)
            return oilAmount;
        oilFieldCount = playerData.playerOilFields.Count;
        noOfEntries = oilFieldsParameters.Length;
        // Every parameter entry is checked against every owned field, so an id owned twice yields
        // two entries. Fields for which OGHNMDKGHHH returns true are skipped.
        for (int t = 0; t < noOfEntries; t++)
        {
            for (int i = 0; i < oilFieldCount; i++)
            {
                if (oilFieldsParameters[t].oilFieldId == playerData.playerOilFields[i].oilFieldId && !OGHNMDKGHHH(playerData.playerOilFields[i].oilFieldId))
                {
                    TimeSpan oilSince = System.DateTime.Now.Subtract(playerData.playerOilFields[i].lastTribunetime);
                    if (oilSince.Days > 5 || oilSince.TotalSeconds >= oilFieldsParameters[t].oilDuration)
                    {
                        IncomeData tempOIlField = new IncomeData();
                        tempOIlField.txt = oilFieldsParameters[t].oilAmount;
                        pos = GetOilFieldOnMapPos(oilFieldsParameters[t].oilFieldId);
                        // Oil-field map positions are relative to their connected strategic
                        // location, so that location's coordinate is added to get the icon
                        // position.
                        Vector2 tempOffset = ReturnStratLocCordinate(GetConnectedStratLocId(oilFieldsParameters[t].oilFieldId));
                        offset = new Vector3(tempOffset.x, tempOffset.y, 0);
                        tempOIlField.iconLoc = new Vector3(pos.x, pos.y, 0) + offset;
                        oilAmount.Add(tempOIlField);
                    }
                }
            }
        }
        return oilAmount;

    }

    /// <summary>
    /// Finds a reusable icon in a pooled list: it returns the index of the first inactive entry, or
    /// list.Count when every entry is active.
    /// </summary>
    private int FirstUnusedOneInPool(List<VesselIconButtonScript> list)
    {
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (!list[i].vesselIconGameObject.activeInHierarchy)
                { return i; }
            }
        }
        else
        { return 1; }
        return list.Count;

    }

    public void MultiplayerScreenNextButtonTap()
    {
        // When Photon is disconnected or there is no network, this leaves the screen and re-enters
        // multiplayer instead of opening the lobby.
        if (!PhotonNetwork.connected || Application.internetReachability == NetworkReachability.NotReachable)
        {
            BackButtonOnMultiplayerGameSelectionScreen();
            MultiplayerButton();
            return;
        }

        // Both a ship and a submarine must be chosen. Otherwise the fleet warning popup opens and
        // the lobby is not shown.
        if (!shipChosen || !submarineChosen)
        {
            fleetSelectionWarningPopup.SetActive(true);
            PopupOpen = true;
            blackBG.enabled = true;
            return;
        }

        NGUITools.SetActive(lobbyPopup, true);
        NGUITools.SetActive(NotEnoughOilInfo, false);
        lobbyShipIcon.spriteName = "Icon_" + playerDataMultiplayer.chosenShip;
        lobbySubmarineIcon.spriteName = "Icon_" + playerDataMultiplayer.chosenSubmarine;
        int ship = GetMultiplayerOilCostForThisVessel(playerDataMultiplayer.chosenShip), sub = GetMultiplayerOilCostForThisVessel(playerDataMultiplayer.chosenSubmarine);
        lobbyShipOilCost.text = ship.ToString();
        lobbySubmarineOilCost.text = sub.ToString();
        // The entry cost is the sum of both vessel costs; for example, a ship at 20 and a
        // submarine at 30 make costEnter 50.
        costEnter = ship + sub;
        totalOilcost.text = costEnter.ToString();
        lobbyOilIndicator.text = playerData.oil.ToString();
        PopupOpen = true;
        blackBG.enabled = true;
        // Rooms start loading only after the lobby popup and its costs have been filled in.
        StartLoadingRooms();
    }


    private void CreateCrossLevelButtons()
    {
        // Runs only beyond progress 16. For each owned strategic location that is complete but
        // whose boss is not, it adds one ConquerOilWellLocation button.
        if (playerData.playerProgress > 16)
        {
            int loc_realsize = playerData.playerStratLocs.Count;

            for (int i = 0; i < loc_realsize; i++)
            {
                int id = playerData.playerStratLocs[i].stratLocId;
                int internaltype = GetGlobalIndexForStratLoc(id);
                if (!IsBossComplete(internaltype) && IsStratLocComplete(id))
                {
                    for (LevelType k = LevelType.ConquerOilWellLocation; k <= LevelType.ConquerOilWellLocation; k++) //On MainMenu there is no ConvoyEscort or Convoy Ambush button
                    {
                        GameObject newIcon = Instantiate(levelbuttonPrefab, Vector3.zero, Quaternion.identity);

                        // Level positions are stored relative to the strategic location, so its
                        // map coordinate is added.
                        Vector3 pos = GetLevelPositionOnMap(id, k) + ReturnStratLocCordinate(id);


                        GameLevelData gData = new GameLevelData();
                        gData.stratLocId = id;
                        gData.levelType = k;
                        gData.variant = ReturnAValidLevelVariant(id, k);

                        ButtonScript bs = newIcon.transform.GetComponent<ButtonScript>();
                        // The button receives its position and level data, its attack back light
                        // and sprite, and joins allMissionButton so later code can reach it.
                        bs.UpdateObjectPosAndData(buttonContainer, pos, gData);

                        bs.backLightEffectAttack.gameObject.SetActive(true);

                        newIcon.GetComponent<SpriteRenderer>().sprite = ConquerOilWellLocationSprite;
                        allMissionButton.Add(bs);
                        newIcon.transform.parent = levelButtonContainer;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Slowly drifts the map camera holder toward a random waypoint at 0.2 units per second.
    /// </summary>
    void MapPanningTime()
    {
        float dist = 2f;
        float amount = 5f;
        float speed = 0.2f;
        // MoveTowards lands exactly on the target, so the equality test fires on arrival and picks
        // the next waypoint.
        if (mapCameraPanningHolder.localPosition == randomMainCampos)
            randomMainCampos = ReturnVector3WayPoints(dist, amount, 0f);
        mapCameraPanningHolder.localPosition = Vector3.MoveTowards(mapCameraPanningHolder.localPosition, randomMainCampos, speed * Time.deltaTime);
    }

    public void BuyDrumsOfOilClick()
    {
        // Hands the purchase straight to PluginManager.manager.
        PluginManager.manager.BuyDrumsOfOil();
    }


    public void GooglePlusButtonClick()
    {
        // The community page opens only when some network is reachable. Otherwise the tap does
        // nothing.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("http://community.example/page/");
        }
    }
    public GraphicsSettings GetDefaultGraphicSettingsData()
    {

        GraphicsManager.BenchMark(false); // self check to have some value (not initialised)
        // The settings are read after the benchmark call, so its values come from that run.
        GraphicsSettings gameGraphicData = GraphicsManager.settings;
        return gameGraphicData;
    }
    /// <summary>
    /// Draws the map layout in the Unity scene view, with colour-coded cubes and spheres for
    /// tutorial sites, strategic locations, oil wells, story missions and each level type.
    /// </summary>
    void OnDrawGizmos()
    {

        int loc_realsize = stratLocParameters.Length;
        int oilcount = oilFieldsParameters.Length;
        //--------------------------------tutorial sequence part for testing on scene-------------------
        //First Tute Level
        Gizmos.color = Color.red;

        //First Tute Level
        Gizmos.DrawCube(new Vector3(
            TuteStratLocParameter.stratLocLocationOnMap.x, TuteStratLocParameter.stratLocLocationOnMap.y, buttonLayerDepth),
                        new Vector3(explosionRadius + 0.3f, explosionRadius + 0.3f, explosionRadius - 0.3f));
        //tutorial D.O.
        Gizmos.color = Color.yellow + Color.cyan;
        // The tutorial oil field is drawn relative to the tutorial strategic location, the same
        // offset that GetNonNotifiedNotification uses.
        Gizmos.DrawCube(new Vector3(TuteOilFieldsParameters.oilFieldLocationOnMap.x + TuteStratLocParameter.stratLocLocationOnMap.x,
                                    TuteOilFieldsParameters.oilFieldLocationOnMap.y + TuteStratLocParameter.stratLocLocationOnMap.y,
                                    buttonLayerDepth),
                        new Vector3(explosionRadius + 0.3f, explosionRadius + 0.3f, explosionRadius - 0.3f));
        Vector2 offset;




        Rect testRect = new Rect(Vector3.zero, new Vector2(2f, 2f));

        // MM Map Strat locations
        for (int j = 0; j < loc_realsize; j++)
        {
            Gizmos.color = Color.red;
            Vector3 valPos = new Vector3(stratLocParameters[j].stratLocLocationOnMap.x, stratLocParameters[j].stratLocLocationOnMap.y, buttonLayerDepth);
            Gizmos.DrawCube(valPos, new Vector3(explosionRadius + 0.3f, explosionRadius + 0.3f, explosionRadius - 0.3f));
        }

        //OilWell locations.
        for (int m = 0; m < oilcount; m++)
        {
            Gizmos.color = Color.yellow + Color.cyan;
            // Each oil well is offset by its connected strategic location, matching runtime icon
            // placement.
            offset = ReturnStratLocCordinate(GetConnectedStratLocId(oilFieldsParameters[m].oilFieldId));
            Gizmos.DrawCube(new Vector3(oilFieldsParameters[m].oilFieldLocationOnMap.x + offset.x, oilFieldsParameters[m].oilFieldLocationOnMap.y + offset.y, buttonLayerDepth),
                            new Vector3(explosionRadius + 0.3f, explosionRadius + 0.3f, explosionRadius - 0.3f));
        }

        //Story mission levels
        for (int j = 0; storyMissionParameters != null && j < storyMissionParameters.Length; j++)
        {
            Gizmos.color = Color.green + Color.grey;
            Gizmos.DrawSphere(new Vector3(storyMissionParameters[j].storyMissionLoctionOnMap.x,
                                          storyMissionParameters[j].storyMissionLoctionOnMap.y, buttonLayerDepth), explosionRadius + 0.1f);
        }

        // MM map rest of the level data in Strat locations
        for (int k = 0; k < loc_realsize; k++)
        {
            // Level markers are drawn relative to their strategic location. Each LevelType has its
            // own colour, and unlisted types are not drawn.
            int levelListSize = stratLocParameters[k].levelParameters.Count;
            List<LevelParameters> lvlParam = stratLocParameters[k].levelParameters;
            Vector3 stratLocMapPos = new Vector3(stratLocParameters[k].stratLocLocationOnMap.x, stratLocParameters[k].stratLocLocationOnMap.y, 0);

            for (int l = 0; l < levelListSize; l++)
            {
                if (lvlParam[l].levelType == LevelType.ConquerOilWellLocation)
                {
                    Gizmos.color = Color.magenta;
                    Gizmos.DrawSphere(stratLocMapPos + new Vector3(lvlParam[l].levelLocationOnMap.x, lvlParam[l].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }
                else if (lvlParam[l].levelType == LevelType.ConquerStrategicLocation)
                {
                    Gizmos.color = Color.blue;
                    Gizmos.DrawSphere(stratLocMapPos + new Vector3(lvlParam[l].levelLocationOnMap.x, lvlParam[l].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }
                else if (lvlParam[l].levelType == LevelType.ConvoyAmbush)
                {
                    Gizmos.color = Color.blue + Color.grey;
                    Gizmos.DrawSphere(stratLocMapPos + new Vector3(lvlParam[l].levelLocationOnMap.x, lvlParam[l].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }
                else if (lvlParam[l].levelType == LevelType.ConvoyEscort)
                {
                    Gizmos.color = Color.yellow;
                    Gizmos.DrawSphere(stratLocMapPos + new Vector3(lvlParam[l].levelLocationOnMap.x, lvlParam[l].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }
                else if (lvlParam[l].levelType == LevelType.DefendOilWellLocation)
                {
                    Gizmos.color = Color.gray;
                    Gizmos.DrawSphere(stratLocMapPos + new Vector3(lvlParam[l].levelLocationOnMap.x, lvlParam[l].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }
                else if (lvlParam[l].levelType == LevelType.DefendStrategicLocation)
                {
                    Gizmos.color = Color.yellow + Color.red;
                    Gizmos.DrawSphere(stratLocMapPos + new Vector3(lvlParam[l].levelLocationOnMap.x, lvlParam[l].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }
                else if (lvlParam[l].levelType == LevelType.TreasureHuntMission)
                {
                    Gizmos.color = Color.cyan;
                    Gizmos.DrawSphere(stratLocMapPos + new Vector3(lvlParam[l].levelLocationOnMap.x, lvlParam[l].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }
                else if (lvlParam[l].levelType == LevelType.BreakOutMission)
                {
                    Gizmos.color = Color.red;
                    Gizmos.DrawSphere(stratLocMapPos + new Vector3(lvlParam[l].levelLocationOnMap.x, lvlParam[l].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }
            }

        }


    }




    public void ThankThePlayer()
    {
        if (playerData != null)
        {
            // Thanks the player once they hold 9 or more strategic locations. The flag is saved at
            // once so the popup never repeats.
            if (playerData.playerStratLocs.Count >= 9 && !playerData.playerThanked)
            {
                PopupOpen = true;
                NGUITools.SetActive(thankYouPopup, true);
                blackBG.enabled = true;
                playerData.playerThanked = true;
                SavePlayerData();
            }
        }
    }

    public void AlineNewBuyShipAtCenter()
    {
    }
}
