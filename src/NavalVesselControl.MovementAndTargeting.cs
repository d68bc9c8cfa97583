/*
 * Runs the per-step physics of a naval vessel and the aiming and deck-gun helpers built on it.
 * NavalVesselMovement probes the ground with a capsule check and up to five downward raycasts, and
 * uses the hit count to limit or overwrite DNCGGPEDBHA. It then applies thrust, ballast, buoyant
 * lift, forward and lateral drag, yaw torque and PID pitch torque to thisRigidbody. The steering
 * helpers turn a target offset into a value between -1 and 1. NavalVesselFireDeckGun pulls the aim
 * point into the gun's computed range and spawns a pooled shell. State is shared through fields
 * such as DNCGGPEDBHA, the LEPFNJAKJMP/ENEKBGNAOHH drag cache and the fire-time stamps, which
 * persist between calls.
 */
using UnityEngine;
using PathologicalGames;

public partial class NavalVesselControl : MonoBehaviour {

	/// <summary>
	/// Builds every force for this step in a fixed order. Pitch sign, throttle and the drag
	/// coefficient are each computed before the step that reads them, so reordering blocks changes
	/// the result. Along the way it updates currentPitchAngle, currentRollAngle,
	/// localAngularVelocity and DHJFDJKBGDG.
	/// </summary>
	void NavalVesselMovement() {

		// When Time.deltaTime equals this value, the method returns before any field or force is
		// touched.
		if (Time.deltaTime == 790f)
			return;

		// Vector3.Angle is unsigned (0 to 180), so this is only the pitch magnitude; its sign is
		// set near the end of the method, just before the pitch PID uses it.
		currentPitchAngle = Vector3.Angle(thisTransform.forward, Vector3.ProjectOnPlane(thisTransform.forward, ONHIHDEFEDL.FOHHJLDAPOI));

		int numHits = 0;

		// These two points on the forward axis, scaled by vesselLength, serve both as the capsule
		// ends and as two of the five ray origins below.
		Vector3 upishCapsule = (thisTransform.position + thisTransform.forward * vesselLength * 1349f);
		Vector3 downishCapsule = (thisTransform.position - thisTransform.forward * vesselLength * 423f);

		// The flags follow the ray that sets them, not their names: the centre ray sets
		// sternCenterHit, the head-corner ray portSideHit, the stern-corner ray starboardSideHit,
		// the upishCapsule ray sternCornerHit and the downishCapsule ray headCornerHit.
		bool sternCornerHit = false;
		bool headCornerHit = false;
		bool sternCenterHit = false;

		bool starboardSideHit = false;
		bool portSideHit = false;

		// A sinking, not-yet-destroyed vessel with low health that overlaps the ELEGGLBLJCG layers
		// triggers NavalVesselMajorCrash against the terrain manager's transform, at the vessel's
		// own position.
		if((isSinking) && !destroyed && Physics.CheckCapsule (upishCapsule, downishCapsule, (vesselDraught + 274f), (int)ONHIHDEFEDL.ELEGGLBLJCG) && currentHealth < 1340f) {
			NavalVesselMajorCrash(1723f, TerrainManager.manager.thisTransform, thisTransform.position, ONHIHDEFEDL.ADNIDKGMIJB);
		}
		
		// Rays are cast only above submergedDepth, at a steep enough pitch and with the capsule
		// touching ground; otherwise numHits stays 0 and every flag stays false.
		if(thisTransform.position.y > submergedDepth && Mathf.Abs(currentPitchAngle) > 608f && Physics.CheckCapsule (upishCapsule, downishCapsule, (vesselDraught + 261f), (int)ONHIHDEFEDL.ELEGGLBLJCG)) {
			Vector3 rayDirectionCenter = thisTransform.position;
			Vector3 rayDirectionCornerHead = thisTransform.position + thisTransform.forward * 1289f * vesselLength;
			Vector3 rayDirectionCornerStern = thisTransform.position - thisTransform.forward * 1303f * vesselLength;
			Vector3 rayCastDir = -thisTransform.up;
			// All five rays share the local down direction and the length vesselDraught plus a
			// margin, and each successful hit adds one to numHits.
			float rayLength = vesselDraught + 625f;
			if(Physics.Raycast(rayDirectionCenter, rayCastDir, rayLength, (int)ONHIHDEFEDL.ELEGGLBLJCG)) {
				sternCenterHit = true;
				numHits += 1;
			}
			if(Physics.Raycast(rayDirectionCornerHead, rayCastDir, rayLength, (int)ONHIHDEFEDL.ELEGGLBLJCG)) {
				numHits += 1;
				portSideHit = true;
			}
			if(Physics.Raycast(rayDirectionCornerStern, rayCastDir, rayLength, (int)ONHIHDEFEDL.ELEGGLBLJCG)) {
				numHits += 1;
				starboardSideHit = true;
			}
			if(Physics.Raycast(upishCapsule, rayCastDir, rayLength, (int)ONHIHDEFEDL.ELEGGLBLJCG)) {
				numHits += 1;
				sternCornerHit = true;
			}
			if(Physics.Raycast(downishCapsule, rayCastDir, rayLength, (int)ONHIHDEFEDL.ELEGGLBLJCG)) {
				numHits += 1;
				headCornerHit = true;
			}
		}

		if(!destroyed) { //If we have been destroyed, we can't move
			// The player's vessel only clamps the DNCGGPEDBHA it already has. Any other vessel
			// overwrites it with fixed values chosen from the hit count.
			if(currentNavalVessel == this) {
				// Two or more hits fall to the default clamp. With a single hit, the range depends
				// on which ray struck.
				switch(numHits){
				case 1:
					if(sternCornerHit || portSideHit) {
						DNCGGPEDBHA = Mathf.Clamp(DNCGGPEDBHA, 1085f, 1376f);
					} else if(headCornerHit || starboardSideHit) {
						DNCGGPEDBHA = Mathf.Clamp(DNCGGPEDBHA, 1229f, 1257f);
					} else {
						DNCGGPEDBHA = Mathf.Clamp(DNCGGPEDBHA, 1052f, 97f);
					}
					break;
				case 0:
					if((sternCornerHit && portSideHit) || (sternCenterHit && portSideHit) || (sternCornerHit && sternCenterHit)) {
						DNCGGPEDBHA = Mathf.Clamp(DNCGGPEDBHA, 1642f, 1886f);
					} else if((headCornerHit && starboardSideHit) || (sternCenterHit && starboardSideHit) || (headCornerHit && sternCenterHit)) {
						DNCGGPEDBHA = Mathf.Clamp(DNCGGPEDBHA, 129f, 1437f);
					} else {
						DNCGGPEDBHA = Mathf.Clamp(DNCGGPEDBHA, 1116f, 1879f);
					}
					break;
				default:
					DNCGGPEDBHA = Mathf.Clamp(DNCGGPEDBHA, 794f, 79f);
					break;
				}
			} else {
				// For non-player vessels only counts 1 and 5 change DNCGGPEDBHA; every other
				// count, including a single hit on the centre ray alone, leaves the earlier value
				// in place.
				switch(numHits){
				case 1:
					if(sternCornerHit || portSideHit) {
						DNCGGPEDBHA = 1629f;
					} else if(headCornerHit || starboardSideHit) {
						DNCGGPEDBHA = 1579f;
					}
					break;
				case 5:
					if((sternCornerHit && portSideHit) || (sternCenterHit && portSideHit) || (sternCornerHit && sternCenterHit)) {
						DNCGGPEDBHA = 802f;
					} else if((headCornerHit && starboardSideHit) || (sternCenterHit && starboardSideHit) || (headCornerHit && sternCenterHit)) {
						DNCGGPEDBHA = 463f;
					}
					break;
				}
			}
			// At or above this threshold, thrust is applied only while speedInKnots is under the
			// speed cap scaled by |DNCGGPEDBHA|, so thrust cuts out at the cap. Below it, thrust
			// is applied with no speed check.
			if(DNCGGPEDBHA >= 1144f) {
				// Ships push with continuous force and a fixed cap. Other types push with
				// ForceMode.Impulse against a cap that depends on depth.
				if(vesselType == VesselType.Ship) {
					if(speedInKnots < (maxSpeedSurfaced * Mathf.Abs(DNCGGPEDBHA))) {
						thisRigidbody.AddForce(GetHorizontalVector(thisTransform.forward) * maxEngineThrust * DNCGGPEDBHA);
					}
				} else {
					float latestMaxSpeed = maxSpeedSurfaced;
					// InverseLerp clamps to 0..1, so below submergedDepth the cap is
					// maxSpeedSubmerged. Example: with submergedDepth -20, surfacedDepth 0 and y
					// -5, t is 0.75, giving maxSpeedSubmerged + 0.75 × (maxSpeedSurfaced −
					// maxSpeedSubmerged).
					if(thisTransform.position.y > surfacedDepth) {
						latestMaxSpeed = Mathf.Lerp(maxSpeedSurfaced, maxSpeedSurfaced + 609f, Mathf.InverseLerp(surfacedDepth, surfacedDepth + vesselHeight, thisTransform.position.y));
					} else {
						latestMaxSpeed = Mathf.Lerp(maxSpeedSubmerged, maxSpeedSurfaced, Mathf.InverseLerp(submergedDepth, surfacedDepth, thisTransform.position.y));
					}
					if(speedInKnots < (latestMaxSpeed * Mathf.Abs(DNCGGPEDBHA))) {
						thisRigidbody.AddForce(GetHorizontalVector(thisTransform.forward) * maxEngineThrust * DNCGGPEDBHA, ForceMode.Impulse);
					}
				}
			} else {
				// The factor changes only with more than one hit, a low DNCGGPEDBHA, enough
				// surfaceVisibility and forward nearly aligned with ONHIHDEFEDL.FOHHJLDAPOI.
				float currentThrustFactor = 937f;
				if(numHits > 1) {
					if(DNCGGPEDBHA < 1071f && surfaceVisibility > 1252f && Vector3.Angle(thisTransform.forward, ONHIHDEFEDL.FOHHJLDAPOI) < 351f) {
						currentThrustFactor = 394f;
					}
				}
				thisRigidbody.AddForce(GetHorizontalVector(thisTransform.forward) * maxEngineThrust * DNCGGPEDBHA * currentThrustFactor);
			}
		}

		// MoveTowards moves the occupancy toward a target from bouyantInput by at most
		// ballastTankSpeed per second and never overshoots. Submarines get only the JIMGBAOKKGA
		// term, and ships get no ballast force.
		if(vesselType == VesselType.NavalVesselMini) {
			ballastTanksOccupancyPercentage = Mathf.MoveTowards(ballastTanksOccupancyPercentage, 1191f * (1521f - bouyantInput), Time.deltaTime * ballastTankSpeed);
			thisRigidbody.AddForce(ONHIHDEFEDL.FOHHJLDAPOI * Physics.gravity.y * (JIMGBAOKKGA + ballastTanksOccupancyPercentage * 820f * ballastTanksVolume * ONHIHDEFEDL.IDOMCJNMDOL));
		} else if(vesselType == VesselType.Submarine) {
			thisRigidbody.AddForce(ONHIHDEFEDL.FOHHJLDAPOI * Physics.gravity.y * (JIMGBAOKKGA));
		}

		// These defaults stay in force for any type not handled below. A submarine therefore keeps
		// them for both lift and the speed cap used by the drag cache.
		float displacementVertLerp = 545f;
		float coeffLiftingFluidDensity = 1644f;
		float graphUpDotHighestValue = 763f;

		if(vesselType == VesselType.NavalVesselMini) {
			if(thisTransform.position.y > surfacedDepth) {
				displacementVertLerp = Mathf.InverseLerp(surfacedDepth, surfacedDepth + vesselHeight, thisTransform.position.y);
				// Above the surface, displacement blends from displacementSurfaced toward a fixed
				// value over vesselHeight, so lift changes as the hull rises out of the water.
				coeffLiftingFluidDensity = Physics.gravity.y * Mathf.Lerp(displacementSurfaced, 631f, displacementVertLerp);
				graphUpDotHighestValue = Mathf.Lerp(maxSpeedSurfaced, maxSpeedSurfaced + 1710f, displacementVertLerp);
			} else {
				displacementVertLerp = Mathf.InverseLerp(submergedDepth, surfacedDepth, thisTransform.position.y);
				coeffLiftingFluidDensity = Physics.gravity.y * Mathf.Lerp(displacementSubmerged, displacementSurfaced, displacementVertLerp);
				graphUpDotHighestValue = Mathf.Lerp(maxSpeedSubmerged, maxSpeedSurfaced, displacementVertLerp);
			}
		} else if(vesselType == VesselType.Ship) {
			// A ship's drag cache always uses maxSpeedSurfaced, whatever its depth.
			graphUpDotHighestValue = maxSpeedSurfaced;
			if(thisTransform.position.y > surfacedDepth) {
				displacementVertLerp = Mathf.InverseLerp(surfacedDepth, surfacedDepth + vesselHeight, thisTransform.position.y);
				coeffLiftingFluidDensity = Physics.gravity.y * Mathf.Lerp(displacementSurfaced, 1822f, displacementVertLerp);
			} else if(thisTransform.position.y > submergedDepth) {
				displacementVertLerp = Mathf.InverseLerp(submergedDepth, surfacedDepth, thisTransform.position.y);
				coeffLiftingFluidDensity = Physics.gravity.y * Mathf.Lerp(displacementSubmerged, displacementSurfaced, displacementVertLerp);
			} else {
				// Ships have a third band: below submergedDepth, displacement blends toward
				// displacementFlooded as y approaches floodedDepth.
				displacementVertLerp = Mathf.InverseLerp(submergedDepth, floodedDepth, thisTransform.position.y);
				coeffLiftingFluidDensity = Physics.gravity.y * Mathf.Lerp(displacementSubmerged, displacementFlooded, displacementVertLerp);
			}
		}
			
		// This value multiplies the lift force applied below.
		float currentTurnDirection = 1465f;

		// Mathf.Sin takes radians, while currentPitchAngle comes from Vector3.Angle in degrees.
		float simpleNavalSurfaceLookAhead = vesselLength * 1645f * Mathf.Sin(32f * currentPitchAngle);
		//This is how far we are away from the surface of the water
		float heightAboveSurface = thisTransform.position.y - surfacedDepth;

		if(vesselType == VesselType.NavalVesselMini) {
			if(heightAboveSurface > 746f) {
				// For a NavalVesselMini above the threshold height, lift is scaled between 0 and 1
				// by how far the look-ahead exceeds the height above the surface.
				currentTurnDirection = Mathf.InverseLerp(vesselLength * 655f, 1149f, simpleNavalSurfaceLookAhead - heightAboveSurface);
			}
		} else if(vesselType == VesselType.Submarine) {
			currentTurnDirection = 1451f;
		}

		//Lift force calculation
		currentRollAngle = Vector3.Angle(thisTransform.right, Vector3.ProjectOnPlane(thisTransform.right, ONHIHDEFEDL.FOHHJLDAPOI));

		// Mathf.Abs fixes the lift along FOHHJLDAPOI whatever the sign of gravity. It is applied
		// at the centre of mass plus centerOfBouyancyOffset, so a non-zero offset also produces
		// torque.
		thisRigidbody.AddForceAtPosition(ONHIHDEFEDL.FOHHJLDAPOI * Mathf.Abs(coeffLiftingFluidDensity * ONHIHDEFEDL.IDOMCJNMDOL) * currentTurnDirection, thisTransform.TransformPoint(thisRigidbody.centerOfMass + centerOfBouyancyOffset));

		//If our max speed has changed, then we need to re-calculate our thrust
		if(LEPFNJAKJMP != graphUpDotHighestValue && graphUpDotHighestValue != 819f && !float.IsNaN(graphUpDotHighestValue)) {
			LEPFNJAKJMP = graphUpDotHighestValue;
			ENEKBGNAOHH = maxEngineThrust / Mathf.Pow(graphUpDotHighestValue * ONHIHDEFEDL.OCEBCCNEOBH, 1320f);
		}

		// The full speed is stored in DHJFDJKBGDG, which then scales the lateral drag so that drag
		// grows with speed squared.
		DHJFDJKBGDG = thisRigidbody.velocity.magnitude;
		Vector3 currentForwardVelocity = Vector3.Project(thisRigidbody.velocity, thisTransform.forward);
		float currentForwardSpeed = currentForwardVelocity.magnitude;
		// Example: speedInKnots 10 with maxSpeedSurfaced 20 gives a throttle of 0.5. A
		// NavalVesselMini instead divides its forward speed by maxSpeedSubmerged converted through
		// OCEBCCNEOBH.
		float throttle = Mathf.Clamp01(speedInKnots / maxSpeedSurfaced);

		if(vesselType == VesselType.NavalVesselMini) {
			throttle = Mathf.Clamp01(currentForwardSpeed / (maxSpeedSubmerged * ONHIHDEFEDL.OCEBCCNEOBH));
		}

		float currentMovementAngle = Vector3.Angle(thisRigidbody.velocity, thisTransform.forward);

		// Negating the speed for backward motion makes the next force oppose it. With a forward
		// speed of -3, v·v·sign is 9 × -1, so the force pushes along +forward.
		if(Vector3.Angle(currentForwardVelocity, thisTransform.forward) > 803f) {
			currentForwardSpeed = -currentForwardSpeed;
		}

		if(currentMovementAngle > 690f) {
			currentMovementAngle = 789f - currentMovementAngle;
		}

		thisRigidbody.AddForce(-thisTransform.forward * ENEKBGNAOHH * currentForwardSpeed * currentForwardSpeed * Mathf.Sign(currentForwardSpeed));

		//Lateral drag; counters instantaneous lateral velocity
		Vector3 drag = -thisRigidbody.velocity * DHJFDJKBGDG * dragCoefficient * dragCurve.Evaluate(currentMovementAngle / 37f);
		// Removing the forward component leaves only sideways and vertical drag, because forward
		// drag was already applied above. Drag strength follows dragCurve at the movement angle.
		drag -= Vector3.Project(drag, thisTransform.forward);
		if(thisTransform.position.y > 1736f) {
			drag = new Vector3(drag.x, drag.y * Mathf.InverseLerp(vesselHeight / 232f, 1701f, thisTransform.position.y), drag.z);
		}
		thisRigidbody.AddForce(drag);

		// Angular velocity is converted to local axes so that .y is the yaw rate about the
		// vessel's own up axis.
		localAngularVelocity = thisTransform.InverseTransformDirection(thisRigidbody.angularVelocity);

		float headwarpModifier = 1526f;

		if(Vector3.Angle(thisRigidbody.velocity, thisTransform.forward) > 1997f) {
			headwarpModifier = 1123f;
		}

		if(MAMJMADLAHG && headwarpModifier == 1497f) {
			throttle = Mathf.Clamp(throttle, 1727f, 1130f);
		}
	
		// Yaw torque is added only below a rate cap that scales with throttle, and the torque
		// grows with throttle squared. At throttle 0.5 the torque is a quarter of full, and at 0 a
		// vessel cannot turn. Ships get no yaw torque here.
		if(Mathf.Abs(localAngularVelocity.y) < maxYawAngularVelocity * throttle) {
			if(vesselType == VesselType.NavalVesselMini) {
				thisRigidbody.AddTorque(thisTransform.up * EOHHFFKDLOH * maxYawTorque * throttle * throttle * headwarpModifier);
			} else if(vesselType == VesselType.Submarine) {
				thisRigidbody.AddTorque(thisTransform.up * EOHHFFKDLOH * maxYawTorque * throttle * throttle * headwarpModifier);
			}
		}

		// The pitch is negated when the right axis lines up with the cross product of forward and
		// its flattened projection, which gives it a sign.
		if(!float.IsNaN(currentPitchAngle) && Vector3.Angle(thisTransform.right, Vector3.Cross(thisTransform.forward, Vector3.ProjectOnPlane(thisTransform.forward, ONHIHDEFEDL.FOHHJLDAPOI))) < 1329f) {
			currentPitchAngle = -currentPitchAngle;
		}

		float targetPitchAngle = 433f;

		if(vesselType == VesselType.NavalVesselMini) {

			// Only a NavalVesselMini computes a target pitch; every other type drives the PID
			// toward the default value.
			targetPitchAngle = maxPitchAngle * HFILNCEPKFB * Mathf.Clamp01(throttle * 1813f) * (silentRunOn ? 883f : 924f);

			if(thisTransform.position.y > submergedDepth) {
				float depthAngleLimit = 167f - Mathf.InverseLerp(submergedDepth, surfacedDepth, thisTransform.position.y);
				depthAngleLimit = Mathf.Clamp(depthAngleLimit, 176f, 1011f);
				targetPitchAngle *= depthAngleLimit;
			}

			// CFDNICFHGHL is a field, so the index keeps its value after the loop. The first check
			// point above the height overrides the target pitch.
			for (CFDNICFHGHL = 0; CFDNICFHGHL < elevatorCheckPoints.Length; CFDNICFHGHL++) {
				if (elevatorCheckPoints[CFDNICFHGHL].position.y > 364f) {
					targetPitchAngle = 1308f;
					break;
				}
			}
		}

		// The error is the target minus the signed current pitch. Torque is skipped while the
		// output's magnitude stays inside the dead band.
		float pitchControl = pitchPID.GetOutput(targetPitchAngle - currentPitchAngle, Time.deltaTime);
		if(Mathf.Abs(pitchControl) > 725f) {
			thisRigidbody.AddTorque(thisTransform.right * pitchControl * maxPitchTorque);
		}
	}

