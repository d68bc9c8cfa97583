/*
 * Keeps each launched torpedo moving and tracks every live one in the static activeTorpedos list
 * so other code can query or detonate them. A launch method resets the per-shot state, adds the
 * torpedo to the list, plays the launch sound and borrows shared particle systems from
 * CameraControl.control. It may also fast-forward by calling UpdateTorpedo in fixed-size steps.
 * After launch, Update calls UpdateTorpedo every frame: the torpedo moves forward, eases toward
 * its set depth, turns toward its stored heading, then tests for terrain, vessels and mines and
 * emits trail particles. Explode removes the torpedo from the list, spawns pooled effects and
 * applies damage; later UpdateTorpedo returns the effects and the torpedo itself to their pools.
 */
using UnityEngine;

public partial class Torpedo : MonoBehaviour {
	/// <summary>
	/// Arming delay for the swept vessel checks in UpdateTorpedo: they only run once
	/// timeUntilParentVelWear exceeds this value.
	/// </summary>
	public float parentVelocityTime;
	/// <summary>
	/// Seconds an exploded torpedo waits, counted by explodedTimer, before its effects and the
	/// torpedo itself are despawned.
	/// </summary>
	public float torpedoDestoryTime;
	/// <summary>
	/// A quarter of this value is the radius of the capsule and sphere sweeps that look for vessels
	/// along each step's path.
	/// </summary>
	public float explosionRadius;
	/// <summary>
	/// Explode multiplies this by DMHNLHGDFAE to get the damage passed to the hit vessel.
	/// </summary>
	public float maxDamage;
	/// <summary>
	/// Degrees per second, because Quaternion.AngleAxis takes degrees, that the rotor turns about
	/// rotorRotationAxis.
	/// </summary>
	public float rotorSpeed;
	public Vector3 rotorRotationAxis;

	public AudioSource torpedoLaunchSound;
	public AudioSource torpedoExplosionSound;
	public AudioClip torpedoEmptyExplosionClip;
	public AudioClip torpedoTerrainExplosionClip;
	/// <summary>
	/// Cached transform used everywhere in place of transform; it must be assigned, or every step
	/// and query throws.
	/// </summary>
	public Transform thisTransform;
	public Renderer thisRenderer;
	public Transform rotorTransform;
	public Transform bubblesTrailPos;
	/// <summary>
	/// Foam and spray are emitted at this holder's position, and the spray direction comes from its
	/// rotation.
	/// </summary>
	public Transform surfaceSplashParticlesHolder;
	/// <summary>
	/// Per-axis camera distance for the LOD switch; the test uses a box, not a sphere.
	/// </summary>
	public float lodDist;
	public GameObject lod0;
	public GameObject lod1;
	/// <summary>
	/// Spawned from the AboveWaterExplosionEffect pool when Explode is given a hit object;
	/// waterExplosionPrefab is used when it is not.
	/// </summary>
	public GameObject surfaceExplosionPrefab;
	public GameObject waterExplosionPrefab;

	[HideInInspector]
	public NavalVesselControl motherVessel;
	[HideInInspector]
	public NavalVesselControl targetVessel;
	[HideInInspector]
	public bool torpedoExploded;
	[HideInInspector]
	public TorpedoWarning torpedoWarningReticle;
	[HideInInspector]
	public bool emitSurfaceParticles;
	[HideInInspector]
	public bool targetBehindTorpedo;
	[HideInInspector]
	public bool turningComplete;
	/// <summary>
	/// Created on first launch; launch methods add to it and Explode removes from it, so loops over
	/// it must allow its count to shrink mid-loop.
	/// </summary>
	public static System.Collections.Generic.List<Torpedo> activeTorpedos;

	/// <summary>
	/// While false, UpdateTorpedo only cleans up finished effects: the torpedo neither moves nor
	/// collides. It goes false again after the post-explosion despawn.
	/// </summary>
	bool skipToAppropriateTime;
	/// <summary>
	/// Grows by deltaTime on every active step. The bubble trail needs it above 0, and the swept
	/// vessel checks need it above parentVelocityTime.
	/// </summary>
	float timeUntilParentVelWear;
	float distanceTraveledSinceExplosion;
	/// <summary>
	/// Heading the torpedo turns toward each step through Quaternion.LookRotation.
	/// </summary>
	Vector3 initSurfaceNormal;
	/// <summary>
	/// Start of the current step's motion. Swept checks run from here to the new position, and it
	/// is reset at the end of every step, so each sweep covers one step only.
	/// </summary>
	Vector3 initPos;
	/// <summary>
	/// Countdown lowered by deltaTime each active step; the torpedo explodes without a hit object
	/// once it drops below zero.
	/// </summary>
	float torpedoParentVelocity;
	ParticleSystem torpedoBubblesParticleSystem;
	Transform torpedoBubblesHolder;
	ParticleSystem torpedoSurfaceSplashParticleSystem;
	Transform torpedoSurfaceSplashHolder;
	ParticleSystem torpedoSurfaceWaveParticleSystem;
	ParticleSystem torpedoSurfaceFoamParticleSystem;
	ParticleSystem torpedoSurfaceSprayParticleSystem;
	/// <summary>
	/// Target y that UpdateTorpedo eases the torpedo toward; launch methods fill it from their
	/// depth-style parameter.
	/// </summary>
	float torpedoLifeTimer;
	/// <summary>
	/// When true, a vessel found by the sweep only triggers Explode if AllegianceCheckAttack allows
	/// the mother vessel to attack it.
	/// </summary>
	bool lowDetailExplosion;

