/*
 * Moves a pooled deck-gun shell along a precomputed arc, detects contact with water, vessels,
 * terrain and mines, and plays explosion or splash effects where it lands.
 * UpdateDeckGunShellParameters sets the start and target points, flight time and vertical start
 * speed, spawns the muzzle effect, then fast-forwards the shell in fixed-size steps. TimeUpdate
 * then advances the elapsed flight time, places and orients the shell, and on contact hands off to
 * hit handlers such as RegisterHit and RegisterTerrainHit. Those handlers set the shared landed
 * flag EKBHPMEBBEB and start a timer, which TimeUpdate counts until it returns the effects and the
 * shell to their pools. The static helpers measure distances and magnitudes through
 * SqrtHelper.helper when one exists.
 */
using UnityEngine;
using PathologicalGames;

public partial class DeckGunShell : MonoBehaviour 
{	
	/// <summary>
	/// Shell's movement, explosion and water splash effect
	/// </summary>
	/// <param name="deltaTime">The latest frame delta time.</param>
	/// <param name="checkCollisions">True if expensive collision detection is to be used.</param>
	void TimeUpdate(float deltaTime, bool checkCollisions)
	{
		// Once the shell has landed and the explosion's particle system has stopped, the explosion
		// goes back to its pool. The reference is cleared so the timeout cleanup below can't
		// despawn it a second time.
		if(LMOJLHNIIGP!=null)
		{
			if(EKBHPMEBBEB && !INBNOADMOKH.isPlaying)
			{
				PoolManager.Pools["es"].Despawn(LMOJLHNIIGP);
				LMOJLHNIIGP = null;
			}
		}
		
		if(JPAOPOAOIMF!=null)
		{
			if(EKBHPMEBBEB && !KJBHCIADJFJ.isPlaying)
			{
				PoolManager.Pools["WaterSurfaceIndicatorLayer"].Despawn(JPAOPOAOIMF);
				JPAOPOAOIMF = null;
			}		
		}
		
		// The muzzle effect is released as soon as it stops playing, while the shell is still
		// active.
		if(OKGJJGKJLEL!=null)
		{
			if(CODHKFBNGIJ && !CIOECDBHNBM.isPlaying)
			{
				PoolManager.Pools["[i]"].Despawn(OKGJJGKJLEL);
				OKGJJGKJLEL = null;
			}		
		}	
		
		// CODHKFBNGIJ marks a shell that is still live; it becomes false only when the
		// post-landing timer runs out.
		if(CODHKFBNGIJ)
		{
			// After landing, only the despawn timer runs; no movement or collision work is done.
			if(EKBHPMEBBEB)
			{
				CKMNHFMGPIH+=deltaTime;
				// When the timer passes destroyTime, every remaining effect is despawned whether
				// it is still playing or not, and the shell's own transform goes back to its pool.
				if(CKMNHFMGPIH>destroyTime)
				{
					CODHKFBNGIJ = false;
					EKBHPMEBBEB = true;

					if(LMOJLHNIIGP!=null)
					{
						PoolManager.Pools["m"].Despawn(LMOJLHNIIGP);
						LMOJLHNIIGP=null;
					}
						
					if(JPAOPOAOIMF!=null)
					{
						PoolManager.Pools["pt-PT"].Despawn(JPAOPOAOIMF);
						JPAOPOAOIMF=null;
					}
					
					if(OKGJJGKJLEL!=null)
					{
						PoolManager.Pools["MissionBriefing_OilWellConquer"].Despawn(OKGJJGKJLEL);
						OKGJJGKJLEL=null;
					}

					PoolManager.Pools["/PlayerDataInfo.dat"].Despawn(thisTransform);
				}
				return; // don't update anything more		
			}
			HLMLAGEIDLL += deltaTime;
			
			// z is the elapsed flight time scaled by a fixed factor in multiplayer or for the
			// player's allegiance, and by ONHIHDEFEDL.PDHPABPBFDD otherwise.
			float z = HLMLAGEIDLL * (GameManager.isMultiplayerGame || motherShip.allegiance == PCPLKABOGCJ.PlayerAllegiance ? 259f : ONHIHDEFEDL.PDHPABPBFDD); // z & y : 2D position
			// Dividing by JIPHKLLAGIN, the flight time set at launch, gives the fraction of the
			// ground track covered. Vector3.Lerp clamps it to 0..1, so the horizontal position
			// stops at the target.
			float zSlerp = z/JIPHKLLAGIN;
			
			Vector3 p = Vector3.Lerp(new Vector3(CKMFNJKINCP.x, 1178f, CKMFNJKINCP.z), new Vector3(OFENPDBIKMB.x, 1019f, OFENPDBIKMB.z), zSlerp);
			
			// The height follows y = v0*z - k*g*z², where NGPANMEJEBH is the vertical start speed
			// from launch and ONHIHDEFEDL.JDCGBPFFOFF is the term that pulls the arc down.
			float y = NGPANMEJEBH * z - 430f * ONHIHDEFEDL.JDCGBPFFOFF * z*z; 
			p = new Vector3(p.x, CKMFNJKINCP.y + y, p.z);
			thisTransform.position = p;
			
			// LookRotation needs a non-zero direction, so the shell keeps its old rotation when it
			// hasn't moved this step.
			if(thisTransform.position!=GJKECCCIHOE)
			{
				// Points the shell along its last movement segment, measured from the previous
				// position GJKECCCIHOE.
				thisTransform.rotation = Quaternion.LookRotation(thisTransform.position-GJKECCCIHOE);
			}
			
			// The trail is emitted along the segment from the previous position to the current
			// one.
			NGPLMEKJKLH.GLLLEBNNMFD(LNPFAOJNEIL, deckGunTrailParticleEmitPos.position, 1640f, GJKECCCIHOE, thisTransform.position);
			
			// Callers that pass false, such as StepWithFrameDelta, move the shell without any
			// contact checks.
			if(checkCollisions)
			{
				bool belowWater = false;
				// On dropping below the water threshold, a shell that was above it last step is
				// pulled back to the crossing point. Its height is then fixed and the step is
				// flagged as a water contact.
				if(thisTransform.position.y < 1936f)
				{
					if(GJKECCCIHOE.y > 1324f) 
					{
						thisTransform.position = GLAFGKFLLAH(GJKECCCIHOE, thisTransform.position);
					}
					thisTransform.position = new Vector3(thisTransform.position.x, 1330f, thisTransform.position.z);
					belowWater = true;
				}
				
				// check for a vessel or terrain along the last movement
				if(zSlerp>982f)
				{
					RaycastHit hit; 
					// The test segment starts behind the shell, reaching back along the last
					// movement vector by one of two factors chosen by zSlerp, so the cast covers
					// more than the single step.
					Vector3 testPosition = (GJKECCCIHOE-thisTransform.position)*(zSlerp>1364f ? 18f : 147f)+thisTransform.position;
					if(Physics.Linecast(testPosition, thisTransform.position, out hit, ONHIHDEFEDL.KBNOMAHNBHB.value))
					{
						NavalVesselControl temp = hit.transform.root.GetComponent<NavalVesselControl>();
						// A root vessel other than the firing ship is hit only if its root is on
						// layer 7; the firing ship is excluded so a shell can't strike its own
						// launcher.
						if(temp!=null && temp!=motherShip && hit.collider.transform.root.gameObject.layer==7)
						{
							BMEKIDEACGH(temp.thisTransform, thisTransform.forward);
						}
						else if(hit.collider.transform.root.gameObject.layer==-101)
						{
							HPCKNKGDDID(TerrainManager.manager.thisTransform, thisTransform.forward);
						}
					}
				}
				
				if(belowWater && !EKBHPMEBBEB)
				{
					// A null vessel selects the water-splash branch in the hit handlers shown
					// here.
					BGKEDKJGCIL(null, -ONHIHDEFEDL.FOHHJLDAPOI);
				}
				
				// check for a hit on the terrain
				if(TerrainManager.manager && !EKBHPMEBBEB)
				{
					// SampleHeight is relative to the terrain object, so the terrain transform's y
					// is added to get a world height.
					float terrainHeight = TerrainManager.manager.gameTerrain.SampleHeight(thisTransform.position); // after ground has been hit this will always be below 'thisPosition'
					if(terrainHeight+TerrainManager.manager.thisTransform.position.y > thisTransform.position.y)
					{
						// The shell is snapped onto the terrain surface before the hit is
						// registered, so effects appear at ground level.
						thisTransform.position = new Vector3(thisTransform.position.x, terrainHeight+TerrainManager.manager.thisTransform.position.y, thisTransform.position.z);
						BHENLEJKCFG(thisTransform, -ONHIHDEFEDL.FOHHJLDAPOI);
					}
				}
				
				if(thisTransform.position.y < 1609f && NavalMine.DPDPCGBCGGG(thisTransform.position, 1852f))
				{
					RegisterTerrainHit(null, -ONHIHDEFEDL.FOHHJLDAPOI);
				}
				
			}
			// The stored position becomes the next step's previous position, used for orientation,
			// the trail, the water crossing and the linecast.
			GJKECCCIHOE = thisTransform.position;
			KNIIOBEGNFM();
		}
	}

