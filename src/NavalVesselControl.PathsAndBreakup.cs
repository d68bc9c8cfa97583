/*
 * Adds combat, navigation and destruction behaviour to the vessel controller. It spawns explosion
 * effects, splits the hull into separate physics pieces when it breaks, aims and fires deck-gun
 * shells, estimates where an incoming shell lands with random error, and steers along an orbit
 * offset, a user waypoint list or a patrol path. Several small methods only write fields that
 * other parts of the class read, such as the pending, silent-running, sonar-bound and under-fire
 * state. Static helpers for angle wrapping, plane intersection, square roots and targeting queries
 * work without an instance. BreakApartVessel needs the crash-separation transform, collider,
 * original-position, start-time and lerp arrays to be at least as long as crashSeperationGOs.
 */
using UnityEngine;

public partial class NavalVesselControl : MonoBehaviour {
	void SpawnExplosion(Vector3 explosionPosition, float explosionMagnitude){
		bool addFlash = true;
		// The flash is dropped only when surface visibility is under 0.05 and the blast is also
		// more than one unit below y = 0. For example, visibility 0.02 at y = -3 gives no flash,
		// while the same depth with visibility 0.1 keeps it.
		if (surfaceVisibility < 0.05f && explosionPosition.y < -1f) {
			addFlash = false;
		}
		// Every call adds a new ExplosionEffect component to this vessel's GameObject.
		ExplosionEffect katyusha = gameObject.AddComponent<ExplosionEffect>();
		katyusha.TriggerExplosion (this, explosionPosition, addFlash, CameraControl.control.isAboveWater, explosionMagnitude, 15f);
	}
		/// <summary>
		/// Wraps an angle into the range 0 to 360, keeping 360 itself as 360. Traces: 370 gives 10,
		/// -30 gives 330, -370 first becomes -10 and then 350, and -360 gives 0.
		/// </summary>
		public static float TreatEulerAngle2(float angle){
		float treatedEulerAngle = angle;

		// Taking the modulo of the magnitude first keeps the later recursion to at most one extra
		// step, even for very large inputs.
		if (Mathf.Abs(treatedEulerAngle) > 360f) {
			treatedEulerAngle = Mathf.Sign(treatedEulerAngle) * (Mathf.Abs(treatedEulerAngle) % 360f);
		}

		if (treatedEulerAngle > 360f) {
			treatedEulerAngle -= 360f;
			treatedEulerAngle = TreatEulerAngle2(treatedEulerAngle);
		} else if (treatedEulerAngle < 0f) {
			treatedEulerAngle += 360f;
			treatedEulerAngle = TreatEulerAngle2(treatedEulerAngle);
		}
		return treatedEulerAngle;
	}
	void BreakApartVessel(){
		// update a bounch of variables
		UpdateMovingVesselParts ();

		// update global and local provate variables
		brokenApart = true;
		dateBroken = Time.time;
		// The original body mass is split evenly across the pieces, so a mass of 1200 over 4
		// pieces gives 300 each.
		float perGOMass = thisRigidbody.mass / crashSeperationGOs.Length;
		crashSeperationRigidbodies = new Rigidbody[crashSeperationGOs.Length];

		perGOLerpInSpeed = new float[crashSeperationGOs.Length];
		perGODragValue = new float[crashSeperationGOs.Length];

		// then do work
		thisRigidbody.isKinematic = true;

		masterCollidersHolder.SetActive (false);

		for (i = 0; crashSeperationGOs != null && i < crashSeperationGOs.Length; i++) {
			crashSeperationRigidbodies [i] = crashSeperationGOs [i].AddComponent<Rigidbody> ();
			crashSeperationTransforms [i].SetParent (sortingParaphernelia, true); // neccesary to stop parts crashing into main vessel

			crashSeperationRigidbodies [i].mass = perGOMass;
			crashSeperationRigidbodies[i].useGravity = false;
			// Each piece gets a random lerp speed between 0.4 and 0.6 and a random drag between
			// 0.05 and 0.1, so the pieces move at slightly different rates. Gravity is turned off
			// for them.
			perGOLerpInSpeed [i] = Random.Range(0.4f, 0.6f);
			perGODragValue [i] = Random.Range (0.05f, 0.1f);
			crashSeperationRigidbodies [i].drag = perGODragValue [i];
			crashSeperationRigidbodies [i].angularDrag = 0.05f;
			crashSeperationRigidbodies [i].isKinematic = false;

			crashSeperationColliders [i].enabled = true;

			// The start position and start time are recorded, and the per-piece interpolation
			// value is reset to 0, for each piece.
			perGOOriginalPosition [i] = crashSeperationTransforms [i].position;
			dateStarted [i] = Time.time;
			slerpLerpValue [i] = 0f;
			// Each piece gets an impulse torque in a random direction, one tenth of maxYawTorque
			// in size.
			crashSeperationRigidbodies [i].AddTorque (maxYawTorque * 0.1f * Random.onUnitSphere, ForceMode.Impulse);
		}
	}
	/// <summary>
	/// Finds where the infinite line through the two points crosses y = 0, using t = -y0 / (y1 -
	/// y0). For start (0,10,0) and end (4,-10,8), t is 0.5 and the result is (2,0,4). The result is
	/// not limited to the segment. A horizontal line returns lineStart unchanged, even when it is
	/// not at y = 0.
	/// </summary>
	public static Vector3 CalculateXZPlaneIntersection(Vector3 lineStart, Vector3 lineEnd){
		if (lineStart.y != lineEnd.y) {
			float x = (-lineStart.y * (lineEnd.x - lineStart.x)/(lineEnd.y-lineStart.y)+lineStart.x);
			float z = (-lineStart.y * (lineEnd.z - lineStart.z) / (lineEnd.y - lineStart.y) + lineStart.z);
			return new Vector3 (x, 0f, z);
		}

		return lineStart;
	}
	public void ClearPendingState(){
		pendingState = false;
	}
	public bool HasSuspectedUnderWaterTarget(){
		return suspectedUnderWaterTarget;
	}