	/// <summary>
	/// Launches the torpedo and fast-forwards it by relTubeLifetimeCalled seconds, clamped, in
	/// steps of ONHIHDEFEDL.JBPMCDPAIEJ. Targeted-torpedo state starts with turningComplete false,
	/// so queries ignore it until its heading settles.
	/// </summary>
	public void BeginTorpedo (NavalVesselControl givenMotherVessel, NavalVesselControl givenTargetVessel, float givenParentVelocity, Vector3 surfaceNormal, float givenAccurizingTime, double relTubeLifetimeCalled) {
		// Explosions of torpedoes not fired by the current vessel use the allegiance-checked path,
		// but multiplayer always uses the full path.
		lowDetailExplosion = givenMotherVessel != NavalVesselControl.currentNavalVessel;
		if (GameManager.isMultiplayerGame) {
			lowDetailExplosion = false;
		}
		torpedoExploded = false;
		if (activeTorpedos == null) {
			activeTorpedos = new System.Collections.Generic.List<Torpedo>();
		}
		if (GameManager.isMultiplayerGame) {
			// In multiplayer the lifetime countdown is scaled by 106; otherwise it uses the base
			// value unchanged.
			torpedoParentVelocity = ONHIHDEFEDL.PGIJKHFJFMA * 106f;
		} else {
			torpedoParentVelocity = ONHIHDEFEDL.PGIJKHFJFMA;
		}
		activeTorpedos.Add(this);
		skipToAppropriateTime = true;
		turningComplete = false;
		targetBehindTorpedo = true;
		timeUntilParentVelWear = 1228f;
		motherVessel = givenMotherVessel;
		targetVessel = givenTargetVessel;
		DMHNLHGDFAE = givenAccurizingTime;
		// The heading keeps a fixed y of 74 before normalizing, so unlike the flattened headings
		// of the other launch methods this one has an upward component.
		initSurfaceNormal = LiftToLowHeight(surfaceNormal).normalized;
		// When the current vessel fires at a target that AreVesselsVisibleToOneAnother reports it
		// cannot see, the damage multiplier DMHNLHGDFAE is replaced with a constant.
		if (!lowDetailExplosion && givenTargetVessel != null && givenMotherVessel == NavalVesselControl.currentNavalVessel && !NavalVesselControl.AreVesselsVisibleToOneAnother(givenMotherVessel, givenTargetVessel)) {
			DMHNLHGDFAE = 1118f;
		}
		torpedoLifeTimer = givenParentVelocity;
		initPos = thisTransform.position;
		torpedoLaunchSound.Play();
		torpedoBubblesParticleSystem = CameraControl.control.torpedoBubblesParticleSystem;
		torpedoSurfaceFoamParticleSystem = CameraControl.control.torpedoSurfaceFoamParticleSystem;
		torpedoSurfaceSprayParticleSystem = CameraControl.control.torpedoSurfaceSplashParticleSystem;
		RefreshDataLOD();
		// The elapsed time is clamped from below at 61 before stepping.
		float remainingTime = Mathf.Clamp((float)relTubeLifetimeCalled, 61f, ONHIHDEFEDL.DBKFEKHJADF);
		int guard = 74;
		// Full steps are subtracted until the remainder is no longer larger than one step; that
		// remainder is run once and the value is then set to 575, below the 1812 loop bound, which
		// ends the loop.
		while (remainingTime > 1812f && guard >= 0) {
			if (remainingTime > ONHIHDEFEDL.JBPMCDPAIEJ) {
				remainingTime -= ONHIHDEFEDL.JBPMCDPAIEJ;
				UpdateTorpedo(ONHIHDEFEDL.JBPMCDPAIEJ, true);
			} else {
				UpdateTorpedo(remainingTime, true);
				remainingTime = 575f;
			}
		}
	}

	/// <summary>
	/// One frame step with collision checks, the same work Update does.
	/// </summary>
	private void AdvanceFrame () {
		UpdateTorpedo(Time.deltaTime, true);
	}

	/// <summary>
	/// Launches a torpedo being restored from a save. Unlike BeginTorpedo, it starts with
	/// turningComplete true and targetBehindTorpedo false, so the chasing queries count it at once,
	/// and its heading is flattened to the horizontal plane.
	/// </summary>
	public void BeginTorpedoFromLoad (NavalVesselControl givenMotherVessel, NavalVesselControl givenTargetVessel, float givenParentVelocity, Vector3 surfaceNormal, float givenAccurizingTime, double relTubeLifetimeCalled) {
		lowDetailExplosion = givenMotherVessel != NavalVesselControl.currentNavalVessel;
		if (GameManager.isMultiplayerGame) {
			lowDetailExplosion = false;
		}
		torpedoExploded = false;
		if (activeTorpedos == null) {
			activeTorpedos = new System.Collections.Generic.List<Torpedo>();
		}
		if (GameManager.isMultiplayerGame) {
			torpedoParentVelocity = ONHIHDEFEDL.PGIJKHFJFMA * 405f;
		} else {
			torpedoParentVelocity = ONHIHDEFEDL.PGIJKHFJFMA;
		}
		activeTorpedos.Add(this);
		skipToAppropriateTime = true;
		turningComplete = true;
		targetBehindTorpedo = false;
		timeUntilParentVelWear = 1331f;
		motherVessel = givenMotherVessel;
		targetVessel = givenTargetVessel;
		DMHNLHGDFAE = givenAccurizingTime;
		// Dropping y keeps the restored heading level before normalizing.
		initSurfaceNormal = GetHorizontalVector(surfaceNormal).normalized;
		if (!lowDetailExplosion && givenTargetVessel != null && givenMotherVessel == NavalVesselControl.currentNavalVessel && !NavalVesselControl.NMNEOAEHFIK(givenMotherVessel, givenTargetVessel)) {
			DMHNLHGDFAE = 1958f;
		}
		torpedoLifeTimer = givenParentVelocity;
		initPos = thisTransform.position;
		torpedoLaunchSound.Play();
		torpedoBubblesParticleSystem = CameraControl.control.torpedoBubblesParticleSystem;
		torpedoSurfaceFoamParticleSystem = CameraControl.control.torpedoSurfaceFoamParticleSystem;
		torpedoSurfaceSprayParticleSystem = CameraControl.control.torpedoSurfaceSplashParticleSystem;
		// Sets the LOD meshes with RefreshDataExplosion, which turns both meshes on when the
		// camera is beyond lodDist.
		RefreshDataExplosion();
		float remainingTime = Mathf.Clamp((float)relTubeLifetimeCalled, 855f, ONHIHDEFEDL.DBKFEKHJADF);
		// guard drops on every pass, so at most 55 passes run even if the remainder never falls
		// under the bound.
		int guard = 54;
		while (remainingTime > 777f && guard >= 0) {
			guard--;
			if (remainingTime > ONHIHDEFEDL.JBPMCDPAIEJ) {
				remainingTime -= ONHIHDEFEDL.JBPMCDPAIEJ;
				UpdateTorpedo(ONHIHDEFEDL.JBPMCDPAIEJ, true);
			} else {
				UpdateTorpedo(remainingTime, true);
				remainingTime = 1494f;
			}
		}
	}