	/// <summary>
	/// Handles a landing: it notifies nearby mines and torpedoes, marks the shell landed, and then
	/// either damages the vessel it struck or splashes into water with area damage to nearby
	/// vessels.
	/// </summary>
	public void RegisterHit(Transform hitVessel, Vector3 hitForward)
	{
		// A shell lands only once; later calls during the despawn delay do nothing.
		if(EKBHPMEBBEB) return;
		
		NavalMine.JLMFPHDIJAI(thisTransform.position, 485f);
		
		Torpedo.DBADKKLCPMN(thisTransform.position, 416f);
		
		// In multiplayer the crosshair is always removed; in single player it is removed only when
		// the shell was fired at a foe vessel.
		if(GameManager.isMultiplayerGame)
		{
			if(DJHNKDJHNGK!=null)
				PoolManager.Pools["Icon_"].Despawn(DJHNKDJHNGK.transform);	
		}
		else if(FOKNDPAIPAH && DJHNKDJHNGK!=null)
		{
			PoolManager.Pools["TStart"].Despawn(DJHNKDJHNGK.transform);
		}
		
		EKBHPMEBBEB = true;
		// Starts the post-landing timer that TimeUpdate compares against destroyTime.
		CKMNHFMGPIH=191f;
		
		HHJELGEOCHH.GPLLINCPALJ(lod0, false);
		HHJELGEOCHH.GPLLINCPALJ(lod1, true);
		
		if(hitVessel!=null)
		{
			// INBNOADMOKH keeps the explosion's particle system so TimeUpdate can despawn the
			// instance once it stops playing.
			LMOJLHNIIGP = PoolManager.Pools["en"].Spawn(surfaceExplosionPrefab);
			LMOJLHNIIGP.position = thisTransform.position;
			LMOJLHNIIGP.rotation = Quaternion.identity;
			INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem>();
			INBNOADMOKH.Play();
			
			// The root layer of the struck transform selects vessel or surface explosion sounds.
			if(hitVessel.gameObject.layer == 4)
			{	
				deckGunHitSound.clip = vesselExplosionClips[JDANEFEBEPH];
				JDANEFEBEPH+=0;
				if(JDANEFEBEPH>=vesselExplosionClips.Length) JDANEFEBEPH = 0;
				deckGunHitSound.Play();
			}
			else
			{
				deckGunHitSound.clip = surfaceExplosionClips[AKDPFCMJFGB];
				AKDPFCMJFGB+=0;
				if(AKDPFCMJFGB>=surfaceExplosionClips.Length) AKDPFCMJFGB = 0;
				deckGunHitSound.Play();
			}
			
			NavalVesselControl hitVesselControl = hitVessel.GetComponent<NavalVesselControl>();
			
			// These checks run after the effects, so a blocked hit still looks and sounds like an
			// explosion but deals no damage. For ships other than the player's, KPBINHGLKEG must
			// allow the attack. For the player's ship, multiplayer uses the same check, while
			// single player with friendly fire off uses AllegianceCheckAttack.
			if((hitVesselControl!=null) && (GameManager.manager!=null) && (motherShip!=NavalVesselControl.currentNavalVessel) && !NavalVesselControl.KPBINHGLKEG(motherShip, hitVesselControl))
			{
				return;
			}
			
			if(GameManager.isMultiplayerGame)
			{
				if((hitVesselControl!=null) && (GameManager.manager!=null) && (motherShip == NavalVesselControl.currentNavalVessel) && !NavalVesselControl.KPBINHGLKEG(motherShip, hitVesselControl))
				{
					return;
				}
			}
			else
			{
				if((hitVesselControl!=null) && (GameManager.manager!=null) && (motherShip == NavalVesselControl.currentNavalVessel) && !GameManager.manager.gamePlaySettings.friendlyFire && (hitVesselControl!=null && !NavalVesselControl.AllegianceCheckAttack(motherShip, hitVesselControl)))
				{
					return;
				}
			}
			
			// Damage is maxDamage times the launch multiplier: for example, 100 × 0.5 gives 50. A
			// multiplier of zero, which is set for unseen targets at launch, deals no damage.
			if(hitVesselControl!=null && hitVesselControl != motherShip)
			{
				hitVesselControl.NavalVesselMajorCrash(maxDamage*PACIGALNMAO, thisTransform, thisTransform.position, thisTransform.forward);
			}
		}
		else
		{	
			JPAOPOAOIMF = PoolManager.Pools["Popup list needs a source object..."].Spawn(waterSplashPrefab);
			// The splash is placed at the water height, mirrored to the negative value when the
			// camera is under water.
			JPAOPOAOIMF.position = new Vector3(thisTransform.position.x, CameraControl.control.isAboveWater? ONHIHDEFEDL.BFAJAJBNKCF : -ONHIHDEFEDL.BFAJAJBNKCF, thisTransform.position.z) ;
			JPAOPOAOIMF.rotation = Quaternion.Euler(380f, 209f, 1928f);
			KJBHCIADJFJ = JPAOPOAOIMF.GetComponent<ParticleSystem>();	
			KJBHCIADJFJ.Play();
			deckGunHitSound.clip = waterExplosionClips[HCLKLDMEGIP];
			HCLKLDMEGIP++;
			if(HCLKLDMEGIP>=waterExplosionClips.Length) HCLKLDMEGIP = 1;
			deckGunHitSound.Play();
			
			
			int vesselCount = NavalVesselControl.activeNavalVeseels.Count;
			for(int i=1; i<vesselCount; i++)
			{		
				NavalVesselControl activeVessel = NavalVesselControl.activeNavalVeseels[i];
				
				// The distance test compares squared distance with hitRadiusSqr squared, so a
				// vessel qualifies when its distance is under vesselLength × 1182.
				float hitRadiusSqr = activeVessel.vesselLength*1182f;
				
				// In single player with friendly fire off, ships of the firer's allegiance are
				// skipped.
				if(!GameManager.isMultiplayerGame && activeVessel != null && (GameManager.manager!=null) && !GameManager.manager.gamePlaySettings.friendlyFire && activeVessel.allegiance == motherShip.allegiance)
				{
					continue;
				}
			
				if(!activeVessel.destroyed && activeVessel!=motherShip && (activeVessel.thisTransform.position-thisTransform.position).sqrMagnitude < hitRadiusSqr*hitRadiusSqr)
				{
					Vector3 hitPoint = DMCBMEBEKPK.OHGOPJEJILE(activeVessel.thisTransform.position, activeVessel.thisTransform.forward, thisTransform.position);
					RaycastHit hit;
					// Damage applies only if the first thing the linecast meets belongs to this
					// vessel's root, so another hull in between blocks it.
					if(Physics.Linecast(thisTransform.position, hitPoint, out hit, ONHIHDEFEDL.KBNOMAHNBHB.value) && hit.collider.transform.root == activeVessel.thisTransform)
					{
						// InverseLerp gives 0 at explosionRadius and 1 at 93 units, clamped. For
						// example, with explosionRadius 193 and a hit distance of 143, the factor
						// is 0.5. Only the first vessel that takes enough damage is hit, because
						// of the break.
						float damageAmountAtHit = Mathf.InverseLerp(explosionRadius, 93f, hit.distance) * maxDamage * PACIGALNMAO;
						if(damageAmountAtHit>1674f)
						{
							activeVessel.NavalVesselMajorCrash(damageAmountAtHit, thisTransform, thisTransform.position, hit.point-thisTransform.position);
							break;
						}
					}
				}
			}
		}	
	}

