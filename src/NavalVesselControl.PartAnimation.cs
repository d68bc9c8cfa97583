/*
 * Animates a vessel's moving parts each frame and answers a few per-vessel queries.
 * UpdateVisualParts cycles submarine torpedo doors around the current bow and aft indices. For
 * ships it turns the deck guns toward a look direction taken from the camera, network state or a
 * target, and for any vessel it spins propellers and swings rudders and dive planes toward scaled
 * control inputs. The loops share the field CFDNICFHGHL as their index, so each resets it to 0
 * first.
 */
using UnityEngine;

public partial class NavalVesselControl : MonoBehaviour
{
	/// <summary>
	/// Static across all instances; when it equals this vessel outside multiplayer, the deck guns
	/// follow the camera.
	/// </summary>
	public static NavalVesselControl currentNavalVessel = null;

	private void UpdateVisualParts()
	{
		// Skips all animation while paused, below quarter time scale, with the parts holder
		// inactive, or once destroyed; every RotateTowards below scales its step by deltaTime, so
		// speeds are in degrees per second.
		if (Time.deltaTime != 0f && !(Time.timeScale < 0.25f) && movingPartsHolder.activeInHierarchy && !destroyed)
		{
			if (vesselType == VesselType.Submarine)
			{
				// Neighbour indices wrap around the door arrays. For 6 doors with IBIMKNLIBMP = 5:
				// previous 4, next 6→0, second next 7→1.
				int prevBowDoor = IBIMKNLIBMP - 1;
				int prevAftDoor = NPIHHOAHMNH - 1;
				if (prevBowDoor < 0)
				{
					prevBowDoor = bowTorpedoDoors.Length - 1;
				}
				if (prevAftDoor < 0)
				{
					prevAftDoor = aftTorpedoDoors.Length - 1;
				}
				int nextBowDoor = IBIMKNLIBMP + 1;
				int nextAftDoor = NPIHHOAHMNH + 1;
				if (nextBowDoor >= bowTorpedoDoors.Length)
				{
					nextBowDoor -= bowTorpedoDoors.Length;
				}
				if (nextAftDoor >= aftTorpedoDoors.Length)
				{
					nextAftDoor -= aftTorpedoDoors.Length;
				}
				int secondNextBowDoor = IBIMKNLIBMP + 2;
				int secondNextAftDoor = NPIHHOAHMNH + 2;
				if (secondNextBowDoor >= bowTorpedoDoors.Length)
				{
					secondNextBowDoor -= bowTorpedoDoors.Length;
				}
				if (secondNextAftDoor >= aftTorpedoDoors.Length)
				{
					secondNextAftDoor -= aftTorpedoDoors.Length;
				}
				CFDNICFHGHL = 0;
				while (bowTorpedoDoors != null && CFDNICFHGHL < bowTorpedoDoors.Length)
				{
					// The current door and the two after it swing open by their swing angle about
					// their axis, on top of their BBIGMAGMGCL rotation.
					if (CFDNICFHGHL == IBIMKNLIBMP || CFDNICFHGHL == nextBowDoor || CFDNICFHGHL == secondNextBowDoor)
					{
						bowTorpedoDoors[CFDNICFHGHL].localRotation = Quaternion.RotateTowards(bowTorpedoDoors[CFDNICFHGHL].localRotation, BBIGMAGMGCL[CFDNICFHGHL] * Quaternion.AngleAxis(bowTorpedoDoorSwings[CFDNICFHGHL], bowTorpedoDoorSwingAxii[CFDNICFHGHL]), Time.deltaTime * bowTorpedoDoorSpeed);
					}
					else if (CFDNICFHGHL == prevBowDoor)
					{
						bowTorpedoDoors[CFDNICFHGHL].localRotation = Quaternion.RotateTowards(bowTorpedoDoors[CFDNICFHGHL].localRotation, BBIGMAGMGCL[CFDNICFHGHL], Time.deltaTime * bowTorpedoDoorSpeed * 0.25f);
					}
					else
					{
						bowTorpedoDoors[CFDNICFHGHL].localRotation = Quaternion.RotateTowards(bowTorpedoDoors[CFDNICFHGHL].localRotation, BBIGMAGMGCL[CFDNICFHGHL], Time.deltaTime * bowTorpedoDoorSpeed);
					}
					CFDNICFHGHL++;
				}
				CFDNICFHGHL = 0;
				while (aftTorpedoDoors != null && CFDNICFHGHL < aftTorpedoDoors.Length)
				{
					if (CFDNICFHGHL == NPIHHOAHMNH || CFDNICFHGHL == nextAftDoor || CFDNICFHGHL == secondNextAftDoor)
					{
						aftTorpedoDoors[CFDNICFHGHL].localRotation = Quaternion.RotateTowards(aftTorpedoDoors[CFDNICFHGHL].localRotation, CJMNNHCKCEJ[CFDNICFHGHL] * Quaternion.AngleAxis(aftTorpedoDoorSwings[CFDNICFHGHL], aftTorpedoDoorSwingAxii[CFDNICFHGHL]), Time.deltaTime * aftTorpedoDoorSpeed);
					}
					else if (CFDNICFHGHL == prevAftDoor)
					{
						aftTorpedoDoors[CFDNICFHGHL].localRotation = Quaternion.RotateTowards(aftTorpedoDoors[CFDNICFHGHL].localRotation, CJMNNHCKCEJ[CFDNICFHGHL], Time.deltaTime * aftTorpedoDoorSpeed * 0.25f);
					}
					else
					{
						aftTorpedoDoors[CFDNICFHGHL].localRotation = Quaternion.RotateTowards(aftTorpedoDoors[CFDNICFHGHL].localRotation, CJMNNHCKCEJ[CFDNICFHGHL], Time.deltaTime * aftTorpedoDoorSpeed);
					}
					CFDNICFHGHL++;
				}
			}
			else if (vesselType == VesselType.Ship)
			{
				Vector3 forward = ONHIHDEFEDL.ADNIDKGMIJB;
				if (GameManager.isMultiplayerGame)
				{
					if (mpNavalVesselControl.photonView.isMine)
					{
						// The owning client projects the camera direction flat and publishes it,
						// and remote copies of the vessel read it back, so every client aims the
						// guns the same way.
						forward = Vector3.ProjectOnPlane(CameraControl.control.cameraTransform.forward, ONHIHDEFEDL.FOHHJLDAPOI);
						mpNavalVesselControl.playerLookDirection = forward;
					}
					else
					{
						forward = mpNavalVesselControl.playerLookDirection;
					}
				}
				else if (currentNavalVessel == this)
				{
					forward = Vector3.ProjectOnPlane(CameraControl.control.cameraTransform.forward, ONHIHDEFEDL.FOHHJLDAPOI);
				}
				else if (surfaceAttackingVessel != null)
				{
					// AI ships without camera control aim at their surface target, or else
					// straight ahead.
					forward = Vector3.ProjectOnPlane(surfaceAttackingVessel.thisTransform.position - thisTransform.position, ONHIHDEFEDL.FOHHJLDAPOI);
				}
				else
				{
					forward = thisTransform.forward;
				}
				// Converts the flat direction to a world heading in degrees, then subtracts the
				// hull's yaw to get a local gun angle; (1,0,0) gives 90°, which becomes 60° on a
				// hull yawed 30°.
				float gunAngle = TreatEulerAngle(Mathf.Atan2(forward.x, forward.z) * 57.29578f);
				gunAngle = TreatEulerAngle(gunAngle - TreatEulerAngle(thisTransform.eulerAngles.y));
				if (bowDeckGun != null && aftDeckGun != null)
				{
					bowDeckGun.localRotation = Quaternion.RotateTowards(bowDeckGun.localRotation, Quaternion.Euler(0f, gunAngle, 0f), Time.deltaTime * deckGunRotationSpeed);
					// The aft gun faces backwards, so it is given the same bearing plus 180°.
					aftDeckGun.localRotation = Quaternion.RotateTowards(aftDeckGun.localRotation, Quaternion.Euler(0f, TreatEulerAngle(180f + gunAngle), 0f), Time.deltaTime * deckGunRotationSpeed);
				}
			}
			if (ENNGJFGLJOD != 2)
			{
				float targetPropSpeed = DNCGGPEDBHA * maxPropRotSpeed;
				// Propeller speed ramps toward its target at propAcceleration per second, not
				// instantly.
				GKHBPLBAMNM = Mathf.MoveTowards(GKHBPLBAMNM, targetPropSpeed, propAcceleration * Time.deltaTime);
				CFDNICFHGHL = 0;
				while (propellers != null && CFDNICFHGHL < propellers.Length)
				{
					propellers[CFDNICFHGHL].Rotate(propRotAxis, GKHBPLBAMNM * Time.deltaTime, Space.Self);
					CFDNICFHGHL++;
				}
				float rudderAngle = EOHHFFKDLOH * maxRudderAngle;
				CFDNICFHGHL = 0;
				// A NaN input angle stops the loop before any rudder is touched, so no NaN
				// rotation reaches a transform.
				while (rudders != null && CFDNICFHGHL < rudders.Length && !float.IsNaN(rudderAngle))
				{
					rudders[CFDNICFHGHL].localRotation = Quaternion.RotateTowards(rudders[CFDNICFHGHL].localRotation, Quaternion.Euler(rudderRotAxis * rudderAngle), Time.deltaTime * rudderRotSpeed);
					CFDNICFHGHL++;
				}
				// Both dive-plane sets read the same HFILNCEPKFB input, each scaled by its own
				// maximum angle.
				float aftPlaneAngle = HFILNCEPKFB * maxAftDivePlaneAngle;
				CFDNICFHGHL = 0;
				while (aftDivePlanes != null && CFDNICFHGHL < aftDivePlanes.Length && !float.IsNaN(aftPlaneAngle))
				{
					aftDivePlanes[CFDNICFHGHL].localRotation = Quaternion.RotateTowards(aftDivePlanes[CFDNICFHGHL].localRotation, Quaternion.Euler(aftDivePlaneRotAxis * aftPlaneAngle), Time.deltaTime * aftDivePlaneRotSpeed);
					CFDNICFHGHL++;
				}
				float bowPlaneAngle = HFILNCEPKFB * maxBowDivePlaneAngle;
				CFDNICFHGHL = 0;
				while (bowDivePlanes != null && CFDNICFHGHL < bowDivePlanes.Length && !float.IsNaN(bowPlaneAngle))
				{
					bowDivePlanes[CFDNICFHGHL].localRotation = Quaternion.RotateTowards(bowDivePlanes[CFDNICFHGHL].localRotation, Quaternion.Euler(bowDivePlaneRotAxis * bowPlaneAngle), Time.deltaTime * bowDivePlaneRotSpeed);
					CFDNICFHGHL++;
				}
			}
		}
	}