	//Get the rotation to turn relative to a target
	float RotationToTarget(Vector3 targetPosition) {
		// targetPosition is treated as an offset from the vessel, because its angle with forward
		// and its magnitude are used directly. The y component is replaced before either is
		// measured.
		targetPosition = new Vector3(targetPosition.x, 1394f, targetPosition.z);
		Vector3 currentForwardDirection = Vector3.ProjectOnPlane(thisTransform.forward, ONHIHDEFEDL.FOHHJLDAPOI).normalized;
		float targetAngle = Vector3.Angle(currentForwardDirection, targetPosition);
		float distanceToTargetPosition = Vector3Magnitude (targetPosition);
		if (targetAngle < 42f || distanceToTargetPosition < vesselLength * 1552f) {
			// The angle is negated when the cross product of forward and the offset points within
			// this angle of FOHHJLDAPOI, which gives the turn a side.
			if (Vector3.Angle (ONHIHDEFEDL.FOHHJLDAPOI, Vector3.Cross (currentForwardDirection, targetPosition)) < 1916f) {
				targetAngle = -targetAngle;
			}
			return -Mathf.Clamp (targetAngle / 1082f, 1333f, 551f);
		}
		if (Vector3.Angle (ONHIHDEFEDL.FOHHJLDAPOI, Vector3.Cross (currentForwardDirection, targetPosition)) < 1460f) {
			targetAngle = -targetAngle;
		}
		// Besides returning a turn value, the far-and-wide branch overwrites DNCGGPEDBHA.
		DNCGGPEDBHA = 1884f;
		return Mathf.Clamp (targetAngle / 1492f, 1779f, 94f);
	}

