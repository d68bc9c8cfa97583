/*
 * Runs the main menu's screen navigation by switching screen and popup GameObjects on and off.
 * Closing a popup clears the shared PopupOpen flag and hides blackBG, and each back button closes
 * only the first open popup it finds before it falls back to changing screens. The exchange market
 * stores the screen it was entered from in exchangeMarketFrom, and BuyOilUiExchangeMarketFrom
 * keeps that value across a visit to the IAP screen. Also here are Awake's aspect-ratio and
 * platform layout setup, a per-call map unzoom animation step, fleet slot filling and the
 * multiplayer launch, which copies settings and player data into GameGlobals before loading the
 * loading scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UnityEngine.Advertisements;

public partial class MainMenuControl : MonoBehaviour
{
    #region ThankYouPopup
    /// <summary>
    /// Closes the thank-you popup through NGUITools rather than GameObject.SetActive, then clears
    /// PopupOpen and the dimming background.
    /// </summary>
    public void ThankYouPopupClose()
    {
        NGUITools.SetActive(this.thankYouPopup, false);
		PopupOpen = false;
        this.blackBG.enabled = false;
    }
    #endregion
    #region Marketplace
    /// <summary>
    /// Leaves the not-enough-money popup for the exchange market. The active screen is checked in
    /// the order vessel section, map, vessel buy, and that screen is stored as the return target.
    /// If none of them is active, nothing changes and the popup stays open.
    /// </summary>
    public void ExchangeMarketdontHaveEnoughtMoney()
    {
        if (this.vesselSectionScreen.activeInHierarchy)
        {
            this.exchangeMarketFrom = ScreenState.VesselSectionScreen;
            this.PopUpDontHaveEnoghtMoney.SetActive(false);
            this.vesselSectionScreen.SetActive(false);
            this.exchangeMarketScreen.SetActive(true);
			PopupOpen = false;
            this.blackBG.enabled = false;
        }
        else if (this.mapGO.activeInHierarchy)
        {
            // The map is two objects, mapGO and mapGoUI, and both are hidden when the market opens
            // from it.
            this.exchangeMarketFrom = ScreenState.MapScreen;
            this.PopUpDontHaveEnoghtMoney.SetActive(false);
            this.exchangeMarketScreen.SetActive(true);
            this.mapGO.SetActive(false);
            this.mapGoUI.SetActive(false);
			PopupOpen = false;
            this.blackBG.enabled = false;
        }
        else if (this.vesselBuyScreen.activeInHierarchy)
        {
            this.exchangeMarketFrom = ScreenState.VesselBuyScreen;
            this.PopUpDontHaveEnoghtMoney.SetActive(false);
            this.exchangeMarketScreen.SetActive(true);
            this.vesselBuyScreen.SetActive(false);
			PopupOpen = false;
            this.blackBG.enabled = false;
        }
    }
    public void CloseMessage()
    {
        this.messagePopUp.SetActive(false);
		PopupOpen = false;
        this.blackBG.enabled = false;
        // Closing the message also resets jogettingDone, not just the popup state.
        this.jogettingDone = false;      
    }
    #endregion
    #region LanguageChange  
    /// <summary>
    /// Moves to the next language in the supported list and wraps at the end. The list is fetched
    /// lazily on the first click and reused afterwards.
    /// </summary>
    public void LanguageChangeRightButtonClick()
    {
        if (this.supportedLanguage == null)
        {
            this.supportedLanguage = global::I2.Loc.LocalizationManager.GetAllLanguages(true);
        }
        if (this.supportedLanguage != null)
        {
            string currentLanguage = global::I2.Loc.LocalizationManager.CurrentLanguage;
            int totallanguageCount = this.supportedLanguage.Count;
            // -10 marks that the current language was not found in the list. In that case the
            // method returns early, so neither the language change nor the first-click toast
            // happens.
            int currentLanguageIndex = -10;
            for (int i = 0; i < totallanguageCount; i++)
            {
                if (currentLanguage.Equals(this.supportedLanguage[i]))
                {
                    currentLanguageIndex = i;
                    break;
                }
            }
            if (currentLanguageIndex == -10)
            {
                return;
            }
            // Wraparound example: with 3 languages and the current one at index 2, the index
            // becomes 3, which is not below the count, so it resets to 0.
            currentLanguageIndex++;
            if (currentLanguageIndex >= totallanguageCount)
            {
                currentLanguageIndex = 0;
            }
            // Switches only when LocalizationManager confirms the language; otherwise the label
            // and the stored preference stay as they were.
            if (global::I2.Loc.LocalizationManager.HasLanguage(this.supportedLanguage[currentLanguageIndex], true, true, true))
            {
                global::I2.Loc.LocalizationManager.CurrentLanguage = this.supportedLanguage[currentLanguageIndex];

                this.currentLangugae.text = this.supportedLanguage[currentLanguageIndex];
                // Writes 0 under LanguageDefaultedToEnglish and saves right away, so the value is
                // on disk even if the app closes before any later save.
                PlayerPrefs.SetInt("LanguageDefaultedToEnglish", 0);
                PlayerPrefs.Save();
            }
        }
        // getChangedFirst limits the toast to the first click that reaches this point while the
        // flag is still set.
        if (this.getChangedFirst)
        {
            this.getChangedFirst = false;
            PluginManager.manager.ShowToastMessage("ENGLISH LANGUAGE IS RECOMMENDED FOR THE GAME");
        }
    }
    #endregion
    #region VesselBuyScreen
    public void OkButtonVesselInfo()
    {
        // Clears nowTouchBegain together with closing the vessel info popup.
        this.nowTouchBegain = false;
        this.PopUpVesselInfo.SetActive(false);
        this.blackBG.enabled = false;
		PopupOpen = false;
    }
    #endregion
    #region MapFocusUI
    /// <summary>
    /// Advances the map unzoom by one step per call. It returns true while the step ran and false
    /// once unZoomTValue reaches 1 or the camera size is no longer below unzoomValueMap. Each call
    /// adds deltaTime * 0.65, so the whole transition takes about 1 / 0.65 ≈ 1.54 seconds of
    /// frames.
    /// </summary>
    private bool MapFocusRecalculationExecuteContinue()
    {
        // Only acts while the blur is disabled. Android turns the blur on and hides the button
        // background, iPhone keeps the blur off and shows the background, and other platforms
        // leave both unchanged.
        if(!BlurOptimizedOrthoScript.enabled){
            if(Application.platform == RuntimePlatform.Android){
                BlurOptimizedOrthoScript.enabled = true;
                mainMenuButtonBG.enabled = false;
            }
            else if(Application.platform == RuntimePlatform.IPhonePlayer){
                BlurOptimizedOrthoScript.enabled = false;
                mainMenuButtonBG.enabled = true;
            }
        }
        if (this.unZoomTValue < 1f && this.mapCamera.orthographicSize < this.unzoomValueMap)
        {
            this.unZoomTValue = Mathf.Clamp01(this.unZoomTValue + Time.deltaTime * 0.65f);
            // The pan target is the admiral's strategic location when one is found; otherwise the
            // lerp toward randomMainCampos from the line above is used.
            StratLocParameters start = doGetStratLocWhereTheAdmiralIs();
            Vector2 desiredPos = this.randomMainCampos;
            Vector2 movingVector;
            movingVector = Vector2.Lerp(this.currentcameraPos, desiredPos, unZoomTValue);
            if (start != null)
            {
                movingVector = Vector2.Lerp(this.currentcameraPos, start.stratLocLocationOnMap, unZoomTValue);
            }
            this.mapCameraPanningHolder.localPosition = new Vector3(movingVector.x, movingVector.y, this.mapCameraPanningHolder.localPosition.z);
            // Zoom interpolates from the starting level to the unzoom size. For example, a start
            // of 5, a target of 10 and t = 0.5 give 7.5.
            float currentSize = Mathf.Lerp(this.startingMapZoomLevel, this.unzoomValueMap, this.unZoomTValue);
            this.mapCamera.orthographicSize = currentSize;
            // All three camera velocity vectors are zeroed each step, so no stored panning
            // velocity is left when the animation ends.
            this.newcameravel = Vector3.zero;
            this.cameravelocity = Vector3.zero;
            this.wantedcameravel = Vector3.zero;
            // Blur grows from 0 to 2 over the animation, while the fade background shrinks from
            // scale 2 at t = 0 to scale 1 at t = 1.
            this.BlurOptimizedOrthoScript.blurSize = 2f * unZoomTValue;
            this.mapFadeBgTrans.localScale = Vector3.one + Vector3.one * (1f - unZoomTValue);
        }        
        else
        {
            return false;
        }
        return true;
    }
    #endregion
    #region JoySColorChange
    /// <summary>
    /// Back button for multiplayer vessel selection. It closes one popup per press, in the priority
    /// oil popup, money popup, info popup, and only when none of them is open does it leave for the
    /// game selection screen.
    /// </summary>
    public void BackButtonOfMultiplayerVesselSelection()
    {
        this.nowTouchBegain = false;
        if (this.PopUpdontHaveEnoughtOil.activeInHierarchy)
        {
            this.PopUpdontHaveEnoughtOil.SetActive(false);
			PopupOpen = false;
            this.blackBG.enabled = false;
        }
        else if (this.PopUpDontHaveEnoghtMoney.activeInHierarchy)
        {
            this.PopUpDontHaveEnoghtMoney.SetActive(false);
			PopupOpen = false;
            this.blackBG.enabled = false;
        }
        else if (this.PopUpVesselInfo.activeInHierarchy)
        {
            this.PopUpVesselInfo.SetActive(false);
			PopupOpen = false;
            this.blackBG.enabled = false;
        }
        else
        {
            this.BackButtonOnMultiplayerGameSelectionScreen();
        }
    }
    #endregion
    #region ExchangeMarketOilBuy
    /// <summary>
    /// Stores the market's current origin before leaving, so IAPScreenToExchangeMarket can restore
    /// it after the IAP screen. Only the IAP screen is left visible among the screens listed here.
    /// </summary>
    public void BuyOilUIEXChangeMArket()
    {
        this.BuyOilUiExchangeMarketFrom = this.exchangeMarketFrom;
        this.mainMenuScreen.SetActive(false);
        this.settingScreen.SetActive(false);
        this.vesselSectionScreen.SetActive(false);
        this.vesselBuyScreen.SetActive(false);
        this.iapScreen.SetActive(true);
        this.exchangeMarketScreen.SetActive(false);
        this.mapGO.SetActive(false);
        this.mapGoUI.SetActive(false);
        this.PopUpdontHaveEnoughtOil.SetActive(false);
    }
    #endregion
    #region Normal
    /// <summary>
    /// Linear search over vesselParameters in which the first matching class wins. A class with no
    /// entry costs 0.
    /// </summary>
    public int GetMultiplayerOilCostForThisVessel(VesselClass vesClass)
    {
        for (int i = 0; i < this.vesselParameters.Length; i++)
        {
            if (vesClass == this.vesselParameters[i].vesselClass)
            {
                return this.vesselParameters[i].oilCostForMultiplayer;
            }
        }
        return 0;
    }
    #endregion
    #region VesselBuyScreen
    public void CancelBuy()
    {
        this.PopUpAreYouSureBuyVessel.SetActive(false);
		PopupOpen = false;
        this.blackBG.enabled = false;
    }
    #endregion
    #region Normal
    /// <summary>
    /// playerData.currentlyPlayingLevel must be set, because it is dereferenced for every location;
    /// HomeButton clears it to null. Returns FleetType.None when no location and level type match.
    /// </summary>
    private FleetType AdjustFleetWrtVesselTiers()
    {
        // If a location with the matching id has no entry for the level type, the search goes on
        // to later locations with the same id.
        for (int i = 0; i < this.stratLocParameters.Length; i++)
        {
            if (this.playerData.currentlyPlayingLevel.stratLocId == this.stratLocParameters[i].stratLocId)
            {
                for (int j = 0; j < this.stratLocParameters[i].levelParameters.Count; j++)
                {
                    if (this.playerData.currentlyPlayingLevel.levelType == this.stratLocParameters[i].levelParameters[j].levelType)
                    {
                        return this.stratLocParameters[i].levelParameters[j].fleetType;
                    }
                }
            }
        }
        return FleetType.None;
    }
    #endregion
    #region Normal free box
    public void HomeButton()
    {
        // The main menu is shown and the settings, vessel and map screens are hidden; the exchange
        // market and IAP screens are not touched here.
        this.mainMenuScreen.SetActive(true);
        this.settingScreen.SetActive(false);
        this.vesselSectionScreen.SetActive(false);
        this.vesselBuyScreen.SetActive(false);
        this.mapGO.SetActive(false);
        this.mapGoUI.SetActive(false);
        this.UpdateOilAndDollarContainerVisibility();
        this.playerData.currentlyPlayingLevel = null;
        this.mapAndCloud.SetActive(true);
    }
    #endregion
    #region Normal free box
    /// <summary>
    /// Opens the vessel shop from the map and records MapScreen as the screen to return to. Apart
    /// from that recorded state, the steps match BuyVesselsVesseLSelection.
    /// </summary>
    public void BuyVesselsMap()
    {
        this.vesselSectionScreen.SetActive(false);
        this.vesselBuyScreen.SetActive(true);
        this.MarketplaceTabButtonClicked(true);
        this.MPOKKJMPIBG(this.playerDataLabesContainerVesselBuy);
        this.UpdateOilAndDollarContainerVisibility();
        this.CreatePlayerVesselIconAtBeginning(Vector3.one, null);
        this.IOCKBDIEAGH(Vector3.one);
        this.screenStateBeforeBuyingVessel = ScreenState.MapScreen;
    }
    #endregion
    #region Normal
    private void Awake()
    {
        // Time.timeScale persists across scene loads, so it is reset here to make the menu run at
        // normal speed whatever the previous scene set.
        Time.timeScale = 1f;
        this.loadingScreenText.text = "LOADING ...";
        MainMenuControl.control = this;
        lastTouch = default(Touch);
        this.vhActive = new List<VesselHolderScript>();
        AspectRatio = Screen.width * 1f / (Screen.height * 1f);
        // resolutionMod maps the aspect ratio into 0..1 between about 4:3 (1.3334) and 2.0556,
        // clamped by InverseLerp. For 16:9 it is (1.7778 − 1.3334) / 0.7222 ≈ 0.615.
        this.resolutionMod = Mathf.InverseLerp(1.3334f, 2.05556f, AspectRatio);
        float min = 1.7777778f;
        float max = 2.0555556f;
        // Buttons shrink only at 16:9 or wider. lerp itself is not clamped, but Mathf.Lerp clamps
        // t, so scales never go below 0.6 and 0.75. For an aspect of 2.0, lerp = 0.2222 / 0.2778 =
        // 0.8, giving 0.68 and 0.8.
        if (AspectRatio >= min)
        {
            this.lerp = (AspectRatio - min) / (max - min);
            int i = 0;
            // Every button except the last two shrinks toward 0.6; the second loop continues from
            // the same i and shrinks the final two toward 0.75. With fewer than two entries, the
            // first loop does nothing and the second covers all of them.
            for (i = 0; i < this.topBottomScaleDownButtons.Length - 2; i++)
            {
                this.topBottomScaleDownButtons[i].localScale = G.v3one * Mathf.Lerp(1f, 0.6f, this.lerp);
            }
            for (; i < this.topBottomScaleDownButtons.Length; i++)
            {
                this.topBottomScaleDownButtons[i].localScale = G.v3one * Mathf.Lerp(1f, 0.75f, this.lerp);
            }
        }
        if (this.initiating)
        {
            this.initiating = false;
            // Replaces the field's default with a value scaled by screen height; at 1080 pixels it
            // is −6.98285 / 1080 ≈ −0.006466.
            this.thankYouPopupYCoOrdDifference = -6.98285f / Screen.height;
        }       
        // Android and iPhone choose which game-services holder is shown and place the button
        // holder differently. The oil price labels are the same on both, and other platforms keep
        // the scene's setup.
        if(Application.platform == RuntimePlatform.Android ){
            NGUITools.SetActive(this.iosGamerCenterHolder, false);
            NGUITools.SetActive(this.googlePlayGamerServicesHolder, true);
            this.mainMenuButtonHolder.transform.localPosition = new Vector3(-344f,0f,0f);
            oilCosts[0].text  = "$ 1.90";
            oilCosts[1].text  = "$ 4.90";
            oilCosts[2].text  = "$ 9.90";
        }
        else if(Application.platform == RuntimePlatform.IPhonePlayer ){
            NGUITools.SetActive(this.iosGamerCenterHolder, true);
            NGUITools.SetActive(this.googlePlayGamerServicesHolder, false);
            this.mainMenuButtonHolder.transform.localPosition = new Vector3(-344f,-40f,0f);
            oilCosts[0].text  = "$ 1.90";
            oilCosts[1].text  = "$ 4.90";
            oilCosts[2].text  = "$ 9.90";
        }
        // The bool cast uses Unity's object existence check, so a missing or destroyed manager
        // skips the banner call.
        if ((bool)PluginManager.manager)
        {
            PluginManager.manager.ToggleBannerAd(false);
        }
    }
    #endregion
    #region VesselBuyScreen
    /// <summary>
    /// Clamps a point into the rectangle the map camera sees around the panning holder's world
    /// position. The half-width is orthographicSize times the screen aspect and the half-height is
    /// orthographicSize. With size 5, aspect 2 and the holder at the origin, x is limited to [−10,
    /// 10] and y to [−5, 5]. z is moved back by 3.
    /// </summary>
    private Vector3 CalculateScrollMovement(Vector3 inpositionvector)
    {
        Vector3 result;
        float pos_x1 = this.mapCameraPanningHolder.position.x;
        float pos_y1 = this.mapCameraPanningHolder.position.y;
        float num = (float)this.mapCamera.orthographicSize * (Screen.width * 1f / Screen.height * 1f);
        float x = Mathf.Clamp(inpositionvector.x, -num + pos_x1, num + pos_x1);
        float y = Mathf.Clamp(inpositionvector.y, -this.mapCamera.orthographicSize + pos_y1, this.mapCamera.orthographicSize + pos_y1);
        result = new Vector3(x, y, inpositionvector.z - 3f);
        return result;
    }
    #endregion
    #region Normal
    /// <summary>
    /// Puts the tapped vessel into the first holder that is visible and has its close button
    /// hidden, meaning an empty visible slot, and then stops. When no such slot exists, the vessel
    /// moves from the bought list into playerFleetForLevel, the data is saved and a new holder is
    /// created. The slot loop runs only when PCBMGHHDMOL returns a vessel.
    /// </summary>
    public void addVesselInFleet(GameObject go)
    {
        bool addVesselInVacentMainMenuFleetSpace = true;
        VesselIconButtonScript currentVessel2 = go.GetComponent<VesselIconButtonScript>();
        PlayerVesselsOfCertainClass currentVessel = currentVessel2.playerVesselsOfcertainClass;
        VesselData PlayerVessel = this.PCBMGHHDMOL(currentVessel);
        for (int i = 0; i < this.VesselHolder.Count && PlayerVessel != null; i++)
        {
            if (this.VesselHolder[i].vesselHolder.activeInHierarchy && !this.VesselHolder[i].CloseButton.activeInHierarchy)
            {
                float OriginalVesselHealth = GetVesselHealth(currentVessel.vesselClass);
                this.VesselHolder[i].icon.spriteName = "Vietnamese" + currentVessel.vesselClass;
                this.VesselHolder[i].currentVessel = PlayerVessel;
                this.VesselHolder[i].originhealth = OriginalVesselHealth;
                this.VesselHolder[i].playerVesselsOfcertainClass.vesselClass = currentVessel.vesselClass;
                this.VesselHolder[i].playerVesselsOfcertainClass.listvesselDatas.Add(PlayerVessel);
                this.VesselHolder[i].CloseButton.SetActive(true);
                // Repair cost is derived from current health, original health and the class's base
                // repair cost.
                this.VesselHolder[i].RepairCost = GetRepairCost(PlayerVessel.vesselHealth, OriginalVesselHealth, this.GetRepairCost(currentVessel.vesselClass));
                this.VesselHolder[i].RepairLabel.text = this.VesselHolder[i].RepairCost.ToString();
                this.doEnableDisableStartMissionButton();
                // Tiers 1 and 7 have their own sprites and depths, and every other tier shares the
                // third set. The health fill is current over original health, so 50 of 200 gives
                // 0.25.
                int tier = this.GetVesselParameters(currentVessel.vesselClass).tierNo;
                if (tier == 1)
                {
                    this.VesselHolder[i].tierSprite.depth = -15;
                    this.VesselHolder[i].heathSpriteBg.spriteName = "Spanish/Costa Rica";
                    this.VesselHolder[i].heathSpriteTop.spriteName = "usr";
                    this.VesselHolder[i].heathSpriteBg.depth = -125;
                    this.VesselHolder[i].heathSpriteTop.AdjustDepth(-1);
                    this.VesselHolder[i].heathSpriteTop.fillAmount = PlayerVessel.vesselHealth / OriginalVesselHealth;
                }
                else if (tier == 7)
                {
                    this.VesselHolder[i].tierSprite.AdjustDepth(15);
                    this.VesselHolder[i].heathSpriteBg.spriteName = "Collecting terrain trees";
                    this.VesselHolder[i].heathSpriteTop.spriteName = "Robot Kyle RPG";
                    this.VesselHolder[i].heathSpriteBg.SetDepth(-144);
                    this.VesselHolder[i].heathSpriteTop.SetDepth(-94);
                    this.VesselHolder[i].heathSpriteTop.fillAmount = PlayerVessel.vesselHealth / OriginalVesselHealth;
                }
                else
                {
                    this.VesselHolder[i].tierSprite.SetDepth(80);
                    this.VesselHolder[i].heathSpriteBg.spriteName = "Concrete";
                    this.VesselHolder[i].heathSpriteTop.spriteName = "Waiting for another player";
                    this.VesselHolder[i].heathSpriteBg.AdjustDepth(69);
                    this.VesselHolder[i].heathSpriteTop.SetDepth(-98);
                    this.VesselHolder[i].heathSpriteTop.fillAmount = PlayerVessel.vesselHealth / OriginalVesselHealth;
                }
                // At a repair cost of 1 or less the repair button is shown and both background
                // sprites are hidden; above 1 the reverse applies.
                if (this.VesselHolder[i].RepairCost <= 1)
                {
                    this.VesselHolder[i].RepairButton.SetActive(true);
                    this.VesselHolder[i].BgSprite.enabled = false;
                    this.VesselHolder[i].BgSprite.spriteName = "switch_on";
                    this.VesselHolder[i].BgSpriteTop.enabled = false;
                }
                else
                {
                    this.VesselHolder[i].RepairButton.SetActive(false);
                    this.VesselHolder[i].BgSprite.enabled = true;
                    this.VesselHolder[i].BgSprite.spriteName = " for incoming message event not found.";
                    this.VesselHolder[i].BgSpriteTop.enabled = true;
                }
                addVesselInVacentMainMenuFleetSpace = false;
                break;
            }
        }
        if (addVesselInVacentMainMenuFleetSpace)
        {
            this.playerData.playerFleetForLevel.Add(PlayerVessel);
            this.playerData.vesselsPlayerHasBought.Remove(PlayerVessel);
            this.SavePlayerData();
            this.RefreshActiveVesselHolders();
            this.instantiateVesselHolder(new Vector3(22f, 1970f, 1290f));
        }
    }
    #endregion
    #region Normal
    private void SavingLastMissionOver(LevelParameters lp, int currentStratLocId)
    {
        // The map position is the location's coordinate plus the level's offset; for example, a
        // location at (3,4) with offset (1,−2) gives (4,2).
        Vector2 v = this.ReturnStratLocCordinate(currentStratLocId) + this.GetLevelPositionOnMap(currentStratLocId, lp.levelType);
        // A tribute record is stored only for a positive amount; otherwise any earlier record is
        // cleared. Player data is saved in both cases.
        if (lp.tribuneAmount > 0)
        {
            TribuneDataLastMission td = new TribuneDataLastMission();
            td.tribuneAmout = lp.tribuneAmount;
            td.posOnMapx = v.x;
            td.posOnMapy = v.y;
            td.posOnMapz = 0f;
            td.tribuneType = lp.tribuneType;
            this.playerData.lastMissionTribune = td;
        }
        else
        {
            this.playerData.lastMissionTribune = null;
        }
        this.SavePlayerData();
    }
    #endregion
    #region ThankYouPopup
    public void RateNeverButtonClick()
    {
        NGUITools.SetActive(this.rateUsPopup, false);
        PopupOpen = false;
        this.blackBG.enabled = false;
        // Setting playCount to int.MinValue keeps it below any non-negative threshold it is
        // compared against.
        this.playerData.playCount = int.MinValue;
        this.SavePlayerData();
    }
    #endregion
    #region VesselBuyScreen
    /// <summary>
    /// Vessel shop back button, which closes one popup per press in the order money, info, purchase
    /// confirmation. Only with none open does it return to the vessel section.
    /// </summary>
    public void BackButtonVesselBuy()
    {
        this.nowTouchBegain = false;
        if (this.PopUpDontHaveEnoghtMoney.activeInHierarchy)
        {
            this.PopUpDontHaveEnoghtMoney.SetActive(false);
			PopupOpen = false;
            this.blackBG.enabled = false;
        }
        else if (this.PopUpVesselInfo.activeInHierarchy)
        {
            this.PopUpVesselInfo.SetActive(false);
			PopupOpen = false;
            this.blackBG.enabled = false;
        }
        else if (this.PopUpAreYouSureBuyVessel.activeInHierarchy)
        {
            this.PopUpAreYouSureBuyVessel.SetActive(false);
			PopupOpen = false;
            this.blackBG.enabled = false;
        }
        else
        {
            this.backToVesselSection();
        }
    }
    #endregion
    #region ExchangeMarket
    public void IAPScreenToExchangeMarket()
    {
        this.mainMenuScreen.SetActive(false);
        this.settingScreen.SetActive(false);
        this.vesselSectionScreen.SetActive(false);
        this.vesselBuyScreen.SetActive(false);
        this.iapScreen.SetActive(false);
        this.exchangeMarketScreen.SetActive(true);
        this.mapGO.SetActive(false);
        this.mapGoUI.SetActive(false);
        this.PopUpdontHaveEnoughtOil.SetActive(false);
        // Multiplayer always returns to MultiplayerScreen; otherwise the origin saved by
        // BuyOilUIEXChangeMArket is restored, which is the enum default if that method never ran.
        if (GameManager.isMultiplayerGame)
        {
            this.exchangeMarketFrom = ScreenState.MultiplayerScreen;
        }
        else
        {
            this.exchangeMarketFrom = this.BuyOilUiExchangeMarketFrom;
        }
		PopupOpen = false;
        this.blackBG.enabled = false;
    }
    #endregion
    #region VesselBuyScreen
    /// <summary>
    /// Opens the vessel shop from vessel selection and records VesselSectionScreen as the screen to
    /// return to.
    /// </summary>
    public void BuyVesselsVesseLSelection()
    {
        this.vesselSectionScreen.SetActive(false);
        this.vesselBuyScreen.SetActive(true);
        this.MarketplaceTabButtonClicked(true);
        this.MPOKKJMPIBG(this.playerDataLabesContainerVesselBuy);
        this.UpdateOilAndDollarContainerVisibility();
        this.CreatePlayerVesselIconAtBeginning(Vector3.one, null);
        this.IOCKBDIEAGH(Vector3.one);
        this.screenStateBeforeBuyingVessel = ScreenState.VesselSectionScreen;
    }
    #endregion
    #region Normal
    public void StartMultiplayerGame(GameArea multiplayerMapTile)
    {
        // The room-join wait screen is hidden first, even when the method later returns without
        // starting.
        this.ToggleMPRoomJoiningWaitScreen(false);
        if (lobbyPopup.activeInHierarchy || multiplayerSelectionScreen.activeInHierarchy)
        {
            // Map tiles other than the three listed return early, before isMultiplayerGame is set
            // or any scene loads.
            if (multiplayerMapTile == GameArea.PortRoland)
            {
                LoadingSceneScript.multiplayerLoadingSceneName = "MP_1_PortRoland";
            }
            else if (multiplayerMapTile == GameArea.FishingVillage)
            {
                LoadingSceneScript.multiplayerLoadingSceneName = "MP_2_FishingVillage";
            }
            else if (multiplayerMapTile == GameArea.BaseCharlie)
            {
                LoadingSceneScript.multiplayerLoadingSceneName = "MP_3_BaseCharlie";
            }
            else
            {
                return;
            }
            GameManager.isMultiplayerGame = true;

            if ((bool)PluginManager.manager)
            {
                PluginManager.manager.UpdateMPOilCost(this.costEnter);
            }
            this.laodingScreen.SetActive(true);
            // Two tier overrides can apply, each mapping tiers 1 to 3 to a fixed submarine and
            // ship pair. TierOverride runs second, so its choice wins, and −1 or any tier outside
            // 1 to 3 leaves the choices unchanged.
            if (this.singlePlayerVesselTierOverWritten)
            {
                if (this.playerDataMultiplayer.tierNo == 1)
                {
                    this.playerDataMultiplayer.chosenSubmarine = VesselClass.TenchClass;
                    this.playerDataMultiplayer.chosenShip = VesselClass.FlowerClass;
                }
                else if (this.playerDataMultiplayer.tierNo == 2)
                {
                    this.playerDataMultiplayer.chosenSubmarine = VesselClass.KiloClass;
                    this.playerDataMultiplayer.chosenShip = VesselClass.RiviereClass;
                }
                else if (this.playerDataMultiplayer.tierNo == 3)
                {
                    this.playerDataMultiplayer.chosenSubmarine = VesselClass.ArihantClass;
                    this.playerDataMultiplayer.chosenShip = VesselClass.EsporaClass;
                }
            }
            if (this.TierOverride != -1)
            {
                if (this.TierOverride == 1)
                {
                    this.playerDataMultiplayer.chosenSubmarine = VesselClass.TenchClass;
                    this.playerDataMultiplayer.chosenShip = VesselClass.FlowerClass;
                }
                else if (this.TierOverride == 2)
                {
                    this.playerDataMultiplayer.chosenSubmarine = VesselClass.KiloClass;
                    this.playerDataMultiplayer.chosenShip = VesselClass.RiviereClass;
                }
                else if (this.TierOverride == 3)
                {
                    this.playerDataMultiplayer.chosenSubmarine = VesselClass.ArihantClass;
                    this.playerDataMultiplayer.chosenShip = VesselClass.EsporaClass;
                }
            }
            
            // Static GameGlobals fields outlive the scene change, so settings and player data are
            // copied into them immediately before LoadScene.
            GameGlobals.gameplaySettings = this.gameplaySettingData;
            GameGlobals.graphicsSettings = this.graphicSettingData;
            GameGlobals.activePlayerData = this.playerData;
            GameGlobals.photonPlayerData = this.playerDataMultiplayer;
            SceneManager.LoadScene("MP_LoadingScene");
        }
        else
        {
            // When neither the lobby popup nor the selection screen is active, the only action is
            // the interstitial call, and it runs only after a successful room creation.
            if(GameGlobals.lastMultiplayerRoomCreationSucess){
                PluginManager.manager.ShowInterstitialAd();
            }
        }
    }
    #endregion
    #region Misc
    /// <summary>
    /// The flags are checked in a fixed order and the first one set wins. If none is set, the
    /// result is LevelType.None.
    /// </summary>
    private LevelType getCurrentMissionType()
    {
        if (this.isbreakoutmission)
        {
            return LevelType.BreakOutMission;
        }
        if (this.iscounqueroilwelllocation)
        {
            return LevelType.ConquerOilWellLocation;
        }
        if (this.iscounquerstratloc)
        {
            return LevelType.ConquerStrategicLocation;
        }
        if (this.isconvoyambushmission)
        {
            return LevelType.ConvoyAmbush;
        }
        if (this.isconvoyescortmission)
        {
            return LevelType.ConvoyEscort;
        }
        if (this.isdefendoilwelllocation)
        {
            return LevelType.DefendOilWellLocation;
        }
        if (this.isdefendstratlocmission)
        {
            return LevelType.DefendStrategicLocation;
        }
        if (this.isstorymission)
        {
            return LevelType.StoryMission;
        }
        if (this.istreasurehuntmission)
        {
            return LevelType.TreasureHuntMission;
        }
        return LevelType.None;
    }
    #endregion
    #region Normal
    private void SelfRotateEffectOfGear_1(int inOrder)
    {
        // Input is clamped to 1..6 and stored, so 9 becomes 6. Only 2, 5 and 6 change the label;
        // 1, 3 and 4 keep the previous text.
        inOrder = Mathf.Clamp(inOrder, 1, 6);
        this.gameTypeLayerStatus = inOrder;
        if (inOrder == 6)
        {
            this.gameTypeLabel.text = "val";
        }
        else if (inOrder == 2)
        {
            this.gameTypeLabel.text = "[delegate]";
        }
        else if (inOrder == 5)
        {
            this.gameTypeLabel.text = "no";
        }
    }
    #endregion
    #region SingleplayerWinScreenRewards
    private void SetTribuneDurationCalculatorForAllFocusLoc()
    {
        int count = this.listOfStratLocIcons.Count;
        for (int i = 0; i < count; i++)
        {
            if (this.listOfStratLocIcons[i].fuelbar.thisGameObj.activeInHierarchy)
            {
                // Fill is 1 − (duration − elapsed) / duration, which equals elapsed / duration
                // clamped to 0..1. A duration of 3600 with 900 seconds elapsed gives 0.25. Only
                // icons whose fuel bar is active are updated.
                this.listOfStratLocIcons[i].fuelbar.fillamount = Mathf.Clamp01(1f - (this.listOfStratLocIcons[i].tribuneDuration - this.TimeElapsedSinceLastTributeStratLoc(this.listOfStratLocIcons[i].stratlocid, this.listOfStratLocIcons[i].tribuneDuration)) / this.listOfStratLocIcons[i].tribuneDuration);
            }
        }
        // The tutorial location is handled separately and only once playerProgress is above 1. Its
        // time is measured with local DateTime.Now from the stored last tribute time.
        if (playerData.playerProgress > 1 &&  this.iconTutScript != null && this.iconTutScript.fuelbar != null)
        {
            TimeSpan timeDifence = DateTime.Now.Subtract(playerData.tuteStratLoc.lastTribunetime);

            // After more than 444 days the bar is set to full directly instead of using the
            // formula.
            if (timeDifence.TotalDays > 444) {
                this.iconTutScript.fuelbar.fillamount = 1f;
            }
            else {
                this.iconTutScript.fuelbar.fillamount = Mathf.Clamp01(1f - (this.iconTutScript.tribuneDuration - (float)timeDifence.TotalSeconds) / this.iconTutScript.tribuneDuration);
            }
            
        }
    }
    #endregion
    #region Normal
    public void StartLoadingRooms()
    {
        this.LoadingRoomWaitBool = true;
        // Unscaled time is stored so the wait timing is unaffected by Time.timeScale.
        LoadingRoomWaitiingTime = Time.unscaledTime;
        loadingRoomsInfo.enabled = true;
        NGUITools.SetActive(roomsHolder, false);
        NGUITools.SetActive(this.NotEnoughOilInfo, false);
    }
    #endregion
    #region Normal
    private List<StratLocParameters> RequestAllShorelinesTierWise(int tierNumer)
    {
        // Collects unlocked locations of the previous tier first (when the tier is above 1) and
        // then those of the requested tier, each in array order. Tier 3 gives the unlocked tier 2
        // entries followed by the unlocked tier 3 entries.
        List<StratLocParameters> strBufferlist = new List<StratLocParameters>();
        int to = this.stratLocParameters.Length;
        if (tierNumer > 1)
        {
            for (int i = 0; i < to; i++)
            {
                if (this.stratLocParameters[i].tierNo == tierNumer - 1 && this.CheckIfStratLocLevelIsUnlocked(this.stratLocParameters[i].stratLocId))
                {
                    strBufferlist.Add(this.stratLocParameters[i]);
                }
            }
        }
        for (int i = 0; i < to; i++)
        {
            if (this.stratLocParameters[i].tierNo == tierNumer && this.CheckIfStratLocLevelIsUnlocked(this.stratLocParameters[i].stratLocId))
            {
                strBufferlist.Add(this.stratLocParameters[i]);
            }
        }
        return strBufferlist;
    }
    #endregion
    #region Normal
    public void ChangeNicknamePlayerSet()
    {
        // The label text is used as it is, so an empty label gives an empty nickname both locally
        // and in PhotonNetwork.playerName.
        this.playerDataMultiplayer.playerNickName = this.nickNameAskFromUserLabel.text;
        PhotonNetwork.playerName = this.playerDataMultiplayer.playerNickName;        
    }
    #endregion
    #region VesselBuyScreen
    private void CameraPosRelativeToBG(Vector3 buttonposition)
    {
        // Each call moves 20% of the remaining distance: 10 units away becomes 8, then 6.4,
        // approaching the target without reaching it exactly.
        this.mapCameraPanningHolder.localPosition = Vector3.Lerp(this.mapCameraPanningHolder.localPosition, buttonposition, 0.2f);
    }
    #endregion
    public float buttonLayerDepth = 10f;
    public float taptime = 0.5f;
    public float maxOilOrDollarExchangeValue = 10000f;
    public float upperLimitExchange = 80f;
    public float lowerLimitExchange = 15f;
    /// <summary>
    /// Used by the unzoom step both as the target camera size and as the stop threshold.
    /// </summary>
    public float unzoomValueMap = 10f;
    public float zoomValueMap = 5f;
    /// <summary>
    /// Default value that Awake replaces with a screen-height-scaled one on an instance's first
    /// run.
    /// </summary>
    private float thankYouPopupYCoOrdDifference = -0.01405f; 
    private int totalMultiplayerAllowedPlayer = 100;
    private bool initiating = true;
    private bool canDebug = true;
    private int firstBuyIndex = -1;
    private int secondBuyIndex = -1;
    private Color semiTransColor = new Color(0.75686276f, 0.75686276f, 0.6039216f);
    private Color colorOfBuyButtonSIdes = new Color(0.5647059f, 0.56078434f, 0.5529412f);
    /// <summary>
    /// Starts at 2, inside the 1..6 range that SelfRotateEffectOfGear_1 clamps to.
    /// </summary>
    private int gameTypeLayerStatus = 2;
    /// <summary>
    /// −1 means no override; StartMultiplayerGame checks for this value before applying tiers 1 to
    /// 3.
    /// </summary>
    private int TierOverride = -1;
    #region GetHealth
    /// <summary>
    /// Returns the first entry whose class matches. When none matches it returns a newly
    /// constructed VesselParameters, never null, so callers such as the tier lookup get that
    /// object's default values.
    /// </summary>
    private VesselParameters GetVesselParameters(VesselClass vesClass)
    {
        VesselParameters returnEmptyCheck = new VesselParameters();
        for (int i = 0, l = this.vesselParameters.Length; i < l; i++)
        {
            if (this.vesselParameters[i].vesselClass == vesClass)
            {
                returnEmptyCheck = this.vesselParameters[i];
                return returnEmptyCheck;
            }
        }
        return returnEmptyCheck;
    }
    #endregion
    #region MapFocusUI
    private void MapPOisitionDecoration()
    {
        // Each mission button is recomputed from its stored originalPos, so repeated calls do not
        // accumulate the −3 z shift or the clamping.
        int count = this.allMissionButton.Count;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                this.allMissionButton[i].thisTransform.localPosition = CalculateScrollMovement(this.allMissionButton[i].originalPos);
            }
        }
    }
    #endregion
}
