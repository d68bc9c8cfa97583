using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
 //adding namespace for binary serialization
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
#if UNITY_IPHONE || UNITY_ANDROID
using UnityEngine.Advertisements;
#endif

public partial class MainMenuControl : MonoBehaviour {

    public static string appStoreLink = "https://play.google.com/store/apps/details?id=ixnelix.com.enemywaters";

    public void BackButtonMap()
    {
        nowTouchBegain = false;
        if (PopUpdontHaveEnoughtOil.activeInHierarchy)
        {
            PopUpdontHaveEnoughtOil.SetActive(false);
            PopupOpen = false;
            blackBG.enabled = false;
        }
        else if (PopUpDontHaveEnoughVessel.activeInHierarchy)
        {
            PopUpDontHaveEnoughVessel.SetActive(false);
            PopupOpen = false;
            blackBG.enabled = false;
        }
        else if (PopUpMissonBriefing.activeInHierarchy)
        {

            cancelMissionBrief();
        }
        else
        {
            mainMenuScreen.SetActive(true);
            mapGO.SetActive(false);
            mapGoUI.SetActive(false);
            PopUpdontHaveEnoughtOil.SetActive(false);
            blackBG.enabled = false;
            startingMapZoomLevel = mapCamera.orthographicSize;
        }
        if (pointingHandGameObj.activeInHierarchy)
        {
            pointingHandGameObj.SetActive(false);
        }
        if (FocusOnPointTute.fucosOnPointTute.TuteGameObject.activeInHierarchy)
        {
            FocusOnPointTute.fucosOnPointTute.TuteGameObject.SetActive(false);
        }
        unZoomTValue = 0f;
        currentcameraPos = mapCameraPanningHolder.localPosition;
        CloudLayer.cloudMovementFlag = false;
    }

    #region MissonBriefing
    public void cancelMissionBrief()
    {
        PopUpMissonBriefing.SetActive(false);
        blackBG.enabled = false;
        PopupOpen = false;
    }

    private void ShowVesselButtonList(List<GameObject> buttons)
    {
        NGUITools.SetActive(tier1VesselButtons[0].transform.parent.gameObject, buttons == tier1VesselButtons);
        NGUITools.SetActive(tier1ShipButtons[0].transform.parent.gameObject, buttons == tier1ShipButtons);
        NGUITools.SetActive(tier1SubmarineButtons[0].transform.parent.gameObject, buttons == tier1SubmarineButtons);
        NGUITools.SetActive(tier2VesselButtons[0].transform.parent.gameObject, buttons == tier2VesselButtons);
        NGUITools.SetActive(tier2ShipButtons[0].transform.parent.gameObject, buttons == tier2ShipButtons);
        NGUITools.SetActive(tier2SubmarineButtons[0].transform.parent.gameObject, buttons == tier2SubmarineButtons);
        NGUITools.SetActive(tier3VesselButtons[0].transform.parent.gameObject, buttons == tier3VesselButtons);
        NGUITools.SetActive(tier3ShipButtons[0].transform.parent.gameObject, buttons == tier3ShipButtons);
        NGUITools.SetActive(tier3SubmarineButtons[0].transform.parent.gameObject, buttons == tier3SubmarineButtons);
        mpScrollHolder.UpdateScrollContents(buttons);
    }

    private void RefreshActiveVesselHolders()
    {
        vhActive.Clear();
        int activeIndex = 0;
        for (int i = 0; i < VesselHolder.Count; i++)
        {
            if (VesselHolder[i].CloseButton.activeInHierarchy)
            {
                vhActive.Add(VesselHolder[i]);
                VesselHolder[i].index = activeIndex;
                activeIndex++;
            }
        }
    }

    private List<PlayerVesselsOfCertainClass> RemoveExcludedVessels(List<PlayerVesselsOfCertainClass> vessels)
    {
        List<PlayerVesselsOfCertainClass> result = new List<PlayerVesselsOfCertainClass>();
        for (int i = 0; i < vessels.Count; i++)
        {
            if (!checkIfVesselSpeedIsAccordingToBattleType(vessels[i].vesselClass))
            {
                result.Add(vessels[i]);
            }
        }
        return result;
    }

    private float GetVesselHealth(VesselClass vesselClass)
    {
        for (int i = 0; i < vesselParameters.Length; i++)
        {
            if (vesselParameters[i].vesselClass == vesselClass)
            {
                return vesselParameters[i].health;
            }
        }
        return 0f;
    }

