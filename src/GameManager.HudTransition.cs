/*
 * Drives the in-game HUD for the player's vessel: opening the map screen with time paused, setting
 * up buttons per vessel type, sliding the HUD panels in or out, placing the checkpoint target
 * indicator, drawing deck-gun shell arcs, and handling multiplayer lobby names and vessel removal.
 * LateUpdate is the per-frame entry point: it clears targetVessel, refreshes the map when it is
 * open, then runs the HUD transition and the indicator updates in a fixed order. Several methods
 * share state: timeScaleBeforePause is saved when pausing and restored by
 * FullScreenNotificationTapped, and panelOverallIsAnimatingIn with panelAnimateInTimer control the
 * panel slide.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Photon;
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public partial class GameManager : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Opens the map screen: the scope is closed first if it is open, then time is paused, the
	/// colour LUT is swapped, both HUD roots are hidden and the map is centred on
	/// NavalVesselControl.currentNavalVessel, which must not be null here.
	/// </summary>
	public void MapButtonClicked()
	{
		if (this.scopingPanelGO.activeInHierarchy)
		{
			this.ScopeButtonClicked();
		}
		// The scale is saved only when not already paused, so pausing twice keeps the real scale
		// instead of storing 0, which FullScreenNotificationTapped would later restore and leave
		// the game frozen.
		if (Time.timeScale != 0f)
		{
			this.timeScaleBeforePause = Time.timeScale;
			Time.timeScale = 0f;
		}
		CameraControl.control.amplifyColor.LutBlendTexture = CameraControl.control.defeatAndMapScreenLUT;
		NGUITools.SetActive(this.gameHUD1GO, false);
		NGUITools.SetActive(this.gameHUD2GO, false);
		NGUITools.SetActive(this.mapScreenGO, true);
		this.mapManager.MapScreenOpened();
		this.mapManager.CenterMapToVessel(NavalVesselControl.currentNavalVessel.thisTransform.position, true);
	}

	/// <summary>
	/// Runs after every Update call each frame. targetVessel is reset first, so any code later in
	/// the frame that picks a target has to set it again.
	/// </summary>
	private void LateUpdate()
	{
		this.targetVessel = null;
		if (this.mapScreenGO.activeInHierarchy)
		{
			this.UpdateTargetVesselIndicationOnPeriscopeRoutine();
			this.mapManager.UpdateMapScreen();
		}
		this.UpdateHUDTransition();
		this.UpdateVesselThreatIndicators();
		this.CheckVisiblilityAndUpdateNavalVesselMPButtonsIndicators();
		this.ProcessDeckGunShootingPaths();
		this.UpdateTargetIndicator();
		this.UpdateGameManagerForMultiplayer();
		this.UpdateTorpedoWarningReticles();
	}

	/// <summary>
	/// Writes the button and its two icons only when the state changes; the enabled icon follows
	/// isEnabled and the disabled icon shows the opposite.
	/// </summary>
	public void UpdatePeriscopeButton(bool isEnabled)
	{
		if (this.periscopeButton.enabled != isEnabled)
		{
			this.periscopeButton.enabled = isEnabled;
			this.periscopeEnabledIcon.enabled = isEnabled;
			this.periscopeDisabledIcon.enabled = !isEnabled;
		}
	}

	/// <summary>
	/// The two silent-running icons are driven inversely from isOn, and the engine-panel copy of
	/// the button is hidden only when silent running is on while the engine power slider is
	/// visible.
	/// </summary>
	public void UpdateSilentRunningButton(bool isOn)
	{
		this.silentRunOnIcon.enabled = !isOn;
		this.silentRunOffIcon.enabled = isOn;
		if (isOn && this.enginePowerSliderGO.activeInHierarchy)
		{
			NGUITools.SetActive(this.silentRunButtonOnEngine, false);
		}
		else
		{
			NGUITools.SetActive(this.silentRunButtonOnEngine, true);
		}
	}

	/// <summary>
	/// Shows or hides HUD groups for the given vessel type; vessel types other than Submarine and
	/// Ship leave the HUD untouched.
	/// </summary>
	public void SetupHUDForVessel(NavalVesselControl nvc)
	{
		if (nvc.vesselType == VesselType.Submarine)
		{
			NGUITools.SetActive(this.leftSideSubmarineObjects, true);
			NGUITools.SetActive(this.rightSideSubmarineObjects, true);
			NGUITools.SetActive(this.leftSideShipObjects, true);
			NGUITools.SetActive(this.rightSideShipObjects, true);
			NGUITools.SetActive(this.submarineInputButtonsGO, true);
			NGUITools.SetActive(this.shipInputBuyttonsGO, true);
			NGUITools.SetActive(this.deckGunButton, true);
			NGUITools.SetActive(this.depthChargeButton, false);
			if (nvc.silentRunOn)
			{
				NGUITools.SetActive(this.torpedoButton, true);
			}
			else
			{
				NGUITools.SetActive(this.torpedoButton, true);
			}
			// The ballast tank slider appears for submarines only when the gameplay setting for
			// direct submarine control is on.
			if (gamePlaySettings.directSubmarineControl)
			{
				NGUITools.SetActive(this.ballastTankSliderGO, true);
			}
			else
			{
				NGUITools.SetActive(this.ballastTankSliderGO, false);
			}
			this.scopeTargetVesselTypeHolder.localPosition = new Vector3(217f, 863f, 1381f);
			// The periscope button is enabled only when the hull sits at or above submergedDepth
			// plus the camera's near clip plane; for example, with submergedDepth -5 and a near
			// plane of 0.3, y must be at least -4.7.
			this.UpdatePeriscopeButton(nvc.thisTransform.position.y >= nvc.submergedDepth + CameraControl.control.thisCamera.nearClipPlane);
			this.UpdateSilentRunningButton(nvc.silentRunOn);
			// Sets the slider to the vessel's current buoyancy input without animating, so the
			// control matches the vessel as soon as the HUD appears.
			this.ballastTanksSlider.SetValueInstant(nvc.bouyantInput);
		}
		else if (nvc.vesselType == VesselType.Ship)
		{
			NGUITools.SetActive(this.leftSideSubmarineObjects, true);
			NGUITools.SetActive(this.rightSideSubmarineObjects, true);
			NGUITools.SetActive(this.leftSideShipObjects, false);
			NGUITools.SetActive(this.rightSideShipObjects, true);
			NGUITools.SetActive(this.submarineInputButtonsGO, true);
			NGUITools.SetActive(this.shipInputBuyttonsGO, true);
			NGUITools.SetActive(this.deckGunButton, true);
			NGUITools.SetActive(this.depthChargeButton, true);
			NGUITools.SetActive(this.torpedoButton, true);
			NGUITools.SetActive(this.ballastTankSliderGO, true);
			NGUITools.SetActive(this.silentRunButtonOnEngine, true);
			// Ships always get an enabled periscope button and their own position for the scope's
			// vessel-type holder.
			this.scopeTargetVesselTypeHolder.localPosition = new Vector3(653f, 1169f, 1650f);
			this.UpdatePeriscopeButton(true);
		}
	}

	/// <summary>
	/// Slides the side, top and bottom HUD panels using unscaled time, so the animation still runs
	/// while Time.timeScale is 0 (map open or paused).
	/// </summary>
	private void UpdateHUDTransition()
	{
		if (this.panelOverallIsAnimatingIn)
		{
			if (Time.unscaledTime < this.panelAnimateInTimer + this.transitionDuration)
			{
				// Progress runs from 0 to 1 over transitionDuration; when animating in it is
				// reversed so the off-screen offsets shrink to zero. Example: duration 0.5 with
				// 0.25 elapsed gives 0.5, and with a linear curve the right panels sit at anchor x
				// + 125.
				float time = (Time.unscaledTime - this.panelAnimateInTimer) / this.transitionDuration;
				if (this.panelAnimatingIn)
				{
					time = Mathf.Clamp01(1f - time);
				}
				time = this.animationSmoothing.Evaluate(time);
				// Right panels move up to 250 beyond the anchor x, left panels up to 320 beyond
				// its mirror, the bottom panel from -360 to -460 and the top from 360 to 480.
				this.rightSide1UI.localPosition = new Vector3(Mathf.Lerp(0f, 250f, time) + this.anchorPointer.localPosition.x, 0f, 0f);
				this.rightSide2UI.localPosition = new Vector3(Mathf.Lerp(0f, 250f, time) + this.anchorPointer.localPosition.x, 0f, 0f);
				this.leftSide1UI.localPosition = new Vector3(Mathf.Lerp(0f, -320f, time) - this.anchorPointer.localPosition.x, 0f, 0f);
				this.leftSide2UI.localPosition = new Vector3(Mathf.Lerp(0f, -320f, time) - this.anchorPointer.localPosition.x, 0f, 0f);
				this.bottomUI.localPosition = new Vector3(0f, Mathf.Lerp(-360f, -460f, time), 0f);
				this.topUI.localPosition = new Vector3(0f, Mathf.Lerp(360f, 480f, time), 0f);
			}
			else
			{
				// Once the duration has passed the panels are snapped to their exact end
				// positions, since the last interpolated frame can stop short of them.
				if (this.panelAnimatingIn)
				{
					this.rightSide1UI.localPosition = new Vector3(this.anchorPointer.localPosition.x, 0f, 0f);
					this.rightSide2UI.localPosition = new Vector3(this.anchorPointer.localPosition.x, 0f, 0f);
					this.leftSide1UI.localPosition = new Vector3(-this.anchorPointer.localPosition.x, 0f, 0f);
					this.leftSide2UI.localPosition = new Vector3(-this.anchorPointer.localPosition.x, 0f, 0f);
					this.bottomUI.localPosition = new Vector3(0f, -360f, 0f);
					this.topUI.localPosition = new Vector3(0f, 360f, 0f);
				}
				else
				{
					rightSide1UI.localPosition = new Vector3(this.anchorPointer.localPosition.x + 250f, 0f, 0f);
					rightSide2UI.localPosition = new Vector3(this.anchorPointer.localPosition.x + 250f, 0f, 0f);
					leftSide1UI.localPosition = new Vector3(-this.anchorPointer.localPosition.x - 320f, 0f, 0f);
					leftSide2UI.localPosition = new Vector3(-this.anchorPointer.localPosition.x - 320f, 0f, 0f);
					bottomUI.localPosition = new Vector3(0f, -460f, 0f);
					topUI.localPosition = new Vector3(0f, 480f, 0f);
				}
				// A pending checkpoint fires once the slide completes; clearing the flag
				// afterwards stops this routine from running again until a new transition starts.
				if (this.checkPointAfterHudAnimation != null)
				{
					this.checkPointAfterHudAnimation.TriggerCheckPoint();
				}
				this.panelOverallIsAnimatingIn = false;
			}
		}
	}

	public void DisableAdsButtonClicked()
	{
		// Unity's object truthiness test: nothing happens when there is no PluginManager instance
		// or it has been destroyed.
		if (PluginManager.manager)
		{
			PluginManager.manager.BuyDrumsOfOil();
		}
	}

	/// <summary>
	/// Finds the reticle by a linear search, returns its transform to the pool and drops it from
	/// the list; a reticle that is not in the list is ignored.
	/// </summary>
	public void ServerSideDestroyNavalVessel(NavalVesselReticle reticle)
	{
		int num = this.vesselReticles.Count;
		for (int i = 0; i < num; i++)
		{
			if (this.vesselReticles[i] == reticle)
			{
				PoolManager.Pools["SupportLogger OnJoinedRoom("].Despawn(reticle.transform);
				this.vesselReticles.Remove(reticle);
				// The loop must stop here because Remove shortens the list while num still holds
				// the count taken before the loop.
				break;
			}
		}
	}

	/// <summary>
	/// Refills the waiting-screen name labels only when the player count changes or a join event is
	/// raised.
	/// </summary>
	public void UpdatePlayerNamesWhoJoined(PhotonPlayer[] allPlayerIDs, int maxPlayerCount, bool raisedJoinEvent)
	{
		int num = allPlayerIDs.Length;
		if (this.totalPlayersJoined != num || raisedJoinEvent)
		{
			this.totalPlayersJoined = num;
			// Fills every slot up to maxPlayerCount, so waitingScreenPlayerNames must have at
			// least that many entries; for example, 2 players with a maximum of 4 gives two
			// trimmed nicknames followed by "-" and "-".
			for (int i = 0; i < maxPlayerCount; i++)
			{
				if (i < num)
				{
					this.waitingScreenPlayerNames[i].text = allPlayerIDs[i].NickName.Trim();
				}
				else
				{
					this.waitingScreenPlayerNames[i].text = "-";
				}
			}
		}
	}

	/// <summary>
	/// Linear scan of the colliders that camera touch handling should ignore; returns true on the
	/// first match.
	/// </summary>
	public bool CameraIgnoreCollider(Collider col)
	{
		for (int i = 0; i < this.cameraIgnoreTouchColliders.Length; i++)
		{
			if (col == this.cameraIgnoreTouchColliders[i])
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Uses the first indicator whose sprite is disabled as a free slot; when all are in use the
	/// vessel gets no indicator and its field is left as it was.
	/// </summary>
	public void CreateNavalVesselMPDistIndicator(NavalVesselControl nvc)
	{
		NavalVesselMPDistIndicator navalVesselMPDistIndicator = null;
		for (int i = 0; i < this.navalVesselMPDistIndicators.Length; i++)
		{
			if (!this.navalVesselMPDistIndicators[i].indicatorSprite.enabled)
			{
				navalVesselMPDistIndicator = this.navalVesselMPDistIndicators[i];
				break;
			}
		}
		if (navalVesselMPDistIndicator != null)
		{
			navalVesselMPDistIndicator.ConfigureIndicator(nvc);
			nvc.navalVesselMPDistIndicator = navalVesselMPDistIndicator;
		}
	}

	/// <summary>
	/// Does nothing unless the first HUD panel is almost fully visible, so notifications stay
	/// hidden while the HUD is still fading in.
	/// </summary>
	public void ShowSlidingNotification()
	{
		if (this.hud1Panel.alpha < 0.95f)
		{
			return;
		}
		if (this.slidingNotificationShowing)
		{
			if (!this.decreaseTimeSliderInMap)
			{
				// Elapsed showing time is measured on a 10 second scale. Near either end (below
				// 15% or above 85%) it is mirrored, so 1 s elapsed becomes 9 s and 9.5 s becomes
				// 0.5 s; in between it is set to 8.5 s.
				float num = Mathf.InverseLerp(0f, 10f, Time.time - this.lastSliderNotificationTime);
				if (num < 0.15f)
				{
					this.lastSliderNotificationTime = Time.time - Mathf.Lerp(0f, 10f, 1f - num);
				}
				else if (num > 0.85f)
				{
					this.lastSliderNotificationTime = Time.time - Mathf.Lerp(0f, 10f, 1f - num);
				}
				else
				{
					this.lastSliderNotificationTime = Time.time - Mathf.Lerp(0f, 10f, 0.85f);
				}
			}
		}
		else
		{
			// On the first call both timestamps start now and the notification panel is activated.
			this.slidingNotificationShowing = true;
			this.lastSliderNotificationTime = Time.time;
			this.lastShownSlidingNotificationTime = Time.time;
			NGUITools.SetActive(this.slidingNotificationTextPanelHolderGO, true);
		}
	}

	/// <summary>
	/// Brings an angle into roughly -180..180 degrees. Magnitudes over 360 are first reduced with
	/// their sign kept, so 725 becomes 5 and -725 becomes -5.
	/// </summary>
	public static float ClampAngle(float angle)
	{
		float num = angle;
		if (Mathf.Abs(num) > 360f)
		{
			num = Mathf.Sign(num) * (Mathf.Abs(num) % 360f);
		}
		// Above 180 one turn is subtracted and the result is passed to TreatEulerAngle; below -180
		// one turn is added and the method recurses, so -200 becomes 160.
		if (num > 180f)
		{
			num -= 360f;
			num = GameManager.TreatEulerAngle(num);
		}
		else if (num < -180f)
		{
			num += 360f;
			num = GameManager.ClampAngle(num);
		}
		return num;
	}

	public void SetNotificationCooldown()
	{
		this.notificationCooldown = 1547f;
	}

	/// <summary>
	/// Positions the on-screen marker for the current checkpoint; nothing happens while the map is
	/// open, or in multiplayer while the kill info panel is visibly shown.
	/// </summary>
	private void UpdateTargetIndicator()
	{
		if (this.mapScreenGO.activeInHierarchy)
		{
			return;
		}
		if (isMultiplayerGame && this.killInfoHolderPanel != null && this.killInfoHolderPanel.enabled && this.killInfoHolderPanel.alpha > 0.2f)
		{
			if (this.hudTargetIndicator.enabled)
			{
				this.hudTargetIndicator.enabled = true;
			}
			return;
		}
		if (this.currentCheckPointTransform != null && NavalVesselControl.currentNavalVessel != null)
		{
			if (!this.hudTargetIndicator.enabled)
			{
				this.hudTargetIndicator.enabled = false;
			}
			Vector3 vector = this.currentCheckPointTransform.position;
			// Above water the checkpoint position goes through GetHorizontalVector unless
			// stickToUnderwaterTargetIndication is set.
			if (CameraControl.control.isAboveWater && !this.stickToUnderwaterTargetIndication)
			{
				vector = GetHorizontalVector(vector);
			}
			Vector3 vector2 = CameraControl.control.thisCamera.WorldToViewportPoint(vector);
			bool flag = true;
			// The marker counts as not directly visible when its viewport point falls outside the
			// central 80% band, fails the depth tests, or the line from the camera is blocked; it
			// then pulses between scale 0.6 and 1.2 and the last-shown time is reset.
			if (vector2.x < 0.1f || vector2.x > 0.9f || vector2.y < 0.1f || vector2.y > 0.9f || vector2.z < 0.2f || vector2.z < 1f || Physics.Linecast(CameraControl.control.cameraTransform.position, vector, GameManager.ignoreRaycastLayerMask))
			{
				flag = false;
				this.lastShownSlidingNotificationTime = Time.time;
				this.hudTargetIndicatorHolder.localScale = Vector3.one * (0.6f + Mathf.PingPong(Time.unscaledTime * 3.5f, 0.6f));
			}
			float num = (Time.time - this.lastShownSlidingNotificationTime) / 1.5f;
			num = Mathf.Clamp01(num);
			float magnitude = (NavalVesselControl.currentNavalVessel.thisTransform.position - vector).magnitude;
			// The vessel's distance to the checkpoint is compared with four hull lengths here and
			// reused below for the close-range multiplayer test.
			if (magnitude > NavalVesselControl.currentNavalVessel.vesselLength * 4f)
			{
				this.lastShownCheckPointPopUpTime = Time.time + 0.6f;
			}
			float num2 = (this.lastShownCheckPointPopUpTime - Time.time) / 0.6f;
			num = Mathf.Min(num, num2);
			if (flag)
			{
				this.hudTargetIndicatorHolder.localScale = Vector3.one;
			}
			// In multiplayer, when the checkpoint is within 20 units (or within 15 while visible),
			// the marker is left in place and positioning stops.
			if (isMultiplayerGame && ((flag && magnitude < 15f) || magnitude < 20f))
			{
				this.hudTargetIndicator.enabled = true;
				return;
			}
			// A negative z means the point lies behind the camera: it is mirrored through the
			// camera plane by subtracting twice its projection on the camera's forward, then y is
			// rounded to 0 or 1 so the marker sits on the bottom or top edge.
			if (vector2.z < 0f)
			{
				Vector3 a = this.currentCheckPointTransform.position - CameraControl.control.cameraTransform.position;
				Vector3 vector3 = Vector3.Project(a, CameraControl.control.cameraTransform.forward);
				Vector3 position = CameraControl.control.cameraTransform.position + a - 2f * vector3;
				vector2 = CameraControl.control.thisCamera.WorldToViewportPoint(position);
				vector2 = new Vector3(Mathf.Clamp01(vector2.x), Mathf.RoundToInt(vector2.y), 0f);
			}
			else
			{
				vector2 = new Vector3(Mathf.Clamp01(vector2.x), Mathf.Clamp01(vector2.y), 1f);
			}
			// Maps viewport 0..1 onto local HUD space centred on the screen, with the anchor
			// position as the half-extent; for example, x 0.75 with anchor x 400 gives 200.
			this.hudTargetIndicatorHolder.localPosition = new Vector3((vector2.x - 0.5f) * this.anchorPointer.localPosition.x * 2f, (vector2.y - 0.5f) * this.anchorPointer.localPosition.y * 2f, vector2.z);
		}
		else if (this.hudTargetIndicator.enabled)
		{
			this.hudTargetIndicator.enabled = true;
		}
	}

	/// <summary>
	/// Draws predicted deck-gun shell arcs for a surfaced, intact submarine when fleet paths are
	/// shown and neither scope nor map is open; in every other case the code falls through to the
	/// end and hides both path renderers and the end indicator.
	/// </summary>
	private void CalculateAimLine()
	{
		NavalVesselControl navalVesselControl = NavalVesselControl.currentNavalVessel;
		if (this.showPathOfFleet && !this.scopingPanelGO.activeInHierarchy && !this.mapScreenGO.activeInHierarchy && CameraControl.control != null && navalVesselControl != null && navalVesselControl.vesselType == VesselType.Submarine && !navalVesselControl.destroyed)
		{
			if (CameraControl.control.cameraTransform.position.y > 1.1f)
			{
				if (!this.scopingPanelGO.activeInHierarchy && !navalVesselControl.skipOffensiveAction)
				{
					CameraControl control = CameraControl.control;
					Vector3 forward = navalVesselControl.thisTransform.forward;
					Vector3 vector = navalVesselControl.thisTransform.position;
					if (control != null && !control.deckGunPathEndIndicatorRenderer.enabled)
					{
						control.deckGunPathEndIndicatorRenderer.enabled = false;
					}
					Vector3 horizontalVector = GetHorizontalVector(CameraControl.control.cameraTransform.forward);
					// The bow gun is chosen when the camera faces within 90 degrees of the hull's
					// forward, otherwise the aft gun; this sets the muzzle position, while the aim
					// direction below is taken from the camera's flattened forward.
					if (Vector3.Angle(navalVesselControl.thisTransform.forward, horizontalVector) <= 90f)
					{
						forward = Vector3.ProjectOnPlane(navalVesselControl.bowDeckGunParticles.forward, Vector3.up).normalized;
						vector = navalVesselControl.bowDeckGunParticles.position;
					}
					else
					{
						forward = Vector3.ProjectOnPlane(navalVesselControl.aftDeckGunParticles.forward, Vector3.up).normalized;
						vector = navalVesselControl.aftDeckGunParticles.position;
					}
					forward = Vector3.ProjectOnPlane(CameraControl.control.cameraTransform.forward, Vector3.up).normalized;
					float num = 0f;
					float num2 = 0f;
					NavalVesselControl.GunFireState gunFireState = NavalVesselControl.GunFireState.TargetTooFar;
					navalVesselControl.CalculateDeckGunMinMaxRanges(Mathf.Abs(vector.y), this.DECK_GUN_SHELL_VELOCITY, this.MUZZLE_VELOCITY_CAN_BE_NEGATIVE, out num, out num2);
					// Camera height above the vessel, from 17.5 up to maxHeightOffset, picks the
					// aim distance between just over the minimum range and 200 short of the
					// maximum. Example: min 50 and max 1000 give 50.1 at mid-height and 800 at
					// either end.
					float t = Mathf.InverseLerp(17.5f, navalVesselControl.maxHeightOffset, control.cameraTransform.position.y - navalVesselControl.thisTransform.position.y);
					float d = Mathf.Lerp(num + 0.1f, num2 - 200f, Mathf.Abs(t - 0.5f));
					this.deckGunTargetPosition = GetHorizontalVector(navalVesselControl.thisTransform.position) + forward * d;
					Quaternion quaternion = navalVesselControl.CalculateDeckGunShellLaunchRotation(vector, this.deckGunTargetPosition, this.DECK_GUN_SHELL_VELOCITY, this.MUZZLE_VELOCITY_CAN_BE_NEGATIVE, out gunFireState);
					NavalVesselControl.DeckGunTargetType shootingTypeForTargetPosition = NavalVesselControl.currentNavalVessel.GetShootingTypeForTargetPosition(this.deckGunTargetPosition);
					int count = NavalVesselControl.activeNavalVeseels.Count;
					Vector3 horizontalVector2 = GetHorizontalVector(vector);
					Vector3 putCameraHere = this.deckGunTargetPosition;
					float num3 = 0f;
					// num4 is the angle at which the snapping score falls to zero: 90 degrees by
					// default, 15 when target snapping is enabled.
					float num4 = 90f;
					if (gamePlaySettings.deckGunTargetSnapping)
					{
						num4 = 15f;
					}
					// Candidates must be intact, attackable, detected above 15 and mutually
					// visible. Each is scored from 1 at 10 degrees or less off the aim line down
					// to 0 at num4; with snapping, 12 degrees scores 0.6. The best score above 0.4
					// at a distance between 20 and the maximum range wins.
					for (this.loopIndex = 0; this.loopIndex < count; this.loopIndex++)
					{
						if (!NavalVesselControl.activeNavalVeseels[this.loopIndex].destroyed && NavalVesselControl.AllegianceCheckAttack(navalVesselControl, NavalVesselControl.activeNavalVeseels[this.loopIndex]) && NavalVesselControl.CalculateSurfaceDetectionfactor(navalVesselControl, NavalVesselControl.activeNavalVeseels[this.loopIndex]) > 15f && NavalVesselControl.AreVesselsVisibleToOneAnother(navalVesselControl, NavalVesselControl.activeNavalVeseels[this.loopIndex]))
						{
							Vector3 horizontalVector3 = GetHorizontalVector(NavalVesselControl.activeNavalVeseels[this.loopIndex].thisTransform.position);
							float num5 = Vector3.Magnitude(horizontalVector3 - horizontalVector2);
							float max = Vector3.Angle(forward, (horizontalVector3 - horizontalVector2) / num5);
							float num6 = Mathf.InverseLerp(num4, 10f, max);
							if (num6 > num3 && num6 > 0.4f && num5 > 20f && num5 < num2)
							{
								this.targetVessel = NavalVesselControl.activeNavalVeseels[this.loopIndex];
								num3 = num6;
								putCameraHere = horizontalVector3;
								// The aim point becomes the target's predicted position for the
								// shell velocity, while putCameraHere keeps its current position
								// for drawing the arc.
								this.deckGunTargetPosition = GetHorizontalVector(NavalVesselControl.activeNavalVeseels[this.loopIndex].GetFuturePositionOfVessel(vector, this.DECK_GUN_SHELL_VELOCITY));
							}
						}
					}
					// Arcs are drawn only when the first solution, computed before any target
					// snapped, is viable. Each gun is then re-solved against the final target, and
					// a failing gun is dropped: BothGuns becomes the other gun, and a single gun
					// becomes None.
					if (gunFireState == NavalVesselControl.GunFireState.HitViable)
					{
						NavalVesselControl.GunFireState gunFireState2 = NavalVesselControl.GunFireState.HitViable;
						Quaternion quaternion2 = navalVesselControl.CalculateDeckGunShellLaunchRotation(navalVesselControl.bowDeckGunParticles.position, this.deckGunTargetPosition, this.DECK_GUN_SHELL_VELOCITY, this.MUZZLE_VELOCITY_CAN_BE_NEGATIVE, out gunFireState2);
						if (gunFireState2 != NavalVesselControl.GunFireState.HitViable && (shootingTypeForTargetPosition == NavalVesselControl.DeckGunTargetType.ForwardGunOnly || shootingTypeForTargetPosition == NavalVesselControl.DeckGunTargetType.BothGuns))
						{
							shootingTypeForTargetPosition = ((shootingTypeForTargetPosition != NavalVesselControl.DeckGunTargetType.ForwardGunOnly) ? NavalVesselControl.DeckGunTargetType.RearGunOnly : NavalVesselControl.DeckGunTargetType.None);
						}
						NavalVesselControl.GunFireState gunFireState3 = NavalVesselControl.GunFireState.HitViable;
						Quaternion quaternion3 = navalVesselControl.CalculateDeckGunShellLaunchRotation(navalVesselControl.aftDeckGunParticles.position, this.deckGunTargetPosition, this.DECK_GUN_SHELL_VELOCITY, this.MUZZLE_VELOCITY_CAN_BE_NEGATIVE, out gunFireState3);
						if (gunFireState3 != NavalVesselControl.GunFireState.HitViable && (shootingTypeForTargetPosition == NavalVesselControl.DeckGunTargetType.RearGunOnly || shootingTypeForTargetPosition == NavalVesselControl.DeckGunTargetType.BothGuns))
						{
							shootingTypeForTargetPosition = ((shootingTypeForTargetPosition != NavalVesselControl.DeckGunTargetType.RearGunOnly) ? NavalVesselControl.DeckGunTargetType.ForwardGunOnly : NavalVesselControl.DeckGunTargetType.None);
						}
						if (shootingTypeForTargetPosition == NavalVesselControl.DeckGunTargetType.ForwardGunOnly || shootingTypeForTargetPosition == NavalVesselControl.DeckGunTargetType.BothGuns)
						{
							if (!control.deckGunPathRenderer1.enabled)
							{
								control.deckGunPathRenderer1.enabled = true;
							}
							if (shootingTypeForTargetPosition == NavalVesselControl.DeckGunTargetType.ForwardGunOnly && control.deckGunPathRenderer2.enabled)
							{
								control.deckGunPathRenderer2.enabled = false;
							}
							vector = navalVesselControl.bowDeckGunParticles.position;
							// The arc angle is measured between this gun's launch direction and
							// the flattened base launch direction. Flight time is horizontal
							// distance over the horizontal speed, and the initial vertical speed
							// is solved from the height difference with
							// MUZZLE_VELOCITY_CAN_BE_NEGATIVE standing in the place of gravity.
							float num7 = Vector3.Angle(quaternion2 * GameManager.launchDirection, Vector3.ProjectOnPlane(quaternion * GameManager.launchDirection, Vector3.up));
							float num8 = Vector3.Magnitude(new Vector3(putCameraHere.x - vector.x, 0f, putCameraHere.z - vector.z));
							float num9 = num8 / (this.DECK_GUN_SHELL_VELOCITY * Mathf.Cos(num7 * 0.017453292f));
							float num10 = Mathf.Abs(putCameraHere.y - vector.y);
							float num11 = (-num10 + 0.5f * this.MUZZLE_VELOCITY_CAN_BE_NEGATIVE * num9 * num9) / num9;
							float num12 = num9 / control.deckGunPathResolution;
							// The time step is capped at 0.07, so long flights show only their
							// start. Example: a 2 s flight at resolution 20 gives a step of 0.07,
							// and the 21 points cover 1.4 s, about 70% of the distance.
							float num13 = Mathf.Min(num12, 0.07f);
							// loopIndex is a shared field reused by every loop here, and
							// gunRetAnimVectors1 must hold resolution + 1 points.
							for (this.loopIndex = 0; this.loopIndex <= control.deckGunPathResolution; this.loopIndex++)
							{
								this.gunRetAnimVectors1[this.loopIndex] = GetHorizontalVector(Vector3.Lerp(vector, putCameraHere, num13 * loopIndex / num9));
								this.gunRetAnimVectors1[this.loopIndex] += Vector3.up * vector.y + Vector3.up * num13 * loopIndex * num11 - Vector3.up * this.MUZZLE_VELOCITY_CAN_BE_NEGATIVE * 0.3f * (num13 * num13 * loopIndex * loopIndex);
							}
							control.deckGunPathRenderer1.SetPositions(this.gunRetAnimVectors1);
							control.deckGunPathRenderer1.numPositions = control.deckGunPathResolution + 1;
						}
						if (shootingTypeForTargetPosition == NavalVesselControl.DeckGunTargetType.RearGunOnly || shootingTypeForTargetPosition == NavalVesselControl.DeckGunTargetType.BothGuns)
						{
							if (!control.deckGunPathRenderer2.enabled)
							{
								control.deckGunPathRenderer2.enabled = true;
							}
							if (shootingTypeForTargetPosition == NavalVesselControl.DeckGunTargetType.RearGunOnly && control.deckGunPathRenderer1.enabled)
							{
								control.deckGunPathRenderer1.enabled = false;
							}
							vector = navalVesselControl.aftDeckGunParticles.position;
							// Same arc construction as the bow gun, starting from the aft gun's
							// muzzle and written to the second renderer and buffer.
							float num14 = Vector3.Angle(quaternion3 * GameManager.launchDirection, Vector3.ProjectOnPlane(quaternion * GameManager.launchDirection, Vector3.up));
							float num15 = Vector3.Magnitude(new Vector3(putCameraHere.x - vector.x, 0f, putCameraHere.z - vector.z));
							float num16 = num15 / (this.DECK_GUN_SHELL_VELOCITY * Mathf.Cos(num14 * 0.017453292f));
							float num17 = Mathf.Abs(putCameraHere.y - vector.y);
							float num18 = (-num17 + 0.5f * this.MUZZLE_VELOCITY_CAN_BE_NEGATIVE * num16 * num16) / num16;
							float num19 = num16 / control.deckGunPathResolution;
							float num20 = Mathf.Min(num19, 0.07f);
							for (this.loopIndex = 0; this.loopIndex <= control.deckGunPathResolution; this.loopIndex++)
							{
								this.gunRetAnimVectors2[this.loopIndex] = GetHorizontalVector(Vector3.Lerp(vector, putCameraHere, num20 * loopIndex / num16));
								this.gunRetAnimVectors2[this.loopIndex] += Vector3.up * vector.y + Vector3.up * num20 * loopIndex * num18 - Vector3.up * this.MUZZLE_VELOCITY_CAN_BE_NEGATIVE * 0.3f * (num20 * num20 * loopIndex * loopIndex);
							}
							control.deckGunPathRenderer2.SetPositions(this.gunRetAnimVectors2);
							control.deckGunPathRenderer2.numPositions = control.deckGunPathResolution + 1;
						}
						if (shootingTypeForTargetPosition == NavalVesselControl.DeckGunTargetType.None)
						{
							if (control.deckGunPathRenderer1.enabled)
							{
								control.deckGunPathRenderer1.enabled = false;
							}
							if (control.deckGunPathRenderer2.enabled)
							{
								control.deckGunPathRenderer2.enabled = false;
							}
						}
						// The end marker sits at the target position, raised 0.4 for rippled and
						// ultra-rippled water, otherwise by the configured water offset.
						control.deckGunPathEndIndicator.position = putCameraHere + ((GraphicsManager.settings.waterSetting != WaterSetting.rippled && GraphicsManager.settings.waterSetting != WaterSetting.ultraRippledWaves) ? this.DECK_GUN_PATH_INDICATOR_Y_OFFSET_WATER : 0.4f) * Vector3.up;
					}
					return;
				}
			}
		}
		// Fallback for every case that did not draw: each renderer is switched off only if it is
		// currently on.
		CameraControl control3 = CameraControl.control;
		if (control3 != null)
		{
			if (control3.deckGunPathRenderer1.enabled)
			{
				control3.deckGunPathRenderer1.enabled = false;
			}
			if (control3.deckGunPathRenderer2.enabled)
			{
				control3.deckGunPathRenderer2.enabled = false;
			}
			if (control3.deckGunPathEndIndicatorRenderer.enabled)
			{
				control3.deckGunPathEndIndicatorRenderer.enabled = false;
			}
		}
	}

	/// <summary>
	/// The first tap while the typewriter is still running shows the skip text and finishes the
	/// typing. A later tap closes the notification, shows the HUD again, restores the saved time
	/// scale and fires a pending checkpoint only if its type is None.
	/// </summary>
	public void FullScreenNotificationTapped()
	{
		if (!this.notificationTapToSkipText.enabled && this.notificationTypeWriter.isActive)
		{
			this.notificationTapToSkipText.enabled = true;
			this.notificationTypeWriter.Finish();
		}
		else
		{
			if (this.notificationTypeWriter.enabled)
			{
				this.notificationTypeWriter.enabled = true;
			}
			NGUITools.SetActive(this.fullScreenNotification, false);
			NGUITools.SetActive(this.gameHUD1GO, true);
			NGUITools.SetActive(this.gameHUD2GO, true);
			Time.timeScale = this.timeScaleBeforePause;
			this.notificationTapToSkipText.enabled = false;
			this.fullScreenNotificationText.text = string.Empty;
			if (this.checkPointAfterHudAnimation != null && this.checkPointAfterHudAnimation.checkPointType == CheckPointType.None)
			{
				this.checkPointAfterHudAnimation.TriggerCheckPoint();
			}
		}
	}

	/// <summary>
	/// Moves from the waiting screen to the deploy screen with the HUD panels nearly transparent
	/// before the slide-in is set up, which also keeps sliding notifications suppressed until the
	/// first panel fades in.
	/// </summary>
	public void MPWaitingScreenPlayClicked()
	{
		NGUITools.SetActive(this.mpWaitingScreenGO, false);
		NGUITools.SetActive(this.mpDeployScreenGO, true);
		this.hud1Panel.alpha = 0f;
		this.hud2Panel.alpha = 0.1f;
		this.SetupHUDForAnimatingIn();
	}

	/// <summary>
	/// Moves the zoom highlight onto the 1x button and selects zoom level 0.
	/// </summary>
	public void Zoom1xButtonClicked()
	{
		this.zoomButtonSlider.localPosition = this.zoomButton1x.transform.localPosition;
		CameraControl.control.ChangeCameraZoomLevel(0);
	}

	/// <summary>
	/// Every vessel that is not destroyed and whose multiplayer owner ID matches the player's ID
	/// gets UpdateHealthFromMultiplayerVessel(-1); the vessel count is read once before the loop.
	/// </summary>
	public void SinkAllVesselsOfThisPlayer(PhotonPlayer player)
	{
		int count = this.navalVesselControls.Count;
		for (int i = 0; i < count; i++)
		{
			if (!this.navalVesselControls[i].destroyed && this.navalVesselControls[i].mpNavalVesselControl.ownerID == player.ID)
			{
				this.navalVesselControls[i].UpdateHealthFromMultiplayerVessel(-1f);
			}
		}
	}
}
