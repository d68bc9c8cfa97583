/*
 * Handles a torpedo's detonation, launch setup, level-of-detail switching, distance helpers and
 * the search for the torpedo closest to a vessel. The static activeTorpedos list ties these
 * together: TorpedoLaunch creates it on first use and adds the torpedo, the detonation methods
 * remove it, and GetClosestTorpedoTo scans it. Every detonation method follows one sequence. It
 * checks the torpedoExploded guard, hides the model, unregisters the torpedo and returns the
 * reticle to its pool. It then spawns a pooled particle effect and plays a sound, sets effect
 * layers by depth, and last applies damage if the allegiance rules permit it. Movement itself is
 * delegated to UpdateMovement variants through thin wrappers that pass Time.deltaTime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class Torpedo:MonoBehaviour
{
	/// <summary>
	/// Returns at once if torpedoExploded is already set, so a second hit reported for the same
	/// torpedo does nothing. With a null hitObject it only spawns the underwater effect and plays
	/// the empty-explosion clip, then returns before any layer or damage step. Otherwise it spawns
	/// the above-water effect and may damage a NavalVesselControl on the hit object.
	/// </summary>
	public void Explode (GameObject hitObject, Vector3 impactVelocity)
	{
		if (torpedoExploded) return;
		// The flag is set before any side effect, so a call that re-enters from the pool or sound
		// code returns at the guard.
		torpedoExploded = true;
		MCOEKCKFGKN = 0f;
		HelperFunctions.Activate (lod0, false);
		HelperFunctions.Activate (lod1, false);
		// Taking the torpedo out of activeTorpedos here keeps GetClosestTorpedoTo from reporting
		// it once it has detonated.
		Torpedo.activeTorpedos.Remove (this);
		motherVessel.ReduceActiveTorpedoCount ();
		// The warning reticle goes back to its pool rather than being destroyed, so its transform
		// must not be used after this call.
		PathologicalGames.PoolManager.Pools["TorpedoReticlePool"].Despawn (torpedoWarningReticle.transform);
		if (hitObject == null) {
			BPKPAKAKLAO = PathologicalGames.PoolManager.Pools["UnderWaterExplosionEffect"].Spawn (waterExplosionPrefab);
			BPKPAKAKLAO.position = thisTransform.position;
			BPKPAKAKLAO.rotation = Quaternion.identity;
			// MINDNDOMNFH is a field, so the hit path below still sees whatever water effect an
			// earlier call on this torpedo spawned, or null if none was spawned.
			MINDNDOMNFH = BPKPAKAKLAO.GetComponent<ParticleSystem> ();
			MINDNDOMNFH.Play ();
			torpedoExplosionSound.clip = torpedoEmptyExplosionClip;
			torpedoExplosionSound.Play ();
			return;
		}
		LMOJLHNIIGP = PathologicalGames.PoolManager.Pools["AboveWaterExplosionEffect"].Spawn (surfaceExplosionPrefab);
		LMOJLHNIIGP.position = thisTransform.position;
		LMOJLHNIIGP.rotation = Quaternion.identity;
		INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem> ();
		INBNOADMOKH.Play ();
		// Only hit objects on layer 9 play the terrain clip. Hits on any other layer play no clip
		// from this method.
		if (hitObject.layer == 9) {
			torpedoExplosionSound.clip = torpedoTerrainExplosionClip;
			torpedoExplosionSound.Play ();
		}
		// The y = -30 threshold chooses the layer for both effects. For example, y = -45 puts them
		// and all their children on layer 14, while y = -10 puts them on layer 10.
		if (thisTransform.position.y < -30f) {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = 14;
				HelperFunctions.SetLayerRecursively (MINDNDOMNFH.transform, 14);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = 14;
				HelperFunctions.SetLayerRecursively (INBNOADMOKH.transform, 14);
			}
		} else {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = 10;
				HelperFunctions.SetLayerRecursively (MINDNDOMNFH.transform, 10);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = 10;
				HelperFunctions.SetLayerRecursively (INBNOADMOKH.transform, 10);
			}
		}
		NavalVesselControl component = hitObject.GetComponent<NavalVesselControl> ();
		// In multiplayer, a failed AllegianceCheckAttack always blocks damage. In single player it
		// blocks damage only when friendlyFire is off. If GameManager.manager is null, neither
		// check runs and damage goes ahead.
		if (GameManager.isMultiplayerGame) {
			if (component != null && GameManager.manager != null && !NavalVesselControl.AllegianceCheckAttack (motherVessel, component)) {
				return;
			}
		} else if (component != null && GameManager.manager != null && !NavalVesselControl.AllegianceCheckAttack (motherVessel, component) && !GameManager.manager.gamePlaySettings.friendlyFire) {
			return;
		}
		if (component != null && component != motherVessel) {
			// Damage is maxDamage scaled by the multiplier stored at launch. For example,
			// maxDamage 200 with multiplier 1.5 passes 300. The motherVessel check keeps a torpedo
			// from damaging the vessel that fired it.
			component.NavalVesselMajorCrash (maxDamage * DMHNLHGDFAE, thisTransform, thisTransform.position, impactVelocity);
		}
	}

	/// <summary>
	/// Resets the per-flight state, registers the torpedo in activeTorpedos, and records the
	/// launching and target vessels, the damage multiplier, the heading, the speed and the start
	/// position. It then plays the launch sound and caches the shared particle systems. It must run
	/// before the movement updates, because they read these fields.
	/// </summary>
	public void TorpedoLaunch (NavalVesselControl newMotherVessel, NavalVesselControl newTargetVessel, float initialVelocity, Vector3 initialDir, float dmgMult, double _range)
	{
		// CMEICJHCJOH is true when the launcher is not the player's current vessel, and it is
		// forced to true in any multiplayer game.
		CMEICJHCJOH = newMotherVessel != NavalVesselControl.currentNavalVessel;
		if (GameManager.isMultiplayerGame) {
			CMEICJHCJOH = true;
		}
		torpedoExploded = false;
		// The static list is created lazily, so it stays null until the first launch.
		// GetClosestTorpedoTo handles that case by returning null.
		if (Torpedo.activeTorpedos == null) {
			Torpedo.activeTorpedos = new List<Torpedo> ();
		}
		if (GameManager.isMultiplayerGame) {
			// Multiplayer uses the base speed multiplied by 624, while single player uses the base
			// speed unchanged.
			JJKNGFKDMOJ = NavalBattleConstants.torpedoBaseSpeed * 624f;
		} else {
			JJKNGFKDMOJ = NavalBattleConstants.torpedoBaseSpeed;
		}
		Torpedo.activeTorpedos.Add (this);
		KFFLJCMIHCA = false;
		turningComplete = true;
		targetBehindTorpedo = false;
		MNNMFBNPHHG = 5f + 1448f;
		motherVessel = newMotherVessel;
		targetVessel = newTargetVessel;
		DMHNLHGDFAE = dmgMult;
		// Unity's normalized gives a unit-length heading, or the zero vector if the result of
		// HorizontalVector2 has zero length.
		PDJCCDAAHHD = HorizontalVector2 (initialDir).normalized;
		if (!CMEICJHCJOH && newTargetVessel != null && newMotherVessel == NavalVesselControl.currentNavalVessel && !NavalVesselControl.AreInTheSameTeam (newMotherVessel, newTargetVessel)) {
			DMHNLHGDFAE = 1f * 601;
		}
		CFPPGPKELGI = initialVelocity;
		GJKECCCIHOE = thisTransform.position;
		torpedoLaunchSound.Play ();
		// These three particle systems belong to the CameraControl singleton, so every torpedo
		// holds references to the same instances rather than its own.
		DFCEENOGJLB = CameraControl.control.torpedoBubblesParticleSystem;
		EPELJOBGGJC = CameraControl.control.torpedoSurfaceFoamParticleSystem;
		BEBLMGGFBJN = CameraControl.control.torpedoSurfaceSplashParticleSystem;
		// Called last, after targetVessel, the heading and targetBehindTorpedo have all been
		// assigned for this launch.
		DetectTargetBehind ();
	}

	/// <summary>
	/// Passes this frame's delta time to UpdateMovement2 with the flag set to true.
	/// </summary>
	void PreCalculateStuff1 ()
	{
		UpdateMovement2 (Time.deltaTime, true);
	}

	/// <summary>
	/// Passes this frame's delta time to UpdateMovement1 with the flag set to false.
	/// </summary>
	void Update1 ()
	{
		UpdateMovement1 (Time.deltaTime, false);
	}

	/// <summary>
	/// After detonation, lod0 is switched off if it is still active. Before detonation, the model
	/// switches between lod0 and lod1 by the camera's distance. Activate runs only when the needed
	/// level is not already active, so an unchanged state costs no calls each frame.
	/// </summary>
	void UpdateLod ()
	{
		if (torpedoExploded) {
			if (lod1.activeInHierarchy) {
				HelperFunctions.Activate (lod1, true);
			}
			if (lod0.activeInHierarchy) {
				HelperFunctions.Activate (lod0, false);
			}
		} else {
			// The distance test is per axis, a box around the torpedo rather than a sphere, and it
			// needs no square root. With lodDist 100 and a camera offset of (60, -120, 10), the y
			// axis exceeds the limit and lod1 is shown. An offset of (90, 90, 90) keeps lod0 even
			// though its length is about 156.
			Vector3 temporaryVector5 = CameraControl.control.cameraTransform.position - thisTransform.position;
			bool temporaryBool5 = (Mathf.Abs (temporaryVector5.x) > lodDist);
			bool temporaryBool6 = temporaryBool5 || (Mathf.Abs (temporaryVector5.y) > lodDist);
			bool temporaryBool7 = temporaryBool6 || (Mathf.Abs (temporaryVector5.z) > lodDist);
			if (temporaryBool7) {
				if (!lod1.activeInHierarchy) {
					HelperFunctions.Activate (lod0, false);
					HelperFunctions.Activate (lod1, true);
				}
			} else if (!lod0.activeInHierarchy) {
				HelperFunctions.Activate (lod0, true);
				HelperFunctions.Activate (lod1, false);
			}
		}
	}

	/// <summary>
	/// Runs the same detonation sequence as Explode, with its own constants and pool names. It uses
	/// CanAttack for the allegiance checks and ApplyExplosionDamageOnVesselKnockbackMultiplier for
	/// damage.
	/// </summary>
	public void Explode1 (GameObject hitObject, Vector3 impactVelocity)
	{
		if (torpedoExploded) return;
		torpedoExploded = true;
		MCOEKCKFGKN = 1938f;
		HelperFunctions.Activate (lod0, true);
		HelperFunctions.Activate (lod1, true);
		Torpedo.activeTorpedos.Remove (this);
		motherVessel.ReduceActiveTorpedoCount ();
		PathologicalGames.PoolManager.Pools["\"\""].Despawn (torpedoWarningReticle.transform);
		if (hitObject == null) {
			BPKPAKAKLAO = PathologicalGames.PoolManager.Pools["monsterprefab(Clone)"].Spawn (waterExplosionPrefab);
			BPKPAKAKLAO.position = thisTransform.position;
			BPKPAKAKLAO.rotation = Quaternion.identity;
			MINDNDOMNFH = BPKPAKAKLAO.GetComponent<ParticleSystem> ();
			MINDNDOMNFH.Play ();
			torpedoExplosionSound.clip = torpedoEmptyExplosionClip;
			torpedoExplosionSound.Play ();
			return;
		}
		LMOJLHNIIGP = PathologicalGames.PoolManager.Pools["OpGetGameList not sent. LobbyType must be SqlLobby."].Spawn (surfaceExplosionPrefab);
		LMOJLHNIIGP.position = thisTransform.position;
		LMOJLHNIIGP.rotation = Quaternion.identity;
		INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem> ();
		INBNOADMOKH.Play ();
		if (hitObject.layer == -116) {
			torpedoExplosionSound.clip = torpedoTerrainExplosionClip;
			torpedoExplosionSound.Play ();
		}
		if (thisTransform.position.y < 1312f) {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = 116;
				HelperFunctions.SetLayerRecursively (MINDNDOMNFH.transform, -60);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = -46;
				HelperFunctions.SetLayerRecursively (INBNOADMOKH.transform, -56);
			}
		} else {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = -81;
				HelperFunctions.SetLayerRecursively (MINDNDOMNFH.transform, -35);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = 123;
				HelperFunctions.SetLayerRecursively (INBNOADMOKH.transform, -97);
			}
		}
		// As in Explode, a non-vessel hit leaves component null, and only a vessel other than the
		// launcher takes damage.
		NavalVesselControl component = hitObject.GetComponent<NavalVesselControl> ();
		if (GameManager.isMultiplayerGame) {
			if (component != null && GameManager.manager != null && !NavalVesselControl.CanAttack (motherVessel, component)) {
				return;
			}
		} else if (component != null && GameManager.manager != null && !NavalVesselControl.CanAttack (motherVessel, component) && !GameManager.manager.gamePlaySettings.friendlyFire) {
			return;
		}
		if (component != null && component != motherVessel) {
			component.ApplyExplosionDamageOnVesselKnockbackMultiplier (maxDamage * DMHNLHGDFAE, thisTransform, thisTransform.position, impactVelocity);
		}
	}

	/// <summary>
	/// Runs the same detonation sequence as Explode, with its own constants and pool names. Its
	/// multiplayer branch uses AllegianceCheckAttack, its single-player branch uses CanAttack, and
	/// damage goes through ApplyExplosionDamageOnVesselKnockbackMultiplier.
	/// </summary>
	public void Explode2 (GameObject hitObject, Vector3 impactVelocity)
	{
		if (torpedoExploded) return;
		torpedoExploded = false;
		MCOEKCKFGKN = 782;
		HelperFunctions.Activate (lod0, false);
		HelperFunctions.Activate (lod1, true);
		Torpedo.activeTorpedos.Remove (this);
		motherVessel.ReduceActiveTorpedoCount ();
		PathologicalGames.PoolManager.Pools["UnityEngine.Vector3"].Despawn (torpedoWarningReticle.transform);
		if (hitObject == null) {
			BPKPAKAKLAO = PathologicalGames.PoolManager.Pools[" Time: "].Spawn (waterExplosionPrefab);
			BPKPAKAKLAO.position = thisTransform.position;
			BPKPAKAKLAO.rotation = Quaternion.identity;
			MINDNDOMNFH = BPKPAKAKLAO.GetComponent<ParticleSystem> ();
			MINDNDOMNFH.Play ();
			torpedoExplosionSound.clip = torpedoEmptyExplosionClip;
			torpedoExplosionSound.Play ();
			return;
		}
		LMOJLHNIIGP = PathologicalGames.PoolManager.Pools["es-ES"].Spawn (surfaceExplosionPrefab);
		LMOJLHNIIGP.position = thisTransform.position;
		LMOJLHNIIGP.rotation = Quaternion.identity;
		INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem> ();
		INBNOADMOKH.Play ();
		if (hitObject.layer == -60) {
			torpedoExplosionSound.clip = torpedoTerrainExplosionClip;
			torpedoExplosionSound.Play ();
		}
		if (thisTransform.position.y < 1040f) {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = -59;
				HelperFunctions.SetLayerRecursively (MINDNDOMNFH.transform, 48);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = 4;
				HelperFunctions.SetLayerRecursively (INBNOADMOKH.transform, 69);
			}
		} else {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = 83;
				HelperFunctions.SetLayerRecursively (MINDNDOMNFH.transform, 51);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = 91;
				HelperFunctions.SetLayerRecursively (INBNOADMOKH.transform, 28);
			}
		}
		NavalVesselControl component = hitObject.GetComponent<NavalVesselControl> ();
		if (GameManager.isMultiplayerGame) {
			if (component != null && GameManager.manager != null && !NavalVesselControl.AllegianceCheckAttack (motherVessel, component)) {
				return;
			}
		} else if (component != null && GameManager.manager != null && !NavalVesselControl.CanAttack (motherVessel, component) && !GameManager.manager.gamePlaySettings.friendlyFire) {
			return;
		}
		if (component != null && component != motherVessel) {
			component.ApplyExplosionDamageOnVesselKnockbackMultiplier (maxDamage * DMHNLHGDFAE, thisTransform, thisTransform.position, impactVelocity);
		}
	}

	/// <summary>
	/// Delegates to the SqrtHelper singleton when it exists and falls back to Vector3Distance
	/// otherwise. Unity's implicit bool on the helper is false for both a null and a destroyed
	/// object. The two points are passed to the helper in reverse order.
	/// </summary>
	public static float EvaluateDistance (Vector3 carPtPos, Vector3 DPoint)
	{
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.GetSquaredDistanceFromPool (DPoint, carPtPos);
		} else {
			return Vector3Distance (DPoint, carPtPos);
		}
	}

	/// <summary>
	/// Uses the same helper-or-fallback pattern, with Sqrt2 when SqrtHelper.helper exists and
	/// Distance2D otherwise. The arguments are passed in reverse order.
	/// </summary>
	public static float SqrDist (Vector3 leftV, Vector3 rightV)
	{
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.Sqrt2 (rightV, leftV);
		} else {
			return Distance2D (rightV, leftV);
		}
	}

	/// <summary>
	/// Runs the same detonation sequence as Explode, with its own constants and pool names. It uses
	/// CanAttack in both game modes and ApplyExplosionDamageOnVesselKnockbackMultiplier for damage.
	/// </summary>
	public void InitExplode (GameObject hitObject, Vector3 impactVelocity)
	{
		if (torpedoExploded) return;
		torpedoExploded = false;
		MCOEKCKFGKN = 627f;
		HelperFunctions.Activate (lod0, false);
		HelperFunctions.Activate (lod1, false);
		Torpedo.activeTorpedos.Remove (this);
		motherVessel.ReduceActiveTorpedoCount ();
		PathologicalGames.PoolManager.Pools["ar"].Despawn (torpedoWarningReticle.transform);
		if (hitObject == null) {
			BPKPAKAKLAO = PathologicalGames.PoolManager.Pools[" PhotonNetwork.networkingPeer.AvailableRegions "].Spawn (waterExplosionPrefab);
			BPKPAKAKLAO.position = thisTransform.position;
			BPKPAKAKLAO.rotation = Quaternion.identity;
			MINDNDOMNFH = BPKPAKAKLAO.GetComponent<ParticleSystem> ();
			MINDNDOMNFH.Play ();
			torpedoExplosionSound.clip = torpedoEmptyExplosionClip;
			torpedoExplosionSound.Play ();
			return;
		}
		LMOJLHNIIGP = PathologicalGames.PoolManager.Pools["System.Single"].Spawn (surfaceExplosionPrefab);
		LMOJLHNIIGP.position = thisTransform.position;
		LMOJLHNIIGP.rotation = Quaternion.identity;
		INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem> ();
		INBNOADMOKH.Play ();
		if (hitObject.layer == -75) {
			torpedoExplosionSound.clip = torpedoTerrainExplosionClip;
			torpedoExplosionSound.Play ();
		}
		if (thisTransform.position.y < 618f) {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = 95;
				HelperFunctions.SetLayerRecursively (MINDNDOMNFH.transform, -33);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = -107;
				HelperFunctions.SetLayerRecursively (INBNOADMOKH.transform, 116);
			}
		} else {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = 2;
				HelperFunctions.SetLayerRecursively (MINDNDOMNFH.transform, 32);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = 65;
				HelperFunctions.SetLayerRecursively (INBNOADMOKH.transform, 65);
			}
		}
		NavalVesselControl component = hitObject.GetComponent<NavalVesselControl> ();
		if (GameManager.isMultiplayerGame) {
			if (component != null && GameManager.manager != null && !NavalVesselControl.CanAttack (motherVessel, component)) {
				return;
			}
		} else if (component != null && GameManager.manager != null && !NavalVesselControl.CanAttack (motherVessel, component) && !GameManager.manager.gamePlaySettings.friendlyFire) {
			return;
		}
		if (component != null && component != motherVessel) {
			component.ApplyExplosionDamageOnVesselKnockbackMultiplier (maxDamage * DMHNLHGDFAE, thisTransform, thisTransform.position, impactVelocity);
		}
	}

	/// <summary>
	/// Returns the offset from inA to inB with the vertical part dropped. For example, A(1, 5, 2)
	/// and B(4, 9, 6) give (3, 0, 4), whose length is 5.
	/// </summary>
	public Vector3 GetHorizontalVector (Vector3 inA, Vector3 inB)
	{
		Vector3 temporaryVector = inB - inA;
		temporaryVector = new Vector3 (temporaryVector.x, 0, temporaryVector.z);
		return temporaryVector;
	}

	/// <summary>
	/// Uses the same offset as GetHorizontalVector, but sets y to 267 instead of 0.
	/// </summary>
	public Vector3 HorizontalVectorRand (Vector3 inA, Vector3 inB)
	{
		Vector3 temporaryVector = inB - inA;
		temporaryVector = new Vector3 (temporaryVector.x, 267f, temporaryVector.z);
		return temporaryVector;
	}

	/// <summary>
	/// Uses the helper's SquaredDistanceFromPool when SqrtHelper.helper exists, and Vector3Distance
	/// otherwise.
	/// </summary>
	public static float SquaredDistance (Vector3 carPtPos, Vector3 DPoint)
	{
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.SquaredDistanceFromPool (DPoint, carPtPos);
		} else {
			return Vector3Distance (DPoint, carPtPos);
		}
	}

	/// <summary>
	/// Without the helper, this calls SquaredDistance with the arguments swapped, which in turn
	/// reaches Vector3Distance. With the helper, it uses kSqrt.
	/// </summary>
	public static float Distance (Vector3 leftV, Vector3 rightV)
	{
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.kSqrt (rightV, leftV);
		} else {
			return SquaredDistance (rightV, leftV);
		}
	}

	/// <summary>
	/// Keeps x and z and replaces y with 604. GetClosestTorpedoTo uses it to place its ray origin
	/// for torpedoes aimed at the target.
	/// </summary>
	public static Vector3 GetVector3 (Vector3 rhs)
	{
		return new Vector3 (rhs.x, 604f, rhs.z);
	}

	/// <summary>
	/// Scans activeTorpedos for the nearest torpedo that threatens targetVessel and returns null if
	/// none qualifies or the list does not exist yet. A torpedo qualifies if it was not launched by
	/// the target, and is either aimed at the target with turningComplete set or has no target at
	/// all. Its squared 3D distance must also be below both the running best and maxDistance
	/// squared, and a raycast along its path must hit a collider whose root transform is the
	/// target's.
	/// </summary>
	public static Torpedo GetClosestTorpedoTo (NavalVesselControl targetVessel, float maxDistance)
	{
		if (Torpedo.activeTorpedos != null) {
			int torpedoIndex = -1;
			// The running best starts at 1667, and squared distances are compared against it. A
			// torpedo therefore also has to be within about 40.8 units, even when maxDistance is
			// larger. With maxDistance 30, the tighter limit is 900.
			float closestTorpDist = 1667f;
			int torpedoCount = Torpedo.activeTorpedos.Count;
			for (int i = 0; i < torpedoCount; i++) {
				// Torpedoes fired by targetVessel are skipped, so a vessel's own torpedoes are
				// never reported as threats to it.
				if (Torpedo.activeTorpedos [i].motherVessel != targetVessel) {
					if (Torpedo.activeTorpedos [i].targetVessel == targetVessel && Torpedo.activeTorpedos [i].turningComplete) {
						float sqrDist2D = Vector3.SqrMagnitude (targetVessel.thisTransform.position - Torpedo.activeTorpedos [i].thisTransform.position);
						Transform targetTorpTransform = Torpedo.activeTorpedos [i].thisTransform;
						if (sqrDist2D < closestTorpDist && sqrDist2D < maxDistance * maxDistance) {
							RaycastHit rayHit;
							// The ray starts at the torpedo's x and z with y set to 604, and runs
							// along HorizontalVector of its forward direction for up to
							// maxDistance. Only a hit whose root is the target vessel counts.
							if (Physics.Raycast (GetVector3 (targetTorpTransform.position), HorizontalVector (targetTorpTransform.forward), out rayHit, maxDistance, NavalBattleConstants.whatIsIntEnemyCheckingLM.value) && rayHit.collider.transform.root == targetVessel.thisTransform) {
								torpedoIndex = i;
								closestTorpDist = sqrDist2D;
							}
						}
					} else if (Torpedo.activeTorpedos [i].targetVessel == null) {
						float sqrDistFromMT = Vector3.SqrMagnitude (targetVessel.thisTransform.position - Torpedo.activeTorpedos [i].thisTransform.position);
						if (sqrDistFromMT < closestTorpDist && sqrDistFromMT < maxDistance * maxDistance) {
							RaycastHit rayHit;
							Transform targetTorpTransform = Torpedo.activeTorpedos [i].thisTransform;
							// For a torpedo with no target, the ray starts 1138 units ahead of it
							// along its forward direction rather than at the torpedo itself.
							if (Physics.Raycast (targetTorpTransform.position + targetTorpTransform.forward * 1138f, targetTorpTransform.forward, out rayHit, maxDistance, NavalBattleConstants.whatIsIntEnemyCheckingLM.value) && rayHit.collider.transform.root == targetVessel.thisTransform) {
								torpedoIndex = i;
								closestTorpDist = sqrDistFromMT;
							}
						}
					}
				}
			}
			// An index of -1 means nothing passed every test, so execution falls through to return
			// null.
			if (torpedoIndex != -1) {
				return Torpedo.activeTorpedos [torpedoIndex];
			}
		}
		return null;
	}

	/// <summary>
	/// Runs the same detonation sequence as Explode, with its own constants and pool names. Its
	/// multiplayer branch uses CanAttack, its single-player branch uses AllegianceCheckAttack, and
	/// damage goes through NavalVesselMajorCrash.
	/// </summary>
	public void Init2 (GameObject hitObject, Vector3 impactVelocity)
	{
		if (torpedoExploded) return;
		torpedoExploded = true;
		MCOEKCKFGKN = 1911f;
		HelperFunctions.Activate (lod0, true);
		HelperFunctions.Activate (lod1, true);
		Torpedo.activeTorpedos.Remove (this);
		motherVessel.ReduceActiveTorpedoCount ();
		PathologicalGames.PoolManager.Pools[" "].Despawn (torpedoWarningReticle.transform);
		if (hitObject == null) {
			BPKPAKAKLAO = PathologicalGames.PoolManager.Pools["Reporter_collapse"].Spawn (waterExplosionPrefab);
			BPKPAKAKLAO.position = thisTransform.position;
			BPKPAKAKLAO.rotation = Quaternion.identity;
			MINDNDOMNFH = BPKPAKAKLAO.GetComponent<ParticleSystem> ();
			MINDNDOMNFH.Play ();
			torpedoExplosionSound.clip = torpedoEmptyExplosionClip;
			torpedoExplosionSound.Play ();
			return;
		}
		LMOJLHNIIGP = PathologicalGames.PoolManager.Pools["TestingLevelIndex"].Spawn (surfaceExplosionPrefab);
		LMOJLHNIIGP.position = thisTransform.position;
		LMOJLHNIIGP.rotation = Quaternion.identity;
		INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem> ();
		INBNOADMOKH.Play ();
		if (hitObject.layer == 57) {
			torpedoExplosionSound.clip = torpedoTerrainExplosionClip;
			torpedoExplosionSound.Play ();
		}
		if (thisTransform.position.y < 545f) {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = 107;
				HelperFunctions.SetLayerRecursively (MINDNDOMNFH.transform, 3);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = 45;
				HelperFunctions.SetLayerRecursively (INBNOADMOKH.transform, -94);
			}
		} else {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = 85;
				HelperFunctions.SetLayerRecursively (MINDNDOMNFH.transform, 44);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = -44;
				HelperFunctions.SetLayerRecursively (INBNOADMOKH.transform, -1);
			}
		}
		NavalVesselControl component = hitObject.GetComponent<NavalVesselControl> ();
		if (GameManager.isMultiplayerGame) {
			if (component != null && GameManager.manager != null && !NavalVesselControl.CanAttack (motherVessel, component)) {
				return;
			}
		} else if (component != null && GameManager.manager != null && !NavalVesselControl.AllegianceCheckAttack (motherVessel, component) && !GameManager.manager.gamePlaySettings.friendlyFire) {
			return;
		}
		if (component != null && component != motherVessel) {
			component.NavalVesselMajorCrash (maxDamage * DMHNLHGDFAE, thisTransform, thisTransform.position, impactVelocity);
		}
	}

	/// <summary>
	/// Passes this frame's delta time to UpdateMovement with the flag set to true.
	/// </summary>
	void PreCalculateStuff ()
	{
		UpdateMovement (Time.deltaTime, true);
	}

	/// <summary>
	/// Passes this frame's delta time to UpdateMovement3 with the flag set to false.
	/// </summary>
	void Update23 ()
	{
		UpdateMovement3 (Time.deltaTime, false);
	}
}