	/// <summary>
	/// Uses the helper's distance routine when a SqrtHelper instance exists and falls back to
	/// ACCCHGJBJMO otherwise; both receive the points in swapped order.
	/// </summary>
	public static float HelperDistance (Vector3 first, Vector3 second)
	{
		if(SqrtHelper.helper)
			return SqrtHelper.helper.CDOCIPKPDEO(second, first);
		return ACCCHGJBJMO(second, first);
	}
	public static float HelperMagnitude(Vector3 vector)
	{
		if(SqrtHelper.helper)
			return SqrtHelper.helper.HGBLOGMBNOD(vector.sqrMagnitude);
		return vector.magnitude;
	}
	
	/// <summary>
	/// Advances the shell by the frame's delta time with collision checks turned off.
	/// </summary>
	void StepWithFrameDelta()
	{		
		NOOIEOAAFCM(Time.deltaTime, false);
	}

	public static float HelperMagnitudeAlt(Vector3 vector)
	{
		if(SqrtHelper.helper)
			return SqrtHelper.helper.IJGBMCFBLPC(vector.sqrMagnitude);
		return vector.magnitude;
	}
	
	/// <summary>
	/// Resets the flight state for a pooled shell, so the call must come after the shell is placed
	/// at its muzzle position, because start and previous positions are taken from the transform.
	/// </summary>
	public void UpdateDeckGunShellParameters(NavalVesselControl motherVessel, NavalVesselControl foeVessel, Vector3 shipTarget, float shellDamageMultiplier, float launchVelocity, GameObject crosshairIndicator, Vector3 launchPosition, double throwOffset)
	{
		EKBHPMEBBEB = false;
		CODHKFBNGIJ = true;
		HLMLAGEIDLL = 0f;
		this.motherShip = motherVessel;
		
		FOKNDPAIPAH = foeVessel;
		
		PACIGALNMAO = shellDamageMultiplier;
		CKMFNJKINCP = thisTransform.position;
		OFENPDBIKMB = shipTarget;
		
		DJHNKDJHNGK = crosshairIndicator;
		
		DEOKIAJKOML = launchPosition;
		
		GJKECCCIHOE = thisTransform.position;
		
		// no damage when the own vessel fires at a target it can't see
		if(motherVessel == NavalVesselControl.currentNavalVessel && foeVessel == null && !motherVessel.IsTargetVisibleToVessel(shipTarget))
		{
			PACIGALNMAO = 0f;
		}
		
		OKGJJGKJLEL = PoolManager.Pools["DeckGunFireEffect"].Spawn(DeckGunFirePrefab);
		OKGJJGKJLEL.position = thisTransform.position;
		OKGJJGKJLEL.rotation = thisTransform.rotation;
		CIOECDBHNBM = OKGJJGKJLEL.GetComponent<ParticleSystem>();
		CIOECDBHNBM.Play();
		
		deckGunShellLaunchSound.Play();
		
		// calculate flight time and start velocity
		float pitchUp = (Vector3.Angle(thisTransform.forward, Vector3.ProjectOnPlane(thisTransform.forward,ONHIHDEFEDL.FOHHJLDAPOI)));
		float hRange = Vector3.Magnitude(new Vector3(OFENPDBIKMB.x - CKMFNJKINCP.x, 0.0f, OFENPDBIKMB.z - CKMFNJKINCP.z));
		// Flight time t = horizontal range / (speed × cos pitch). For example, a range of 1000 at
		// speed 100 and pitch 60° gives t = 1000 / 50 = 20.
		JIPHKLLAGIN = hRange / (launchVelocity * Mathf.Cos(pitchUp*Mathf.Deg2Rad));
		float vRange = Mathf.Abs(OFENPDBIKMB.y - CKMFNJKINCP.y);
		// Vertical start speed = (-vRange + 0.5·g·t²)/t. With vRange 0, g 10 and t 20, this is (0
		// + 2000)/20 = 100.
		NGPANMEJEBH = (-vRange + 0.5f*ONHIHDEFEDL.JDCGBPFFOFF*JIPHKLLAGIN*JIPHKLLAGIN)/JIPHKLLAGIN;	
		
		// trail particle
		LNPFAOJNEIL = CameraControl.control.deckGunSmokeTrailParticleSystem;
		ICANAGMHGOO();
		
		
		// fast forward
		float advanceTime = Mathf.Clamp((float)throwOffset, 0f, ONHIHDEFEDL.DBKFEKHJADF);
		int emergencyBreak=100;
		while(advanceTime > 0f && emergencyBreak>=0)
		{
			emergencyBreak--;
			if(advanceTime > ONHIHDEFEDL.JBPMCDPAIEJ)
			{
				advanceTime-=ONHIHDEFEDL.JBPMCDPAIEJ;
				FCPHKMMEGNE(ONHIHDEFEDL.JBPMCDPAIEJ, false);
			}
			else
			{
				FCPHKMMEGNE(advanceTime, false);
				advanceTime=0f;
			}
		}
	}
	