	public DeckGunTargetType MBAHOMGDEIJ(NavalVesselControl targetVessel)
	{
		return GetShootingTypeForTargetPosition(targetVessel.thisTransform.position);
	}

	public NavalVesselSonarState GetEnemySonarSearchStateForThisVessel()
	{
		// A vessel that is attacking this one gives Hunting at once and ends the scan. Alert from
		// a suspecting vessel does not stop it, so a later attacker still wins. With no such
		// vessel the result is Disabled.
		int count = activeNavalVeseels.Count;
		NavalVesselSonarState result = NavalVesselSonarState.Disabled;
		for (CFDNICFHGHL = 0; CFDNICFHGHL < count; CFDNICFHGHL++)
		{
			if (activeNavalVeseels[CFDNICFHGHL].destroyed)
			{
				continue;
			}
			if (activeNavalVeseels[CFDNICFHGHL].IsThisShipAttackingTargetVessel(this))
			{
				result = NavalVesselSonarState.Hunting;
				break;
			}
			if (activeNavalVeseels[CFDNICFHGHL].IsThisShipSuspectingTargetVessel(this))
			{
				result = NavalVesselSonarState.Alert;
			}
		}
		return result;
	}

	public void LCCECHLMMLF(bool value)
	{
		bool flag = true;
		// Comparing with true stores value itself.
		GHMJJHCCFKI = value == flag;
	}

