/*
 * Runs the main menu once per frame. It polls input and checks which menu screen is active, then
 * sends work to that screen's handlers. It does one-shot and once-per-second work first, such as a
 * delayed language toast and icon and indicator refreshes. Then it branches on platform: Android
 * and iPhone read touches, while the Windows and macOS editors and the Windows player read the
 * mouse. On the map, a zoom-in progress value climbs to 1 before taps are accepted; after that,
 * dragging pans the camera holder, which then coasts and eases back inside ±10. The frame ends
 * with the settings-button animation, a lobby check and a one-time plugin start.
 */
using System;
using UnityEngine;
using I2.Loc;

public partial class MainMenuControl : MonoBehaviour
{
	/// <summary>
	/// Unity calls this every frame. The sections run in a fixed order, so the input and screen
	/// branches see icon state already refreshed in the same frame.
	/// </summary>
	private void Update()
	{
		// HEOMPJHLAAL is cleared before the checks. The toast is tried only once per time the flag
		// is set, and not before 3 seconds of scene time have passed. If the conditions fail, it
		// is not tried again.
		if (HEOMPJHLAAL && Time.timeSinceLevelLoad > 3f)
		{
			HEOMPJHLAAL = false;
			// The toast needs all of these: the stored flag equal to 1, a system language other
			// than English, and a true result from LocalizationManager.HasLanguage for that language.
			if (PlayerPrefs.HasKey("LanguageDefaultedToEnglish") && PlayerPrefs.GetInt("LanguageDefaultedToEnglish") == 1 && Application.systemLanguage.ToString() != "English" && LocalizationManager.HasLanguage(Application.systemLanguage.ToString(), false, false, false))
			{
				// The language name is the SystemLanguage enum name, such as "French", joined into
				// the message text.
				PluginManager.manager.ShowToastMessage("Language option for " + Application.systemLanguage.ToString() + " is available in settings");
			}
		}
		// A horizontal swipe flips between info pages only while one of these two popups is open.
		if (PopUpVesselInfo.activeInHierarchy || PopUpAreYouSureBuyVessel.activeInHierarchy)
		{
			if (Input.GetMouseButtonDown(0))
			{
				// The press time and screen position are stored so the release can be measured
				// against them.
				KEJODDLPOLD = Time.unscaledTime;
				GPAGJICDNIO = Input.mousePosition;
			}
			else if (Input.GetMouseButtonUp(0) && Time.unscaledTime < KEJODDLPOLD + 1.5f && GameManager.isMultiplayerGame)
			{
				// The swipe is the release position minus the press position. With a 1080 px wide
				// screen the threshold is 108 px. A 150 px drag to the right within 1.5 s calls
				// PerviousInfo, a 150 px drag to the left calls nextInfo, and a 50 px drag does
				// nothing. Swipes count only in multiplayer games.
				Vector3 swipe = Input.mousePosition - GPAGJICDNIO;
				if (swipe.x > Screen.width / 10f)
				{
					PerviousInfo();
				}
				else if (swipe.x < -(float)Screen.width / 10f)
				{
					nextInfo();
				}
			}
		}
		else
		{
			// With no popup open, the press time is set 3 s in the past. A release that comes
			// before any new press then fails the 1.5 s window, so it cannot trigger a page flip
			// when a popup first appears.
			KEJODDLPOLD = Time.unscaledTime - 3f;
		}
		// Buttons 8 and 9 of topBottomScaleDownButtons are rescaled from lerp, so the array needs
		// at least 10 entries. On the map their scale is reset once it is off 1 on x. Elsewhere
		// the scale is the base vector times Lerp(1, 0.6, lerp); for example, lerp 0.5 gives 0.8
		// times the base. That applies only while x is below 1.05.
		if (lerp > 0f)
		{
			if (mapGO.activeInHierarchy)
			{
				if (topBottomScaleDownButtons[8].localScale.x != 1f)
				{
					topBottomScaleDownButtons[8].localScale = ONHIHDEFEDL.EODNLADKECG;
					topBottomScaleDownButtons[9].localScale = ONHIHDEFEDL.EODNLADKECG;
				}
			}
			else if (topBottomScaleDownButtons[8].localScale.x < 1.05f)
			{
				topBottomScaleDownButtons[8].localScale = ONHIHDEFEDL.EODNLADKECG * Mathf.Lerp(1f, 0.6f, lerp);
				topBottomScaleDownButtons[9].localScale = ONHIHDEFEDL.EODNLADKECG * Mathf.Lerp(1f, 0.6f, lerp);
			}
		}
		// IDADONPAPIJ stores the time of the last run, so this block runs about once per second of
		// Time.time. The timer is reset even when the refreshes are skipped.
		if (Time.time >= IDADONPAPIJ + 1f)
		{
			IDADONPAPIJ = Time.time;
			// The refreshes are skipped while BGDCBGGKHAI is set, while the tutorial object is
			// active, or while a button animation plays.
			if (!BGDCBGGKHAI && !FocusOnPointTute.fucosOnPointTute.TuteGameObject.activeInHierarchy && !buttonAnimationPlaying)
			{
				ShowDollarTribuneIcons();
				MEJLNMGNIFK();
				UpdateStratLocIndicators();
				UpdateOilFieldOilBar();
			}
		}
		// BGDCBGGKHAI is set by the tribune taps further down. While it is set, the
		// icons-to-labels animation runs every frame instead of OOEPMPIAIEN.
		if (BGDCBGGKHAI)
		{
			AnimateTribuneIconsToLabels();
		}
		else
		{
			OOEPMPIAIEN();
		}
		ShowBuyVesselHand();
		// Only the listed platforms get screen and map input handling. On any other platform the
		// whole block is skipped.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Screens are checked in a fixed priority order, so only the first active one in this
			// chain is handled in a frame.
			if (mapGO.activeInHierarchy)
			{
				if (iconLayerGameObj.activeInHierarchy)
				{
					MapPOisitionDecoration();
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					BackButtonMap();
				}
				// An open popup blocks all map taps, the zoom-in and panning below.
				if (!PopupOpen)
				{
					if (Input.touchCount > 0)
					{
						// A new primary touch records its finger, start position and start time
						// for the tap test.
						if (Input.GetTouch(0).phase == TouchPhase.Began)
						{
							HJAACKIBJIM = Input.GetTouch(0);
							FDPDAPJPFPK = Input.GetTouch(0).position;
							CDPNGKEMMNG = Time.time;
						}
						for (int i = 0; i < Input.touchCount; i++)
						{
							// A tap counts only if it comes from the recorded finger, has just
							// ended, passes IsTap against the stored start time and position, and
							// the zoom-in progress has reached 1.
							if (Input.GetTouch(i).fingerId == HJAACKIBJIM.fingerId && Input.GetTouch(i).phase == TouchPhase.Ended && IsTap(CDPNGKEMMNG, Time.time, FDPDAPJPFPK, Input.GetTouch(i).position) && FKMDIKPIEDP >= 1f)
							{
								if (!MHFEIFFMGKK)
								{
									RaycastHit mapHit;
									// Touch is a struct, so HJAACKIBJIM still holds the position
									// from when the touch began. The ray is cast from there, not
									// from the release point.
									Ray mapRay = mapCamera.ScreenPointToRay(HJAACKIBJIM.position);
									if (Physics.Raycast(mapRay, out mapHit))
									{
										// The tapped level is stored and saved before the position
										// check. A mission button whose local x and y do not
										// exactly equal originalPos still updates the selection
										// but does not play the sound or call CIIALMJEJJM.
										if (mapHit.collider.gameObject.GetComponent<ButtonScript>() != null && mapHit.collider.gameObject.GetComponent<ButtonScript>().buttonType == InfoButtonType.Mission)
										{
											ButtonScript missionButton = mapHit.collider.transform.GetComponent<ButtonScript>();
											GameLevelData levelData = missionButton.thisButtonLevelData;
											playerData.currentlyPlayingLevel = levelData;
											SavePlayerData();
											if (mapHit.collider.transform.localPosition.x == missionButton.originalPos.x && mapHit.collider.transform.localPosition.y == missionButton.originalPos.y)
											{
												OnButtonClickSoundPlay();
												CIIALMJEJJM();
											}
										}
										// A tap on an oil or dollar tribune records the start time
										// in PLLFGOMGJIG, sets BGDCBGGKHAI so the collection
										// animation runs each frame, and plays the tribute sound.
										if (mapHit.collider.gameObject.GetComponent<OilTribuneScript>() != null)
										{
											PLLFGOMGJIG = Time.time;
											BGDCBGGKHAI = true;
											tributeSoundEffect.Play();
										}
										if (mapHit.collider.gameObject.GetComponent<DollarTribuneScript>() != null)
										{
											PLLFGOMGJIG = Time.time;
											BGDCBGGKHAI = true;
											tributeSoundEffect.Play();
										}
										// Oil field and strat loc icons are found on the
										// collider's parent, not on the collider itself.
										if (mapHit.collider.gameObject.transform.parent.GetComponent<OilFieldIcon>() != null)
										{
											OilFieldIcon oilFieldIcon = mapHit.collider.gameObject.transform.parent.GetComponent<OilFieldIcon>();
											// The elapsed time since the field's last tribute
											// comes from a scan of the player's oil fields; the
											// last match in the list wins. If no field matches,
											// elapsed stays zero.
											int oilFieldCount = playerData.playerOilFields.Count;
											if (oilFieldIcon.fuelbar.thisGameObj.activeInHierarchy)
											{
												OnButtonClickSoundPlay();
												TimeSpan elapsed = TimeSpan.Zero;
												for (int j = 0; j < oilFieldCount; j++)
												{
													if (playerData.playerOilFields[j].oilFieldId == oilFieldIcon.oilfieldId)
													{
														elapsed = DateTime.Now.Subtract(playerData.playerOilFields[j].lastTribunetime);
													}
												}
												// Id 0 means the tutorial oil field, which is stored
												// apart from the list.
												if (oilFieldIcon.oilfieldId == 0)
												{
													elapsed = DateTime.Now.Subtract(playerData.tuteOilField.lastTribunetime);
												}
												// The remaining seconds are the duration minus the
												// elapsed seconds, each cut to an int. For example,
												// 3600 − 1250.7 gives 3600 − 1250 = 2350. An overdue
												// field gives a negative number. The false argument
												// marks an oil field, while strat locs below pass
												// true.
												IndicatorBar.indicatorBar.UpdateBarInfo(oilFieldIcon.thisTransform.localPosition, false, oilFieldIcon.tribuneAmount, (int)oilFieldIcon.tribuneDuration - (int)elapsed.TotalSeconds);
											}
										}
										// This mirrors the oil field branch, but uses the strat
										// loc list and the tutorial strat loc for id 0.
										if (mapHit.collider.gameObject.transform.parent.GetComponent<StratLocIcon>() != null)
										{
											StratLocIcon stratLocIcon = mapHit.collider.gameObject.transform.parent.GetComponent<StratLocIcon>();
											int stratLocCount = playerData.playerStratLocs.Count;
											if (stratLocIcon.fuelbar.thisGameObj.activeInHierarchy)
											{
												OnButtonClickSoundPlay();
												TimeSpan elapsed = TimeSpan.Zero;
												for (int k = 0; k < stratLocCount; k++)
												{
													if (playerData.playerStratLocs[k].stratLocId == stratLocIcon.stratlocid)
													{
														elapsed = DateTime.Now.Subtract(playerData.playerStratLocs[k].lastTribunetime);
													}
												}
												if (stratLocIcon.stratlocid == 0)
												{
													elapsed = DateTime.Now.Subtract(playerData.tuteStratLoc.lastTribunetime);
												}
												IndicatorBar.indicatorBar.UpdateBarInfo(stratLocIcon.thisTransfom.localPosition, true, stratLocIcon.tribuneAmount, (int)stratLocIcon.tribuneDuration - (int)elapsed.TotalSeconds);
											}
										}
									}
								}
							}
						}
					}
					// Zoom-in progress grows by 0.65 per second and is clamped to 1, so going from
					// 0 to 1 takes about 1.54 s. At 60 fps it rises about 0.0108 per frame.
					if (FKMDIKPIEDP < 1f)
					{
						FKMDIKPIEDP = Mathf.Clamp01(FKMDIKPIEDP + Time.deltaTime * 0.65f);
						Vector2 cameraPos = Vector2.zero;
						StratLocParameters stratLocParameters = doGetStratLocWhereTheAdmiralIs();
						// playerProgress − 1 is used as the story mission index. The mission's map
						// point is clamped to ±10 on each axis, except at progress 10, where the
						// Tute2Trans position is used instead.
						if (playerData.playerProgress - 1 < storyMissionParameters.Length)
						{
							Vector2 missionPos = new Vector2(Mathf.Clamp(storyMissionParameters[playerData.playerProgress - 1].storyMissionLoctionOnMap.x, -10f, 10f), Mathf.Clamp(storyMissionParameters[playerData.playerProgress - 1].storyMissionLoctionOnMap.y, -10f, 10f));
							if (playerData.playerProgress == 10)
							{
								missionPos = new Vector2(Mathf.Clamp(Tute2Trans.localPosition.x, -10f, 10f), Mathf.Clamp(Tute2Trans.localPosition.y, -10f, 10f));
							}
							missionPos = ReturnAppropriateDefaultTribunePos(missionPos);
							// Both ends of the lerp stay fixed during the zoom, so the camera
							// moves in a straight line as progress rises.
							cameraPos = Vector2.Lerp(currentcameraPos, missionPos, FKMDIKPIEDP);
						}
						// Target priority is mapTargetTrans first, then the strat loc where the
						// admiral is, then the story mission. If none applies, the camera goes to
						// the origin.
						if (mapTargetTrans != null)
						{
							cameraPos = Vector2.Lerp(currentcameraPos, new Vector2(mapTargetTrans.localPosition.x, mapTargetTrans.localPosition.y), FKMDIKPIEDP);
						}
						else if (stratLocParameters != null)
						{
							cameraPos = Vector2.Lerp(currentcameraPos, stratLocParameters.stratLocLocationOnMap, FKMDIKPIEDP);
						}
						mapCameraPanningHolder.localPosition = new Vector3(cameraPos.x, cameraPos.y, mapCameraPanningHolder.localPosition.z);
						// The orthographic size runs from unzoomValueMap at progress 0 to
						// zoomValueMap at 1. Blur falls from 2 to 0, so at progress 0.5 it is 1.
						float orthographicSize = Mathf.Lerp(unzoomValueMap, zoomValueMap, FKMDIKPIEDP);
						mapCamera.orthographicSize = orthographicSize;
						BlurOptimizedOrthoScript.blurSize = 2f - 2f * FKMDIKPIEDP;
						CHDKGNHCHPC = Vector3.zero;
						EBDMLKCJDKO = Vector3.zero;
						DDKPBAHLHNE = Vector3.zero;
						// The fade background grows from scale 1 to 4 over the zoom on this
						// platform.
						mapFadeBgTrans.localScale = Vector3.one + Vector3.one * 3f * FKMDIKPIEDP;
					}
					else
					{
						// When the zoom finishes, the blur component is turned off on touch
						// platforms.
						if (BlurOptimizedOrthoScript.enabled)
						{
							BlurOptimizedOrthoScript.enabled = false;
						}
						if (mapFadeBgGameObj.activeInHierarchy)
						{
							mapFadeBgGameObj.SetActive(false);
						}
						tutorialStep1or2();
						// focusOnPointNece(true) runs once while panning is allowed and ones is
						// set. After that it is called with false every frame.
						if (mapPanning && ones)
						{
							focusOnPointNece(true);
							ones = false;
						}
						focusOnPointNece(false);
						for (int l = 0; l < Input.touchCount; l++)
						{
							// Any touch that begins restarts the drag from that finger.
							// MPMKFAHOHAK keeps the holder's position at the start of the drag.
							if (Input.GetTouch(l).phase == TouchPhase.Began)
							{
								PHPBLKBLHMO = Input.GetTouch(l);
								CJOMLMDHDKH = Input.GetTouch(l).position;
								nowTouchBegain = true;
								MPMKFAHOHAK = mapCameraPanningHolder.localPosition;
							}
							if (PHPBLKBLHMO.fingerId == Input.GetTouch(l).fingerId)
							{
								if (Input.GetTouch(l).phase == TouchPhase.Ended)
								{
									nowTouchBegain = false;
								}
								if (nowTouchBegain && mapPanning)
								{
									// The drag offset is the finger's movement times AFBINNFOHLO.
									// The holder moves 80% of the way to the start position plus
									// that offset each frame. Its velocity is measured against
									// HMPICNDHAEG before the clamp to ±14, so the velocity can
									// reflect a position the clamp then cuts off.
									BJFOMNFDAFB = new Vector3(Input.GetTouch(l).position.x - CJOMLMDHDKH.x, Input.GetTouch(l).position.y - CJOMLMDHDKH.y, 0f) * AFBINNFOHLO;
									mapCameraPanningHolder.localPosition = Vector3.Lerp(mapCameraPanningHolder.localPosition, BJFOMNFDAFB + MPMKFAHOHAK, 0.8f);
									LBEKKJIKOPB = (mapCameraPanningHolder.localPosition.x - HMPICNDHAEG.x) / Time.deltaTime;
									EPJCACPKCLP = (mapCameraPanningHolder.localPosition.y - HMPICNDHAEG.y) / Time.deltaTime;
									HMPICNDHAEG = mapCameraPanningHolder.localPosition;
									mapCameraPanningHolder.localPosition = new Vector3(Mathf.Clamp(mapCameraPanningHolder.localPosition.x, -14f, 14f), Mathf.Clamp(mapCameraPanningHolder.localPosition.y, -14f, 14f), mapCameraPanningHolder.localPosition.z);
								}
							}
						}
						// Once the finger lifts, each axis outside ±10 is pulled 10% of the way
						// back per frame. For example, x = 12 becomes 11.8. The else binds only to
						// the y < −10 test, so the holder coasts whenever y is at least −10, even
						// if x is out of range. Coasting sets z to 0, and the velocity is
						// multiplied by 0.8 each frame, not each second: 5, then 4, then 3.2.
						if (!nowTouchBegain)
						{
							if (mapCameraPanningHolder.localPosition.x > 10f)
							{
								mapCameraPanningHolder.localPosition = Vector3.Lerp(mapCameraPanningHolder.localPosition, new Vector3(10f, mapCameraPanningHolder.localPosition.y, mapCameraPanningHolder.localPosition.z), 0.1f);
							}
							if (mapCameraPanningHolder.localPosition.x < -10f)
							{
								mapCameraPanningHolder.localPosition = Vector3.Lerp(mapCameraPanningHolder.localPosition, new Vector3(-10f, mapCameraPanningHolder.localPosition.y, mapCameraPanningHolder.localPosition.z), 0.1f);
							}
							if (mapCameraPanningHolder.localPosition.y > 10f)
							{
								mapCameraPanningHolder.localPosition = Vector3.Lerp(mapCameraPanningHolder.localPosition, new Vector3(mapCameraPanningHolder.localPosition.x, 10f, mapCameraPanningHolder.localPosition.z), 0.1f);
							}
							if (mapCameraPanningHolder.localPosition.y < -10f)
							{
								mapCameraPanningHolder.localPosition = Vector3.Lerp(mapCameraPanningHolder.localPosition, new Vector3(mapCameraPanningHolder.localPosition.x, -10f, mapCameraPanningHolder.localPosition.z), 0.1f);
							}
							else
							{
								mapCameraPanningHolder.localPosition = new Vector3(mapCameraPanningHolder.localPosition.x + LBEKKJIKOPB * Time.deltaTime, mapCameraPanningHolder.localPosition.y + EPJCACPKCLP * Time.deltaTime, 0f);
								LBEKKJIKOPB *= 0.8f;
								EPJCACPKCLP *= 0.8f;
							}
						}
					}
				}
			}
			else if (vesselSectionScreen.activeInHierarchy)
			{
				// Every screen except the main menu hides the fade background; the main menu turns
				// it back on.
				if (mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					BackButtonOfVesselSelection();
					// On touch platforms, PopupOpen is cleared after backing out of vessel
					// selection.
					PopupOpen = false;
				}
				if (!PopupOpen && Input.touchCount > 0)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						HJAACKIBJIM = Input.GetTouch(0);
						CDPNGKEMMNG = Time.time;
						FDPDAPJPFPK = Input.GetTouch(0).position;
					}
					for (int m = 0; m < Input.touchCount; m++)
					{
						if (Input.GetTouch(m).fingerId == HJAACKIBJIM.fingerId && Input.GetTouch(m).phase == TouchPhase.Ended && IsTap(CDPNGKEMMNG, Time.time, FDPDAPJPFPK, Input.GetTouch(m).position))
						{
							Ray uiRay = uiCamera.ScreenPointToRay(HJAACKIBJIM.position);
							// The UI ray is limited to 100 units and to the layers in
							// buttonLayerNumber.
							if (Physics.Raycast(uiRay, out RaycastHit uiHit, 100f, buttonLayerNumber.value))
							{
								// The holder check uses the collider's parent, and the icon check
								// uses the collider itself. Both are tested, so one hit could
								// trigger both.
								if (uiHit.collider.gameObject.transform.parent.GetComponent<VesselHolderScript>() != null && uiHit.collider.gameObject.transform.parent.GetComponent<VesselHolderScript>().buttonType == InfoButtonType.VesselHolder)
								{
									GameObject vesselHolder = uiHit.collider.gameObject.transform.parent.gameObject;
									OnButtonClickSoundPlay();
									CloseButtonVesselHolder(vesselHolder);
								}
								if (uiHit.collider.gameObject.GetComponent<VesselIconButtonScript>() != null && uiHit.collider.gameObject.GetComponent<VesselIconButtonScript>().buttonType == InfoButtonType.VesselIcon)
								{
									GameObject buttonGameObj = uiHit.collider.gameObject;
									OnButtonClickSoundPlay();
									VesselIconButton(buttonGameObj);
								}
							}
						}
					}
				}
				// Tutorial steps and the start mission button are updated every frame while this
				// screen is active, whether or not a popup is open.
				tutorialStep1or2();
				doEnableDisableStartMissionButton();
			}
			else if (multiplayerSelectionScreen.activeInHierarchy)
			{
				if (mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					CheckForKeyEvents();
				}
				if (!PopupOpen && Input.touchCount > 0)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						HJAACKIBJIM = Input.GetTouch(0);
						CDPNGKEMMNG = Time.time;
						FDPDAPJPFPK = Input.GetTouch(0).position;
					}
					for (int n = 0; n < Input.touchCount; n++)
					{
						if (Input.GetTouch(n).fingerId == HJAACKIBJIM.fingerId && Input.GetTouch(n).phase == TouchPhase.Ended && IsTap(CDPNGKEMMNG, Time.time, FDPDAPJPFPK, Input.GetTouch(n).position))
						{
							Ray uiRay = uiCamera.ScreenPointToRay(HJAACKIBJIM.position);
							// The multiplayer vessel button passes only its vesselClass on to
							// TappedOnMultiplayerVessel.
							if (Physics.Raycast(uiRay, out RaycastHit uiHit, 100f, buttonLayerNumber.value) && uiHit.collider.gameObject.transform.GetComponent<MPVesselIconButtonScript>() != null)
							{
								OnButtonClickSoundPlay();
								MPVesselIconButtonScript mpVesselButton = uiHit.collider.gameObject.transform.GetComponent<MPVesselIconButtonScript>();
								TappedOnMultiplayerVessel(mpVesselButton.vesselClass);
							}
						}
					}
				}
				tutorialStep1or2();
			}
			else if (vesselBuyScreen.activeInHierarchy)
			{
				if (mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					BackButtonVesselBuy();
				}
				if (!PopupOpen && Input.touchCount > 0)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						HJAACKIBJIM = Input.GetTouch(0);
						CDPNGKEMMNG = Time.time;
						FDPDAPJPFPK = Input.GetTouch(0).position;
					}
					for (int i = 0; i < Input.touchCount; i++)
					{
						if (Input.GetTouch(i).fingerId == HJAACKIBJIM.fingerId && Input.GetTouch(i).phase == TouchPhase.Ended && IsTap(CDPNGKEMMNG, Time.time, FDPDAPJPFPK, Input.GetTouch(i).position))
						{
							Ray uiRay = uiCamera.ScreenPointToRay(HJAACKIBJIM.position);
							// Only buttons of type buyVessel open a popup, and
							// OpenPopUpAccordingly chooses which one from the button script.
							if (Physics.Raycast(uiRay, out RaycastHit uiHit, 100f, buttonLayerNumber.value) && uiHit.collider.gameObject.GetComponent<VesselCanBuyButtonScript>() != null && uiHit.collider.gameObject.GetComponent<VesselCanBuyButtonScript>().buttonType == InfoButtonType.buyVessel)
							{
								GameObject buyButtonObj = uiHit.collider.gameObject;
								OnButtonClickSoundPlay();
								OpenPopUpAccordingly(buyButtonObj.GetComponent<VesselCanBuyButtonScript>());
							}
						}
					}
				}
				tutorialStep1or2();
			}
			else if (mainMenuScreen.activeInHierarchy)
			{
				if (!mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(true);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					doEscape();
				}
				// MapPanningTime runs only in frames where MapFocusRecalculationExecuteContinue
				// returns false.
				if (!MapFocusRecalculationExecuteContinue())
				{
					MapPanningTime();
				}
			}
			else if (settingScreen.activeInHierarchy)
			{
				if (mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					BackButtonSettingScreen();
				}
			}
			else if (exchangeMarketScreen.activeInHierarchy)
			{
				if (mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					BackButtonExChangeMarket();
				}
			}
			else if (iapScreen.activeInHierarchy)
			{
				if (mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					BackButtonOilBuy();
				}
			}
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			// The desktop branch mirrors the touch branch but reads the mouse. Differences are
			// noted where they occur.
			if (mapGO.activeInHierarchy)
			{
				if (iconLayerGameObj.activeInHierarchy)
				{
					MapPOisitionDecoration();
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					BackButtonMap();
				}
				if (!PopupOpen)
				{
					// On desktop, a map click acts on the press itself, with no IsTap check, but
					// still only after the zoom-in reaches 1.
					if (Input.GetMouseButtonDown(0) && FKMDIKPIEDP >= 1f)
					{
						if (!MHFEIFFMGKK)
						{
							RaycastHit mapHit;
							Ray mapRay = mapCamera.ScreenPointToRay(Input.mousePosition);
							if (Physics.Raycast(mapRay, out mapHit))
							{
								if (mapHit.collider.gameObject.GetComponent<ButtonScript>() != null && mapHit.collider.gameObject.GetComponent<ButtonScript>().buttonType == InfoButtonType.Mission)
								{
									ButtonScript missionButton = mapHit.collider.transform.GetComponent<ButtonScript>();
									GameLevelData levelData = missionButton.thisButtonLevelData;
									playerData.currentlyPlayingLevel = levelData;
									SavePlayerData();
									if (mapHit.collider.transform.localPosition.x == missionButton.originalPos.x && mapHit.collider.transform.localPosition.y == missionButton.originalPos.y)
									{
										OnButtonClickSoundPlay();
										CIIALMJEJJM();
									}
								}
								if (mapHit.collider.gameObject.GetComponent<OilTribuneScript>() != null)
								{
									PLLFGOMGJIG = Time.time;
									BGDCBGGKHAI = true;
									tributeSoundEffect.Play();
									// Unlike the touch path, a desktop tribune click refreshes the
									// dollar icons and calls MEJLNMGNIFK at once.
									ShowDollarTribuneIcons();
									MEJLNMGNIFK();
								}
								if (mapHit.collider.gameObject.GetComponent<DollarTribuneScript>() != null)
								{
									PLLFGOMGJIG = Time.time;
									BGDCBGGKHAI = true;
									tributeSoundEffect.Play();
									ShowDollarTribuneIcons();
									MEJLNMGNIFK();
								}
								if (mapHit.collider.gameObject.transform.parent.GetComponent<OilFieldIcon>() != null)
								{
									OilFieldIcon oilFieldIcon = mapHit.collider.gameObject.transform.parent.GetComponent<OilFieldIcon>();
									int oilFieldCount = playerData.playerOilFields.Count;
									if (oilFieldIcon.fuelbar.thisGameObj.activeInHierarchy)
									{
										OnButtonClickSoundPlay();
										TimeSpan elapsed = TimeSpan.Zero;
										for (int j = 0; j < oilFieldCount; j++)
										{
											if (playerData.playerOilFields[j].oilFieldId == oilFieldIcon.oilfieldId)
											{
												elapsed = DateTime.Now.Subtract(playerData.playerOilFields[j].lastTribunetime);
											}
										}
										if (oilFieldIcon.oilfieldId == 0)
										{
											elapsed = DateTime.Now.Subtract(playerData.tuteOilField.lastTribunetime);
										}
										IndicatorBar.indicatorBar.UpdateBarInfo(oilFieldIcon.thisTransform.localPosition, false, oilFieldIcon.tribuneAmount, (int)oilFieldIcon.tribuneDuration - (int)elapsed.TotalSeconds);
									}
								}
								if (mapHit.collider.gameObject.transform.parent.GetComponent<StratLocIcon>() != null)
								{
									StratLocIcon stratLocIcon = mapHit.collider.gameObject.transform.parent.GetComponent<StratLocIcon>();
									int stratLocCount = playerData.playerStratLocs.Count;
									if (stratLocIcon.fuelbar.thisGameObj.activeInHierarchy)
									{
										OnButtonClickSoundPlay();
										TimeSpan elapsed = TimeSpan.Zero;
										for (int k = 0; k < stratLocCount; k++)
										{
											if (playerData.playerStratLocs[k].stratLocId == stratLocIcon.stratlocid)
											{
												elapsed = DateTime.Now.Subtract(playerData.playerStratLocs[k].lastTribunetime);
											}
										}
										if (stratLocIcon.stratlocid == 0)
										{
											elapsed = DateTime.Now.Subtract(playerData.tuteStratLoc.lastTribunetime);
										}
										IndicatorBar.indicatorBar.UpdateBarInfo(stratLocIcon.thisTransfom.localPosition, true, stratLocIcon.tribuneAmount, (int)stratLocIcon.tribuneDuration - (int)elapsed.TotalSeconds);
									}
								}
							}
						}
					}
					if (FKMDIKPIEDP < 1f)
					{
						FKMDIKPIEDP = Mathf.Clamp01(FKMDIKPIEDP + Time.deltaTime * 0.65f);
						Vector2 cameraPos = Vector2.zero;
						StratLocParameters stratLocParameters = doGetStratLocWhereTheAdmiralIs();
						if (playerData.playerProgress - 1 < storyMissionParameters.Length)
						{
							Vector2 missionPos = new Vector2(Mathf.Clamp(storyMissionParameters[playerData.playerProgress - 1].storyMissionLoctionOnMap.x, -10f, 10f), Mathf.Clamp(storyMissionParameters[playerData.playerProgress - 1].storyMissionLoctionOnMap.y, -10f, 10f));
							if (playerData.playerProgress == 10)
							{
								missionPos = new Vector2(Mathf.Clamp(Tute2Trans.localPosition.x, -10f, 10f), Mathf.Clamp(Tute2Trans.localPosition.y, -10f, 10f));
							}
							missionPos = ReturnAppropriateDefaultTribunePos(missionPos);
							cameraPos = Vector2.Lerp(currentcameraPos, missionPos, FKMDIKPIEDP);
						}
						if (mapTargetTrans != null)
						{
							cameraPos = Vector2.Lerp(currentcameraPos, new Vector2(mapTargetTrans.localPosition.x, mapTargetTrans.localPosition.y), FKMDIKPIEDP);
						}
						else if (stratLocParameters != null)
						{
							cameraPos = Vector2.Lerp(currentcameraPos, stratLocParameters.stratLocLocationOnMap, FKMDIKPIEDP);
						}
						mapCameraPanningHolder.localPosition = new Vector3(cameraPos.x, cameraPos.y, mapCameraPanningHolder.localPosition.z);
						float orthographicSize = Mathf.Lerp(unzoomValueMap, zoomValueMap, FKMDIKPIEDP);
						mapCamera.orthographicSize = orthographicSize;
						BlurOptimizedOrthoScript.blurSize = 2f - 2f * FKMDIKPIEDP;
						CHDKGNHCHPC = Vector3.zero;
						EBDMLKCJDKO = Vector3.zero;
						DDKPBAHLHNE = Vector3.zero;
						// On desktop the fade background grows from scale 1 to 3 instead of 4.
						mapFadeBgTrans.localScale = Vector3.one + Vector3.one * 2f * FKMDIKPIEDP;
					}
					else
					{
						if (mapFadeBgGameObj.activeInHierarchy)
						{
							mapFadeBgGameObj.SetActive(false);
						}
						tutorialStep1or2();
						if (mapPanning && ones)
						{
							focusOnPointNece(true);
							ones = false;
						}
						focusOnPointNece(false);
						// A press starts a drag. If somebuttonClicked is set, that press is used
						// up by the button, and both the flag and the drag are cleared.
						if (Input.GetMouseButtonDown(0))
						{
							CJOMLMDHDKH = Input.mousePosition;
							nowTouchBegain = true;
							MPMKFAHOHAK = mapCameraPanningHolder.localPosition;
							if (somebuttonClicked)
							{
								somebuttonClicked = false;
								nowTouchBegain = false;
							}
						}
					}
					// The release test and the drag block sit outside the zoom branch, so they run
					// on every desktop map frame without a popup.
					if (Input.GetMouseButtonUp(0))
					{
						nowTouchBegain = false;
					}
					// The drag, velocity and spring-back math is the same as the touch path's.
					if (nowTouchBegain && mapPanning)
					{
						BJFOMNFDAFB = new Vector3(Input.mousePosition.x - CJOMLMDHDKH.x, Input.mousePosition.y - CJOMLMDHDKH.y, 0f) * AFBINNFOHLO;
						mapCameraPanningHolder.localPosition = Vector3.Lerp(mapCameraPanningHolder.localPosition, BJFOMNFDAFB + MPMKFAHOHAK, 0.8f);
						LBEKKJIKOPB = (mapCameraPanningHolder.localPosition.x - HMPICNDHAEG.x) / Time.deltaTime;
						EPJCACPKCLP = (mapCameraPanningHolder.localPosition.y - HMPICNDHAEG.y) / Time.deltaTime;
						HMPICNDHAEG = mapCameraPanningHolder.localPosition;
						mapCameraPanningHolder.localPosition = new Vector3(Mathf.Clamp(mapCameraPanningHolder.localPosition.x, -14f, 14f), Mathf.Clamp(mapCameraPanningHolder.localPosition.y, -14f, 14f), mapCameraPanningHolder.localPosition.z);
					}
					else
					{
						if (mapCameraPanningHolder.localPosition.x > 10f)
						{
							mapCameraPanningHolder.localPosition = Vector3.Lerp(mapCameraPanningHolder.localPosition, new Vector3(10f, mapCameraPanningHolder.localPosition.y, mapCameraPanningHolder.localPosition.z), 0.1f);
						}
						if (mapCameraPanningHolder.localPosition.x < -10f)
						{
							mapCameraPanningHolder.localPosition = Vector3.Lerp(mapCameraPanningHolder.localPosition, new Vector3(-10f, mapCameraPanningHolder.localPosition.y, mapCameraPanningHolder.localPosition.z), 0.1f);
						}
						if (mapCameraPanningHolder.localPosition.y > 10f)
						{
							mapCameraPanningHolder.localPosition = Vector3.Lerp(mapCameraPanningHolder.localPosition, new Vector3(mapCameraPanningHolder.localPosition.x, 10f, mapCameraPanningHolder.localPosition.z), 0.1f);
						}
						if (mapCameraPanningHolder.localPosition.y < -10f)
						{
							mapCameraPanningHolder.localPosition = Vector3.Lerp(mapCameraPanningHolder.localPosition, new Vector3(mapCameraPanningHolder.localPosition.x, -10f, mapCameraPanningHolder.localPosition.z), 0.1f);
						}
						else
						{
							mapCameraPanningHolder.localPosition = new Vector3(mapCameraPanningHolder.localPosition.x + LBEKKJIKOPB * Time.deltaTime, mapCameraPanningHolder.localPosition.y + EPJCACPKCLP * Time.deltaTime, 0f);
							LBEKKJIKOPB *= 0.8f;
							EPJCACPKCLP *= 0.8f;
						}
					}
				}
			}
			else if (vesselSectionScreen.activeInHierarchy)
			{
				if (mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					BackButtonOfVesselSelection();
				}
				if (!PopupOpen)
				{
					// A desktop tap is a press followed by a release that passes IsTap against the
					// stored press time and position. The ray uses the release position.
					if (Input.GetMouseButtonDown(0))
					{
						CDPNGKEMMNG = Time.time;
						FDPDAPJPFPK = Input.mousePosition;
					}
					if (Input.GetMouseButtonUp(0) && IsTap(CDPNGKEMMNG, Time.time, FDPDAPJPFPK, Input.mousePosition))
					{
						Ray uiRay = uiCamera.ScreenPointToRay(Input.mousePosition);
						if (Physics.Raycast(uiRay, out RaycastHit uiHit, 100f, buttonLayerNumber.value))
						{
							if (uiHit.collider.gameObject.transform.parent.GetComponent<VesselHolderScript>() != null && uiHit.collider.gameObject.transform.parent.GetComponent<VesselHolderScript>().buttonType == InfoButtonType.VesselHolder)
							{
								OnButtonClickSoundPlay();
								GameObject vesselHolder = uiHit.collider.gameObject.transform.parent.gameObject;
								CloseButtonVesselHolder(vesselHolder);
							}
							if (uiHit.collider.gameObject.GetComponent<VesselIconButtonScript>() != null && uiHit.collider.gameObject.GetComponent<VesselIconButtonScript>().buttonType == InfoButtonType.VesselIcon)
							{
								OnButtonClickSoundPlay();
								GameObject buttonGameObj = uiHit.collider.gameObject;
								VesselIconButton(buttonGameObj);
							}
						}
					}
				}
				tutorialStep1or2();
				doEnableDisableStartMissionButton();
			}
			else if (multiplayerSelectionScreen.activeInHierarchy)
			{
				if (mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					CheckForKeyEvents();
				}
				if (!PopupOpen)
				{
					if (Input.GetMouseButtonDown(0))
					{
						CDPNGKEMMNG = Time.time;
						FDPDAPJPFPK = Input.mousePosition;
					}
					if (Input.GetMouseButtonUp(0) && IsTap(CDPNGKEMMNG, Time.time, FDPDAPJPFPK, Input.mousePosition))
					{
						Ray uiRay = uiCamera.ScreenPointToRay(Input.mousePosition);
						if (Physics.Raycast(uiRay, out RaycastHit uiHit, 100f, buttonLayerNumber.value) && uiHit.collider.gameObject.transform.GetComponent<MPVesselIconButtonScript>() != null)
						{
							OnButtonClickSoundPlay();
							MPVesselIconButtonScript mpVesselButton = uiHit.collider.gameObject.transform.GetComponent<MPVesselIconButtonScript>();
							TappedOnMultiplayerVessel(mpVesselButton.vesselClass);
						}
					}
				}
				tutorialStep1or2();
			}
			else if (vesselBuyScreen.activeInHierarchy)
			{
				if (mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					BackButtonVesselBuy();
				}
				if (!PopupOpen)
				{
					if (Input.GetMouseButtonDown(0))
					{
						CDPNGKEMMNG = Time.time;
						FDPDAPJPFPK = Input.mousePosition;
					}
					if (Input.GetMouseButtonUp(0) && IsTap(CDPNGKEMMNG, Time.time, FDPDAPJPFPK, Input.mousePosition))
					{
						Ray uiRay = uiCamera.ScreenPointToRay(Input.mousePosition);
						if (Physics.Raycast(uiRay, out RaycastHit uiHit, 100f, buttonLayerNumber.value) && uiHit.collider.gameObject.GetComponent<VesselCanBuyButtonScript>() != null && uiHit.collider.gameObject.GetComponent<VesselCanBuyButtonScript>().buttonType == InfoButtonType.buyVessel)
						{
							GameObject buyButtonObj = uiHit.collider.gameObject;
							OnButtonClickSoundPlay();
							OpenPopUpAccordingly(buyButtonObj.GetComponent<VesselCanBuyButtonScript>());
						}
					}
				}
				tutorialStep1or2();
			}
			else if (mainMenuScreen.activeInHierarchy)
			{
				if (!mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(true);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					doEscape();
				}
				if (!MapFocusRecalculationExecuteContinue())
				{
					MapPanningTime();
				}
			}
			else if (settingScreen.activeInHierarchy)
			{
				if (mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					BackButtonSettingScreen();
				}
			}
			else if (exchangeMarketScreen.activeInHierarchy)
			{
				if (mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					BackButtonExChangeMarket();
				}
			}
			else if (iapScreen.activeInHierarchy)
			{
				if (mapFadeBgGameObj.activeInHierarchy)
				{
					mapFadeBgGameObj.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					BackButtonOilBuy();
				}
			}
		}
		// This runs every frame on every platform, whatever screen is active.
		AnimateSettingButton();
		// While all three conditions hold, the success handler is called again each frame unless
		// it changes one of them.
		if (waitingForMultiplayerConnection && messagePopUp.activeInHierarchy && PhotonNetwork.insideLobby)
		{
			ConnectionToPhotonSuccesful();
		}
		// INDCFCGKNAD lets the plugin start only once. It also waits for a frame shorter than 0.1
		// s and for loaded player data.
		if (PluginManager.manager != null && Time.deltaTime < 0.1f && playerData != null && !INDCFCGKNAD)
		{
			INDCFCGKNAD = true;
			PluginManager.manager.StartPluginManager();
		}
	}
}
