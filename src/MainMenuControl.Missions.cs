using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using UnityEngine.Advertisements;
#if UNITY_ADS
using UnityEngine.Advertisements;
#endif

public partial class MainMenuControl : MonoBehaviour {

    #region Objects
    /// <summary>
    /// Enables and disables Game objects on mission brief button taped
    /// </summary>
    private void SetMissionBriefValue()
    {
        // doing selection of mission brief image in sequencial for tutorial mission
        LevelParameters levelParameters = null;
        if (playerData.playerProgress < 15) // 15 for tutorial mission value
        {
            NGUITools.SetActive(missionBriefSelectFleetButton, false);
            NGUITools.SetActive(missionBriefPlayButton, true);

            focusScript.DoUnfocus();
            switch (playerData.currentlyPlayingLevel.variant)
            {
                case 10:
                    levelParameters = tut10LevelParameter;
                    break;
                case 11:
                    levelParameters = tut11LevelParameter;
                    break;
                case 12:
                    levelParameters = tut12LevelParameter;
                    break;
                case 13:
                    levelParameters = tut13LevelParameter;
                    break;
                case 14:
                    levelParameters = tut14LevelParameter;
                    break;
                default:
                    break;
            }
            if (levelParameters == null)
            {
                return;
            }

        }
        else if (playerData.playerProgress == 15)
        {
            levelParameters = FindLevelParametersUsingStrategicLocationIdAndLevelType(1, LevelType.ConquerStrategicLocation);

        }
        else if (playerData.playerProgress == 16)
        {
            levelParameters = FindLevelParametersUsingStrategicLocationIdAndLevelType(1, LevelType.ConquerOilWellLocation);
        }
        else
        {
            levelParameters = FindLevelParametersUsingStrategicLocationIdAndLevelType(playerData.currentlyPlayingLevel.stratLocId,
                 playerData.currentlyPlayingLevel.levelType);

        }

        if (levelParameters != null)
        {
            if (playerData.playerProgress < 15)
            {
                headingOfMisson.text = ScriptLocalization.Get(levelParameters.missionHeading);
                briefOfMisson.text = ScriptLocalization.Get(levelParameters.missiontext);

            }
            else if (playerData.playerProgress == 15)
            {
                headingOfMisson.text = ScriptLocalization.Get("MB/_HEADING_CONQUERSTRATLOC");
                briefOfMisson.text = ScriptLocalization.Get("MB/_DESC_CONQUERSTRATLOC");

            }
            else if (playerData.playerProgress == 16)
            {
                headingOfMisson.text = ScriptLocalization.Get("MB/_HEADING_CONQUEROILWELL");
                briefOfMisson.text = ScriptLocalization.Get("MB/_DESC_CONQUEROILWELL");
            }
            else
            {
                switch (playerData.currentlyPlayingLevel.levelType)
                {
                    case LevelType.ConquerStrategicLocation:
                        {
                            headingOfMisson.text = ScriptLocalization.Get("MB/_HEADING_CONQUERSTRATLOC");
                            briefOfMisson.text = ScriptLocalization.Get("MB/_DESC_CONQUERSTRATLOC");

                        }
                        break;
                    case LevelType.DefendStrategicLocation:
                        {
                            headingOfMisson.text = ScriptLocalization.Get("MB/_HEADING_DEFENDSTRATLOC");
                            briefOfMisson.text = ScriptLocalization.Get("MB/_DESC_DEFENDSTRATLOC");

                        }
                        break;
                    case LevelType.ConquerOilWellLocation:
                        {
                            headingOfMisson.text = ScriptLocalization.Get("MB/_HEADING_CONQUEROILWELL");
                            briefOfMisson.text = ScriptLocalization.Get("MB/_DESC_CONQUEROILWELL");
                        }
                        break;
                    case LevelType.DefendOilWellLocation:
                        {
                            headingOfMisson.text = ScriptLocalization.Get("MB/_HEADING_DEFENDOILWELL");
                            briefOfMisson.text = ScriptLocalization.Get("MB/_DESC_DEFENDOILWELL");
                        }
                        break;
                    case LevelType.ConvoyAmbush:
                        {
                            headingOfMisson.text = ScriptLocalization.Get("MB/_HEADING_CONVOYAMBUSH");
                            briefOfMisson.text = ScriptLocalization.Get("MB/_DESC_CONVOYAMBUSH");
                        }
                        break;
                    case LevelType.ConvoyEscort:
                        {
                            headingOfMisson.text = ScriptLocalization.Get("MB/_HEADING_CONVOYESCORT");
                            briefOfMisson.text = ScriptLocalization.Get("MB/_DESC_CONVOYESCORT");
                        }
                        break;
                    case LevelType.TreasureHuntMission:
                        {
                            headingOfMisson.text = ScriptLocalization.Get("MB/_HEADING_TREASUREHUNT");
                            briefOfMisson.text = ScriptLocalization.Get("MB/_DESC_TREASUREHUNT");
                        }
                        break;
                    case LevelType.BreakOutMission:
                        {
                            headingOfMisson.text = ScriptLocalization.Get("MB/_HEADING_BREAKOUT");
                            briefOfMisson.text = ScriptLocalization.Get("MB/_DESC_BREAKOUT");
                        }
                        break;
                    default:
                        break;
                }
            }

            // Setting the number of Ships, Submarines,Required oil amount, Reward oil and Dollor amount
            shipsCountLabel.text = levelParameters.noOfEnemyShips.ToString();
            SubmarinesCountLabel.text = levelParameters.noOfSubmarines.ToString();

            if (levelParameters.oilRequired > 0)
            {


                reqOilAmoutLabelGameObj.SetActive(true);
                ReqOilAmoutLabel.text = levelParameters.oilRequired.ToString();
            }
            else
            {
                reqOilAmoutLabelGameObj.SetActive(false);


            }
            requiredOilamountDontOil.text = levelParameters.oilRequired.ToString();
            RewardAmountLabel.text = levelParameters.tribuneAmount.ToString();
            currentLevelReqOil = levelParameters.oilRequired;

            if (levelParameters.tribuneAmount > 0)
            {
                RewardAmountLabelGameObj.SetActive(true);
            }
            else
            {
                RewardAmountLabelGameObj.SetActive(false);
            }



            if (levelParameters.levelType == LevelType.ConquerStrategicLocation)
            {
                RewardAmountLabelGameObj.SetActive(true);
                if (playerData.playerProgress == 15)
                {
                    RewardAmountLabel.text = GetStratLocParameters(1).dollarAmount.ToString();
                }
                else
                {
                    RewardAmountLabel.text = GetStratLocParameters(playerData.currentlyPlayingLevel.stratLocId).dollarAmount.ToString();
                }
            }
            else if (levelParameters.levelType == LevelType.ConquerOilWellLocation)
            {
                RewardAmountLabelGameObj.SetActive(true);
                if (playerData.playerProgress == 16)
                {
                    RewardAmountLabel.text = GetOilFieldParametersFromStratLocIndex(GetGlobalIndexForStratLoc(1)).oilAmount.ToString();
                }
                else
                {
                    RewardAmountLabel.text = GetOilFieldParametersFromStratLocIndex(GetGlobalIndexForStratLoc(playerData.currentlyPlayingLevel.stratLocId)).oilAmount.ToString();
                }



            }


            if (levelParameters.levelType == LevelType.ConquerStrategicLocation)
            {
                missionImage.spriteName = "MissionBriefing_StratLocConquer";

            }
            else if (levelParameters.levelType == LevelType.DefendStrategicLocation)
            {
                missionImage.spriteName = "MissionBriefing_StratLocDefend";

            }
            else if (levelParameters.levelType == LevelType.ConquerOilWellLocation)
            {
                missionImage.spriteName = "MissionBriefing_OilWellConquer";

            }
            else if (levelParameters.levelType == LevelType.DefendOilWellLocation)
            {
                missionImage.spriteName = "MissionBriefing_OilWellDefend";

            }
            else if (levelParameters.levelType == LevelType.ConvoyAmbush)
            {
                missionImage.spriteName = "MissionBriefing_ConvoyAmbush";

            }
            else if (levelParameters.levelType == LevelType.ConvoyEscort)
            {
                missionImage.spriteName = "MissionBriefing_ConvoyEscort";

            }
            else if (levelParameters.levelType == LevelType.BreakOutMission)
            {
                missionImage.spriteName = "MissionBriefing_BreakOut";

            }
            else if (levelParameters.levelType == LevelType.TreasureHuntMission)
            {
                missionImage.spriteName = "MissionBriefing_TreasureHunt";

            }
            if (levelParameters.noOfEnemyShips > 0 && levelParameters.noOfSubmarines > 0)
            {
                shipSilhouetteTran.localPosition = new Vector3(-136f, -165.7f, 0f);
                submarineSilhouetteTran.localPosition = new Vector3(-326f, -165.7f, 0f);
                shipSilhouette.SetActive(true);
                submarineSilhouette.SetActive(true);
            }
            else if (levelParameters.noOfEnemyShips > 0)
            {
                shipSilhouetteTran.localPosition = new Vector3(-220f, -165.7f, 0f);
                shipSilhouette.SetActive(true);
                submarineSilhouette.SetActive(false);
            }
            else if (levelParameters.noOfSubmarines > 0)
            {
                submarineSilhouetteTran.localPosition = new Vector3(-220f, -165.7f, 0f);
                shipSilhouette.SetActive(false);
                submarineSilhouette.SetActive(true);
            }
            if (levelParameters.tribuneType == TribuneType.Oil)
            {
                RewardSpriteOil.enabled = true;
                RewardSpriteMoney.enabled = false;

            }
            else
            {
                RewardSpriteOil.enabled = false;
                RewardSpriteMoney.enabled = true;
            }
        }
    }

