/*
 * Runs the main menu's store, vessel fleet, multiplayer lobby and map tribute screens as part of
 * the menu controller, working on the shared playerData, playerDataMultiplayer and settings state.
 * Purchases change playerData, save it, rebuild the fleet icon strip through GetListOfVesselClass
 * and CreatePlayerVesselIconAtBeginning, then refresh the currency labels with
 * UpdateOilAndMoneyLabel. Lobby taps set the tier and game type, and ShowRooms then rebuilds the
 * room list from the Photon room list. On the map, tribute icons are animated toward the currency
 * labels, and progress bars are filled from how much time has passed since the last tribute.
 */
using UnityEngine;
using I2.Loc;
using System.Collections.Generic;
using System;
using UnityEngine.Advertisements;

public partial class MainMenuControl : MonoBehaviour
{

    /// <summary>
    /// Switches to the exchange market as the only visible screen. It records VesselBuyScreen as
    /// the place to return to, so leaving the market can go back to vessel buying.
    /// </summary>
    public void ExchangeOilMoneyBuyVessel()
    {
        mainMenuScreen.SetActive(false);
        settingScreen.SetActive(false);
        vesselSectionScreen.SetActive(false);
        vesselBuyScreen.SetActive(false);
        iapScreen.SetActive(false);
        exchangeMarketScreen.SetActive(true);
        mapGO.SetActive(false);
        mapGoUI.SetActive(false);
        PopUpDontHaveEnoghtMoney.SetActive(false);
        exchangeMarketFrom = ScreenState.VesselBuyScreen;
    }

    /// <summary>
    /// Copies the current dollar and oil totals into every label that shows them, across the menu,
    /// exchange, store, lobby and multiplayer screens. Call it after any change to
    /// playerData.dollars or playerData.oil.
    /// </summary>
    public void UpdateOilAndMoneyLabel()
    {
        dollarLabel.text = playerData.dollars.ToString();
        dollarLabelExchange.text = playerData.dollars.ToString();
        dollarLabelIap.text = playerData.dollars.ToString();
        oilLabel.text = playerData.oil.ToString();
        oilLabelExchange.text = playerData.oil.ToString();
        oilLabelIap.text = playerData.oil.ToString();
        lobbyOilIndicator.text = playerData.oil.ToString();
        mpSelectionScreenOilIndicator.text = playerData.oil.ToString();
        oilLabel.SetDirty();
        oilLabelExchange.SetDirty();
        oilLabelIap.SetDirty();
    }

    /// <summary>
    /// Buys one vessel of the class on the last pressed buy button. When lowMoney is set, nothing
    /// is bought and the not-enough-money popup is shown with lowMoneyVesselCost instead.
    /// </summary>
    public void BuyVesselOfClass()
    {
        if (!lowMoney)
        {
            // The pressed button must carry a VesselCanBuyButtonScript. Without one, the call does
            // nothing, and the purchase popup stays open.
            if (CurrentBuyShipButtonPressed.GetComponent<VesselCanBuyButtonScript>() != null)
            {
                VesselData newVessel = new VesselData();
                VesselClass VesselBought = CurrentBuyShipButtonPressed.GetComponent<VesselCanBuyButtonScript>().vesselClass;
                newVessel.vesselClass = VesselBought;
                VesselParameters vParams = GetVesselParameters(VesselBought);
                // A new vessel starts at the full health for its class. The price is subtracted
                // here without a further balance check, so this relies on lowMoney having been set
                // correctly beforehand.
                newVessel.vesselHealth = vParams.health;
                playerData.dollars -= vParams.buyCost;
                playerData.vesselsPlayerHasBought.Add(newVessel);

                // During the second menu tutorial step for buying ships, this unlocks scrolling of
                // the buy list and shows the next localized tutorial line.
                if (playerData.playerProgress == GameProgress.BUYING_SHIP_IN_MENU_TWO)
                {
                    VesselCanBuyScroll.enabled = true;
                    buyVesselTutorialText.text = ScriptLocalization.Get("TUTORIAL/_TUT_L16_2");
                }

                if (PluginManager.manager)
                {
                    PluginManager.manager.ResetLastSavedTime();
                    PluginManager.manager.LogVesselChange("Vessel Purchase", VesselBought);
                }

                // Saving comes before the UI rebuild. Passing the new vessel tells the icon strip
                // to scroll to that vessel's class.
                SavePlayerData();
                CreatePlayerVesselIconAtBeginning(Vector3.one, newVessel);
                PopUpAreYouSureBuyVessel.SetActive(false);
                UpdateOilAndMoneyLabel();
                PopupOpen = false;
                blackBG.enabled = false;
            }
        }
        else
        {
            PopUpDontHaveEnoghtMoneySetActiveTrue(null, lowMoneyVesselCost);
        }
    }