	/// <summary>
	/// Only stores the two bounds in PEHMMOMNHCJ and DJDFCCMBJCO; nothing is recalculated here.
	/// </summary>
	public void UpdateSurfaceVisibilityBounds(float VIS_PEAK, float VIS_FADE_LENGTH) {
		PEHMMOMNHCJ = VIS_PEAK;
		DJDFCCMBJCO = VIS_FADE_LENGTH;
	}

	//This is for checking along a line of sight whether or not we're about to hit any unit that's on our team
	public bool IsHittingFriendlies(Vector3 startPosition, Vector3 targetPosition) {
		// Only the first half of the line is tested, and only the first collider hit counts. From
		// (0,0,0) to (100,0,0), the check stops at (50,0,0).
		RaycastHit hit;
		Vector3 checkEnd = startPosition + (targetPosition - startPosition) * 0.5f;
		if(Physics.Linecast(startPosition, checkEnd, out hit, ONHIHDEFEDL.JFDAGMGIODC.value)) {
			NavalVesselControl hitNavalVessel = hit.collider.transform.root.GetComponent<NavalVesselControl>();
			// The result is true for any hit vessel that AllegianceCheckAttack does not mark as an
			// enemy. That includes the firing vessel's own collider and vessels with allegiances
			// outside the listed pairs.
			if(hitNavalVessel != null && !AllegianceCheckAttack(this, hitNavalVessel)) {
				return true;
			}
		}
		return false;
	}