    /// <summary>
    /// Enables and disables the MP waiting screenw
    /// </summary>
    /// <param name="PanelStatus">Status of the panel to show/hide</param>
    public void ToggleMPRoomJoiningWaitScreen(bool PanelStatus)
    {
        if (PanelStatus)
            beginTimeForJoiningRoom = Time.unscaledTime;
        NGUITools.SetActive(mpRoomJoinWaitingScreen, PanelStatus);
    }
    // For Rewarded Video button 
    public void RepairVesselForRewardedVideoView()
    {
        if (shipInfoScriptRef != null)
        {
            playerData.dollars += RewardedPopUpAmountDollor;
            shipInfoScriptRef.RepairVessel();
        }
    }
    /// <summary>
    /// Instantiate all Mission button
    /// </summary>
    private void InstantiateMissionButton()
    {
        if (playerData.playerProgress > 78)
        {
            // start at 1 to skips the nopabo mission
            for (int counting = playerData.currentLevelsData.Count, i = 1; i < counting; ++i)
            {
                GameObject missionButton = Instantiate(levelbuttonPrefab, Vector3.zero, Quaternion.identity);

                Vector3 buttonPosi =
                    (Vector3)(GetLevelPositionOnMap(playerData.currentLevelsData[i].stratLocId, playerData.currentLevelsData[i].levelType) +
                    ReturnStratLocCordinate(playerData.currentLevelsData[i].stratLocId));
                ButtonScript missionButtonScript = missionButton.transform.GetComponent<ButtonScript>();
                
                
                missionButtonScript.UpdateObjectPosAndData(buttonContainer, buttonPosi, playerData.currentLevelsData[i]);

                if (playerData.currentLevelsData[i].levelType == LevelType.ConvoyAmbush)
                {
                    missionButton.transform.GetComponent<SpriteRenderer>().sprite = ConquerOilWellLocationSprite;
                }
                else if (playerData.currentLevelsData[i].levelType == LevelType.DefendStrategicLocation)
                {
                    missionButton.transform.GetComponent<SpriteRenderer>().sprite = ConquerStrategicLocationSprite;
                }
                else if (playerData.currentLevelsData[i].levelType == LevelType.DefendOilWellLocation)
                {
                    missionButton.transform.GetComponent<SpriteRenderer>().sprite = ConvoyAmbushSprite;
                }
                else if (playerData.currentLevelsData[i].levelType == LevelType.None)
                {
                    missionButton.transform.GetComponent<SpriteRenderer>().sprite = ConvoyEscortSprite;
                }
                else if (playerData.currentLevelsData[i].levelType == LevelType.None)
                {
                    missionButton.transform.GetComponent<SpriteRenderer>().sprite = DefendOilWellLocationSprite;
                    missionButtonScript.backLightEffectDefend.gameObject.SetActive(false);

                }
                else if (playerData.currentLevelsData[i].levelType == LevelType.DefendStrategicLocation)
                {
                    missionButton.transform.GetComponent<SpriteRenderer>().sprite = DefendStrategicLocationSprite;
                    missionButtonScript.backLightEffectDefend.gameObject.SetActive(false);

                }
                else if (playerData.currentLevelsData[i].levelType == LevelType.None)
                {
                    missionButton.transform.GetComponent<SpriteRenderer>().sprite = TreasureHuntMissionSprite;
                }
                else if (playerData.currentLevelsData[i].levelType == LevelType.TreasureHuntMission)
                {
                    missionButton.transform.GetComponent<SpriteRenderer>().sprite = BreakOutMissionSprite;
                }

                missionButton.transform.parent = levelButtonContainer;
                allMissionButton.Add(missionButtonScript);
            }
        }
    }

