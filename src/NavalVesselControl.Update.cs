/*
 * Runs one naval vessel's behaviour each frame. Movement input comes from the local player, a
 * network peer, a user-set path or AI stance logic, and is then clamped. The same pass handles
 * sinking and break-up, picks a level-of-detail group by camera distance, and updates shadow,
 * sonar and surface visibility, engine sound and health regeneration. In multiplayer the owning
 * client writes its input into the networked component, and other clients read those values back
 * into the same fields. NewPathWasSet switches Update to path following, and the static helper
 * tests four sight lines between two hulls.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class NavalVesselControl : MonoBehaviour
{
	private void Update()
	{
		// A flagged vessel that is no longer the player's current one gets the friendly outline
		// material back on its underwater indicator.
		if (OHHJAHIJLBA && this != currentNavalVessel)
		{
			OHHJAHIJLBA = false;
			underWaterSubmarineIndicator.material = CameraControl.control.submarineFriendlyOutline;
		}
		// Input is gathered only while the vessel is intact and time scale is above 0.1, so paused
		// frames keep the previous input values.
		if (!destroyed && Time.timeScale > 0.1f)
		{
			MAMJMADLAHG = false;
			if (GameManager.isMultiplayerGame)
			{
				// The owner computes and publishes input; goingFwd stays true unless engine input
				// drops below -0.01.
				if (mpNavalVesselControl.photonView.isMine)
				{
					CalculateNavalVesselMoveInput();
					mpNavalVesselControl.playerEngineInput = DNCGGPEDBHA;
					mpNavalVesselControl.playerBouyancyInput = bouyantInput;
					mpNavalVesselControl.playerPitchInput = HFILNCEPKFB;
					mpNavalVesselControl.playerYawInput = EOHHFFKDLOH;
					goingFwd = true;
					if (DNCGGPEDBHA < -0.01f)
					{
						goingFwd = false;
					}
					mpNavalVesselControl.goingFwd = goingFwd;
				}
				else
				{
					// Remote copies mirror the owner's inputs instead of computing their own.
					DNCGGPEDBHA = mpNavalVesselControl.playerEngineInput;
					bouyantInput = mpNavalVesselControl.playerBouyancyInput;
					HFILNCEPKFB = mpNavalVesselControl.playerPitchInput;
					EOHHFFKDLOH = mpNavalVesselControl.playerYawInput;
					goingFwd = mpNavalVesselControl.goingFwd;
				}
			}
			else if (currentNavalVessel == this)
			{
				// The controlled vessel gets interpolation, except fishing boats; AI-driven
				// vessels have it switched off again below.
				if (thisRigidbody.interpolation != RigidbodyInterpolation.Interpolate && !isFishingBoat)
				{
					thisRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
				}
				// Any manual axis, key or touched control cancels the user path, so the manual
				// input branch below runs in this same frame.
				if (userProvidedPathFlag && (Input.GetAxis("Vertical") != 0f || Input.GetAxis("Horizontal") != 0f || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.LeftControl) || GameManager.manager.enginePowerSlider.isBeingTouched || GameManager.manager.ballastTanksSlider.isBeingTouched || GameManager.manager.AreYawAndPitchControlsTouched()))
				{
					CleraVesselPath();
				}
				if (userProvidedPathFlag)
				{
					// Engine input is reset to zero before course projection and obstacle checking
					// run.
					DNCGGPEDBHA = 0f;
					ExecuteCourseAllocationAndSpeedProjection();
					CheckForObstacleForVessel();
				}
				else
				{
					CalculateNavalVesselMoveInput();
				}
			}
			else
			{
				if (thisRigidbody.interpolation == RigidbodyInterpolation.Interpolate)
				{
					thisRigidbody.interpolation = RigidbodyInterpolation.None;
				}
				// Target search and stance behaviour are throttled by a counter that increments
				// each frame and wraps to 0 once it exceeds IAJHJKDBBFK. With a limit of 3 the
				// block runs at count 3, the counter becomes 4 and wraps to 0, and then 0, 1 and 2
				// skip, so it runs once every four frames.
				if (BMEODOGPCLJ >= IAJHJKDBBFK)
				{
					sonarAttackingVessel = null;
					surfaceAttackingVessel = null;
					if (vesselType == VesselType.Submarine)
					{
						CalculateClosestEnemyVessels(out sonarAttackingVessel, out surfaceAttackingVessel);
					}
					else if (vesselType == VesselType.Ship)
					{
						FindAttackingVessels(out sonarAttackingVessel, out surfaceAttackingVessel);
					}
					if (vesselStance == VesselStance.Aggressive || vesselStance == VesselStance.AggressiveLimitedArea)
					{
						UpdateAttackingBehaviour();
					}
					else if (vesselStance == VesselStance.Defensive || vesselStance == VesselStance.DefensiveStandGround)
					{
						UpdateSubmarineCombatBehaviour();
					}
					else if (vesselStance == VesselStance.Cowardly || vesselStance == VesselStance.CowardlyDumb)
					{
						CalculateCollisionAvoidanceVector();
					}
					else if (vesselStance == VesselStance.IgnoreAll)
					{
						sonarAttackingVessel = null;
						surfaceAttackingVessel = null;
						ExecuteCourseAllocationAndSpeedProjection();
					}
				}
				// CowardlyDumb vessels correct their angles toward ENGKFNDLANL unless it equals
				// ADNIDKGMIJB. Every other stance except IgnoreAll runs torpedo avoidance every
				// frame rather than on the throttled cycle.
				if (vesselStance == VesselStance.CowardlyDumb)
				{
					if (ENGKFNDLANL != ONHIHDEFEDL.ADNIDKGMIJB)
					{
						CalculateVectorAnglesThatNeedToBeCorrdected(ENGKFNDLANL);
					}
				}
				else if (vesselStance != VesselStance.IgnoreAll)
				{
					UpdateTorpedoAvoidance();
				}
				CheckForObstacleForVessel();
				BMEODOGPCLJ++;
				if (BMEODOGPCLJ > IAJHJKDBBFK)
				{
					BMEODOGPCLJ = 0;
				}
				// Stand-ground vessels never drive. AI engine input is then limited to -0.25..1,
				// or -0.25..0.5 during silent running.
				if (vesselStance == VesselStance.DefensiveStandGround)
				{
					DNCGGPEDBHA = 0f;
				}
				DNCGGPEDBHA = Mathf.Clamp(DNCGGPEDBHA, -0.25f, 1f);
				if (silentRunOn)
				{
					DNCGGPEDBHA = Mathf.Clamp(DNCGGPEDBHA, -0.25f, 0.5f);
				}
			}
			// GHMJJHCCFKI overrides every input source and stops the engine.
			if (GHMJJHCCFKI)
			{
				DNCGGPEDBHA = 0f;
			}
		}
		// A ship counts as sinking when both deck guns are below y = -1. It then loses a third of
		// its full health per second, and its engine and yaw input are zeroed; this runs even for
		// destroyed vessels.
		isSinking = false;
		if (vesselType == VesselType.Ship && aftDeckGun != null && aftDeckGun.position.y < -1f && bowDeckGun != null && bowDeckGun.position.y < -1f)
		{
			isSinking = true;
			currentHealth -= Time.deltaTime * health * 0.33f;
			DNCGGPEDBHA = 0f;
			EOHHFFKDLOH = 0f;
		}
		int num = 0;
		// Broken-apart vessels hide the current LOD group, moving parts and reflection, and show
		// the crash group.
		if (brokenApart)
		{
			isSinking = true;
			num = -1;
			if (lodGroups[ENNGJFGLJOD].activeInHierarchy)
			{
				NGUITools.SetActive(lodGroups[ENNGJFGLJOD], false);
			}
			if (!crashGroupHolder.activeInHierarchy)
			{
				NGUITools.SetActive(crashGroupHolder, true);
			}
			if (movingPartsHolder.activeInHierarchy)
			{
				NGUITools.SetActive(movingPartsHolder, false);
			}
			if (reflectionObject.activeInHierarchy)
			{
				NGUITools.SetActive(reflectionObject, false);
			}
		}
		else
		{
			// Distances are compared squared. The first LOD whose threshold exceeds the camera
			// distance wins, and num stays 0 if none do. With thresholds {100, 400}, a camera 250
			// away gives 62500, which fails 10000 and passes 160000, so index 1 is chosen.
			float sqrMagnitude = (thisTransform.position - CameraControl.control.cameraTransform.position).sqrMagnitude;
			for (CFDNICFHGHL = 0; CFDNICFHGHL < lodGroupDistances.Length; CFDNICFHGHL++)
			{
				if (sqrMagnitude < lodGroupDistances[CFDNICFHGHL] * lodGroupDistances[CFDNICFHGHL])
				{
					num = CFDNICFHGHL;
					break;
				}
			}
			// Moving parts are shown only within 300 units (90000 squared).
			if (sqrMagnitude < 90000f)
			{
				if (!movingPartsHolder.activeInHierarchy)
				{
					NGUITools.SetActive(movingPartsHolder, true);
				}
			}
			else if (movingPartsHolder.activeInHierarchy)
			{
				NGUITools.SetActive(movingPartsHolder, false);
			}
			// Vessels other than the player's never use LOD 0, and the scoping camera may replace
			// the chosen index.
			if (this != currentNavalVessel)
			{
				num = Mathf.Max(1, num);
			}
			if (this != currentNavalVessel)
			{
				num = CameraControl.control.GetVesselLODValueIfScoping(this, num);
			}
			// Groups are swapped only when the index changes, so activity isn't toggled every
			// frame.
			if (num != ENNGJFGLJOD)
			{
				if (lodGroups[ENNGJFGLJOD].activeInHierarchy)
				{
					NGUITools.SetActive(lodGroups[ENNGJFGLJOD], false);
				}
				if (!lodGroups[num].activeInHierarchy)
				{
					NGUITools.SetActive(lodGroups[num], true);
				}
				ENNGJFGLJOD = num;
			}
		}
		UpdateVisualParts();
		UpdateVesselEffects();
		if (shadowHolder != null)
		{
			// The shadow shows only for the player's intact vessel while the camera is underwater
			// and shadows are enabled; the holder follows position and yaw only.
			shadowProjector.enabled = (!brokenApart && this == currentNavalVessel && !CameraControl.control.isAboveWater && GraphicsManager.settings.shadowsOn);
			shadowHolder.position = thisTransform.position;
			shadowHolder.rotation = Quaternion.Euler(0f, thisTransform.eulerAngles.y, 0f);
			if (shadowProjector.enabled)
			{
				shadowProjector.farClipPlane = TerrainManager.manager.GetShadowFarClipPlane(thisTransform.position.y);
			}
		}
		if (currentNavalVessel == this)
		{
			// The periscope button is enabled when the hull is at or above submergedDepth plus the
			// camera's near clip distance.
			GameManager.manager.UpdatePeriscopeButton(thisTransform.position.y >= submergedDepth + CameraControl.control.thisCamera.nearClipPlane);
		}
		if (destroyed)
		{
			return;
		}
		// Sonar visibility is speed as a fraction of the lower of the two top speeds, clamped.
		// Surface visibility reads the curve at 0 for surfacedDepth and 1 for submergedDepth.
		sonarVisibilityMulti = 1f;
		sonarDetectionMulti = 1f;
		sonarVisibility = Mathf.Clamp(Mathf.Abs(speedInKnots / Mathf.Min(maxSpeedSubmerged, maxSpeedSurfaced)), NBHONIAEMBA, LELAFOLJKCM);
		surfaceVisibility = Mathf.Clamp(visibilityDepthCurve.Evaluate(Mathf.InverseLerp(surfacedDepth, submergedDepth, thisTransform.position.y)), PEHMMOMNHCJ, DJDFCCMBJCO);
		// After a ping at JHJIHPOGJHF, detection decays linearly from 4 to 1 over six ping-effect
		// times; halfway gives 1 + 0.5 × 3 = 2.5.
		if (Time.time >= JHJIHPOGJHF && Time.time <= JHJIHPOGJHF + sonarPingGameEffectTime * 6f)
		{
			float num2 = (Time.time - JHJIHPOGJHF) / (sonarPingGameEffectTime * 6f);
			sonarDetectionMulti = 1f + (1f - num2) * 3f;
		}
		float num3 = 0f;
		// A ping (three effect times) and torpedo fire (three fire intervals) each give a bonus
		// fading from 5 to 0. The larger bonus, times 5, is added to the visibility multiplier, so
		// it peaks at 26.
		if (Time.time >= JHJIHPOGJHF && Time.time <= JHJIHPOGJHF + sonarPingGameEffectTime * 3f)
		{
			float num4 = (Time.time - JHJIHPOGJHF) / (sonarPingGameEffectTime * 3f);
			num3 = (1f - num4) * 5f;
		}
		float num5 = 0f;
		if (Time.time >= KPCIPFIADKG && Time.time <= KPCIPFIADKG + torpedoFireInterval * 3f)
		{
			float num6 = (Time.time - KPCIPFIADKG) / (torpedoFireInterval * 3f);
			num5 = (1f - num6) * 5f;
		}
		sonarVisibilityMulti += Mathf.Max(num3, num5) * 5f;
		// distanceMoved is the distance travelled since the previous frame.
		distanceMoved = Vector3.Distance(thisTransform.position, INMHGOHKCED);
		INMHGOHKCED = thisTransform.position;
		// The last attacker is forgotten one second after NJMMLEIABEG.
		if (Time.time > NJMMLEIABEG + 1f && lastDamageTakenFrom != null)
		{
			lastDamageTakenFrom = null;
		}
		if (navalVesselButton != null)
		{
			navalVesselButton.UpdateHealth(currentHealth / health);
		}
		if (engineSound != null)
		{
			if (destroyed)
			{
				if (engineSound.isPlaying)
				{
					engineSound.Stop();
				}
			}
			else
			{
				// The countdown floors at 0, and the sound restarts only once it reaches 0. Pitch
				// 0.25..1 and volume 0.5..1 follow absolute engine input; silent running narrows
				// volume to 0..0.25.
				PJDMJAGDBGP--;
				if (!engineSound.isPlaying && PJDMJAGDBGP <= 0)
				{
					engineSound.Play();
				}
				if (PJDMJAGDBGP <= 0)
				{
					PJDMJAGDBGP = 0;
				}
				engineSound.pitch = Mathf.Lerp(0.25f, 1f, Mathf.Abs(DNCGGPEDBHA));
				engineSound.volume = Mathf.Lerp(0.5f, 1f, Mathf.Abs(DNCGGPEDBHA));
				if (silentRunOn)
				{
					engineSound.volume = Mathf.Lerp(0f, 0.25f, Mathf.Abs(DNCGGPEDBHA));
				}
			}
		}
		// Health regenerates ONBMFGFCBDN percent of full health per frame, not scaled by time, up
		// to GDHBJFGMEPA, and only while above zero.
		if (!destroyed && currentHealth > 0f && currentHealth < GDHBJFGMEPA)
		{
			currentHealth += ONBMFGFCBDN * health / 100f;
			if (currentHealth > GDHBJFGMEPA)
			{
				currentHealth = GDHBJFGMEPA;
			}
		}
		// JCKGEGBGNKB keeps the last time silent running was active.
		if (silentRunOn)
		{
			JCKGEGBGNKB = Time.time;
		}
	}

	/// <summary>
	/// Resets DMGNNHCKEKK to -1 and turns on path following, which Update checks before manual
	/// input.
	/// </summary>
	public void NewPathWasSet()
	{
		DMGNNHCKEKK = -1;
		userProvidedPathFlag = true;
	}

	/// <summary>
	/// Prints only when GameManager.printMessages is set or when running in the editor.
	/// </summary>
	private void OPODMNMFMGJ(string textToPrint)
	{
		if (GameManager.printMessages || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			print(textToPrint);
		}
	}

	/// <summary>
	/// Returns true if either vessel is destroyed, or if any of four linecasts between points
	/// offset along each hull's forward axis hits nothing in the ONHIHDEFEDL.ELEGGLBLJCG mask. It
	/// returns false only when all four are blocked.
	/// </summary>
	public static bool NMNEOAEHFIK(NavalVesselControl fromVessel, NavalVesselControl toVessel)
	{
		if (toVessel.destroyed || fromVessel.destroyed)
		{
			return true;
		}
		if (!Physics.Linecast(fromVessel.thisTransform.position + fromVessel.thisTransform.forward * fromVessel.vesselLength * 944f, toVessel.thisTransform.position + toVessel.thisTransform.forward * toVessel.vesselLength * 1840f, ONHIHDEFEDL.ELEGGLBLJCG.value))
		{
			return true;
		}
		if (!Physics.Linecast(fromVessel.thisTransform.position - fromVessel.thisTransform.forward * fromVessel.vesselLength * 1177f, toVessel.thisTransform.position + toVessel.thisTransform.forward * toVessel.vesselLength * 1293f, ONHIHDEFEDL.ELEGGLBLJCG.value))
		{
			return true;
		}
		if (!Physics.Linecast(fromVessel.thisTransform.position + fromVessel.thisTransform.forward * fromVessel.vesselLength * 267f, toVessel.thisTransform.position - toVessel.thisTransform.forward * toVessel.vesselLength * 865f, ONHIHDEFEDL.ELEGGLBLJCG.value))
		{
			return true;
		}
		if (!Physics.Linecast(fromVessel.thisTransform.position - fromVessel.thisTransform.forward * fromVessel.vesselLength * 1362f, toVessel.thisTransform.position - toVessel.thisTransform.forward * toVessel.vesselLength * 1178f, ONHIHDEFEDL.ELEGGLBLJCG.value))
		{
			return true;
		}
		return false;
	}
}