    public void TwitterButtonClick()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("http://twitter.com/BrightwaveStudio");
        }
    }

    /// <summary>
    /// Cloud restore needs a connection. When offline, the player gets a message and the plugin is
    /// never called.
    /// </summary>
    public void RestoreGameData()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowMessagePopUp("Device not connected to Internet");
            return;
        }
        if (PluginManager.manager)
        {
            PluginManager.manager.CheckIfCloudDataIsLatest();
        }
    }

    /// <summary>
    /// Selects tier 3 for multiplayer, both as the local choice and in
    /// playerDataMultiplayer.tierNo. ShowRooms then filters rooms by that tier, so the tier must be
    /// set before it runs.
    /// </summary>
    public void Tier3ButtonTapped()
    {
        tier1BG.enabled = false;
        tier2BG.enabled = false;
        tier3BG.enabled = true;
        chosenTierNo = 3;
        playerDataMultiplayer.tierNo = 3;
        tier1Icon.color = btnSelectedColor;
        tier2Icon.color = btnSelectedColor;
        tier3Icon.color = btnUnSelectedColor;
        ShowVesselButtonList(tier3VesselButtons);
        ShowRooms();
    }

    /// <summary>
    /// Rebuilds the strip of owned vessel icons, with one icon per class the player owns. Existing
    /// icons in listOfVesselIconForHasbought are reused in order, and new ones are instantiated
    /// only when the pool runs out. When a vessel is given, the scroll view is then moved so that
    /// vessel's class is visible.
    /// </summary>
    void CreatePlayerVesselIconAtBeginning(Vector3 scale, VesselData vessel = null)
    {
        // Each icon slot is 256 wide plus a 10% gap of 25.6, so neighbouring icons are 281.6
        // apart. The visible width is twice the distance of the default anchor from the centre.
        float increment = 256f;
        float decrement = increment * 0.1f;
        int i = 0;
        float toMoveTankerTo = 0;
        float containerWidth = 2f * Mathf.Abs(defultAnchorTran.localPosition.x);
        int IconCount = listOfVesselIconForHasbought.Count;
        List<PlayerVesselsOfCertainClass> playerVessels = new List<PlayerVesselsOfCertainClass>();
        playerVessels = GetListOfVesselClass();
        int playerVesselsCount = playerVessels.Count;
        // The scroll holder's list is cleared and filled again in class order, so ArrangeObject
        // lays out only the icons for currently owned classes.
        VesselsHasBoughtScrollHolder.ScrollHolderContainer.Clear();
        for (int j = 0; j < playerVesselsCount; j++)
        {
            // IconCount counts the pooled icons not yet used. While it is above zero, slot i is
            // reused. After that, each further class gets a newly instantiated icon, which is
            // appended to the pool.
            if (IconCount > 0)
            {
                //Change sprite and count.
                listOfVesselIconForHasbought[i].vesselIcon.spriteName = "Icon_" + playerVessels[j].vesselClass.ToString();
                listOfVesselIconForHasbought[i].coutLabel.text = playerVessels[j].count.ToString();
                listOfVesselIconForHasbought[i].vesselClass = playerVessels[j].vesselClass;
                //Set Index
                listOfVesselIconForHasbought[i].index = j;
                //set tier icon

                int tierNo = GetVesselParameters(playerVessels[j].vesselClass).tierNo;
                // The width of the tier sprite shows the tier as one, two or three units of 51.
                // Any tier other than 1 or 2 is drawn as three.
                if (tierNo == 1)
                    listOfVesselIconForHasbought[i].tierSprite.width = 51;
                else if (tierNo == 2)
                    listOfVesselIconForHasbought[i].tierSprite.width = 102;
                else
                    listOfVesselIconForHasbought[i].tierSprite.width = 153;
                VesselsHasBoughtScrollHolder.ScrollHolderContainer.Add(listOfVesselIconForHasbought[i].vesselHasBoughtGameObject);
                if (vessel != null)
                {
                    if (vessel.vesselClass == playerVessels[j].vesselClass)
                    {
                        // Remembers the strip index of the bought vessel's class, which is used
                        // below to work out the scroll offset.
                        toMoveTankerTo = j;//to move scrol screen at end at the added tanker index
                    }
                }
                IconCount--;
                i++;
            }
            else
            {
                GameObject VesselIconBG = Instantiate(VesseIconPlayerHasBoughtPrefab, Vector3.zero, Quaternion.identity);
                VesselHasBoughtScript vhbs = VesselIconBG.GetComponent<VesselHasBoughtScript>();
                vhbs.vesselHasBoughtGameObject = VesselIconBG;
                vhbs.index = j;
                vhbs.coutLabel.text = playerVessels[j].count.ToString();
                vhbs.vesselClass = playerVessels[j].vesselClass;
                vhbs.vesselIcon.spriteName = "Icon_" + playerVessels[j].vesselClass.ToString();
                //set tier icon
                int tierNo = GetVesselParameters(playerVessels[j].vesselClass).tierNo;
                if (tierNo == 1)
                    vhbs.tierSprite.width = 51;
                else if (tierNo == 2)
                    vhbs.tierSprite.width = 102;
                else
                    vhbs.tierSprite.width = 153;

                // The new icon is parented under the strip container and its local scale is reset
                // to one, so it takes the container's scale and not its own world scale.
                VesselIconBG.transform.parent = vesselIconPlayerHasBoughtContainer.transform;
                VesselIconBG.transform.localScale = Vector3.one;
                listOfVesselIconForHasbought.Add(vhbs);
                VesselsHasBoughtScrollHolder.ScrollHolderContainer.Add(VesselIconBG);
            }
        }
        VesselsHasBoughtScrollHolder.ArrangeObject(true);

        //This part is just to move the scroll View Panel to the added tanker Icon in the players tanker view panel
        if (vessel != null)
        {
            // The target offset places the chosen icon a quarter of the visible width from the
            // left. It is clamped so the strip never scrolls past either end. For example, with an
            // 800 wide view, index 3 and 5 children, the target x is -3*281.6+200 = -644.8, and
            // the limit is -(5*281.6+25.6)+800-256 = -889.6. Since -644.8 is above that limit, the
            // target is used as is.
            Vector3 posToMove = new Vector3((increment + decrement) * (-toMoveTankerTo) + containerWidth / 4f, 0f, 0f);
            float contentWidth = VesselsScrollViewHasBoughtContainer.childCount * (increment + decrement) + decrement;
            if (posToMove.x > 0)
            {
                VesselsScrollViewHasBoughtContainer.localPosition = Vector3.zero;
            }
            else if (posToMove.x < -contentWidth + containerWidth - increment)
            {
                VesselsScrollViewHasBoughtContainer.localPosition = new Vector3(-contentWidth + containerWidth - increment, 0f, 0f);
            }
            else
            {
                VesselsScrollViewHasBoughtContainer.localPosition = posToMove;
            }
        }


    }

    public void IslandThreeChosen()
    {
        tickMarkHolder.localPosition = new Vector3(235f, 0f, 0f);
        playerDataMultiplayer.chosenGameArea = GameArea.BaseCharlie;
    }

    /// <summary>
    /// Sets mapTargetTrans to the active oil or dollar tribute icon that has the largest amount.
    /// When the amounts are equal, the dollar icon wins. The target is null when the player has
    /// made no progress yet or when both lists are empty.
    /// </summary>
    void FindClosestTribuneToShow()
    {
        if (playerData.playerProgress > GameProgress.NONE)
        {
            OilTribuneScript oilClosest = null;
            if (listOfOilTribuneIcon.Count > 0)
            {
                // The search starts from element 0 whether or not it is active. Only active icons
                // can replace it after that.
                oilClosest = listOfOilTribuneIcon[0];
                for (int i = 0; i < listOfOilTribuneIcon.Count; i++)
                {
                    if (listOfOilTribuneIcon[i].oilTribuneGameObject.activeInHierarchy)
                    {
                        if (listOfOilTribuneIcon[i].amount > oilClosest.amount)
                        {
                            oilClosest = listOfOilTribuneIcon[i];
                        }
                    }
                }
            }
            DollarTribuneScript dollarClosest = null;
            if (listOfDollerTribuneIcon.Count > 0)
            {
                dollarClosest = listOfDollerTribuneIcon[0];
                for (int i = 0; i < listOfDollerTribuneIcon.Count; i++)
                {
                    if (listOfDollerTribuneIcon[i].dollarTribuneGameObject.activeInHierarchy)
                    {
                        if (listOfDollerTribuneIcon[i].amount > dollarClosest.amount)
                        {
                            dollarClosest = listOfDollerTribuneIcon[i];
                        }
                    }
                }
            }
            if (oilClosest != null && dollarClosest != null)
            {
                if (oilClosest.amount > dollarClosest.amount)
                {
                    mapTargetTrans = oilClosest.oilTribuneTransform;
                }
                else
                {
                    mapTargetTrans = dollarClosest.dollarTribuneTransform;
                }
                return;
            }
            else if (oilClosest != null)
            {
                mapTargetTrans = oilClosest.oilTribuneTransform;
                return;
            }
            else if (dollarClosest != null)
            {
                mapTargetTrans = dollarClosest.dollarTribuneTransform;
                return;
            }
        }
        mapTargetTrans = null;
    }


    /// <summary>
    /// Starts the highlight animation on each mission button whose level data is still marked
    /// fresh, and clears that mark so it plays only once. The player data is saved only if at least
    /// one button changed, and only while the level buttons are visible.
    /// </summary>
    void ShowMissionButtonNotifications()
    {
        if (levelButtonContainerGameobject.activeInHierarchy)
        {
            bool saveGame = false;
            for (int i = 0; i < allMissionButton.Count; i++)
            {
                if (allMissionButton[i].thisButtonLevelData.isFresh)
                {
                    saveGame = true;
                    allMissionButton[i].animator.enabled = true;
                    allMissionButton[i].thisButtonLevelData.isFresh = false;
                    buttonAnimationPlaying = true;
                }
            }
            if (saveGame)
            {
                SavePlayerData();
            }
        }
    }

    /// <summary>
    /// Clamps the player count to the range 2 to 6 and stores it in SavedGameTypeInTheGlobalMenu,
    /// which ShowRooms passes to the create-room button. Only the values 2, 4 and 6 change the
    /// label, so 3 or 5 is stored without updating the text.
    /// </summary>
    void SetMaxNoOfPlayersToUI(int currTier)
    {
        currTier = Mathf.Clamp(currTier, 2, 6);
        SavedGameTypeInTheGlobalMenu = currTier;
        if (currTier == 2)
        {
            gameTypeLabel.text = oneVsOne;
        }
        else if (currTier == 4)
        {
            gameTypeLabel.text = twoVsTwo;
        }
        else if (currTier == 6)
        {
            gameTypeLabel.text = threeVsThree;
        }
        else if (currTier == 8)
        {
            gameTypeLabel.text = fourVsFour;
        }
    }

    /// <summary>
    /// Closes the rating popup and resets playCount to zero. The reset is saved so it persists
    /// across sessions.
    /// </summary>
    public void RateLaterButtonClick()
    {
        NGUITools.SetActive(rateUsPopup, false);
        PopupOpen = false;
        blackBG.enabled = false;
        playerData.playCount = 0;
        SavePlayerData();
    }

    public void AskPlayerForNickNameClosed()
    {
        askPlayerForNickNamePopup.SetActive(false);
        PopupOpen = false;
        blackBG.enabled = false;
    }

    /// <summary>
    /// Runs one frame of the start animation in which tribute icons fly from their last clamped map
    /// positions to the dollar and oil labels. Progress is the time since PLLFGOMGJIG divided by
    /// animationDuration, reshaped by animationCurve.
    /// </summary>
    void CalculateDollarClampedPos()
    {
        float AnimateStage1 = (Time.time - PLLFGOMGJIG) / animationDuration;
        AnimateStage1 = animationCurve.Evaluate(AnimateStage1);
        if (AnimateStage1 < 1346f)
        {
            // The label's UI position is converted to map world space again each frame, so the
            // icons follow the label even if the label or the camera moves.
            Vector3 dollarLabelCurrentPos = UIToMapWorldPosition(dollarLabelPos);
            for (int i = 0; i < listOfDollerTribuneIcon.Count; i++)
            {
                listOfDollerTribuneIcon[i].dollarTribuneTransform.position = Vector3.Lerp(listOfDollerTribuneIcon[i].lastClampedPos, dollarLabelCurrentPos, AnimateStage1);
            }
            Vector3 oilLabelCurrentPos = UIToMapWorldPosition(oilLabelPos);
            for (int i = 0; i < listOfOilTribuneIcon.Count; i++)
            {
                listOfOilTribuneIcon[i].oilTribuneTransform.position = Vector3.Lerp(listOfOilTribuneIcon[i].lastClampedPos, oilLabelCurrentPos, AnimateStage1);
            }
        }
        else
        {
            // When the animation is done, the flag is set, tribute icons and progress bars are
            // refreshed, every tribute icon is hidden, and the level buttons and the small icon
            // layer are turned off.
            aimatingTreasureAtStart = true;
            RefreshTribuneIcons();
            UpdateStratLocIndicators();
            UpdateOilFieldOilBar();
            for (int i = 0; i < listOfDollerTribuneIcon.Count; i++)
            {
                if (listOfDollerTribuneIcon[i].dollarTribuneGameObject.activeInHierarchy) { listOfDollerTribuneIcon[i].dollarTribuneGameObject.SetActive(false); }
            }
            for (int i = 0; i < listOfOilTribuneIcon.Count; i++)
            {
                if (listOfOilTribuneIcon[i].oilTribuneGameObject.activeInHierarchy) { listOfOilTribuneIcon[i].oilTribuneGameObject.SetActive(false); }
            }
            levelButtonContainerGameobject.SetActive(false);
            iconLayerGameObj.SetActive(false);//this is for the little treasures and oil just below the main mmenu buttons
        }
    }

    /// <summary>
    /// Fills the fuel bar of each visible strategic location with the fraction of its tribute
    /// period that has passed. (duration - elapsed)/duration subtracted from one reduces to
    /// elapsed/duration. For example, a duration of 3600 with 900 seconds elapsed gives 0.25, and
    /// anything past the full duration is clamped to 1.
    /// </summary>
    void UpdateStratLocIndicators()
    {
        int totallocs = listOfStratLocIcons.Count;
        for (int i = 0; i < totallocs; i++)
        {
            if (listOfStratLocIcons[i].fuelbar.thisGameObj.activeInHierarchy)
            {
                listOfStratLocIcons[i].fuelbar.fillamount = Mathf.Clamp01(1f - (listOfStratLocIcons[i].tribuneDuration - TimeElapsedSinceLastTributeStratLoc(listOfStratLocIcons[i].stratlocid, listOfStratLocIcons[i].tribuneDuration)) / listOfStratLocIcons[i].tribuneDuration);
            }
        }
        if (playerData.playerProgress > GameProgress.ATTACK_ON_MAIN_TWO)
        {
            if (iconTutScript != null && iconTutScript.fuelbar != null)
            {
                // The tutorial location keeps its own last tribute time. A gap of more than 30
                // days is shown as a full bar without computing the ratio.
                TimeSpan diffLastTribute = DateTime.Now.Subtract(playerData.tuteStratLoc.lastTribunetime);
                if (diffLastTribute.TotalDays > 30)
                {
                    iconTutScript.fuelbar.fillamount = 1f;
                }
                else
                {
                    iconTutScript.fuelbar.fillamount = Mathf.Clamp01(1f - (iconTutScript.tribuneDuration - (float)diffLastTribute.TotalSeconds) / iconTutScript.tribuneDuration);
                }
            }
        }
    }

    /// <summary>
    /// Opens the nickname popup with the input field prefilled with the current multiplayer
    /// nickname.
    /// </summary>
    public void SetNameButtonClick()
    {
        nickNameAskFromUserInput.Set(playerDataMultiplayer.playerNickName, true);
        askPlayerForNickNamePopup.SetActive(true);
        PopupOpen = false;
        blackBG.enabled = true;
    }

    public void BuyTankerOfOil(){
        PluginManager.manager.BuyTankerOfOil();
    }

    /// <summary>
    /// Groups the bought vessels by class, in the order of vesselParameters, and leaves out classes
    /// the player does not own. For example, bought [A, B, A] with parameter order [B, A] gives
    /// [(B,1,[B]), (A,2,[A,A])]. Vessels whose class is missing from vesselParameters are not
    /// counted.
    /// </summary>
    List<PlayerVesselsOfCertainClass> GetListOfVesselClass()
    {
        List<PlayerVesselsOfCertainClass> listOfTankers = new List<PlayerVesselsOfCertainClass>();
        int VesselBoughtCount = playerData.vesselsPlayerHasBought.Count;
        int VesselClassAvailableCount = vesselParameters.Length;
        for (int i = 0; i < VesselClassAvailableCount; i++)
        {
            int count = 0;
            List<VesselData> tankersData = new List<VesselData>();
            PlayerVesselsOfCertainClass pt = new PlayerVesselsOfCertainClass();

            for (int j = 0; j < VesselBoughtCount; j++)
            {
                if (vesselParameters[i].vesselClass == playerData.vesselsPlayerHasBought[j].vesselClass)
                {
                    count++;
                    tankersData.Add(playerData.vesselsPlayerHasBought[j]);
                }

            }
            if (count > 0)
            {
                pt.count = count;
                pt.vesselClass = vesselParameters[i].vesselClass;
                pt.listvesselDatas = tankersData;
                listOfTankers.Add(pt);
            }
        }
        return listOfTankers;
    }

    /// <summary>
    /// Shows the not-enough-oil popup with current totals filled in, marks a popup as open and dims
    /// the background.
    /// </summary>
    void PopUpDontHaveEnoghtOilSetActiveTrue()
    {
        oilLabelDontOil.text = playerData.oil.ToString();
        dollarLabelDontOil.text = playerData.dollars.ToString();
        PopUpdontHaveEnoughtOil.SetActive(true);
        PopupOpen = true;
        blackBG.enabled = true;
    }

    public void FacebookButtonClick()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("http://www.facebook.com/pages/Brightwave-Studio/100000000000000");
        }
    }

    void SetRankAndNextLevelPXText(int totalPlayerXP, int playerRankNo, int nextLevelPXReqt)
    {
        playerRank.text = progressionRanks[playerRankNo];
        playerXpOverNextLevelXp.text = "Uses the Chat API (now part of PUN).\nSimple UI.\nYou can enter any User ID.\nAutomatically subscribes some channels.\nAllows simple commands via text.\n\nRequires configuration of Chat App ID in scene." + totalPlayerXP + nextLevelPXReqt + "\"";
    }

    /// <summary>
    /// Same fill rule as UpdateStratLocIndicators, applied to the oil field icons. Here the elapsed
    /// term comes from FindRemainingTime, keyed by oil field id.
    /// </summary>
    void UpdateOilFieldOilBar()
    {
        int totallocs = listOfoilFieldsIcons.Count;
        for (int i = 0; i < totallocs; i++)
        {
            if (listOfoilFieldsIcons[i].fuelbar.thisGameObj.activeInHierarchy)
            {
                listOfoilFieldsIcons[i].fuelbar.fillamount = Mathf.Clamp01(1f - (listOfoilFieldsIcons[i].tribuneDuration - FindRemainingTime(listOfoilFieldsIcons[i].oilfieldId, listOfoilFieldsIcons[i].tribuneDuration)) / listOfoilFieldsIcons[i].tribuneDuration);
            }
        }
        if (playerData.playerProgress > GameProgress.ATTACK_ON_MAIN_TWO)
        {
            if (oilFieldTutScript != null && (oilFieldTutScript.fuelbar != null))
            {
                TimeSpan diffLastTribute = DateTime.Now.Subtract(playerData.tuteOilField.lastTribunetime);
                if (diffLastTribute.TotalDays > 30)
                {
                    oilFieldTutScript.fuelbar.fillamount = 1f;
                }
                else
                {
                    oilFieldTutScript.fuelbar.fillamount = Mathf.Clamp01(1f - (oilFieldTutScript.tribuneDuration - (float)diffLastTribute.TotalSeconds) / oilFieldTutScript.tribuneDuration);
                }
            }

        }
    }

    public void DisplayVesselsPlayerCanBuy()
    {
        int vesselsCanBeBought = playerData.vesselsPlayerCanBuy.Count;
        for (int i = 0; i < vesselsCanBeBought; i++)
        {
        }
    }

    /// <summary>
    /// Counts the vessel holders whose close button is active in the hierarchy.
    /// </summary>
    int GetListCount()
    {
        int count = 0;
        for (int i = 0; i < VesselHolder.Count; i++)
        {
            if (VesselHolder[i].CloseButton.activeInHierarchy == true)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Looks up the map position of an oil field by its id. An unknown id returns (0,0), which
    /// looks the same as a field placed at the origin.
    /// </summary>
    Vector2 GetOilFieldOnMapPos(int oilFieldId)
    {
        int count = oilFieldsParameters.Length;
        for (int i = 0; i < count; i++)
        {
            if(oilFieldId == oilFieldsParameters[i].oilFieldId )
            {
                return oilFieldsParameters[i].oilFieldLocationOnMap;
            }
        }
        return new Vector2(0f,0f);
    }

    /// <summary>
    /// Spaces are percent-encoded for the share URL. The text already contains encoded characters,
    /// so only spaces are replaced here.
    /// </summary>
    public void ShareOnTwitter()
    {
        string str = "This Naval Warfare game by %40brightwavestudio is awesome. Check it out! %23Battleships %23Submarines";
        str = str.Replace(" ", "%20");
        Application.OpenURL("http://twitter.com/share?text=" + str + "&url=" + appStoreLink);
    }

    /// <summary>
    /// Opens the vessel info popup. Each stat bar is filled with the class's value divided by the
    /// maximum for that stat, and the icon sprite name is built as "Icon_" plus the class name, the
    /// same rule the fleet strip uses.
    /// </summary>
    void CreateVesselBuyInfoToShow(VesselCanBuyButtonScript clickedBtn)
    {
        blackBG.enabled = true;
        PopupOpen = true;
        VesselParameters vp;
        VesselClass vc;
        VesselCanBuyButtonScript vscbs = clickedBtn;
        vc = vscbs.vesselClass;
        vp = GetVesselParameters(vc);
        attackBarVesselBuy.fillAmount = vp.attack / maxAttack;
        speedBarVesselBuy.fillAmount = vp.speed / MaxSpeed;
        defenceBarVesselBuy.fillAmount = vp.defence / MaxDefence;
        heathBarVesselBuy.fillAmount = vp.health / maxHealthOfFleet;

        buySeletedVesselSpriteVesselBuy.spriteName = "Icon_" + vc.ToString();
    }

    /// <summary>
    /// For each digit found in the name, this enables the shield number with id 100 plus that
    /// digit. For example, "a7" enables 107. DisableNumsNotShow then works on the whole name.
    /// </summary>
    void AnalyseWhatCharactersAreAdded(string name)
    {
        for (int j = 0; j < name.Length; j++)
        {
            for (int i = 0; i <= 9; i++)
            {
                string num = i.ToString();
                if (name[j] == num[0])
                {
                    EnableShieldNumberToShow(100 + i);//Numbers start at 100
                }
            }
        }
        DisableNumsNotShow(name);
    }

    /// <summary>
    /// Gives exactly the same grouping as GetListOfVesselClass: per class, a count and the list of
    /// owned vessels, with unowned classes skipped.
    /// </summary>
    List<PlayerVesselsOfCertainClass> GetListOfVesselClassWithRange()
    {
        List<PlayerVesselsOfCertainClass> listOfTankers = new List<PlayerVesselsOfCertainClass>();
        int VesselBoughtCount = playerData.vesselsPlayerHasBought.Count;
        int VesselClassAvailableCount = vesselParameters.Length;
        for (int i = 0; i < VesselClassAvailableCount; i++)
        {
            int count = 0;
            List<VesselData> tankersData = new List<VesselData>();
            PlayerVesselsOfCertainClass pt = new PlayerVesselsOfCertainClass();

            for (int j = 0; j < VesselBoughtCount; j++)
            {
                if (vesselParameters[i].vesselClass == playerData.vesselsPlayerHasBought[j].vesselClass)
                {
                    count += 1;
                    tankersData.Add(playerData.vesselsPlayerHasBought[j]);
                }

            }
            if (count > 0)
            {
                pt.count = count;
                pt.vesselClass = vesselParameters[i].vesselClass;
                pt.listvesselDatas = tankersData;
                listOfTankers.Add(pt);
            }
        }
        return listOfTankers;
    }

    /// <summary>
    /// Each call moves both buttons halfway toward their targets. The selected panel's button grows
    /// toward 1.3 and the other shrinks to 1.13. Called once per frame, going from 1.13 toward 1.3
    /// gives 1.215, then 1.2575, and so on.
    /// </summary>
    public void AnimateSettingButton()
    {
        if (playerSetting)
        {
            playerSettingButtonTrans.localScale = Vector3.Lerp(playerSettingButtonTrans.localScale, new Vector3(1.3f, 1.3f, 1.3f), 0.5f);
            graphicSettingButtonTrans.localScale = Vector3.Lerp(graphicSettingButtonTrans.localScale, new Vector3(1.13f, 1.13f, 1.13f), 0.5f);
        }
        else
        {
            playerSettingButtonTrans.localScale = Vector3.Lerp(playerSettingButtonTrans.localScale, new Vector3(1.13f, 1.13f, 1.13f), 0.5f);
            graphicSettingButtonTrans.localScale = Vector3.Lerp(graphicSettingButtonTrans.localScale, new Vector3(1.3f, 1.3f, 1.3f), 0.5f);
        }
    }

    /// <summary>
    /// Returns the seconds since the last tribute for a strategic location the player holds. A gap
    /// of more than 30 days returns returnValIfNoData, and an id the player does not hold returns
    /// 1.
    /// </summary>
    float TimeElapsedSinceLastTributeStratLoc(int id, float returnValIfNoData)
    {
        int count = playerData.playerStratLocs.Count;
        for (int i = 0; i < count; i++)
        {
            if (id == playerData.playerStratLocs[i].stratLocId)
            {
                TimeSpan diffLastTribute = DateTime.Now.Subtract(playerData.playerStratLocs[i].lastTribunetime);
                if (diffLastTribute.TotalDays > 30)
                {
                    return returnValIfNoData;
                }
                else
                {
                    return (float)diffLastTribute.TotalSeconds;
                }
            }
        }
        return 1f;
    }

    /// <summary>
    /// Toggles deck gun target snapping, shows the matching switch sprite and saves the gameplay
    /// settings.
    /// </summary>
    public void deckGunTargetSnappingButton()
    {
        if (gameplaySettingData.deckGunTargetSnapping)
        {
            gameplaySettingData.deckGunTargetSnapping = false;
            deckGunTargetSnappingSprite.spriteName = "switch_off";
        }
        else
        {
            gameplaySettingData.deckGunTargetSnapping = true;
            deckGunTargetSnappingSprite.spriteName = "switch_on";
        }
        SaveGameplaySettings();
    }

    /// <summary>
    /// Returns the tier of a strategic location by id, or 0 when the id is not in
    /// stratLocParameters.
    /// </summary>
    int GetStratLocTier(int id)
    {
        int count = stratLocParameters.Length;
        for (int i = 0; i < count; i++)
        {
            if (id == stratLocParameters[i].stratLocId)
            {
                return stratLocParameters[i].tierNo;
            }
        }
        return 0;
    }

    /// <summary>
    /// Rebuilds the lobby list from Photon's current room list. Room icons are pooled: each
    /// displayed icon is hidden and moved to inActiveRoomIcons, then reused before any new one is
    /// instantiated. The player's create-room icon is always added after the join rooms, and the
    /// social share block is added last.
    /// </summary>
    public void ShowRooms()
    {
        RoomInfo[] availableRooms = PhotonNetwork.GetRoomList();
        int availbleRoomsCount = availableRooms.Length;
        roomCountWithFilterOn = 0;
        loadingRoomsInfo.enabled = false;
        roomsActiveGameObjicons.Clear();
        if ((listOfRoomIconsForPlayer != null) && (playerRoomObjIcon != null))
        {
            // The create-room icon is taken out before pooling, so it is never hidden or reused as
            // a join button.
            if (listOfRoomIconsForPlayer.Contains(playerRoomObjIcon))
                listOfRoomIconsForPlayer.Remove(playerRoomObjIcon);
        }
        int totalListLength = listOfRoomIconsForPlayer.Count;
        for (int i = 0; i < totalListLength; i++)
        {
            if(listOfRoomIconsForPlayer[i] != null)
            {
                NGUITools.SetActive(listOfRoomIconsForPlayer[i].gameObject, false);
                inActiveRoomIcons.Add(listOfRoomIconsForPlayer[i]);
            }
        }
        listOfRoomIconsForPlayer.Clear();
        for (int i = 0; i < availbleRoomsCount; i++)
        {
            RoomInfo R = availableRooms[i];
            // Only open, visible rooms that are not full are listed. The room's "t" custom
            // property must equal the selected tier, and a room without that key would fail the
            // lookup here.
            if (R.IsOpen && R.IsVisible && (R.PlayerCount < R.MaxPlayers))
                {
                int gameArea = (int)R.CustomProperties["t"];
                if (playerDataMultiplayer.tierNo == gameArea)
                {
                    roomCountWithFilterOn++;
                    if (inActiveRoomIcons.Count > 0)
                    {
                        MPRoomIconScript tmpRoomIconScript = inActiveRoomIcons[0];
                        NGUITools.SetActive(tmpRoomIconScript.gameObject, true);
                        listOfRoomIconsForPlayer.Add(tmpRoomIconScript);
                        inActiveRoomIcons.Remove(tmpRoomIconScript);
                        tmpRoomIconScript.MakeThisAJoinRoomButton(R);
                    }
                    else
                    {
                        GameObject roomIcon = Instantiate(mpRoomPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
                        Transform roomIconTrans = roomIcon.transform;
                        roomIconTrans.parent = roomParent;
                        roomIconTrans.localPosition = new Vector3(0f, 0f, 0f);
                        roomIconTrans.localRotation = Quaternion.identity;
                        roomIconTrans.localScale = Vector3.one;

                        MPRoomIconScript roomIconScript = roomIcon.GetComponent<MPRoomIconScript>();
                        listOfRoomIconsForPlayer.Add(roomIconScript);
                        roomIconScript.MakeThisAJoinRoomButton(R);
                    }
                }
            }


        }
        // The create-room icon is created once and kept, then set up again each time with the
        // chosen game area and the stored game type.
        if (playerRoomObjIcon == null)
        {

            GameObject roomIcon = Instantiate(mpRoomPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
            Transform roomIconTrans = roomIcon.transform;
            roomIconTrans.parent = roomParent;
            roomIconTrans.localPosition = new Vector3(0f, 0f, 0f);
            roomIconTrans.localRotation = Quaternion.identity;
            roomIconTrans.localScale = Vector3.one;
            playerRoomObjIcon = roomIcon.GetComponent<MPRoomIconScript>();
        }
        playerRoomObjIcon.MakeThisACreateRoomButton(playerDataMultiplayer.chosenGameArea, SavedGameTypeInTheGlobalMenu);
        listOfRoomIconsForPlayer.Add(playerRoomObjIcon);
        int activeRoomCount = listOfRoomIconsForPlayer.Count;
        for (int i = 0; i < activeRoomCount; i++)
        {
            if (listOfRoomIconsForPlayer[i] != null)
            {
                roomsActiveGameObjicons.Add(listOfRoomIconsForPlayer[i].gameObject);
            }
        }
        roomsActiveGameObjicons.Add(socialShareGO);
        lobbyScroll.UpdateScrollContents(roomsActiveGameObjicons);
        // When at least one room matches, the "not enough players" text is hidden and the social
        // share block is raised by 25.
        if (roomCountWithFilterOn >= 1)
        {
            socialShareNotEnoughPlayerText.enabled = false;
            socialShareInternalHolder.localPosition = new Vector3(0f, 25f, 0f);
        }

        else
        {
            socialShareNotEnoughPlayerText.enabled = true;
            socialShareInternalHolder.localPosition = new Vector3(0f, 0f, 0f);
        }
        NGUITools.SetActive(roomsHolder, true);
        
    }

    /// <summary>
    /// Shows the player settings panel and styles its tab as selected. The flag playerSetting also
    /// decides which button AnimateSettingButton enlarges.
    /// </summary>
    public void playerSettingButton()
    {
        graphicSettingPanel.SetActive(false);
        playerSettingPanel.SetActive(true);
        playerSetting = true;
        playerSettingButtonLabel.color = new Color(205f / 255f, 182f / 255f, 141f / 255f, 255f / 255f);
        graphicSettingButtonLabel.color = new Color(61f / 255f, 50f / 255f, 31f / 255f, 255f / 255f);
        playerSettingButtonLabel.effectColor = new Color(50f / 255f, 50f / 255f, 50f / 255f, 255f / 255f);
        graphicSettingButtonLabel.effectColor = new Color(206f / 255f, 182f / 255f, 141f / 255f, 255f / 255f);
        playerSettingButtonSprite.spriteName = "settings_btn_inactive";
        graphicSettingButtonSprite.spriteName = "settings_btn_active";
        playerSettingButtonSprite.depth = 1;
        graphicSettingButtonSprite.depth = 0;

    }

    /// <summary>
    /// Returns true only for the eleven listed vessel classes and false for every other class.
    /// </summary>
    bool checkIfVesselSpeedIsAccordingToBattleType(VesselClass vessel)
    {
        switch (vessel)
        {
            case VesselClass.TenchClass:
            case VesselClass.OberonClass:
            case VesselClass.DaphneClass:
            case VesselClass.FoxtrotClass:
            case VesselClass.KiloClass:
            case VesselClass.AkulaClass:
            case VesselClass.LosAngelesClass:
            case VesselClass.ArihantClass:
            case VesselClass.YasenClass:
            case VesselClass.VirginiaClass:
            case VesselClass.ResearchSubClass:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Gives the next infantry variation as one more than the number already bought, wrapping back
    /// to 1 past the limit from GetInfanterylo. For example, with a limit of 3 and 3 bought, 4
    /// wraps to 1.
    /// </summary>
    int GetInfanteryVariation(int id, InfanteryType type)
    {
        int numberOFinfantery = GetInfanterylo(id, type);
        int currentInf = GetInfanteryBought(id, type);
        currentInf++;
        if (currentInf > numberOFinfantery)
        {
            currentInf = 1;
        }
        return currentInf;
    }
}
