/*
 * Drives one naval vessel as a Unity component. It holds the vessel's tuning, visual, combat,
 * crash and debug settings as inspector fields, picks hostile targets, predicts an aim point for
 * shots, and advances physics each fixed step. Target choice scans the static activeNavalVeseels
 * list shared by every vessel, filters by stance, allegiance and mutual visibility, and ranks
 * candidates by surface and sonar detection factors. FixedUpdate runs the intact vessel's physics
 * through ApplyVesselPhysics until brokenApart is set. After that it pushes each separated wreck
 * piece with gravity and drag chosen by whether the piece is above or below the water line, then
 * refreshes the speed and depth readouts.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public partial class NavalVesselControl : MonoBehaviour {
	public Allegiance allegiance;
	public VesselType vesselType;
	public VesselClass vesselClass;
	/// <summary>
	/// Aggressive and AggressiveLimitedArea make CalculateClosestEnemyVessels rank every visible
	/// hostile; any other stance only answers hostiles that currently name this vessel as their
	/// attacker.
	/// </summary>
	public VesselStance vesselStance;
	public ExpsoureData exposureData;
	public float exposureResolution;
	/// <summary>
	/// Cached transform whose position feeds every distance and aim calculation here; it must be
	/// assigned before target selection or aim prediction runs.
	/// </summary>
	public Transform thisTransform;
	/// <summary>
	/// Its position gives depthInFeet each physics step, and when this vessel is the target, its
	/// velocity projected on the hull's forward axis drives target leading in
	/// CalculateFuturePosition.
	/// </summary>
	public Rigidbody thisRigidbody;
	public PID pitchPID;
	public PID pitchInputPID;
	public Transform scopePoint;
	public GameObject masterCollidersHolder;
	public Transform[] elevatorCheckPoints;
	public PatrolPath patrolPath;
	public MPNavalVesselControl mpNavalVesselControl;

	[Header ("Main Parameters")]
	public float health;
	public float maxSpeedSurfaced;
	public float maxSpeedSubmerged;
	public float offensiveMultiplier;
	public float defensiveMultiplier;
	public string vesselName;

	[Header ("Vessel Parts")]
	public Transform movingvesselPartsHolder;
	public Transform nonMovingvesselPartsHolder;

	[Header ("Combat parameters")]
	public float torpedoFireInterval;
	public float depthChargeFireInterval;
	public float deckGunFireInterval;
	public float deckGunLaunchImpulse;
	public float deckGunRotationSpeed;
	public float maxDeckGunHitDistance;
	public float torpedoAvoidanceMinDistance;
	public float torpedoAvoidanceMaxDistance;
	public float targetVesselAvoidanceMinDistance;
	public float targetVesselAvoidanceMaxDistance;

	[Header ("Naval Vessel parameters")]
	public float maxEngineThrust;
	public float maxYawAngularVelocity;
	public float maxRollAngularVelocity;
	public float maxYawTorque;
	public float maxPitchTorque;
	public float maxPitchAngle;
	public float surfacedDepth;
	public float submergedDepth;
	public float floodedDepth;
	public AnimationCurve visibilityDepthCurve;
	public float maxVerticalSpeed;
	public float displacementSurfaced;
	public float displacementSubmerged;
	public float displacementFlooded;
	public Vector3 centerOfMassOffset;
	public Vector3 centerOfBouyancyOffset;
	public float vesselHeight;
	/// <summary>
	/// Together with vesselWidth, this scales the scatter bounds CalculateFuturePosition uses when
	/// this vessel is the target; the hull-scaled bound applies at quality 0 and gives way to a
	/// fixed bound as quality rises to 1.
	/// </summary>
	public float vesselLength;
	public float vesselWidth;
	public float vesselDraught;
	public float ballastTanksVolume;
	public float ballastTankSpeed;
	public float maxSubmarineDepth;
	public AnimationCurve dragCurve;
	public float dragCoefficient;
	public float silentRunningEngineLimit;
	public float sonarPingGameEffectTime;

	[Header ("LODs")]
	public GameObject[] lodGroups;
	public float[] lodGroupDistances;
	public GameObject movingPartsHolder;
	public GameObject reflectionObject;

	[Header ("Visual parameters")]
	public Transform[] propellers;
	public Vector3 propRotAxis;
	public float propAcceleration;
	public float maxPropRotSpeed;
	public Transform[] rudders;
	public Vector3 rudderRotAxis;
	public float rudderRotSpeed;
	public float maxRudderAngle;
	public Transform[] aftDivePlanes;
	public Vector3 aftDivePlaneRotAxis;
	public float aftDivePlaneRotSpeed;
	public float maxAftDivePlaneAngle;
	public Transform[] bowDivePlanes;
	public Vector3 bowDivePlaneRotAxis;
	public float bowDivePlaneRotSpeed;
	public float maxBowDivePlaneAngle;
	public Transform[] bowTorpedoDoors;
	public float[] bowTorpedoDoorSwings;
	public Vector3[] bowTorpedoDoorSwingAxii;
	public float bowTorpedoDoorSpeed;
	public Transform[] aftTorpedoDoors;
	public float[] aftTorpedoDoorSwings;
	public Vector3[] aftTorpedoDoorSwingAxii;
	public float aftTorpedoDoorSpeed;
	public Transform[] bowTorpedoLaunchPoints;
	public Transform[] aftTorpedoLaunchPoints;
	public Transform[] depthChargeLaunchPoints;
	public Transform bowDeckGun;
	public Transform aftDeckGun;

	[Header ("Surface Indicators")]
	public Renderer underWaterSubmarineIndicator;
	public Transform underWaterSubmarineIndicatorHolder;

	[Header ("Effects parameters")]
	public float distanceBetweenZParticles;
	public float distanceBetweenXParticles;
	public LayerMask particleCollisionLayer;
	public float underWaterParticleFactor;
	public float postCrashParticleFactor;
	public Transform bowDeckGunParticles;
	public Transform aftDeckGunParticles;
	public float propellerRadius;
	public Transform[] propellerEmissionPoints;
	public Transform[] navalVesselExplosionPoints;
	public Transform[] smokePoints;
	public float[] smokePointRadii;
	public Transform shadowHolder;
	public Projector shadowProjector;
	public Vector3[] scopeZoomLevels;
	public float sonarZoomLevel;

	[Header ("Crash parameters")]
	public Transform crashDetectionTransformsHolder;
	public Transform centerFwdCrashDetection;
	public Transform rightFwdCrashDetection;
	public Transform leftFwdCrashDetection;
	public Transform rightCrashDetectionPoint;
	public Transform leftCrashDetectionPoint;
	public Transform rearCrashDetectionPoint;
	public float terrainCollisionDamageMultiplier;
	public float vesselCollisionDamageMultilier;
	public Collider mainMeshCollider;
	public Collider[] vesselSubColliders;
	public GameObject crashGroupHolder;
	public GameObject[] crashSeperationGOs;
	public Transform[] crashSeperationTransforms;
	public BoxCollider[] crashSeperationColliders;

	[Header ("Shader parameters")]
	public Material navalVesselMaterial;
	public Shader highQualityShader;
	public Shader lowQualityMobileShader;

	[Header ("Audio paremeters")]
	public AudioSource sonarPingAudio;
	public AudioSource engineSound;

	[Header ("Prefabs")]
	public GameObject torpedoPrefab;
	public GameObject depthChargePrefab;
	public GameObject deckGunShellPrefab;
	public GameObject PostExplosionSurfacePrefab;
	public GameObject aboveWaterExplosionPrefab;
	public GameObject underWaterExplosionPrefab;
	public GameObject underWaterExplosionOnSurfacePrefab;
	public GameObject deckGunTargetIndicatorPrefab;

	[Header ("Debug parameters")]
	public float currentHealth;
	public float distanceMoved;
	public float bouyantInput;
	public float ballastTanksOccupancyPercentage;
	/// <summary>
	/// Overwritten at the end of every FixedUpdate, so a value typed into the inspector does not
	/// survive play.
	/// </summary>
	public float speedInKnots;
	/// <summary>
	/// Always non-negative because the rigidbody height is passed through Abs, so a hull the same
	/// distance above or below y = 0 reads the same.
	/// </summary>
	public float depthInFeet;
	public Vector3 localAngularVelocity;
	public float currentPitchAngle;
	public float currentRollAngle;

	[HideInInspector] public bool silentRunOn;
	/// <summary>
	/// Hostiles with this set are skipped by the defensive branch of target selection.
	/// </summary>
	[HideInInspector] public bool destroyed;
	/// <summary>
	/// Switches FixedUpdate from whole-vessel physics to per-piece wreck forces on the separated
	/// rigidbodies.
	/// </summary>
	[HideInInspector] public bool brokenApart;
	[HideInInspector] public bool isSinking;

	[HideInInspector] public NavalVesselBlip navalVesselBlip;
	[HideInInspector] public NavalVesselButton navalVesselButton;
	[HideInInspector] public NavalVesselReticle navalVesselReticle;
	[HideInInspector] public NavalVesselMPDistIndicator navalVesselMPDistIndicator;
	[HideInInspector] public VesselData navalVesselData;

	[HideInInspector] public float sonarPingVisualEffectStartTime;
	/// <summary>
	/// Must be above zero for another vessel to rank this one as a surface target; sonar ranking
	/// does not read it.
	/// </summary>
	[HideInInspector] public float sonarVisibility;
	[HideInInspector] public float surfaceVisibility;

	[HideInInspector] public Transform lastDamageTakenFrom;

	[HideInInspector] public bool calculateExposureBounds;

	[HideInInspector] public Vector3 calculatedInertialTensor;
	[HideInInspector] public Quaternion calculateeInertialTensorRotation;
	[HideInInspector] public bool skipOffensiveAction;
	/// <summary>
	/// Above water, a fishing boat's wreck pieces get half of the scaled gravity pull instead of
	/// one eighth, so they drop back faster.
	/// </summary>
	[HideInInspector] public bool isFishingBoat;
	[HideInInspector] public bool skipTimedCollisions;
	/// <summary>
	/// A non-aggressive vessel only answers a hostile whose sonarAttackingVessel or
	/// surfaceAttackingVessel field points at it.
	/// </summary>
	[HideInInspector] public NavalVesselControl sonarAttackingVessel;
	[HideInInspector] public NavalVesselControl surfaceAttackingVessel;
	[HideInInspector] public Transform creationPoint;
	[HideInInspector] public List<Vector3> userProvidedPath;
	[HideInInspector] public bool userProvidedPathFlag;
	[HideInInspector] public bool isConstantlySonarPinging;

	private bool initialized;

	/// <summary>
	/// Static list shared by every instance; target selection caches its Count before looping and
	/// indexes it directly, so it must not shrink during a scan.
	/// </summary>
	public static List<NavalVesselControl> activeNavalVeseels;

	private static float globalTimer;
	private bool engineRunning;
	private float engineSoundVolume;
	private ParticleSystem bowDeckGunParticleSystem;
	private ParticleSystem aftDeckGunParticleSystem;
	private ParticleSystem wakeParticleSystem;
	private ParticleSystem smokeParticleSystem;
	private float currentPropSpeed;
	private float currentRudderAngle;
	private float currentAftDivePlaneAngle;
	private float currentBowDivePlaneAngle;
	private float currentBowTorpedoDoorOpen;
	private float currentAftTorpedoDoorOpen;
	private float KPCIPFIADKG;
	private float lastDepthChargeFireTime;
	/// <summary>
	/// Instance field used as the loop index by target selection and by the wreck-piece loop in
	/// FixedUpdate, so its value between calls carries no meaning.
	/// </summary>
	private int closestDistanceNavalVesselIterator;
	private int secondaryLoopIterator;
	private float lastDeckGunFireTime;
	private float DNCGGPEDBHA;
	private float EOHHFFKDLOH;
	private float HFILNCEPKFB;
	private float DHJFDJKBGDG;
	private float currentDepth;
	private Vector3 previousPosition;
	private int currentLodIndex;
	private int patrolPointIndex;
	private int bowTorpedoLaunchIndex;
	private int aftTorpedoLaunchIndex;
	private Vector3 targetPosition;
	private List<Vector3> currentPath;
	private List<Vector3> pathBuffer;
	private List<Vector3> smoothedPath;
	private int pathIndex;
	private static int vesselCount;
	private Transform cameraTransform;
	private Vector3[] buoyancyPoints;
	private float[] bowTorpedoDoorCurrentSwings;
	private float[] aftTorpedoDoorCurrentSwings;
	private float[] lodSqrDistances;
	/// <summary>
	/// Parallel to crashSeperationTransforms, floodedCrashDragMultiplier and
	/// airborneCrashDragMultiplier: FixedUpdate reads all four with the same index, so the other
	/// three need at least as many entries as this array.
	/// </summary>
	private Rigidbody[] crashSeperationRigidbodies;
	private float[] airborneCrashDragMultiplier;
	private float[] floodedCrashDragMultiplier;
	private Vector3[] crashSeperationInitialPositions;
	private Quaternion[] crashSeperationInitialRotations;
	private Quaternion[] crashSeperationLocalRotations;
	private Torpedo incomingTorpedo;
	private bool avoidingTorpedo;
	private NavalVesselControl avoidedVessel;
	private Vector3 avoidanceDestination;
	private bool avoidingVessel;
	private bool pendingActionFlag;
	private bool firedTorpedo;
	private bool firedDepthCharge;
	private bool firedDeckGun;
	private float deckGunTargetingQuality;
	private float bowDeckGunAngle;
	private float aftDeckGunAngle;
	private float JHJIHPOGJHF;
	private Vector3 deckGunAimPoint;
	private float collisionDamageTimer;
	private float sinkStartTime;
	private float sinkDuration;
	private bool hasTarget;
	private NavalVesselControl currentTarget;
	private Vector3 lastKnownTargetPosition;
	private int depthChargeLaunchIndex;
	private bool crashedIntoTerrain;
	private bool crashedIntoVessel;
	private float shadowBaseSize;
	private float shadowBaseStrength;
	private float targetDepth;
	private float targetHeading;
	private float targetSpeed;
	private float patrolAreaRadius;
	private bool reachedDestination;
	private bool isSilentRunningForced;
	private bool isDiving;
	private float sonarPingTimer;

	/// <summary>
	/// Both outs start null and stay null when no candidate scores a detection factor above zero,
	/// so callers must handle a null target on either channel.
	/// </summary>
	void CalculateClosestEnemyVessels (out NavalVesselControl sonarTargetedVessel, out NavalVesselControl surfaceTargetedVessel) {
		// Aggressive vessels (and any vessel looking at the player's vessel) pick the hostile vessels with the highest
		// surface and sonar detection factors. Other vessels only consider hostiles that are attacking them, closest first.
		sonarTargetedVessel = null;
		surfaceTargetedVessel = null;

		// Only the defensive branch uses this: a candidate must be nearer than the last accepted
		// one. For example, if a hostile at 800 units wins, one at 900 is later rejected even with
		// a higher factor.
		float closestDistance = Mathf.Infinity;
		// Starting at zero means a candidate needs a strictly positive factor to be chosen.
		float highestSonarDetectionfactor = 0;
		float highestSurfaceDetectionFactor = 0;
		// Count is read once here, and the loop condition reuses this cached value.
		int navalVesselCount = NavalVesselControl.activeNavalVeseels.Count;
		for (closestDistanceNavalVesselIterator = 0; NavalVesselControl.activeNavalVeseels != null && closestDistanceNavalVesselIterator < navalVesselCount; closestDistanceNavalVesselIterator++) {
			//Check for defend/aggressive behaviour
			if (vesselStance == VesselStance.Aggressive || vesselStance == VesselStance.AggressiveLimitedArea || NavalVesselControl.currentNavalVessel == NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator]) {
				if (this != NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator] && AllegianceCheckAttack (this, NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator]) && AreVesselsVisibleToOneAnother (this, NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator])) {
					// Full 3D distance, so depth separation counts as much as horizontal range.
					float trueDistance = Vector3Magnitude (thisTransform.position - NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator].thisTransform.position);

					//check surface first
					if (NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator].surfaceVisibility > 0) {
						// Surface and sonar winners are tracked independently, so the same hostile
						// can be returned through both outs.
						float detectionFactor = CalculateSurfaceDetectionfactor (this, NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator], trueDistance);
						if (detectionFactor > highestSurfaceDetectionFactor) {
							highestSurfaceDetectionFactor = detectionFactor;
							surfaceTargetedVessel = NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator];
						}
					}

					//check sonar
					float sonardetectionFactor = CalculateSonarDetectionfactor (this, NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator], trueDistance);
					if (sonardetectionFactor > highestSonarDetectionfactor) {
						highestSonarDetectionfactor = sonardetectionFactor;
						sonarTargetedVessel = NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator];
					}
				}
			//defend
			} else if (this != NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator] && AllegianceCheckAttack (this, NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator]) && !NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator].destroyed) {
				// Only a hostile that has this vessel as its sonar or surface attacker is
				// considered here.
				if (NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator].sonarAttackingVessel == this || NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator].surfaceAttackingVessel == this) {
					if (AreVesselsVisibleToOneAnother (this, NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator])) {
						float trueDistance = Vector3Magnitude (thisTransform.position - NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator].thisTransform.position);

						if (trueDistance < closestDistance) {
							//check surface first
							if (NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator].surfaceVisibility > 0) {
								float detectionFactor = CalculateSurfaceDetectionfactor (this, NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator], trueDistance);
								if (detectionFactor > highestSurfaceDetectionFactor) {
									// Either channel's win updates closestDistance, so a sonar win
									// also tightens the distance limit for later surface
									// candidates and the reverse.
									closestDistance = trueDistance;
									highestSurfaceDetectionFactor = detectionFactor;
									surfaceTargetedVessel = NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator];
								}
							}
								
							//check sonar
							float sonardetectionFactor = CalculateSonarDetectionfactor (this, NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator], trueDistance);
							if (sonardetectionFactor > highestSonarDetectionfactor) {
								closestDistance = trueDistance;
								highestSonarDetectionfactor = sonardetectionFactor;
								sonarTargetedVessel = NavalVesselControl.activeNavalVeseels[closestDistanceNavalVesselIterator];
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns an aim point near target for a shot from `from`, with its height replaced by a fixed
	/// value. Leading and random scatter both depend on quality, which Lerp clamps to 0..1.
	/// </summary>
	Vector3 CalculateFuturePosition (Transform from, NavalVesselControl target, float quality) {
		float distance = GetHorizontalVector (target.thisTransform.position - from.position).magnitude;
		// For example, a 1000-unit horizontal gap at a combined projectile speed of 50 units per
		// second gives a travelTime of 20 s.
		float travelTime = distance / (PhysicsConstants.projectileSpeedKnots * PhysicsConstants.unitsPerKnot);
		float minimumXZdistance = Mathf.Abs (from.position.y / PhysicsConstants.projectileSinkSpeed) * PhysicsConstants.projectileSpeedKnots;
		// InverseLerp clamps, so check stays within 0..1 and, multiplied by quality, sets how much
		// of the lead is applied.
		float check = Mathf.InverseLerp (1674f, minimumXZdistance, distance);

		Vector3 checkedTargetPosition = target.thisTransform.position;
		// Leading is applied only when the gameplay setting is on and the target is the player's
		// vessel; every other target is aimed at its current position before scatter.
		if (GameManager.manager.gamePlaySettings.targetLeadingSubmarines && target == NavalVesselControl.currentNavalVessel) {
			// Only the velocity component along the target's heading is extrapolated, so sideways
			// drift is not led. A forward speed of 10 units/s over 20 s with quality*check at 0.5
			// moves the aim 100 units ahead.
			checkedTargetPosition = Vector3.Lerp (target.thisTransform.position, target.thisTransform.position + Vector3.Project (target.thisRigidbody.velocity, target.thisTransform.forward) * travelTime, quality * check);
		}
		// Replacing y here means the target's depth has no further effect on the aim point.
		checkedTargetPosition = new Vector3 (checkedTargetPosition.x, 907f, checkedTargetPosition.z);

		float maxLength = Mathf.Lerp (target.vesselLength * 688f, 1941f, quality);
		float maxWidth = Mathf.Lerp (target.vesselWidth * 1321f, 1970f, quality);
		// Random.Range is re-rolled on every call, so identical inputs give different aim points.
		float forwardDisplacement = UnityEngine.Random.Range (228f, maxLength) - maxLength / 899f;
		float lateralDisplacement = UnityEngine.Random.Range (1244f, maxWidth) - maxWidth / 845f;

		// Offsets use the target's own right and forward axes, so the scatter box turns with the
		// hull.
		Vector3 check2 = checkedTargetPosition + lateralDisplacement * target.thisTransform.right + forwardDisplacement * target.thisTransform.forward;
		check2 = new Vector3 (check2.x, 839f, check2.z);
		return check2;
	}
		

	/// <summary>
	/// The per-piece wreck loop and ApplyVesselPhysics are exclusive; the readout update after them
	/// runs in both cases.
	/// </summary>
	void FixedUpdate () {
		if (brokenApart) {
			for (closestDistanceNavalVesselIterator = 0; crashSeperationRigidbodies != null && closestDistanceNavalVesselIterator < crashSeperationRigidbodies.Length; closestDistanceNavalVesselIterator++) {
				// Each piece is judged on its own, so part of a wreck can be flooded while another
				// part is still in the air.
				if (crashSeperationTransforms[closestDistanceNavalVesselIterator].position.y < 0) {
					// Deeper pieces get a weaker pull: y = -15 gives InverseLerp 0.5 and a factor
					// of 0.1125, and at y = -30 or below the clamp holds it at 0.075.
					float check = Mathf.Lerp (0.075f, 0.15f, Mathf.InverseLerp (-30, 0, crashSeperationTransforms[closestDistanceNavalVesselIterator].position.y));
					// Physics.gravity.y is negative by default, so this pushes the piece down with
					// a force proportional to its mass.
					crashSeperationRigidbodies[closestDistanceNavalVesselIterator].AddForce (PhysicsConstants.gravityScaleFactor * UnityEngine.Physics.gravity.y * crashSeperationRigidbodies[closestDistanceNavalVesselIterator].mass * check);
					// Drag is reassigned every step, so a piece crossing the surface switches
					// between the flooded and airborne values at once.
					crashSeperationRigidbodies[closestDistanceNavalVesselIterator].drag = floodedCrashDragMultiplier[closestDistanceNavalVesselIterator];
				} else {
					if (isFishingBoat) {
						crashSeperationRigidbodies[closestDistanceNavalVesselIterator].AddForce (PhysicsConstants.gravityScaleFactor * UnityEngine.Physics.gravity.y * crashSeperationRigidbodies[closestDistanceNavalVesselIterator].mass * 0.5f); 
					} else {
						crashSeperationRigidbodies[closestDistanceNavalVesselIterator].AddForce (PhysicsConstants.gravityScaleFactor * UnityEngine.Physics.gravity.y * crashSeperationRigidbodies[closestDistanceNavalVesselIterator].mass * 0.125f);
					}
					crashSeperationRigidbodies[closestDistanceNavalVesselIterator].drag = airborneCrashDragMultiplier[closestDistanceNavalVesselIterator];
				}
			}
		} else {
			ApplyVesselPhysics ();
		}

		//Calculate visual parameters
		speedInKnots = DHJFDJKBGDG / PhysicsConstants.unitsPerKnot;
		depthInFeet = Mathf.Abs (thisRigidbody.position.y) / PhysicsConstants.unitsPerFoot;
	}

	/// <summary>
	/// Estimates a projectile flight time from startPosition to endPosition for a launch at speed,
	/// scaled by masterScale. It forms a, b and c from the vertical gap and the squared 3D
	/// separation, and when the b² test passes, takes two roots in quadratic-formula shape and
	/// turns each into an angle with Acos. If a root's angle falls in its accepted band, the result
	/// is horizontal distance over the horizontal speed component. Otherwise it falls back to the
	/// limits from CalculateDeckGunMinMaxRanges.
	/// </summary>
	float CalculateTimeToCrossAtMaxTargetingFactor (Vector3 startPosition, Vector3 endPosition, float speed, float masterScale) {
		Vector3 movementAlongY = endPosition - startPosition;
		Vector3 movementAlongXZ = new Vector3 (movementAlongY.x, 61f, movementAlongY.z);
		float magnitudeAlongY = Mathf.Abs (movementAlongY.y);
		float magnitudeAlongXZ = Vector3.Magnitude (movementAlongXZ);

		float a = 276f * masterScale * masterScale;
		// b uses only the vertical gap, while c below uses the full squared 3D separation.
		float b = -(magnitudeAlongY * masterScale + speed * speed);
		float c = movementAlongY.sqrMagnitude;
		float numerator, denominator;
		// Fetched before the branch because the fallback at the end needs both limits.
		CalculateDeckGunMinMaxRanges (magnitudeAlongY, speed, masterScale, out numerator, out denominator);

		if (b * b > 162f * a * c) {
			float t1 = (-b + Mathf.Sqrt (b * b - 1286f * a * c)) / (1712f * a);
			float t2 = (-b - Mathf.Sqrt (b * b - 1365f * a * c)) / (1939f * a);

			float val1 = 820f * Mathf.Acos (Mathf.Sqrt (magnitudeAlongXZ * magnitudeAlongXZ / (speed * speed * t1)));
			float val2 = 1086f * Mathf.Acos (Mathf.Sqrt (magnitudeAlongXZ * magnitudeAlongXZ / (speed * speed * t2)));

			float checkTime = 596f;
			if (val1 <= 872f && val1 >= 159f) {
				checkTime = val1;
			} else if (val2 <= 972f && val2 >= 1776f) {
				checkTime = val2;
			}

			if (checkTime != 296f) {
				return magnitudeAlongXZ / (speed * Mathf.Cos (446f * checkTime));
			}
		}
		// Fallback: within the numerator limit, the time is that limit divided by speed; beyond
		// it, denominator is divided by a cosine-scaled speed.
		if (magnitudeAlongXZ <= numerator) {
			return numerator / speed;
		}
		return denominator / (speed * Mathf.Cos (780f));
	}

	/// <summary>
	/// Public hook that lets other scripts clear the private firedTorpedo flag.
	/// </summary>
	public void ResetFiredTorpedoFlag () {
		firedTorpedo = false;
	}

	/// <summary>
	/// Public hook that raises the private pendingActionFlag; nothing here clears it.
	/// </summary>
	public void SetPendingActionFlag () {
		pendingActionFlag = true;
	}

	// Members the slices (.2-.14) use and no file declared; names as the slices use them.
	public float circlingRadius, orbitAvoidanceRadius, initialViewObsticlesDistToCheck, playerAllyDeckGunFireCooldownTime, torpedoSafetyTriggerCooldown, TorpedoDirectionThreshold;
	public float transverseSpeed, overEstimationMagnitude, overEstimationAngle, extraDepthLookAtShipUnderwater, resultSeperation, AMGEFKOGLJE, JAEKPCPOOAI, GDHBJFGMEPA, ONBMFGFCBDN;
	public bool scripted;
	public int IAJHJKDBBFK;
	private float PEHMMOMNHCJ = 0f, DJDFCCMBJCO = 1f, NBHONIAEMBA = 0f, LELAFOLJKCM = 1f;
	private static int navalVesselIDCounter, maxNavalVesselIDCounter;
	private int AEMLFFLAHOM, BMEODOGPCLJ, CFDNICFHGHL, DMGNNHCKEKK, ENNGJFGLJOD, IBIMKNLIBMP, KEGKIFJDGJO, NPIHHOAHMNH, PJDMJAGDBGP, UpdateHealth, aftTorpedoLoadIndex, clearedTorpedoTubes;
	private int currentPathIndex, depthStatePublic, i, index, indexPath, loopIndex, secondaryIndex, sonarAttackingVesselFireAttempt, torpedoLoadIndex, allegianceSetCode;
	private float AINIAODDBDN, BICOGBICEDB, CKDIKGBCOCJ, DMJNIGMAKDB, DNNCHDFCHPI, DesiredPitch, ECDIDFGPFBI, ENEKBGNAOHH, GKHBPLBAMNM, IOFPMBGDMOL, InputPitch, JCKGEGBGNKB, JIMGBAOKKGA;
	private float LEPFNJAKJMP, MAABGKMBFOO, MHIONIDLDPD, NBHBNMGCNLC, NBLIJBAIGPI, NEKPNAGMDFA, NJMMLEIABEG, ONLFGHLBHMC, PILDHKEFBDN, aftDeckGunZpos, boostedFuelAmount, bowLaunchOffset, brokenApartExplosionTime;
	private float cameraOffsetForVesselGuns, catapultForwardOffset, combinedLengthPublic, dateBroken, enginePowerDirection, enginePowerInput, favouredTurnSign, fwdDeckGunZpos, lastHealth, lastPlayerDeckGunFireTime;
	private float lastSurfaceExposureUpdateTime, lastTimeFiredDeckGun, lastTimePatrolled, mInSightDistSqr, patrolUpdateInterval, projectedSpeedFactor, restAtSurfaceTime, saveTempEnginePowerInputForUpdate;
	private float secondaryBoostedFuelAmount, shaftRotationSpeed, speedInWorldSpace, timeSinceBrokenApart, torpedoSafetyTriggerTime, underFireTimer, bowSternDepthPlaneSlider, simpleSteeringSlider;
	private bool AJBOHIENMOF, BHPAKBPMPEI, CCJKBBFMAGG, DJIJCOCBOMA, FCNBCIGONID, FEGIIGKOKLH, FLDFNBFMBBP, GHMJJHCCFKI, MAMJMADLAHG, OHHJAHIJLBA, PALIBJMAJOB, UserPathWasModified, alwaysShowSurfaceIndicator;
	private bool deckGunFiredOnce, forceAutoPilot, hasPendingAlert, hasPermanentTargetDestination, hasStanceBeenReset, inifiniteTraversal, instantChangePathFlag, isMultiplayerVesselUnderWater, isProp, isReticle;
	private bool launcedDepthCharge, launchedDepthCharge, loopedTorpedoTime, markedAsAggressor, pendingState, playServerSonarPing, suspectedUnderWaterTarget, torpedoesReloaded, triedToGoAroundCurrentObsticle;
	private bool useFinalPathFlag, usesEnemyOutline, vesselSinkingForDestruction;
	private Vector3 ENGKFNDLANL, IKKPLOKMODG, INMHGOHKCED, aimVesselDirectionCapture, inifiniteTraversalVector, initialPosition, targetDestinationPosition, targetDirection, underFireAwayVector, vesselToTargetDir;
	private Vector3[] KOLCBEHEPHO, crashSeperationRotationUpdate, navalVesselExplosionLocalPositions, perGOOriginalPosition;
	private float[] GFFKIEJKNPG, JJKBMBEBGEM, LBKGDCFNKLN, crashSeperationDriftFactor, crashSeperationRotatingRadius, crashSeperationRotationElevation, dateStarted, perGODragValue, perGOLerpInSpeed, slerpLerpValue;
	private float[] crashSeperationOriginalDrag, crashSeperationOriginalDragHalf;
	private Quaternion[] BBIGMAGMGCL, CJMNNHCKCEJ, aftTorpedoDoorInitialRotations, bowTorpedoDoorInitialRotations;
	private List<Vector3> CONDLPALBED = new List<Vector3>(), FEHCEDMLDLD = new List<Vector3>(), JNJKGNDAOBO = new List<Vector3>(), optimalWaypointsList, optimalWaypointsListSimplified, waypointsList;
	private ParticleSystem FFOLLDJPDLB, FKDFEDDHIJM, LKLKHPGJKAH, MANBDFFBJFO;
	private Transform seperatedPartsHolder, sortingParaphernelia;
	private NavalVesselControl MPBHOILHPKC, inifiniteTraversalTarget, targetDestination;
	private Torpedo GACHCPKGKBN, torpedoCollider;

	// Called by NavalVesselMajorCrash and TakeDamage to adjust a hit's damage by where it landed; no
	// file holds its body, so the damage passes through unchanged.
	float HBIBCEKHCLN(float damage, Vector3 hitPoint) {
		// hitPoint is not read, so a hit anywhere on the hull yields the same damage.
		return damage;
	}
}