	public void UpdateSonarVisibilityBounds(float lowerBound, float upperBound){
		NBHONIAEMBA = lowerBound;
		LELAFOLJKCM = upperBound;
	}
	/// <summary>
	/// Returns true when another vessel that AllegianceCheckAttack marks as hostile has the
	/// requesting vessel as its sonar or surface target. A destroyed requesting vessel always gets
	/// false.
	/// </summary>
	public static bool IsVesselTargetedByOthers(NavalVesselControl requestingVessel){
		for (int i = activeNavalVeseels.Count, j = 0; j < i; j++) {
			NavalVesselControl thisVessel = activeNavalVeseels [j];
			if (requestingVessel != thisVessel && AllegianceCheckAttack(requestingVessel, thisVessel) && !requestingVessel.destroyed){
				if ((thisVessel.sonarAttackingVessel == requestingVessel) || (thisVessel.surfaceAttackingVessel == requestingVessel)) {
					return true;
				}
			}
		}

		return false;
	}
	/// <summary>
	/// For angles up to 90, z goes from dist minus transverseSpeed at 0 degrees to dist at 90, so
	/// 45 degrees gives dist minus half of transverseSpeed. The look point stays at transverseSpeed
	/// ahead until 90 minus overEstimationAngle, then eases out by overEstimationMagnitude. With
	/// overEstimationAngle 20 and angle 80, easeLerp is 0.5, which puts the point at
	/// transverseSpeed plus half of overEstimationMagnitude.
	/// </summary>
	public Vector3 GetShipAboveWaterLookAtPosition(float angle, float dist, out float z){
		if (angle <= 90f) {
			float angleLerp = Mathf.InverseLerp (0f, 90f, angle);
			// set the z to return
			z = Mathf.Lerp (dist - transverseSpeed, dist, angleLerp);

			// calculate the return
			if (angle <= 90f - overEstimationAngle) {
				return thisTransform.position + thisTransform.forward * transverseSpeed;
			} else {
				// larger values over estimate
				float easeLerp = Mathf.InverseLerp (90f - overEstimationAngle, 90f, angle);
				Vector3 endPos = thisTransform.position + thisTransform.forward * (transverseSpeed + overEstimationMagnitude);
				return Vector3.Lerp (thisTransform.position + thisTransform.forward * transverseSpeed, endPos, easeLerp);
			}
		} else {
			// Angles above 90 are mirrored, so 150 is handled as 30. Here z goes from dist plus
			// overEstimationMagnitude at 180 degrees down to dist at 90.
			angle = 180f - angle;
			float angleLerp = Mathf.InverseLerp (0f, 90f, angle);
			// set the z to return
			z = Mathf.Lerp (dist + overEstimationMagnitude, dist, angleLerp);

			// calculate the return
			if (angle <= 90f - overEstimationAngle) {
				return thisTransform.position + thisTransform.forward * overEstimationMagnitude;
			} else {
				// larger values over estimate
				float easeLerp = Mathf.InverseLerp (90f - overEstimationAngle, 90f, angle);
				Vector3 endPos = thisTransform.position + thisTransform.forward * (transverseSpeed + overEstimationMagnitude);
				return Vector3.Lerp (thisTransform.position + thisTransform.forward * overEstimationMagnitude, endPos, easeLerp);
			}
		}
	}
	public void ShowSurfaceIndicatorAlways(bool show){
		alwaysShowSurfaceIndicator = show;
	}
	public void SetSilentRunning(bool on){
		silentRunOn = on;
		// Switching silent running on throws away any path the user has provided.
		if (silentRunOn && userProvidedPathFlag) {
			CleraVesselPath ();
		}
	}
	public void EmitSonarPing(){
		if (destroyed || isSinking) {
			return;
		}		
		// Pings are limited to one per sonarPingGameEffectTime of game time. The visual start time
		// is stored in unscaled time instead.
		if (Time.time > JHJIHPOGJHF + sonarPingGameEffectTime) {
			JHJIHPOGJHF = Time.time;
			sonarPingVisualEffectStartTime = Time.unscaledTime;
			sonarPingAudio.Play ();
		}			
	}
	public void SwapOutTorpedoObject(Transform temporaryTprpedoHolder, bool fromBow){
		// Indices that have run past their launch-point arrays wrap back to 0. This method never
		// advances them.
		if (index >= bowTorpedoLaunchPoints.Length) {
			index = 0;
		}
		if (secondaryIndex >= aftTorpedoLaunchPoints.Length) {
			secondaryIndex = 0;
		}
		if (fromBow) {
			temporaryTprpedoHolder.position = bowTorpedoLaunchPoints [index].position;
			temporaryTprpedoHolder.rotation = bowTorpedoLaunchPoints [index].rotation;
		} else {
			temporaryTprpedoHolder.position = aftTorpedoLaunchPoints[secondaryIndex].position;
			temporaryTprpedoHolder.rotation = aftTorpedoLaunchPoints[secondaryIndex].rotation;
		}
	}
	public static float CalculateSurfaceDetectionfactor(NavalVesselControl viewingVessel, NavalVesselControl targetVessel){
		float dist = Vector3Magnitude (GetHorizontalVector (viewingVessel.thisTransform.position - targetVessel.thisTransform.position));

		return CalculateSurfaceDetectionfactor (viewingVessel, targetVessel, dist);
	}
	/// <summary>
	/// In single-player games, only vessels other than the current vessel are held to
	/// deckGunFireInterval. The firing time is recorded even if the shot later proves impossible.
	/// </summary>
	public void FireDeckGunAtTargetPosition(Vector3 gunWorldPos, Vector3 gunWorldUp, Vector3 targetPosition, double computeTime){
		if (!GameManager.isMultiplayerGame && this != currentNavalVessel){			
			if (Time.time < lastTimeFiredDeckGun + deckGunFireInterval) {			
				return;
			}
		}
		lastTimeFiredDeckGun = Time.time;
		Vector3 gunPositionHorizontal = GetHorizontalVector (gunWorldPos);
		float gunMinimumRange = 200f;
		float gunMaximumRange = 1000f;
		GunFireState result = GunFireState.HitViable;
		CalculateDeckGunMinMaxRanges (Mathf.Abs (gunWorldPos.y), NavalConstants.deckGunShellSpeed, NavalConstants.deckGunGravity, out gunMinimumRange, out gunMaximumRange);
		Vector3 corrTargetPos = GetHorizontalVector (targetPosition - gunPositionHorizontal);
		float corrTMag = corrTargetPos.magnitude;
		corrTargetPos = corrTargetPos / corrTMag;
		// The aim point is pushed along the horizontal gun-to-target direction into the gun's
		// reachable band. With min 200 and max 1000, a target 150 away moves out to 200, and one
		// 1200 away moves in to 1000.
		if (corrTMag <= gunMinimumRange) {
			// new target is this distance out
			targetPosition += corrTargetPos * (gunMinimumRange - corrTMag);
		} else if(corrTMag >= gunMaximumRange){
			// new target is this distance out
			targetPosition -= corrTargetPos * (corrTMag - gunMaximumRange);
		}
		if (result == GunFireState.HitViable) {
			// The launch rotation solver can change result, and a shell is spawned only if the
			// result is still HitViable.
			Quaternion shellRotation = CalculateDeckGunShellLaunchRotation (gunWorldPos, targetPosition, NavalConstants.deckGunShellSpeed, NavalConstants.deckGunGravity, out result);
			if (result == GunFireState.HitViable) {
				lastDeckGunFireTime = Time.time;
				if (GameManager.manager != null) {
					if(GameManager.manager.gamePlaySettings.deckGunFiringRecoil){
						// When recoil is enabled in the settings, the impulse pushes against the
						// gun's up vector at the gun position, so the hull rocks.
						thisRigidbody.AddForceAtPosition (-deckGunLaunchImpulse * gunWorldUp, gunWorldPos, ForceMode.Impulse);
					}
				}
				Transform newShell = PathologicalGames.PoolManager.Pools ["DeckGunPool"].Spawn (deckGunShellPrefab);
				newShell.position = gunWorldPos;
				newShell.rotation = shellRotation;
				DeckGunShell comp = newShell.GetComponent<DeckGunShell> ();
				GameObject effectToDisplay = null;
				// The firing vessel's own horizontal velocity is passed to the shell as its
				// targetVelocity argument.
				Vector3 targetVelocity = thisRigidbody.velocity;
				targetVelocity = new Vector3 (targetVelocity.x, 0f, targetVelocity.z);
				if(GameManager.isMultiplayerGame){
					
					Transform newTargetEffect = PathologicalGames.PoolManager.Pools ["DeckGunTargetIndicatorEffect"].Spawn (deckGunTargetIndicatorPrefab);
					newTargetEffect.localScale = 20f * NavalConstants.unitScale;
					newTargetEffect.rotation = Quaternion.Euler (90f, -90f, 0f);
					newTargetEffect.position = new Vector3 (targetPosition.x, NavalConstants.waterSurfaceHeight, targetPosition.z);
					effectToDisplay = newTargetEffect.gameObject;
				}
				if (!playServerSonarPing) {
					playServerSonarPing = true;
				}
				// The shell's damage multiplier is halved in multiplayer games.
				comp.UpdateDeckGunShellParameters (this, null, targetPosition, offensiveMultiplier*(GameManager.isMultiplayerGame ? 0.5f :  1f), NavalConstants.deckGunShellSpeed, effectToDisplay, targetVelocity, computeTime);
			} else {
				result = GunFireState.FiringNotPossible;
			} 
		}
	}
	Vector3 EstimateShellImpactPoint(Transform source, NavalVesselControl target, float errorMultiplier){
		float relativeHorizontalDistance = GetHorizontalVector (target.thisTransform.position - source.position).magnitude;
		// The lead time is the horizontal distance divided by the effective shell speed. rangeLerp
		// grows from 0 to 1 as the distance nears the range allowed by the firing height and the
		// shell drop rate.
		float relativeLeadingAheadDistance = relativeHorizontalDistance / (NavalConstants.shellSpeed * NavalConstants.shellSpeedMultiplier);
		float maximimRange = Mathf.Abs(source.position.y / NavalConstants.shellDropRate) * NavalConstants.shellSpeed;
		float rangeLerp = Mathf.InverseLerp (0f, maximimRange, relativeHorizontalDistance);
		Vector3 endPoint = target.thisTransform.position;
		// Leading happens only for the current vessel and only when the setting is on. The lead
		// follows the target's forward velocity component and is scaled by errorMultiplier times
		// rangeLerp.
		if (GameManager.manager.gamePlaySettings.targetLeadingSubmarines && target == currentNavalVessel) {
			endPoint = Vector3.Lerp (target.thisTransform.position, target.thisTransform.position + Vector3.Project (target.thisRigidbody.velocity, target.thisTransform.forward) * relativeLeadingAheadDistance, errorMultiplier * rangeLerp);
		}

		endPoint = new Vector3 (endPoint.x, 0f, endPoint.z);
		// The random spread shrinks as errorMultiplier grows. At 0 it spans 3 hull lengths and 4
		// hull widths, centred on the aim point. For a 100-unit hull and errorMultiplier 0.5, the
		// length offset lies between -75 and 75.
		float maxLengthErrorFactor = Mathf.Lerp (target.vesselLength * 3f, 0f, errorMultiplier);
		float maxWidthErrorFactor = Mathf.Lerp (target.vesselWidth * 4f, 0f, errorMultiplier);
		float randomLengthFactor = Random.Range (0f, maxLengthErrorFactor) - maxLengthErrorFactor / 2f;
		float randomWidthFactor = Random.Range (0f, maxWidthErrorFactor) - maxWidthErrorFactor / 2f;
		Vector3 endWithErrors = endPoint + randomWidthFactor * target.thisTransform.right + randomLengthFactor*target.thisTransform.forward;
		endWithErrors = new Vector3(endWithErrors.x, 0f, endWithErrors.z);
		return endWithErrors;
	}
	void ExecuteCourseAllocationAndSpeedProjection(){
		// Steering sources are checked in priority order: the orbit offset from a target, then
		// user waypoints, then a patrol path.
		if (inifiniteTraversal) {
			Vector3 targetDirectionVector = inifiniteTraversalTarget.thisTransform.position + inifiniteTraversalTarget.thisTransform.TransformVector (inifiniteTraversalVector);
			Vector3 targetDirectionHorizontal = GetHorizontalVector (targetDirectionVector - thisTransform.position);
			float magnitudeT = Vector3Magnitude (targetDirectionHorizontal);
			// Within three times orbitAvoidanceRadius, the heading is blended toward its
			// projection on the target's forward axis. With a radius of 50, a distance of 75 gives
			// an even mix, and a distance of 0 gives a pure projection.
			float dontOrbitFlipResult = Mathf.InverseLerp (0f, orbitAvoidanceRadius * 3f, magnitudeT);
			if (dontOrbitFlipResult < 1f) {
				// on other side facing you at wrong angle
				Vector3 reconstructProjection = Vector3.Project (targetDirectionHorizontal, inifiniteTraversalTarget.thisTransform.forward);
				targetDirectionHorizontal = Vector3.Lerp (reconstructProjection, targetDirectionHorizontal, dontOrbitFlipResult);
			}
			CalculateVectorAnglesThatNeedToBeCorrdected (targetDirectionHorizontal);
		} else if (userProvidedPath.Count > 0) {
			int userWaypointCount = userProvidedPath.Count;
			// A path change request, or an index left past the end of a shortened path, restarts
			// following from the first waypoint.
			if (instantChangePathFlag || indexPath >= userWaypointCount) {
				instantChangePathFlag = false;
				favouredTurnSign = 0f;
				indexPath = 0;
			}
			projectedSpeedFactor = 1f;
			Vector3 waypointDirection = GetHorizontalVector (userProvidedPath [indexPath] - thisTransform.position);
			float magW = Vector3Magnitude (waypointDirection);
			float thisTurnSign = 0f;
			// Within two hull lengths of a waypoint other than the last, the vessel advances when
			// the waypoint switches sides relative to the point half a hull length ahead, or when
			// it is within one hull length. The last waypoint is never passed.
			if (magW < vesselLength * 2f) {
				if (indexPath < userWaypointCount - 1) {
					thisTurnSign = Mathf.Sign (thisTransform.InverseTransformPoint (userProvidedPath [indexPath]).z - vesselLength / 2f);
					if (favouredTurnSign != 0f && favouredTurnSign != thisTurnSign) {
						indexPath++;
					} else if (magW < vesselLength) {
						indexPath++;
					}
				}
			}
			// The turn sign is stored each frame. Outside the two-length zone it is 0, which stops
			// the flip check from firing on the next approach.
			favouredTurnSign = thisTurnSign;
			CalculateVectorAnglesThatNeedToBeCorrdected (waypointDirection);
		} else if (patrolPath != null && Time.time > lastTimePatrolled + patrolUpdateInterval) {
			projectedSpeedFactor = 1f;
			Vector3 targetPos = GetHorizontalVector (patrolPath.GetTargetPosition (thisTransform.position) - thisTransform.position);
			CalculateVectorAnglesThatNeedToBeCorrdected (targetPos);
		}
	}
	/// <summary>
	/// z goes from dist minus resultSeperation at 0 degrees to dist plus resultSeperation at 180.
	/// The returned point is always resultSeperation ahead, whatever the angle.
	/// </summary>
	public Vector3 GetSubmarineLookAtPosition(float angle, float dist, out float z){
		if (angle < 90f) {
			float angleLerp = Mathf.InverseLerp (0f, 90f, angle);
			// set the z to return
			z = Mathf.Lerp (dist - resultSeperation, dist, angleLerp);
		} else {
			float angleLerp = Mathf.InverseLerp (90f, 180f, angle);
			// set the z to return
			z = Mathf.Lerp (dist, dist + resultSeperation, angleLerp);
		}
		return thisTransform.position + thisTransform.forward * resultSeperation;
	}
	public static float GetSqrt(float value){
		// A SqrtHelper instance is used when one exists; otherwise Mathf.Sqrt is used.
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.GetSqrt (value);
		}
		return Mathf.Sqrt (value);
	}
	public void MakeVesselAProp(){
		isProp = true;
		// Each of the blip, button and reticle is removed from the game manager only if it exists.
		if (navalVesselBlip) {
			GameManager.manager.RemoveNavalVesselBlip (navalVesselBlip);
		}
		if (navalVesselButton) {
			GameManager.manager.RemoveNavalVesselButton (navalVesselButton);
		}
		if (navalVesselReticle) {
			GameManager.manager.RemoveNavalVesselReticle (navalVesselReticle);
		}
	}
	void ResetUnderFireState(){
		underFireTimer = 0f;
		underFireAwayVector = NavalConstants.zeroVector;
		// After the under-fire state is cleared, the matching behaviour update runs again. Vessel
		// types other than Ship and Submarine skip this step.
		if (vesselType == VesselType.Ship) {
			UpdateAttackingBehaviour ();
		} else if (vesselType == VesselType.Submarine) {
			UpdateSubmarineCombatBehaviour ();
		}
	}
}
