/*
 * Drives the main menu's screen switching, fleet selection for a level, settings display and the
 * multiplayer lobby's polling. Screen changes toggle GameObjects on and off, and the ScreenState
 * fields (screenStateBeforeIAP, screenStateBeforeBuyingVessel, exchangeMarketFrom) record where to
 * return when a screen is left. Fleet selection moves VesselData between
 * playerData.vesselsPlayerHasBought and playerData.playerFleetForLevel, saves through
 * SavePlayerData, then rebuilds the icon strip with instantiateVesselHolder. LateUpdate runs every
 * frame to poll the MultiplayerConnectionScript while connecting, reload rooms when their count
 * changes, and pulse buttons whose cost the player cannot pay.
 */
using System;
using System.Collections.Generic;


using I2.Loc;


using UnityEngine;


public partial class MainMenuControl : MonoBehaviour {

	/// <summary>
	/// Returns from the in-app purchase screen to the screen stored in screenStateBeforeIAP. If
	/// that state matches none of the five branches, nothing is toggled and the IAP screen stays
	/// visible.
	/// </summary>
	public void BackButtonOilBuy()
	{
		// Cleared first so a touch that began on the IAP screen is not carried into the screen
		// being restored.
		nowTouchBegain=false;
		if(screenStateBeforeIAP==ScreenState.MapScreen)
		{
			iapScreen.SetActive(false);
			mapGO.SetActive(true);
			mapGoUI.SetActive(true);
			// The map branch passes false to enableNeededLabelsGUI, while the exchange market and
			// vessel section branches pass true.
			enableNeededLabelsGUI(false);					
			MPOKKJMPIBG(playerDataLabesContainerMap);
			mapAndCloud.SetActive(true);
		}
		else if(screenStateBeforeIAP==ScreenState.ExchangeMarketScreen)
		{
			iapScreen.SetActive(false);
			enableNeededLabelsGUI(true);	
			exchangeMarketScreen.SetActive(true);
			mapAndCloud.SetActive(false);
		}
		else if(screenStateBeforeIAP==ScreenState.VesselSectionScreen)
		{
			iapScreen.SetActive(false);
			enableNeededLabelsGUI(true);	
			vesselSectionScreen.SetActive(true);
			MPOKKJMPIBG(playerDataLabesContainerVesselSection);
			mapAndCloud.SetActive(false);
		}
		else if(screenStateBeforeIAP==ScreenState.VesselBuyScreen)
		{
			iapScreen.SetActive(false);
			// Unlike the vessel section branch, this one leaves enableNeededLabelsGUI alone.
			vesselBuyScreen.SetActive(true);
			MPOKKJMPIBG(playerDataLabesContainerVesselBuy);
			mapAndCloud.SetActive(false);
		}
		else if(screenStateBeforeIAP==ScreenState.MultiplayerScreen)
		{
			iapScreen.SetActive(false);
			multiplayerSelectionScreen.SetActive(true);
			// Re-runs the multiplayer screen's next-button handler so that screen is rebuilt
			// rather than only shown.
			MultiplayerScreenNextButtonTap();
			mapAndCloud.SetActive(false);
		}
	}

	/// <summary>
	/// Moves mission buttons to their scrolled positions by passing each originalPos through
	/// CalculateScrollMovement. The loop starts at 1, so the button at index 0 keeps its position;
	/// with zero or one button nothing moves.
	/// </summary>
	private void assignIndex()
	{
		int tempCounter=allMissionButton.Count;
		if (tempCounter > 0)
		{			
			for(int k=1;k<tempCounter;++k)
			{
				allMissionButton[k].thisTransform.localPosition=CalculateScrollMovement(allMissionButton[k].originalPos);			
			}						
		}
	}
	
	/// <summary>
	/// Deletes every oil field that does not belong to a level in currentlyPlayingLevelIds. A field
	/// is kept when its id is 100 plus a digit k and that digit appears as a character in the
	/// string. Example: with "13", fields 101 and 103 are kept and 105 is deleted.
	/// </summary>
	private void destroyUnusedOilFields(string currentlyPlayingLevelIds)
	{
		// Despite its name, the list holds oilFieldId values, not positions. Deletion waits until
		// the scan is done so playerOilFields is not modified while it is being looped over.
		List<int> indicesDelete=new List<int>();
		for(int i=0;i<playerData.playerOilFields.Count;++i)
		{
			bool addIndex=false;
			for(int j=0;j<currentlyPlayingLevelIds.Length;++j)
			{
				// Only single digits 0 to 9 are tried, so only ids 100 to 109 can ever match.
				for(int k=0;k<10;++k)
				{
					string tempS=k.ToString();
					if(currentlyPlayingLevelIds[j]==tempS[0] && (k+100)==playerData.playerOilFields[i].oilFieldId)	
					{
						addIndex=true;
						// Leaves only the digit loop; the loop over characters keeps going, which
						// does not change the outcome once addIndex is true.
						break;
					}
				}
			}
			if(!addIndex)
			{
				indicesDelete.Add(playerData.playerOilFields[i].oilFieldId);
			}
		}
		
		for(int k=0;k<indicesDelete.Count;++k)
		{
			DeletePlayerOilFieldFromData(indicesDelete[k]);				
		}
	}	