    /// <summary>
    /// Select and return the given type of vesseld in the store based on vessel cheack (none,lock,select,unselect)
    /// </summary>
    /// <param name="downBuyButtes">List of which state need to be check</param>
    /// <returns> return the selected statate.</returns>
    private int WhichItemIsCurrentlySelected(List<VesselCanBuyButtonScript> downBuyButtes)
    {
        if (downBuyButtes.Count > 0)
        {
            for (int i = 0; i < downBuyButtes.Count; i++)
            {
                if (downBuyButtes[i].isLock)
                {
                    return i;
                }
            }
        }
        else
            return 1;

        return downBuyButtes.Count;
    }

    /// <summary>
    /// Clears the current level data of the map
    /// </summary>
    private void DeleteMissionButton()
    {
        playerData.currentLevelsData.Clear();
    }

    public PlayerDataMultiplayer GetPlayerDataMultiplayerDefaultData()
    {
        return new PlayerDataMultiplayer
        {
            playerNickNameAsked = false,
            playerNickName = "Player_" + UnityEngine.Random.Range(1000, 10000),
            chosenGameArea = GameArea.FishingVillage,
            chosenShip = VesselClass.None,
            chosenSubmarine = VesselClass.None,
            tierNo = 0,
            playerWarnedAboutCampaign = false,
            kingRichardGifted = false,
            playerXP = 0,
            prevPlayerXP = 0

        };
    }

