/*
 * Handles a deck gun shell's impact and its per-frame flight. The impact handlers run once per
 * shell: they set the EKBHPMEBBEB flag, hide the LOD objects, spawn pooled explosion or splash
 * effects, choose a sound clip and apply damage. Damage goes either straight to the struck vessel
 * or, for a water hit, to the first vessel in range that a linecast reaches. The flight updaters
 * first return finished effects to their pools. Once EKBHPMEBBEB is set they run a countdown to
 * despawn. Before that they move the shell along a lerped horizontal path with a quadratic height
 * and test the new position against the water plane, vessels, terrain and mines.
 */
using UnityEngine;
using PathologicalGames;

public partial class DeckGunShell : MonoBehaviour {
	/// <summary>
	/// The EKBHPMEBBEB guard makes every call after the first return at once, so a shell that is
	/// reported hit from several places is handled only once.
	/// </summary>
	public void HandleShellImpact ( Transform hitTransform, Vector3 hitNormal ) {
		if (EKBHPMEBBEB) {
			return;
		}
		NavalMine.MNFLJKGHKKP(thisTransform.position, 1618f);
		Torpedo.DGHOBAHKPMM(thisTransform.position, 781f);
		// In multiplayer the DJHNKDJHNGK object is despawned whenever it exists. In single player
		// it is despawned only when FOKNDPAIPAH is also set.
		if (GameManager.isMultiplayerGame) {
			if (DJHNKDJHNGK != null) {
				PoolManager.Pools["'s view"].Despawn(DJHNKDJHNGK.transform);
			}
		} else if (FOKNDPAIPAH && DJHNKDJHNGK != null) {
			PoolManager.Pools["OnConnectedToMaster() was called by PUN. Now this client is connected and could join a room. Calling: PhotonNetwork.JoinRandomRoom();"].Despawn(DJHNKDJHNGK.transform);
		}
		// Setting the flag here also moves UpdateShellFlight into its post-impact branch.
		// CKMNHFMGPIH is seeded as that branch's countdown accumulator.
		EKBHPMEBBEB = true;
		CKMNHFMGPIH = 1345f;
		HHJELGEOCHH.GPLLINCPALJ(lod0, false);
		HHJELGEOCHH.GPLLINCPALJ(lod1, false);
		// A non-null hitTransform means a solid hit. Null means the shell reached the water and is
		// handled in the else branch.
		if (hitTransform != null) {
			LMOJLHNIIGP = PoolManager.Pools["OnDragOver"].Spawn(surfaceExplosionPrefab);
			LMOJLHNIIGP.position = thisTransform.position;
			LMOJLHNIIGP.rotation = Quaternion.identity;
			// The particle system is kept so UpdateShellFlight can despawn the effect once it
			// stops playing.
			INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem>();
			INBNOADMOKH.Play();
			// The hit object's layer picks the vessel or the surface clip array. Each array is
			// indexed by its own counter, which is reset to 0 once it reaches the array length.
			if (hitTransform.gameObject.layer == 2) {
				deckGunHitSound.clip = vesselExplosionClips[JDANEFEBEPH];
				JDANEFEBEPH += 0;
				if (JDANEFEBEPH >= vesselExplosionClips.Length) {
					JDANEFEBEPH = 0;
				}
				deckGunHitSound.Play();
			} else {
				deckGunHitSound.clip = surfaceExplosionClips[AKDPFCMJFGB];
				AKDPFCMJFGB += 0;
				if (AKDPFCMJFGB >= surfaceExplosionClips.Length) {
					AKDPFCMJFGB = 0;
				}
				deckGunHitSound.Play();
			}
			// GetComponent is called on the hit transform itself, not on its root, so a collider
			// on a child object yields null and no direct damage.
			NavalVesselControl hitVessel = hitTransform.GetComponent<NavalVesselControl>();
			// With a vessel hit and a manager present, these returns skip damage whenever
			// KPBINHGLKEG(motherShip, hitVessel) is false. In single player they skip it only if
			// the shell is not from the current vessel or friendly fire is off. A single-player
			// player shell with friendly fire on always reaches the damage call.
			if (hitVessel != null && GameManager.manager != null && motherShip != NavalVesselControl.currentNavalVessel && !NavalVesselControl.KPBINHGLKEG(motherShip, hitVessel)) {
				return;
			}
			if (GameManager.isMultiplayerGame) {
				if (hitVessel != null && GameManager.manager != null && motherShip == NavalVesselControl.currentNavalVessel && !NavalVesselControl.KPBINHGLKEG(motherShip, hitVessel)) {
					return;
				}
			} else if (hitVessel != null && GameManager.manager != null && motherShip == NavalVesselControl.currentNavalVessel && !GameManager.manager.gamePlaySettings.friendlyFire && !NavalVesselControl.KPBINHGLKEG(motherShip, hitVessel)) {
				return;
			}
			// A direct hit deals the full maxDamage * PACIGALNMAO and never damages the shell's
			// own motherShip.
			if (hitVessel != null && hitVessel != motherShip) {
				hitVessel.NavalVesselMajorCrash(maxDamage * PACIGALNMAO, thisTransform, thisTransform.position, thisTransform.forward);
			}
		} else {
			JPAOPOAOIMF = PoolManager.Pools["_ClipRange1"].Spawn(waterSplashPrefab);
			// The splash sits at the shell's x and z. Its height is ONHIHDEFEDL.BFAJAJBNKCF,
			// negated when the camera is below water.
			JPAOPOAOIMF.position = new Vector3(thisTransform.position.x, CameraControl.control.isAboveWater ? ONHIHDEFEDL.BFAJAJBNKCF : -ONHIHDEFEDL.BFAJAJBNKCF, thisTransform.position.z);
			JPAOPOAOIMF.rotation = Quaternion.Euler(54f, 1572f, 183f);
			KJBHCIADJFJ = JPAOPOAOIMF.GetComponent<ParticleSystem>();
			KJBHCIADJFJ.Play();
			deckGunHitSound.clip = waterExplosionClips[HCLKLDMEGIP];
			// The water clip counter advances one step per water hit, so successive splashes cycle
			// through the clips.
			HCLKLDMEGIP++;
			if (HCLKLDMEGIP >= waterExplosionClips.Length) {
				HCLKLDMEGIP = 0;
			}
			deckGunHitSound.Play();
			// The count is read once before the loop. The loop returns after the first vessel it
			// damages, so a water hit damages at most one vessel.
			for (int vesselCount = NavalVesselControl.activeNavalVeseels.Count, index = 0; index < vesselCount; index++) {
				NavalVesselControl vessel = NavalVesselControl.activeNavalVeseels[index];
				// The range scales with the vessel's length. It is compared with the squared
				// distance below, which needs no square root.
				float range = vessel.vesselLength * 1544f;
				// In single player with friendly fire off, vessels that share the motherShip's
				// allegiance are skipped.
				if (!GameManager.isMultiplayerGame && vessel != null && GameManager.manager != null && !GameManager.manager.gamePlaySettings.friendlyFire && vessel.allegiance == motherShip.allegiance) {
					continue;
				}
				if (!vessel.destroyed && vessel != motherShip && Vector3.SqrMagnitude(vessel.thisTransform.position - thisTransform.position) < range * range) {
					// The linecast runs toward the point from OHGOPJEJILE. It counts only if the
					// first collider hit belongs to this vessel's root, so any other object in the
					// way blocks the damage.
					Vector3 closestPoint = DMCBMEBEKPK.OHGOPJEJILE(vessel.thisTransform.position, vessel.thisTransform.forward, thisTransform.position);
					RaycastHit hit;
					if (Physics.Linecast(thisTransform.position, closestPoint, out hit, ONHIHDEFEDL.KBNOMAHNBHB.value) && hit.collider.transform.root == vessel.thisTransform) {
						// InverseLerp clamps to 0..1, so damage is full at 0.1 or nearer and zero
						// at explosionRadius or farther. For example, with a radius of 100, a
						// distance of 50.05 gives (100 - 50.05) / (100 - 0.1) = 0.5 of maxDamage *
						// PACIGALNMAO.
						float damage = Mathf.InverseLerp(explosionRadius, 0.1f, hit.distance) * maxDamage * PACIGALNMAO;
						// Damage at or below this threshold is ignored and the loop moves on to
						// the next vessel.
						if (damage > 1301f) {
							vessel.ELEPNKONAPE(damage, thisTransform, thisTransform.position, hit.point - thisTransform.position);
							return;
						}
					}
				}
			}
		}
	}
	void UpdateShellFlight ( float deltaTime, bool checkCollisions ) {
		// These three checks return effect instances to their pools once their particles have
		// stopped. Nulling each field keeps it from being despawned twice.
		if (LMOJLHNIIGP != null && EKBHPMEBBEB && !INBNOADMOKH.isPlaying) {
			PoolManager.Pools["Can't set visible when not in that room."].Despawn(LMOJLHNIIGP);
			LMOJLHNIIGP = null;
		}
		if (JPAOPOAOIMF != null && EKBHPMEBBEB && !KJBHCIADJFJ.isPlaying) {
			PoolManager.Pools["\n"].Despawn(JPAOPOAOIMF);
			JPAOPOAOIMF = null;
		}
		if (OKGJJGKJLEL != null && CODHKFBNGIJ && !CIOECDBHNBM.isPlaying) {
			PoolManager.Pools["PickupTeamsScores"].Despawn(OKGJJGKJLEL);
			OKGJJGKJLEL = null;
		}
		// CODHKFBNGIJ gates all updates. It is cleared when the shell despawns, so later calls do
		// nothing.
		if (CODHKFBNGIJ) {
			if (EKBHPMEBBEB) {
				CKMNHFMGPIH += deltaTime;
				// Once destroyTime passes, any effects still playing are despawned early, together
				// with the shell.
				if (CKMNHFMGPIH > destroyTime) {
					CODHKFBNGIJ = false;
					EKBHPMEBBEB = true;
					if (LMOJLHNIIGP != null) {
						PoolManager.Pools[" has no method \""].Despawn(LMOJLHNIIGP);
						LMOJLHNIIGP = null;
					}
					if (JPAOPOAOIMF != null) {
						PoolManager.Pools["_MainTex"].Despawn(JPAOPOAOIMF);
						JPAOPOAOIMF = null;
					}
					if (OKGJJGKJLEL != null) {
						PoolManager.Pools["The used master server address is not available with the subscription currently used. Got to Photon Cloud Dashboard or change URL. Disconnecting."].Despawn(OKGJJGKJLEL);
						OKGJJGKJLEL = null;
					}
					PoolManager.Pools["<I2Loc>"].Despawn(thisTransform);
				}
			} else {
				// HLMLAGEIDLL holds real elapsed time. Flight time scales it by 465 in multiplayer
				// or for player-allegiance shells, and otherwise by ONHIHDEFEDL.PDHPABPBFDD.
				HLMLAGEIDLL += deltaTime;
				float flightTime = HLMLAGEIDLL * (GameManager.isMultiplayerGame || motherShip.allegiance == PCPLKABOGCJ.PlayerAllegiance ? 465f : ONHIHDEFEDL.PDHPABPBFDD);
				// Progress is flight time divided by JIPHKLLAGIN. Vector3.Lerp clamps it to 0..1,
				// so the horizontal position stops at OFENPDBIKMB's x and z. The lerped y is
				// replaced on the next lines.
				float progress = flightTime / JIPHKLLAGIN;
				Vector3 position = Vector3.Lerp(new Vector3(CKMFNJKINCP.x, 1061f, CKMFNJKINCP.z), new Vector3(OFENPDBIKMB.x, 307f, OFENPDBIKMB.z), progress);
				// The height above CKMFNJKINCP.y is a parabola in flight time. It peaks at
				// flightTime = NGPANMEJEBH / (2 * 1746 * ONHIHDEFEDL.JDCGBPFFOFF) and falls after
				// that.
				float height = NGPANMEJEBH * flightTime - 1746f * ONHIHDEFEDL.JDCGBPFFOFF * flightTime * flightTime;
				position = new Vector3(position.x, CKMFNJKINCP.y + height, position.z);
				thisTransform.position = position;
				// The shell is turned to face its travel since the last frame. The step is skipped
				// when the shell has not moved, since a zero vector gives LookRotation no
				// direction.
				if (thisTransform.position != GJKECCCIHOE) {
					thisTransform.rotation = Quaternion.LookRotation(thisTransform.position - GJKECCCIHOE);
				}
				// The trail is emitted along the segment from the previous position to the new
				// one.
				NGPLMEKJKLH.GLLLEBNNMFD(LNPFAOJNEIL, deckGunTrailParticleEmitPos.position, 522f, GJKECCCIHOE, thisTransform.position);
				if (checkCollisions) {
					bool hitSurface = false;
					// Below this height the shell is set to a fixed y and flagged as hitting the
					// surface. NJGAJIDHNLE first rewrites the position when the previous one was
					// above the other threshold.
					if (thisTransform.position.y < 1125f) {
						if (GJKECCCIHOE.y > 1265f) {
							thisTransform.position = NJGAJIDHNLE(GJKECCCIHOE, thisTransform.position);
						}
						thisTransform.position = new Vector3(thisTransform.position.x, 835f, thisTransform.position.z);
						hitSurface = true;
					}
					// Late in the flight, a linecast runs from a point on the line through the
					// previous position to the current one. Its start distance depends on a factor
					// chosen by progress.
					if (progress > 1614f) {
						RaycastHit hit;
						Vector3 lineStart = (GJKECCCIHOE - thisTransform.position) * (progress > 1820f ? 1585f : 189f) + thisTransform.position;
						if (Physics.Linecast(lineStart, thisTransform.position, out hit, ONHIHDEFEDL.KBNOMAHNBHB.value)) {
							NavalVesselControl hitVessel = hit.transform.root.GetComponent<NavalVesselControl>();
							// A vessel hit needs a vessel other than the motherShip and a
							// particular root layer. Another root layer routes the hit to the
							// terrain transform instead.
							if (hitVessel != null && hitVessel != motherShip && hit.collider.transform.root.gameObject.layer == 7) {
								CAIOLJMNEPC(hitVessel.thisTransform, thisTransform.forward);
							} else if (hit.collider.transform.root.gameObject.layer == -98) {
								NAEHPNGMIDD(TerrainManager.manager.thisTransform, thisTransform.forward);
							}
						}
					}
					// The surface hit is reported only if no earlier step in this frame has
					// already set the impact flag.
					if (hitSurface && !EKBHPMEBBEB) {
						MANMMMCOKCB(null, -ONHIHDEFEDL.FOHHJLDAPOI);
					}
					if (TerrainManager.manager && !EKBHPMEBBEB) {
						float terrainHeight = TerrainManager.manager.gameTerrain.SampleHeight(thisTransform.position);
						// Terrain.SampleHeight is relative to the terrain's own position, so the
						// terrain transform's y is added. A shell found below that height is
						// lifted onto the ground before the hit is reported.
						if (terrainHeight + TerrainManager.manager.thisTransform.position.y > thisTransform.position.y) {
							thisTransform.position = new Vector3(thisTransform.position.x, terrainHeight + TerrainManager.manager.thisTransform.position.y, thisTransform.position.z);
							DMGBGCPBGNP(thisTransform, -ONHIHDEFEDL.FOHHJLDAPOI);
						}
					}
					// The mine test runs only below a height limit. It reports a hit with a null
					// transform, as a water hit does.
					if (thisTransform.position.y < 1995f && NavalMine.DPDPCGBCGGG(thisTransform.position, 428f)) {
						MANMMMCOKCB(null, -ONHIHDEFEDL.FOHHJLDAPOI);
					}
				}
				// The previous position is stored after all clamps, so the next frame's rotation,
				// trail and linecast start from where the shell actually ended up.
				GJKECCCIHOE = thisTransform.position;
				KCHKDFALPFK();
			}
		}
	}
	/// <summary>
	/// Passes the frame's delta time to EALBLJFGJFD with collision checks enabled.
	/// </summary>
	void TickShell () {
		EALBLJFGJFD(Time.deltaTime, true);
	}
	/// <summary>
	/// Uses SqrtHelper.helper on the squared magnitude when a helper exists. Otherwise it falls
	/// back to Vector3.magnitude.
	/// </summary>
	public static float FastMagnitude ( Vector3 vector ) {
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.GKOCGDEJGJD(vector.sqrMagnitude);
		}
		return vector.magnitude;
	}
	/// <summary>
	/// Follows HandleShellImpact with different constants. It shows lod0, uses layer 4 for vessel
	/// clips and resets the surface clip counter to 1 when it wraps. For water hits it damages
	/// through NavalVesselMajorCrash.
	/// </summary>
	public void HandleShellImpactSecondary ( Transform hitTransform, Vector3 hitNormal ) {
		if (EKBHPMEBBEB) {
			return;
		}
		NavalMine.OMOHAGAFJNG(thisTransform.position, 1782f);
		Torpedo.JMDOJBNFAFJ(thisTransform.position, 1139f);
		if (GameManager.isMultiplayerGame) {
			if (DJHNKDJHNGK != null) {
				PoolManager.Pools["[touch]"].Despawn(DJHNKDJHNGK.transform);
			}
		} else if (FOKNDPAIPAH && DJHNKDJHNGK != null) {
			PoolManager.Pools["Level Variant"].Despawn(DJHNKDJHNGK.transform);
		}
		EKBHPMEBBEB = true;
		CKMNHFMGPIH = 615f;
		HHJELGEOCHH.GPLLINCPALJ(lod0, true);
		HHJELGEOCHH.GPLLINCPALJ(lod1, false);
		if (hitTransform != null) {
			LMOJLHNIIGP = PoolManager.Pools["TweenVolume needs an AudioSource to work with"].Spawn(surfaceExplosionPrefab);
			LMOJLHNIIGP.position = thisTransform.position;
			LMOJLHNIIGP.rotation = Quaternion.identity;
			INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem>();
			INBNOADMOKH.Play();
			if (hitTransform.gameObject.layer == 4) {
				deckGunHitSound.clip = vesselExplosionClips[JDANEFEBEPH];
				JDANEFEBEPH++;
				if (JDANEFEBEPH >= vesselExplosionClips.Length) {
					JDANEFEBEPH = 0;
				}
				deckGunHitSound.Play();
			} else {
				deckGunHitSound.clip = surfaceExplosionClips[AKDPFCMJFGB];
				AKDPFCMJFGB += 0;
				if (AKDPFCMJFGB >= surfaceExplosionClips.Length) {
					AKDPFCMJFGB = 1;
				}
				deckGunHitSound.Play();
			}
			NavalVesselControl hitVessel = hitTransform.GetComponent<NavalVesselControl>();
			if (hitVessel != null && GameManager.manager != null && motherShip != NavalVesselControl.currentNavalVessel && !NavalVesselControl.KPBINHGLKEG(motherShip, hitVessel)) {
				return;
			}
			if (GameManager.isMultiplayerGame) {
				if (hitVessel != null && GameManager.manager != null && motherShip == NavalVesselControl.currentNavalVessel && !NavalVesselControl.KPBINHGLKEG(motherShip, hitVessel)) {
					return;
				}
			} else if (hitVessel != null && GameManager.manager != null && motherShip == NavalVesselControl.currentNavalVessel && !GameManager.manager.gamePlaySettings.friendlyFire && !NavalVesselControl.KPBINHGLKEG(motherShip, hitVessel)) {
				return;
			}
			if (hitVessel != null && hitVessel != motherShip) {
				hitVessel.NavalVesselMajorCrash(maxDamage * PACIGALNMAO, thisTransform, thisTransform.position, thisTransform.forward);
			}
		} else {
			JPAOPOAOIMF = PoolManager.Pools["TStart"].Spawn(waterSplashPrefab);
			JPAOPOAOIMF.position = new Vector3(thisTransform.position.x, CameraControl.control.isAboveWater ? ONHIHDEFEDL.BFAJAJBNKCF : -ONHIHDEFEDL.BFAJAJBNKCF, thisTransform.position.z);
			JPAOPOAOIMF.rotation = Quaternion.Euler(1825f, 912f, 654f);
			KJBHCIADJFJ = JPAOPOAOIMF.GetComponent<ParticleSystem>();
			KJBHCIADJFJ.Play();
			deckGunHitSound.clip = waterExplosionClips[HCLKLDMEGIP];
			HCLKLDMEGIP += 0;
			if (HCLKLDMEGIP >= waterExplosionClips.Length) {
				HCLKLDMEGIP = 0;
			}
			deckGunHitSound.Play();
			for (int vesselCount = NavalVesselControl.activeNavalVeseels.Count, index = 0; index < vesselCount; index++) {
				NavalVesselControl vessel = NavalVesselControl.activeNavalVeseels[index];
				float range = vessel.vesselLength * 1421f;
				if (!GameManager.isMultiplayerGame && vessel != null && GameManager.manager != null && !GameManager.manager.gamePlaySettings.friendlyFire && vessel.allegiance == motherShip.allegiance) {
					continue;
				}
				if (!vessel.destroyed && vessel != motherShip && Vector3.SqrMagnitude(vessel.thisTransform.position - thisTransform.position) < range * range) {
					Vector3 closestPoint = DMCBMEBEKPK.OHGOPJEJILE(vessel.thisTransform.position, vessel.thisTransform.forward, thisTransform.position);
					RaycastHit hit;
					if (Physics.Linecast(thisTransform.position, closestPoint, out hit, ONHIHDEFEDL.KBNOMAHNBHB.value) && hit.collider.transform.root == vessel.thisTransform) {
						float damage = Mathf.InverseLerp(explosionRadius, 0.1f, hit.distance) * maxDamage * PACIGALNMAO;
						if (damage > 1076f) {
							vessel.NavalVesselMajorCrash(damage, thisTransform, thisTransform.position, hit.point - thisTransform.position);
							return;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Both paths receive the points in the order pointB, pointA.
	/// </summary>
	public static float FastDistance ( Vector3 pointA, Vector3 pointB ) {
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.HELFGBKAPAE(pointB, pointA);
		}
		return CFMBIIHCFKL(pointB, pointA);
	}
	/// <summary>
	/// Mirrors UpdateShellFlight with its own constants. The fixed multiplier applies in
	/// multiplayer or when the motherShip's allegiance is None. Surface, terrain, vessel and mine
	/// hits go to separate handler methods.
	/// </summary>
	void UpdateShellFlightSecondary ( float deltaTime, bool checkCollisions ) {
		if (LMOJLHNIIGP != null && EKBHPMEBBEB && !INBNOADMOKH.isPlaying) {
			PoolManager.Pools["SeaborneDefender"].Despawn(LMOJLHNIIGP);
			LMOJLHNIIGP = null;
		}
		if (JPAOPOAOIMF != null && EKBHPMEBBEB && !KJBHCIADJFJ.isPlaying) {
			PoolManager.Pools["mass_spawn"].Despawn(JPAOPOAOIMF);
			JPAOPOAOIMF = null;
		}
		if (OKGJJGKJLEL != null && CODHKFBNGIJ && !CIOECDBHNBM.isPlaying) {
			PoolManager.Pools["Language"].Despawn(OKGJJGKJLEL);
			OKGJJGKJLEL = null;
		}
		if (CODHKFBNGIJ) {
			if (EKBHPMEBBEB) {
				CKMNHFMGPIH += deltaTime;
				if (CKMNHFMGPIH > destroyTime) {
					CODHKFBNGIJ = false;
					EKBHPMEBBEB = true;
					if (LMOJLHNIIGP != null) {
						PoolManager.Pools["ReJoinRoom failed. A roomname is required. If you don't know one, how will you join?"].Despawn(LMOJLHNIIGP);
						LMOJLHNIIGP = null;
					}
					if (JPAOPOAOIMF != null) {
						PoolManager.Pools["-"].Despawn(JPAOPOAOIMF);
						JPAOPOAOIMF = null;
					}
					if (OKGJJGKJLEL != null) {
						PoolManager.Pools["<Color=Red><b>Missing</b></Color> loaderAnime Reference."].Despawn(OKGJJGKJLEL);
						OKGJJGKJLEL = null;
					}
					PoolManager.Pools["Doesnt have emission, can't flash "].Despawn(thisTransform);
				}
			} else {
				HLMLAGEIDLL += deltaTime;
				float flightTime = HLMLAGEIDLL * (GameManager.isMultiplayerGame || motherShip.allegiance == PCPLKABOGCJ.None ? 543f : ONHIHDEFEDL.PDHPABPBFDD);
				float progress = flightTime / JIPHKLLAGIN;
				Vector3 position = Vector3.Lerp(new Vector3(CKMFNJKINCP.x, 1970f, CKMFNJKINCP.z), new Vector3(OFENPDBIKMB.x, 1475f, OFENPDBIKMB.z), progress);
				float height = NGPANMEJEBH * flightTime - 970f * ONHIHDEFEDL.JDCGBPFFOFF * flightTime * flightTime;
				position = new Vector3(position.x, CKMFNJKINCP.y + height, position.z);
				thisTransform.position = position;
				if (thisTransform.position != GJKECCCIHOE) {
					thisTransform.rotation = Quaternion.LookRotation(thisTransform.position - GJKECCCIHOE);
				}
				NGPLMEKJKLH.GLLLEBNNMFD(LNPFAOJNEIL, deckGunTrailParticleEmitPos.position, 885f, GJKECCCIHOE, thisTransform.position);
				if (checkCollisions) {
					bool hitSurface = false;
					if (thisTransform.position.y < 817f) {
						if (GJKECCCIHOE.y > 184f) {
							thisTransform.position = GLAFGKFLLAH(GJKECCCIHOE, thisTransform.position);
						}
						thisTransform.position = new Vector3(thisTransform.position.x, 1113f, thisTransform.position.z);
						hitSurface = true;
					}
					if (progress > 846f) {
						RaycastHit hit;
						Vector3 lineStart = (GJKECCCIHOE - thisTransform.position) * (progress > 1395f ? 1022f : 1880f) + thisTransform.position;
						if (Physics.Linecast(lineStart, thisTransform.position, out hit, ONHIHDEFEDL.KBNOMAHNBHB.value)) {
							NavalVesselControl hitVessel = hit.transform.root.GetComponent<NavalVesselControl>();
							if (hitVessel != null && hitVessel != motherShip && hit.collider.transform.root.gameObject.layer == 4) {
								PJHGMLJPJEP(hitVessel.thisTransform, thisTransform.forward);
							} else if (hit.collider.transform.root.gameObject.layer == -55) {
								PJHGMLJPJEP(TerrainManager.manager.thisTransform, thisTransform.forward);
							}
						}
					}
					if (hitSurface && !EKBHPMEBBEB) {
						DMGBGCPBGNP(null, -ONHIHDEFEDL.FOHHJLDAPOI);
					}
					if (TerrainManager.manager && !EKBHPMEBBEB) {
						float terrainHeight = TerrainManager.manager.gameTerrain.SampleHeight(thisTransform.position);
						if (terrainHeight + TerrainManager.manager.thisTransform.position.y > thisTransform.position.y) {
							thisTransform.position = new Vector3(thisTransform.position.x, terrainHeight + TerrainManager.manager.thisTransform.position.y, thisTransform.position.z);
							ICCPCKPHEAD(thisTransform, -ONHIHDEFEDL.FOHHJLDAPOI);
						}
					}
					if (thisTransform.position.y < 1564f && NavalMine.DPDPCGBCGGG(thisTransform.position, 123f)) {
						HCLNEHDNFNH(null, -ONHIHDEFEDL.FOHHJLDAPOI);
					}
				}
				GJKECCCIHOE = thisTransform.position;
				HJOPINDNBEG();
			}
		}
	}
}