	/// <summary>
	/// Handles a back or escape key by closing only the first open popup, checked in this order:
	/// nickname prompt, gift popup, fleet warning, lobby. With no popup open, it backs out of
	/// multiplayer vessel selection and clears PopupOpen.
	/// </summary>
	void CheckForKeyEvents()
	{
		if(askPlayerForNickNamePopup.activeInHierarchy)
		{
			AskPlayerForNickNameDone();
		}
		else if(giftFromKingRichardPopup.activeInHierarchy)
		{
			GiftFromKinRichardClosed();
		}
		else if(fleetSelectionWarningPopup.activeInHierarchy)
		{
			FleetSelectionOkButtonTap();
		}
		else if(lobbyPopup.activeInHierarchy)
		{
			CloseLobbyPopup();
		}
		else
		{
			BackButtonOfMultiplayerVesselSelection();
			PopupOpen=false;
		}
		
		// Checked apart from the popups: hides the room-join waiting screen once 7.5 seconds of
		// unscaled time have passed since beginTimeForJoiningRoom.
		if(Time.unscaledTime>beginTimeForJoiningRoom+7.5f && mpRoomJoinWaitingScreen.activeInHierarchy)
		{
			ToggleMPRoomJoiningWaitScreen(false);
		}				
	}

	/// <summary>
	/// Linear search by oilFieldId; returns false on an empty list.
	/// </summary>
	private bool isOilFieldPresent(int oilFieldIndex)
	{
		for(int i=0;i<playerData.playerOilFields.Count;++i)
		{
			if( playerData.playerOilFields[i].oilFieldId==oilFieldIndex)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Marks that the player came back from vessel selection and removes the chosen vessels from
	/// both multiplayer holders.
	/// </summary>
	private void backToMultiplayerVesselScreen()
	{
		backFromVesselSelection=true;
		vesselSelectionedInMainMenu=false;
		mpSelectedShipHolder.RemoveVesselFromSelection();
		mpSelectedSubmarineHolder.RemoveVesselFromSelection();
	}

	/// <summary>
	/// Takes the single vessel out of a fleet slot and returns it to the player's bought vessels.
	/// The vessel is read from listvesselDatas[0] before the list is cleared, so the slot must hold
	/// at least one vessel.
	/// </summary>
	public void CloseButtonVesselHolder(GameObject round)
	{
		VesselData closeVesselData;
		
		VesselHolderScript tempholder = round.GetComponent<VesselHolderScript>();
		
		closeVesselData=tempholder.playerVesselsOfcertainClass.listvesselDatas[0];
		
		tempholder.CloseButton.SetActive(false);
		
		// "empty_slot" marks the slot as free; VesselIconButton finds free slots by their hidden
		// CloseButton, which was hidden above.
		tempholder.icon.spriteName="empty_slot";
		
		tempholder.playerVesselsOfcertainClass.listvesselDatas.Clear();
		tempholder.playerVesselsOfcertainClass.vesselClass = VesselClass.None;
		tempholder.playerVesselsOfcertainClass.count=0;
		
		UpdateOilAndMoneyLabel();
		
		// Moves the vessel back from the level fleet to the bought list, which is the reverse of
		// VesselIconButton.
		playerData.playerFleetForLevel.Remove(closeVesselData);
		playerData.vesselsPlayerHasBought.Add(closeVesselData);
		
		SavePlayerData();			
		
		RefreshActiveVesselHolders();
		
		// Rebuilds the icon strip so the returned vessel's class shows again with its updated
		// count.
		instantiateVesselHolder(new Vector3(1,1,1));
	}

	/// <summary>
	/// Leaves the vessel buy screen for the screen recorded in screenStateBeforeBuyingVessel; any
	/// other state changes nothing.
	/// </summary>
	public void backToVesselSection()
	{
		if(screenStateBeforeBuyingVessel==ScreenState.VesselSectionScreen)
		{
			vesselSectionScreen.SetActive(true);	
			enableNeededLabelsGUI(true);
			MPOKKJMPIBG(playerDataLabesContainerVesselSection);
			vesselBuyScreen.SetActive(false);
			LoadButton.SetActive(false);
			// instantiateVesselHolder also switches screens and rebuilds the icons, so the strip
			// shows vessels that were just bought.
			instantiateVesselHolder(new Vector3(1,1,1));
			RefreshCurrencyLabels();
		}
		else if(screenStateBeforeBuyingVessel==ScreenState.MapScreen)
		{
			mapGO.SetActive(true);	
			mapGoUI.SetActive(true);	
			enableNeededLabelsGUI(false);	
			MPOKKJMPIBG(playerDataLabesContainerMap);
			vesselBuyScreen.SetActive(false);
			mapAndCloud.SetActive(true);
		}

		
	}
	
	/// <summary>
	/// Opens the exchange market from whichever screen is active and records it in
	/// exchangeMarketFrom for the way back. Screens are checked in the order vessel section, map,
	/// vessel buy, and the first active one is used.
	/// </summary>
	public void ExchangeMarketDollarLabel()
	{
		// At progress 1 the pointing hand is hidden once the player follows it into the market.
		if(playerData.playerProgress==1)
		{
			pointingHandGameObj.SetActive(false);
		}	
		if(vesselSectionScreen.activeInHierarchy)
		{				
			exchangeMarketFrom=ScreenState.VesselSectionScreen;
			PopUpDontHaveEnoghtMoney.SetActive(false);
			vesselSectionScreen.SetActive(false);
			exchangeMarketScreen.SetActive(true);					
			PopupOpen=false;
		}
		else if(mapGO.activeInHierarchy)
		{
			exchangeMarketFrom=ScreenState.MapScreen;
			PopUpDontHaveEnoghtMoney.SetActive(false);
			exchangeMarketScreen.SetActive(true);					
			mapGO.SetActive(false);
			mapGoUI.SetActive(false);
			PopupOpen=false;
		}
		else if(vesselBuyScreen.activeInHierarchy)
		{
			exchangeMarketFrom=ScreenState.VesselBuyScreen;
			PopUpDontHaveEnoghtMoney.SetActive(false);
			exchangeMarketScreen.SetActive(true);					
			vesselBuyScreen.SetActive(false);	
			PopupOpen=false;
		}
		
		// Runs even if none of the three screens was active, so the map clouds are hidden and the
		// blur shown in every case.
		mapAndCloud.SetActive(false);
		BlurrBg.SetActive(true);
	}
	
	/// <summary>
	/// Adds the map button for the story mission whose storyMissionId equals
	/// playerData.playerProgress. Only the first matching entry that produces a button, or that
	/// reaches the progress 10 to 14 case, is handled, because each of those paths breaks out of
	/// the loop.
	/// </summary>
	private void AddMissionFromFconquers()
	{
		int totStoryMiss=storyMissionParameters.Length;
		for (int i=0;i<totStoryMiss;++i)
		{
			if(playerData.playerProgress==storyMissionParameters[i].storyMissionId)
			{
				// Up to progress 16, a mission button is always created. After that, one is
				// created only when CheckIfStratLocLevelIsUnlocked accepts the connected strategic
				// location.
				if(playerData.playerProgress<=16)
				{
					// Progress 10 to 14 creates no button of its own and hands over to
					// addPreviousMission.
					if(playerData.playerProgress>=10 && playerData.playerProgress<=14)
					{				
						addPreviousMission();
						break;
					}

					GameObject go = Instantiate(levelbuttonPrefab, Vector3.zero, Quaternion.identity);			
					ButtonScript levelButtonTemp=go.transform.GetComponent<ButtonScript>();	
					
					GameLevelData gameLevelParameter=new GameLevelData();					
					gameLevelParameter.stratLocId=storyMissionParameters[i].connectedStratLocId;
					gameLevelParameter.levelType=LevelType.StoryMission;
					gameLevelParameter.variant=storyMissionParameters[i].storyMissionId;

					levelButtonTemp.UpdateObjectPosAndData(levelButtonContainer,(Vector3)storyMissionParameters[i].storyMissionLoctionOnMap,gameLevelParameter);
					
					go.transform.GetComponent<SpriteRenderer>().sprite=StoryMissionSprite;
					
					// Sprite choice: progress 8 and 15 use the strategic location sprite, 9 and 16
					// the oil well sprite, and any other progress keeps the story mission sprite.
					if(playerData.playerProgress==8)
					{
						go.transform.GetComponent<SpriteRenderer>().sprite=ConquerStrategicLocationSprite;
					}	
					else if(playerData.playerProgress==9)
					{
						go.transform.GetComponent<SpriteRenderer>().sprite=ConquerOilWellLocationSprite;
					}
					else if(playerData.playerProgress==15)
					{
						go.transform.GetComponent<SpriteRenderer>().sprite=ConquerStrategicLocationSprite;
					}	
					else if(playerData.playerProgress==16)
					{
						go.transform.GetComponent<SpriteRenderer>().sprite=ConquerOilWellLocationSprite;
					}
					
					// The same four progress values also light the attack back effect, so the two
					// checks must stay in step.
					if(playerData.playerProgress==8 || playerData.playerProgress==9 || playerData.playerProgress==15 || playerData.playerProgress==16)
					{
						levelButtonTemp.backLightEffectAttack.gameObject.SetActive(true);
					}
					
					// Only buttons from the progress 16 and below branch are added to
					// allMissionButton, so only these are moved by assignIndex.
					allMissionButton.Add(levelButtonTemp);	
					
					CBLHFHOCBNC=levelButtonTemp;
					
					break;
				}
				else if(CheckIfStratLocLevelIsUnlocked(storyMissionParameters[i].connectedStratLocId))
				{
					GameObject go = Instantiate(levelbuttonPrefab, Vector3.zero, Quaternion.identity);
					ButtonScript levelButtonTemp=go.transform.GetComponent<ButtonScript>();
					
					GameLevelData gameLevelParameter=new GameLevelData();
					
					gameLevelParameter.stratLocId=storyMissionParameters[i].connectedStratLocId;
					gameLevelParameter.levelType=LevelType.StoryMission;
					gameLevelParameter.variant=storyMissionParameters[i].storyMissionId;
					
					levelButtonTemp.UpdateObjectPosAndData(levelButtonContainer,(Vector3)storyMissionParameters[i].storyMissionLoctionOnMap,gameLevelParameter);
					
					go.transform.GetComponent<SpriteRenderer>().sprite=StoryMissionSprite;
					
					break;
				}
			}			
		}
	}
	
	private void OnButtonClickSoundPlay()
	{
		audioSourceButtonClick.Play();
	}
	
	/// <summary>
	/// Runs every frame. It polls the multiplayer connection, reloads the lobby when the room count
	/// changes, and drives pulsing scale effects on several buttons.
	/// </summary>
	private void LateUpdate()
	{
		// While connecting with the lobby open, the connection state is checked at most once every
		// 2 seconds of unscaled time, measured from lastTimeSmartFoxCallingOnScreen.
		if(isConnectingToMPlay && Time.unscaledTime>lastTimeSmartFoxCallingOnScreen+2f && lobbyPopup.activeInHierarchy)
		{
			// A connection that never initialized, or no network at all, ends the attempt: the
			// lobby closes and the multiplayer screen is opened again through MultiplayerButton.
			if(!GameObject.FindObjectOfType<MultiplayerConnectionScript>().Initialized  || Application.internetReachability==NetworkReachability.NotReachable)
			{				
				isConnectingToMPlay=false;
				CloseLobbyPopup();
				BackButtonOnMultiplayerGameSelectionScreen();
				MultiplayerButton();
			}
			else if(GameObject.FindObjectOfType<MultiplayerConnectionScript>().connecting)
			{
				// While connecting, joinRoom is called again and the 2 second timer restarts.
				GameObject.FindObjectOfType<MultiplayerConnectionScript>().joinRoom();
				lastTimeSmartFoxCallingOnScreen=Time.unscaledTime;
			}
			else if(GameObject.FindObjectOfType<MultiplayerConnectionScript>().waitingForRooms)
			{
				lastTimeSmartFoxCallingOnScreen=Time.unscaledTime;
			}
			else if(GameObject.FindObjectOfType<MultiplayerConnectionScript>().Initialized && GameObject.FindObjectOfType<MultiplayerConnectionScript>().gotRooms)
			{
				// Rooms are shown only once the connection is initialized and has received rooms;
				// this is the only branch that ends the connecting state successfully.
				ShowRooms();
				isConnectingToMPlay=false;
			}
		}

		// Called every frame outside the connecting check, so a MultiplayerConnectionScript must
		// exist in the scene or this line throws.
		int tempNumRooms=GameObject.FindObjectOfType<MultiplayerConnectionScript>().getRooms().Length;

		// A reload starts only when the count differs from the previous frame and nothing blocks
		// it. NumberOfRoomsAvailable is updated below in every case, so a change seen while
		// blocked is not reloaded later.
		if(!isConnectingToMPlay && lobbyPopup.activeInHierarchy && ProcessButtonCounterForDis==0 && tempNumRooms!=NumberOfRoomsAvailable)
		{
			StartLoadingRooms();			
		}
		NumberOfRoomsAvailable=tempNumRooms;
		
		if(mainMenuScreen.activeInHierarchy || multiplayerSelectionScreen.activeInHierarchy)
		{
			enableDisableTimerLabelMP(false);
		}

		if((mainMenuScreen.activeInHierarchy) && newTextMPButton.enabled)
		{
			// PingPong(t*0.15, 0.05) moves between 0 and 0.05, so the x scale swings between 1 and
			// 1.05. Each half swing takes 0.05/0.15, about 0.33 seconds.
			newTextMPButtonHolder.localScale=new Vector3 (1f+Mathf.PingPong(Time.unscaledTime*0.15f,0.05f),1f,1f);
		}

		if(lobbyPopup.activeInHierarchy && playerData!=null && quickGameButtonHolder!=null && costEnter>playerData.oil)
		{
			// Shrinks instead, between 1 and 0.95 in x, while the entry cost is above the player's
			// oil.
			quickGameButtonHolder.localScale=new Vector3 (1f-Mathf.PingPong(Time.unscaledTime*0.15f,0.05f),1f,1f);
		}

		if(multiplayerSelectionScreen.activeInHierarchy)
		{
			if(playerDataMultiplayer!=null && playerData!=null && playerDataMultiplayer.chosenShip!=VesselClass.None && playerDataMultiplayer.chosenSubmarine!=VesselClass.None)
			{
				// The oil needed is the multiplayer cost of the chosen ship plus that of the
				// chosen submarine. Example: costs 30 and 40 against 50 oil give 70 > 50, so the
				// oil holder pulses between 1 and 0.95 of OilScaleMps.
				int oilListsize=(GetMultiplayerOilCostForThisVessel(playerDataMultiplayer.chosenShip)+GetMultiplayerOilCostForThisVessel(playerDataMultiplayer.chosenSubmarine));

				if(oilListsize>playerData.oil)
				{
					print(oilListsize+" "+playerData.oil);
					mpScreenOilHolder.localScale=(1f-Mathf.PingPong(Time.unscaledTime*0.15f,0.05f))*OilScaleMps;
				}
				else
				{					
					mpScreenOilHolder.localScale=OilScaleMps;
				}

			}
			else
			{
				// Restores the resting scale when either vessel is not chosen, so a pulse does not
				// freeze part way.
				mpScreenOilHolder.localScale=OilScaleMps;
			}
		}
		
	}
	
	/// <summary>
	/// Copies the saved gameplay and graphic settings onto their switches and sliders without
	/// saving anything.
	/// </summary>
	public void DefaultSettingGUI()
	{
		if(gameplaySettingData.targetLeadingSubmarines)
		{
			viewLimitingCameraSprite.spriteName="switch_on";
		}				
		else
		{
			viewLimitingCameraSprite.spriteName="switch_off";
		}
		
		if(gameplaySettingData.deckGunFiringRecoil==true)
		{
			deckGunFiringRecoilSprite.spriteName="switch_on";
		}
		else
		{
			deckGunFiringRecoilSprite.spriteName="switch_off";
		}
		
		if(gameplaySettingData.deckGunTargetSnapping)
		{
			deckGunTargetSnappingSprite.spriteName="switch_on";
		}				
		else
		{
			deckGunTargetSnappingSprite.spriteName="switch_off";
		}
		
		if(gameplaySettingData.friendlyFire==true)
		{
			friendlyFireSprite.spriteName="switch_on";
		}
		else
		{
			friendlyFireSprite.spriteName="switch_off";
		}
		
		if(gameplaySettingData.directSubmarineControl==true)
		{
			directSubmarineControlSprite.spriteName="switch_on";
		}
		else
		{
			directSubmarineControlSprite.spriteName="switch_off";
		}
		
		if(graphicSettingData.waterSetting==WaterSetting.UltraQualityWater)
		{
			// Water quality maps to evenly spaced slider steps: ultra 1, high 0.66, mid 0.33, and
			// any other setting 0.
			waterSettingSlider.value=1/1;
		}
		else if(graphicSettingData.waterSetting==WaterSetting.HighQualityWater)
		{
			waterSettingSlider.value=0.66f;
		}
		else if(graphicSettingData.waterSetting==WaterSetting.MidQualityWater)
		{
			waterSettingSlider.value=0.33f;
		}
		else
		{
			waterSettingSlider.value=0;
		}
		
		if(graphicSettingData.imageEffects==true)
		{
			imageEffectsSprite.spriteName="switch_on";
		}
		else
		{
			imageEffectsSprite.spriteName="switch_off";
		}
		
		
		if(graphicSettingData.fishOn==true)
		{
			fishOnSprite.spriteName="switch_on";
		}
		else
		{
			fishOnSprite.spriteName="switch_off";
		}
		
		if(graphicSettingData.underWaterPlantsOn==true)
		{
			underWaterPlantsOnSprite.spriteName="switch_on";
		}
		else
		{
			underWaterPlantsOnSprite.spriteName="switch_off";
		}
		
		if(graphicSettingData.shadowsOn==true)
		{
			shadowsOnSprite.spriteName="switch_on";
		}
		else
		{
			shadowsOnSprite.spriteName="switch_off";
		}
		
		if(graphicSettingData.chimneySmokeOn==true)
		{
			chimneySmokeOnSprite.spriteName="switch_on";
		}
		else
		{
			chimneySmokeOnSprite.spriteName="switch_off";
		}
		
		terrainQualitySlider.value=graphicSettingData.terrainQuality;
		particleEffectsQualitySlider.value=graphicSettingData.particleEffectsQuality;
		antiAliasingSlider.value=graphicSettingData.antiAliasingQuality;
	}
	
	/// <summary>
	/// Stamps the current local time into lastTribunetime on every strategic location and oil
	/// field. It returns early when playerOilFields is null.
	/// </summary>
	private void setPauseTokenForTimer()
	{
		if(playerData.playerOilFields==null)	return;
		
		if(playerData.playerOilFields==null)	return;
		
		int stratLocCount=playerData.playerStratLocs.Count;
		int oilFieldCount=playerData.playerOilFields.Count;
		
		//StratLocs
		DateTime[] stratLocsValues = new DateTime[stratLocCount];
		for(int i=0;i<stratLocCount;++i)
		{
			playerData.playerStratLocs[i].lastTribunetime=DateTime.Now;
		}
		
		//OilFields
		for(int i=0;i<oilFieldCount;++i)
		{
			playerData.playerOilFields[i].lastTribunetime=DateTime.Now;
		}
	}
	
	/// <summary>
	/// Saves on each slider change, so every drag step writes the graphic settings.
	/// </summary>
	public void terrainQualitySliderGUI()
	{
		graphicSettingData.terrainQuality=terrainQualitySlider.value;		
		SaveGraphicSettings();
	}
	
	/// <summary>
	/// Checks the network first and reports offline as a message. Achievements open only when
	/// PluginManager.manager is set.
	/// </summary>
	public void ShowAchievements()
	{
		if(Application.internetReachability==NetworkReachability.NotReachable)
		{
			ShowMessagePopUp("Device not connected to Internet");
			return;
		}
		
		if(PluginManager.manager)
		{
			PluginManager.manager.ShowAchievements();
		}		
	}	
	
	/// <summary>
	/// Shows or hides the video ad button and moves the two shortage buttons to match. With the ad
	/// shown, the oil button sits at x 0 and money at 125; without it, the oil button moves to
	/// -112.5 and money to 0.
	/// </summary>
	public void UpdateVideoAdButton(bool enable)
	{
		if(enable)
		{
			videoAdButton.setRelativeActive(true);
			videoAdButtonForRepair.setRelativeActive(true);
			
			dontHaveEnoughOilButtonHolder.localPosition=new Vector3(0f,0f,0f);
			dontHaveEnoughMoneyButtonHolder.localPosition=new Vector3(125f,0f,0f);
		}
		else
		{
			videoAdButton.setRelativeActive(false);
			videoAdButtonForRepair.setRelativeActive(true);
			
			dontHaveEnoughOilButtonHolder.localPosition=new Vector3(-112.5f,0f,0f);
			dontHaveEnoughMoneyButtonHolder.localPosition=new Vector3(0f,0f,0f);
		}
	}

	/// <summary>
	/// Returns the strategic locations of the given tier that are unlocked, in their order in
	/// stratLocParameters. The list is empty if none match.
	/// </summary>
	private List<StratLocParameters> GetStratLocListForEnemyPattern(int tierNo)
	{
		List<StratLocParameters> stratLocList=new List<StratLocParameters>();
		int TotStratLocParameters=stratLocParameters.Length;
		for(int i=0;i<TotStratLocParameters;++i)
		{
			if(stratLocParameters[i].tierNo==tierNo && CheckIfStratLocLevelIsUnlocked(stratLocParameters[i].stratLocId))
			{
				stratLocList.Add(stratLocParameters[i]);
			}
		}
		return stratLocList;
	}

	/// <summary>
	/// Adds a fresh level entry at variant 1 only for a real level type, a positive id, and an id
	/// and type pair that DoesLevelDataExists does not already find.
	/// </summary>
	void AddNewLevelDataIntoList(int oilfieldId,LevelType gameLevelType,int variantCount)
	{
		if(gameLevelType!=LevelType.None && oilfieldId>0 && !DoesLevelDataExists( oilfieldId,  gameLevelType))
		{
			GameLevelData tempGameLevelData=new GameLevelData();
			tempGameLevelData.isFresh=true;
			tempGameLevelData.stratLocId=oilfieldId;
			tempGameLevelData.levelType=gameLevelType;
			tempGameLevelData.variant=1;
			
			playerData.currentLevelsData.Add(tempGameLevelData);
		}
	}	
	
	/// <summary>
	/// Puts one vessel of the tapped class into the first fleet slot that is active and empty,
	/// meaning its CloseButton is hidden. If PCBMGHHDMOL returns null or no slot is free, nothing
	/// changes.
	/// </summary>
	public void VesselIconButton(GameObject go)
	{
		
		
		bool vesselSelectProcesStatus = false;
		VesselData selectedSinglevesselData;
		float maxhealthref;
		int tier;
		
		PlayerVesselsOfCertainClass tempPlayerVesselsOfcertainClass=go.GetComponent<VesselIconButtonScript>().playerVesselsOfcertainClass;
		
		selectedSinglevesselData = PCBMGHHDMOL(tempPlayerVesselsOfcertainClass);

		for (int i = 0; i < VesselHolder.Count && selectedSinglevesselData!= null; i++)
		{
			if(VesselHolder[i].vesselHolder.activeInHierarchy && VesselHolder[i].CloseButton.activeInHierarchy==false)
			{							
				maxhealthref=GetVesselHealth(tempPlayerVesselsOfcertainClass.vesselClass);
				
				VesselHolder[i].icon.spriteName="Icon_"+tempPlayerVesselsOfcertainClass.vesselClass;
				VesselHolder[i].currentVessel=selectedSinglevesselData;
				VesselHolder[i].originhealth=maxhealthref; 
				
				VesselHolder[i].playerVesselsOfcertainClass.vesselClass=tempPlayerVesselsOfcertainClass.vesselClass;
				VesselHolder[i].playerVesselsOfcertainClass.listvesselDatas.Add(selectedSinglevesselData);
				
				VesselHolder[i].CloseButton.SetActive(true);			
				
				// The inner GetRepairCost gives the class's repair cost, and the outer one scales
				// it by current and maximum health.
				VesselHolder[i].RepairCost=GetRepairCost(selectedSinglevesselData.vesselHealth,maxhealthref,GetRepairCost(tempPlayerVesselsOfcertainClass.vesselClass));
				VesselHolder[i].RepairLabel.text=VesselHolder[i].RepairCost.ToString();
				
				UpdateOilAndMoneyLabel();
				
				tier=GetVesselParameters(tempPlayerVesselsOfcertainClass.vesselClass).tierNo;
				
				// Sizes follow the tier: tier sprite width 48 per tier (48, 96, 144) and health
				// bar widths 107, 159 and 213. Any tier other than 1 or 2 takes the largest size.
				if(tier==1)
				{
					VesselHolder[i].tierSprite.width=48;
					VesselHolder[i].heathSpriteBg.spriteName="healthbar_small_empty";
					VesselHolder[i].heathSpriteTop.spriteName="healthbar_small_filled";
					VesselHolder[i].heathSpriteBg.width=107;
					VesselHolder[i].heathSpriteTop.width=107;
					// Fill is the health fraction; for example 50 health of 200 gives 0.25.
					VesselHolder[i].heathSpriteTop.fillAmount=selectedSinglevesselData.vesselHealth/maxhealthref;
				}
				else if (tier==2)
				{
					VesselHolder[i].tierSprite.width=96;
					VesselHolder[i].heathSpriteBg.spriteName="healthbar_medium_empty";
					VesselHolder[i].heathSpriteTop.spriteName="healthbar_medium_filled";
					VesselHolder[i].heathSpriteBg.width=159;
					VesselHolder[i].heathSpriteTop.width=159;
					VesselHolder[i].heathSpriteTop.fillAmount=selectedSinglevesselData.vesselHealth/maxhealthref;
				}
				else
				{
					VesselHolder[i].tierSprite.width=144;
					VesselHolder[i].heathSpriteBg.spriteName="healthbar_big_empty";
					VesselHolder[i].heathSpriteTop.spriteName="healthbar_big_filled";
					VesselHolder[i].heathSpriteBg.width=213;
					VesselHolder[i].heathSpriteTop.width=213;
					VesselHolder[i].heathSpriteTop.fillAmount=selectedSinglevesselData.vesselHealth/maxhealthref;
				}
				
				// A cost of zero or less means no repair is needed, so the repair button is hidden
				// and the plain selected panel is shown.
				if(VesselHolder[i].RepairCost<=0)
				{
					VesselHolder[i].RepairButton.SetActive(false);
					VesselHolder[i].BgSprite.enabled=true;
					VesselHolder[i].BgSprite.spriteName="vessel_selected_panel1";
					VesselHolder[i].BgSpriteTop.enabled=false;
				}
				else
				{
					VesselHolder[i].RepairButton.SetActive(true);
					VesselHolder[i].BgSprite.enabled=false;
					VesselHolder[i].BgSprite.spriteName="vessel_selected_panel2";
					VesselHolder[i].BgSpriteTop.enabled=true;
				}
				
				vesselSelectProcesStatus = true;
				
				break;
			}
		}
		
		// The data moves only after a slot was filled, which keeps the slots, the fleet list and
		// the bought list in step.
		if(vesselSelectProcesStatus)
		{
			playerData.playerFleetForLevel.Add(selectedSinglevesselData);
			playerData.vesselsPlayerHasBought.Remove(selectedSinglevesselData);
			
			SavePlayerData();			
			
			RefreshActiveVesselHolders();
			
			instantiateVesselHolder(new Vector3(1,1,1));
		}
		
		
	}
	
	/// <summary>
	/// Flips the recoil setting, updates its switch sprite and saves at once.
	/// </summary>
	public void deckGunFiringRecoilButton()
	{
		if(gameplaySettingData.deckGunFiringRecoil==true)
		{
			gameplaySettingData.deckGunFiringRecoil=false;
			deckGunFiringRecoilSprite.spriteName="switch_off";
		}
		else
		{
			gameplaySettingData.deckGunFiringRecoil=true;
			deckGunFiringRecoilSprite.spriteName="switch_on";
		}
		
		SaveGameplaySettings();
	}
	

	/// <summary>
	/// Searches playerOilFields by oilFieldId, the same search as isOilFieldPresent.
	/// </summary>
	private bool isStratLocPresent(int oilFieldIndex)
	{
		int tempOilFieldCount=playerData.playerOilFields.Count;
		for(int i=0;i<tempOilFieldCount;++i)
		{
			if(oilFieldIndex==playerData.playerOilFields[i].oilFieldId)
			{
				return  true;
			}
		}
		return false;
	}


	
	/// <summary>
	/// Fills a pooled or new icon with the class's icon, vessel count and list position, and
	/// returns the same script.
	/// </summary>
	private VesselIconButtonScript SetDataInVesselButton(PlayerVesselsOfCertainClass playerVesselsOfcertainClass,int counter,VesselIconButtonScript playerOneVSCScript,Vector3 indexWhereFromToRemove,int selectedElement)	
	{
		playerOneVSCScript.buttonType = InfoButtonType.VesselIcon;
		playerOneVSCScript.playerVesselsOfcertainClass = playerVesselsOfcertainClass;
		playerOneVSCScript.vesselIcon.spriteName="Icon_"+playerVesselsOfcertainClass.vesselClass;
		
		playerOneVSCScript.countLabel.text=playerVesselsOfcertainClass.count.ToString();
		playerOneVSCScript.indexNumber=selectedElement;
		
		int tier=GetVesselParameters(playerVesselsOfcertainClass.vesselClass).tierNo;
		
		// Tier widths step by 51: 51, 102, 153; any tier above 2 uses 153.
		if(tier==1)
		{
			playerOneVSCScript.tierSprite.width=51;
		}
		else if (tier==2)
		{
			playerOneVSCScript.tierSprite.width=102;
		}
		else
		{
			playerOneVSCScript.tierSprite.width=153;
		}
		
		
		return playerOneVSCScript;
	}
	
	/// <summary>
	/// Opens the vessel section screen and rebuilds the scrolling strip of vessel class icons for
	/// the current level. Icons are pooled in listOfVesselIcon: all are hidden first, then reused
	/// in order, and new ones are created and added to the pool only when it runs out.
	/// </summary>
	private void instantiateVesselHolder(Vector3 indexWhereFromToRemove)
	{
		FleetType iconShowtype;
		
		int usedCounter=0;
		int tempCounter=0;
		
		
		mainMenuScreen.SetActive(false);
		settingScreen.SetActive(false);
		
		vesselSectionScreen.SetActive(true);
		enableNeededLabelsGUI(true);	
		MPOKKJMPIBG(playerDataLabesContainerVesselSection);
		
		mapGO.SetActive(false);
		mapGoUI.SetActive(false);
		
		int currentStratLocID=playerData.currentlyPlayingLevel.stratLocId;
		
		// Strategic locations 4 to 6 show the tier 2 recommendation and 7 to 9 the tier 3 one;
		// others hide the label.
		if(currentStratLocID==4||currentStratLocID==5||currentStratLocID==6)
		{
			vesselSelectionFleetRecommendation.enabled=true;
			vesselSelectionFleetRecommendation.text=LocalizationManager.GetTermTranslation("TIER2_VESSEL_REC");			
		}
		else if(currentStratLocID==7||currentStratLocID==8||currentStratLocID==9)
		{
			vesselSelectionFleetRecommendation.enabled=true;
			vesselSelectionFleetRecommendation.text=LocalizationManager.GetTermTranslation("TIER3_VESSEL_REC");			
		}
		else
		{
			vesselSelectionFleetRecommendation.enabled=false;
		}

		
		iconShowtype=CheckPlayerVesselCountUsingLevel();				
		
		// Progress 15 and 16 override what CheckPlayerVesselCountUsingLevel decided: 15 shows
		// every class and 16 takes the submarine branch.
		if(playerData.playerProgress==15)
		{
			iconShowtype=FleetType.Any;
		}
		if(playerData.playerProgress==16)
		{
			iconShowtype=FleetType.Submarine;
		}		
		
		List<PlayerVesselsOfCertainClass> tempPlay2VesselEachClassListCount=GetListOfVesselClass();
		
		//------------//hide all vessel icon
		int listOfVesselIconCount=listOfVesselIcon.Count;
		// Hiding every pooled icon first keeps icons left over from a longer earlier list from
		// staying visible.
		for (int i = 0; i < listOfVesselIcon.Count; i++) {
			listOfVesselIcon[i].vesselIconGameObject.SetActive(false);
		}

		VesselsScrollHolder.ScrollHolderContainer.Clear();
		VesselHolderContainer.SetActive(true);

		if(iconShowtype==FleetType.Any)
		{
			for (int i = 0; i < tempPlay2VesselEachClassListCount.Count; i++)
			{
				
				VesselIconButtonScript temp;							
				
				// listOfVesselIconCount counts pooled icons not yet used and usedCounter points at
				// the next one. Example: 3 pooled icons and 5 classes reuse icons 0 to 2, then
				// create two more that are appended at 3 and 4.
				if(listOfVesselIconCount>0)
				{
					listOfVesselIcon[usedCounter].vesselIconGameObject.SetActive(true);
					temp = SetDataInVesselButton(tempPlay2VesselEachClassListCount[i],tempCounter,listOfVesselIcon[usedCounter],indexWhereFromToRemove,i);
					VesselsScrollHolder.ScrollHolderContainer.Add(temp.vesselIconGameObject);
					++tempCounter;
					--listOfVesselIconCount;
					++usedCounter;
					
				}
				else
				{
					temp = CreateVesselIcon(tempPlay2VesselEachClassListCount[i],tempCounter,indexWhereFromToRemove,i);
					VesselsScrollHolder.ScrollHolderContainer.Add(temp.vesselIconGameObject);
					++tempCounter;
					listOfVesselIcon.Add(temp);
				}
			}
		}
		else if(iconShowtype==FleetType.Submarine)
		{
			// This branch shows only the classes returned by FilterPlayerFavoriteVesselClasses.
			List<PlayerVesselsOfCertainClass> temp2VesselEachClassListCount=FilterPlayerFavoriteVesselClasses(tempPlay2VesselEachClassListCount);
			for (int i = 0; i < temp2VesselEachClassListCount.Count; i++)
			{
				
				VesselIconButtonScript temp;
				
				if(listOfVesselIconCount>0)
				{
					listOfVesselIcon[usedCounter].vesselIconGameObject.SetActive(true);
					temp = SetDataInVesselButton(temp2VesselEachClassListCount[i],tempCounter,listOfVesselIcon[usedCounter],indexWhereFromToRemove,i);
					VesselsScrollHolder.ScrollHolderContainer.Add(temp.vesselIconGameObject);
					++tempCounter;
					--listOfVesselIconCount;
					++usedCounter;
					
				}
				else
				{
					temp = CreateVesselIcon(temp2VesselEachClassListCount[i],tempCounter,indexWhereFromToRemove,i);
					VesselsScrollHolder.ScrollHolderContainer.Add(temp.vesselIconGameObject);
					++tempCounter;
					listOfVesselIcon.Add(temp);
				}
			}
		}
		else if(iconShowtype==FleetType.Ship)
		{
			// This branch shows only the classes left by RemoveExcludedVessels.
			List<PlayerVesselsOfCertainClass> temp2VesselEachClassListCount=RemoveExcludedVessels(tempPlay2VesselEachClassListCount);
			for (int i = 0; i < temp2VesselEachClassListCount.Count; i++)
			{
				
				VesselIconButtonScript temp;

				if(listOfVesselIconCount>0)
				{
					listOfVesselIcon[usedCounter].vesselIconGameObject.SetActive(true);
					temp = SetDataInVesselButton(temp2VesselEachClassListCount[i],tempCounter,listOfVesselIcon[usedCounter],indexWhereFromToRemove,i);
					VesselsScrollHolder.ScrollHolderContainer.Add(temp.vesselIconGameObject);
					++tempCounter;
					--listOfVesselIconCount;
					++usedCounter;
					
				}
				else
				{
					temp = CreateVesselIcon(temp2VesselEachClassListCount[i],tempCounter,indexWhereFromToRemove,i);
					VesselsScrollHolder.ScrollHolderContainer.Add(temp.vesselIconGameObject);
					++tempCounter;
					listOfVesselIcon.Add(temp);
				}
			}
		}
		
		// Runs even when iconShowtype matched none of the branches, so the strip is laid out,
		// empty, in that case.
		VesselsScrollHolder.ArrangeObject(true);
	}

	/// <summary>
	/// The result is false only when FilterPlayerFavoriteVesselClasses returns no classes;
	/// otherwise it is true whether or not RemoveExcludedVessels leaves any ship.
	/// </summary>
	private bool PlayerHasSubmarineToFight()
	{
		List<PlayerVesselsOfCertainClass> allPlayerVessels=GetListOfVesselClass();
		
		List<PlayerVesselsOfCertainClass> tempPlaySubmarineEachClassListCount=FilterPlayerFavoriteVesselClasses(allPlayerVessels);
		
		List<PlayerVesselsOfCertainClass> tempPlayShipEachClassListCount=RemoveExcludedVessels(allPlayerVessels);
		
		if(tempPlaySubmarineEachClassListCount.Count==0)
		{
			return false; //dont have submarine to fight
		}
		if(tempPlayShipEachClassListCount.Count==0)
		{
			return true; //dont have ship to fight, only submarine
		}		
		
		return true; //have both : submarine and ship to fight
	}
}
