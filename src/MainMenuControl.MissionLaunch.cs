/*
 * Covers single-player mission flow and the multiplayer entry point on the main menu. It builds
 * strategic-location buttons on the map, applies the result of the last completed level to
 * progress and owned locations, and checks and spends oil before loading the mission scene through
 * GameGlobals. It also fills vessel buy and repair popups, steps through connection and nickname
 * checks before multiplayer, and loads or saves player and settings data as binary files under
 * Application.persistentDataPath. Many of these methods share playerData and the PopupOpen/blackBG
 * pair, which every popup close resets together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.Advertisements;

public partial class MainMenuControl : MonoBehaviour
{
    /// <summary>
    /// function to get   oil fields id connected  to corrosponding strategic locations id
    /// </summary>
    /// <param name="stratLocID"></param>
    /// <returns></returns>
    int GetOilFieldsIdConnectedToStratLocLoc(int stratLocID)
    {
        // Linear scan that returns the id of the first oil field whose connectedStratLocId
        // matches. If no field matches it returns 0, so callers cannot tell "no field" apart from
        // a field with id 0.
        int total_Fields = oilFieldsParameters.Length;
        for (int i = 0; i < total_Fields; i++)
        {
            if (stratLocID == oilFieldsParameters[i].connectedStratLocId)
            {
                return oilFieldsParameters[i].oilFieldId;
            }
        }
        return 0;
    }


    public void MissionBriefPlayButtonClick()
    {
        LoadMission();
    }

    /// <summary>
    /// functio for creating stratlock level only if player progress is greater than 16
    /// </summary>
    void AddStratLockLevelToMissionMap()
    {
        // Strategic-location buttons appear only from progress 17 upward. At 16 or below the map
        // gets none.
        if (playerData.playerProgress > 16)
        {
            List<StratLocParameters> allStLocUnlocked = GetStratLocInPathWay();

            for (int i = 0; i < allStLocUnlocked.Count; i++)
            {

                GameObject clonedButton = Instantiate(levelbuttonPrefab, Vector3.zero, Quaternion.identity);
                Vector3 positionOfRespectiveIcon;
                // The button position is the level's position for the attack level type, added to
                // the location's own map position. GetLevelPositionOnMap returns zero when no such
                // level exists, so the button then sits at the location itself.
                positionOfRespectiveIcon = GetLevelPositionOnMap(allStLocUnlocked[i].stratLocId, LevelType.ConquerStrategicLocation) + allStLocUnlocked[i].stratLocLocationOnMap;

                GameLevelData level = new GameLevelData();
                level.stratLocId = allStLocUnlocked[i].stratLocId;
                level.levelType = LevelType.ConquerStrategicLocation;
                level.variant = ReturnAValidLevelVariant(allStLocUnlocked[i].stratLocId, LevelType.ConquerStrategicLocation);


                ButtonScript lBns = clonedButton.transform.GetComponent<ButtonScript>();
                lBns.UpdateObjectPosAndData(buttonContainer, positionOfRespectiveIcon, level);


                lBns.backLightEffectAttack.gameObject.SetActive(true);
                clonedButton.GetComponent<SpriteRenderer>().sprite = ConquerStrategicLocationSprite;
                // Each created button is also tracked in allMissionButton, besides being
                // reparented under levelButtonContainer.
                allMissionButton.Add(lBns);
                clonedButton.transform.parent = levelButtonContainer;
            }
        }
    }
    void SetRemainingPlayerFleetToBoughtFleetBecauseNotUsed()
    {
        //this is for those reamining vessels that were not able to get replaced bz dead vessels
        if (playerData.playerFleetForLevel.Count > 0)
        {
            // Each vessel still in the level fleet goes back to the bought list in order. The
            // fleet is then cleared and the result saved, so no vessel is lost or counted twice.
            for (int i = 0; i < playerData.playerFleetForLevel.Count; i++)
            {
                playerData.vesselsPlayerHasBought.Add(playerData.playerFleetForLevel[i]);
            }
        }
        playerData.playerFleetForLevel.Clear();
        SavePlayerData();
    }

    public void TappedOnMultiplayerVessel(VesselClass vesseltype)
    {
        // A true result takes the submarine branch and a false result takes the ship branch. Once
        // one side is picked, the other side's list is shown for the same tier. Once both are
        // picked, the combined vessel list is shown. For example, tapping a submarine at tier 2
        // with no ship chosen shows tier2ShipButtons. A tier outside 1–3 changes no list.
        if (checkIfVesselSpeedIsAccordingToBattleType(vesseltype))
        {
            mpSelectedSubmarineHolder.UpdateVesselAndOilRequirement(vesseltype, GetMultiplayerOilCostForThisVessel(vesseltype));
            playerDataMultiplayer.chosenSubmarine = vesseltype;
            submarineChosen = true;
            if (shipChosen)
            {
                if (chosenTierNo == 1)
                {
                    ShowVesselButtonList(tier1VesselButtons);
                }
                else if (chosenTierNo == 2)
                {
                    ShowVesselButtonList(tier2VesselButtons);
                }
                else if (chosenTierNo == 3)
                {
                    ShowVesselButtonList(tier3VesselButtons);
                }
            }
            else
            {
                if (chosenTierNo == 1)
                {
                    ShowVesselButtonList(tier1ShipButtons);
                }
                else if (chosenTierNo == 2)
                {
                    ShowVesselButtonList(tier2ShipButtons);
                }
                else if (chosenTierNo == 3)
                {
                    ShowVesselButtonList(tier3ShipButtons);
                }
            }
        }
        else
        {
            mpSelectedShipHolder.UpdateVesselAndOilRequirement(vesseltype, GetMultiplayerOilCostForThisVessel(vesseltype));
            playerDataMultiplayer.chosenShip = vesseltype;
            shipChosen = true;
            if (submarineChosen)
            {
                if (chosenTierNo == 1)
                {
                    ShowVesselButtonList(tier1VesselButtons);
                }
                else if (chosenTierNo == 2)
                {
                    ShowVesselButtonList(tier2VesselButtons);
                }
                else if (chosenTierNo == 3)
                {
                    ShowVesselButtonList(tier3VesselButtons);
                }
            }
            else
            {
                if (chosenTierNo == 1)
                {
                    ShowVesselButtonList(tier1SubmarineButtons);
                }
                else if (chosenTierNo == 2)
                {
                    ShowVesselButtonList(tier2SubmarineButtons);
                }
                else if (chosenTierNo == 3)
                {
                    ShowVesselButtonList(tier3SubmarineButtons);
                }
            }
        }
    }


    public void OpenPopUpAccordingly(VesselCanBuyButtonScript buttonClicked)
    {
        VesselParameters vesselparam;
        VesselClass vesselclass;

        VesselCanBuyButtonScript vess = buttonClicked;

        vesselclass = vess.vesselClass;
        vesselparam = GetVesselParameters(vesselclass);

        // Lower bars show stat/max, and the top bars fill the remainder. Defence is inverted: with
        // defence 20 and MaxDefence 80, the lower bar is 0.75 and the top bar 0.25. With attack 30
        // of 60, both attack bars are 0.5.
        attackBar.fillAmount = vesselparam.attack / maxAttack;
        speedBar.fillAmount = vesselparam.speed / MaxSpeed;
        defenceBar.fillAmount = 1.0f - vesselparam.defence / MaxDefence;
        heathBar.fillAmount = vesselparam.health / maxHealthOfFleet;

        attackBarTop.fillAmount = 1.0f - vesselparam.attack / maxAttack;
        speedBarTop.fillAmount = 1.0f - vesselparam.speed / MaxSpeed;
        defenceBarTop.fillAmount = 1.0f - (1.0f - vesselparam.defence / MaxDefence);
        heathBarTop.fillAmount = 1.0f - vesselparam.health / maxHealthOfFleet;


        buySeletedVesselSprite.spriteName = "Icon_" + vesselclass.ToString();
        flagSure.spriteName = vesselparam.flags.ToString();
        flagSure.depth = OFAEBHIBACM(vesselparam.flags);
        nameOfVesselSure.text = vesselparam.name;
        tiernobuyVessel.depth = 52 * vesselparam.tierNo;
        vesselCost.text = vesselparam.buyCost.ToString();
        lastIndexButtonClicked = vess.index;
        lastButtonType = vess.buttonType;

        // An unlocked vessel shows the confirm button. A locked one hides it and shows an unlock
        // hint by tier: 2 oil wells for tier 1, 4 for tier 2, and 7 for any other tier.
        if (!vess.isLock)
        {
            lockNunlock.spriteName = "bg_unlock";
            yesSureButton.SetActive(true);
            infoLableAreyousuretext.enabled = false;
        }
        else
        {
            lockNunlock.spriteName = "bg_lock";
            yesSureButton.SetActive(false);
            infoLableAreyousuretext.enabled = true;

            if (vesselparam.tierNo == 1)
            {
                infoLableAreyousuretext.text = "CONTROL 2 OILWELLS TO UNLOCK";
            }
            else if (vesselparam.tierNo == 2)
            {
                infoLableAreyousuretext.text = "CONTROL 4 OILWELLS TO UNLOCK";
            }
            else
            {
                infoLableAreyousuretext.text = "CONTROL 7 OILWELLS TO UNLOCK";
            }
        }
        // lowMoney is reset before the popup opens and is set again only after it opens and the
        // info is built. The flag and cost therefore describe this vessel alone.
        lowMoney = false;

        doOpenAreYouSurePopUp();

        CurrentBuyShipButtonPressed = buttonClicked.vesselCanBuyGameObject;
        CreateVesselBuyInfoToShow(buttonClicked);


        if (playerData.dollars < vesselparam.buyCost)
        {
            lowMoney = true;
            lowMoneyVesselCost = vesselparam.buyCost;
        }
    }


    public void PlayerNickNameOnSubmit()
    {
        // The nickname is copied into the multiplayer data and the Photon player name, but nothing
        // is saved here.
        playerDataMultiplayer.playerNickName = nickNameAskFromUserLabel.text;
        PhotonNetwork.playerName = playerDataMultiplayer.playerNickName;

    }


    /// <summary>
    /// function to get level position from strategicloc id and levelType(attack/defence)
    /// </summary>
    /// <param name="stratLocID"></param>
    /// <param name="levelType"></param>
    /// <returns></returns>
    Vector2 GetLevelPositionOnMap(int stratLocID, LevelType levelType)
    {
        // Finds the location by id, then returns the map position of its first level of the
        // requested type. If either lookup fails it returns Vector2.zero.
        int total_StratLoc = stratLocParameters.Length;
        for (int i = 0; i < total_StratLoc; i++)
        {
            if (stratLocID == stratLocParameters[i].stratLocId)
            {
                int total_Levels = stratLocParameters[i].levelParameters.Count;
                for (int j = 0; j < total_Levels; j++)
                {
                    if (stratLocParameters[i].levelParameters[j].levelType == levelType)
                    {
                        return stratLocParameters[i].levelParameters[j].levelLocationOnMap;
                    }
                }
            }
        }
        return Vector2.zero;
    }


    VesselIconButtonScript CreateIconButtonForRepairScreen(PlayerVesselsOfCertainClass bFClass, int labelCount, VesselIconButtonScript vesselIconButtonScript, Vector3 iconpos, int index)
    {
        // The same component passed in is filled and returned, not a new one. Its tier sprite is
        // sized by tier: width 30 for tier 0, height 114 for tier 6, and height 164 otherwise.
        vesselIconButtonScript.buttonType = InfoButtonType.None;
        vesselIconButtonScript.playerVesselsOfcertainClass = bFClass;
        vesselIconButtonScript.vesselIcon.spriteName = "\\n" + bFClass.vesselClass.ToString();
        vesselIconButtonScript.countLabel.text = bFClass.count.ToString();

        vesselIconButtonScript.indexNumber = index;
        int tierNo = GetVesselParameters(bFClass.vesselClass).tierNo;
        if (tierNo == 0)
        {
            vesselIconButtonScript.tierSprite.SetWidth(30);
        }
        else if (tierNo == 6)
        {
            vesselIconButtonScript.tierSprite.SetHeight(114);
        }
        else
        {
            vesselIconButtonScript.tierSprite.SetHeight(164);
        }

        return vesselIconButtonScript;
    }
    public void AddVesselToRepairSlot(GameObject buttonClicked)
    {
        VesselData vesselData;
        float heath;
        int tierNo;

        PlayerVesselsOfCertainClass selectedClass = buttonClicked.GetComponent<VesselIconButtonScript>().playerVesselsOfcertainClass;

        vesselData = PCBMGHHDMOL(selectedClass);
        // Slot 0 is never filled because the scan starts at 1. The scan also stops at once if
        // PCBMGHHDMOL returned null. Inactive holders are skipped, and the first active holder
        // without a visible close button takes the vessel. The break then ensures only one slot is
        // filled per tap.
        for (int j = 1; j < VesselHolder.Count && vesselData != null; j++)
        {
            if (!VesselHolder[j].vesselHolder.activeInHierarchy)
            {
            }
            else if (!VesselHolder[j].CloseButton.activeInHierarchy)
            {
                heath = GetVesselHealth(selectedClass.vesselClass);
                VesselHolder[j].icon.spriteName = "Reporter_showSceneButton" + selectedClass.vesselClass.ToString();
                VesselHolder[j].currentVessel = vesselData;
                VesselHolder[j].originhealth = heath;
                VesselHolder[j].playerVesselsOfcertainClass.vesselClass = selectedClass.vesselClass;

                VesselHolder[j].playerVesselsOfcertainClass.listvesselDatas.Add(vesselData);
                VesselHolder[j].CloseButton.SetActive(true);

                // The repair cost is derived from the vessel's current health against the class's
                // full health and the class repair cost.
                VesselHolder[j].RepairCost = GetRepairCost(vesselData.vesselHealth, heath, GetRepairCost(selectedClass.vesselClass));
                VesselHolder[j].RepairLabel.text = VesselHolder[j].RepairCost.ToString();
                UpdateOilAndMoneyLabel();

                tierNo = GetVesselParameters(selectedClass.vesselClass).tierNo;

                if (tierNo == 1)
                {
                    VesselHolder[j].tierSprite.SetWidth(68);
                    VesselHolder[j].heathSpriteBg.spriteName = " can't call, cause GO or Method are empty.";
                    VesselHolder[j].heathSpriteTop.spriteName = "he";
                    VesselHolder[j].heathSpriteBg.SetHeight(39);
                    VesselHolder[j].heathSpriteTop.SetWidth(-68);
                    
                    // The health bar shows current health over full health; for example, 30 of 120
                    // fills a quarter.
                    VesselHolder[j].heathSpriteTop.fillAmount = vesselData.vesselHealth / heath;
                }
                else if (tierNo == 8)
                {
                    VesselHolder[j].tierSprite.SetHeight(-16);
                    VesselHolder[j].heathSpriteBg.spriteName = "Concrete";
                    VesselHolder[j].heathSpriteTop.spriteName = "NUKE";
                    VesselHolder[j].heathSpriteBg.depth = -8;
                    VesselHolder[j].heathSpriteTop.SetHeight(-10);

                    VesselHolder[j].heathSpriteTop.fillAmount = vesselData.vesselHealth / heath;
                }
                else
                {
                    VesselHolder[j].tierSprite.SetHeight(-133);
                    VesselHolder[j].heathSpriteBg.spriteName = "Reporter_clearOnNewSceneLoaded";
                    VesselHolder[j].heathSpriteTop.spriteName = "\"";
                    VesselHolder[j].heathSpriteBg.SetWidth(51);
                    VesselHolder[j].heathSpriteTop.SetHeight(195);
                   
                    VesselHolder[j].heathSpriteTop.fillAmount = vesselData.vesselHealth / heath;
                }

                if (VesselHolder[j].RepairCost <= 1)
                {
                    VesselHolder[j].RepairButton.SetActive(false);
                    VesselHolder[j].BgSprite.enabled = false;
                    VesselHolder[j].BgSprite.spriteName = " connected: ";
                    VesselHolder[j].BgSpriteTop.enabled = false;
                }
                else
                {
                    VesselHolder[j].RepairButton.SetActive(false);
                    VesselHolder[j].BgSprite.enabled = false;
                    VesselHolder[j].BgSprite.spriteName = "zh-MO";
                    VesselHolder[j].BgSpriteTop.enabled = false;
                }

                break;
            }
        }
    }

    /// <summary>
    /// checks if device is connected to internet or not,if connected it then calls corresponding platforms
    /// method to display leaderboard
    /// </summary>
    public void ShowLeaderBoards()
    {
        // Nothing is shown when internet is available but PluginManager.manager does not exist.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowMessagePopUp("Device not connected to Internet");
        }
        else
        {
            if (PluginManager.manager)
            {
                PluginManager.manager.ShowLeaderBoards();
            }
        }
    }


    private void RefreshCurrencyLabels()
    {
        // Each widget is disabled and then re-enabled in one call, so all of them end this method
        // enabled.
        buttonoillabelBg.enabled = false;
        buttondollarlabelBg.enabled = false;
        buttondollarlabelIcon.enabled = false;
        buttonoillabelIcon.enabled = false;

        buttonoillabelBg.enabled = true;
        buttondollarlabelBg.enabled = true;
        buttondollarlabelIcon.enabled = true;
        buttonoillabelIcon.enabled = true;

        oilLabel.enabled = false;
        oilLabel.enabled = true;
        dollarLabel.enabled = false;
        dollarLabel.enabled = true;

    }
    /// <summary>
    /// function to open multiplayer
    /// </summary>
    public void MultiplayerButton()
    {
        // The room lists are created on first use, so the later multiplayer screens can rely on
        // them being non-null.
        if (mpRoomIcons == null)
        {
            mpRoomIcons = new List<MPRoomIconScript>();
        }
        if (mpRoomIconsFiltered == null)
        {
            mpRoomIconsFiltered = new List<MPRoomIconScript>();
        }
        if (mpRoomGameObjects == null)
        {
            mpRoomGameObjects = new List<GameObject>();
        }

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowMessagePopUp("Device not connected to Internet");
        }
        else
        {
            // The input is prefilled with the stored nickname before any branch runs, so the
            // nickname prompt shows the last value.
            nickNameAskFromUserInput.Set(playerDataMultiplayer.playerNickName, false);

            // Checks run in order: players below progress 10 get the tutorial warning first. Then
            // an uninitiated or still-connecting Photon link shows a wait message, sets
            // waitingForMultiplayerConnection and starts connecting. A dropped link shows an error
            // and reconnects without setting that flag. Only a connected player who was already
            // asked for a nickname reaches game selection; everyone else is asked first.
            if (playerData.playerProgress < 10)
            {
                WarnPlayersAboutTutorials();
            }
            else if (!MultiplayerManager.connectionInitiated || PhotonNetwork.connecting)
            {
                ShowMessagePopUp("Connecting to Multiplayer Server ...");
                waitingForMultiplayerConnection = true;
                if (MultiplayerManager.manager != null)
                {
                    MultiplayerManager.manager.ConnectToPhoton();
                }
            }
            else if (!PhotonNetwork.connected && !PhotonNetwork.connecting)
            {
                ShowMessagePopUp("Device not connected to Multiplayer Server. Check your internet connection or try after some time");
                if (MultiplayerManager.manager != null)
                {
                    MultiplayerManager.manager.ConnectToPhoton();
                }
            }
            else if (playerDataMultiplayer.playerNickNameAsked)
            {
                GameManager.isMultiplayerGame = true;
                ShowMultiplayerGameSelectionScreen();
            }
            else
            {
                AskForNickName();
            }

        }
    }


    /// <summary>
    /// function to open back button
    /// </summary>
    public void BackButtonOfVesselSelection()
    {
        nowTouchBegain = false;
        // Back closes only the topmost popup, checked as oil, then money, then vessel info. The
        // vessel screen is left for the map only when none of these is open.
        if (PopUpdontHaveEnoughtOil.activeInHierarchy == true)
        {
            PopUpdontHaveEnoughtOil.SetActive(false);
            PopupOpen = false;
            blackBG.enabled = false;
        }
        else if (PopUpDontHaveEnoghtMoney.activeInHierarchy == true)
        {
            PopUpDontHaveEnoghtMoney.SetActive(false);
            PopupOpen = false;
            blackBG.enabled = false;
        }
        else if (PopUpVesselInfo.activeInHierarchy == true)
        {
            PopUpVesselInfo.SetActive(false);
            PopupOpen = false;
            blackBG.enabled = false;
        }
        else
        {
            vesselSectionScreen.SetActive(false);//closing vessel section screen to view map
            mapGO.SetActive(true);
            mapGoUI.SetActive(true);

            SetBlurBackground(false);

            MPOKKJMPIBG(playerDataLabesContainerMap);
            // Leaving the vessel screen returns any vessel left in the level fleet to the bought
            // list and saves.
            SetRemainingPlayerFleetToBoughtFleetBecauseNotUsed();
            PopupOpen = false;
            blackBG.enabled = false;
            mapAndCloud.SetActive(true);

        }
    }


    public void AntiAliasingSlider()
    {
        // Every slider change is written to disk immediately.
        graphicSettingData.antiAliasingQuality = antiAliasingSlider.value;

        SaveGraphicSettings();
    }

    /// <summary>
    /// funtion to backup last playedlevel for reward calculation
    /// </summary>
    public void ProcessLastCompletedLevel()
    {
        // Runs only for a non-null level with a non-zero type. The field is nulled and saved at
        // the end, so a finished level is applied once.
        if (playerData.lastCompletedLevel != null && playerData.lastCompletedLevel.levelType != 0)
        {
            switch (playerData.lastCompletedLevel.levelType)
            {
                case LevelType.ConquerStrategicLocation:
                    StratLocData stratLocData = new StratLocData();
                    stratLocData.stratLocId = playerData.lastCompletedLevel.stratLocId;
                    TimeSpan ts = TimeSpan.FromSeconds(GetStratLocParameters(playerData.lastCompletedLevel.stratLocId).dollarDuration);
                    // Ownership is recorded with lastTribunetime back-dated by one full duration.
                    // For example, with dollarDuration 3600, it is set to now minus one hour.
                    stratLocData.lastTribunetime = DateTime.Now.Subtract(ts);
                    playerData.playerStratLocs.Add(stratLocData);
                    break;
                case LevelType.ConquerOilWellLocation:
                    OilFieldData oildata = new OilFieldData();
                    oildata.oilFieldId = GetOilFieldsIdConnectedToStratLocLoc(playerData.lastCompletedLevel.stratLocId);
                    TimeSpan ts1 = TimeSpan.FromSeconds(GetOilFieldParameters(GetOilFieldsIdConnectedToStratLocLoc(playerData.lastCompletedLevel.stratLocId)).oilDuration);
                    oildata.lastTribunetime = DateTime.Now.Subtract(ts1);
                    playerData.playerOilFields.Add(oildata);
                    break;
                case LevelType.StoryMission:
                    if (playerData.lastCompletedLevel.variant == 9)
                    {
                        TribuneDataLastMission tribuneDataLastMission = new TribuneDataLastMission();

                        tribuneDataLastMission.tribuneAmout = TuteOilFieldsParameters.oilAmount;
                        tribuneDataLastMission.posOnMapx = TuteStratLocParameter.stratLocLocationOnMap.x + TuteOilFieldsParameters.oilFieldLocationOnMap.x;
                        tribuneDataLastMission.posOnMapy = TuteStratLocParameter.stratLocLocationOnMap.y + TuteOilFieldsParameters.oilFieldLocationOnMap.y;
                        tribuneDataLastMission.posOnMapz = 0.0f;
                        tribuneDataLastMission.tribuneType = TribuneType.Oil;
                        playerData.lastMissionTribune = tribuneDataLastMission;
                    }

                    // Progress rises only when the finished story variant equals current progress,
                    // or when the variant is 10–14. For example, at progress 5, variant 5 gives 6
                    // and variant 3 changes nothing. Because the second test is an else-if,
                    // variant 12 at progress 12 still adds only 1.
                    if (playerData.lastCompletedLevel.variant == playerData.playerProgress)
                    {
                        playerData.playerProgress += 1;
                    }
                    else if (playerData.lastCompletedLevel.variant >= 10 && playerData.lastCompletedLevel.variant <= 14)
                    {

                        //this is to take care of that extra bonus level that will be done by the player more than once
                        playerData.playerProgress += 1;
                    }
                    break;
                default:
                    break;
            }

            // Story missions skip this step because they have no strategic-location level
            // parameters.
            if (playerData.lastCompletedLevel.levelType != LevelType.StoryMission)
            {
                LevelParameters lvlParams = FindLevelParametersUsingStrategicLocationIdAndLevelType(playerData.lastCompletedLevel.stratLocId, playerData.lastCompletedLevel.levelType);
                SavingLastMissionOver(lvlParams, playerData.lastCompletedLevel.stratLocId);
            }

            playerData.lastCompletedLevel = null;

            SavePlayerData();
        }
        else
        {
            return;
        }
    }

    public void RefreshTargetLeadingSetting()
    {
        if (gameplaySettingData.targetLeadingSubmarines)
        {
            gameplaySettingData.targetLeadingSubmarines = true;
            viewLimitingCameraSprite.spriteName = "No secret in authentication response.";
        }
        else
        {
            gameplaySettingData.targetLeadingSubmarines = false;
            viewLimitingCameraSprite.spriteName = "space_spawn";
        }
        SaveGameplaySettings();
    }

    void SetBlurBackground(bool setNow)
    {
        BlurrBg.SetActive(setNow);

    }


    bool CheckIfStratLocLevelIsUnlocked(int stLocId)
    {
        // Returns true as soon as any owned strategic location has this id; an empty list gives
        // false.
        int total_StratLoc = playerData.playerStratLocs.Count;
        for (int i = 0; i < total_StratLoc; i++)
        {
            if (stLocId == playerData.playerStratLocs[i].stratLocId)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// function to read playerdata from binary file
    /// </summary>
    public void LoadPlayerData()
    {
        // Same read-or-create pattern as the graphics settings. An existing file is deserialized
        // with SaveFileBinder; a missing one gets defaults written immediately. The same steps
        // then repeat for the multiplayer file.
        if (File.Exists((Application.persistentDataPath + "/PlayerDataInfo.dat")))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveFileBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/PlayerDataInfo.dat", FileMode.Open);
            playerData = (PlayerData)bf.Deserialize(file);
            file.Close();
        }
        else
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Create(Application.persistentDataPath + "/PlayerDataInfo.dat");
            playerData = GetPlayerDefaultData();
            bf.Serialize(file, playerData);
            file.Close();
        }

        // PluginManager.manager is used here without a null check, so it must exist before player
        // data is loaded.
        PluginManager.manager.playerdata = playerData;


        if (File.Exists((Application.persistentDataPath + "/PlayerDataMultiplayerInfo.dat")))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveFileBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/PlayerDataMultiplayerInfo.dat", FileMode.Open);
            playerDataMultiplayer = (PlayerDataMultiplayer)bf.Deserialize(file);
            file.Close();
        }
        else
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Create(Application.persistentDataPath + "/PlayerDataMultiplayerInfo.dat");
            playerDataMultiplayer = GetPlayerDataMultiplayerDefaultData();
            bf.Serialize(file, playerDataMultiplayer);
            file.Close();
        }
        PluginManager.manager.playerdata = playerData;
        PluginManager.manager.playerDataMultiplayer = playerDataMultiplayer;
        // Set only after both files are loaded and handed to PluginManager, so it marks that both
        // data objects are usable.
        loadingofplayerDataDone = true;

        UpdateOilAndMoneyLabel();
    }


    public void OkButtondontHaveEnoughtMoney()
    {
        PopUpDontHaveEnoghtMoney.SetActive(false);
        PopupOpen = false;
        blackBG.enabled = false;
    }


    /// <summary>
    /// function to exit the application
    /// </summary>
    public void QuitApplication()
    {
        Application.Quit();
        PopupOpen = false;
        blackBG.enabled = false;
    }


    /// <summary>
    /// function to get default gameplay setting data
    /// </summary>
    /// <returns></returns>
    public GameplaySettings GetDefaultGameplaySettings()
    {
        // Fields not named here keep their type defaults.
        return new GameplaySettings
        {
            deckGunFiringRecoil = true,
            deckGunTargetSnapping = true,
            friendlyFire = true,
            directSubmarineControl = false,
            audioOn = false
        };
    }

    void FadeMapUiOnPanning()
    {
        if (mapGO.activeInHierarchy)
        {
            // A touch that begins records the camera position and opens a window of taptime
            // seconds. The map UI fades by 0.09 per call only while that window is open and the
            // camera has moved since the touch began. From alpha 1, it reaches 0 on the 12th such
            // call.
            if (Input.touchCount > 0)
            {
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        touchStartCameraPos = mapCameraPanningHolder.localPosition;
                        tapEndTime = Time.time + taptime;
                        mapTouchStarted = true;
                    }
                }

                if (mapTouchStarted && (tapEndTime > Time.time) && touchStartCameraPos != mapCameraPanningHolder.localPosition)
                {
                    mapUiAlpha = Mathf.Clamp01(mapUiAlpha - 0.09f);
                    mapScreenUipanel.alpha = mapUiAlpha;
                }
            }
            else
            {
                // With no touches, the UI fades back in by the same step per call and the touch
                // state resets.
                mapUiAlpha = Mathf.Clamp01(mapUiAlpha + 0.09f);
                mapScreenUipanel.alpha = mapUiAlpha;
                mapTouchStarted = false;
            }
        }
    }

    /// <summary>
    /// On click of playButton,it simply enables map gameobejct and thier corresponding components 
    /// </summary>
    public void PlayButton()
    {
        GameManager.isMultiplayerGame = false;
        mainMenuScreen.SetActive(false);
        settingScreen.SetActive(false);
        vesselSectionScreen.SetActive(false);  //closing vesselSectionScreen
        vesselBuyScreen.SetActive(false);
        mapGO.SetActive(true);//activating map screen
        mapGoUI.SetActive(true);
        MPOKKJMPIBG(playerDataLabesContainerMap);
        NGUITools.SetActive(mapGO, true);

        // The current camera position is recorded when the map opens.
        currentcameraPos = new Vector2(mapCameraPanningHolder.localPosition.x, mapCameraPanningHolder.localPosition.y);
        FKMDIKPIEDP = 0f;

        mapAndCloud.SetActive(true);
        CloudLayer.cloudMovementFlag = true;

        assignIndex();
    }

    /// <summary>
    /// function to load playing screen if everything is valid for mission
    /// </summary>
    public void LoadMission()
    {
        // Only non-story levels cost oil. Story missions load with no oil check.
        if (playerData.currentlyPlayingLevel.levelType != LevelType.StoryMission)
        {
            LevelParameters lvlParams = FindLevelParametersUsingStrategicLocationIdAndLevelType(playerData.currentlyPlayingLevel.stratLocId, playerData.currentlyPlayingLevel.levelType);

            // If no level parameters are found, the method returns with no message and nothing
            // loads.
            if (lvlParams == null)
            {
                return;
            }

            if (playerData.oil < lvlParams.oilRequired)
            {
                PopUpDontHaveEnoghtOilSetActiveTrue();
                return;
            }
            else
            {
                // Oil is deducted and saved before the scene loads. For example, with 50 oil and
                // 20 required, 30 is stored.
                playerData.oil = playerData.oil - lvlParams.oilRequired;

                if ((bool)PluginManager.manager)
                {
                    PluginManager.manager.ResetLastSavedTime();
                }
                SavePlayerData();
            }
        }

        laodingScreen.SetActive(true);

        // The settings and player data are placed in GameGlobals before the scene change, where
        // the loading scene can reach them.
        GameGlobals.gameplaySettings = gameplaySettingData;
        GameGlobals.graphicsSettings = graphicSettingData;
        GameGlobals.activePlayerData = playerData;

        SceneManager.LoadScene("loadingScene");
    }

    public void SaveGameplaySettings()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // FileMode.Open throws if the file is absent, so the gameplay settings file must already
        // exist before this is called.
        FileStream file = File.Open(Application.persistentDataPath + "/GameplaySettingInfo.dat", FileMode.Open);
        bf.Serialize(file, gameplaySettingData);
        file.Close();
    }

    void AnimateTribuneIconsToLabels()
    {
        // Elapsed time since PLLFGOMGJIG is divided by animationDuration and reshaped by the
        // curve. For example, 1 s into a 2 s animation gives 0.5 before the curve.
        float timeat = (Time.time - PLLFGOMGJIG) / animationDuration;

        timeat = animationCurve.Evaluate(timeat);

        // Each icon moves from its lastClampedPos toward its label's map-world position. The
        // finish branch runs once the curve output reaches 1.
        if (timeat < 1.0f)
        {
            Vector3 newPos = UIToMapWorldPosition(dollarLabelPos);
            for (int i = 0; i < listOfDollerTribuneIcon.Count; i++)
            {
                listOfDollerTribuneIcon[i].dollarTribuneTransform.position = Vector3.Lerp(listOfDollerTribuneIcon[i].lastClampedPos, newPos, timeat);
            }

            newPos = UIToMapWorldPosition(oilLabelPos);
            for (int i = 0; i < listOfOilTribuneIcon.Count; i++)
            {
                listOfOilTribuneIcon[i].oilTribuneTransform.position = Vector3.Lerp(listOfOilTribuneIcon[i].lastClampedPos, newPos, timeat);
            }
        }
        else
        {
            // On finishing, BGDCBGGKHAI is cleared, tributes are collected, every tribute icon is
            // hidden, and the level buttons and icon layer are shown again.
            BGDCBGGKHAI = false;
            CollectTribunes();
            CollectTribunes();
            RefreshTribuneIcons();

            for (int i = 0; i < listOfDollerTribuneIcon.Count; i++)
            {
                if (listOfDollerTribuneIcon[i].dollarTribuneGameObject.activeInHierarchy)
                {
                    listOfDollerTribuneIcon[i].dollarTribuneGameObject.SetActive(false);
                }
            }
            for (int i = 0; i < listOfOilTribuneIcon.Count; i++)
            {
                if (listOfOilTribuneIcon[i].oilTribuneGameObject.activeInHierarchy)
                {
                    listOfOilTribuneIcon[i].oilTribuneGameObject.SetActive(false);
                }
            }
            levelButtonContainerGameobject.SetActive(true);
            iconLayerGameObj.SetActive(true);
        }
    }

    public void ShowBlackBackground()
    {
        // The black backdrop is shown while PopupOpen is set to false.
        blackBG.enabled = true;
        PopupOpen = false;
    }

    public void OpenPlayerSettingPanel()
    {
        // Switches the settings view to the player panel and marks it selected over the graphics
        // panel.
        graphicSettingPanel.SetActive(false);
        playerSettingPanel.SetActive(true);

        graphicSettingPanelOpen = false;

        playerSettingButtonLabel.SetColor(new Color(1669f, 1972f, 531f, 1348f));
        graphicSettingButtonLabel.SetColor(new Color(763f, 1978f, 1022f, 743f));

        playerSettingButtonLabel.effectColor = new Color(1838f, 266f, 1514f, 1454f);
        graphicSettingButtonLabel.effectColor = new Color(738f, 680f, 65f, 1609f);

        playerSettingButtonSprite.spriteName = "Cap";
        graphicSettingButtonSprite.spriteName = "lv";

        playerSettingButtonSprite.selectedState = 1;
        graphicSettingButtonSprite.SetSelectedState(0);
    }


}
