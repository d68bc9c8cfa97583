using UnityEngine;
using PathologicalGames;

#pragma warning disable 0219
#pragma warning disable 0414

public class DepthCharge : MonoBehaviour
{
	public float depthChargeDestoryTime;
	public float depthChargeLifeTime;	// the charge explodes on its own once this time has run out
	public float maxDamage;
	public float explosionRadius;
	public float objectRadius;
	public float minExplosionDepth;		// will trigger when doing normal update at this depth or below
	public AudioSource depthChargeLaunchSound;	// sounds for launch and explosion
	public AudioSource depthChargeExplosionSound;
	public Transform thisTransform;
	public float lodDist;
	public GameObject lod0;
	public GameObject lod1;
	public GameObject depthChargeExplosionPrefab;
	public GameObject splashEffectPrefab;
	[HideInInspector]public NavalVesselControl motherShip;		// which ship is responsible for the explosion, to determine damage multipliers
	
	private bool particleSystemsAlive = false;
	private bool fixedDepthCharge = false;	// set once the charge has exploded
	private float localFixedUpdateTime = 0.0f;	// time passed since the explosion
	private float triggerDepthOffset;		// depth offset below a vessel at which the charge goes off
	private float objectDepth;
	private float vertVelocity;
	// variables used for depth / velocity tracking of the projectile
	private Vector3 horiVelocity;	
	private bool splashPlayed = false;			// the splash effect is played once on entering the water
	private ParticleSystem fixedPointSmokeTrailParticleSystem;	// reference but not the source of the particle system
	private ParticleSystem expParticleSys;
	private Transform expTransform;
	private ParticleSystem splashParticleSys;
	private Transform splashTransform;
	/// <summary>
	/// Stays infinite until UpdateDepthChargeParameters arms it, so an unarmed charge never times
	/// out.
	/// </summary>
	private float hardTimeLimit = float.PositiveInfinity;	// will count down to exploding
	private Vector3 prevPosition = ONHIHDEFEDL.ADNIDKGMIJB; 	// previous position for performing box resizing if neccessary.
	private Vector3 angularVelocity = ONHIHDEFEDL.ADNIDKGMIJB;
	
	// initialization for setting up a depth charge
	// the prevPostion is updated after each fixed frame based off velocity calcualtions.
	public void UpdateDepthChargeParameters(NavalVesselControl boat, Vector3 velocity, double velocityMag)
	{
		// Radius and damage are doubled in multiplayer, matching the doubled gravity and sink rate
		// in UpdateDepthCharge.
		explosionRadius = ONHIHDEFEDL.AAPAFHFKDKC * (GameManager.isMultiplayerGame ? 2f : 1f);
		maxDamage =       ONHIHDEFEDL.GJJHPGJNIFG * (GameManager.isMultiplayerGame ? 2f : 1f);
		particleSystemsAlive = true;
		motherShip = boat;
		horiVelocity = velocity;
		// Lets the charge go off anywhere from 2 units above to 2 units below a passing vessel's
		// origin height.
		triggerDepthOffset = Random.Range(-2f, 2f);
		// Damage multiplier taken from the launching vessel and applied to every hit in Explode.
		objectDepth = boat.offensiveMultiplier;
		splashPlayed = false;
		vertVelocity = 0;
		angularVelocity = Random.onUnitSphere * Random.Range(25f, 75f);		// rotate around random axis.
		fixedDepthCharge = false;
		hardTimeLimit = depthChargeLifeTime;				// will explode eventually if it hasn't hit anything
		prevPosition = thisTransform.position;
		depthChargeLaunchSound.Play();
		fixedPointSmokeTrailParticleSystem = CameraControl.control.depthChargeBubblesSmokeTrailParticleSystem;
		splashTransform = PathologicalGames.PoolManager.Pools["DepthChargeSplashEffect"].Spawn(splashEffectPrefab);
		splashParticleSys = splashTransform.GetComponent<ParticleSystem>();
		UpdateLOD();
		// Catch-up time is clamped, then run in full steps of JBPMCDPAIEJ plus one partial step.
		// For example, 2.5 steps' worth runs two full steps and then a half step. At most 101
		// steps run, and collisions are not checked during catch-up.
		var playerDepth = Mathf.Clamp((float)velocityMag, 0, ONHIHDEFEDL.DBKFEKHJADF);
		// advance the charge in fixed steps to catch up with the given time.
		for (int i = 100; playerDepth > 0.0f && i >= 0; i--) {		// determines max number of iterations used for getting trajectories.
			if (playerDepth > ONHIHDEFEDL.JBPMCDPAIEJ) {
				playerDepth -= ONHIHDEFEDL.JBPMCDPAIEJ;
				UpdateDepthCharge(ONHIHDEFEDL.JBPMCDPAIEJ, false);
			}
			else {
				UpdateDepthCharge(playerDepth, false);
				playerDepth = 0.0f;
			}
		}
	}
	