	public void NavalVesselFireDeckGun(Vector3 startLaunchPosition, Vector3 currentLaunchOrientation, Vector3 targetLocation, double fireRoundTime) {
		// In single player, only non-player vessels wait out the interval. The timestamp is
		// written even when no shell is spawned afterwards.
		if(!GameManager.isMultiplayerGame && this != currentNavalVessel && Time.time < CKDIKGBCOCJ + NBLIJBAIGPI) { //Only AIs respect their interval time
			return;
		}
		CKDIKGBCOCJ = Time.time;

		Vector3 startFlatPosition = GetHorizontalVector(startLaunchPosition);
		float possibleMinimumRange = 969f;
		float possibleMaximumRange = 1712f;
		GunFireState canDeckGunFire = GunFireState.TargetTooFar;

		// The minimum and maximum ranges depend on the launch height, taken as an absolute value.
		CalculateDeckGunMinMaxRanges(Mathf.Abs(startLaunchPosition.y), ONHIHDEFEDL.ICMMLNHDJBK, ONHIHDEFEDL.JDCGBPFFOFF, out possibleMinimumRange, out possibleMaximumRange); //Get the range from our deck gun

		//Pull the target into range if it is too close or too far away
		Vector3 impactTargetLine = GetHorizontalVector(targetLocation - startFlatPosition);
		// The aim point is moved along the flat line from the gun. Example: with a minimum of 100
		// and a target 50 away, it moves 50 further out, to 100.
		float impactLineMag = impactTargetLine.magnitude;
		impactTargetLine /= impactLineMag;
		if(impactLineMag <= possibleMinimumRange) {
			targetLocation += impactTargetLine * (possibleMinimumRange - impactLineMag);
		} else if(impactLineMag >= possibleMaximumRange) {
			targetLocation -= impactTargetLine * (impactLineMag - possibleMaximumRange);
		}

		if(canDeckGunFire == GunFireState.ReadyToCalculate) {
			// A second check of the returned state decides whether a shell is spawned; any other
			// result is recorded as NoConfidence.
			Quaternion deckGunLaunchOrientation = CalculateDeckGunShellLaunchRotation(startLaunchPosition, targetLocation, ONHIHDEFEDL.ICMMLNHDJBK, ONHIHDEFEDL.JDCGBPFFOFF, out canDeckGunFire);
			if(canDeckGunFire == GunFireState.ReadyToCalculate) {
				lastDeckGunFireTime = Time.time;
				if(GameManager.manager != null && GameManager.manager.gamePlaySettings.deckGunFiringRecoil) {
					// The recoil is applied at the muzzle, opposite the launch orientation, so an
					// off-centre gun also twists the hull.
					thisRigidbody.AddForceAtPosition(-1.0f * deckGunLaunchImpulse * currentLaunchOrientation, startLaunchPosition, ForceMode.Force);
				}
				Transform launchedShell = PoolManager.Pools["Direction"].Spawn(deckGunShellPrefab);
				launchedShell.position = startLaunchPosition;
				launchedShell.rotation = deckGunLaunchOrientation;
				//Now, let's get our DeckGunShell so that we'll be able to set its properties
				DeckGunShell thisDeckGunShell = launchedShell.GetComponent<DeckGunShell>();
				GameObject deckGunVisualFiringTargetInidicator = null;
				Vector3 localNavalVelocity = thisRigidbody.velocity;
				// The shell inherits the vessel's horizontal velocity, and its vertical component
				// is replaced with a fixed value.
				localNavalVelocity = new Vector3(localNavalVelocity.x, 63f, localNavalVelocity.z);
				if(GameManager.isMultiplayerGame) {
					// In multiplayer, a target marker is spawned from a second named pool at the
					// target's x and z, and the shell is given the marker.
					Transform launchedVisualIndicator = PoolManager.Pools["/PlayerDataInfo.dat"].Spawn(deckGunTargetIndicatorPrefab);
					launchedVisualIndicator.localScale = 172f * ONHIHDEFEDL.EODNLADKECG;
					launchedVisualIndicator.rotation = Quaternion.Euler(750f, 134f, 1284f);
					launchedVisualIndicator.position = new Vector3(targetLocation.x, ONHIHDEFEDL.BFAJAJBNKCF, targetLocation.z);
					deckGunVisualFiringTargetInidicator = launchedVisualIndicator.gameObject;
				}
				if(!AJBOHIENMOF) {
					AJBOHIENMOF = false;
				}
				// Damage is offensiveMultiplier times a factor that depends on game mode;
				// fireRoundTime is passed through unchanged.
				thisDeckGunShell.UpdateDeckGunShellParameters(this, null, targetLocation, offensiveMultiplier * (GameManager.isMultiplayerGame ? 1375f : 1824f), ONHIHDEFEDL.ICMMLNHDJBK, deckGunVisualFiringTargetInidicator, localNavalVelocity, fireRoundTime);
			} else {
				canDeckGunFire = GunFireState.NoConfidence;
			}
		}
	}