    private int GetVesselsAllowedForLevel()
    {
        if (playerData.playerProgress == 15)
        {
            return 2;
        }
        if (playerData.playerProgress == 16)
        {
            return 2;
        }
        int vesselsAllowed = 0;
        StratLocParameters stratLoc = GetStratLocParameters(playerData.currentlyPlayingLevel.stratLocId);
        int limit = stratLoc.levelParameters.Count;
        for (int i = 0; i < limit; i++)
        {
            if (playerData.currentlyPlayingLevel.levelType == stratLoc.levelParameters[i].levelType)
            {
                vesselsAllowed = stratLoc.levelParameters[i].noOfVessels;
            }
        }
        return vesselsAllowed;
    }
    #endregion
    //quit popup
    public void CancelQuitPopUp()
    {

        PopUpQuit.SetActive(false);
        PopupOpen = false;
        blackBG.enabled = false;
    }
    #region PurchaseScreen
    public void RepairVesselWithRewardedVideoClick()
    {
        if (adsRemoverPopUp != null && PluginManager.manager != null)
        {
            PluginManager.manager.ShowRewardedAdForRepair();
        }
    }
    #endregion
    #region SummaryScreen
    private void RandomizeMapCameraPosition()
    {
        var x = 2f;
        var y = 5f;
        randomMainCampos = new Vector3(UnityEngine.Random.Range(-x, x), UnityEngine.Random.Range(-y, y), 0);
        mapCameraPanningHolder.localPosition = randomMainCampos;
    }
    private int GetOilRequiredForLevel()
    {
        int x = 0;
        int i;
        StratLocParameters stratLocIdName = GetStratLocParameters(playerData.currentlyPlayingLevel.stratLocId);
        int limit = stratLocIdName.levelParameters.Count;
        for (i = 0; i < limit; i++)
        {
            if (playerData.currentlyPlayingLevel.levelType == stratLocIdName.levelParameters[i].levelType)
            {
                x = stratLocIdName.levelParameters[i].oilRequired;
                return x;
            }
        }
        return x;
    }
    #endregion
    #region Tribunes
    private void CollectTribunes()
    {
        int oilBefore = playerData.oil;
        int dollarsBefore = playerData.dollars;
        if (playerData.lastMissionTribune != null)
        {
            if (playerData.lastMissionTribune.tribuneType == TribuneType.Dollar)
            {
                playerData.dollars += playerData.lastMissionTribune.tribuneAmout;
            }
            else if (playerData.lastMissionTribune.tribuneType == TribuneType.Oil)
            {
                playerData.oil += playerData.lastMissionTribune.tribuneAmout;
                if (playerData.playerProgress == 10)
                {
                    playerData.tuteOilField.lastTribunetime = DateTime.Now;
                }
            }
            playerData.lastMissionTribune = null;
        }
        if (playerData.playerProgress > 8)
        {
            TimeSpan elapsed = DateTime.Now.Subtract(playerData.tuteStratLoc.lastTribunetime);
            if (elapsed.TotalDays > 30d || elapsed.TotalSeconds >= TuteStratLocParameter.dollarDuration)
            {
                playerData.dollars += TuteStratLocParameter.dollarAmount;
                playerData.tuteStratLoc.lastTribunetime = DateTime.Now;
            }
        }
        if (playerData.playerStratLocs == null)
        {
            UpdateHighscores(oilBefore, dollarsBefore);
            UpdateOilAndMoneyLabel();
            SavePlayerData();
            return;
        }
        foreach (StratLocParameters stratLocParameter in stratLocParameters)
        {
            foreach (StratLocData stratLoc in playerData.playerStratLocs)
            {
                if (stratLocParameter.stratLocId == stratLoc.stratLocId && !CheckStraLocStatus(stratLoc.stratLocId))
                {
                    TimeSpan elapsed = DateTime.Now.Subtract(stratLoc.lastTribunetime);
                    if (elapsed.TotalDays > 30d || elapsed.TotalSeconds >= stratLocParameter.dollarDuration)
                    {
                        playerData.dollars += stratLocParameter.dollarAmount;
                        stratLoc.lastTribunetime = DateTime.Now;
                    }
                }
            }
        }
        if (playerData.playerProgress > 9 && playerData.tutedefendOilFiled)
        {
            TimeSpan elapsed = DateTime.Now.Subtract(playerData.tuteOilField.lastTribunetime);
            if (elapsed.TotalDays > 30d || elapsed.TotalSeconds >= TuteOilFieldsParameters.oilDuration)
            {
                playerData.oil += TuteOilFieldsParameters.oilAmount;
                playerData.tuteOilField.lastTribunetime = DateTime.Now;
            }
        }
        if (playerData.playerOilFields == null)
        {
            UpdateHighscores(oilBefore, dollarsBefore);
            UpdateOilAndMoneyLabel();
            SavePlayerData();
            return;
        }
        foreach (var oilFieldParameter in oilFieldsParameters)
        {
            foreach (var oilField in playerData.playerOilFields)
            {
                if (oilFieldParameter.oilFieldId == oilField.oilFieldId && !OGHNMDKGHHH(oilField.oilFieldId))
                {
                    TimeSpan elapsed = DateTime.Now.Subtract(oilField.lastTribunetime);
                    if (elapsed.TotalDays > 30d || elapsed.TotalSeconds >= oilFieldParameter.oilDuration)
                    {
                        playerData.oil += oilFieldParameter.oilAmount;
                        oilField.lastTribunetime = DateTime.Now;
                    }
                }
            }
        }
        UpdateHighscores(oilBefore, dollarsBefore);
        UpdateOilAndMoneyLabel();
        SavePlayerData();
    }

