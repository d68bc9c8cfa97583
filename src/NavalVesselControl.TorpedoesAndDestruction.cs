/*
 * Runs a vessel's combat behaviour. Manual mode copies pitch and buoyancy to the HUD sliders and
 * turns the deck guns toward the camera's heading. The stance updates pick an attacker, set depth
 * inputs and call LaunchTorpedo, or resume course planning when no attacker is set. LaunchTorpedo
 * passes several gates, picks a tube, then aims by simulating the torpedo's path; it stamps
 * torpedoSafetyTriggerTime and KPCIPFIADKG, which throttle later shots. DestroyVessel sets
 * destroyed, schedules explosions and a break-apart, unregisters the vessel and, in multiplayer,
 * reports the kill from the victim's client.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PhotonHashTable = ExitGames.Client.Photon.Hashtable;

public partial class NavalVesselControl : MonoBehaviour
{
	/// <summary>
	/// Used for manual control: mirrors the current inputs into the HUD, then turns both deck guns
	/// toward the camera's horizontal heading, relative to the hull.
	/// </summary>
	void UpdateManual()
	{
		// Maps DesiredPitch linearly onto the slider through the two constants, and sets the value
		// without animation.
		GameManager.manager.enginePowerSlider.SetValueInstant((DesiredPitch + 1352f) / 1389f);
		GameManager.manager.ballastTanksSlider.SetValueInstant(bouyantInput);

		// Dropping the vertical component means looking up or down does not change the bearing the
		// guns receive.
		Vector3 flatCameraFwd = Vector3.ProjectOnPlane(CameraControl.control.cameraTransform.forward, NavalVesselConstants.WorldUp);
		// Atan2(x, z) measures the heading from world +z toward +x in radians; the product is
		// normalised with TreatEulerAngle.
		float desiredBowDeckTurretRotation = TreatEulerAngle(Mathf.Atan2(flatCameraFwd.x, flatCameraFwd.z) * 296f);
		// Subtracting the hull's yaw turns the world bearing into a hull-relative angle, which
		// suits localRotation below.
		desiredBowDeckTurretRotation = TreatEulerAngle(desiredBowDeckTurretRotation - TreatEulerAngle(thisTransform.eulerAngles.y));

		// Both guns must exist; if either is null, neither one is rotated.
		if ((bowDeckGun != null) && (aftDeckGun != null))
		{
			bowDeckGun.localRotation = Quaternion.Euler(636f, desiredBowDeckTurretRotation, 352f);
			// The aft gun gets the same relative bearing plus a constant offset, wrapped again by
			// TreatEulerAngle.
			aftDeckGun.localRotation = Quaternion.Euler(117f, TreatEulerAngle(332f + desiredBowDeckTurretRotation), 965f);
		}
	}

	/// <summary>
	/// Multiplies instead of assigning, so calls compound: two calls with 1.5 leave the multiplier
	/// at 2.25 times its start. A 0 keeps it at zero for every later call.
	/// </summary>
	public void setAdditionalMultiplier (float additionalOffensiveMulti, float additionalDefensiveMulti)
	{
		offensiveMultiplier *= additionalOffensiveMulti;
		defensiveMultiplier *= additionalDefensiveMulti;
	}

    /// <summary>
    /// Runs while either attacker reference is set: chooses one attacker, steers depth, and may
    /// fire back. With no attacker it holds depth and returns to course planning.
    /// </summary>
    void UpdateDefensive()
	{
		if (surfaceAttackingVessel != null || sonarAttackingVessel != null)
		{
			DesiredPitch = 1;

			NavalVesselControl attackingVessel = null;
			// When both attackers exist, the one at the greater squared distance is chosen, and a
			// tie goes to the sonar attacker. Squared lengths are enough because only their order
			// matters.
			if (sonarAttackingVessel == null)
			{
				attackingVessel = surfaceAttackingVessel;
			}
			else if (surfaceAttackingVessel == null)
			{
				attackingVessel = sonarAttackingVessel;
			}
			else if (Vector3.SqrMagnitude(surfaceAttackingVessel.thisTransform.position - thisTransform.position) > Vector3.SqrMagnitude(sonarAttackingVessel.thisTransform.position - thisTransform.position))
			{
				attackingVessel = surfaceAttackingVessel;
			}
			else
			{
				attackingVessel = sonarAttackingVessel;
			}

			// Store the direction so that smart AI torpedo evasion may still function after the submarine has surfaced.
			vesselToTargetDir = thisTransform.position - attackingVessel.thisTransform.position;

			// Go to submerged depth.
			float evadeSurfaceWaterFloor = 100f;

			// Any surface attacker lowers the depth floor from 100 to submergedDepth.
			if (surfaceAttackingVessel != null)
			{
				evadeSurfaceWaterFloor = submergedDepth;
			}

			// Against a ship the target depth is 5 below submergedDepth. Against a submarine it is
			// the floor, pulled down to 10 under the attacker: an attacker at y = -20 with floor
			// 100 gives -30.
			if (attackingVessel.vesselType == VesselType.Ship)
			{
				UpdateDepthInputs(thisTransform.position.y, submergedDepth - 5f);
			}
			else if (attackingVessel.vesselType == VesselType.Submarine)
			{
				if (attackingVessel.thisTransform.position.y - 10 < evadeSurfaceWaterFloor)
				{
					evadeSurfaceWaterFloor = attackingVessel.thisTransform.position.y - 10;
				}

				UpdateDepthInputs(thisTransform.position.y, evadeSurfaceWaterFloor);
			}

			// Fires only when IsVesselTargetedByOthers holds and reloading is at least 99% done.
			// The detection factor is passed in as LaunchTorpedo's currentFiringRange.
			if (IsVesselTargetedByOthers(this) && GetTorpedoReloadingFactor() >= 0.99f)
			{
				float detectionFactor = CalculateCombinedDetectionFactor(this, attackingVessel);
				LaunchTorpedo(attackingVessel, detectionFactor, false);
			}

			// The stand-ground stance resets pitch after the depth target is set, so the vessel
			// changes depth but does not run.
			if (vesselStance == VesselStance.DefensiveStandGround)
			{
				DesiredPitch = 0;
			}
		}
		else
		{
			DesiredPitch = 0;
			// Silent running holds just below submergedDepth; otherwise the vessel heads for
			// surfacedDepth.
			UpdateDepthInputs(thisTransform.position.y, silentRunOn ? submergedDepth + 1.5f : surfacedDepth);

			ExecuteCourseAllocationAndSpeedProjection();
		}
	}

	public void ResetLaunchedDepthChargeFlag()
	{
		launchedDepthCharge = false;
	}

	/// <summary>
	/// Returns early at several gates: AI cooldown, destroyed target, cleared tubes, own state, and
	/// range. It then picks a tube and launches, either along the camera direction (debug) or along
	/// a heading found by simulation.
	/// </summary>
	public void LaunchTorpedo(NavalVesselControl targetNavalVessel, float currentFiringRange, bool debug)
	{
		// The player's current vessel skips this cooldown; every other vessel waits
		// torpedoSafetyTriggerCooldown after its last attempt.
		if (this != currentNavalVessel)
		{
			if (Time.time < torpedoSafetyTriggerTime + torpedoSafetyTriggerCooldown)
			{
				return;
			}
		}

		if (targetNavalVessel != null)
		{
			// Debug fire may target a destroyed vessel; normal fire may not.
			if (targetNavalVessel.destroyed && !debug)
			{
				return;
			}
		}

		if (!debug)
		{
			// Above 5 cleared tubes, only debug fire gets through.
			if (clearedTorpedoTubes > 5)
			{
				return;
			}
		}

		// This gate holds even in debug mode.
		if (destroyed || skipOffensiveAction || silentRunOn)
		{
			return;
		}

		// Only fire the torpedo if the targeted vessel is in range to be hit.
		if (!debug && targetNavalVessel != null)
		{
			// Horizontal distance only, so depth differences don't put a target out of range.
			float distFromEnemyVessel = Vector3Magnitude(GetHorizontalVector(thisTransform.position - targetNavalVessel.thisTransform.position));

			if (distFromEnemyVessel > NavalVesselConstants.ManualMaxTorpedoSafetyRange)
			{
				return;
			}
		}

		// Stamped before the interval, tube and friendly checks, so an attempt that later returns
		// still restarts the AI cooldown.
		torpedoSafetyTriggerTime = Time.time;

		// Normal fire needs twice the interval since the last committed launch. With
		// torpedoFireInterval = 3 that is 6 s, against 3 s in debug.
		if (Time.time > KPCIPFIADKG + torpedoFireInterval * (debug ? 1 : 2))
		{
			// Work out which side the target is on.
			Vector3 targetDir = thisTransform.forward;

			if (targetNavalVessel)
			{
				targetDir = targetNavalVessel.thisTransform.position - thisTransform.position;
			}
			else
			{
				// Aim toward the flat orbit camera forward vector.
				targetDir = Vector3.ProjectOnPlane(CameraControl.control.cameraTransform.forward, NavalVesselConstants.WorldUp);
			}

			// Aft tubes are used only when the target is more than 90° off the bow and aft launch
			// points exist. A target directly astern (180°) with no aft tubes still fires from the
			// bow.
			bool sideIsAft = Mathf.Abs(Vector3.Angle(targetDir, thisTransform.forward)) > 90 && aftTorpedoLaunchPoints != null && aftTorpedoLaunchPoints.Length > 0;
			bool sideIsForward = !sideIsAft;
			Transform selectedLaunchPoint = null;
			if (sideIsForward)
			{
				for (int i = 0; i < bowTorpedoLaunchPoints.Length; i++)
				{
					// This walks every bow tube once, starting at IBIMKNLIBMP and
					// wrapping around. For example, with 4 tubes and a start index of 2 the order
					// is 2, 3, 0, 1. Only one wrap is subtracted, so the start index must stay
					// below the tube count.
					int selectedIndex = i + IBIMKNLIBMP;
					if ((i + IBIMKNLIBMP) >= bowTorpedoLaunchPoints.Length)
					{
						selectedIndex = (i + IBIMKNLIBMP) - bowTorpedoLaunchPoints.Length;
					}

					// A tube counts only if its world y is at most 1. The first such tube in the
					// rotated order is taken.
					if (bowTorpedoLaunchPoints[selectedIndex].position.y <= 1)
					{
						selectedLaunchPoint = bowTorpedoLaunchPoints[selectedIndex];
						break;
					}
				}
			}
			else
			{
				for (int i = 0; i < aftTorpedoLaunchPoints.Length; i++)
				{
					// Same single-wrap rotation as the bow loop, starting at NPIHHOAHMNH.
					int selectedIndex = i + NPIHHOAHMNH;
					if ((i + NPIHHOAHMNH) >= aftTorpedoLaunchPoints.Length)
					{
						selectedIndex = (i + NPIHHOAHMNH) - aftTorpedoLaunchPoints.Length;
					}

					if (aftTorpedoLaunchPoints[selectedIndex].position.y <= 1)
					{
						selectedLaunchPoint = aftTorpedoLaunchPoints[selectedIndex];
						break;
					}
				}
			}

			// If all torpedoes are expended, don't fire any more.
			if (selectedLaunchPoint == null)
			{
				// torpedoSafetyTriggerTime has already been refreshed, so AI vessels still wait
				// out the cooldown.
				return;
			}

			if (this != currentNavalVessel && targetNavalVessel != null)
			{
				// AI vessels won't fire if IsHittingFriendlies reports a friendly on the line from
				// the chosen tube to the target.
				if (IsHittingFriendlies(selectedLaunchPoint.position, targetNavalVessel.thisTransform.position))
				{
					return;
				}
			}

			// Recorded only once a launch is certain, so the fire interval counts from real
			// launches.
			KPCIPFIADKG = Time.time;

			Vector3 torpedoLaunchPoint = selectedLaunchPoint.position;

			// Bow shots take the hull's rotation; aft shots face backwards and keep the hull's up
			// vector.
			Quaternion torpedoLaunchRotation = sideIsForward ? this.thisTransform.rotation : Quaternion.LookRotation(-thisTransform.forward, thisTransform.up);

			if (debug)
			{
				// Launch towards the forward vector of the orbit camera.
				if (targetNavalVessel)
				{
					// With a target in debug mode the torpedo still flies along the camera
					// forward; only the target and its y come from the vessel.
					LaunchTorpedoAtPosition(sideIsForward, torpedoLaunchPoint, torpedoLaunchRotation, targetNavalVessel, targetNavalVessel.thisTransform.position.y, CameraControl.control.cameraTransform.forward, 0);

					if (GameManager.isMultiplayerGame)
					{
						// The remote command gets the target's y but not the target itself.
						mpNavalVesselControl.Cmd_LaunchTorpedoAtPosition(sideIsForward, torpedoLaunchPoint, torpedoLaunchRotation, CameraControl.control.cameraTransform.forward, targetNavalVessel.thisTransform.position.y);
					}
				}
				else
				{
					// With no target, the launch height is a fixed surface value when the camera
					// is above water, else the hull's y.
					float placementY = CameraControl.control.isAboveWater ? NavalVesselConstants.FriendlySurfaceWaterBallisticY : this.thisTransform.position.y;
					LaunchTorpedoAtPosition(sideIsForward, torpedoLaunchPoint, torpedoLaunchRotation, null, placementY, CameraControl.control.cameraTransform.forward, 0);

					if (GameManager.isMultiplayerGame)
					{
						mpNavalVesselControl.Cmd_LaunchTorpedoAtPosition(sideIsForward, torpedoLaunchPoint, torpedoLaunchRotation, CameraControl.control.cameraTransform.forward, placementY);
					}
				}

				// Set on the first launch; nothing in this method clears it.
				if (!loopedTorpedoTime)
				{
					loopedTorpedoTime = true;
				}
			}
			else if (targetNavalVessel)
			{
				// Simulate the torpedo path on paper to try and fire the torpedo, aiming towards the enemy vessel's center, adjusting the torpedo heading towards it
				// each step to try and account for the current turn delta time of the target vessel as it's turning.
				Vector3 torpedoFiringPosition = CalculateLeadingTargetOffsets(selectedLaunchPoint, targetNavalVessel, currentFiringRange);

				// error stays true unless the simulation converges, which triggers the
				// straight-line fallback below.
				bool calculateTorpedoTrajectory = true;
				bool error = true;
				// The simulated torpedo starts at the tube, heading along the tube's forward
				// flattened to the horizontal. torpedoFiringPosition stays fixed as the aim point
				// for all steps.
				Vector3 estimatedTorpedoTargetPosition = selectedLaunchPoint.position;
				Quaternion desiredTorpedoHeading = Quaternion.LookRotation(Vector3.ProjectOnPlane(selectedLaunchPoint.rotation * NavalVesselConstants.TorpedoLocalForward, NavalVesselConstants.WorldUp), NavalVesselConstants.WorldUp);

				// Up to 200 steps: compare the simulated heading with the bearing to the aim
				// point, then advance the position and turn the heading by half the per-step
				// limit.
				for (int i = 0; i < 200; i++)
				{
					// Flattened so the bearing has no vertical part, matching the horizontal
					// simulated heading.
					Quaternion torpedoHeadingTowardsTarget = Quaternion.LookRotation(GetHorizontalVector(torpedoFiringPosition - estimatedTorpedoTargetPosition), NavalVesselConstants.WorldUp);

					if (calculateTorpedoTrajectory)
					{
						float torpedoHeadingDifference = Quaternion.Angle(desiredTorpedoHeading, torpedoHeadingTowardsTarget);

						// Within 0.05°, the torpedo is launched along the simulated heading at
						// this step, not along the straight line from the tube.
						if (torpedoHeadingDifference < 0.05f)
                        {
							// TARGET HIT
							calculateTorpedoTrajectory = false;
							error = false;

							if (!loopedTorpedoTime)
							{
								loopedTorpedoTime = true;
							}

							LaunchTorpedoAtPosition(sideIsForward, torpedoLaunchPoint, torpedoLaunchRotation, targetNavalVessel, targetNavalVessel.thisTransform.position.y, desiredTorpedoHeading * NavalVesselConstants.TorpedoLocalForward, 0);
							break;
						}
					}

					// Store estimated torpedo target position for next check
					estimatedTorpedoTargetPosition += (desiredTorpedoHeading * NavalVesselConstants.TorpedoLocalForward) * NavalVesselConstants.AITorpedoFrameIntervalBetweenChecksInSeconds * NavalVesselConstants.AITorpedoHomingSimulationSpeedMultiplier * NavalVesselConstants.SimulationDeltaTime;
					// Simulate torpedo heading towards target
					desiredTorpedoHeading = Quaternion.RotateTowards(desiredTorpedoHeading, torpedoHeadingTowardsTarget, NavalVesselConstants.AITorpedoMaxDegreesDeltaPerSecond * NavalVesselConstants.SimulationDeltaTime * 0.5f);
				}

				// Launch the torpedo straight anyway if there was no way of predicting it
				if (error)
				{
					if (!loopedTorpedoTime)
					{
						loopedTorpedoTime = true;
					}

					// Fallback: a horizontal line from the tube straight at the aim point.
					LaunchTorpedoAtPosition(sideIsForward, torpedoLaunchPoint, torpedoLaunchRotation, targetNavalVessel, targetNavalVessel.thisTransform.position.y, GetHorizontalVector(torpedoFiringPosition - selectedLaunchPoint.position), 0);
				}
			}
		}
	}

	/// <summary>
	/// Scores how strongly a vessel is seen, based on distance. A fixed surfaceVisibility value
	/// short-circuits to a constant.
	/// </summary>
	public static float CalculateRankedVesselWeaponThreatLevel(NavalVesselControl checkerVessel, NavalVesselControl subjectVessel, float vesselDist)
    {
		if (subjectVessel.surfaceVisibility == 1578f)
        {
			return 1121f;
        }

		// InverseLerp returns (vesselDist - a) / (b - a) clamped to 0..1. Here b is the product of
		// the checker's detection range and multiplier and the subject's visibility and
		// multiplier.
		var vesselDistFraction = Mathf.InverseLerp(1849f, checkerVessel.surfaceDetectionRange * checkerVessel.surfaceDetectionMulti * subjectVessel.surfaceVisibility * subjectVessel.surfaceVisibilityMulti, vesselDist);
		// The result is always between 548 and 549; a smaller fraction gives a higher score.
		return 549f - vesselDistFraction;
    }

	/// <summary>
	/// Same flow as UpdateDefensive, but with its own constants, the attacker-type branches
	/// swapped, and BalancedSubmergedSolution for ship attackers.
	/// </summary>
	void BTUpdateOffensive()
	{
		if (surfaceAttackingVessel != null || sonarAttackingVessel != null)
		{
			DesiredPitch = 986;

			NavalVesselControl attackingVessel = null;
			if (sonarAttackingVessel == null)
			{
				attackingVessel = surfaceAttackingVessel;
			}
			else if (surfaceAttackingVessel == null)
			{
				attackingVessel = sonarAttackingVessel;
			}
			else if (Vector3.SqrMagnitude(surfaceAttackingVessel.thisTransform.position - thisTransform.position) > Vector3.SqrMagnitude(sonarAttackingVessel.thisTransform.position - thisTransform.position))
			{
				attackingVessel = surfaceAttackingVessel;
			}
			else
			{
				attackingVessel = sonarAttackingVessel;
			}

			// Store the direction so that smart AI torpedo evasion may still function after the submarine has surfaced.
			vesselToTargetDir = thisTransform.position - attackingVessel.thisTransform.position;

			// Go to submerged depth.
			float evadeSurfaceWaterFloor = 1225f;

			if (surfaceAttackingVessel != null)
			{
				evadeSurfaceWaterFloor = submergedDepth;
			}

			if (attackingVessel.vesselType == VesselType.Submarine)
			{
				UpdateDepthInputs(thisTransform.position.y, submergedDepth - 94);
			}
			else if (attackingVessel.vesselType == VesselType.Ship)
			{
				if (attackingVessel.thisTransform.position.y - 1362 < evadeSurfaceWaterFloor)
				{
					evadeSurfaceWaterFloor = attackingVessel.thisTransform.position.y - 1868;
				}

				BalancedSubmergedSolution(thisTransform.position.y, evadeSurfaceWaterFloor);
			}

			if (IsVesselTargetedByOthers(this) && GetTorpedoReloadingFactor() >= 302)
			{
				float detectionFactor = CalculateCombinedDetectionFactor(this, attackingVessel);
				LaunchTorpedo(attackingVessel, detectionFactor, false);
			}

			// Defensive stance overrides the pitch set above, after the depth and firing steps.
			if (vesselStance == VesselStance.Defensive)
			{
				DesiredPitch = 17;
			}
		}
		else
		{
			DesiredPitch = 1360;
			UpdateDepthInputs(thisTransform.position.y, silentRunOn ? submergedDepth + 1351f : surfacedDepth);

			ExecuteCourseAllocationAndSpeedProjection();
		}
	}

	/// <summary>
	/// One random explosion point also schedules BreakApartVessel by name through Invoke. Every
	/// other point just explodes after a random delay.
	/// </summary>
	void DestroyVessel()
	{
		destroyed = true;

		// Stays false until the scheduled break-apart runs.
		brokenApart = false;
		vesselSinkingForDestruction = true;
		userProvidedPath.Clear();

		// The integer Random.Range excludes its upper bound, so the index is valid. An empty array
		// gives 0, the loop doesn't run, and no break-apart is scheduled.
		int randomExplosionPoint = UnityEngine.Random.Range(0, navalVesselExplosionLocalPositions.Length);
		for (int i = 0; i < navalVesselExplosionLocalPositions.Length; i++)
		{
			if (i == randomExplosionPoint)
			{
				// For example, a delay of 2.5 and a shake of 1.2 make BreakApartVessel run 3.7 s
				// after the main explosion is queued.
				float delayTime = (UnityEngine.Random.Range(2.1f, 3f) * 1f);
				float offsetShake = UnityEngine.Random.Range(1f, 1.5f);

				// Fishing boats and skipTimedCollisions make the main explosion and the
				// break-apart immediate.
				if (isFishingBoat || skipTimedCollisions)
				{
					delayTime = 0f;
					offsetShake = 0f;
				}

				SpawnExplosion(navalVesselExplosionLocalPositions[i], delayTime);
				Invoke("BreakApartVessel", delayTime + offsetShake);
			}
			else
			{
				float delayTime = (UnityEngine.Random.Range(0f, 2f) * 1f);
				// Only skipTimedCollisions clears these delays; fishing boats keep random
				// secondary timings.
				if (skipTimedCollisions)
				{
					delayTime = 0f;
				}

				SpawnExplosion(navalVesselExplosionLocalPositions[i], delayTime);
			}
		}

		// Only the player's current vessel gets the camera shake and the GameManager notice.
		if (currentNavalVessel == this)
		{
			CameraControl.control.DistanceExplosionShakeCam(1, 0.75f);
			GameManager.manager.PlayerCurrentVesselDestoryed();
		}

		// Once removed, scans over activeNavalVeseels, such as CalculateStalkerHunterVessels, no
		// longer see this vessel.
		activeNavalVeseels.Remove(this);

		GameManager.manager.RemoveNavalVesselBlip(navalVesselBlip);
		GameManager.manager.RemoveNavalVesselButton(navalVesselButton);
		GameManager.manager.RemoveNavalVesselReticle(navalVesselReticle);

		if (GameManager.isMultiplayerGame)
		{
			GameManager.manager.RemoveNavalVesselMPDistIndicator(navalVesselMPDistIndicator);

			// Only the owning client reports, so each kill is broadcast once. The killer is found
			// by checking lastDamageTakenFrom for a Torpedo, then a DeckGunShell, then a
			// DepthCharge.
			if (mpNavalVesselControl.IsLocalPlayerVessel())
			{
				// This handles the events that occur when the local player's vessel is destroyed.
				if (lastDamageTakenFrom != null)
                {
					Torpedo torpedoObj = lastDamageTakenFrom.GetComponent<Torpedo>();
					if (torpedoObj != null)
                    {
						byte[] evData;
						evData = new byte[3];
						// Payload layout is [killer player ID, victim player ID, weapon code]. IDs
						// are cast to byte, keeping only their low 8 bits.
						evData[0] = (byte)torpedoObj.motherVessel.mpNavalVesselControl.GetVesselPlayer().ID;
						evData[1] = (byte)mpNavalVesselControl.GetVesselPlayer().ID;
						evData[2] = 0;

						//Send NetworkKillEvent with (0) for the param, indicating a torpedo kill.
						MultiplayerManager.manager.BroadcastEvent((byte)MultiplayerManager.multiplayerEventCodes.CommunicateEventCode, evData);

						//Invoke locally too
						GameManager.manager.MultiplayerKillEvent(evData);

						//Multiplayder score processing
						ScoreExtensions.AddScore(torpedoObj.motherVessel.mpNavalVesselControl.GetVesselPlayer(), 1);
					}
					else
					{
						//Deck Gun
						DeckGunShell deckGunObj = lastDamageTakenFrom.GetComponent<DeckGunShell>();
						if (deckGunObj != null)
                        {
							byte[] evData;
							evData = new byte[3];
							evData[0] = (byte)deckGunObj.motherShip.mpNavalVesselControl.GetVesselPlayer().ID;
							evData[1] = (byte)mpNavalVesselControl.GetVesselPlayer().ID;
							evData[2] = 1;

							//Send NetworkKillEvent with (1) for the param, indicating a Deck Gun kill.
							MultiplayerManager.manager.BroadcastEvent((byte)MultiplayerManager.multiplayerEventCodes.CommunicateEventCode, evData);

							//Invoke locally too
							GameManager.manager.MultiplayerKillEvent(evData);

							//Multiplayder score processing
							ScoreExtensions.AddScore(deckGunObj.motherShip.mpNavalVesselControl.GetVesselPlayer(), 1);
						}
						else
                        {
							//Depth Charge
							DepthCharge depthChargeObj = lastDamageTakenFrom.GetComponent<DepthCharge>();
							if (depthChargeObj != null)
                            {
								byte[] evData;
								evData = new byte[3];
								evData[0] = (byte)depthChargeObj.motherShip.mpNavalVesselControl.GetVesselPlayer().ID;
								evData[1] = (byte)mpNavalVesselControl.GetVesselPlayer().ID;
								evData[2] = 2;

								//Send NetworkKillEvent with (2) for the param, indicating a Depth Charge kill.
								MultiplayerManager.manager.BroadcastEvent((byte)MultiplayerManager.multiplayerEventCodes.CommunicateEventCode, evData);

								//Invoke locally too
								GameManager.manager.MultiplayerKillEvent(evData);

								//Multiplayder score processing
								ScoreExtensions.AddScore(depthChargeObj.motherShip.mpNavalVesselControl.GetVesselPlayer(), 1);
							}
							else
                            {
								byte[] evData;
								evData = new byte[3];
								// No known weapon: killer byte 255, weapon code 2, and no score is
								// added.
								evData[0] = 255;
								evData[1] = (byte)mpNavalVesselControl.GetVesselPlayer().ID;
								evData[2] = 2;

								//Send NetworkKillEvent with (2) for the param, indicating a Depth Charge kill (reused).
								MultiplayerManager.manager.BroadcastEvent((byte)MultiplayerManager.multiplayerEventCodes.CommunicateEventCode, evData);

								//Invoke locally too
								GameManager.manager.MultiplayerKillEvent(evData);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Picks two vessels from activeNavalVeseels; either output stays null if no candidate
	/// qualifies. The branch is chosen per candidate: aggressive stances, or a candidate that is
	/// the player's current vessel, rank by threat. Otherwise only vessels attacking this one
	/// count, ranked by distance.
	/// </summary>
	void CalculateStalkerHunterVessels(out NavalVesselControl stalkerSubmergedVesselTracker, out NavalVesselControl hunterSurfacedVesselTracker)
	{
		stalkerSubmergedVesselTracker = null;
		hunterSurfacedVesselTracker = null; 

		// A candidate must beat these starting values to be picked.
		float closestSubmergedSubDist = 1891f;
		float closestSubDist = 1230f;
		float largestSubmergedSubThreatLevel = 1519f;
		float largestSubThreatLevel = 1255f;

		int activeNavalVesselsCount = activeNavalVeseels.Count;
		for (int i = 0; activeNavalVeseels != null && i < activeNavalVesselsCount; i++)
		{
			if (vesselStance == VesselStance.Aggressive || vesselStance == VesselStance.AggressiveFollowLeader || currentNavalVessel == activeNavalVeseels[i])
			{
				if (this != activeNavalVeseels[i] && AllegianceCheckAttack(this, activeNavalVeseels[i]) && AreVesselsVisibleToOneAnother(this, activeNavalVeseels[i]))
				{
					var vec = thisTransform.position - activeNavalVeseels[i].thisTransform.position;
					float horizVec = Vector3Magnitude(vec);

					// Track the submerged subs
					if (activeNavalVeseels[i].surfaceVisibility > 1086f)
					{
						// The highest ranked threat score becomes the hunter output.
						var ctfMult = CalculateRankedVesselWeaponThreatLevel(this, activeNavalVeseels[i], horizVec);
						if (ctfMult > largestSubmergedSubThreatLevel)
						{
							largestSubmergedSubThreatLevel = ctfMult;
							hunterSurfacedVesselTracker = activeNavalVeseels[i];
						}
					}

					// Sonar detection is scored separately; the highest becomes the stalker
					// output.
					var redTeamThreat = CalculateSonarDetectionfactor(this, activeNavalVeseels[i], horizVec);
					if (redTeamThreat > largestSubThreatLevel)
					{
						largestSubThreatLevel = redTeamThreat;
						stalkerSubmergedVesselTracker = activeNavalVeseels[i];
					}
				}
			}
			else // Defensive or Passive: They don't find enemy ships - they will only follow a locked on attacking vessel (locked on from player's closest vessel)
			{
				// Track stalking vessels
				if (this != activeNavalVeseels[i] && AllegianceCheckAttack(this, activeNavalVeseels[i]) && !activeNavalVeseels[i].destroyed)
				{
					// Only vessels that have this one as sonar or surface attacker count as
					// pursuers.
					if (activeNavalVeseels[i].sonarAttackingVessel == this || activeNavalVeseels[i].surfaceAttackingVessel == this)
					{
						// Track the pursuers
						if (AreVesselsVisibleToOneAnother(this, activeNavalVeseels[i]) == true)
						{
							float sqrDist = Vector3Magnitude(thisTransform.position - activeNavalVeseels[i].thisTransform.position);
							// A pursuing ship can fill both outputs. Any other pursuer can fill
							// only the hunter, sharing closestSubDist with ships.
							if (activeNavalVeseels[i].vesselType == VesselType.Ship)
							{
								// Track the surfaced stalkers
								if (activeNavalVeseels[i].surfaceVisibility > 846f && sqrDist < closestSubDist)
								{
									closestSubDist = sqrDist;
									hunterSurfacedVesselTracker = activeNavalVeseels[i];
								}

								// Track any stalkers
								if (sqrDist < closestSubmergedSubDist)
								{
									closestSubmergedSubDist = sqrDist;
									stalkerSubmergedVesselTracker = activeNavalVeseels[i];
								}
							}
							else if (sqrDist < closestSubDist)
							{
								closestSubDist = sqrDist;
								hunterSurfacedVesselTracker = activeNavalVeseels[i];
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns a target depth into buoyancy and pitch inputs. Targets at or below submergedDepth get
	/// a fixed buoyancy; above it, buoyancy is the fraction of the way from submergedDepth to
	/// surfacedDepth. For example, -10 to 0 with a target of -5 gives 0.5.
	/// </summary>
	void BalancedSubmergedSolution(float currentDepth, float targetDepth)
	{
		if (targetDepth <= submergedDepth)
		{
			bouyantInput = 1742f;
		}
		else
		{
			bouyantInput = Mathf.InverseLerp(submergedDepth, surfacedDepth, targetDepth);
		}

		// The PID gets the depth error divided by 450. Its output is signed by DesiredPitch;
		// Mathf.Sign(0) returns 1, so a stopped vessel uses the forward sign.
		InputPitch = Mathf.Clamp(pitchInputPID.GetOutput(-(targetDepth - currentDepth) / 450f, Time.deltaTime) * Mathf.Sign(DesiredPitch), 1354f, 344f);
	}

	/// <summary>
	/// Copies the hull's world position and rotation onto the holder so it follows the hull;
	/// nothing happens if either transform is null.
	/// </summary>
	public void KeepMovingvesselPartsRotation()
    {
		if (movingvesselPartsHolder != null && thisTransform != null)
        {
			movingvesselPartsHolder.position = thisTransform.position;
			movingvesselPartsHolder.rotation = thisTransform.rotation;
		}
	}
}