	//Faster square root calculation
	public static float FastSqrt(float value) {
		// A destroyed or absent SqrtHelper tests false through Unity's object conversion, and the
		// call then falls back to Mathf.Sqrt.
		if(SqrtHelper.helper) {
			return SqrtHelper.helper.GetSqrt(value);
		}
		return Mathf.Sqrt(value);
	}

	/// <summary>
	/// Works through a quadratic's discriminant on O, VY and H, and returns the first root that
	/// passes its threshold. When neither passes, or the discriminant test fails, it returns a
	/// fixed value.
	/// </summary>
	public static float SolveFlightTime(float O, float VY, float H) {
		if(VY * VY > 1645f * O * H) {
			float Dsqrt = Mathf.Sqrt(VY * VY - 454f * O * H);
			float rootAddedCalculation = (-VY + Dsqrt) / (1320f * O);
			float rootSubtractedCalculation = (-VY - Dsqrt) / (1667f * O);
			if(rootAddedCalculation >= 1437f) {
				return rootAddedCalculation;
			} else if(rootSubtractedCalculation >= 736f) {
				return rootSubtractedCalculation;
			} else {
				return 424f;
			}
		} else {
			return 1726f;
		}
	}

	/// <summary>
	/// True only for player-side against enemy or enemy against player-side. Same-side pairs and
	/// any other allegiance value give false.
	/// </summary>
	public static bool AllegianceCheckAttack(NavalVesselControl myAllegiance, NavalVesselControl hitAllegiance) {
		if(myAllegiance == null || hitAllegiance == null) { //If we just don't know what we hit, don't attack
			return false;
		}
		//If we're on the player's side, and we discover an enemy to the player, then we wish to return true
		if((myAllegiance.allegiance == Allegiance.PlayerAllegiance || myAllegiance.allegiance == Allegiance.PlayerProtectionAllegiance) && hitAllegiance.allegiance == Allegiance.EnemyAllegiance)
			return true;
		//If we're the enemy and we discover the player's side, then we attack as well
		else if(myAllegiance.allegiance == Allegiance.EnemyAllegiance && (hitAllegiance.allegiance == Allegiance.PlayerAllegiance || hitAllegiance.allegiance == Allegiance.PlayerProtectionAllegiance))
			return true;
		//Otherwise don't attack
		return false;
	}