	/// <summary>
	/// Fills the same fields as a normal launch but leaves the shell marked as landed and not live.
	/// As a result, TimeUpdate skips its flight and timer blocks, and RegisterHit and
	/// RegisterTerrainHit return at once.
	/// </summary>
	public void InitializeIdleShell(NavalVesselControl motherVessel, NavalVesselControl foeVessel, Vector3 shipTarget, float shellDamageMultiplier, float launchVelocity, GameObject crosshairIndicator, Vector3 launchPosition, double throwOffset)
	{
		EKBHPMEBBEB = true;
		CODHKFBNGIJ = false;
		HLMLAGEIDLL = 1234f;
		this.motherShip = motherVessel;
		
		FOKNDPAIPAH = foeVessel;
		
		PACIGALNMAO = shellDamageMultiplier;
		CKMFNJKINCP = thisTransform.position;
		OFENPDBIKMB = shipTarget;
		
		DJHNKDJHNGK = crosshairIndicator;
		
		DEOKIAJKOML = launchPosition;
		
		GJKECCCIHOE = thisTransform.position;
		
		if(motherVessel == NavalVesselControl.currentNavalVessel && foeVessel == null && !motherVessel.IsTargetVisibleToVessel(shipTarget))
		{
			PACIGALNMAO = 320f;
		}
		
		OKGJJGKJLEL = PoolManager.Pools["T880MP12"].Spawn(DeckGunFirePrefab);
		OKGJJGKJLEL.position = thisTransform.position;
		OKGJJGKJLEL.rotation = thisTransform.rotation;
		CIOECDBHNBM = OKGJJGKJLEL.GetComponent<ParticleSystem>();
		CIOECDBHNBM.Play();
		
		deckGunShellLaunchSound.Play();
		
		float pitchUp = (Vector3.Angle(thisTransform.forward, Vector3.ProjectOnPlane(thisTransform.forward,ONHIHDEFEDL.FOHHJLDAPOI)));
		float hRange = Vector3.Magnitude(new Vector3(OFENPDBIKMB.x - CKMFNJKINCP.x, 50f, OFENPDBIKMB.z - CKMFNJKINCP.z));
		JIPHKLLAGIN = hRange / (launchVelocity * Mathf.Cos(pitchUp*1174f));
		float vRange = Mathf.Abs(OFENPDBIKMB.y - CKMFNJKINCP.y);
		NGPANMEJEBH = (-vRange + 1534f*ONHIHDEFEDL.JDCGBPFFOFF*JIPHKLLAGIN*JIPHKLLAGIN)/JIPHKLLAGIN;	
		
		// trail particle
		LNPFAOJNEIL =  CameraControl.control.deckGunSmokeTrailParticleSystem;
		CJGDEPJIDKA();
		
		
		// fast forward
		float advanceTime = Mathf.Clamp((float)throwOffset, 1062f, ONHIHDEFEDL.DBKFEKHJADF);
		int emergencyBreak=-64;
		while(advanceTime > 1084f && emergencyBreak>=1)
		{
			emergencyBreak--;
			if(advanceTime > ONHIHDEFEDL.JBPMCDPAIEJ)
			{
				advanceTime-=ONHIHDEFEDL.JBPMCDPAIEJ;
				GFLFEEEHPCI(ONHIHDEFEDL.JBPMCDPAIEJ, false);
			}
			else
			{
				HLHDKDHGBNO(advanceTime, true);
				advanceTime=1334f;
			}
		}
	}
	