    private void ShowDollarTribuneIcons()
    {
        int iconIndex = 0;
        int freeIcons = listOfDollerTribuneIcon.Count;
        List<IncomeData> tribunes = CheckForUncollectedTribunesData();
        int tribuneCount = tribunes.Count;
        for (int i = 0; i < listOfDollerTribuneIcon.Count; i++)
        {
            listOfDollerTribuneIcon[i].dollarTribuneGameObject.SetActive(false);
        }
        for (int i = 0; i < tribuneCount; i++)
        {
            if (freeIcons > 0)
            {
                DollarTribuneScript icon = listOfDollerTribuneIcon[iconIndex];
                icon.dollarTribuneGameObject.SetActive(true);
                icon.dollarTribuneTransform.localPosition = tribunes[i].iconLoc;
                icon.amountTextMesh.text = tribunes[i].txt.ToString();
                icon.amount = tribunes[i].txt;
                icon.StartPos = tribunes[i].iconLoc;
                icon.lastClampedPos = tribunes[i].iconLoc;
                freeIcons--;
                iconIndex++;
            }
            else
            {
                GameObject iconObject = Instantiate<GameObject>(dollerTribunePrefab, Vector3.zero, Quaternion.identity);
                DollarTribuneScript tribuneIcon = iconObject.GetComponent<DollarTribuneScript>();
                tribuneIcon.dollarTribuneTransform = iconObject.transform;
                tribuneIcon.dollarTribuneGameObject = iconObject;
                tribuneIcon.amountTextMesh = iconObject.transform.GetChild(0).GetComponent<TextMesh>();
                tribuneIcon.amountTextMesh.text = tribunes[i].txt.ToString();
                tribuneIcon.amount = tribunes[i].txt;
                tribuneIcon.StartPos = tribunes[i].iconLoc;
                tribuneIcon.lastClampedPos = tribunes[i].iconLoc;
                iconObject.transform.localPosition = tribunes[i].iconLoc;
                iconObject.transform.parent = dollerTribuneIconContainer.transform;
                tut1UiParent = tribuneIcon;
                listOfDollerTribuneIcon.Add(tribuneIcon);
            }
        }
        if (tribuneCount > 0)
        {
            levelButtonContainerGameobject.SetActive(false);
            iconLayerGameObj.SetActive(false);
        }
        tribunes.Clear();
    }
    #endregion
    #region StratLocs
    private int GetConnectedStratLocId(int oilFieldId)
    {
        for (int i = 0; i < oilFieldsParameters.Length; i++)
        {
            if (oilFieldId == oilFieldsParameters[i].oilFieldId)
            {
                return oilFieldsParameters[i].connectedStratLocId;
            }
        }
        return 0;
    }

    private void AddStratLocIfMissing(int stratLocId)
    {
        if (!CheckIfStratLocLevelIsUnlocked(stratLocId))
        {
            StratLocData stratLoc = new StratLocData();
            stratLoc.stratLocId = stratLocId;
            stratLoc.lastTribunetime = DateTime.Now;
            playerData.playerStratLocs.Add(stratLoc);
        }
    }