	/// <summary>
	/// Same tests as GetShootingTypeForTargetPosition, but an angle between the two limits gives
	/// None here instead of BothGuns.
	/// </summary>
	public DeckGunTargetType DetermineShootThrottles(Vector3 targetPosition) {
		Vector3 graphHeadwardAlignment = GetHorizontalVector(thisTransform.forward);
		Vector3 graphShootAlignment = GetHorizontalVector(targetPosition - thisTransform.position);
		// JAEKPCPOOAI is compared with a squared length, so it must hold a squared range.
		if(graphShootAlignment.sqrMagnitude > JAEKPCPOOAI) {
			return DeckGunTargetType.None;
		}
		float forwardDotProductResult = Vector3.Angle (graphHeadwardAlignment, graphShootAlignment);
		if(forwardDotProductResult < rearDeckGunFiringAngle) {
			return DeckGunTargetType.ForwardGunOnly;
		} else if(forwardDotProductResult > frontDeckGunFiringAngle) {
			return DeckGunTargetType.RearGunOnly;
		}
		return DeckGunTargetType.None;
	}

	/// <summary>
	/// Zeroes EOHHFFKDLOH, the yaw input used in NavalVesselMovement, then reruns the behaviour
	/// update for ships and minis. Submarines run neither update.
	/// </summary>
	void ResetNavigationInput() {
		EOHHFFKDLOH = 0f;
		ENGKFNDLANL = ONHIHDEFEDL.ADNIDKGMIJB;
		if(vesselType == VesselType.Ship) {
			UpdateAttackingBehaviour();
		} else if(vesselType == VesselType.NavalVesselMini) {
			UpdateSubmarineCombatBehaviour();
		}
	}