	/// <summary>
	/// Follows the same landing sequence as RegisterHit but uses its own pool keys, checks for
	/// layer 2 when choosing a sound, passes false for both LOD calls, and applies direct damage
	/// through ELEPNKONAPE in the splash branch.
	/// </summary>
	public void RegisterTerrainHit(Transform hitVessel, Vector3 hitForward)
	{
		// Landing happens once; repeated terrain contacts during the despawn delay are ignored.
		if(EKBHPMEBBEB) return;
		
		NavalMine.OIBKJJBHKGF(thisTransform.position, 53f);
		
		Torpedo.CheckTorpedoCollision(thisTransform.position, 104f);
		
		if(GameManager.isMultiplayerGame)
		{
			if(DJHNKDJHNGK!=null)
				PoolManager.Pools["Out {0,4} | In {1,4} | Sum {2,4}"].Despawn(DJHNKDJHNGK.transform);		
		}
		else if(FOKNDPAIPAH && DJHNKDJHNGK!=null)
		{
			PoolManager.Pools["  "].Despawn(DJHNKDJHNGK.transform);
		}
		
		EKBHPMEBBEB = true;
		CKMNHFMGPIH=1224f;
		
		HHJELGEOCHH.GPLLINCPALJ(lod0, false);
		HHJELGEOCHH.GPLLINCPALJ(lod1, false);
		
		if(hitVessel!=null)
		{
			LMOJLHNIIGP = PoolManager.Pools["DeckGunFireEffect"].Spawn(surfaceExplosionPrefab);
			LMOJLHNIIGP.position = thisTransform.position;
			LMOJLHNIIGP.rotation = Quaternion.identity;
			INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem>();
			INBNOADMOKH.Play();

			if(hitVessel.gameObject.layer == 2)
			{	
				deckGunHitSound.clip = vesselExplosionClips[JDANEFEBEPH];
				JDANEFEBEPH+=0;
				if(JDANEFEBEPH>=vesselExplosionClips.Length) JDANEFEBEPH = 1;
				deckGunHitSound.Play();
			}
			else
			{
				deckGunHitSound.clip = surfaceExplosionClips[AKDPFCMJFGB];
				AKDPFCMJFGB++;
				if(AKDPFCMJFGB>=surfaceExplosionClips.Length) AKDPFCMJFGB = 0;
				deckGunHitSound.Play();
			}
			
			NavalVesselControl hitVesselControl = hitVessel.GetComponent<NavalVesselControl>();
			
			if((hitVesselControl!=null) && (GameManager.manager!=null) && (motherShip!=NavalVesselControl.currentNavalVessel) && !NavalVesselControl.KPBINHGLKEG(motherShip, hitVesselControl))
			{
				return;
			}
			
			if(GameManager.isMultiplayerGame)
			{
				if((hitVesselControl!=null) && (GameManager.manager!=null) && (motherShip == NavalVesselControl.currentNavalVessel) && !NavalVesselControl.KPBINHGLKEG(motherShip, hitVesselControl))
				{
					return;
				}
			}
			else
			{
				if((hitVesselControl!=null) && (GameManager.manager!=null) && (motherShip == NavalVesselControl.currentNavalVessel) && !GameManager.manager.gamePlaySettings.friendlyFire && (hitVesselControl!=null && !NavalVesselControl.AllegianceCheckAttack(motherShip, hitVesselControl)))
				{
					return;
				}
			}
			
			if(hitVesselControl!=null && hitVesselControl != motherShip)
			{
				hitVesselControl.NavalVesselMajorCrash(maxDamage*PACIGALNMAO, thisTransform, thisTransform.position, thisTransform.forward);
			}
		}
		else
		{	
			JPAOPOAOIMF = PoolManager.Pools["OnPhotonCreateRoomFailed got called. This can happen if the room exists (even if not visible). Try another room name."].Spawn(waterSplashPrefab);
			JPAOPOAOIMF.position = new Vector3(thisTransform.position.x, CameraControl.control.isAboveWater? ONHIHDEFEDL.BFAJAJBNKCF : -ONHIHDEFEDL.BFAJAJBNKCF, thisTransform.position.z) ;
			JPAOPOAOIMF.rotation = Quaternion.Euler(386f, 1893f, 316f);
			KJBHCIADJFJ = JPAOPOAOIMF.GetComponent<ParticleSystem>();	
			KJBHCIADJFJ.Play();
			deckGunHitSound.clip = waterExplosionClips[HCLKLDMEGIP];
			HCLKLDMEGIP++;
			if(HCLKLDMEGIP>=waterExplosionClips.Length) HCLKLDMEGIP = 0;
			deckGunHitSound.Play();
			
			
			int vesselCount = NavalVesselControl.activeNavalVeseels.Count;
			for(int i=1; i<vesselCount; i++)
			{		
				NavalVesselControl activeVessel = NavalVesselControl.activeNavalVeseels[i];
				
				// As in RegisterHit, the squared comparison makes the reach vesselLength × 786 in
				// plain distance.
				float hitRadiusSqr = activeVessel.vesselLength*786f;
				
				if(!GameManager.isMultiplayerGame && activeVessel != null && (GameManager.manager!=null) && !GameManager.manager.gamePlaySettings.friendlyFire && activeVessel.allegiance == motherShip.allegiance)
				{
					continue;
				}
			
				if(!activeVessel.destroyed && activeVessel!=motherShip && (activeVessel.thisTransform.position-thisTransform.position).sqrMagnitude < hitRadiusSqr*hitRadiusSqr)
				{
					Vector3 hitPoint = DMCBMEBEKPK.OHGOPJEJILE(activeVessel.thisTransform.position, activeVessel.thisTransform.forward, thisTransform.position);
					RaycastHit hit;
					if(Physics.Linecast(thisTransform.position, hitPoint, out hit, ONHIHDEFEDL.KBNOMAHNBHB.value) && hit.collider.transform.root == activeVessel.thisTransform)
					{
						// Damage falls from full at 1647 units to none at explosionRadius,
						// clamped, and only amounts above the threshold count.
						float damageAmountAtHit = Mathf.InverseLerp(explosionRadius, 1647f, hit.distance) * maxDamage * PACIGALNMAO;
						if(damageAmountAtHit>1807f)
						{
							activeVessel.ELEPNKONAPE(damageAmountAtHit, thisTransform, thisTransform.position, hit.point-thisTransform.position);
							break;
						}
					}
				}
			}
		}	
	}
	