    private void UnlockStratLocsFromCode(string code)
    {
        for (int i = 0; i < code.Length; i++)
        {
            if (code[i] >= '0' && code[i] <= '9')
            {
                AddStratLocIfMissing(code[i] - '0');
            }
        }
        HIHHPOKKBNM(code);
    }

    private List<StratLocParameters> GetAttackableStratLocs()
    {
        List<StratLocParameters> notConquered = new List<StratLocParameters>();
        List<StratLocParameters> attackable = new List<StratLocParameters>();
        int playerStratLocCount = playerData.playerStratLocs.Count;
        for (int i = 1; i < stratLocParameters.Length; i++)
        {
            if (!CheckIfStratLocLevelIsUnlocked(stratLocParameters[i].stratLocId))
            {
                notConquered.Add(stratLocParameters[i]);
            }
        }
        for (int i = 0; i < notConquered.Count; i++)
        {
            for (int j = 0; j < playerStratLocCount; j++)
            {
                if (AreStratLocsConnected(playerData.playerStratLocs[j].stratLocId, notConquered[i].stratLocId))
                {
                    attackable.Add(notConquered[i]);
                    break;
                }
            }
        }
        return attackable;
    }

    private Vector3 UIToMapWorldPosition(Transform target)
    {
        Vector3 screenPosition = uiCamera.WorldToScreenPoint(target.position);
        return mapCamera.ScreenToWorldPoint(screenPosition);
    }
    #endregion
    #region DD
    public void graphicSettingButton()
    {
        graphicSettingPanel.SetActive(true);
        playerSettingPanel.SetActive(false);
        playerSetting = false;
        playerSettingButtonLabel.color = new Color32(61, 50, 31, 255);
        graphicSettingButtonLabel.color = new Color32(205, 182, 141, 255);

        playerSettingButtonLabel.effectColor = new Color32(206, 182, 141, 255);
        graphicSettingButtonLabel.effectColor = new Color32(50, 50, 50, 255);

        playerSettingButtonSprite.spriteName = "settings_btn_active";
        graphicSettingButtonSprite.spriteName = "settings_btn_inactive";

        playerSettingButtonSprite.depth = 0;
        graphicSettingButtonSprite.depth = 1;
    }

    public void volumeButtonpressed()
    {
        if (gameplaySettingData.audioOn)
        {
            NGUITools.SetActive(settingsVolumeOnGO, false);
            NGUITools.SetActive(settingsVolumeOffGO, true);
            volButton.spriteName = "soundoff_icon";
            gameplaySettingData.audioOn = false;
            AudioListener.volume = 0f;
        }
        else
        {
            NGUITools.SetActive(settingsVolumeOnGO, true);
            NGUITools.SetActive(settingsVolumeOffGO, false);
            volButton.spriteName = "soundon_icon";
            gameplaySettingData.audioOn = true;
            AudioListener.volume = 1f;
        }
        SaveGameplaySettings();
    }

    public void directSubmarineControlButton()
    {
        if (gameplaySettingData.directSubmarineControl)
        {
            gameplaySettingData.directSubmarineControl = false;
            directSubmarineControlSprite.spriteName = "switch_off";
        }
        else if (playerData.playerProgress > 16)
        {
            gameplaySettingData.directSubmarineControl = true;
            directSubmarineControlSprite.spriteName = "switch_on";
        }
        else if (PluginManager.manager)
        {
            PluginManager.manager.ShowToastMessage("Control two oil wells to unlock advanced Submarine controls");
        }
        SaveGameplaySettings();
    }

