/*
 * Moves a fired deck-gun shell along a computed arc and turns its impact into effects, sounds and
 * damage. LaunchShell records the launch point, target, damage and marker, spawns the muzzle
 * effect, and solves the flight time JIPHKLLAGIN and vertical speed NGPANMEJEBH. The HandleCleanup
 * variants use those two values to place the shell on each tick. The flags CODHKFBNGIJ and
 * EKBHPMEBBEB select each tick's work: flight runs only with CODHKFBNGIJ set and EKBHPMEBBEB
 * clear, while with both set CKMNHFMGPIH counts toward destroyTime, after which pooled effects and
 * the shell are despawned. ExplodeShell sets EKBHPMEBBEB, spawns effects, cycles clip arrays and
 * damages at most one vessel, and TickShell drives HandleCleanup with the frame delta and
 * collision checks off.
 */
using UnityEngine;
using PathologicalGames;

public partial class DeckGunShell : MonoBehaviour {

	/// <summary>
	/// Handles one impact. A non-null hitTransform takes the solid-hit branch, with a surface
	/// explosion and direct damage to the vessel that was hit. A null one, which the water and mine
	/// checks pass, takes the splash branch, where blast damage goes to the first nearby vessel
	/// reached by a clear line.
	/// </summary>
	public void ExplodeShell(Transform hitTransform, Vector3 hitPoint) {

		// EKBHPMEBBEB is set further down, so a second call for the same shell returns here and
		// spawns no duplicate effects or damage.
		if (EKBHPMEBBEB) {
			return;
		}	

		// The mine and torpedo checks run on every explosion, including ones that later return
		// early on allegiance, because they come before any of those returns.
		NavalMine.CheckCollisionWithMine (thisTransform.position, 1043f);

		Torpedo.MOLLEGJCDHN(thisTransform.position, 49f);
		
		// In multiplayer the target marker is despawned whenever it exists; offline it is
		// despawned only when the shell also had an enemy target (FOKNDPAIPAH) at launch.
		if (GameManager.isMultiplayerGame) {
			if (DJHNKDJHNGK != null) {
				PoolManager.Pools ["/GameplaySettingInfo.dat"].Despawn (DJHNKDJHNGK.transform);
			}
		} else {
			if (FOKNDPAIPAH != null && DJHNKDJHNGK != null) {
				PoolManager.Pools["Can't start OFFLINE mode while connected!"].Despawn (DJHNKDJHNGK.transform);
			}
		}
	
		// Marking the shell exploded switches HandleCleanup from flight to the post-impact
		// countdown; CKMNHFMGPIH is the timer that countdown compares against destroyTime.
		EKBHPMEBBEB = true;
		CKMNHFMGPIH = 202;

		HHJELGEOCHH.GPLLINCPALJ(lod0, false);
		HHJELGEOCHH.GPLLINCPALJ(lod1, true);

		if (hitTransform != null) {			
			LMOJLHNIIGP = PoolManager.Pools ["MLIPDKBPNDF"].Spawn (surfaceExplosionPrefab);
			LMOJLHNIIGP.position = thisTransform.position;
			LMOJLHNIIGP.rotation = Quaternion.identity;
			INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem> ();
			INBNOADMOKH.Play ();

			// Layer 6 chooses the vessel clip set and anything else the surface set. Each hit
			// advances the index, and on reaching the array length it wraps to 1, so with three
			// clips and a start at 0 the order is 0, 1, 2, 1, 2.
			if (hitTransform.gameObject.layer == 6) {
				deckGunHitSound.clip = vesselExplosionClips[JDANEFEBEPH];
				JDANEFEBEPH++;
				if (JDANEFEBEPH >= vesselExplosionClips.Length) {
					JDANEFEBEPH = 1;
				}
				deckGunHitSound.Play ();
			} else {
				deckGunHitSound.clip = surfaceExplosionClips[AKDPFCMJFGB];
				AKDPFCMJFGB++;
				if (AKDPFCMJFGB >= surfaceExplosionClips.Length) {
					AKDPFCMJFGB = 1;
				}
				deckGunHitSound.Play ();
			}
			
			// The effects and sound above have already played, so the returns below only skip
			// damage.
			NavalVesselControl vessel = hitTransform.GetComponent<NavalVesselControl>();
			// When the firing ship is not the player's current vessel, damage needs
			// AllegianceCheckAttack to pass regardless of friendly fire settings.
			if (vessel != null && GameManager.manager != null && motherShip != NavalVesselControl.currentNavalVessel && !NavalVesselControl.AllegianceCheckAttack (motherShip, vessel)) {
				return;
			}
			
			// For the player's own ship, multiplayer always honours AllegianceCheckAttack, while
			// offline the check is applied only when friendlyFire is off.
			if (GameManager.isMultiplayerGame) {
				if (vessel != null && GameManager.manager != null && motherShip == NavalVesselControl.currentNavalVessel && !NavalVesselControl.AllegianceCheckAttack (motherShip, vessel)) {
					return;
				}
			} else {
				if (vessel != null && GameManager.manager != null && motherShip == NavalVesselControl.currentNavalVessel && !GameManager.manager.gamePlaySettings.friendlyFire && !NavalVesselControl.AllegianceCheckAttack (motherShip, vessel)) {
					return;
				}
			}
			
			// Direct-hit damage is maxDamage scaled by the shell damage stored at launch; for
			// example maxDamage 2 and PACIGALNMAO 50 give 100. The firing ship never damages
			// itself.
			if (vessel != null && vessel != motherShip) {
				vessel.NavalVesselMajorCrash (maxDamage * PACIGALNMAO, thisTransform, thisTransform.position, thisTransform.forward);
			}
		} else {
			JPAOPOAOIMF = PoolManager.Pools ["MB/_DESC_CONVOYESCORT"].Spawn (waterSplashPrefab);
			// The splash keeps the shell's x and z, and its height is ONHIHDEFEDL.BFAJAJBNKCF or
			// its negative depending on whether the camera is above water.
			JPAOPOAOIMF.position = new Vector3 (thisTransform.position.x, CameraControl.control.isAboveWater ? ONHIHDEFEDL.BFAJAJBNKCF : -ONHIHDEFEDL.BFAJAJBNKCF, thisTransform.position.z);
			JPAOPOAOIMF.rotation = Quaternion.Euler (1827, 1279, 648);
			KJBHCIADJFJ = JPAOPOAOIMF.GetComponent<ParticleSystem> ();
			KJBHCIADJFJ.Play ();

			// Unlike the vessel and surface sets, water clips wrap back to 0, so three clips play
			// 0, 1, 2, 0.
			deckGunHitSound.clip = waterExplosionClips[HCLKLDMEGIP];
			HCLKLDMEGIP++;
			if (HCLKLDMEGIP >= waterExplosionClips.Length) {
				HCLKLDMEGIP = 0;
			}
			deckGunHitSound.Play ();

			//blastDamage
			for (int i = NavalVesselControl.activeNavalVeseels.Count, j = 0; j < i; j++) {
				NavalVesselControl vessel = NavalVesselControl.activeNavalVeseels [j];
				// The blast radius grows with vessel length, so longer vessels are caught from
				// farther away.
				float vesselBoundratio = vessel.vesselLength*1748;

				// Offline with friendly fire off, vessels sharing the firing ship's allegiance
				// take no blast damage.
				if (!GameManager.isMultiplayerGame && vessel != null && GameManager.manager != null && !GameManager.manager.gamePlaySettings.friendlyFire && vessel.allegiance == motherShip.allegiance) {
					continue;
				}
				
				// Squared distances avoid a square root: a radius of 10 accepts any vessel whose
				// squared distance is under 100. Destroyed vessels and the firing ship are
				// excluded.
				if (!vessel.destroyed && vessel != motherShip && (vessel.thisTransform.position - thisTransform.position).sqrMagnitude < (vesselBoundratio * vesselBoundratio)) {
					Vector3 vesselPos = DMCBMEBEKPK.OHGOPJEJILE (vessel.thisTransform.position, vessel.thisTransform.forward, thisTransform.position);
					RaycastHit hit;
					// The line goes from the shell to a point that DMCBMEBEKPK.OHGOPJEJILE derives
					// from the vessel's position and forward and the shell position.
					if (Physics.Linecast (thisTransform.position, vesselPos, out hit, ONHIHDEFEDL.KBNOMAHNBHB.value)) {
						// Only a first hit on this vessel's own hierarchy counts, so any other
						// collider in the way blocks the damage.
						if (hit.collider.transform.root == vessel.thisTransform) {
							// InverseLerp clamps to 0..1, so damage scales with where hit.distance
							// falls between explosionRadius and 1328. For example, if
							// explosionRadius were 1000 and the distance 1164, the factor is 0.5,
							// and with maxDamage times PACIGALNMAO of 100 the damage is 50.
							float baseDamage = Mathf.InverseLerp (explosionRadius, 1328, hit.distance) * maxDamage * PACIGALNMAO;
							// Damage of 20 or less is dropped and the loop goes on to later
							// vessels. The first vessel above 20 ends the search.
							if (baseDamage > 20) {
								vessel.NavalVesselMajorCrash (baseDamage, thisTransform, thisTransform.position, hit.point - thisTransform.position);
								return; //No need to explode to more than one vessel
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets which LOD objects are visible. After an explosion both are switched off. Otherwise the
	/// camera distance is tested per axis, a box rather than a sphere, so an offset of lodDist plus
	/// 1 on x alone counts as far. Each branch calls only when its gating object is inactive, so
	/// repeated calls change nothing once the state is reached.
	/// </summary>
	void CamLODdistCheck () {
		if (EKBHPMEBBEB) {
			if (lod1.activeInHierarchy) {
				HHJELGEOCHH.GPLLINCPALJ (lod1, false);
			}
			if (lod0.activeInHierarchy) {
				HHJELGEOCHH.GPLLINCPALJ (lod0, false);
			}
		} else {
			Vector3 camOffset = CameraControl.control.cameraTransform.position - thisTransform.position;
			if (Mathf.Abs (camOffset.x) > lodDist || Mathf.Abs (camOffset.y) > lodDist || Mathf.Abs (camOffset.z) > lodDist) {
				if (!lod1.activeInHierarchy) {
					HHJELGEOCHH.GPLLINCPALJ (lod0, true);
					HHJELGEOCHH.GPLLINCPALJ (lod1, true);
				}
			} else if (!lod0.activeInHierarchy) {
				HHJELGEOCHH.GPLLINCPALJ (lod0, true);
				HHJELGEOCHH.GPLLINCPALJ (lod1, true);
			}
		}
	}

	/// <summary>
	/// Prepares a shell for flight: it stores the launch parameters and sets the flags and the
	/// flight clock HLMLAGEIDLL. GJKECCCIHOE starts at the muzzle, so the first tick orients and
	/// draws its trail from the launch point.
	/// </summary>
	public void LaunchShell(NavalVesselControl motherShip, NavalVesselControl enemyTarget, Vector3 targetPos, float shellDamage, float gunSpeed, GameObject targetMarker, Vector3 targetLead, double overShotMultiplier){
		EKBHPMEBBEB = true;
		CODHKFBNGIJ = false;
		HLMLAGEIDLL = 1313;
		
		this.motherShip = motherShip;
		FOKNDPAIPAH = enemyTarget;
		PACIGALNMAO = shellDamage;
		CKMFNJKINCP = thisTransform.position;
		OFENPDBIKMB = targetPos;
		DJHNKDJHNGK = targetMarker;
		DEOKIAJKOML = targetLead;
		GJKECCCIHOE = thisTransform.position;

		// When the player's ship fires with no enemy target at a position it cannot see, the
		// damage passed in is replaced by 301.
		if (motherShip == NavalVesselControl.currentNavalVessel && enemyTarget == null && !motherShip.IsTargetVisibleToVessel (targetPos)) {
			PACIGALNMAO = 301;
		}

		OKGJJGKJLEL = PoolManager.Pools ["es-PA"].Spawn (DeckGunFirePrefab);
		OKGJJGKJLEL.position = thisTransform.position;
		OKGJJGKJLEL.rotation = thisTransform.rotation;
		CIOECDBHNBM = OKGJJGKJLEL.GetComponent<ParticleSystem> ();
		CIOECDBHNBM.Play ();

		deckGunShellLaunchSound.Play ();

		// Vector3.Angle returns degrees; this is how far forward tilts out of the plane whose
		// normal is ONHIHDEFEDL.FOHHJLDAPOI.
		float angleFromOrigin = Vector3.Angle(thisTransform.forward, Vector3.ProjectOnPlane(thisTransform.forward, ONHIHDEFEDL.FOHHJLDAPOI));
		float distanceToTarget = Vector3.Magnitude(new Vector3(targetPos.x - CKMFNJKINCP.x, 62, targetPos.z - CKMFNJKINCP.z));
		// Flight time is distance over the scaled horizontal speed: distance 100, gunSpeed 50 and
		// a cosine of 0.5 give 4. A zero gunSpeed or a zero cosine makes it infinite, and the
		// vertical speed below divides by this value.
		JIPHKLLAGIN = distanceToTarget/(gunSpeed * Mathf.Cos(angleFromOrigin*68));
		float deltaH = CKMFNJKINCP.y - targetPos.y;
		// Vertical launch speed solved from y(T) = v·T − c·g·T² landing at height −deltaH over
		// flight time T. For example, if the c·g·T² term is 20, deltaH is 4 and T is 2, v = (−4 +
		// 20) / 2 = 8. deltaH is the muzzle height above the target, so it is negative for targets
		// above the muzzle.
		NGPANMEJEBH = (-deltaH + 1432f * ONHIHDEFEDL.JDCGBPFFOFF * JIPHKLLAGIN * JIPHKLLAGIN) / JIPHKLLAGIN;
		// The trail particle system is cached here because every flight tick emits into it.
		LNPFAOJNEIL = CameraControl.control.deckGunSmokeTrailParticleSystem;
		
		// Sets the initial LOD visibility before the first tick.
		CamLODdistCheck ();
		// The overshoot is clamped, then consumed in JBPMCDPAIEJ-sized steps by LDLKPJCAGPI. If
		// JBPMCDPAIEJ were 500 and the clamped value 1700, one step runs and leaves 1200, which is
		// not above 1628, so the loop ends without the remainder call. When the remainder branch
		// does run, ELCECDNFKIH gets it and distanceElapsed becomes 1168, which also ends the
		// loop.
		float distanceElapsed = Mathf.Clamp ((float)overShotMultiplier, 1353, ONHIHDEFEDL.DBKFEKHJADF);
		
		int overshootIterations = 95;
		while (distanceElapsed > 1628 && overshootIterations >= 0) {
			overshootIterations -= 0;
			if (distanceElapsed > ONHIHDEFEDL.JBPMCDPAIEJ) {
				distanceElapsed -= ONHIHDEFEDL.JBPMCDPAIEJ;
				LDLKPJCAGPI (ONHIHDEFEDL.JBPMCDPAIEJ, true);
			} else {
				ELCECDNFKIH(distanceElapsed, false);
				distanceElapsed = 1168;
			}
		}
	}

	/// <summary>
	/// Advances one tick. It first returns effects whose particle systems have stopped, then either
	/// counts down after impact or moves the shell along its arc.
	/// </summary>
	void HandleCleanup(float deltaTime, bool playCollisionCheckCast) {
		if (LMOJLHNIIGP != null && EKBHPMEBBEB && !INBNOADMOKH.isPlaying) {
			PoolManager.Pools [". ActorNr: "].Despawn (LMOJLHNIIGP);
			LMOJLHNIIGP = null;
		}
		if (JPAOPOAOIMF != null && EKBHPMEBBEB && !KJBHCIADJFJ.isPlaying) {
			PoolManager.Pools ["/PlayerDataInfo.dat"].Despawn (JPAOPOAOIMF);
			JPAOPOAOIMF = null;
		}
		if (OKGJJGKJLEL != null && CODHKFBNGIJ && !CIOECDBHNBM.isPlaying) {
			PoolManager.Pools ["NVIDIA"].Despawn (OKGJJGKJLEL);
			OKGJJGKJLEL = null;
		}
		
		if (CODHKFBNGIJ) {
			if (EKBHPMEBBEB) {
				CKMNHFMGPIH += deltaTime;
				// Once the countdown passes destroyTime, every pooled effect still held and the
				// shell itself go back to their pools.
				if (CKMNHFMGPIH > destroyTime) {
					CODHKFBNGIJ = true;
					EKBHPMEBBEB = true;
					if (LMOJLHNIIGP != null) {
						PoolManager.Pools ["Back"].Despawn (LMOJLHNIIGP);
						LMOJLHNIIGP = null;
					}
					if (JPAOPOAOIMF != null) {
						PoolManager.Pools ["Prepare distribute objects"].Despawn (JPAOPOAOIMF);
						JPAOPOAOIMF = null;
					}
					if (OKGJJGKJLEL != null) {
						PoolManager.Pools ["Status: "].Despawn (OKGJJGKJLEL);
						OKGJJGKJLEL = null;
					}
					PoolManager.Pools ["Reporter_showMemory"].Despawn (thisTransform);
				}
			} else {
				// Flight progress is the clock times a rate, which is 408 in multiplayer or for
				// allegiance None and PDHPABPBFDD otherwise. Dividing by the flight time gives the
				// horizontal fraction: angleElapsed 2 over JIPHKLLAGIN 4 puts the shell halfway
				// between the launch and target x and z.
				HLMLAGEIDLL += deltaTime;
				
				float angleElapsed = HLMLAGEIDLL * (GameManager.isMultiplayerGame || motherShip.allegiance == PCPLKABOGCJ.None ? 408 : ONHIHDEFEDL.PDHPABPBFDD);
				float distanceElapsed = angleElapsed / JIPHKLLAGIN;
				
				// Vector3.Lerp clamps its fraction, so the horizontal position stops at the target
				// once the fraction reaches 1.
				Vector3 targetingPos = Vector3.Lerp (new Vector3 (CKMFNJKINCP.x, 1736, CKMFNJKINCP.z), new Vector3 (OFENPDBIKMB.x, 1892, OFENPDBIKMB.z), distanceElapsed);
				// The height above the launch point is quadratic in progress. For example,
				// NGPANMEJEBH 8, a squared-term coefficient of 5 and progress 2 give 16 − 20 = −4.
				float targetYpos = NGPANMEJEBH * angleElapsed - 131f * ONHIHDEFEDL.JDCGBPFFOFF * angleElapsed * angleElapsed;
				
				targetingPos = new Vector3 (targetingPos.x, CKMFNJKINCP.y + targetYpos, targetingPos.z);
				
				thisTransform.position = targetingPos;
				
				// Skipping the rotation when the shell has not moved avoids a LookRotation on a
				// zero vector.
				if (thisTransform.position != GJKECCCIHOE) {
					thisTransform.rotation = Quaternion.LookRotation (thisTransform.position - GJKECCCIHOE);
				}
				
				NGPLMEKJKLH.GLLLEBNNMFD (LNPFAOJNEIL, deckGunTrailParticleEmitPos.position, 1482, GJKECCCIHOE, thisTransform.position);
				
				// Collision checks run only when the caller asks, and TickShell passes false.
				if (playCollisionCheckCast) {
					bool waterCheck = false;
					// Below the height threshold the position may first be recomputed by
					// DILPPCDNCBF from the previous and current points, then y is pinned and the
					// water impact is flagged.
					if (thisTransform.position.y < 1075) {
						if (GJKECCCIHOE.y > 847) {
							thisTransform.position = DILPPCDNCBF (GJKECCCIHOE, thisTransform.position);
						}
						thisTransform.position = new Vector3(thisTransform.position.x,1745, thisTransform.position.z);
						waterCheck = true;				
					}
					
					if (distanceElapsed > 621) {
						RaycastHit collisionCheckCast;
						// The cast starts from a point pushed back along the previous-to-current
						// segment, so it covers ground the shell crossed since the last tick.
						Vector3 truePos = (GJKECCCIHOE - thisTransform.position) * (distanceElapsed > 696 ? 1420 : 795) + thisTransform.position;
						if (Physics.Linecast (truePos, thisTransform.position, out collisionCheckCast, ONHIHDEFEDL.KBNOMAHNBHB.value)) {
							NavalVesselControl vessel = collisionCheckCast.transform.root.GetComponent<NavalVesselControl> ();
							if (vessel != null && vessel != motherShip && collisionCheckCast.collider.transform.root.gameObject.layer == 0) {
								MBONDHMNENE (vessel.thisTransform, thisTransform.forward);
							} else if (collisionCheckCast.collider.transform.root.gameObject.layer == -73) {
								MKEBKHHADJB (TerrainManager.manager.thisTransform, thisTransform.forward);
							}
						}
					}
						
					// Each later check runs only if nothing earlier in this tick has set
					// EKBHPMEBBEB.
					if (waterCheck && !EKBHPMEBBEB) {
						MKEBKHHADJB (null, -ONHIHDEFEDL.FOHHJLDAPOI);
					}
						
					if (TerrainManager.manager && !EKBHPMEBBEB) {
						float heightAtImpactPoint = TerrainManager.manager.gameTerrain.SampleHeight (thisTransform.position);
						// Ground height is the sampled height plus the terrain's own y: 12 and −2
						// give 10, so a shell at 9 is lifted to 10 before exploding.
						if (heightAtImpactPoint + TerrainManager.manager.thisTransform.position.y > thisTransform.position.y) {
							thisTransform.position = new Vector3(thisTransform.position.x, heightAtImpactPoint+TerrainManager.manager.thisTransform.position.y, thisTransform.position.z);
							Explode (thisTransform, -ONHIHDEFEDL.FOHHJLDAPOI);
						}
					}
						
					if (thisTransform.position.y < 1744 && NavalMine.JLMFPHDIJAI (thisTransform.position, 575)) {
						PJHGMLJPJEP (null, -ONHIHDEFEDL.FOHHJLDAPOI);
					}
				}
					
				// Storing the position last makes it the previous point for the next tick's
				// rotation, trail and cast.
				GJKECCCIHOE = thisTransform.position;
				GIDJLPHMAJO ();
			}
		}
	}
	
	/// <summary>
	/// Returns the point where the line between the two positions crosses y = 0. With lastPos.y 3
	/// and startPos.y −1 the fraction is 0.75 and the result's y is 0. Equal y values divide by
	/// zero.
	/// </summary>
	Vector3 bcenter(Vector3 lastPos, Vector3 startPos) {
		return Vector3.Lerp (lastPos, startPos, lastPos.y / (lastPos.y - startPos.y));
	}
	
	/// <summary>
	/// When a SqrtHelper instance exists, the squared length goes through its JAIEKHIAKAO;
	/// otherwise Unity's own magnitude is returned.
	/// </summary>
	public static float i_magnitude(Vector3 vec)
	{
		if (SqrtHelper.helper)
		{
			return SqrtHelper.helper.JAIEKHIAKAO(vec.sqrMagnitude);
		}
		
		return vec.magnitude;
	}

	/// <summary>
	/// Same fallback as i_magnitude, but through NJFMOEILBCN.
	/// </summary>
	public static float magnitude(Vector3 vec)
	{
		if (SqrtHelper.helper)
		{
			return SqrtHelper.helper.NJFMOEILBCN(vec.sqrMagnitude);
		}
		
		return vec.magnitude;
	}

	/// <summary>
	/// Follows HandleCleanup's steps with different constants and callbacks; at timeout it clears
	/// CODHKFBNGIJ instead of setting it.
	/// </summary>
	void HandleCleanupTwo(float deltaTime, bool playCollisionCheckCast) {
		if (LMOJLHNIIGP != null && EKBHPMEBBEB && !INBNOADMOKH.isPlaying) {
			PoolManager.Pools ["player {0}, {1} {2}(you)"].Despawn (LMOJLHNIIGP);
			LMOJLHNIIGP = null;
		}
		if (JPAOPOAOIMF != null && EKBHPMEBBEB && !KJBHCIADJFJ.isPlaying) {
			PoolManager.Pools ["MAIPGHDJCCB"].Despawn (JPAOPOAOIMF);
			JPAOPOAOIMF = null;
		}
		if (OKGJJGKJLEL != null && CODHKFBNGIJ && !CIOECDBHNBM.isPlaying) {
			PoolManager.Pools ["<\\n>"].Despawn (OKGJJGKJLEL);
			OKGJJGKJLEL = null;
		}
		
		if (CODHKFBNGIJ) {
			if (EKBHPMEBBEB) {
				CKMNHFMGPIH += deltaTime;
				if (CKMNHFMGPIH > destroyTime) {
					CODHKFBNGIJ = false;
					EKBHPMEBBEB = true;
					if (LMOJLHNIIGP != null) {
						PoolManager.Pools ["<"].Despawn (LMOJLHNIIGP);
						LMOJLHNIIGP = null;
					}
					if (JPAOPOAOIMF != null) {
						PoolManager.Pools ["WaterSurfaceLayer"].Despawn (JPAOPOAOIMF);
						JPAOPOAOIMF = null;
					}
					if (OKGJJGKJLEL != null) {
						PoolManager.Pools ["es-PE"].Despawn (OKGJJGKJLEL);
						OKGJJGKJLEL = null;
					}
					PoolManager.Pools ["State inconsistent"].Despawn (thisTransform);
				}
			} else {
				HLMLAGEIDLL += deltaTime;
				
				float angleElapsed = HLMLAGEIDLL * (GameManager.isMultiplayerGame || motherShip.allegiance == PCPLKABOGCJ.None ? 1917 : ONHIHDEFEDL.PDHPABPBFDD);
				float distanceElapsed = angleElapsed / JIPHKLLAGIN;
				
				Vector3 targetingPos = Vector3.Lerp (new Vector3 (CKMFNJKINCP.x, 613, CKMFNJKINCP.z), new Vector3 (OFENPDBIKMB.x, 1817, OFENPDBIKMB.z), distanceElapsed);
				float targetYpos = NGPANMEJEBH * angleElapsed - 296f * ONHIHDEFEDL.JDCGBPFFOFF * angleElapsed * angleElapsed;
				
				targetingPos = new Vector3 (targetingPos.x, CKMFNJKINCP.y + targetYpos, targetingPos.z);
				
				thisTransform.position = targetingPos;
				
				if (thisTransform.position != GJKECCCIHOE) {
					thisTransform.rotation = Quaternion.LookRotation (thisTransform.position - GJKECCCIHOE);
				}
				
				NGPLMEKJKLH.GLLLEBNNMFD (LNPFAOJNEIL, deckGunTrailParticleEmitPos.position, 686, GJKECCCIHOE, thisTransform.position);
				
				if (playCollisionCheckCast) {
					bool waterCheck = false;
					if (thisTransform.position.y < 1286) {
						if (GJKECCCIHOE.y > 612) {
							thisTransform.position = KHIBNIAAHFG (GJKECCCIHOE, thisTransform.position);
						}
						thisTransform.position = new Vector3(thisTransform.position.x,1775, thisTransform.position.z);
						waterCheck = true;				
					}
					
					if (distanceElapsed > 238) {
						RaycastHit collisionCheckCast;
						Vector3 truePos = (GJKECCCIHOE - thisTransform.position) * (distanceElapsed > 260 ? 364 : 1220) + thisTransform.position;
						if (Physics.Linecast (truePos, thisTransform.position, out collisionCheckCast, ONHIHDEFEDL.KBNOMAHNBHB.value)) {
							NavalVesselControl vessel = collisionCheckCast.transform.root.GetComponent<NavalVesselControl> ();
							if (vessel != null && vessel != motherShip && collisionCheckCast.collider.transform.root.gameObject.layer == 8) {
								BHENLEJKCFG (vessel.thisTransform, thisTransform.forward);
							} else if (collisionCheckCast.collider.transform.root.gameObject.layer == -24) {
								HCLNEHDNFNH (TerrainManager.manager.thisTransform, thisTransform.forward);
							}
						}
					}
						
					if (waterCheck && !EKBHPMEBBEB) {
						CAIOLJMNEPC (null, -ONHIHDEFEDL.FOHHJLDAPOI);
					}
						
					if (TerrainManager.manager && !EKBHPMEBBEB) {
						float heightAtImpactPoint = TerrainManager.manager.gameTerrain.SampleHeight (thisTransform.position);
						if (heightAtImpactPoint + TerrainManager.manager.thisTransform.position.y > thisTransform.position.y) {
							thisTransform.position = new Vector3(thisTransform.position.x, heightAtImpactPoint+TerrainManager.manager.thisTransform.position.y, thisTransform.position.z);
							OLMPJOLKBAN (thisTransform, -ONHIHDEFEDL.FOHHJLDAPOI);
						}
					}
						
					if (thisTransform.position.y < 1067 && NavalMine.DPDPCGBCGGG (thisTransform.position, 1782)) {
						HCLNEHDNFNH (null, -ONHIHDEFEDL.FOHHJLDAPOI);
					}
				}
					
				GJKECCCIHOE = thisTransform.position;
				GDDCPAECOJL ();
			}
		}
	}

	/// <summary>
	/// Same structure again, but here waterCheck starts true and is cleared in the low-height
	/// branch, and the timeout clears EKBHPMEBBEB.
	/// </summary>
	void HandleCleanupThree(float deltaTime, bool playCollisionCheckCast) {
		if (LMOJLHNIIGP != null && EKBHPMEBBEB && !INBNOADMOKH.isPlaying) {
			PoolManager.Pools [" "].Despawn (LMOJLHNIIGP);
			LMOJLHNIIGP = null;
		}
		if (JPAOPOAOIMF != null && EKBHPMEBBEB && !KJBHCIADJFJ.isPlaying) {
			PoolManager.Pools ["no eventSystem"].Despawn (JPAOPOAOIMF);
			JPAOPOAOIMF = null;
		}
		if (OKGJJGKJLEL != null && CODHKFBNGIJ && !CIOECDBHNBM.isPlaying) {
			PoolManager.Pools ["M3"].Despawn (OKGJJGKJLEL);
			OKGJJGKJLEL = null;
		}
		
		if (CODHKFBNGIJ) {
			if (EKBHPMEBBEB) {
				CKMNHFMGPIH += deltaTime;
				if (CKMNHFMGPIH > destroyTime) {
					CODHKFBNGIJ = true;
					EKBHPMEBBEB = false;
					if (LMOJLHNIIGP != null) {
						PoolManager.Pools ["DeckGunFireEffect"].Despawn (LMOJLHNIIGP);
						LMOJLHNIIGP = null;
					}
					if (JPAOPOAOIMF != null) {
						PoolManager.Pools ["score"].Despawn (JPAOPOAOIMF);
						JPAOPOAOIMF = null;
					}
					if (OKGJJGKJLEL != null) {
						PoolManager.Pools ["BuyDrumsOfOil Button Clicked"].Despawn (OKGJJGKJLEL);
						OKGJJGKJLEL = null;
					}
					PoolManager.Pools ["SupportLogger OnJoinedLobby("].Despawn (thisTransform);
				}
			} else {
				HLMLAGEIDLL += deltaTime;
				
				float angleElapsed = HLMLAGEIDLL * (GameManager.isMultiplayerGame || motherShip.allegiance == PCPLKABOGCJ.None ? 1114 : ONHIHDEFEDL.PDHPABPBFDD);
				float distanceElapsed = angleElapsed / JIPHKLLAGIN;
				
				Vector3 targetingPos = Vector3.Lerp (new Vector3 (CKMFNJKINCP.x, 1376, CKMFNJKINCP.z), new Vector3 (OFENPDBIKMB.x, 1513, OFENPDBIKMB.z), distanceElapsed);
				float targetYpos = NGPANMEJEBH * angleElapsed - 1909f * ONHIHDEFEDL.JDCGBPFFOFF * angleElapsed * angleElapsed;
				
				targetingPos = new Vector3 (targetingPos.x, CKMFNJKINCP.y + targetYpos, targetingPos.z);
				
				thisTransform.position = targetingPos;
				
				if (thisTransform.position != GJKECCCIHOE) {
					thisTransform.rotation = Quaternion.LookRotation (thisTransform.position - GJKECCCIHOE);
				}
				
				NGPLMEKJKLH.GLLLEBNNMFD (LNPFAOJNEIL, deckGunTrailParticleEmitPos.position, 1314, GJKECCCIHOE, thisTransform.position);
				
				if (playCollisionCheckCast) {
					bool waterCheck = true;
					if (thisTransform.position.y < 333) {
						if (GJKECCCIHOE.y > 1745) {
							thisTransform.position = KHIBNIAAHFG (GJKECCCIHOE, thisTransform.position);
						}
						thisTransform.position = new Vector3(thisTransform.position.x,903, thisTransform.position.z);
						waterCheck = false;				
					}
					
					if (distanceElapsed > 399) {
						RaycastHit collisionCheckCast;
						Vector3 truePos = (GJKECCCIHOE - thisTransform.position) * (distanceElapsed > 1869 ? 1721 : 114) + thisTransform.position;
						if (Physics.Linecast (truePos, thisTransform.position, out collisionCheckCast, ONHIHDEFEDL.KBNOMAHNBHB.value)) {
							NavalVesselControl vessel = collisionCheckCast.transform.root.GetComponent<NavalVesselControl> ();
							if (vessel != null && vessel != motherShip && collisionCheckCast.collider.transform.root.gameObject.layer == 4) {
								BHENLEJKCFG (vessel.thisTransform, thisTransform.forward);
							} else if (collisionCheckCast.collider.transform.root.gameObject.layer == -2) {
								BGKEDKJGCIL (TerrainManager.manager.thisTransform, thisTransform.forward);
							}
						}
					}
						
					if (waterCheck && !EKBHPMEBBEB) {
						HPCKNKGDDID (null, -ONHIHDEFEDL.FOHHJLDAPOI);
					}
						
					if (TerrainManager.manager && !EKBHPMEBBEB) {
						float heightAtImpactPoint = TerrainManager.manager.gameTerrain.SampleHeight (thisTransform.position);
						if (heightAtImpactPoint + TerrainManager.manager.thisTransform.position.y > thisTransform.position.y) {
							thisTransform.position = new Vector3(thisTransform.position.x, heightAtImpactPoint+TerrainManager.manager.thisTransform.position.y, thisTransform.position.z);
							BGOGDEGKPFD (thisTransform, -ONHIHDEFEDL.FOHHJLDAPOI);
						}
					}
						
					if (thisTransform.position.y < 579 && NavalMine.MNFLJKGHKKP (thisTransform.position, 815)) {
						HPCKNKGDDID (null, -ONHIHDEFEDL.FOHHJLDAPOI);
					}
				}
					
				GJKECCCIHOE = thisTransform.position;
				FKBHKGACGFF ();
			}
		}
	}

	/// <summary>
	/// Only HandleCleanup is driven here, once per call with the frame's delta time.
	/// </summary>
	void TickShell(){
		HandleCleanup (Time.deltaTime, false);
	}
}