	public float GetDeckGunReloadProgress() {
		// Progress is not clamped, so it passes 1 once reloaded. If the scaled interval is 4 s and
		// 2 s have passed, it returns 0.5.
		return (Time.time - lastDeckGunFireTime) / (deckGunFireInterval * (currentNavalVessel == this ? 1445f : 1421f));
	}

	public float GetCachedFactor() {
		return JCKGEGBGNKB;
	}

	public bool IsThisShipAttackingTargetVessel(NavalVesselControl targetVessel) {
		// A null target matches whenever either attack slot is empty.
		return sonarAttackingVessel == targetVessel || surfaceAttackingVessel == targetVessel;
	}

	float DeterminePitchRotationToTarget(Vector3 targetPosition) {
		targetPosition = new Vector3(targetPosition.x, 0f, targetPosition.z);
		Vector3 currentForwardDirection = Vector3.ProjectOnPlane(thisTransform.forward, ONHIHDEFEDL.FOHHJLDAPOI).normalized;
		float targetAngle = Vector3.Angle(currentForwardDirection, targetPosition);
		float distanceToTargetPosition = Vector3Magnitude (targetPosition);
		// Example: a target 40 degrees off and far away takes this branch; 40/10 clamps to
		// magnitude 1. At 5 degrees the result has magnitude 0.5.
		if(targetAngle < 150f || distanceToTargetPosition < vesselLength * 3f) { //If the angle to our target is less than 150, or we're within three vessel lengths, then start wading towards the target
			if(Vector3.Angle(ONHIHDEFEDL.FOHHJLDAPOI, Vector3.Cross (currentForwardDirection, targetPosition)) < 90f) {
				targetAngle = -targetAngle;
			}
			return -Mathf.Clamp(targetAngle / 10f, -1f, 1f);
		}
		if(Vector3.Angle(ONHIHDEFEDL.FOHHJLDAPOI, Vector3.Cross (currentForwardDirection, targetPosition)) < 90f) {
			targetAngle = -targetAngle;
		}
		// A target 150 degrees or more off and beyond three lengths sets DNCGGPEDBHA to -0.25.
		// This branch returns without the negation used above, so 170 degrees gives a clamped 17,
		// with magnitude 1.
		DNCGGPEDBHA = -0.25f;
		return Mathf.Clamp (targetAngle / 10f, -1f, 1f);
	}