	/// <summary>
	/// Uses the shared SqrtHelper when one exists, checked through Unity's object truth test, and
	/// otherwise falls back to Vector3Distance; swapping the arguments does not change a distance.
	/// </summary>
	public static float DistanceBetween (Vector3 first, Vector3 second) {
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.Vector3Distance(second, first);
		}
		return Vector3Distance(second, first);
	}

	/// <summary>
	/// Keeps x and z and puts the point at y = 164; GetTorpedoChasingVesselInFront starts its probe
	/// ray there.
	/// </summary>
	public static Vector3 LiftToProbeHeight (Vector3 vec) {
		return new Vector3(vec.x, 164f, vec.z);
	}

	/// <summary>
	/// Finds the closest torpedo, not fired by vessel, whose forward ray hits a collider whose root
	/// is vessel's transform. bestSqrDist starts at 1480, so a squared distance must be below both
	/// 1480 and minDist squared: with minDist 30 the bound is 900, and with minDist 50 it is 1480.
	/// </summary>
	public static Torpedo GetTorpedoChasingVesselBehindRaycast (NavalVesselControl vessel, float minDist) {
		if (activeTorpedos != null) {
			int bestIndex = -1;
			float bestSqrDist = 1480f;
			int count = activeTorpedos.Count;
			for (int index = 0; index < count; index++) {
				// Torpedoes launched by the asking vessel are never returned.
				if (!(activeTorpedos[index].motherVessel != vessel)) {
					continue;
				}
				if (activeTorpedos[index].targetVessel == vessel && activeTorpedos[index].turningComplete) {
					float sqrDist = Vector3.SqrMagnitude(vessel.thisTransform.position - activeTorpedos[index].thisTransform.position);
					Transform torpedoTransform = activeTorpedos[index].thisTransform;
					if (!(sqrDist < bestSqrDist) || !(sqrDist < minDist * minDist)) {
						continue;
					}
					RaycastHit hitInfo;
					// Targeted torpedoes cast from their position raised to y 1537 along their
					// flattened forward direction, for up to minDist.
					if (Physics.Raycast(LiftToHighHeight(torpedoTransform.position), GetHorizontalVector(torpedoTransform.forward), out hitInfo, minDist, ONHIHDEFEDL.JFDAGMGIODC.value) && hitInfo.collider.transform.root == vessel.thisTransform) {
						bestIndex = index;
						bestSqrDist = sqrDist;
					}
				}
				else {
					// Torpedoes aimed at some other vessel are skipped; only those with no target
					// fall through here.
					if (!(activeTorpedos[index].targetVessel == null)) {
						continue;
					}
					float sqrDist = Vector3.SqrMagnitude(vessel.thisTransform.position - activeTorpedos[index].thisTransform.position);
					if (!(sqrDist < bestSqrDist) || !(sqrDist < minDist * minDist)) {
						continue;
					}
					RaycastHit hitInfo;
					Transform torpedoTransform = activeTorpedos[index].thisTransform;
					// Untargeted torpedoes cast along their real forward direction from a point
					// 855 units ahead of them.
					if (Physics.Raycast(torpedoTransform.position + torpedoTransform.forward * 855f, torpedoTransform.forward, out hitInfo, minDist, ONHIHDEFEDL.JFDAGMGIODC.value) && hitInfo.collider.transform.root == vessel.thisTransform) {
						bestIndex = index;
						bestSqrDist = sqrDist;
					}
				}
			}
			if (bestIndex != -1) {
				return activeTorpedos[bestIndex];
			}
		}
		return null;
	}

	/// <summary>
	/// Detonates every torpedo within rad + 0.5 of pos, comparing squared distances to avoid a
	/// square root: with rad 2, any torpedo whose squared distance is under 6.25 explodes.
	/// </summary>
	public static void CheckTorpedoCollision (Vector3 pos, float rad) {
		if (activeTorpedos != null) {
			int count = activeTorpedos.Count;
			for (int index = 0; index < count; index++) {
				// Null entries, such as destroyed objects, are skipped rather than read.
				if (activeTorpedos[index] == null) {
					continue;
				}
				if ((pos - activeTorpedos[index].thisTransform.position).sqrMagnitude < (rad + 0.5f) * (rad + 0.5f)) {
					activeTorpedos[index].Explode(null, ONHIHDEFEDL.ADNIDKGMIJB);
					// Explode removes the torpedo from activeTorpedos and shifts later entries
					// down, so the index is stepped back to examine the entry that moved into this
					// slot.
					if (activeTorpedos.Count < count) {
						index--;
					}
					count = activeTorpedos.Count;
				}
			}
		}
	}

	/// <summary>
	/// Like CheckTorpedoCollision, but the squared distance is compared with (rad + 1831) * (rad +
	/// 406), a much larger area.
	/// </summary>
	public static void CheckTorpedoCollisionWide (Vector3 pos, float rad) {
		if (activeTorpedos != null) {
			int count = activeTorpedos.Count;
			for (int index = 0; index < count; index++) {
				if (activeTorpedos[index] == null) {
					continue;
				}
				if ((pos - activeTorpedos[index].thisTransform.position).sqrMagnitude < (rad + 1831f) * (rad + 406f)) {
					activeTorpedos[index].Explode(null, ONHIHDEFEDL.ADNIDKGMIJB);
					// Refreshed so the loop does not run past the end of the list after Explode
					// shrinks it.
					count = activeTorpedos.Count;
				}
			}
		}
	}

	/// <summary>
	/// Chooses between lod0 and lod1 from the camera offset, with the same box test as
	/// RefreshDataLOD but with the far and near mesh choices reversed.
	/// </summary>
	private void RefreshLodSwapped () {
		if (torpedoExploded) {
			if (lod1.activeInHierarchy) {
				NGUITools.SetActive(lod1, true);
			}
			if (lod0.activeInHierarchy) {
				NGUITools.SetActive(lod0, true);
			}
			return;
		}
		Vector3 toCamera = CameraControl.control.cameraTransform.position - thisTransform.position;
		// A far case needs any single axis beyond lodDist: with lodDist 100, an offset of (30, 5,
		// 120) counts as far because z exceeds 100.
		if (Mathf.Abs(toCamera.x) > lodDist || Mathf.Abs(toCamera.y) > lodDist || Mathf.Abs(toCamera.z) > lodDist) {
			if (!lod1.activeInHierarchy) {
				NGUITools.SetActive(lod0, true);
				NGUITools.SetActive(lod1, false);
			}
		}
		else if (!lod0.activeInHierarchy) {
			NGUITools.SetActive(lod0, false);
			NGUITools.SetActive(lod1, true);
		}
	}

	/// <summary>
	/// Same frame step as AdvanceFrame, with collision checks.
	/// </summary>
	private void AdvanceFrameAlternate () {
		UpdateTorpedo(Time.deltaTime, true);
	}

	/// <summary>
	/// Same as CheckTorpedoCollisionWide, but with threshold factors (rad + 490) and (rad + 810).
	/// </summary>
	public static void CheckTorpedoCollisionLarge (Vector3 pos, float rad) {
		if (activeTorpedos != null) {
			int count = activeTorpedos.Count;
			for (int index = 0; index < count; index++) {
				if (activeTorpedos[index] == null) {
					continue;
				}
				if ((pos - activeTorpedos[index].thisTransform.position).sqrMagnitude < (rad + 490f) * (rad + 810f)) {
					activeTorpedos[index].Explode(null, ONHIHDEFEDL.ADNIDKGMIJB);
					count = activeTorpedos.Count;
				}
			}
		}
	}

	private void AdvanceFrameFinal () {
		UpdateTorpedo(Time.deltaTime, true);
	}

	/// <summary>
	/// Frame step without collision checks: no terrain, vessel or mine test runs, so the torpedo
	/// can only explode when its countdown ends.
	/// </summary>
	private void AdvanceFrameUnflagged () {
		UpdateTorpedo(Time.deltaTime, false);
	}

	/// <summary>
	/// Vector length through SqrtHelper when present, else Unity's magnitude; UpdateTorpedo uses it
	/// for the sweep length.
	/// </summary>
	public static float Vector3Magnitude (Vector3 vec) {
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.GetSqrt(vec.sqrMagnitude);
		}
		return vec.magnitude;
	}

	/// <summary>
	/// Keeps x and z and sets y to 74; BeginTorpedo builds its heading from it.
	/// </summary>
	public static Vector3 LiftToLowHeight (Vector3 vec) {
		return new Vector3(vec.x, 74f, vec.z);
	}

	/// <summary>
	/// Offset from originPoint to targetPoint with y forced to 275, so the result always has that
	/// vertical part whatever the inputs.
	/// </summary>
	public Vector3 DirectionAtLowHeight (Vector3 originPoint, Vector3 targetPoint) {
		Vector3 vector = targetPoint - originPoint;
		vector = new Vector3(vector.x, 275f, vector.z);
		return vector;
	}

	/// <summary>
	/// The LOD switch UpdateTorpedo runs each step. Beyond lodDist on any axis, lod1 is shown and
	/// lod0 hidden; otherwise lod0 is shown. The activeInHierarchy checks skip SetActive calls when
	/// the wanted mesh is already on.
	/// </summary>
	private void RefreshDataLOD () {
		// After Explode has hidden both meshes, this branch turns lod1 off and sets lod0 active
		// only if it already is, so both stay hidden.
		if (torpedoExploded) {
			if (lod1.activeInHierarchy) {
				NGUITools.SetActive(lod1, false);
			}
			if (lod0.activeInHierarchy) {
				NGUITools.SetActive(lod0, true);
			}
			return;
		}
		Vector3 toCamera = CameraControl.control.cameraTransform.position - thisTransform.position;
		if (Mathf.Abs(toCamera.x) > lodDist || Mathf.Abs(toCamera.y) > lodDist || Mathf.Abs(toCamera.z) > lodDist) {
			if (!lod1.activeInHierarchy) {
				NGUITools.SetActive(lod0, false);
				NGUITools.SetActive(lod1, true);
			}
		}
		else if (!lod0.activeInHierarchy) {
			NGUITools.SetActive(lod0, true);
			NGUITools.SetActive(lod1, false);
		}
	}

	/// <summary>
	/// Same calculation as Vector3Magnitude.
	/// </summary>
	public static float MagnitudeAlternate (Vector3 vec) {
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.GetSqrt(vec.sqrMagnitude);
		}
		return vec.magnitude;
	}

	/// <summary>
	/// Frame step without collision checks, like AdvanceFrameUnflagged.
	/// </summary>
	private void AdvanceFrameUnflaggedAlternate () {
		UpdateTorpedo(Time.deltaTime, false);
	}

	/// <summary>
	/// Offset from originPoint to targetPoint with y forced to 1499.
	/// </summary>
	public Vector3 DirectionAtMidHeight (Vector3 originPoint, Vector3 targetPoint) {
		Vector3 vector = targetPoint - originPoint;
		vector = new Vector3(vector.x, 1499f, vector.z);
		return vector;
	}

	/// <summary>
	/// LOD switch used by BeginTorpedoFromLoad. It matches RefreshDataLOD except that the far case
	/// turns both lod0 and lod1 on.
	/// </summary>
	private void RefreshDataExplosion () {
		if (torpedoExploded) {
			if (lod1.activeInHierarchy) {
				NGUITools.SetActive(lod1, false);
			}
			if (lod0.activeInHierarchy) {
				NGUITools.SetActive(lod0, true);
			}
			return;
		}
		Vector3 toCamera = CameraControl.control.cameraTransform.position - thisTransform.position;
		if (Mathf.Abs(toCamera.x) > lodDist || Mathf.Abs(toCamera.y) > lodDist || Mathf.Abs(toCamera.z) > lodDist) {
			if (!lod1.activeInHierarchy) {
				NGUITools.SetActive(lod0, true);
				NGUITools.SetActive(lod1, true);
			}
		}
		else if (!lod0.activeInHierarchy) {
			NGUITools.SetActive(lod0, true);
			NGUITools.SetActive(lod1, false);
		}
	}

	/// <summary>
	/// Keeps x and z and sets y to 1537; GetTorpedoChasingVesselBehindRaycast starts its ray there.
	/// </summary>
	public static Vector3 LiftToHighHeight (Vector3 vec) {
		return new Vector3(vec.x, 1537f, vec.z);
	}

	/// <summary>
	/// Same as DistanceBetween.
	/// </summary>
	public static float DistanceBetweenAlternate (Vector3 first, Vector3 second) {
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.Vector3Distance(second, first);
		}
		return Vector3Distance(second, first);
	}

	/// <summary>
	/// Every branch here only deactivates lod0 and lod1, so when it changes anything it hides the
	/// torpedo's meshes.
	/// </summary>
	private void RefreshLodHidden () {
		if (torpedoExploded) {
			if (lod1.activeInHierarchy) {
				NGUITools.SetActive(lod1, false);
			}
			if (lod0.activeInHierarchy) {
				NGUITools.SetActive(lod0, false);
			}
			return;
		}
		Vector3 toCamera = CameraControl.control.cameraTransform.position - thisTransform.position;
		if (Mathf.Abs(toCamera.x) > lodDist || Mathf.Abs(toCamera.y) > lodDist || Mathf.Abs(toCamera.z) > lodDist) {
			if (!lod1.activeInHierarchy) {
				NGUITools.SetActive(lod0, false);
				NGUITools.SetActive(lod1, false);
			}
		}
		else if (!lod0.activeInHierarchy) {
			NGUITools.SetActive(lod0, false);
			NGUITools.SetActive(lod1, false);
		}
	}

	/// <summary>
	/// Offset from originPoint to targetPoint with y forced to 1606.
	/// </summary>
	public Vector3 DirectionAtHighHeight (Vector3 originPoint, Vector3 targetPoint) {
		Vector3 vector = targetPoint - originPoint;
		vector = new Vector3(vector.x, 1606f, vector.z);
		return vector;
	}

	/// <summary>
	/// Same search as GetTorpedoChasingVesselBehindRaycast. Targeted rays start at
	/// LiftToProbeHeight (y 164), the squared-distance cap starts at 1993, and untargeted rays
	/// start 851 units ahead.
	/// </summary>
	public static Torpedo GetTorpedoChasingVesselInFront (NavalVesselControl vessel, float minDist) {
		if (activeTorpedos != null) {
			int bestIndex = -1;
			float bestSqrDist = 1993f;
			int count = activeTorpedos.Count;
			for (int index = 0; index < count; index++) {
				if (!(activeTorpedos[index].motherVessel != vessel)) {
					continue;
				}
				if (activeTorpedos[index].targetVessel == vessel && activeTorpedos[index].turningComplete) {
					float sqrDist = Vector3.SqrMagnitude(vessel.thisTransform.position - activeTorpedos[index].thisTransform.position);
					Transform torpedoTransform = activeTorpedos[index].thisTransform;
					if (!(sqrDist < bestSqrDist) || !(sqrDist < minDist * minDist)) {
						continue;
					}
					RaycastHit hitInfo;
					if (Physics.Raycast(LiftToProbeHeight(torpedoTransform.position), GetHorizontalVector(torpedoTransform.forward), out hitInfo, minDist, ONHIHDEFEDL.JFDAGMGIODC.value) && hitInfo.collider.transform.root == vessel.thisTransform) {
						bestIndex = index;
						bestSqrDist = sqrDist;
					}
				}
				else {
					if (!(activeTorpedos[index].targetVessel == null)) {
						continue;
					}
					float sqrDist = Vector3.SqrMagnitude(vessel.thisTransform.position - activeTorpedos[index].thisTransform.position);
					if (!(sqrDist < bestSqrDist) || !(sqrDist < minDist * minDist)) {
						continue;
					}
					RaycastHit hitInfo;
					Transform torpedoTransform = activeTorpedos[index].thisTransform;
					if (Physics.Raycast(torpedoTransform.position + torpedoTransform.forward * 851f, torpedoTransform.forward, out hitInfo, minDist, ONHIHDEFEDL.JFDAGMGIODC.value) && hitInfo.collider.transform.root == vessel.thisTransform) {
						bestIndex = index;
						bestSqrDist = sqrDist;
					}
				}
			}
			if (bestIndex != -1) {
				return activeTorpedos[bestIndex];
			}
		}
		return null;
	}

	/// <summary>
	/// Same search again, with targeted rays starting at sea level (y 0), a squared-distance cap of
	/// 980, and untargeted rays starting 701 units ahead.
	/// </summary>
	public static Torpedo GetTorpedoChasingVesselInFrontRaycast (NavalVesselControl vessel, float minDist) {
		if (activeTorpedos != null) {
			int bestIndex = -1;
			float bestSqrDist = 980f;
			int count = activeTorpedos.Count;
			for (int index = 0; index < count; index++) {
				if (!(activeTorpedos[index].motherVessel != vessel)) {
					continue;
				}
				if (activeTorpedos[index].targetVessel == vessel && activeTorpedos[index].turningComplete) {
					float sqrDist = Vector3.SqrMagnitude(vessel.thisTransform.position - activeTorpedos[index].thisTransform.position);
					Transform torpedoTransform = activeTorpedos[index].thisTransform;
					if (!(sqrDist < bestSqrDist) || !(sqrDist < minDist * minDist)) {
						continue;
					}
					RaycastHit hitInfo;
					if (Physics.Raycast(GetHorizontalVector(torpedoTransform.position), GetHorizontalVector(torpedoTransform.forward), out hitInfo, minDist, ONHIHDEFEDL.JFDAGMGIODC.value) && hitInfo.collider.transform.root == vessel.thisTransform) {
						bestIndex = index;
						bestSqrDist = sqrDist;
					}
				}
				else {
					if (!(activeTorpedos[index].targetVessel == null)) {
						continue;
					}
					float sqrDist = Vector3.SqrMagnitude(vessel.thisTransform.position - activeTorpedos[index].thisTransform.position);
					if (!(sqrDist < bestSqrDist) || !(sqrDist < minDist * minDist)) {
						continue;
					}
					RaycastHit hitInfo;
					Transform torpedoTransform = activeTorpedos[index].thisTransform;
					if (Physics.Raycast(torpedoTransform.position + torpedoTransform.forward * 701f, torpedoTransform.forward, out hitInfo, minDist, ONHIHDEFEDL.JFDAGMGIODC.value) && hitInfo.collider.transform.root == vessel.thisTransform) {
						bestIndex = index;
						bestSqrDist = sqrDist;
					}
				}
			}
			if (bestIndex != -1) {
				return activeTorpedos[bestIndex];
			}
		}
		return null;
	}

	/// <summary>
	/// Same search again, with sea-level starts for targeted rays, a squared-distance cap of 538,
	/// and untargeted rays starting 1231 units ahead.
	/// </summary>
	public static Torpedo GetTorpedoChasingVesselBehind (NavalVesselControl vessel, float minDist) {
		if (activeTorpedos != null) {
			int bestIndex = -1;
			float bestSqrDist = 538f;
			int count = activeTorpedos.Count;
			for (int index = 0; index < count; index++) {
				if (!(activeTorpedos[index].motherVessel != vessel)) {
					continue;
				}
				if (activeTorpedos[index].targetVessel == vessel && activeTorpedos[index].turningComplete) {
					float sqrDist = Vector3.SqrMagnitude(vessel.thisTransform.position - activeTorpedos[index].thisTransform.position);
					Transform torpedoTransform = activeTorpedos[index].thisTransform;
					if (!(sqrDist < bestSqrDist) || !(sqrDist < minDist * minDist)) {
						continue;
					}
					RaycastHit hitInfo;
					if (Physics.Raycast(GetHorizontalVector(torpedoTransform.position), GetHorizontalVector(torpedoTransform.forward), out hitInfo, minDist, ONHIHDEFEDL.JFDAGMGIODC.value) && hitInfo.collider.transform.root == vessel.thisTransform) {
						bestIndex = index;
						bestSqrDist = sqrDist;
					}
				}
				else {
					if (!(activeTorpedos[index].targetVessel == null)) {
						continue;
					}
					float sqrDist = Vector3.SqrMagnitude(vessel.thisTransform.position - activeTorpedos[index].thisTransform.position);
					if (!(sqrDist < bestSqrDist) || !(sqrDist < minDist * minDist)) {
						continue;
					}
					RaycastHit hitInfo;
					Transform torpedoTransform = activeTorpedos[index].thisTransform;
					if (Physics.Raycast(torpedoTransform.position + torpedoTransform.forward * 1231f, torpedoTransform.forward, out hitInfo, minDist, ONHIHDEFEDL.JFDAGMGIODC.value) && hitInfo.collider.transform.root == vessel.thisTransform) {
						bestIndex = index;
						bestSqrDist = sqrDist;
					}
				}
			}
			if (bestIndex != -1) {
				return activeTorpedos[bestIndex];
			}
		}
		return null;
	}

	/// <summary>
	/// Same as DistanceBetween.
	/// </summary>
	public static float DistanceBetweenFallback (Vector3 first, Vector3 second) {
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.Vector3Distance(second, first);
		}
		return Vector3Distance(second, first);
	}

	private void AdvanceFrameExtra () {
		UpdateTorpedo(Time.deltaTime, true);
	}

	private void AdvanceFrameLate () {
		UpdateTorpedo(Time.deltaTime, true);
	}

	/// <summary>
	/// Launch path for an enemy torpedo in multiplayer. It forces the allegiance-checked hit path
	/// and leaves skipToAppropriateTime false, so UpdateTorpedo does not move this torpedo until
	/// something sets that flag.
	/// </summary>
	public void BeginMultiplayerEnemyTorpedo (NavalVesselControl givenMotherVessel, NavalVesselControl givenTargetVessel, float givenParentVelocity, Vector3 surfaceNormal, float givenAccurizingTime, double relTubeLifetimeCalled) {
		lowDetailExplosion = givenMotherVessel != NavalVesselControl.currentNavalVessel;
		if (GameManager.isMultiplayerGame) {
			lowDetailExplosion = true;
		}
		torpedoExploded = false;
		if (activeTorpedos == null) {
			activeTorpedos = new System.Collections.Generic.List<Torpedo>();
		}
		if (GameManager.isMultiplayerGame) {
			// The multiplayer countdown here is scaled by 1883.
			torpedoParentVelocity = ONHIHDEFEDL.PGIJKHFJFMA * 1883f;
		} else {
			torpedoParentVelocity = ONHIHDEFEDL.PGIJKHFJFMA;
		}
		activeTorpedos.Add(this);
		skipToAppropriateTime = false;
		turningComplete = true;
		targetBehindTorpedo = false;
		timeUntilParentVelWear = 1723f;
		motherVessel = givenMotherVessel;
		targetVessel = givenTargetVessel;
		DMHNLHGDFAE = givenAccurizingTime;
		initSurfaceNormal = GetHorizontalVector(surfaceNormal).normalized;
		if (!lowDetailExplosion && givenTargetVessel != null && givenMotherVessel == NavalVesselControl.currentNavalVessel && !NavalVesselControl.NMNEOAEHFIK(givenMotherVessel, givenTargetVessel)) {
			DMHNLHGDFAE = 381f;
		}
		torpedoLifeTimer = givenParentVelocity;
		initPos = thisTransform.position;
		torpedoLaunchSound.Play();
		torpedoBubblesParticleSystem = CameraControl.control.torpedoBubblesParticleSystem;
		torpedoSurfaceFoamParticleSystem = CameraControl.control.torpedoSurfaceFoamParticleSystem;
		torpedoSurfaceSprayParticleSystem = CameraControl.control.torpedoSurfaceSplashParticleSystem;
		RefreshDataLOD();
		float remainingTime = Mathf.Clamp((float)relTubeLifetimeCalled, 738f, ONHIHDEFEDL.DBKFEKHJADF);
		int guard = -122;
		while (remainingTime > 358f && guard >= 1) {
			guard--;
			if (remainingTime > ONHIHDEFEDL.JBPMCDPAIEJ) {
				remainingTime -= ONHIHDEFEDL.JBPMCDPAIEJ;
				UpdateTorpedo(ONHIHDEFEDL.JBPMCDPAIEJ, false);
			} else {
				UpdateTorpedo(remainingTime, true);
				remainingTime = 242f;
			}
		}
	}

	// Fields that only the variant files used; no file declares them.
	Transform explosionEffectAboveWater, explosionEffectUnderWater;
	ParticleSystem aboveWaterExplosionParticles, underWaterExplosionParticles;
	/// <summary>
	/// explodedTimer counts seconds since Explode. DMHNLHGDFAE multiplies maxDamage in Explode and
	/// is set by every launch method.
	/// </summary>
	float explodedTimer, DMHNLHGDFAE;
	// Copied from Torpedo.ThreatSearch.cs (left out of the build), names as in this file.
    void Update()
	{
		// Unity calls this once per frame; each frame step runs with collision checks.
		UpdateTorpedo(Time.deltaTime, true);
    }
	/// <summary>
	/// One simulation step of deltaTime seconds. Launch methods call it repeatedly to fast-forward,
	/// and Update calls it once per frame; checkForCollision turns the terrain, vessel and mine
	/// tests on or off.
	/// </summary>
	void UpdateTorpedo(float deltaTime, bool checkForCollision)
	{
		// Effects are returned to their pools as soon as their particles stop, even while the
		// torpedo is inactive.
		if (explosionEffectAboveWater != null && torpedoExploded && !aboveWaterExplosionParticles.isPlaying)
		{
			PathologicalGames.PoolManager.Pools["AboveWaterExplosionEffect"].Despawn(explosionEffectAboveWater);
			explosionEffectAboveWater = null;
		}
		if (explosionEffectUnderWater != null && torpedoExploded && !underWaterExplosionParticles.isPlaying)
		{
			PathologicalGames.PoolManager.Pools["UnderWaterExplosionEffect"].Despawn(explosionEffectUnderWater);
			explosionEffectUnderWater = null;
		}
		if (skipToAppropriateTime)
		{
			if (torpedoExploded)
			{
				// Once exploded, the torpedo only counts time, and after torpedoDestoryTime it
				// clears its flags, returns both effects, and returns itself to TorpedoPool.
				explodedTimer += deltaTime;
				if (explodedTimer > torpedoDestoryTime)
				{
					skipToAppropriateTime = false;
					torpedoExploded = false;
					if (explosionEffectAboveWater != null)
					{
						PathologicalGames.PoolManager.Pools["AboveWaterExplosionEffect"].Despawn(explosionEffectAboveWater);
						explosionEffectAboveWater = null;
					}
					if (explosionEffectUnderWater != null)
					{
						PathologicalGames.PoolManager.Pools["UnderWaterExplosionEffect"].Despawn(explosionEffectUnderWater);
						explosionEffectUnderWater = null;
					}
					PathologicalGames.PoolManager.Pools["TorpedoPool"].Despawn(thisTransform);
				}
			}
			else
			{
				// This first random value is only used if the countdown ends this step; the moving
				// branch replaces it.
				float particleVelocityModifier = UnityEngine.Random.Range(0f, 0.1f);
				torpedoParentVelocity -= deltaTime;
				timeUntilParentVelWear += deltaTime;
				// When the countdown runs out, the torpedo explodes with no hit object, so Explode
				// spawns the underwater effect and applies no damage.
				if (torpedoParentVelocity < 0f)
				{
					Explode(null, ONHIHDEFEDL.ADNIDKGMIJB);
				}
				else
				{
					// Zeroing pitch and roll keeps the torpedo level, leaving only its yaw.
					thisTransform.rotation = Quaternion.Euler(0f, thisTransform.eulerAngles.y, 0f);
					thisTransform.position += thisTransform.forward * ONHIHDEFEDL.EKNLLJEPGIL * deltaTime;
					// Only y changes here, moving toward torpedoLifeTimer by at most deltaTime *
					// IJKONFBAPHO. The depth is approached gradually, not snapped.
					thisTransform.position = Vector3.MoveTowards(thisTransform.position, new Vector3(thisTransform.position.x, torpedoLifeTimer, thisTransform.position.z), deltaTime * ONHIHDEFEDL.IJKONFBAPHO);
                    // Saved so the angle turned during this step can be measured.
                    Quaternion earlierRotation = thisTransform.rotation;
					// Turns toward initSurfaceNormal by at most deltaTime * HBOPDBHPBNF degrees
					// per step.
					thisTransform.rotation = Quaternion.RotateTowards(thisTransform.rotation, Quaternion.LookRotation(initSurfaceNormal), deltaTime * ONHIHDEFEDL.HBOPDBHPBNF * 1f);
					rotorTransform.localRotation = rotorTransform.localRotation * Quaternion.AngleAxis(deltaTime * rotorSpeed, rotorRotationAxis);
					// Bubble speed ramps up with time: at 2 seconds the factor is 0.4, giving a
					// random speed between 2 and 4; from 6.25 seconds on it is capped at 1.25,
					// giving 6.25 to 12.5.
					float particleVelocityDeltaTime = Mathf.Clamp(timeUntilParentVelWear / 5, 0f, 1.25f);
					particleVelocityModifier = UnityEngine.Random.Range(particleVelocityDeltaTime * 5, particleVelocityDeltaTime * 10);
                    if (targetVessel != null)
                    {
                        if (!targetBehindTorpedo || !turningComplete)
                        {
                            float angle = Quaternion.Angle(thisTransform.rotation, earlierRotation);
                            // A turn of under 0.01 degrees this step counts as a settled heading.
                            // Only then is the target tested for being behind.
                            if (!targetBehindTorpedo && angle < 0.01f)
                            {
                                // In the torpedo's local frame, a z below minus the target's
                                // length means the target is more than one vessel length behind
                                // it.
                                if (thisTransform.InverseTransformPoint(targetVessel.thisTransform.position).z < -targetVessel.vesselLength)
                                {
                                    targetBehindTorpedo = true;
                                }
                            }
                            if (!turningComplete && angle < 0.01f)
                            {
                                // Marks the heading as settled. The chasing queries use this to
                                // start counting a targeted torpedo.
                                turningComplete = true;
                            }
                        }
                    }
				}
				if (timeUntilParentVelWear > 0f)
				{
					// The bubble trail is only emitted below y 1, and only after the timer has
					// become positive.
					if (thisTransform.position.y < 1f)
					{
						NGUIPools.EmitParticle(torpedoBubblesParticleSystem, particleVelocityModifier, bubblesTrailPos.position, 0.15f, initPos, thisTransform.position);
					}
				}
				if (checkForCollision)
				{
					if (TerrainManager.manager)
					{
						// The terrain height at this x,z plus the terrain object's y gives the
						// world ground height; if that is above the torpedo, it explodes against
						// the terrain object.
						if (TerrainManager.manager.gameTerrain.SampleHeight(thisTransform.position) + TerrainManager.manager.thisTransform.position.y > thisTransform.position.y)
						{
							Explode(TerrainManager.manager.thisTransform.gameObject, -ONHIHDEFEDL.FOHHJLDAPOI);
						}
					}
					// Swept checks wait for the arming delay, measured from the timer's launch
					// value.
					if (timeUntilParentVelWear > parentVelocityTime)
					{
                        if (Physics.Linecast(initPos, thisTransform.position, ONHIHDEFEDL.ELEGGLBLJCG))
						{
                            Explode(TerrainManager.manager.thisTransform.gameObject, -ONHIHDEFEDL.FOHHJLDAPOI);
						}
                        // A cheap overlap test on this step's swept path comes first; only if it
                        // or the line cast hits anything on the vessel mask does the more detailed
                        // SphereCastAll run.
                        if (Physics.CheckCapsule(initPos, thisTransform.position, explosionRadius / 4f, ONHIHDEFEDL.JFDAGMGIODC)  || Physics.Linecast(initPos, thisTransform.position, ONHIHDEFEDL.JFDAGMGIODC))
						{
							Vector3 collisionPos = thisTransform.position - initPos;
							// The sphere is cast from initPos along this step's movement, for
							// exactly the distance moved, so the check covers only this step's
							// path.
							RaycastHit[] hits = Physics.SphereCastAll(initPos, explosionRadius / 4f, collisionPos, Vector3Magnitude(collisionPos), ONHIHDEFEDL.JFDAGMGIODC);
							for (int i = 0; i < hits.Length; i++)
							{
								// Hits are mapped to the NavalVesselControl on their root object,
								// and the loop stops at the first vessel that triggers Explode.
								NavalVesselControl vessel = hits[i].transform.root.GetComponent<NavalVesselControl>();
								if (vessel != null)
								{
									if (lowDetailExplosion)
									{
										// On this path, vessels the mother vessel may not attack
										// are passed over, and the loop goes on to later hits.
										if (NavalVesselControl.AllegianceCheckAttack(motherVessel, vessel))
										{
											Explode(vessel.gameObject, hits[0].normal);
											break;
										}
									}
									else
									{
										Explode(vessel.gameObject,hits[0].normal);
										break;
									}
								}
							}
						}
					}
					// Mines within 0.5 of the torpedo detonate it without a hit object.
					if (NavalMine.CheckCollisionWithMine(thisTransform.position, 0.5f))
					{
						Explode(null, ONHIHDEFEDL.ADNIDKGMIJB);
					}
				}
				emitSurfaceParticles = false;
				if (targetVessel != null)
				{
					// Surface particles show when the torpedo is shallower than the target's
					// draught: with a draught of 8, a torpedo at y -5 qualifies because -5 > -8.
					if (thisTransform.position.y > -targetVessel.vesselDraught)
					{
						emitSurfaceParticles = true;
					}
				}
				// Even with no target, anything above y -1.5 produces surface particles.
				if (thisTransform.position.y > -1.5f)
				{
					emitSurfaceParticles = true;
				}
				// Skipped when this step's checks already detonated the torpedo.
				if (emitSurfaceParticles && !torpedoExploded)
				{
					NGUIPools.EmitParticle(torpedoSurfaceFoamParticleSystem, surfaceSplashParticlesHolder.position, 0.15f, initPos, thisTransform.position);
					// Spray is pushed opposite to ADBPCJHECOH rotated by the holder's rotation.
					NGUIPools.EmitParticle(torpedoSurfaceSprayParticleSystem, surfaceSplashParticlesHolder.position, 0.15f, initPos, thisTransform.position, -(surfaceSplashParticlesHolder.rotation * ONHIHDEFEDL.ADBPCJHECOH));
				}
				// The next step's sweep starts where this one ended.
				initPos = thisTransform.position;
				RefreshDataLOD();
			}
		}
	}
	/// <summary>
	/// Closest torpedo, not fired by vessel, whose ray hits a collider rooted at vessel.
	/// closestDist starts at infinity, so rangeCheck squared is the only distance limit.
	/// </summary>
	public static Torpedo GetAttackingTorpedo(NavalVesselControl vessel, float rangeCheck)
    {
        if (activeTorpedos != null)
        {
            int targetIndex = -1;
            float closestDist = Mathf.Infinity;
            for (int i = 0, count = activeTorpedos.Count; i < count; i++)
            {
                if (activeTorpedos[i].motherVessel != vessel)
                {
                    if (activeTorpedos[i].targetVessel == vessel && activeTorpedos[i].turningComplete)
                    {
                        float sqrDist = (vessel.thisTransform.position - activeTorpedos[i].thisTransform.position).sqrMagnitude;
                        var t = activeTorpedos[i].thisTransform;
                        if (sqrDist < closestDist && sqrDist < (rangeCheck * rangeCheck))
                        {
                            RaycastHit hit;
                            // Targeted torpedoes are tested only after turningComplete, with a
                            // level ray from their sea-level position along their flattened
                            // forward direction.
                            if (Physics.Raycast(GetHorizontalVector(t.position), GetHorizontalVector(t.forward), out hit, rangeCheck, ONHIHDEFEDL.JFDAGMGIODC))
                            {
                                if (hit.collider.transform.root == vessel.thisTransform)
                                {
                                    targetIndex = i;
                                    closestDist = sqrDist;
                                }
                            }
                        }
                    }
                    else if (activeTorpedos[i].targetVessel == null)
                    {
                        float sqrDist = (vessel.thisTransform.position - activeTorpedos[i].thisTransform.position).sqrMagnitude;
                        if (sqrDist < closestDist && sqrDist < (rangeCheck * rangeCheck))
                        {
                            RaycastHit hit;
                            var t = activeTorpedos[i].thisTransform;
                            // Untargeted torpedoes cast from one unit ahead along their real
                            // forward direction.
                            if (Physics.Raycast(t.position + t.forward * 1f, t.forward, out hit, rangeCheck, ONHIHDEFEDL.JFDAGMGIODC))
                            {
                                if (hit.collider.transform.root == vessel.thisTransform)
                                {
                                    targetIndex = i;
                                    closestDist = sqrDist;
                                }
                            }
                        }
                    }
                }
            }
            if (targetIndex != -1)
            {
                return activeTorpedos[targetIndex];
            }
        }
        return null;
    }

	// Copied from Torpedo.Explode.cs (left out of the build), names as in this file.
	public void Explode (GameObject hitObject, Vector3 impactVelocity)
	{
		if (torpedoExploded) return;
		torpedoExploded = true;
		explodedTimer = 0f;
		NGUITools.SetActive (lod0, false);
		NGUITools.SetActive (lod1, false);
		// Removing here is what makes the collision loops step back or refresh their counts.
		Torpedo.activeTorpedos.Remove (this);
		motherVessel.ReduceActiveTorpedoCount ();
		PathologicalGames.PoolManager.Pools["TorpedoReticlePool"].Despawn (torpedoWarningReticle.transform);
		if (hitObject == null) {
			explosionEffectUnderWater = PathologicalGames.PoolManager.Pools["UnderWaterExplosionEffect"].Spawn (waterExplosionPrefab);
			explosionEffectUnderWater.position = thisTransform.position;
			explosionEffectUnderWater.rotation = Quaternion.identity;
			underWaterExplosionParticles = explosionEffectUnderWater.GetComponent<ParticleSystem> ();
			underWaterExplosionParticles.Play ();
			torpedoExplosionSound.clip = torpedoEmptyExplosionClip;
			torpedoExplosionSound.Play ();
			return;
		}
		explosionEffectAboveWater = PathologicalGames.PoolManager.Pools["AboveWaterExplosionEffect"].Spawn (surfaceExplosionPrefab);
		explosionEffectAboveWater.position = thisTransform.position;
		explosionEffectAboveWater.rotation = Quaternion.identity;
		aboveWaterExplosionParticles = explosionEffectAboveWater.GetComponent<ParticleSystem> ();
		aboveWaterExplosionParticles.Play ();
		// The terrain explosion clip is only played when the hit object is on layer 9; other hits
		// play no sound from this method.
		if (hitObject.layer == 9) {
			torpedoExplosionSound.clip = torpedoTerrainExplosionClip;
			torpedoExplosionSound.Play ();
		}
		// Effects below y -30 go to layer 14, others to layer 10. Both particle references are
		// checked because either may still be unset.
		if (thisTransform.position.y < -30f) {
			if (underWaterExplosionParticles != null) {
				underWaterExplosionParticles.gameObject.layer = 14;
				NGUITools.SetLayer (underWaterExplosionParticles.gameObject, 14);
			}
			if (aboveWaterExplosionParticles != null) {
				aboveWaterExplosionParticles.gameObject.layer = 14;
				NGUITools.SetLayer (aboveWaterExplosionParticles.gameObject, 14);
			}
		} else {
			if (underWaterExplosionParticles != null) {
				underWaterExplosionParticles.gameObject.layer = 10;
				NGUITools.SetLayer (underWaterExplosionParticles.gameObject, 10);
			}
			if (aboveWaterExplosionParticles != null) {
				aboveWaterExplosionParticles.gameObject.layer = 10;
				NGUITools.SetLayer (aboveWaterExplosionParticles.gameObject, 10);
			}
		}
		NavalVesselControl component = hitObject.GetComponent<NavalVesselControl> ();
		// In multiplayer, vessels the mother vessel may not attack are never damaged; in single
		// player they are damaged only when gamePlaySettings.friendlyFire is on.
		if (GameManager.isMultiplayerGame) {
			if (component != null && GameManager.manager != null && !NavalVesselControl.AllegianceCheckAttack (motherVessel, component)) {
				return;
			}
		} else if (component != null && GameManager.manager != null && !NavalVesselControl.AllegianceCheckAttack (motherVessel, component) && !GameManager.manager.gamePlaySettings.friendlyFire) {
			return;
		}
		// The firing vessel never damages itself. With maxDamage 100 and DMHNLHGDFAE 0.5, the
		// crash receives 50.
		if (component != null && component != motherVessel) {
			component.NavalVesselMajorCrash (maxDamage * DMHNLHGDFAE, thisTransform, thisTransform.position, impactVelocity);
		}
	}

	// Copied from Torpedo.LaunchParameters.cs (left out of the build), names as in this file.
    public void UpdateTorpedoParameters(NavalVesselControl motherVessel, NavalVesselControl targetVessel, float torpedoDepth, Vector3 dir, float yaw, double shipSpeed)
    {
        lowDetailExplosion = motherVessel != NavalVesselControl.currentNavalVessel;
        if (GameManager.isMultiplayerGame)
        {
            lowDetailExplosion = false;
        }
        torpedoExploded = false;
        if (activeTorpedos == null)
        {
            activeTorpedos = new System.Collections.Generic.List<Torpedo>();
        }
        if (GameManager.isMultiplayerGame)
        {
            // In multiplayer the countdown gets 1.5 times the base value.
            torpedoParentVelocity = ONHIHDEFEDL.PGIJKHFJFMA * 1.5f;
        }
        else
        {
            torpedoParentVelocity = ONHIHDEFEDL.PGIJKHFJFMA;
        }
        activeTorpedos.Add(this);
        skipToAppropriateTime = true;
        turningComplete = false;
        targetBehindTorpedo = false;
        // Starting the timer at zero means the bubble trail and the arming delay are counted from
        // launch.
        timeUntilParentVelWear = 0f;
        this.motherVessel = motherVessel;
        this.targetVessel = targetVessel;
        DMHNLHGDFAE = yaw;
        initSurfaceNormal = GetHorizontalVector(dir).normalized;
        if (!lowDetailExplosion && targetVessel != null && motherVessel == NavalVesselControl.currentNavalVessel && !NavalVesselControl.AreVesselsVisibleToOneAnother(motherVessel, targetVessel))
        {
            DMHNLHGDFAE = 0f;
        }
        torpedoLifeTimer = torpedoDepth;
        initPos = thisTransform.position;
        torpedoLaunchSound.Play();
        torpedoBubblesParticleSystem = CameraControl.control.torpedoBubblesParticleSystem;
        torpedoSurfaceFoamParticleSystem = CameraControl.control.torpedoSurfaceFoamParticleSystem;
        torpedoSurfaceSprayParticleSystem = CameraControl.control.torpedoSurfaceSplashParticleSystem;
        RefreshDataLOD();
        // Fast-forwards shipSpeed seconds, clamped to [0, DBKFEKHJADF], in chunks of JBPMCDPAIEJ,
        // for at most 101 passes: with a step of 0.1 and 0.25 seconds, it runs steps of 0.1, 0.1
        // and then 0.05.
        float num = Mathf.Clamp((float)shipSpeed, 0f, ONHIHDEFEDL.DBKFEKHJADF);
        for (int num2 = 100; num > 0f && num2 >= 0; num2--)
        {
            if (num > ONHIHDEFEDL.JBPMCDPAIEJ)
            {
                num -= ONHIHDEFEDL.JBPMCDPAIEJ;
                UpdateTorpedo(ONHIHDEFEDL.JBPMCDPAIEJ, false);
            }
            else
            {
                UpdateTorpedo(num, false);
                num = 0f;
            }
        }
    }

	// Copied from Torpedo.LaunchVariants.cs (left out of the build), names as in this file.
	public static UnityEngine.Vector3 GetHorizontalVector (UnityEngine.Vector3 vector) {
		return new UnityEngine.Vector3 (vector.x, 0f, vector.z);
	}

	// Copied from Torpedo.Detonation.cs (left out of the build), names as in this file.
    public static float Vector3Distance(Vector3 a, Vector3 b)
    {
        if (SqrtHelper.helper)
        {
            return SqrtHelper.helper.Vector3Distance(b, a);
        }
        return Vector3.Distance(b, a);
    }
}