    public void LoadGameplaySettings()
    {
        string path = Application.persistentDataPath + "/GameplaySettingInfo.dat";
        if (File.Exists(path))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveFileBinder();
            FileStream file = File.Open(path, FileMode.Open);
            gameplaySettingData = (GameplaySettings)bf.Deserialize(file);
            file.Close();
        }
        else
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Create(path);
            gameplaySettingData = GetDefaultGamePlaySettingsData();
            bf.Serialize(file, gameplaySettingData);
            file.Close();
        }
    }

    public void SavePlayerDataOnly()
    {
        if (playerData.saveCounter < long.MaxValue)
        {
            playerData.saveCounter++;
        }
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/PlayerDataInfo.dat");
        bf.Serialize(file, playerData);
        file.Close();
    }
    #endregion
    #region Multiplayer
    private void UpdateXpBar(bool instant)
    {
        if (multiplayerSelectionScreen.activeInHierarchy)
        {
            playerDataMultiplayer.playerXP = Mathf.Clamp(playerDataMultiplayer.playerXP, 0, progressionXps[progressionXps.Length - 1]);
            int targetXp = playerDataMultiplayer.playerXP;
            int shownXp = playerDataMultiplayer.prevPlayerXP;
            int rank = GetProgressionValue(shownXp);
            int rankXp = progressionXps[rank];
            int previousRankXp = getExpValueAtMilestone(rank);
            if (!instant)
            {
                shownXp = Mathf.RoundToInt(Mathf.MoveTowards(shownXp * 1f, targetXp * 1f, Time.unscaledDeltaTime * 500f));
            }
            float progress = (shownXp - previousRankXp) * 1f / ((rankXp - previousRankXp) * 1f);
            xpBar.fillAmount = progress;
            xpBarBG.fillAmount = 1f - progress;
            if (rank != GetProgressionValue(shownXp) || instant)
            {
                UpdateRankLabels(targetXp, GetProgressionValue(shownXp), progressionXps[GetProgressionValue(targetXp)]);
                if (PluginManager.manager)
                {
                    PluginManager.manager.SavePlayerMultiplayerData();
                }
            }
            playerDataMultiplayer.prevPlayerXP = shownXp;
        }
    }

    private void UpdateRankLabels(int xp, int rank, int nextRankXp)
    {
        playerRank.text = progressionRanks[rank];
        playerXpOverNextLevelXp.text = xp + "/" + nextRankXp + " XP";
    }

    public void AskPlayerForNickNameDone()
    {
        askPlayerForNickNamePopup.SetActive(false);
        PopupOpen = false;
        blackBG.enabled = false;
        playerDataMultiplayer.playerNickName = nickNameAskFromUserLabel.text;
        playerDataMultiplayer.playerNickNameAsked = true;
        PluginManager.manager.SavePlayerMultiplayerData();
        ShowMultiplayerGameSelectionScreen();
    }

    private void ResetMultiplayerFleetSelection()
    {
        shipChosen = true;
        submarineChosen = true;
        mpSelectedShipHolder.RemoveVesselFromSelection();
        mpSelectedSubmarineHolder.RemoveVesselFromSelection();
    }

    public void TryJoiningACompatibleRoom()
    {
        if (!PhotonNetwork.connected || Application.internetReachability == NetworkReachability.NotReachable)
        {
            BackButtonOnMultiplayerGameSelectionScreen();
            MultiplayerButton();
            return;
        }
        if (!shipChosen || !submarineChosen)
        {
            fleetSelectionWarningPopup.SetActive(true);
            PopupOpen = true;
            blackBG.enabled = true;
            return;
        }
        int shipOilCost = GetMultiplayerOilCostForThisVessel(playerDataMultiplayer.chosenShip);
        int submarineOilCost = GetMultiplayerOilCostForThisVessel(playerDataMultiplayer.chosenSubmarine);
        costEnter = shipOilCost + submarineOilCost;
        RoomInfo[] rooms = PhotonNetwork.GetRoomList();
        RoomInfo bestRoom = null;
        int fewestFreeSlots = int.MaxValue;
        foreach (RoomInfo room in rooms)
        {
            if (room.IsOpen && room.IsVisible && room.PlayerCount < room.MaxPlayers)
            {
                int roomTier = (int)room.CustomProperties["t"];
                if (playerDataMultiplayer.tierNo == roomTier && fewestFreeSlots > room.MaxPlayers - room.PlayerCount && room.MaxPlayers >= SavedGameTypeInTheGlobalMenu)
                {
                    fewestFreeSlots = room.MaxPlayers - room.PlayerCount;
                    bestRoom = room;
                }
            }
        }
        if (costEnter > playerData.oil)
        {
            MultiplayerScreenNextButtonTap();
        }
        else if (bestRoom == null)
        {
            CreateRoomTapped();
        }
        else
        {
            JoinRoomTapped(bestRoom);
        }
    }
    #endregion
    #region VesselInfo
    public void OpenVesselInfoPopup(VesselClass vesselClass, InfoButtonType buttonType, int buttonIndex)
    {
        PopUpVesselInfo.SetActive(true);
        blackBG.enabled = true;
        PopupOpen = true;
        VesselParameters parameters = GetVesselParameters(vesselClass);
        attackBarVesselInfo.fillAmount = parameters.attack / maxAttack;
        speedBarVesselInfo.fillAmount = parameters.speed / MaxSpeed;
        defenceBarVesselInfo.fillAmount = 1f - parameters.defence / MaxDefence;
        heathBarVesselInfo.fillAmount = parameters.health / maxHealthOfFleet;
        attackBarTopVesselInfo.fillAmount = 1f - parameters.attack / maxAttack;
        speedBarTopVesselInfo.fillAmount = 1f - parameters.speed / MaxSpeed;
        defenceBarTopVesselInfo.fillAmount = 1f - (1f - parameters.defence / MaxDefence);
        heathBarTopVesselInfo.fillAmount = 1f - parameters.health / maxHealthOfFleet;
        VesselSpriteVesselInfo.spriteName = "Icon_" + vesselClass.ToString();
        flaginfo.spriteName = parameters.flags.ToString();
        flaginfo.width = OFAEBHIBACM(parameters.flags);
        nameOfVesselinfo.text = parameters.name;
        tiernoInfo.width = 52 * parameters.tierNo;
        if (GameManager.isMultiplayerGame)
        {
            perviousButtonInfo.SetActive(false);
            nextButtonInfo.SetActive(false);
        }
        else
        {
            lastButtonType = buttonType;
            lastIndexButtonClicked = buttonIndex;
            NextAndPerviousInfoMiddleCheck();
        }
    }

    public void PreviousVesselInfo()
    {
        if (!prevInfoButtons[0].activeInHierarchy)
        {
            return;
        }
        if (lastButtonType == InfoButtonType.VesselIcon)
        {
            if (lastIndexButtonClicked - 1 < 0)
            {
                OpenVesselInfoPopup(listOfVesselIcon[lastIndexButtonClicked].playerVesselsOfcertainClass.vesselClass, InfoButtonType.VesselIcon, lastIndexButtonClicked);
            }
            else
            {
                lastIndexButtonClicked--;
                OpenVesselInfoPopup(listOfVesselIcon[lastIndexButtonClicked].playerVesselsOfcertainClass.vesselClass, InfoButtonType.VesselIcon, lastIndexButtonClicked);
            }
        }
        else if (lastButtonType == InfoButtonType.HasBoughtIcon)
        {
            if (lastIndexButtonClicked - 1 > 1)
            {
                lastIndexButtonClicked--;
                OpenVesselInfoPopup(listOfVesselIconForHasbought[lastIndexButtonClicked].vesselClass, InfoButtonType.Tribune, lastIndexButtonClicked);
            }
            else
            {
                lastIndexButtonClicked--;
                OpenVesselInfoPopup(listOfVesselIconForHasbought[lastIndexButtonClicked].vesselClass, InfoButtonType.None, lastIndexButtonClicked);
            }
        }
        else if (lastButtonType == InfoButtonType.Mission)
        {
            if (lastIndexButtonClicked - 1 > 0)
            {
                lastIndexButtonClicked--;
                OpenVesselInfoPopup(vhActive[lastIndexButtonClicked].playerVesselsOfcertainClass.vesselClass, vhActive[lastIndexButtonClicked].currentVessel.vesselHealth, InfoButtonType.None, lastIndexButtonClicked);
            }
            else
            {
                OpenVesselInfoPopup(vhActive[lastIndexButtonClicked].playerVesselsOfcertainClass.vesselClass, vhActive[lastIndexButtonClicked].currentVessel.vesselHealth, InfoButtonType.MissionVessel, lastIndexButtonClicked);
            }
        }
    }
    #endregion
    #region ShowRateGame
    public void RateOurGame()
    {
        PlayerData playerData = GameGlobals.activePlayerData;
        if (playerData != null && playerData.playCount >= 5 && Application.internetReachability != NetworkReachability.NotReachable && playerData.playerStratLocs.Count < 4)
        {
            PopupOpen = true;
            NGUITools.SetActive(rateUsPopup, true);
            blackBG.enabled = true;
            playerData.playCount = 0;
        }

    }

    public void ShowGamerCenter()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowMessagePopUp("Device not connected to Internet");
        }
    }
    #endregion

    #region ShareOnSocialMedia
    public void ShareOnFacebook()
    {
		string EscapeString = Uri.EscapeUriString (appStoreLink);

        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + EscapeString);
    }
    #endregion
}
