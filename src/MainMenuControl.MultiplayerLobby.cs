/*
 * Menu-side logic for the main menu: the settings and graphics toggles, the oil and dollar
 * display, leaderboard submission, the vessel info popup, map oil-field icons, the dollar-to-oil
 * exchange, the mission briefing gate and Photon multiplayer room creation and joining. Most
 * methods read or change the shared playerData, then refresh labels or save. Popups are shown by
 * pairing the PopupOpen flag with the blackBG overlay, and the close paths clear both. Level and
 * location lookups scan playerData.currentLevelsData or the stratLocParameters array linearly and
 * stop at the first match.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using SA.Common.Pattern;
using I2.Loc;

public partial class MainMenuControl : MonoBehaviour
{
	/// <summary>
	/// Swaps the main menu for the settings screen and points the language label at the current
	/// language code, so the settings screen opens showing the active language.
	/// </summary>
	public void SettingsButton()
	{
		normalSwitchState = true;
		mainMenuScreen.SetActive(false);
		settingScreen.SetActive(true);
		mapAndCloud.SetActive(true);
		BlurrBg.SetActive(false);

		currentLangugae.mTerm = LocalizationManager.CurrentLanguageCode;
	}
	/// <summary>
	/// On iPhone it returns at once and leaves the container as it was. Progress 0 to 7 hides the
	/// container. Progress 8 to 16 shows it with the label colliders off, so the labels can't be
	/// tapped. Above 16 they can be tapped. For example, progress 12 shows the container with taps
	/// disabled.
	/// </summary>
	private void UpdateOilAndDollarContainerVisibility()
	{
		int num = 7;

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return;
		}
		if (this.playerData.playerProgress <= num)
		{
			this.oilAndDollarContainer.SetActive(false);
		}
		else
		{
			if (this.playerData.playerProgress <= 16)
			{
				this.oilLabelCollider.enabled = false;
				this.dollarLabelCollider.enabled = false;
			}
			else
			{
				this.oilLabelCollider.enabled = true;
				this.dollarLabelCollider.enabled = true;
			}
			this.oilAndDollarContainer.SetActive(true);
		}
	}
	/// <summary>
	/// Adds the change since the given old values to the running totals, so spending lowers them.
	/// For example, oldOil 50 and oil now 80 adds 30. The cumulative totals go to Google Play on
	/// Android and to Game Center on every other platform.
	/// </summary>
	private void UpdateHighscores(int oldOil, int oldMoney)
	{
		int num = this.playerData.oil - oldOil;
		int num2 = this.playerData.dollars - oldMoney;
		this.playerData.totalOilCollected += num;
		this.playerData.totalMoneyCollected += num2;
		if (Application.platform == RuntimePlatform.Android)
		{
			GooglePlayManager.Instance.SubmitScoreById("YOUR_OIL_LEADERBOARD_ID", this.playerData.totalOilCollected);
			GooglePlayManager.Instance.SubmitScoreById("YOUR_MONEY_LEADERBOARD_ID", this.playerData.totalMoneyCollected);
		}
		else
		{
			GameCenterManager.ReportScore(this.playerData.totalOilCollected, "oilBaronLeaderboard", 0L);
			GameCenterManager.ReportScore(this.playerData.totalMoneyCollected, "taxManLeaderboard", 0L);
		}
	}
	/// <summary>
	/// Each stat has a bottom bar and a top bar, both scaled by the matching maximum. Defence is
	/// inverted on the bottom bar, and each top bar is the complement of its bottom bar: attack 30
	/// of max 60 gives 0.5 and 0.5. The tier strip is 52 px per tier, so tier 3 is 156 px wide.
	/// </summary>
	public void OpenVesselInfoPopup(VesselClass vesselType, float vesselHealth, InfoButtonType popuTypeAdress, int indexOfButton)
	{
		PopUpVesselInfo.SetActive(true);
		this.blackBG.enabled = true;
		this.PopupOpen = true;
		VesselParameters vesselParameters = this.GetVesselParameters(vesselType);
		this.attackBarVesselInfo.barFillFactor = vesselParameters.attack / this.maxAttack;
		this.speedBarVesselInfo.barFillFactor = vesselParameters.speed / this.MaxSpeed;
		this.defenceBarVesselInfo.barFillFactor = 1f - vesselParameters.defence / this.MaxDefence;
		this.heathBarVesselInfo.barFillFactor = vesselHealth / this.maxHealthOfFleet;
		this.attackBarTopVesselInfo.barFillFactor = 1f - vesselParameters.attack / this.maxAttack;
		this.speedBarTopVesselInfo.barFillFactor = 1f - vesselParameters.speed / this.MaxSpeed;
		this.defenceBarTopVesselInfo.barFillFactor = 1f - (1f - vesselParameters.defence / this.MaxDefence);
		this.heathBarTopVesselInfo.barFillFactor = 1f - vesselHealth / this.maxHealthOfFleet;
		this.VesselSpriteVesselInfo.spriteName = "Icon_" + vesselType.ToString();
		this.flaginfo.spriteName = vesselParameters.flags.ToString();
		this.flaginfo.width = this.OFAEBHIBACM(vesselParameters.flags);
		this.nameOfVesselinfo.mTerm = vesselParameters.name;
		this.tiernoInfo.width = 52 * vesselParameters.tierNo;

		// Records which button opened the popup, then calls NextAndPerviousInfoMiddleCheck last,
		// after all popup fields are set.
		this.lastButtonType = popuTypeAdress;
		this.lastIndexButtonClicked = indexOfButton;

		this.NextAndPerviousInfoMiddleCheck();
	}
	/// <summary>
	/// Snapshots the current dollars, oil, progress, thanked flag and owned ids into the old*
	/// fields. Both id strings are reset to empty before appending, so repeated calls don't
	/// accumulate.
	/// </summary>
	public void SaveLastGameInfo()
	{
		this.oldMoney = this.playerData.dollars;
		this.oldOil = this.playerData.oil;
		this.oldProgress = this.playerData.playerProgress;
		this.oldPlayerThanked = this.playerData.playerThanked;
		this.oldPlayerStratLocations = string.Empty;
		if (this.playerData.playerStratLocs.Count > 0)
		{
			for (int i = 0; i < this.playerData.playerStratLocs.Count; i++)
			{
				this.oldPlayerStratLocations = this.oldPlayerStratLocations + this.playerData.playerStratLocs[i].stratLocId + "No camera found for layer ";
			}
		}
		this.oldOilFields = string.Empty;
		if (this.playerData.playerOilFields.Count > 0)
		{
			for (int i = 0; i < this.playerData.playerOilFields.Count; i++)
			{
				this.oldOilFields = this.oldOilFields + (this.playerData.playerOilFields[i].oilFieldId - 67) + "Login to Google Play Game Services to use Google Cloud Save Games";
			}
		}
	}
	/// <summary>
	/// Matches on both stratLocId and levelType. An empty list gives false.
	/// </summary>
	private bool IsLevelAlreadyDone(GameLevelData levelData)
	{
		int count = this.playerData.currentLevelsData.Count;
		for (int i = 0; i < count; i++)
		{
			if (this.playerData.currentLevelsData[i].stratLocId == levelData.stratLocId && this.playerData.currentLevelsData[i].levelType == levelData.levelType)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// True only when the list holds a DefendStrategicLocation entry for this location. Other level
	/// types at the same id are ignored.
	/// </summary>
	private bool CheckStraLocStatus(int stratLocId)
	{
		bool result = false;
		int count = this.playerData.currentLevelsData.Count;
		for (int i = 0; i < count; i++)
		{
			if (this.playerData.currentLevelsData[i].stratLocId == stratLocId && this.playerData.currentLevelsData[i].levelType == LevelType.DefendStrategicLocation)
			{
				result = true;
				return result;
			}
		}
		return result;
	}
	/// <summary>
	/// Checks only the connection list of the first id's entry, so the result follows the direction
	/// stored in the data. An unknown first id gives false.
	/// </summary>
	private bool AreStratLocsConnected(int stratLocId1, int stratLocId2)
	{
		int num = this.stratLocParameters.Length;
		for (int i = 0; i < num; i++)
		{
			if (stratLocId1 == this.stratLocParameters[i].stratLocId)
			{
				return this.stratLocParameters[i].connectedStratLocs.Contains(stratLocId2);
			}
		}
		return false;
	}
	/// <summary>
	/// Opens the campaign warning popup with the shared dim overlay.
	/// </summary>
	public void WarnPlayersAboutTutorials()
	{
		this.warnPlayersAboutCampaignPopup.SetActive(true);
		this.PopupOpen = true;
		this.blackBG.enabled = true;
	}
	/// <summary>
	/// Reverses SettingsButton and also clears the popup flag and overlay.
	/// </summary>
	public void BackButtonSettingScreen()
	{
		this.mainMenuScreen.SetActive(true);
		this.settingScreen.SetActive(false);
		this.PopupOpen = false;
		this.blackBG.enabled = false;
		this.mapAndCloud.SetActive(true);
		this.BlurrBg.SetActive(false);
	}
	/// <summary>
	/// Resets allowPhotonToReset and rSelected before anything else, even on the insufficient-oil
	/// path. Oil equal to costEnter is enough to continue to room creation.
	/// </summary>
	public void Buybutton()
	{
		this.allowPhotonToReset = false;
		this.rSelected = -1;

		if (this.costEnter > this.playerData.oil)
		{
			
			NGUITools.SetActive(this.NotEnoughOilInfo, true);
			NGUITools.SetActive(this.roomsHolder, false);
			return;
		}
		this.ToggleMPRoomJoiningWaitScreen(true);
		MultiplayerManager.manager.CreateRoom(this.SavedGameTypeInTheGlobalMenu, this.playerDataMultiplayer.tierNo, this.playerDataMultiplayer.chosenGameArea);
	}
		/// <summary>
		/// Same check as IsLevelAlreadyDone: both stratLocId and levelType must match.
		/// </summary>
		private bool CheckLevelOfEquality(GameLevelData levelData)
		{
			int count = this.playerData.currentLevelsData.Count;
			for (int i = 0; i < count; i++)
			{
				if (this.playerData.currentLevelsData[i].stratLocId == levelData.stratLocId && this.playerData.currentLevelsData[i].levelType == levelData.levelType)
				{
					return true;
				}
			}
			return false;
		}

	/// <summary>
	/// Acts only while a connection was awaited. It closes the waiting message and re-enters
	/// MultiplayerButton now that Photon is connected.
	/// </summary>
	public void ConnectionToPhotonSuccesful()
	{
		if (this.waitingForMultiplayerConnection)
		{
			this.CloseMessage();
			this.MultiplayerButton();
		}
	}

	/// <summary>
	/// For each oil field it skips the icon if a DefendOilWellLocation level is pending at the
	/// field's connected location. Otherwise it spawns a blue icon at the map location plus a
	/// random offset tied to that location. Owned fields turn white and are added to
	/// listOfoilFieldsIcons. Only owned icons enter that list.
	/// </summary>
	private void GetOilFields()
	{
		int num = this.oilFieldsParameters.Length;
		Vector2 zero = default(Vector2);
		bool flag = false;
		for (int i = 0; i < num; i++)
		{
			flag = false;
			for (int j = 0; j < this.playerData.currentLevelsData.Count; j++)
			{
				if (this.playerData.currentLevelsData[j].stratLocId == this.oilFieldsParameters[i].connectedStratLocId && this.playerData.currentLevelsData[j].levelType == LevelType.DefendOilWellLocation)
				{
					flag = true;
				}
			}
			if (!flag)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(this.oilFieldPrefab, Vector3.zero, Quaternion.identity);
				OilFieldIcon component = gameObject.transform.GetComponent<OilFieldIcon>();
				component.thisTransform.parent = this.oilFieldContainer;
				zero = this.SetRandomOffset(this.GetConnectedStratLocId(this.oilFieldsParameters[i].oilFieldId));
				component.thisTransform.localPosition = new Vector3(this.oilFieldsParameters[i].oilFieldLocationOnMap.x, this.oilFieldsParameters[i].oilFieldLocationOnMap.y, 0f) + new Vector3(zero.x, zero.y, 0f);
				component.spriteRenderer.sprite = this.oilwell_icon_blueSprite;
				component.oilfieldId = this.oilFieldsParameters[i].oilFieldId;
				component.tribuneDuration = this.oilFieldsParameters[i].oilDuration;
				component.tribuneAmount = this.oilFieldsParameters[i].oilAmount;
				if (this.isOilFieldPresent(this.oilFieldsParameters[i].oilFieldId))
				{
					component.spriteRenderer.sprite = this.oilwell_icon_whiteSprite;
					if (!this.OGHNMDKGHHH(this.oilFieldsParameters[i].oilFieldId))
					{
						component.fuelbar.thisGameObj.SetActive(true);
					}
					this.listOfoilFieldsIcons.Add(component);
				}
			}
		}
		// The tutorial icon sits at the tutorial field location plus the tutorial location
		// position, with no random offset. At progress exactly 9 it is created only when
		// tutedefendOilFiled is set, and it stays blue.
		if (this.playerData.tutedefendOilFiled || this.playerData.playerProgress < 9)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.oilFieldPrefab, Vector3.zero, Quaternion.identity);
			OilFieldIcon component = gameObject.GetComponent<OilFieldIcon>();
			component.thisTransform.parent = this.oilFieldContainer;
			zero = this.TuteStratLocParameter.stratLocLocationOnMap;
			component.thisTransform.localPosition = new Vector3(this.TuteOilFieldsParameters.oilFieldLocationOnMap.x, this.TuteOilFieldsParameters.oilFieldLocationOnMap.y, 0f) + new Vector3(zero.x, zero.y, 0f);
			component.spriteRenderer.sprite = this.oilwell_icon_blueSprite;
			component.oilfieldId = this.TuteOilFieldsParameters.oilFieldId;
			component.tribuneDuration = this.TuteOilFieldsParameters.oilDuration;
			component.tribuneAmount = this.TuteOilFieldsParameters.oilAmount;
			this.oilFieldTutScript = component;
			// The white sprite and tuteOilIconTrans are set only above progress 9, so at lower
			// progress tuteOilIconTrans isn't assigned here.
			if (this.playerData.playerProgress > 9)
			{
				component.spriteRenderer.sprite = this.oilwell_icon_whiteSprite;
				if (this.playerData.tutedefendOilFiled)
				{
					component.fuelbar.thisGameObj.SetActive(true);
				}
				this.tuteOilIconTrans = gameObject.transform;
			}
		}
	}
	/// <summary>
	/// Scales the loot by the fraction of time still left and truncates toward zero. For example,
	/// loot 200, currTime 30 and maxTime 120 gives 200 × 0.75 = 150. A currTime past maxTime gives
	/// a negative result.
	/// </summary>
	private int TankerLootRecalculation(float currTime, float maxTime, int lootamt)
	{
		int result = 0;
		result = (int)(lootamt * (1f - currTime / maxTime));
		return result;
	}
	/// <summary>
	/// Returns 0 when no location has this id.
	/// </summary>
	private int FindTierNoUsingStratloc(int stratLocId)
	{
		int num = this.stratLocParameters.Length;
		for (int i = 0; i < num; i++)
		{
			if (stratLocId == this.stratLocParameters[i].stratLocId)
			{
				return this.stratLocParameters[i].tierNo;
			}
		}
		return 0;
	}
	/// <summary>
	/// Returns the seconds elapsed since the field's last tribute, using local time. For example,
	/// 90 minutes ago gives 5400.
	/// </summary>
	private float FindRemainingTime(int oilfieldtype, float MaxTime)
	{
		int count = this.playerData.playerOilFields.Count;
		for (int i = 0; i < count; i++)
		{
			if (oilfieldtype == this.playerData.playerOilFields[i].oilFieldId)
			{
				TimeSpan timeSpan = DateTime.Now.Subtract(this.playerData.playerOilFields[i].lastTribunetime);

				// Anything older than 30 days is reported as MaxTime instead of the raw seconds.
				if ((timeSpan.TotalDays > 30.0))
				{
					return MaxTime;
				}
				return (float)timeSpan.TotalSeconds;
			}
		}
		// An id the player doesn't own gives 1.
		return 1f;
	}
	/// <summary>
	/// Handles the popups in a fixed order: oil, money, then vessel info. Only the first active one
	/// is handled. With none active, it goes back from the multiplayer game selection screen.
	/// </summary>
	public void OnTouchEnd()
	{
		this.nowTouchBegain = true;
		if (this.PopUpdontHaveEnoughtOil.activeInHierarchy)
		{
			this.PopUpdontHaveEnoughtOil.SetActive(true);
			this.PopupOpen = false;
			this.blackBG.enabled = true;
		}
		else if (this.PopUpDontHaveEnoghtMoney.activeInHierarchy)
		{
			this.PopUpDontHaveEnoghtMoney.SetActive(false);
			this.PopupOpen = true;
			this.blackBG.enabled = true;
		}
		else if (this.PopUpVesselInfo.activeInHierarchy)
		{
			this.PopUpVesselInfo.SetActive(true);
			this.PopupOpen = false;
			this.blackBG.enabled = false;
		}
		else
		{
			this.BackButtonOnMultiplayerGameSelectionScreen();
		}
	}
	/// <summary>
	/// Steps the saved game type by 2 and pushes the new value to the player-count UI.
	/// </summary>
	public void GameTypeRightArrowClick()
	{
		this.SavedGameTypeInTheGlobalMenu += 2;
		this.SetMaxNoOfPlayersToUI(this.SavedGameTypeInTheGlobalMenu);
	}
	/// <summary>
	/// Flips the setting, mirrors it on the switch sprite and saves on every tap.
	/// </summary>
	public void viewLimitingCameraButton()
	{
		if (this.gameplaySettingData.targetLeadingSubmarines)
		{
			this.gameplaySettingData.targetLeadingSubmarines = false;
			this.viewLimitingCameraSprite.spriteName = "switch_off";
		}
		else
		{
			this.gameplaySettingData.targetLeadingSubmarines = true;
			this.viewLimitingCameraSprite.spriteName = "switch_on";
		}
		this.SaveGameplaySettings();
	}
	/// <summary>
	/// Both limits must hold. Screen.width / 10 uses integer division, so a 1085 px wide screen
	/// allows 108 px of movement.
	/// </summary>
	private bool IsTap(float timeBegain, float timeEnd, Vector3 posBegian, Vector3 posEnd)
	{
		bool result = false;
		if (timeEnd - timeBegain <= this.taptime && Vector3.Distance(posBegian, posEnd) <= Screen.width / 10)
		{
			result = true;
		}
		return result;
	}
	/// <summary>
	/// Uses the same popup order as OnTouchEnd but starts the touch by clearing nowTouchBegain.
	/// </summary>
	public void OnTouchBegain()
	{
		this.nowTouchBegain = false;
		if (this.PopUpdontHaveEnoughtOil.activeInHierarchy)
		{
			this.PopUpdontHaveEnoughtOil.SetActive(true);
			this.PopupOpen = false;
			this.blackBG.enabled = true;
		}
		else if (this.PopUpDontHaveEnoghtMoney.activeInHierarchy)
		{
			this.PopUpDontHaveEnoghtMoney.SetActive(false);
			this.PopupOpen = true;
			this.blackBG.enabled = false;
		}
		else if (this.PopUpVesselInfo.activeInHierarchy)
		{
			this.PopUpVesselInfo.SetActive(false);
			this.PopupOpen = false;
			this.blackBG.enabled = true;
		}
		else
		{
			this.BackButtonOnMultiplayerGameSelectionScreen();
		}
	}
	/// <summary>
	/// The rate is oil per 100 dollars. It falls linearly as totalDollarEchange grows and is
	/// floored at 15. For example, max 10000, total 2000, upper 50 and lower 10 gives 0.8 × 50 + 10
	/// = 50.
	/// </summary>
	public void ExchangeDollarToOil()
	{
		if (this.playerData.dollars >= 100)
		{
			int num = (int)((this.maxOilOrDollarExchangeValue - playerData.totalDollarEchange) / this.maxOilOrDollarExchangeValue * this.upperLimitExchange + this.lowerLimitExchange);
			if (num < 15)
			{
				num = 15;
			}
			// The full path always spends exactly 100 dollars. totalOilExchange is clamped at 0
			// and totalDollarEchange is capped at the maximum, so the rate stays within its range.
			this.playerData.dollars -= 100;
			this.playerData.oil += num;
			this.playerData.totalOilExchange -= 100;
			this.playerData.totalDollarEchange += 100;
			if (this.playerData.totalOilExchange < 0)
			{
				this.playerData.totalOilExchange = 0;
			}
			if (playerData.totalDollarEchange > this.maxOilOrDollarExchangeValue)
			{
				this.playerData.totalDollarEchange = (int)this.maxOilOrDollarExchangeValue;
			}
			this.SavePlayerData();
			this.UpdateOilAndMoneyLabel();
			this.SetDollorOilExchangeValue();
			this.oilLabelExchangeAnimator.SetTrigger("now");
			this.DollarExchangeRateAnimator.SetTrigger("now");
		}
		else
		{
			// With no dollars, it plays the dollar label animation and changes nothing.
			if (this.playerData.dollars <= 0)
			{
				this.dollarLabelExchangeAnimator.SetTrigger("now");
				return;
			}
			// With 1 to 99 dollars, it converts all of them. The oil gained is dollars divided by
			// the rate using integer division, raised to at least 1. For example, 40 dollars at
			// rate 50 gives 0, which is raised to 1.
			int num2 = (int)((this.maxOilOrDollarExchangeValue - playerData.totalDollarEchange) / this.maxOilOrDollarExchangeValue * this.upperLimitExchange + this.lowerLimitExchange);

			if (num2 < 15)
			{
				num2 = 15;
			}
			int num3 = this.playerData.dollars;
			float num4 = num3 / num2;
			this.playerData.dollars = 0;

			if (num4 <= 0f)
			{
				num4 = 1f;
			}

			this.playerData.oil += (int)num4;

			// Both totals still move by a full 100 here, the same as in the full exchange.
			this.playerData.totalOilExchange -= 100;
			this.playerData.totalDollarEchange += 100;
			if (this.playerData.totalOilExchange < 0)
			{
				this.playerData.totalOilExchange = 0;
			}
			if (playerData.totalDollarEchange > this.maxOilOrDollarExchangeValue)
			{
				this.playerData.totalDollarEchange = (int)this.maxOilOrDollarExchangeValue;
			}
			this.SavePlayerData();
			this.UpdateOilAndMoneyLabel();
			this.SetDollorOilExchangeValue();
			this.oilLabelExchangeAnimator.SetTrigger("now");
			this.DollarExchangeRateAnimator.SetTrigger("now");
		}
	}
	/// <summary>
	/// The message is used as a localisation term, not as display text.
	/// </summary>
	public void ShowMessagePopUp(string mess)
	{
		this.messagePopUpLabel.mTerm = mess;
		this.messagePopUp.SetActive(true);
		this.PopupOpen = true;
		this.blackBG.enabled = true;
	}
	/// <summary>
	/// Ignores ids already owned, so there are no duplicates. A new entry starts its tribute timer
	/// at the current local time.
	/// </summary>
	private void AddToOilFieldList(int ofId)
	{
		if (!this.isOilFieldPresent(ofId))
		{
			OilFieldData item = new OilFieldData
			{
				oilFieldId = ofId,
				lastTribunetime = DateTime.Now
			};
			this.playerData.playerOilFields.Add(item);
		}
	}

	/// <summary>
	/// Only selects tier 1, which also refreshes the vessel list and rooms.
	/// </summary>
	private void SetServerEndPoints()
	{
		this.Tier1ButtonTapped();
	}
	/// <summary>
	/// Flips the fish setting, updates the switch sprite and saves.
	/// </summary>
	public void fishOnButton()
	{
		if (this.graphicSettingData.fishOn)
		{
			this.graphicSettingData.fishOn = false;
			this.fishOnSprite.spriteName = "switch_off";
		}
		else
		{
			this.graphicSettingData.fishOn = true;
			this.fishOnSprite.spriteName = "switch_on";
		}
		this.SaveGraphicSettings();
	}
	/// <summary>
	/// Progress 8 or below loads the mission directly, with no oil or vessel check and no
	/// transition. Progress 15 and 16 load with a transition and skip both checks. Any other
	/// progress needs enough oil and at least one suitable vessel.
	/// </summary>
	public void OkPlayMissionBrief()
	{
		this.PopUpMissonBriefing.SetActive(false);
		this.blackBG.enabled = false;
		if (this.playerData.playerProgress > 8)
		{
			if (this.playerData.playerProgress == 15)
			{
				this.somebuttonClicked = true;
				this.SwitchOffButtons(new Vector3(1f, 1f, 1f));
				this.LoadMissionWithTransition();
				this.LoadButton.SetActive(false);
				this.PopupOpen = false;
				this.mapAndCloud.SetActive(false);
				return;
			}
			if (this.playerData.playerProgress == 16)
			{
				this.somebuttonClicked = true;
				this.SwitchOffButtons(new Vector3(1f, 1f, 1f));
				this.LoadMissionWithTransition();
				this.LoadButton.SetActive(false);
				this.PopupOpen = false;
				this.mapAndCloud.SetActive(false);
				return;
			}
			
			if (this.playerData.oil >= this.GetOilRequiredForLevel())
			{
				if (this.getVeselCountAccordingToLevel() > 0)
				{
					this.somebuttonClicked = true;
					this.SwitchOffButtons(new Vector3(1f, 1f, 1f));
					this.LoadMissionWithTransition();
					this.LoadButton.SetActive(false);
					this.PopupOpen = false;
					this.mapAndCloud.SetActive(false);
					return;
				}
				// No matching vessel opens the missing-vessel popup, choosing ship or submarine
				// wording from the level's attack type.
				this.somebuttonClicked = true;
				this.PopupDontHaveEnoughVesselsAndExplaination(this.doesTheTypeOfAttackOfLevelIsSurface());
				this.PopupOpen = true;
				return;
			}
			else
			{
				this.somebuttonClicked = true;

				// When a rewarded video is available its button is shown. Otherwise the holder
				// moves to −112.5 on x.
				if(PluginManager.manager && PluginManager.manager.IsVideoAdAvailable())
				{
					NGUITools.SetActive(this.videoAdButton, true);
					this.dontHaveEnoughOilButtonHolder.localPosition = new Vector3(0f, 0f, 0f);
				}
				else
				{
					NGUITools.SetActive(this.videoAdButton, false);
					this.dontHaveEnoughOilButtonHolder.localPosition = new Vector3(-112.5f, 0f, 0f);
				}

				this.PopUpDontHaveEnoghtOilSetActiveTrue();
				return;
			}
		}
		else
		{
			this.somebuttonClicked = true;
			this.LoadMission();
			this.PopupOpen = false;
			this.mapAndCloud.SetActive(false);
		}
	}
	/// <summary>
	/// Returns the first level of the requested type at the first location with this id. It returns
	/// null when none matches, so callers must check for null.
	/// </summary>
	private LevelParameters FindLevelParametersUsingStrategicLocationIdAndLevelType(int stratLocId, LevelType level)
	{
		int num = this.stratLocParameters.Length;
		int count;
		for (int i = 0; i < num; i++)
		{
			if (this.stratLocParameters[i].stratLocId == stratLocId)
			{
				count = this.stratLocParameters[i].levelParameters.Count;
				int j = 0;
				while (j < count)
				{
					if (this.stratLocParameters[i].levelParameters[j].levelType == level)
					{
						return this.stratLocParameters[i].levelParameters[j];
					}
					j++;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// True when the player owns the location with this id.
	/// </summary>
	private bool CheckForPlayerWhenProgIs15(int StratLocID)
	{
		int count = this.playerData.playerStratLocs.Count;
		for (int i = 0; i < count; i++)
		{
			if (this.playerData.playerStratLocs[i].stratLocId == StratLocID)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// True selects ship wording and sprites, false selects submarine ones.
	/// </summary>
	private void PopupDontHaveEnoughVesselsAndExplaination(bool ThisvesselisShipOrSubamarine)
	{
		if (ThisvesselisShipOrSubamarine)
		{
			this.headingDontVessel.mTerm = "DONT'T HAVE SHIP";
			this.vesselSilhouette.spriteName = "ship_silhouette";
			this.vesselBuyButtonSprite.spriteName = "ship_icon";
		}
		else
		{
			this.headingDontVessel.mTerm = "DONT'T HAVE SUBMARINE";
			this.vesselSilhouette.spriteName = "submarine_silhouette";
			this.vesselBuyButtonSprite.spriteName = "submarine_icon";
		}
		this.PopUpDontHaveEnoughVessel.SetActive(true);
		this.blackBG.enabled = true;
		this.PopupOpen = true;
	}
	/// <summary>
	/// Moves the tick mark to the first island slot and records PortRoland as the game area.
	/// </summary>
	public void IslandOneChosen()
	{
		this.tickMarkHolder.localPosition = new Vector3(-235f, 0f, 0f);
		this.playerDataMultiplayer.chosenGameArea = GameArea.PortRoland;
	}
	public void ReZortGameTypeTapped()
	{
		this.tickMarkHolder.localPosition = new Vector3(1862f, 1168f, 210f);
		this.playerDataMultiplayer.chosenGameArea = GameArea.ReZortTrade;
	}

	/// <summary>
	/// Shown only above progress 16. The chain checks the smallest location count first: fewer than
	/// 2 locations needs over 1000 dollars, and each extra location adds 500, up to fewer than 6
	/// needing over 3000. For example, 3 locations with 2200 dollars shows the hand, while 6 or
	/// more never does.
	/// </summary>
	private void ShowBuyVesselHand()
	{
		if (this.playerData != null && this.playerData.playerProgress > 16)
		{
			int count = this.playerData.playerStratLocs.Count;
			if (count < 2 && this.playerData.dollars > 1000)
			{
				this.buyVesselsHandIcon.enabled = true;
			}
			else if (count < 3 && this.playerData.dollars > 1500)
			{
				this.buyVesselsHandIcon.enabled = true;
			}
			else if (count < 4 && this.playerData.dollars > 2000)
			{
				this.buyVesselsHandIcon.enabled = true;
			}
			else if (count < 5 && this.playerData.dollars > 2500)
			{
				this.buyVesselsHandIcon.enabled = true;
			}
			else if (count < 6 && this.playerData.dollars > 3000)
			{
				this.buyVesselsHandIcon.enabled = true;
			}
			else
			{
				this.buyVesselsHandIcon.enabled = false;
			}
		}
		else
		{
			this.buyVesselsHandIcon.enabled = false;
		}
		if (this.buyVesselsHandIcon.enabled)
		{
			// PingPong bounces between 0 and 25 at 75 units per second, so one round trip takes
			// 2/3 s. It uses unscaled time, so the hand keeps moving while the game is paused.
			this.buyVesselsHandIconHolder.localPosition = new Vector3(-200f, -37.5f, 0f) + MenuConstants.pingPongOffsetLimit * Mathf.PingPong(Time.unscaledTime * 75f, 25f);
		}
	}
	/// <summary>
	/// Records FishingVillage and moves the tick mark to the middle slot.
	/// </summary>
	public void IslandTwoChosen()
	{
		this.tickMarkHolder.localPosition = new Vector3(0f, 0f, 0f);
		this.playerDataMultiplayer.chosenGameArea = GameArea.FishingVillage;
	}
	/// <summary>
	/// Sets both chosenTierNo and the multiplayer tier to 1, then shows the tier-1 vessel buttons
	/// and refreshes the room list.
	/// </summary>
	public void Tier1ButtonTapped()
	{
		this.tier1BG.enabled = true;
		this.tier2BG.enabled = false;
		this.tier3BG.enabled = false;
		this.chosenTierNo = 1;
		this.playerDataMultiplayer.tierNo = 1;
		this.tier1Icon.spriteName = this.tier1_tabSprite;
		this.tier2Icon.spriteName = this.tier2_tabSprite;
		this.tier3Icon.spriteName = this.tier2_tabSprite;
		this.ShowVesselButtonList(this.tier1VesselButtons);
		this.ShowRooms();
	}
	/// <summary>
	/// Remembers which screen was open, so leaving the store can return to it. Only the first
	/// active screen is handled, in the order map, vessel section, vessel buy, multiplayer. The map
	/// and cloud are hidden and the blur is shown in every case.
	/// </summary>
	public void IapoilLabel()
	{
		UnityEngine.Debug.Log ("Inside IapoilLabel function");
		if (this.playerData.playerProgress == 1)
		{
			this.pointingHandGameObj.SetActive(false);
		}
		if (this.mapGO.activeInHierarchy)
		{
			this.screenStateBeforeIAP = ScreenState.MapScreen;
			this.PopUpDontHaveEnoghtMoney.SetActive(false);
			this.mapGO.SetActive(false);
			this.mapGoUI.SetActive(false);
			this.iapScreen.SetActive(true);
			this.PopupOpen = false;
		}
		else if (this.vesselSectionScreen.activeInHierarchy)
		{
			this.screenStateBeforeIAP = ScreenState.VesselSectionScreen;
			this.PopUpDontHaveEnoghtMoney.SetActive(false);
			this.vesselSectionScreen.SetActive(false);
			this.iapScreen.SetActive(true);
			this.PopupOpen = false;
		}
		else if (this.vesselBuyScreen.activeInHierarchy)
		{
			this.screenStateBeforeIAP = ScreenState.VesselBuyScreen;
			this.PopUpDontHaveEnoghtMoney.SetActive(false);
			this.vesselBuyScreen.SetActive(false);
			this.iapScreen.SetActive(true);
			this.PopupOpen = false;
		}
		else if (this.multiplayerSelectionScreen.activeInHierarchy)
		{
			this.CloseLobbyPopup();
			this.screenStateBeforeIAP = ScreenState.MultiplayerScreen;
			this.PopUpDontHaveEnoghtMoney.SetActive(false);
			this.multiplayerSelectionScreen.SetActive(false);
			this.iapScreen.SetActive(true);
			this.PopupOpen = false;
		}
		this.mapAndCloud.SetActive(false);
		this.BlurrBg.SetActive(true);
	}
	/// <summary>
	/// Takes the same snapshot as SaveLastGameInfo, but as comma-separated lists. Each oil field id
	/// has 100 subtracted before it is written.
	/// </summary>
	public void OnGuiinitialization()
	{
		this.oldMoney = this.playerData.dollars;
		this.oldOil = this.playerData.oil;
		this.oldProgress = this.playerData.playerProgress;
		this.oldPlayerThanked = this.playerData.playerThanked;
		this.oldPlayerStratLocations = string.Empty;
		if (this.playerData.playerStratLocs.Count > 0)
		{
			for (int i = 0; i < this.playerData.playerStratLocs.Count; i++)
			{
				this.oldPlayerStratLocations = this.oldPlayerStratLocations + this.playerData.playerStratLocs[i].stratLocId + ",";
			}
		}
		this.oldOilFields = string.Empty;
		if (this.playerData.playerOilFields.Count > 0)
		{
			for (int i = 0; i < this.playerData.playerOilFields.Count; i++)
			{
				this.oldOilFields = this.oldOilFields + (this.playerData.playerOilFields[i].oilFieldId - 100) + ",";
			}
		}
	}
	/// <summary>
	/// The first pass keeps open, visible, non-full rooms whose "t" property equals the player's
	/// tier. It picks the one with the fewest free slots, so tier-1 rooms with 3 and 1 free slots
	/// give the latter.
	/// </summary>
	public void QuickGameTapped()
	{
		this.allowPhotonToReset = false;
		this.rSelected = -1;
		RoomInfo[] array = PhotonNetwork.GetRoomList();
		int num = array.Length;
		RoomInfo gamesRoom = null;
		int num2 = 2147483647;
		for (int i = 0; i < num; i++)
		{
			RoomInfo gamesRoom2 = array[i];
			if (gamesRoom2.IsOpen && gamesRoom2.IsVisible && gamesRoom2.PlayerCount < gamesRoom2.MaxPlayers)
			{
				int num3 = (int)gamesRoom2.CustomProperties["t"];
				if (this.playerDataMultiplayer.tierNo == num3 && num2 > gamesRoom2.MaxPlayers - gamesRoom2.PlayerCount)
				{
					num2 = gamesRoom2.MaxPlayers - gamesRoom2.PlayerCount;
					gamesRoom = gamesRoom2;
				}
			}
		}
		// The second pass ignores tier and picks the most nearly full room. rSelected is updated
		// with each better room, so it ends as that room's tier, or −1 when it matches the
		// player's tier.
		if (gamesRoom == null)
		{
			num2 = 2147483647;
			for (int i = 0; i < num; i++)
			{
				RoomInfo gamesRoom3 = array[i];
				if (gamesRoom3.IsOpen && gamesRoom3.IsVisible && gamesRoom3.PlayerCount < gamesRoom3.MaxPlayers && num2 > gamesRoom3.MaxPlayers - gamesRoom3.PlayerCount)
				{
					num2 = gamesRoom3.MaxPlayers - gamesRoom3.PlayerCount;
					gamesRoom = gamesRoom3;
					int num3 = (int)gamesRoom3.CustomProperties["t"];

					if (num3 != this.playerDataMultiplayer.tierNo)
					{
						this.rSelected = num3;
					}
					else
					{
						this.rSelected = -1;
					}
				}
			}
		}

		// With no room found, it creates a tier-1 room. On both paths, too little oil only sets
		// allowPhotonToReset, and the create or join still goes ahead.
		if (gamesRoom == null)
		{
			if (this.costEnter > this.playerData.oil)
			{
				this.allowPhotonToReset = true;
			}
			this.playerDataMultiplayer.tierNo = 1;
			this.rSelected = 1;
			this.ToggleMPRoomJoiningWaitScreen(true);
			MultiplayerManager.manager.CreateRoom(this.SavedGameTypeInTheGlobalMenu, this.playerDataMultiplayer.tierNo, this.playerDataMultiplayer.chosenGameArea);
		}
		else
		{
			if (this.costEnter > this.playerData.oil)
			{
				this.allowPhotonToReset = true;
			}
			this.ToggleMPRoomJoiningWaitScreen(true);
			MultiplayerManager.manager.JoinRoom(gamesRoom);
		}
	}
	/// <summary>
	/// Flips the underwater plants setting, updates the switch sprite and saves.
	/// </summary>
	public void underWaterPlantsOnButton()
	{
		if (this.graphicSettingData.underWaterPlantsOn)
		{
			this.graphicSettingData.underWaterPlantsOn = false;
			this.underWaterPlantsOnSprite.spriteName = "switch_off";
		}
		else
		{
			this.graphicSettingData.underWaterPlantsOn = true;
			this.underWaterPlantsOnSprite.spriteName = "switch_on";
		}
		this.SaveGraphicSettings();
	}
	/// <summary>
	/// Does nothing unless the plugin exists and a video ad is ready. The reward amount is the
	/// current level's required oil.
	/// </summary>
	public void WatchAdForOil()
	{
		if (PluginManager.manager && PluginManager.manager.IsVideoAdAvailable())
		{
			PluginManager.manager.ShowRewardedAdForOil(this.currentLevelReqOil);
		}
	}
	/// <summary>
	/// Returns the fleet type of the level now being played, or None when its location or level
	/// type isn't found.
	/// </summary>
	private FleetType CheckPlayerVesselCountUsingLevel()
	{
		int num = this.stratLocParameters.Length;
		for (int i = 0; i < num; i++)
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
	/// <summary>
	/// Any counts all vessel classes. Submarine and Ship count the lists filtered by the two
	/// helpers. None gives 0, which sends OkPlayMissionBrief to the missing-vessel popup.
	/// </summary>
	private int getVeselCountAccordingToLevel()
	{
		int result = 0;
		FleetType aVesselType = this.CheckPlayerVesselCountUsingLevel();
		List<PlayerVesselsOfCertainClass> list_playerVesselsOfAllClasses = this.GetListOfVesselClass();
		if (aVesselType == FleetType.Any)
		{
			result = list_playerVesselsOfAllClasses.Count;
		}
		else if (aVesselType == FleetType.Submarine)
		{
			List<PlayerVesselsOfCertainClass> playerSubmarines = this.FilterPlayerFavoriteVesselClasses(list_playerVesselsOfAllClasses);
			result = playerSubmarines.Count;
		}
		else if (aVesselType == FleetType.Ship)
		{
			List<PlayerVesselsOfCertainClass> playerShips = this.RemoveExcludedVessels(list_playerVesselsOfAllClasses);
			result = playerShips.Count;
		}
		return result;
	}
	/// <summary>
	/// Besides hiding the popup and overlay, it marks the lobby as no longer joined.
	/// </summary>
	public void CloseLobbyPopup()
	{
		this.lobbyPopup.SetActive(false);
		this.PopupOpen = false;
		this.blackBG.enabled = false;
		this.isLobbyJoined = false;
	}
	/// <summary>
	/// Returns the first index whose threshold exceeds prog, which assumes ascending thresholds.
	/// With thresholds {100, 300, 600}, prog 250 gives 1 and prog 700 gives the last index, 2. An
	/// empty array gives −1.
	/// </summary>
	private int GetProgressionValue(int prog)
	{
		int result = 0;
		for (int i = 0; i < this.progressionXps.Length; i++)
		{
			if (prog < this.progressionXps[i])
			{
				return i;
			}
		}
		return this.progressionXps.Length - 1;
	}
}