	void Update()
	{
		UpdateDepthCharge(Time.deltaTime, true);
	}
	
	public static float Vector3Distance(Vector3 from, Vector3 to)
	{
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.Vector3Distance(to, from);
		}
		return Vector3.Distance(to, from);
	}
	
	public static float Vector3Magnitude(Vector3 vector)
	{
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.GetSqrt(vector.sqrMagnitude);
		}
		return vector.magnitude;
	}
	
	public void Explode()
	{
		// only explode once
		if (fixedDepthCharge) {
			return;
		}
		
		expTransform = PathologicalGames.PoolManager.Pools["DepthChargeExplosionEffect"].Spawn(depthChargeExplosionPrefab);
		expTransform.position = thisTransform.position;
		expParticleSys = expTransform.GetComponent<ParticleSystem>();
		depthChargeExplosionSound.Play();
		
		// explosions occur at different layers
		if (expParticleSys != null) {
			// The effect layer depends on whether the charge is deeper than 1 unit below the
			// surface.
			if (thisTransform.position.y < -1.0f) {
				expParticleSys.gameObject.layer = 14;
				NGUITools.SetChildLayer(expParticleSys.transform, 14);
			}
			else {
				expParticleSys.gameObject.layer = 10;
				NGUITools.SetChildLayer(expParticleSys.transform, 10);
			}
		}
		
		// Set before any damage is dealt so that any further Explode call returns at once.
		fixedDepthCharge = true;
		localFixedUpdateTime = 0.0f;
		UpdateLOD();
		
		// play explosion
		expParticleSys.Play();
		
		// iterate through all boats to damage 
		int totalVessels = NavalVesselControl.activeNavalVeseels.Count;
		bool noNavalVesselsHit = true;
		for (int i = 0; i < totalVessels; i++) {
			NavalVesselControl curVessel = NavalVesselControl.activeNavalVeseels[i];
			if (IsSparedAsFriendly(curVessel)) {
				continue;
			}

			// Direct-hit candidates must lie within three quarters of the vessel's length of the
			// charge.
			float boatCollisionRadius = curVessel.vesselLength * 0.75f;

			// early determinerent of whether the direct hit will be on a vessel
			if (curVessel.vesselType == VesselType.Submarine && !curVessel.destroyed && 
			    curVessel != motherShip && Vector3.SqrMagnitude(curVessel.thisTransform.position - thisTransform.position) < boatCollisionRadius * boatCollisionRadius) {
				
				Vector3 usePosition = VesselGeometry.FindVesselCollisionPoint(curVessel.thisTransform.position, curVessel.thisTransform.forward, thisTransform.position);
				RaycastHit hitInfo;
				if (Physics.Linecast(thisTransform.position, usePosition, out hitInfo, ONHIHDEFEDL.JFDAGMGIODC.value))
				{
					if (hitInfo.collider.transform.root == curVessel.thisTransform)
					{
						// hit within bounds
						noNavalVesselsHit = false;
						// Gives 1 at or inside objectRadius and 0 at or beyond explosionRadius,
						// clamped in between. With radii of 10 and 2, a hit at 6 gives 0.5.
						var distDamagePercentage = Mathf.InverseLerp(explosionRadius, objectRadius, hitInfo.distance);
						var damageInflicted = distDamagePercentage * maxDamage * objectDepth;
						// Zero damage means the hit was at or beyond explosionRadius, so no crash
						// is reported.
						if (damageInflicted > 0.0f) {
							curVessel.NavalVesselMajorCrash(damageInflicted, thisTransform, thisTransform.position, hitInfo.point - thisTransform.position);
							// Dealing damage can change the vessel list, so the bound is re-read
							// and the index stepped back to revisit the slot that shifted into
							// place.
							int size = NavalVesselControl.activeNavalVeseels.Count;
							if (totalVessels != size)
							{
								totalVessels = size;
								if(i != 0)
								{
									i--;
								}
							}
						}
					}
				}
			}
		}
		
		// damage all of the boats by radius
		if (noNavalVesselsHit) {
			Collider[] naughtyColliders = Physics.OverlapSphere(thisTransform.position, explosionRadius, ONHIHDEFEDL.JFDAGMGIODC.value);
			for (int i = 0; i < naughtyColliders.Length; i++)
			{
				NavalVesselControl curVessel = naughtyColliders[i].transform.root.GetComponent<NavalVesselControl>();
				if (IsSparedAsFriendly(curVessel)) {
					continue;
				}
				if (curVessel != null && curVessel != motherShip && curVessel.vesselType == VesselType.Submarine) 
				{
					Vector3 usePosition = VesselGeometry.FindVesselCollisionPoint(curVessel.thisTransform.position, curVessel.thisTransform.forward, thisTransform.position);
					var before = Vector3Distance(usePosition, thisTransform.position);
					
					var distDamagePercentage = Mathf.InverseLerp(explosionRadius, objectRadius, before);
					var damageInflicted = distDamagePercentage * maxDamage * objectDepth;
					
					// exists to make sure that infliction was within bounds
					if (damageInflicted > 0.0f) {
						curVessel.NavalVesselMajorCrash(damageInflicted, thisTransform, thisTransform.position, usePosition - thisTransform.position);
					}
				}
			}
		}
	}
	
	// Vessels of the charge's own allegiance are skipped: always in multiplayer, otherwise unless
	// friendly fire is on.
	bool IsSparedAsFriendly(NavalVesselControl vessel)
	{
		return vessel != null && GameManager.manager != null && vessel.allegiance == motherShip.allegiance &&
			(GameManager.isMultiplayerGame || !GameManager.manager.gamePlaySettings.friendlyFire);
	}

	// updates level of detail of projectiles
	private void UpdateLOD()
	{
		if (fixedDepthCharge) {
			if (lod1.activeInHierarchy) {
				NGUITools.SetActive(lod1, false);
			}
			if (lod0.activeInHierarchy) {
				NGUITools.SetActive(lod0, false);
			}
		} else {
			Vector3 cameraOffset = CameraControl.control.cameraTransform.position - thisTransform.position;
			// The distance test is per axis, a box rather than a sphere. A camera offset of
			// (lodDist + 1, 0, 0) switches to lod1.
			if ( Mathf.Abs(cameraOffset.x) > lodDist || Mathf.Abs(cameraOffset.y) > lodDist || Mathf.Abs(cameraOffset.z) > lodDist) {
				// Meshes are toggled only when the active mesh must change.
				if (!lod1.activeInHierarchy) {
					NGUITools.SetActive(lod0, false);
					NGUITools.SetActive(lod1, true);
				}
			}
			else if (!lod0.activeInHierarchy){
				NGUITools.SetActive(lod0, true);
				NGUITools.SetActive(lod1, false);
			}
		}
	}

	// standard depth charge update
	private void UpdateDepthCharge (float dt, bool checkCollisions)
	{
		if (splashTransform != null && splashPlayed && !splashParticleSys.isPlaying) {
			PoolManager.Pools["DepthChargeSplashEffect"].Despawn(splashTransform);
			splashTransform = null;
		}
		if (expTransform != null && fixedDepthCharge && !expParticleSys.isPlaying) {
			PoolManager.Pools["DepthChargeExplosionEffect"].Despawn(expTransform);
			expTransform = null;
		}
		// The time limit is checked before this frame's decrement, so the timed explosion comes
		// one update after it drops below zero.
		if (hardTimeLimit < 0.0f && !fixedDepthCharge) {
			Explode();
		}
		if (particleSystemsAlive) 
		{
			hardTimeLimit -= dt;
			if (fixedDepthCharge)
			{
				localFixedUpdateTime += dt;
				// Once the destroy time has passed, both effects are returned even if still
				// playing. The flags are cleared so the pooled charge stays idle until it is
				// re-armed.
				if (localFixedUpdateTime > depthChargeDestoryTime) {
					fixedDepthCharge = false;
					particleSystemsAlive = false;
					if (splashTransform != null) {
						PoolManager.Pools["DepthChargeSplashEffect"].Despawn(splashTransform);
						splashTransform = null;
					}
					if (expTransform != null) {
						PoolManager.Pools["DepthChargeExplosionEffect"].Despawn(expTransform);
						expTransform = null;
					}
					PoolManager.Pools["DepthChargePool"].Despawn(thisTransform);
				}
			}
			else
			{
				// Above the surface the charge follows a ballistic arc. Below it, horizontal
				// velocity is dropped and it sinks at a fixed rate while tumbling.
				if (thisTransform.position.y > 0.0f) {
					vertVelocity += Physics.gravity.y * dt * (GameManager.isMultiplayerGame ? 2f : 1f);
					thisTransform.position += horiVelocity * dt + ONHIHDEFEDL.FOHHJLDAPOI * vertVelocity * dt;
				}
				else {
					thisTransform.position += -ONHIHDEFEDL.NFBOHNICMGO * dt * ONHIHDEFEDL.FOHHJLDAPOI * (GameManager.isMultiplayerGame ? 2f : 1f);
					thisTransform.rotation = Quaternion.Euler(dt * angularVelocity) * thisTransform.rotation;
					if (!splashParticleSys.isPlaying && !splashPlayed) {		// play the splash once when entering the water
						splashPlayed = true;
						splashTransform.rotation = Quaternion.Euler(90, 0, 0);
						splashTransform.position = new Vector3(thisTransform.position.x, CameraControl.control.isAboveWater ? ONHIHDEFEDL.BFAJAJBNKCF : -ONHIHDEFEDL.BFAJAJBNKCF, thisTransform.position.z);
						splashParticleSys.Play();
					}
				}
			
				if (checkCollisions)		// collision checks against terrain, mines and vessels
				{
					if ((bool)TerrainManager.manager)
					{
						float heightAtPosition = TerrainManager.manager.gameTerrain.SampleHeight(thisTransform.position);
						// SampleHeight is relative to the terrain, so the terrain's own height is
						// added. The charge is snapped onto the seabed so the explosion spawns
						// there.
						if (heightAtPosition + TerrainManager.manager.thisTransform.position.y > thisTransform.position.y)
						{
							thisTransform.position = new Vector3(thisTransform.position.x, 
							                                     heightAtPosition + TerrainManager.manager.thisTransform.position.y, 
							                                     thisTransform.position.z);
							Explode();
						}
					}
					
					
					if (NavalMine.CheckCollisionWithMine(thisTransform.position, objectRadius))
					{
						Explode();
					}
					
					if (thisTransform.position.y < minExplosionDepth && !fixedDepthCharge)	// checks to see whether the charge should explode
					{
						// Broad test along the segment travelled since the last update. The sphere
						// check below catches direct contact, and the sphere cast handles charges
						// sinking past a vessel.
						if (Physics.CheckCapsule(prevPosition, thisTransform.position, explosionRadius, ONHIHDEFEDL.JFDAGMGIODC.value))
						{
							if (Physics.CheckSphere(thisTransform.position, objectRadius, ONHIHDEFEDL.JFDAGMGIODC.value))
							{
								Explode();
							}
							else
							{
								// explode when the charge has sunk below an enemy vessel along its path
								Vector3 thisTrajectoryDelta = thisTransform.position - prevPosition;
								RaycastHit[] hits = Physics.SphereCastAll(prevPosition, explosionRadius, thisTrajectoryDelta, Vector3Magnitude(thisTrajectoryDelta), ONHIHDEFEDL.JFDAGMGIODC.value);
								for (int i = 0; i < hits.Length; i++) {
									NavalVesselControl vesselControl = hits[i].transform.root.GetComponent<NavalVesselControl>();
									if (vesselControl != null && vesselControl != motherShip) {
										// Fires only once the charge is below the vessel's height
										// plus the random offset.
										if (thisTransform.position.y < vesselControl.thisTransform.position.y + triggerDepthOffset) {
											Explode();
											break;
										}
									}
								}
							}
						}
					}
				}
				
				if (thisTransform.position.y < -0.5f) {
					NGUIPools.EmitParticle(fixedPointSmokeTrailParticleSystem, thisTransform.position, 0.5f, prevPosition, thisTransform.position);
				}
				// Updated after the collision checks so the next capsule and sphere cast cover
				// exactly one step of motion.
				prevPosition = thisTransform.position;
				UpdateLOD();
			}
		}
	}
}