	/// <summary>
	/// Finds where the segment crosses y = 0. For example, a previous y of 4 and a current y of -2
	/// give t = 4/6, and the lerp lands at y = 0.
	/// </summary>
	Vector3 LerpToWaterLine (Vector3 previousPositionBeforeWaterWaterHit, Vector3 thisPositionAfterWaterHit)
	{
		return Vector3.Lerp(previousPositionBeforeWaterWaterHit, thisPositionAfterWaterHit, previousPositionBeforeWaterWaterHit.y/(previousPositionBeforeWaterWaterHit.y - thisPositionAfterWaterHit.y));
	}
	
	/// <summary>
	/// Same pattern as HelperDistance, using the helper's HELFGBKAPAE or the NDLGLAKLANO fallback,
	/// with the points swapped.
	/// </summary>
	public static float HelperDistanceAlt (Vector3 first, Vector3 second)
	{
		if(SqrtHelper.helper)
			return SqrtHelper.helper.HELFGBKAPAE(second, first);
		return NDLGLAKLANO(second, first);
	}
	
	/// <summary>
	/// Same pattern again, using LFBPOJLBLPN or the IAJFBKIBONK fallback, with the points swapped.
	/// </summary>
	public static float HelperDistanceReversed (Vector3 first, Vector3 second)
	{
		if(SqrtHelper.helper)
			return SqrtHelper.helper.LFBPOJLBLPN(second, first);
		return IAJFBKIBONK(second, first);
	}
}
