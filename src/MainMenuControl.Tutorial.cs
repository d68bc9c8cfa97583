/*
 * Drives the main-menu tutorial and several menu helpers for the partial MainMenuControl class.
 * The tutorial methods read playerData.playerProgress and which screens are active, then either
 * place a pointing hand or call FocusOnPointTute to highlight a target with a localized message,
 * turning mapPanning off while that overlay shows. Lookup helpers scan stratLocParameters,
 * vesselParameters and progressionXps by linear search or index. Other methods close popups,
 * reload the Menu scene, create story-mission buttons on the map and enable the start button by
 * fleet size. addPreviousMission stores the last button it creates in CBLHFHOCBNC, which the
 * progress-1 hand and several focus steps then target.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MainMenuControl : MonoBehaviour
{

	//initial steps for sneaking tutorial
	void tutorialStep1or2 ()
	{

		//avoid tutorial initalization in multiplayer
		if (GameManager.isMultiplayerGame) {
			// In a multiplayer game the method returns before any hand is placed or hidden.
			return;
		}
		// At progress 1 the hand sits 20 units below the CBLHFHOCBNC button, converted from world
		// to NGUI screen space, and map panning is stopped so the target stays under it.
		if (playerData.playerProgress == 1) {
			Vector3 poston = WorldToNguiScreenPoint (CBLHFHOCBNC.thisTransform.position) + new Vector3 (0, -20, 0);
			pointingHandGameObj.SetActive (true);
			pointingHandTrans.localPosition = poston;
			mapPanning = false;
		}
		// Progress 15 guides fleet selection: with no vessel chosen the hand points at
		// (-275,-200); with one it moves to (75,-200) and LoadButton is hidden so a second must be
		// picked; with two or more LoadButton returns and the hand turns -90 degrees toward
		// (490,320).
		if (playerData.playerProgress == 15) {
			if (vesselSectionScreen.activeInHierarchy) {
				if (playerData.playerFleetForLevel.Count == 0) {
					pointingHandGameObj.SetActive (true);
					pointingHandTrans.localPosition = new Vector3 (-275, -200f, 0);
					pointingHandTrans.localEulerAngles = new Vector3 (0, 0, 0);
				} else if (playerData.playerFleetForLevel.Count == 1) {
					LoadButton.SetActive (false);
					pointingHandGameObj.SetActive (true);
					pointingHandTrans.localPosition = new Vector3 (75, -200f, 0);
					pointingHandTrans.localEulerAngles = new Vector3 (0, 0, 0);

				} else {
					// This branch only moves and rotates the hand and does not call SetActive, so
					// the hand keeps whatever active state it already had.
					LoadButton.SetActive (true);
					pointingHandTrans.localPosition = new Vector3 (490, 320f, 0);
					pointingHandTrans.localEulerAngles = new Vector3 (0, 0, -90);

				}


			} else {
				// Leaving the vessel section hides the hand; the activeInHierarchy check skips the
				// SetActive call when it is already hidden.
				if (pointingHandGameObj.activeInHierarchy) {
					pointingHandGameObj.SetActive (false);
				}
			}

		} else if (playerData.playerProgress == 16) {
			if (vesselSectionScreen.activeInHierarchy) {
				// At progress 16 this combined test comes first, so with 2 bought and 0 in the
				// fleet, or 1 and 1, the hand points at (495,-325) and LoadButton stays hidden
				// before the per-count cases below are reached.
				if (playerData.vesselsPlayerHasBought.Count + playerData.playerFleetForLevel.Count == 2) {
					pointingHandGameObj.SetActive (true);
					LoadButton.SetActive (false);
					pointingHandTrans.localPosition = new Vector3 (495, -325, 0);
					pointingHandTrans.localEulerAngles = new Vector3 (0, 180, 90);
				} else if (playerData.playerFleetForLevel.Count == 0) {
					pointingHandGameObj.SetActive (true);
					pointingHandTrans.localPosition = new Vector3 (-275, -200f, 0);
					pointingHandTrans.localEulerAngles = new Vector3 (0, 0, 0);
				} else if (playerData.playerFleetForLevel.Count == 1) {
					LoadButton.SetActive (false);
					pointingHandGameObj.SetActive (true);
					pointingHandTrans.localPosition = new Vector3 (75, -200f, 0);
					pointingHandTrans.localEulerAngles = new Vector3 (0, 0, 0);

				} else {
					LoadButton.SetActive (true);
					pointingHandTrans.localPosition = new Vector3 (490, 320f, 0);
					pointingHandTrans.localEulerAngles = new Vector3 (0, 0, -90);

				}



			} else if (vesselBuyScreen.activeInHierarchy) {
				// On the buy screen, when the confirm popup is open and two vessels are bought,
				// the hand points at the yes button; if that button is not active the hand is
				// hidden instead.
				if (PopUpAreYouSureBuyVessel.activeInHierarchy && playerData.vesselsPlayerHasBought.Count == 2) {
					if (yesSureButton.activeInHierarchy) {
						pointingHandGameObj.SetActive (true);
						pointingHandTrans.localPosition = new Vector3 (345f, -175f, 0);
						pointingHandTrans.localEulerAngles = new Vector3 (180, 0, 180);
					} else {

						if (pointingHandGameObj.activeInHierarchy) {
							pointingHandGameObj.SetActive (false);
						}
					}
				} else if (playerData.vesselsPlayerHasBought.Count == 2) {
					pointingHandGameObj.SetActive (true);
					pointingHandTrans.localPosition = new Vector3 (-400f, -160f, 0);
					pointingHandTrans.localEulerAngles = new Vector3 (0, 0, 90);
				} else {
					pointingHandGameObj.SetActive (true);
					pointingHandTrans.localPosition = new Vector3 (-580f, 330f, 0);
					pointingHandTrans.localEulerAngles = new Vector3 (0, 0, -90);
				}

			} else {

				if (pointingHandGameObj.activeInHierarchy) {
					pointingHandGameObj.SetActive (false);
				}
			}
		} 

	}

	//find maximum index of the player's strat locs
	int getMaxStratLocId ()
	{
		// Returns 0 for an empty list, and a location missing from stratLocParameters also counts
		// as 0 through GetGlobalIndexForStratLoc.
		int maxVal = 0;

		int tempStrLocId;

		int len = playerData.playerStratLocs.Count;

		for (int i = 0; i < len; i++) {

			// The compared value is the position in stratLocParameters, not the stratLocId itself;
			// for example ids mapping to positions 2, 5 and 3 give 5.
			tempStrLocId = GetGlobalIndexForStratLoc (playerData.playerStratLocs [i].stratLocId);

			if (maxVal < tempStrLocId) {
				maxVal = tempStrLocId;
			}

		}
		return maxVal;
	}

	/// <summary>
	/// Scans every entry and keeps the last one whose level CheckIfStratLocLevelIsUnlocked reports
	/// as unlocked, so the result is the unlocked location latest in array order, or null when none
	/// is unlocked.
	/// </summary>
	StratLocParameters doGetStratLocWhereTheAdmiralIs ()
	{

		int len = stratLocParameters.Length;
		StratLocParameters stratLocWhereTheAdmiralIs = null;

		for (int i = 0; i < len; i++) {

			if (CheckIfStratLocLevelIsUnlocked (stratLocParameters [i].stratLocId)) {

				stratLocWhereTheAdmiralIs = stratLocParameters [i];
			}
		}

		return stratLocWhereTheAdmiralIs;
	}



	//Hit play button to restart the scene for focusing in needed point volnurable point
	public void RefreshScene ()
	{

		// Player data is saved before GameGlobals.activePlayerData is cleared, and
		// isBackUpRequried is set before the Menu scene is loaded again.
		SavePlayerDataOnly ();
		isBackUpRequried = true;
		GameGlobals.activePlayerData = null;

		loadingScreenText.text = "RESTORING DATA ...";
		// The loading screen is shown before LoadScene so it covers the menu while the scene
		// reloads.
		laodingScreen.SetActive (true);

		UnityEngine.SceneManagement.SceneManager.LoadScene ("Menu");
	}

	//Ok this button returns back to main screen
	public void OkButtonDontHaveEnoughtOil ()
	{
		// Closes the not-enough-oil popup and clears PopupOpen and the black background, the same
		// pair that doOpenAreYouSurePopUp and doEscape set when opening popups.
		PopUpdontHaveEnoughtOil.SetActive (false);
		PopupOpen = false;
		blackBG.enabled = false;
	}


	public void PerviousInfo ()
	{

		// Does nothing unless at least one of the two previous-info buttons is showing.
		if (!prevInfoButtons [0].activeInHierarchy && !prevInfoButtons [1].activeInHierarchy) {
			return;
		}

		// Each branch steps lastIndexButtonClicked back by one and reopens the info popup for the
		// entry at the new index in the list that matches lastButtonType.
		if (lastButtonType == InfoButtonType.VesselIcon) {

			if (lastIndexButtonClicked - 1 > 0) {
				lastIndexButtonClicked--;
				OpenVesselInfoPopup (listOfVesselIcon [lastIndexButtonClicked].playerVesselsOfcertainClass.vesselClass, InfoButtonType.VesselIcon, lastIndexButtonClicked); 

			} else {
				lastIndexButtonClicked--;
				OpenVesselInfoPopup (listOfVesselIcon [lastIndexButtonClicked].playerVesselsOfcertainClass.vesselClass, InfoButtonType.VesselIcon, lastIndexButtonClicked); 
			}
		

		} else if (lastButtonType == InfoButtonType.VesselHasBought) {
		
			if (lastIndexButtonClicked - 1 > 0) {
				lastIndexButtonClicked--;
				OpenVesselInfoPopup (listOfVesselIconForHasbought [lastIndexButtonClicked].vesselClass, InfoButtonType.VesselHasBought, lastIndexButtonClicked); 

			} else {
				lastIndexButtonClicked--;
				OpenVesselInfoPopup (listOfVesselIconForHasbought [lastIndexButtonClicked].vesselClass, InfoButtonType.VesselHasBought, lastIndexButtonClicked); 
			}

		} else if (lastButtonType == InfoButtonType.buyVessel) {

			// For the buy list the previous entry is reopened through OpenPopUpAccordingly instead
			// of OpenVesselInfoPopup.
			if (lastIndexButtonClicked - 1 > 0) {
				lastIndexButtonClicked--;
				OpenPopUpAccordingly (listOfVesselIconForCanBuy [lastIndexButtonClicked]);
			} else {
				lastIndexButtonClicked--;
				OpenPopUpAccordingly (listOfVesselIconForCanBuy [lastIndexButtonClicked]);
			}

		
		} else if (lastButtonType == InfoButtonType.VesselHolder) {
			// Vessel holders also pass the current vessel's health from vhActive along with its
			// class.
			if (lastIndexButtonClicked - 1 > 0) {
				lastIndexButtonClicked--;
				OpenVesselInfoPopup (vhActive [lastIndexButtonClicked].playerVesselsOfcertainClass.vesselClass, vhActive [lastIndexButtonClicked].currentVessel.vesselHealth, InfoButtonType.VesselHolder, lastIndexButtonClicked); 

			} else {
				lastIndexButtonClicked--;
				OpenVesselInfoPopup (vhActive [lastIndexButtonClicked].playerVesselsOfcertainClass.vesselClass, vhActive [lastIndexButtonClicked].currentVessel.vesselHealth, InfoButtonType.VesselHolder, lastIndexButtonClicked); 
			}
		
		}

	}



	/// <summary>
	/// Linear search returning the first entry whose vesselClass matches; with no match it returns
	/// a newly constructed VesselParameters rather than null.
	/// </summary>
	VesselParameters getVesseleParameterFromClassName (VesselClass claseOfVessel)
	{
		VesselParameters tempVp = new VesselParameters ();

		int len = vesselParameters.Length;
		for (int i = 0; i < len; i++) {

			if (vesselParameters [i].vesselClass == claseOfVessel) {
				tempVp = vesselParameters [i];
				return tempVp;
			}
		}
		return tempVp;
	}

	/// <summary>
	/// Maps a stratLocId to its array position; an unknown id returns 0, the same result as the id
	/// stored first.
	/// </summary>
	int GetGlobalIndexForStratLoc (int tempStratLocId)
	{
		int len = stratLocParameters.Length;
		for (int i = 0; i < len; i++) {
			if (tempStratLocId == stratLocParameters [i].stratLocId) {
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// Each call re-shows the tutorial focus for progress 8, 9, 10 or 15; the message's vertical
	/// offset comes from Mathf.Lerp over the lerp field, e.g. lerp 0.5 at progress 8 gives -325,
	/// halfway between -400 and -250.
	/// </summary>
	void focusOnPointNece (bool islump)
	{
		//start
		if (playerData.playerProgress == 8) {
		
			float ypos = Mathf.Lerp (-400, -250, lerp);
				
			FocusOnPointTute.fucosOnPointTute.FocusOnThisPoint (CBLHFHOCBNC.thisTransform, Vector3.zero, new Vector3 (0, ypos, 0), 600, I2.Loc.LocalizationManager.GetTermTranslation ("TUTORIAL/_TUT_L8_1"), islump, false);
			admiralImage.enabled = true;
			FocusOnPointTute.fucosOnPointTute.msg.labelFont = 30;

			// Map panning is allowed only while the tutorial overlay is hidden; the same toggle
			// follows every FocusOnThisPoint call below.
			if (FocusOnPointTute.fucosOnPointTute.TuteGameObject.activeInHierarchy == true) {
				mapPanning = false;
			} else {
				mapPanning = true;
			}
		
			//king
		} else if (playerData.playerProgress == 9) {
			kingImage.enabled = true;
			float ypos = Mathf.Lerp (-400, -250, lerp);
			// Step one points at the dollar tribune while Tute1done is 0; once that is no longer
			// shown, step two points at CBLHFHOCBNC and sets Sequence1TuteDone, so later calls go
			// straight to the outer DEPGONJNPLN branch.
			if (tut1UiParent != null && !Sequence1TuteDone) {
				
				if (tut1UiParent.dollarTribuneGameObject.activeInHierarchy == true && Tute1done == 0) {
					
					FocusOnPointTute.fucosOnPointTute.FocusOnThisPoint (tut1UiParent.dollarTribuneTransform, Vector3.zero, new Vector3 (0, ypos, 0), 650, I2.Loc.LocalizationManager.GetTermTranslation ("TUTORIAL/_TUT_L9_1"), islump, true);

					FocusOnPointTute.fucosOnPointTute.msg.labelFont = 30;

					if (FocusOnPointTute.fucosOnPointTute.TuteGameObject.activeInHierarchy == true) {
						mapPanning = false;
					} else {
						mapPanning = true;
					}
				} else if (DEPGONJNPLN != null) {

					Sequence1TuteDone = true;
					FocusOnPointTute.fucosOnPointTute.FocusOnThisPoint (CBLHFHOCBNC.thisTransform, Vector3.zero, new Vector3 (0, ypos, 0), 620, I2.Loc.LocalizationManager.GetTermTranslation ("TUTORIAL/_TUT_L9_2"), islump, false);

					FocusOnPointTute.fucosOnPointTute.msg.labelFont = 30;
					if (FocusOnPointTute.fucosOnPointTute.TuteGameObject.activeInHierarchy == true) {
						mapPanning = false;
					} else {
						mapPanning = true;
					}
				}
			
			} else if (DEPGONJNPLN != null) {
			
				FocusOnPointTute.fucosOnPointTute.FocusOnThisPoint (CBLHFHOCBNC.thisTransform, Vector3.zero, new Vector3 (0, ypos, 0), 620, I2.Loc.LocalizationManager.GetTermTranslation ("TUTORIAL/_TUT_L9_2"), islump, false);

				FocusOnPointTute.fucosOnPointTute.msg.labelFont = 30;

				if (FocusOnPointTute.fucosOnPointTute.TuteGameObject.activeInHierarchy == true) {
					mapPanning = false;
				} else {
					mapPanning = true;
				}
			}

		} else if (playerData.playerProgress == 10) {
		
			// With lerp 0.5 this is -380 × 0.95 = -361, and the oil tribune message below scales
			// it by a further 0.9, giving about -325.
			float ypos = Mathf.Lerp (-470, -290, lerp) * 0.95f;
			admiralImage.enabled = true;

			// Same two-step pattern as progress 9, with the oil tribune first and then Tute2Trans
			// at a focus size of 1700 instead of the button.
			if (EHJAGEPLIFO != null && !Sequence1TuteDone) {
			
				if (EHJAGEPLIFO.oilTribuneGameObject.activeInHierarchy == true && Tute1done == 0) {
					FocusOnPointTute.fucosOnPointTute.FocusOnThisPoint (EHJAGEPLIFO.oilTribuneTransform, Vector3.zero, new Vector3 (0, ypos * 0.9f, 0), 650, I2.Loc.LocalizationManager.GetTermTranslation ("TUTORIAL/_TUT_L10_1"), islump, true);

					FocusOnPointTute.fucosOnPointTute.msg.labelFont = 30;

					if (FocusOnPointTute.fucosOnPointTute.TuteGameObject.activeInHierarchy == true) {
						mapPanning = false;
					} else {
						mapPanning = true;
					}
				} else if (DEPGONJNPLN != null) {
					
					Sequence1TuteDone = true;
					FocusOnPointTute.fucosOnPointTute.FocusOnThisPoint (Tute2Trans, Vector3.zero, new Vector3 (0, ypos, 0), 1700, I2.Loc.LocalizationManager.GetTermTranslation ("TUTORIAL/_TUT_L10_2"), islump, false);

					FocusOnPointTute.fucosOnPointTute.msg.labelFont = 30;

					if (FocusOnPointTute.fucosOnPointTute.TuteGameObject.activeInHierarchy == true) {
						mapPanning = false;
					} else {
						mapPanning = true;
					}
				}
			
			} else if (DEPGONJNPLN != null) {
			
				// When EHJAGEPLIFO exists the focus on Tute2Trans is shifted down by 1.5 units;
				// otherwise it is focused with no offset.
				if (EHJAGEPLIFO != null) {
				
					FocusOnPointTute.fucosOnPointTute.FocusOnThisPoint (Tute2Trans, new Vector3 (0, -1.5f, 0), new Vector3 (0, ypos, 0), 1700, I2.Loc.LocalizationManager.GetTermTranslation ("TUTORIAL/_TUT_L10_2"), islump, false);

					FocusOnPointTute.fucosOnPointTute.msg.labelFont = 30;

					if (FocusOnPointTute.fucosOnPointTute.TuteGameObject.activeInHierarchy == true) {
						mapPanning = false;
					} else {
						mapPanning = true;
					}
				} else {

					FocusOnPointTute.fucosOnPointTute.FocusOnThisPoint (Tute2Trans, Vector3.zero, new Vector3 (0, ypos, 0), 1700, I2.Loc.LocalizationManager.GetTermTranslation ("TUTORIAL/_TUT_L10_2"), islump, false);

					FocusOnPointTute.fucosOnPointTute.msg.labelFont = 30;

					if (FocusOnPointTute.fucosOnPointTute.TuteGameObject.activeInHierarchy == true) {
						mapPanning = false;
					} else {
						mapPanning = true;
					}
				}
			}
			//levelSelect	
		} else if (playerData.playerProgress == 15) {
			// At progress 15 the focus is on FocusOn15Trans, shifted 0.7 units right while the
			// level button container is hidden; if FocusOn15Trans is null neither branch runs and
			// mapPanning keeps its previous value.
			if (FocusOn15Trans!=null&&levelButtonContainerGameobject.activeInHierarchy) {
				float ypos = Mathf.Lerp (-440, -270, lerp) * 0.95f;
				admiralImage.enabled = true;
				FocusOnPointTute.fucosOnPointTute.FocusOnThisPoint (FocusOn15Trans, Vector3.zero, new Vector3 (0, ypos, 0), 1700, I2.Loc.LocalizationManager.GetTermTranslation ("TUTORIAL/_TUT_L15_1"), islump, false);

				FocusOnPointTute.fucosOnPointTute.msg.labelFont = 30;

				if (FocusOnPointTute.fucosOnPointTute.TuteGameObject.activeInHierarchy == true) {
					mapPanning = false;
				} else {
					mapPanning = true;
				}

			} else if (FocusOn15Trans!=null&&!levelButtonContainerGameobject.activeInHierarchy) {
				float ypos = Mathf.Lerp (-440, -270, lerp) * 0.95f;
				admiralImage.enabled = true;
				FocusOnPointTute.fucosOnPointTute.FocusOnThisPoint (FocusOn15Trans, new Vector3 (0.7f, 0, 0), new Vector3 (0, ypos, 0), 1700, I2.Loc.LocalizationManager.GetTermTranslation ("TUTORIAL/_TUT_L15_1"), islump, false);

				FocusOnPointTute.fucosOnPointTute.msg.labelFont = 30;

				if (FocusOnPointTute.fucosOnPointTute.TuteGameObject.activeInHierarchy == true) {
					mapPanning = false;
				} else {
					mapPanning = true;
				}
			}
		} else {
			// Any other progress value frees map panning.
			mapPanning = true;
		}


	}

	public void BuyDrumsOfOil ()
	{
		// The purchase is handed off entirely to PluginManager.manager.
		PluginManager.manager.BuyDrumsOfOil ();
	}

	void doOpenAreYouSurePopUp ()
	{
		PopUpAreYouSureBuyVessel.SetActive (true);
		PopupOpen = true;
		blackBG.enabled = true;

	}
		

	/// <summary>
	/// A break-out mission enables LoadButton only when the selected count equals the level's
	/// noOfVessels exactly, e.g. 3 of 3; other level types need at least one.
	/// </summary>
	void doEnableDisableStartMissionButton ()
	{

		if (playerData.currentlyPlayingLevel.levelType == LevelType.BreakOutMission) {

			if (GetListCount () == FindLevelParametersUsingStrategicLocationIdAndLevelType (playerData.currentlyPlayingLevel.stratLocId, playerData.currentlyPlayingLevel.levelType).noOfVessels) {
				LoadButton.SetActive (true);
			} else {
				LoadButton.SetActive (false);
			}


		} else {

			if (GetListCount () <= 0) {
				LoadButton.SetActive (false);
			} else {
				LoadButton.SetActive (true);
			}

		}
	}

	//Want to create Story Mission buttons if needed
	void addPreviousMission ()
	{
		// The break-out story button is created only after the other four story missions are done,
		// so it never appears alongside their buttons; each created button also becomes
		// CBLHFHOCBNC.
		if (playerData.tuteBreakOutMission == false && playerData.tuteConvoyAmbush == true && playerData.tuteConvoyEscort == true && playerData.tutedefendOilFiled == true && playerData.tuteTreasureHuntMission == true) {
			GameObject newButton = Instantiate(levelbuttonPrefab, Vector3.zero, Quaternion.identity);
			ButtonScript tempButtonScript = newButton.transform.GetComponent<ButtonScript> ();
			GameLevelData gLevelData = new GameLevelData ();
			gLevelData.stratLocId = storyMissionParameters [13].connectedStratLocId;
			gLevelData.levelType = LevelType.StoryMission;
			gLevelData.variant = storyMissionParameters [13].storyMissionId;
			tempButtonScript.UpdateObjectPosAndData (levelButtonContainer, storyMissionParameters [13].storyMissionLoctionOnMap, gLevelData);
			newButton.transform.GetComponent<SpriteRenderer> ().sprite = BreakOutMissionSprite;
			allMissionButton.Add (tempButtonScript);
			CBLHFHOCBNC = tempButtonScript;

		}


		// The four checks run in the order ambush, escort, defend, treasure hunt, so when several
		// are unfinished CBLHFHOCBNC ends as the last one created, e.g. the treasure hunt button;
		// each reads storyMissionParameters at a fixed index.
		if (playerData.tuteConvoyAmbush == false) {
			GameObject newButton = Instantiate(levelbuttonPrefab, Vector3.zero, Quaternion.identity);
			ButtonScript tempButtonScript = newButton.transform.GetComponent<ButtonScript> ();
			GameLevelData gLevelData = new GameLevelData ();
			gLevelData.stratLocId = storyMissionParameters [10].connectedStratLocId;
			gLevelData.levelType = LevelType.StoryMission;
			gLevelData.variant = storyMissionParameters [10].storyMissionId;
			tempButtonScript.UpdateObjectPosAndData (levelButtonContainer, storyMissionParameters [10].storyMissionLoctionOnMap, gLevelData);
			newButton.transform.GetComponent<SpriteRenderer> ().sprite = ConvoyAmbushSprite;
			allMissionButton.Add (tempButtonScript);
			CBLHFHOCBNC = tempButtonScript;
		}


		if (playerData.tuteConvoyEscort == false) {
			GameObject newButton = Instantiate(levelbuttonPrefab, Vector3.zero, Quaternion.identity);
			ButtonScript tempButtonScript = newButton.transform.GetComponent<ButtonScript> ();
			GameLevelData gLevelData = new GameLevelData ();
			gLevelData.stratLocId = storyMissionParameters [11].connectedStratLocId;
			gLevelData.levelType = LevelType.StoryMission;
			gLevelData.variant = storyMissionParameters [11].storyMissionId;
			tempButtonScript.UpdateObjectPosAndData (levelButtonContainer, storyMissionParameters [11].storyMissionLoctionOnMap, gLevelData);
			newButton.transform.GetComponent<SpriteRenderer> ().sprite = ConvoyEscortSprite;
			allMissionButton.Add (tempButtonScript);
			CBLHFHOCBNC = tempButtonScript;
		}


		if (playerData.tutedefendOilFiled == false) {
			GameObject newButton = Instantiate(levelbuttonPrefab, Vector3.zero, Quaternion.identity);
			ButtonScript tempButtonScript = newButton.transform.GetComponent<ButtonScript> ();
			GameLevelData gLevelData = new GameLevelData ();
			gLevelData.stratLocId = storyMissionParameters [9].connectedStratLocId;
			gLevelData.levelType = LevelType.StoryMission;
			gLevelData.variant = storyMissionParameters [9].storyMissionId;
			tempButtonScript.UpdateObjectPosAndData (levelButtonContainer, storyMissionParameters [9].storyMissionLoctionOnMap, gLevelData);
			newButton.transform.GetComponent<SpriteRenderer> ().sprite = DefendOilWellLocationSprite;
			// Only the defend mission button turns on its back-light effect.
			tempButtonScript.backLightEffectDefend.gameObject.SetActive (true);
			allMissionButton.Add (tempButtonScript);
			CBLHFHOCBNC = tempButtonScript;
		}


		if (playerData.tuteTreasureHuntMission == false) {
			GameObject newButton = Instantiate(levelbuttonPrefab, Vector3.zero, Quaternion.identity);
			ButtonScript tempButtonScript = newButton.transform.GetComponent<ButtonScript> ();
			GameLevelData gLevelData = new GameLevelData ();
			gLevelData.stratLocId = storyMissionParameters [12].connectedStratLocId;
			gLevelData.levelType = LevelType.StoryMission;
			gLevelData.variant = storyMissionParameters [12].storyMissionId;
			tempButtonScript.UpdateObjectPosAndData (levelButtonContainer, storyMissionParameters [12].storyMissionLoctionOnMap, gLevelData);
			newButton.transform.GetComponent<SpriteRenderer> ().sprite = TreasureHuntMissionSprite;
			allMissionButton.Add (tempButtonScript);
			CBLHFHOCBNC = tempButtonScript;
		}

	}

	/// <summary>
	/// Closes the first open popup in this priority order; only when none of them is open does it
	/// show an interstitial ad, if PluginManager.manager exists, and open the quit popup.
	/// </summary>
	void doEscape ()
	{
		
		if (rateUsPopup.activeInHierarchy) {
			RateLaterButtonClick ();
		
		} else if (thankYouPopup.activeInHierarchy) {
			ThankYouPopupClose ();
		
		} else if (PopUpQuit.activeInHierarchy) {
			// When the quit popup is already open, this call quits through QuitApplication instead
			// of closing it.
			QuitApplication ();
		} else if (askPlayerForNickNamePopup.activeInHierarchy) {
			AskPlayerForNickNameClosed ();
		} else if (messagePopUp.activeInHierarchy) {
			
			CloseMessage ();
		} else if (warnPlayersAboutCampaignPopup.activeInHierarchy) {
			PlayerTutorialWarningClosed ();
		} else {

			if (PluginManager.manager) {
				PluginManager.manager.ShowInterstitialAd ();

			}

			PopUpQuit.SetActive (true);

			PopupOpen = true;
			blackBG.enabled = true;
		}
	}

	/// <summary>
	/// Milestone n reads progressionXps[n-1], e.g. milestone 3 returns progressionXps[2]; milestone
	/// 0 or below returns 0.
	/// </summary>
	int getExpValueAtMilestone (int currentMileStone)
	{
		if (currentMileStone > 0) {
			return progressionXps [currentMileStone - 1];
		} else 
			return 0;

	}

	/// <summary>
	/// Clears MAHACPMMJLN and FBIIIAJJBLK and removes any chosen vessel from both the ship and the
	/// submarine selection holders.
	/// </summary>
	void resetOptionsForMultiPlayer(){

		MAHACPMMJLN=false;
		FBIIIAJJBLK=false;
		mpSelectedShipHolder. RemoveVesselFromSelection();
		mpSelectedSubmarineHolder. RemoveVesselFromSelection();

	}


}