    /// <summary>
    /// Checks whether level data with the given strat loc id and level type exists in the current levels data
    /// </summary>
    /// <param name="stratLocId"></param>
    /// <param name="levelType"></param>
    /// <returns>true if a matching level exists</returns>
    private bool DoesLevelDataExists(int stratLocId, LevelType levelType)
    {
        for (int i = 0; i < playerData.currentLevelsData.Count; i++)
        {
            if (playerData.currentLevelsData[i].stratLocId == stratLocId &&
                playerData.currentLevelsData[i].levelType == levelType)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// In multiplayer mode back buttom onclick event and event taped on this button
    /// </summary>
    public void BackButtonOnMultiplayerGameSelectionScreen()
    {
        mainMenuScreen.SetActive(true);
        multiplayerSelectionScreen.SetActive(false);
        BlurrBg.SetActive(false);
        mapAndCloud.SetActive(true);
    }
    /// <summary>
    /// Buys a container of oil
    /// </summary>
    public void BuyContainerOfOil()
    {
        PluginManager.manager.BuyContainerOfOil();
    }
    /// <summary>
    /// Perform action on the Setting button
    /// </summary>
    public void SettingButton()
    {
        isComingFromSettingScreen = true;
        mainMenuScreen.SetActive(false);
        settingScreen.SetActive(true);
        mapAndCloud.SetActive(false);
        BlurrBg.SetActive(true);
        currentLangugae.text = LocalizationManager.CurrentLanguage;
    }
    /// <summary>
    /// Set the exchange value of Oil and Money based on the our ratio
    /// </summary>
    private void SetDollorOilExchangeValue()
    {
        //Code is use for Oil label
        int DollarinExchange = (int)(((maxOilOrDollarExchangeValue - playerData.totalOilExchange) /
             maxOilOrDollarExchangeValue) * upperLimitExchange + lowerLimitExchange);
        if (DollarinExchange < 15)
            DollarinExchange = 15;
        oilToDollarExchangeRate.text = DollarinExchange.ToString();

        //Code is use for Dollar label
        DollarinExchange = (int)(((maxOilOrDollarExchangeValue - playerData.totalDollarEchange) /
             maxOilOrDollarExchangeValue) * upperLimitExchange + lowerLimitExchange);
        if (DollarinExchange < 15)
            DollarinExchange = 15;
        dollarToOilExchangeRate.text = DollarinExchange.ToString();
    }
    /// <summary>
    /// Removes the particular strat loc ids from playerstrat loc 
    /// </summary>
    /// <param name="stratLocId">Contain the strat loc id</param>
    private void RemoveIdFromPlayerStratLocs(int stratLocId)
    {
        int indexValue = -1;
        for (int i = 0; i < playerData.playerStratLocs.Count; i++)
        {
            if (playerData.playerStratLocs[i].stratLocId == stratLocId)
            {
                indexValue = i;
                break;
            }
        }
        if (indexValue >= 0)
        {
            playerData.playerStratLocs.Remove(playerData.playerStratLocs[indexValue]);
        }
    }




    /// <summary>
    /// Function Event Run on the click of button Event on the Button labeled Create Room
    /// </summary>
    public void CreateRoomTapped()
    {
        isJoiningMPMode = false;
        indexOfMPRoomToJoin = -1;

        if (costEnter > playerData.oil)
        {
            NGUITools.SetActive(NotEnoughOilInfo, true);
            NGUITools.SetActive(roomsHolder, false);
        }
        else
        {
            ToggleMPRoomJoiningWaitScreen(true);
            MultiplayerManager.manager.CreateRoom(SavedGameTypeInTheGlobalMenu,
                playerDataMultiplayer.tierNo,
                playerDataMultiplayer.chosenGameArea);
        }
    }

    /// <summary>
    /// Returns Strat loc coordinate based on the strat loc id 
    /// </summary>
    /// <returns>The strategic location coordinate on the map.</returns>
    /// <param name="chosenStratLoc">Chosen strat loc id</param>
    private Vector2 ReturnStratLocCordinate(int chosenStratLoc)
    {
        for (int i = stratLocParameters.Length, j = 0; j < i; j++)
        {
            if (chosenStratLoc == stratLocParameters[j].stratLocId)
            {
                return stratLocParameters[j].stratLocLocationOnMap;
            }
        }

        return new Vector2(0f, 0f);
    }

    /// <summary>
    /// Checks for uncollected tribunes
    /// </summary>
    /// <returns>List of the uncollected tribunes, empty if there are none</returns>
    private List<IncomeData> CheckForUncollectedTribunesData()
    {
        Vector3 DefaultTribunePos = GeneralVariables.DefaultTribunePos;
        //check for last mission tribute
        List<IncomeData> timeDollorsAmount = new List<IncomeData>();

        if (playerData.lastMissionTribune != null)
        {
            if (playerData.lastMissionTribune.tribuneType != TribuneType.None)
            {
                if (playerData.lastMissionTribune.tribuneType == TribuneType.Dollar)
                {
                    IncomeData timeBasedReward = new IncomeData();


                    timeBasedReward.txt = playerData.lastMissionTribune.tribuneAmout;
                    timeBasedReward.iconLoc = new Vector3(playerData.lastMissionTribune.posOnMapx,
                        playerData.lastMissionTribune.posOnMapy, playerData.lastMissionTribune.posOnMapz) + DefaultTribunePos;

                    timeDollorsAmount.Add(timeBasedReward);
                }
            }
        }

        if (playerData.playerProgress > 8)
        {
            //if reward appeared more than a 30 days ago
            System.TimeSpan t1 = DateTime.Now.Subtract(playerData.tuteStratLoc.lastTribunetime);

            if (t1.TotalDays > 30d)
            {
                IncomeData timeBasedReward = new IncomeData();

                timeBasedReward.txt = TuteStratLocParameter.dollarAmount;
                Vector2 t3 = TuteStratLocParameter.stratLocLocationOnMap;
                timeBasedReward.iconLoc = new Vector3(t3.x, t3.y, 0) + DefaultTribunePos;
                timeDollorsAmount.Add(timeBasedReward);
            }
            else if (t1.TotalSeconds >= TuteStratLocParameter.dollarDuration)
            {
                IncomeData timeBasedReward = new IncomeData();

                timeBasedReward.txt = TuteStratLocParameter.dollarAmount;
                Vector2 t3 = TuteStratLocParameter.stratLocLocationOnMap;
                timeBasedReward.iconLoc = new Vector3(t3.x, t3.y, 0) + DefaultTribunePos;
                timeDollorsAmount.Add(timeBasedReward);
            }
        }

        if (playerData.playerStratLocs == null)
        {
            return timeDollorsAmount;
        }

        int playerDataStratLocs = playerData.playerStratLocs.Count;

        for (int i = 0, j = stratLocParameters.Length; i < j; i++)
        {
            for (int k = 0; k < playerDataStratLocs; k++)
            {
                if (stratLocParameters[i].stratLocId == playerData.playerStratLocs[k].stratLocId &&
                    !CheckStraLocStatus(playerData.playerStratLocs[k].stratLocId))
                {
                    //if reward appeared more than a 30 days ago
                    System.TimeSpan t1 = DateTime.Now.Subtract(playerData.playerStratLocs[k].lastTribunetime);

                    if (t1.TotalDays > 30d)
                    {
                        IncomeData timeBasedReward = new IncomeData();

                        timeBasedReward.txt = stratLocParameters[i].dollarAmount;
                        Vector2 t3 = ReturnStratLocCordinate(stratLocParameters[i].stratLocId);
                        timeBasedReward.iconLoc = new Vector3(t3.x, t3.y, 0) + DefaultTribunePos;
                        timeDollorsAmount.Add(timeBasedReward);
                    }
                    else if (t1.TotalSeconds >= stratLocParameters[i].dollarDuration)
                    {
                        IncomeData timeBasedReward = new IncomeData();

                        timeBasedReward.txt = stratLocParameters[i].dollarAmount;
                        Vector2 t3 = ReturnStratLocCordinate(stratLocParameters[i].stratLocId);
                        timeBasedReward.iconLoc = new Vector3(t3.x, t3.y, 0) + DefaultTribunePos;
                        timeDollorsAmount.Add(timeBasedReward);
                    }
                }
            }
        }

        return timeDollorsAmount;
    }



    // back gound function for nguiback keyboard

    public void NGUIBackKeyPerformed()
    {
        nowTouchBegain = false;
        if (PopUpdontHaveEnoughtOil.activeInHierarchy)
        {
            PopUpdontHaveEnoughtOil.SetActive(false);
            PopupOpen = false;
            blackBG.enabled = false;
        }
        else if (PopUpDontHaveEnoghtMoney.activeInHierarchy)
        {
            PopUpDontHaveEnoghtMoney.SetActive(false);
            PopupOpen = false;
            blackBG.enabled = false;
        }
        else if (PopUpVesselInfo.activeInHierarchy)
        {
            PopUpVesselInfo.SetActive(false);
            PopupOpen = false;
            blackBG.enabled = false;
        }
        else
        {
            BackButtonOnMultiplayerGameSelectionScreen();
        }
    }
#endregion
    /// <summary>
    /// Check if the Currently buyed vessesl is buyed or not, true if not buyed
    /// </summary>
    /// <param name="vessel">Store item no</param>
    /// <returns>reurns the Currently buyed vessesl is buyed or not, true if not buyed</returns>
    private bool CheckIfVesselIsLocked(VesselClass vessel)
    {
        int howmuchvessel = playerData.vesselsPlayerCanBuy.Count;

        for (int i = 0; i < howmuchvessel; i++)
        {
            if (vessel == playerData.vesselsPlayerCanBuy[i])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns Strat loc parameter based on the strat loc id 
    /// </summary>
    /// <param name="chosenStratLoc">Strat id of strat locatiion</param>
    /// <returns>Strategic location parameter.</returns>
    private StratLocParameters GetStratLocParameters(int chosenStratLoc)
    {
        for (int i = stratLocParameters.Length, j = 0; j < i; j++)
        {
            if (chosenStratLoc == stratLocParameters[j].stratLocId)
            {
                return stratLocParameters[j];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns Oil well parameter based on the Oil well id 
    /// </summary>
    /// <param name="chosenOilWell">Oil well id of strat locatiion</param>
    /// <returns>Oil Well parameter.</returns>
    private OilFieldParameters GetOilFieldParameters(int chosenOilWell)
    {
        for (int i = oilFieldsParameters.Length, j = 0; j < i; j++)
        {
            if (chosenOilWell == oilFieldsParameters[j].oilFieldId)
            {
                return oilFieldsParameters[j];
            }
        }

        return null;
    }
    /// <summary>
    /// Return the deafult tribune position for based on last tribune , tute and other
    /// </summary>
    /// <returns>The position of tribute appear on map</returns>
    /// <param name="defaultTribuneposition">Position of the tribute store as per td level default</param>
    private Vector2 ReturnAppropriateDefaultTribunePos(Vector2 defaultTribuneposition)
    {

        Vector3 tributePos = new Vector3(defaultTribuneposition.x, defaultTribuneposition.y, 0f);

        if (playerData.playerProgress == 8)
        {
            tributePos = ContrabandsStore.thisTransform.position;
        }
        else if (playerData.playerProgress == 9)
        {
            if (tut1UiParent != null)
            {
                if (tut1UiParent.dollarTribuneGameObject.activeInHierarchy)
                {
                    tributePos = tut1UiParent.dollarTribuneTransform.position;
                }
                else if (DEPGONJNPLN != null)
                {
                    tributePos = ContrabandsStore.thisTransform.position;
                }
            }
            else if (DEPGONJNPLN != null)
            {
                tributePos = ContrabandsStore.thisTransform.position;
            }
        }
        else if (playerData.playerProgress == 10)
        {
            if (EHJAGEPLIFO != null)
            {
                if (EHJAGEPLIFO.oilTribuneGameObject.activeInHierarchy)
                {
                    tributePos = EHJAGEPLIFO.oilTribuneTransform.position;
                }
                else if (DEPGONJNPLN != null)
                {
                    tributePos = Tute1Trans.position;
                }
            }
            else if (DEPGONJNPLN != null)
            {
                tributePos = Tute1Trans.position;
            }
        }

        return new Vector2(tributePos.x, tributePos.y);
    }

    public void particleEffectsQualitySliderHGUI()
    {
        graphicSettingData.particleEffectsQuality = particleEffectsQualitySlider.value;

        SaveGraphicSettings();
    }



    /// <summary>
    /// Return the variant saved for the selected game levek data by user but not selected
    /// </summary>
    /// <returns>The variant.</returns>
    /// <param name="stratLocId">Strat loc identifier.</param>
    /// <param name="levelType">Level type.</param>
    private int ReturnAValidLevelVariantInHistoryData(int stratLocId, LevelType levelType)

    {
        for (int i = playerData.historicLevelsData.Count, j = 0; j < i; j++)
        {
            if (playerData.historicLevelsData[j].stratLocId == stratLocId &&
                playerData.historicLevelsData[j].levelType == levelType)
            {
                return playerData.historicLevelsData[j].variant;
            }
        }

        return 0;
    }

    /// <summary>
    /// Generate list of missions of the given strat loc Id depend on its rule across false return
    /// </summary>
    /// <param name="stratLocId">StratLocId of the strat Loc user sellected</param>
    /// <param name="missionCount">Number of mossions to generate for that starat loc</param>
    private void GenerateMissionForStratLoc(int stratLocId, int missionCount)
    {
        int randomMission;
        int defendStrategicLocation = 1;
        int convoyAmbushWeight = 3;
        int convoyEscortWeight = 4;
        int treasureHuntMissionWeight = 4;
        int breakOutMissionWeight = 1;
        int invasionLocationWeight = 0;

        for (int i = 0; i < missionCount; i++)
        {

            if (DoesStrategicLocationHasOil(GetGlobalIndexForStratLoc(stratLocId)))
            {
                randomMission = UnityEngine.Random.Range(1, defendStrategicLocation +
                    convoyAmbushWeight + convoyEscortWeight + treasureHuntMissionWeight +
                breakOutMissionWeight + invasionLocationWeight + 1);
            }
            else
            {
                randomMission = UnityEngine.Random.Range(2, defendStrategicLocation +
                   convoyAmbushWeight + convoyEscortWeight + treasureHuntMissionWeight +
               breakOutMissionWeight + invasionLocationWeight + 1);
            }

            //assign the create mission properties

            GameLevelData GenLevelData = new GameLevelData();
            if (randomMission == 1)
            {
                GenLevelData.stratLocId = stratLocId;
                GenLevelData.levelType = LevelType.DefendOilWellLocation;
                GenLevelData.variant = ReturnAValidLevelVariant(stratLocId,
                     LevelType.DefendOilWellLocation);
            }
            else if (randomMission > defendStrategicLocation && randomMission <= defendStrategicLocation + convoyAmbushWeight)
            {
                GenLevelData.stratLocId = stratLocId;
                GenLevelData.levelType = LevelType.DefendStrategicLocation;
                GenLevelData.variant = ReturnAValidLevelVariant
                    (stratLocId, LevelType.DefendStrategicLocation);
            }
            else if (randomMission > defendStrategicLocation + convoyAmbushWeight &&
                randomMission <= defendStrategicLocation + convoyAmbushWeight + convoyEscortWeight)
            {
                GenLevelData.stratLocId = stratLocId;
                GenLevelData.levelType = LevelType.ConvoyAmbush;
                GenLevelData.variant = ReturnAValidLevelVariant(stratLocId,
                     LevelType.ConvoyAmbush);
            }
            else if (randomMission > defendStrategicLocation + convoyAmbushWeight + convoyEscortWeight &&
               randomMission <= defendStrategicLocation + convoyAmbushWeight + convoyEscortWeight + treasureHuntMissionWeight)
            {
                GenLevelData.stratLocId = stratLocId;
                GenLevelData.levelType = LevelType.ConvoyEscort;
                GenLevelData.variant = ReturnAValidLevelVariant(stratLocId,
                     LevelType.ConvoyEscort);

            }
            else if (randomMission > defendStrategicLocation + convoyAmbushWeight + convoyEscortWeight +
             treasureHuntMissionWeight && randomMission <= defendStrategicLocation + convoyAmbushWeight
             + convoyEscortWeight + treasureHuntMissionWeight + breakOutMissionWeight)
            {
                GenLevelData.stratLocId = stratLocId;
                GenLevelData.levelType = LevelType.TreasureHuntMission;
                GenLevelData.variant = ReturnAValidLevelVariant(stratLocId,
                    LevelType.TreasureHuntMission);
            }
            else if (randomMission > defendStrategicLocation + convoyAmbushWeight + convoyEscortWeight +
                treasureHuntMissionWeight + breakOutMissionWeight && randomMission <= defendStrategicLocation +
                convoyAmbushWeight + convoyEscortWeight + treasureHuntMissionWeight + breakOutMissionWeight + invasionLocationWeight)
            {
                GenLevelData.stratLocId = stratLocId;
                GenLevelData.levelType = LevelType.BreakOutMission;
                GenLevelData.variant = ReturnAValidLevelVariant(stratLocId,
                    LevelType.BreakOutMission);


            }


            if (IsLevelAlreadyDone(GenLevelData) || LastLocCompleted(GenLevelData))
            { // checkk for current level data and history level datA
                GenerateMissionForStratLoc(stratLocId, 1);
            }
            else
            {

                GenLevelData.isFresh = true;
                playerData.currentLevelsData.Add(GenLevelData);
            }
        }

        SavePlayerData();
    }

    /// <summary>
    /// Returns the random vector 3 of the given floats as our requerment
    /// </summary>
    /// <returns>Desirebel Vector3</returns>
    /// <param name="X">The x coordinate.</param>
    /// <param name="Y">The Y coordinate.</param>
    /// <param name="Z">The z coordinate.</param>
    private Vector3 ReturnVector3WayPoints(float X, float Y, float Z)
    {
        float r1 = UnityEngine.Random.Range(-X, X);
        float r2 = UnityEngine.Random.Range(-Y, Y);

        int whichNumber = UnityEngine.Random.Range(0, 2);

        if (whichNumber == 0)
            return new Vector3(r1, Y, Z);

        return new Vector3(X, r2, Z);
    }


    /// <summary>
    /// Perform the action when back of the market is clicked
    /// </summary>
    public void BackButtonExChangeMarket()
    {
        nowTouchBegain = false;
        if (exchangeMarketFrom == ScreenState.MapScreen)
        {
            mapGO.SetActive(true);
            mapGoUI.SetActive(true);
            enableNeededLabelsGUI(false);
            MPOKKJMPIBG(playerDataLabesContainerMap);
            exchangeMarketScreen.SetActive(false);
            mapAndCloud.SetActive(true);
        }
        else if (exchangeMarketFrom == ScreenState.VesselBuyScreen)
        {
            vesselBuyScreen.SetActive(true);
            enableNeededLabelsGUI(true);
            MPOKKJMPIBG(playerDataLabesContainerVesselBuy);
            exchangeMarketScreen.SetActive(false);
            mapAndCloud.SetActive(false);
        }
        else if (exchangeMarketFrom == ScreenState.VesselSectionScreen)
        {
            vesselSectionScreen.SetActive(true);
            MPOKKJMPIBG(playerDataLabesContainerVesselSection);
            exchangeMarketScreen.SetActive(false);
            mapAndCloud.SetActive(false);
        }
        else if (exchangeMarketFrom == ScreenState.IAPScreen)
        {
            iapScreen.SetActive(true);
            enableNeededLabelsGUI(true);
            exchangeMarketScreen.SetActive(false);
            mapAndCloud.SetActive(false);
        }
        else if (exchangeMarketFrom == ScreenState.MultiplayerScreen)
        {
            exchangeMarketScreen.SetActive(false);
            multiplayerSelectionScreen.SetActive(true);
            MultiplayerScreenNextButtonTap();
            mapAndCloud.SetActive(false);
        }
    }

    /// <summary>
    /// Perform the all steps and actins base on the Rate me Button taped by user
    /// </summary>
    public void RateNowButtonClick()
    {
        string url = "market://details?id=ixnelix.com.enemywaters";
        Application.OpenURL(url);
        RateNeverButtonClick();
    }


    public Vector3 WorldToNguiScreenPoint(Vector3 WorldPos)
    {
        Vector3 viewPortPos = mapCamera.WorldToViewportPoint(WorldPos);

        float x = (viewPortPos.x - 0.5f) / 0.5f;
        float y = (viewPortPos.y - 0.5f) / 0.5f;

        float anchorTranOffSetX = Mathf.Abs(defultAnchorTran.localPosition.x);
        float anchorTranOffSetY = Mathf.Abs(defultAnchorTran.localPosition.y);

        return new Vector3(x * anchorTranOffSetX, y * anchorTranOffSetY, 0f);
    }
}