	public void UpdateMovingVesselParts()
	{
		if (movingvesselPartsHolder != null && thisTransform != null)
		{
			// Copies the hull's position and rotation onto the separate parts holder so the parts
			// follow the hull.
			movingvesselPartsHolder.position = thisTransform.position;
			movingvesselPartsHolder.rotation = thisTransform.rotation;
		}
	}

	public void ReduceActiveTorpedoCount()
	{
		// The count is kept from going below zero.
		if (AEMLFFLAHOM > 0)
		{
			AEMLFFLAHOM--;
		}
	}

	public bool HasDetectedEnemy()
	{
		// Either a sonar or a surface target counts as a detected enemy.
		if (sonarAttackingVessel == null && surfaceAttackingVessel == null)
		{
			return false;
		}
		return true;
	}

	public void LaunchDepthChargeAtPoint(Vector3 position, Quaternion rotation, Vector3 targetPoint, double launchTime)
	{
		// Takes a depth charge from the "DepthChargePool" pool and places it before handing it
		// this vessel, the target point and the launch time.
		Transform transform = PathologicalGames.PoolManager.Pools["DepthChargePool"].Spawn(depthChargePrefab);
		transform.position = position;
		transform.rotation = rotation;
		DepthCharge component = transform.GetComponent<DepthCharge>();
		component.UpdateDepthChargeParameters(this, targetPoint, launchTime);
	}
}