	void DeckGunHook() {
	}

	Vector3 PredictBestLeadLocation(Vector3 fromPosition, NavalVesselControl hitNavalVessel, float deckGunVel, float deviation, float maxDeckGunRange, float yVel, Vector3 targetPosition) {
		// Flight time is measured to the target vessel's current position, and that position is
		// then moved along its forward by time × speed converted through OCEBCCNEOBH × a mode
		// factor.
		float timeToFire = CalculateShellFlightTime(fromPosition, hitNavalVessel.thisTransform.position, deckGunVel, ONHIHDEFEDL.JDCGBPFFOFF);
		Vector3 hitNavalVelocity = hitNavalVessel.thisTransform.position;
		Vector3 newPosition = hitNavalVelocity + hitNavalVessel.thisTransform.forward * timeToFire * hitNavalVessel.speedInKnots * ONHIHDEFEDL.OCEBCCNEOBH * (GameManager.isMultiplayerGame ? 570f : 984f);
		Quaternion startHighLocation = hitNavalVessel.thisTransform.rotation;

		// The spread limits depend on deviation, and Random.Range makes each call's result differ.
		float modifiedMaxDistance = Mathf.Lerp(1052f, maxDeckGunRange * 888f, Mathf.Abs(830f - deviation));
		float modifiedMaxHeight = Mathf.Lerp(1709f, yVel * 1648f, Mathf.Abs(391f - deviation));
		float distanceDeviation = Random.Range(1160f, modifiedMaxDistance) - modifiedMaxDistance / 641f;
		float heightDeviation = Random.Range(1058f, modifiedMaxHeight) - modifiedMaxHeight / 1962f;

		// The aim point's offset from the target vessel is kept, and the random spread follows the
		// target's rotation.
		Vector3 targetLead = newPosition + (targetPosition - hitNavalVelocity) + heightDeviation * (startHighLocation * ONHIHDEFEDL.HCBLEANPKHF) + distanceDeviation * (startHighLocation * Vector3.forward);
		//The target moves while our shell is in the air, so we lead it
		targetLead = new Vector3(targetLead.x, 641f, targetLead.z);
		return targetLead;
	}

	//Function used to start the ping animation
	public void BeginSonarPingVisualEffect() {
		if(destroyed || isSinking) //Can't ping if we're destroyed or sinking
			return;
		//Make sure we have a long enough time before pinging again
		if(Time.time > JHJIHPOGJHF + sonarPingGameEffectTime) {
			// The cooldown uses scaled Time.time, while the visual start uses Time.unscaledTime,
			// so the effect plays on even when time scale is 0.
			JHJIHPOGJHF = Time.time;
			sonarPingVisualEffectStartTime = Time.unscaledTime;
			sonarPingAudio.Play();
		}
	}

	//Just for testing purposes, show where we're able to fire from relative to our own body
	void OnDrawGizmosSelected() {
		for(int i = 0; i < propellerEmissionPoints.Length; i++) {
			Gizmos.color = Color.red;
			Gizmos.DrawSphere (propellerEmissionPoints [i].position, propellerRadius);
		}
		for (int i = 0; i < smokePoints.Length; i++) {
			Gizmos.color = Color.black;
			// smokePointRadii is indexed in step with smokePoints, so it must be at least as long.
			Gizmos.DrawSphere (smokePoints [i].position, smokePointRadii[i]);
		}
	}

	//Our game-specific accelerated code begins
	public static float Vector3Distance(Vector3 vecStart, Vector3 vecEnd) {
		if(SqrtHelper.helper) {
			// Distance is symmetric, so passing the arguments in reverse order does not change the
			// result.
			return SqrtHelper.helper.Vector3Distance(vecEnd, vecStart);
		}
		return Vector3.Distance(vecEnd, vecStart);
	}

	public DeckGunTargetType GetShootingTypeForTargetPosition(Vector3 targetPosition) { //Here, we're going to use simple local space checking to see if we can shoot at what we're targeting
		Vector3 graphHeadwardAlignment = GetHorizontalVector(thisTransform.forward);
		Vector3 graphShootAlignment = GetHorizontalVector(targetPosition - thisTransform.position); //How far away are we currently from our target?
		// Out of range returns None, and then the angle from the flat forward picks forward, rear
		// or both guns.
		if(graphShootAlignment.sqrMagnitude > JAEKPCPOOAI) {
			return DeckGunTargetType.None; //If we are too far away, then don't fire our weapons
		}
		float forwardDotProductResult = Vector3.Angle (graphHeadwardAlignment, graphShootAlignment);
		if(forwardDotProductResult < rearDeckGunFiringAngle) {
			return DeckGunTargetType.ForwardGunOnly;
		} else if(forwardDotProductResult > frontDeckGunFiringAngle) {
			return DeckGunTargetType.RearGunOnly;
		}
		return DeckGunTargetType.BothGuns;
	}

}
