/*
 * Debug panel, settings toggles, menu navigation and economy logic for the main menu, all working
 * on the shared playerData, graphicSettingData and playerDataMultiplayer objects. ShowPlayerData
 * draws immediate-mode fields that edit debug copies of progress, money, oil and mission flags.
 * SavePlayerDataOnGUI then copies those into playerData, persists it through SavePlayerData and
 * queues a level whose type comes from LevelTypeForStoryMissions. The graphic toggles each flip
 * one flag, swap the switch sprite and rewrite the settings file. Oil exchange and vessel unlocks
 * change playerData and then save it, and DrawMapGizmos draws the map layout as gizmos.
 */
using System.Collections.Generic;

using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class MainMenuControl : MonoBehaviour
{
    /// <summary>
    /// Immediate-mode panel: every call redraws each control at a position derived from the screen
    /// size and writes any edit straight back into its field, so it only has effect when run during
    /// Unity's OnGUI pass. difX shifts the central column 80 pixels right; e.g. on a 1920-wide
    /// screen the TutorialProgress label starts at 960 - 180 + 80 = 860.
    /// </summary>
    public void ShowPlayerData()
    {
        if (GUI.Button(new Rect(Screen.width - 150, Screen.height - 30, 150, 30), "Update Money/oil"))
        {
            SavePlayerDataOnGUI();
        }
        if (GUI.Button(new Rect(Screen.width / 2f - 100, 0, 200, 30), "clear all Missions"))
        {
            DeleteMissionButton();
        }

        // Application.loadedLevelName gives the active scene's name, so this restarts the active
        // scene in place.
        if (GUI.Button(new Rect(Screen.width - 150, Screen.height - 100, 150, 30), "restart"))
        {
            SceneManager.LoadScene(Application.loadedLevelName);
        }

        float difX = 80;
        GUI.Label(new Rect(Screen.width / 2f - 180 + difX, Screen.height / 8f - 15, 100, 30), "TutorialProgress:");
        string todaysCount = GUI.TextField(new Rect(Screen.width / 2f - 50 + difX, Screen.height / 8f - 15, 100, 30), tutorialProgress.ToString());
        // An emptied box is read as 0 so that int.Parse gets a number; e.g. clearing "12" sets
        // tutorialProgress to 0 on this frame.
        if (todaysCount == string.Empty)
        {
            todaysCount = "0";
        }
        tutorialProgress = int.Parse(todaysCount);

        GUI.Label(new Rect(Screen.width / 2f - 100 - 130 + difX, Screen.height / 8f + 40, 200, 30), "Islands conqured:");
        // Strategic-location and oil-field entries stay raw strings here and are only interpreted
        // when SavePlayerDataOnGUI passes them to UnlockStratLocsFromCode and
        // destroyUnusedOilFields.
        islandsCounquered = GUI.TextField(new Rect(Screen.width / 2f - 100 + difX, Screen.height / 8f + 40, 200, 30), islandsCounquered);

        GUI.Label(new Rect(Screen.width / 2f - 100 - 130 + difX, Screen.height / 8f + 70, 200, 30), "OilFields conqured:");
        oilFieldsConqured = GUI.TextField(new Rect(Screen.width / 2f - 100 + difX, Screen.height / 8f + 70, 200, 30), oilFieldsConqured);


        GUI.Label(new Rect(Screen.width / 2f + difX - 70 - 130, Screen.height / 8f + 120 + 20, 100, 30), "island No:");
        string level = GUI.TextField(new Rect(Screen.width / 2f + difX - 130, Screen.height / 8f + 120 + 20, 100, 30), levelNoToBeAdded.ToString());
        // Same empty-to-zero rule as the progress box; the number picks which level
        // SavePlayerDataOnGUI adds.
        if (level == string.Empty)
        {
            level = "0";
        }
        levelNoToBeAdded = int.Parse(level);

        // Several toggles can be on at once; LevelTypeForStoryMissions resolves them to a single
        // LevelType by a fixed priority.
        ConquerStrategicLocation = GUI.Toggle(new Rect(Screen.width / 2f + difX, Screen.height / 8f + 120 + 20, 100, 30), ConquerStrategicLocation, "ConquerStrategicLocation");
        DefendStrategicLocation = GUI.Toggle(new Rect(Screen.width / 2f + 130 + difX, Screen.height / 8f + 120 + 20, 100, 30), DefendStrategicLocation, "DefendStrategicLocation");
        ConquerOilWellLocation = GUI.Toggle(new Rect(Screen.width / 2f - 130 + difX, Screen.height / 8f + 140 + 35, 100, 30), ConquerOilWellLocation, "ConquerOilWellLocation");
        ConvoyAmbush = GUI.Toggle(new Rect(Screen.width / 2f + difX, Screen.height / 8f + 140 + 35, 100, 30), ConvoyAmbush, "ConvoyAmbush");
        ConvoyEscort = GUI.Toggle(new Rect(Screen.width / 2f + 130 + difX, Screen.height / 8f + 140 + 35, 100, 30), ConvoyEscort, "ConvoyEscort");
        TreasureHuntMission = GUI.Toggle(new Rect(Screen.width / 2f - 130 + difX, Screen.height / 8f + 160 + 50, 100, 30), TreasureHuntMission, "TreasureHuntMission");
        BreakOutMission = GUI.Toggle(new Rect(Screen.width / 2f + difX, Screen.height / 8f + 160 + 50, 100, 30), BreakOutMission, "BreakOutMission");
        DefendOilWellLocation = GUI.Toggle(new Rect(Screen.width / 2f + 130 + difX, Screen.height / 8f + 160 + 50, 100, 30), DefendOilWellLocation, "DefendOilWellLocation");
        // This button and the Update Money/oil button run the same save, so either one also queues
        // a level from the current toggles.
        if (GUI.Button(new Rect(Screen.width / 2f + difX, Screen.height / 8f + 160 + 50 + 60, 100, 30), "Add Mission"))
        {
            SavePlayerDataOnGUI();
        }

        GUI.Label(new Rect(Screen.width / 2f + difX - 70, Screen.height / 8f + 350, 100, 30), "Money:");
        // Money and oil are parsed straight back into the check fields each frame (an emptied box
        // or a non-digit reads as 0); they reach playerData only through SavePlayerDataOnGUI.
        int.TryParse(GUI.TextField(new Rect(Screen.width / 2f + difX, Screen.height / 8f + 350, 100, 30), currentMoneyforCheck.ToString()), out currentMoneyforCheck);

        GUI.Label(new Rect(Screen.width / 2f + difX - 70, Screen.height / 8f + 390, 100, 30), "Oil:");
        int.TryParse(GUI.TextField(new Rect(Screen.width / 2f + difX, Screen.height / 8f + 390, 100, 30), currentOilforCheck.ToString()), out currentOilforCheck);
    }

    /// <summary>
    /// Flips the stored image-effects flag, shows the matching switch sprite and writes the
    /// settings at once; e.g. an on flag becomes off with switch_off shown.
    /// </summary>
    public void imageEffectsButton()
    {
        if (graphicSettingData.imageEffects)
        {
            graphicSettingData.imageEffects = false;
            imageEffectsSprite.spriteName = "switch_off";
        }
        else
        {
            graphicSettingData.imageEffects = true;
            imageEffectsSprite.spriteName = "switch_on";
        }
        SaveGraphicSettings();
    }

    /// <summary>
    /// FileMode.Open needs GraphicSettingInfo.dat to exist already under persistentDataPath,
    /// because it opens the file and does not create it; the whole graphicSettingData object is
    /// serialized into it.
    /// </summary>
    public void SaveGraphicSettings()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Open(Application.persistentDataPath + "/GraphicSettingInfo.dat", FileMode.Open);
        bf.Serialize(file, graphicSettingData);
        file.Close();
    }

    /// <summary>
    /// Makes tier 2 the active tier for both the menu and playerDataMultiplayer. Only the tier-2
    /// background and clicked icon show, and its vessel buttons replace the list before the
    /// multiplayer flags are reset.
    /// </summary>
    public void Tier2ButtonTapped()
    {
        tier1BG.enabled = false;
        tier2BG.enabled = true;
        tier3BG.enabled = false;
        chosenTierNo = 2;
        playerDataMultiplayer.tierNo = 2;
        tier1Icon.spriteName = tierLockSprite;
        tier2Icon.spriteName = tier2LockClickedSprite;
        tier3Icon.spriteName = tierLockSprite;

        ShowVesselButtonList(tier2VesselButtons);
        ResetMultiplayerFlags();
    }

    /// <summary>
    /// Checks the debug toggles in a fixed order and returns the first one that is set, so with
    /// BreakOutMission and ConvoyAmbush both on the result is BreakOutMission. StoryMission has no
    /// toggle in the panel, and with none set the result is None.
    /// </summary>
    private LevelType LevelTypeForStoryMissions()
    {
        if (BreakOutMission)
        {
            return LevelType.BreakOutMission;
        }
        if (ConquerOilWellLocation)
        {
            return LevelType.ConquerOilWellLocation;
        }
        if (ConquerStrategicLocation)
        {
            return LevelType.ConquerStrategicLocation;
        }
        if (ConvoyAmbush)
        {
            return LevelType.ConvoyAmbush;
        }
        if (ConvoyEscort)
        {
            return LevelType.ConvoyEscort;
        }
        if (DefendOilWellLocation)
        {
            return LevelType.DefendOilWellLocation;
        }
        if (DefendStrategicLocation)
        {
            return LevelType.DefendStrategicLocation;
        }
        if (StoryMission)
        {
            return LevelType.StoryMission;
        }
        if (TreasureHuntMission)
        {
            return LevelType.TreasureHuntMission;
        }
        else
        {
            return LevelType.None;
        }
    }

    /// <summary>
    /// Closes the not-enough-vessels popup and clears the popup state and dimmed background without
    /// changing screens.
    /// </summary>
    public void OkButtonDontHaveEnoughVessel()
    {
        PopUpDontHaveEnoughVessel.SetActive(false);
        PopupOpen = false;
        blackBG.enabled = false;
    }

    /// <summary>
    /// Closes the popup the same way as the OK button, but also hides the map, its UI and the cloud
    /// layer and opens the vessel purchase view through BuyVesselsMap.
    /// </summary>
    public void BuyVesselButtonDontHaveEnoughVessel()
    {
        PopUpDontHaveEnoughVessel.SetActive(false);
        mapGO.SetActive(false);
        mapGoUI.SetActive(false);
        BuyVesselsMap();
        PopupOpen = false;
        blackBG.enabled = false;
        mapAndCloud.SetActive(false);
    }

    /// <summary>
    /// Refreshes which vessel buttons are offered after a vessel leaves a holder. If its class
    /// passes checkIfVesselSpeedIsAccordingToBattleType the submarine choice is cleared; otherwise
    /// the ship choice is cleared.
    /// </summary>
    public void VesselHolderRemovedVessel(MPVesselHolderScript _mpVesselHolderScript)
    {
        if (checkIfVesselSpeedIsAccordingToBattleType(_mpVesselHolderScript.currentVesselClass))
        {
            submarineChosen = false;
            // With a ship still chosen, only the current tier's submarines are offered; with
            // nothing chosen, the full tier list returns.
            if (shipChosen)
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
            else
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
        }
        else
        {
            // Mirror case: with a submarine still chosen, only the tier's ships are offered. In
            // either branch, a chosenTierNo outside 1 to 3 leaves the list as it was.
            shipChosen = false;
            if (submarineChosen)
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
            else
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
        }
    }

    /// <summary>
    /// Order matters here. Progress, the thanked flag, strategic locations and oil fields are
    /// applied first, then the edited oil and money overwrite playerData. playerData is saved
    /// before AddNewLevelDataIntoList queues the level chosen by levelNoToBeAdded, the toggles and
    /// selectedVariants.
    /// </summary>
    public void SavePlayerDataOnGUI()
    {
        playerData.playerProgress = tutorialProgress;
        playerData.playerThanked = playerThanked;
        UnlockStratLocsFromCode(islandsCounquered);
        destroyUnusedOilFields(oilFieldsConqured);
        playerData.oil = currentOilforCheck;
        playerData.dollars = currentMoneyforCheck;
        SavePlayerData();
        AddNewLevelDataIntoList(levelNoToBeAdded, LevelTypeForStoryMissions(), selectedVariants);
        ShowPlayerData();
    }

    /// <summary>
    /// Restores the screen recorded in screenStateBeforeIAP. ExchangeDontHaveEnoughtOil records
    /// MapScreen, so returning from the exchange market takes the first branch, and any other state
    /// only clears nowTouchBegain.
    /// </summary>
    public void CancleIAPScreenButtonTapped()
    {
        nowTouchBegain = false;
        if (screenStateBeforeIAP == ScreenState.MapScreen)
        {

            iapScreen.SetActive(true);
            mapGO.SetActive(false);
            mapGoUI.SetActive(true);
            enableDisableCharacter(true);
            MPOKKJMPIBG(playerDataLabesContainerMap);
            mapAndCloud.SetActive(false);
        }
        else if (screenStateBeforeIAP == ScreenState.VesselSectionScreen)
        {

            iapScreen.SetActive(true);
            enableDisableCharacter(false);
            exchangeMarketScreen.SetActive(false);
            mapAndCloud.SetActive(true);
        }
        else if (screenStateBeforeIAP == ScreenState.None)
        {
            iapScreen.SetActive(true);

            enableDisableCharacter(true);
            vesselSectionScreen.SetActive(true);
            MPOKKJMPIBG(playerDataLabesContainerVesselSection);
            mapAndCloud.SetActive(false);
        }
        else if (screenStateBeforeIAP == ScreenState.IAPScreen)
        {
            iapScreen.SetActive(true);
            vesselBuyScreen.SetActive(false);
            MPOKKJMPIBG(playerDataLabesContainerVesselBuy);
            mapAndCloud.SetActive(false);
        }
        else if (screenStateBeforeIAP == ScreenState.MultiplayerScreen)
        {
            // Only this branch hides the IAP screen, and it re-enters the multiplayer flow through
            // MultiplayerScreenNextButtonTap.
            iapScreen.SetActive(false);
            multiplayerSelectionScreen.SetActive(true);
            MultiplayerScreenNextButtonTap();
            mapAndCloud.SetActive(false);
        }
    }

    /// <summary>
    /// Builds a new list holding, in their original order, only the entries whose vesselClass
    /// passes checkIfVesselSpeedIsAccordingToBattleType. The input list is left unchanged, and an
    /// empty input gives an empty list.
    /// </summary>
    List<PlayerVesselsOfCertainClass> FilterPlayerFavoriteVesselClasses(List<PlayerVesselsOfCertainClass> _playerFavoriteVesselClasses)
    {
        List<PlayerVesselsOfCertainClass> playerFavoriteVesselClasses = new List<PlayerVesselsOfCertainClass>();
        for (int i = 0; i < _playerFavoriteVesselClasses.Count; i++)
        {
            if (checkIfVesselSpeedIsAccordingToBattleType(_playerFavoriteVesselClasses[i].vesselClass))
            {
                playerFavoriteVesselClasses.Add(_playerFavoriteVesselClasses[i]);
            }
        }
        return playerFavoriteVesselClasses;
    }

    /// <summary>
    /// Same toggle-and-save pattern as imageEffectsButton, applied to the chimney smoke flag.
    /// </summary>
    public void chimneySmokeOnOnButton()
    {
        if (graphicSettingData.chimneySmokeOn)
        {
            graphicSettingData.chimneySmokeOn = false;
            chimneySmokeOnSprite.spriteName = "switch_off";
        }
        else
        {
            graphicSettingData.chimneySmokeOn = true;
            chimneySmokeOnSprite.spriteName = "switch_on";
        }
        SaveGraphicSettings();
    }

    /// <summary>
    /// Pre-fills the input with the current nickname, then opens the popup with the dimmed
    /// background and PopupOpen set.
    /// </summary>
    public void AskForNickName()
    {
        nickNameAskFromUserInput.Set(playerDataMultiplayer.playerNickName, false);
        askPlayerForNickNamePopup.SetActive(true);
        PopupOpen = true;
        blackBG.enabled = true;
    }
    /// <summary>
    /// When PluginManager.manager exists, saving is handed to it entirely; otherwise the save
    /// counter is bumped and playerData is written to a local file.
    /// </summary>
    public void SavePlayerData()
    {
        if (PluginManager.manager)
        {
            PluginManager.manager.SavePlayerData();
        }
        else
        {
            // The guard stops the counter at long.MaxValue instead of letting the increment wrap
            // around to long.MinValue.
            if (playerData.saveCounter < long.MaxValue)
            {
                playerData.saveCounter++;
            }

            BinaryFormatter bf = new BinaryFormatter();
            // File.Create truncates any earlier PlayerDataInfo.dat, so each save replaces the
            // whole file.
            FileStream file = File.Create(Application.persistentDataPath + "/PlayerDataInfo.dat");
            bf.Serialize(file, playerData);
            file.Close();
        }
    }

    /// <summary>
    /// Once playerProgress passes 16, keeps the queue of generated missions topped up from the
    /// locations returned by GetAttackableStratLocs; with no attackable location nothing is added.
    /// </summary>
    public void MaintainRandomGeneratedLevelCount()
    {
        if (playerData.playerProgress > 16)
        {
            List<StratLocParameters> NeighbouringConqueredpickedstratLoc = GetAttackableStratLocs();
            int count = NeighbouringConqueredpickedstratLoc.Count;
            int currentLevelDataCount = playerData.currentLevelsData.Count;
            if (count == 1)
            {

                // With one candidate the queue is filled to two, so 0 queued adds 2 missions and 1
                // queued adds 1, all for that single location.
                if (currentLevelDataCount <= 1)
                {
                    int countToBeAdded = 2 - currentLevelDataCount;
                    for (int i = 0; i < countToBeAdded; i++)
                        GenerateMissionForStratLoc(NeighbouringConqueredpickedstratLoc[0].stratLocId, 1);
                }

            }

            else if (count > 1)
            {

                if (playerData.currentLevelsData.Count <= 1)
                {
                    // With several candidates the queue is filled to three, and each mission goes
                    // to a location picked by Random.Range over the whole list, so the same
                    // location can repeat; e.g. 1 queued adds 2 missions.
                    int countToBeAdded = 3 - currentLevelDataCount;
                    for (int i = 0; i < countToBeAdded; i++)
                        GenerateMissionForStratLoc(NeighbouringConqueredpickedstratLoc[Random.Range(0, NeighbouringConqueredpickedstratLoc.Count)].stratLocId, 1);
                }
            }

        }
    }

    /// <summary>
    /// Closes the not-enough-oil popup and every other screen, opens the exchange market and
    /// records MapScreen as the screen to return to.
    /// </summary>
    public void ExchangeDontHaveEnoughtOil()
    {
        mainMenuScreen.SetActive(false);
        settingScreen.SetActive(false);
        vesselSectionScreen.SetActive(false);
        vesselBuyScreen.SetActive(false);
        iapScreen.SetActive(false);
        exchangeMarketScreen.SetActive(true);
        mapGO.SetActive(false);
        mapGoUI.SetActive(false);
        PopUpdontHaveEnoughtOil.SetActive(false);
        screenStateBeforeIAP = ScreenState.MapScreen;
        PopupOpen = false;
        blackBG.enabled = false;
        enableDisableCharacter(true);
        mapAndCloud.SetActive(false);

    }

    /// <summary>
    /// Rebuilds vesselsPlayerCanBuy from the oil-field count: 6 or more unlocks tiers 3, 2 and 1; 3
    /// to 5 unlocks tiers 2 and 1; 1 or 2 unlocks only tier 1; none unlocks only OberonClass.
    /// Higher tiers are added first, so e.g. 4 fields give every tier-2 class followed by every
    /// tier-1 class, and the result is saved at the end.
    /// </summary>
    private void SetupVesselsPlayerCanBuy()
    {
        playerData.vesselsPlayerCanBuy.Clear();
        if (playerData.playerOilFields.Count >= 6)
        {
            for (int i = 0; i < vesselParameters.Length; i++)
            {
                if (vesselParameters[i].tierNo == 3)
                {
                    VesselClass newVesselClass = VesselClass.None;
                    newVesselClass = vesselParameters[i].vesselClass;

                    playerData.vesselsPlayerCanBuy.Add(newVesselClass);
                }
            }
        }
        if (playerData.playerOilFields.Count >= 3)
        {
            for (int i = 0; i < vesselParameters.Length; i++)
            {
                if (vesselParameters[i].tierNo == 2)
                {
                    VesselClass newVesselClass = VesselClass.None;
                    newVesselClass = vesselParameters[i].vesselClass;

                    playerData.vesselsPlayerCanBuy.Add(newVesselClass);
                }
            }
        }
        if (playerData.playerOilFields.Count >= 1)
        {
            for (int i = 0; i < vesselParameters.Length; i++)
            {
                if (vesselParameters[i].tierNo == 1)
                {
                    VesselClass newVesselClass = VesselClass.None;
                    newVesselClass = vesselParameters[i].vesselClass;

                    playerData.vesselsPlayerCanBuy.Add(newVesselClass);
                }
            }
        }
        else
        {
            VesselClass newVesselClass = VesselClass.None;
            newVesselClass = VesselClass.OberonClass;

            playerData.vesselsPlayerCanBuy.Add(newVesselClass);
        }
        SavePlayerData();
    }

    /// <summary>
    /// Sells oil for dollars in 100-unit steps. The rate falls as totalOilExchange approaches
    /// maxOilOrDollarExchangeValue: it is the unused share of that maximum times upperLimitExchange
    /// plus lowerLimitExchange, truncated and never below 15.
    /// </summary>
    public void ExchangeOilToDollar()
    {
        int exchangeRate;
        if (playerData.oil >= 100)
        {
            // E.g. when the unused share is 0.5, with an upper limit of 40 and a lower limit of
            // 10, the rate is 0.5 * 40 + 10 = 30 dollars for these 100 oil.
            exchangeRate = (int)(((maxOilOrDollarExchangeValue - playerData.totalOilExchange) / maxOilOrDollarExchangeValue) * upperLimitExchange + lowerLimitExchange);
            if (exchangeRate < 15)
            {
                exchangeRate = 15;
            }
            playerData.oil -= 100;
            playerData.dollars += exchangeRate;
            // Each sale pushes the oil total up by 100, capped at the maximum, and pulls the
            // dollar total down by 100, floored at 0.
            playerData.totalOilExchange += 100;
            playerData.totalDollarEchange -= 100;
            if (playerData.totalDollarEchange < 0)
            {
                playerData.totalDollarEchange = 0;
            }
            if (playerData.totalOilExchange > maxOilOrDollarExchangeValue)
            {
                playerData.totalOilExchange = (int)maxOilOrDollarExchangeValue;
            }
            SavePlayerData();
            UpdateOilAndMoneyLabel();
            SetDollorOilExchangeValue();
            dollarLabelExchangeAnimator.SetTrigger("now");
            oilExchangeRateAnimator.SetTrigger("now");
        }
        else if (playerData.oil > 0)
        {

            exchangeRate = (int)(((maxOilOrDollarExchangeValue - playerData.totalOilExchange) / maxOilOrDollarExchangeValue) * upperLimitExchange + lowerLimitExchange);
            if (exchangeRate < 15)
            {
                exchangeRate = 15;
            }
            // Under 100 oil, all the oil left is sold for oil divided by the rate in integer
            // division, with at least 1 dollar; e.g. 60 oil at a rate of 20 gives 3, and 10 oil at
            // 20 gives 0, which is raised to 1. The totals still move by a full 100.
            float temp = playerData.oil / exchangeRate;
            playerData.oil = 0;

            if (temp <= 0)
            {
                temp = 1;
            }
            playerData.dollars += (int)temp;
            playerData.totalOilExchange += 100;
            playerData.totalDollarEchange -= 100;
            if (playerData.totalDollarEchange < 0)
            {
                playerData.totalDollarEchange = 0;
            }
            if (playerData.totalOilExchange > maxOilOrDollarExchangeValue)
            {
                playerData.totalOilExchange = (int)maxOilOrDollarExchangeValue;
            }
            SavePlayerData();
            UpdateOilAndMoneyLabel();
            SetDollorOilExchangeValue();
            dollarLabelExchangeAnimator.SetTrigger("now");
            oilExchangeRateAnimator.SetTrigger("now");
        }

        else
        {
            // With no oil, nothing changes and only the oil label animation plays.
            oilLabelExchangeAnimator.SetTrigger("now");
        }
    }

    /// <summary>
    /// Draws the map layout as gizmos: the tutorial location and oil field, every strategic
    /// location, every oil field, the story missions, and each location's levels as spheres
    /// coloured by level type and offset from that location's position.
    /// </summary>
    private void DrawMapGizmos()
    {
        int stratLocParametersCount = stratLocParameters.Length;
        int oilFieldParametersCount = oilFieldsParameters.Length;
        Gizmos.color = Color.red;
        Gizmos.DrawCube(new Vector3(TuteStratLocParameter.stratLocLocationOnMap.x, TuteStratLocParameter.stratLocLocationOnMap.y, buttonLayerDepth), new Vector3(explosionRadius + 1563, explosionRadius + 1013, explosionRadius - 137));

        Gizmos.color = Color.yellow + Color.cyan;
        Gizmos.DrawCube(new Vector3(TuteOilFieldsParameters.oilFieldLocationOnMap.x + (TuteStratLocParameter.stratLocLocationOnMap.x), TuteOilFieldsParameters.oilFieldLocationOnMap.y + (TuteStratLocParameter.stratLocLocationOnMap.y), buttonLayerDepth), new Vector3(explosionRadius + 1589, explosionRadius + 95, explosionRadius - 268));


        Vector2 tempVector;

        for (int j = 0; j < stratLocParametersCount; j++)
        {
            Gizmos.color = Color.red;

            Vector3 position = new Vector3(stratLocParameters[j].stratLocLocationOnMap.x, stratLocParameters[j].stratLocLocationOnMap.y, buttonLayerDepth);
            Gizmos.DrawCube(position, new Vector3(explosionRadius + 1576, explosionRadius + 721, explosionRadius - 1216));
        }

        for (int j = 0; j < oilFieldParametersCount; j++)
        {
            Gizmos.color = Color.yellow + Color.cyan;

            // Oil-field positions are stored relative to their strategic location, so the
            // connected location's coordinate is added before drawing.
            tempVector = ReturnStratLocCordinate(GetConnectedStratLocId(oilFieldsParameters[j].oilFieldId));
            Gizmos.DrawCube(new Vector3(oilFieldsParameters[j].oilFieldLocationOnMap.x + tempVector.x, oilFieldsParameters[j].oilFieldLocationOnMap.y + tempVector.y, buttonLayerDepth), new Vector3(explosionRadius + 447, explosionRadius + 1662, explosionRadius - 132));
        }


        // A null story-mission array skips this block.
        if (storyMissionParameters != null)
        {
            for (int k = 0; k < storyMissionParameters.Length; k++)
            {
                Gizmos.color = Color.green + Color.grey;

                Gizmos.DrawSphere(new Vector3(storyMissionParameters[k].storyMissionLoctionOnMap.x, storyMissionParameters[k].storyMissionLoctionOnMap.y, buttonLayerDepth), explosionRadius + 1271);
            }


        }


        for (int j = 0; j < stratLocParametersCount; j++)
        {
            int levelParametersCount = stratLocParameters[j].levelParameters.Count;
            List<LevelParameters> levelParameters = new List<LevelParameters>();
            levelParameters = stratLocParameters[j].levelParameters;
            Vector3 offset = new Vector3(stratLocParameters[j].stratLocLocationOnMap.x, stratLocParameters[j].stratLocLocationOnMap.y, 1620f);
            for (int k = 0; k < levelParametersCount; k++)
            {

                if (levelParameters[k].levelType == LevelType.ConvoyAmbush)
                {
                    Gizmos.color = Color.magenta;
                    Gizmos.DrawSphere(offset + new Vector3(levelParameters[k].levelLocationOnMap.x, levelParameters[k].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }

                else if (levelParameters[k].levelType == LevelType.ConvoyAmbush)
                {

                    Gizmos.color = Color.blue;
                    Gizmos.DrawSphere(offset + new Vector3(levelParameters[k].levelLocationOnMap.x, levelParameters[k].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }



                else if (levelParameters[k].levelType == LevelType.DefendStrategicLocation)
                {

                    Gizmos.color = Color.blue + Color.grey;
                    Gizmos.DrawSphere(offset + new Vector3(levelParameters[k].levelLocationOnMap.x, levelParameters[k].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);

                }


                else if (levelParameters[k].levelType == LevelType.DefendStrategicLocation)
                {

                    Gizmos.color = Color.yellow;
                    Gizmos.DrawSphere(offset + new Vector3(levelParameters[k].levelLocationOnMap.x, levelParameters[k].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }

                else if (levelParameters[k].levelType == LevelType.ConvoyEscort)
                {
                    Gizmos.color = Color.gray;
                    Gizmos.DrawSphere(offset + new Vector3(levelParameters[k].levelLocationOnMap.x, levelParameters[k].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }

                else if (levelParameters[k].levelType == LevelType.ConquerOilWellLocation)
                {
                    Gizmos.color = Color.yellow + Color.red;
                    Gizmos.DrawSphere(offset + new Vector3(levelParameters[k].levelLocationOnMap.x, levelParameters[k].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }

                else if (levelParameters[k].levelType == LevelType.None)
                {
                    Gizmos.color = Color.cyan;
                    Gizmos.DrawSphere(offset + new Vector3(levelParameters[k].levelLocationOnMap.x, levelParameters[k].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }


                else if (levelParameters[k].levelType == LevelType.DefendOilWellLocation)
                {
                    Gizmos.color = Color.red;
                    Gizmos.DrawSphere(offset + new Vector3(levelParameters[k].levelLocationOnMap.x, levelParameters[k].levelLocationOnMap.y, buttonLayerDepth), explosionRadius);
                }
            }

        }

    }

    /// <summary>
    /// Unity calls this when the application quits, so progress is written one last time through
    /// SavePlayerData.
    /// </summary>
    private void OnApplicationQuit()
    {
        SavePlayerData();
    }
}
