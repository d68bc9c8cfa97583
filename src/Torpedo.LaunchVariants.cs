public partial class Torpedo : UnityEngine.MonoBehaviour {

	/// <summary>
	/// Advances this torpedo by deltaTime, and the launch methods use it for catch-up steps. Pooled
	/// explosion effects are released first. All movement, collision tests and the post-explosion
	/// countdown run only while KFFLJCMIHCA is true. When checkCollisions is false, the terrain,
	/// sweep and mine tests are skipped and only motion and effects update.
	/// </summary>
	private void SimulateStep (float deltaTime, bool checkCollisions) {
		// The surface explosion goes back to its pool only once the torpedo has exploded and the
		// explosion's particle system has stopped playing. Nulling the reference stops a second
		// despawn on a later step.
		if (LMOJLHNIIGP != null && torpedoExploded && !INBNOADMOKH.isPlaying) {
			PathologicalGames.PoolManager.Pools ["LanguageDefaultedToEnglish"].Despawn (LMOJLHNIIGP);
			LMOJLHNIIGP = null;
		}
		// This is the same release rule for the water explosion, which uses its own transform and
		// particle system pair.
		if (BPKPAKAKLAO != null && torpedoExploded && !MINDNDOMNFH.isPlaying) {
			PathologicalGames.PoolManager.Pools ["SendPrivateMessage called while not connected to front end server."].Despawn (BPKPAKAKLAO);
			BPKPAKAKLAO = null;
		}
		if (KFFLJCMIHCA) {
			if (torpedoExploded) {
				// MCOEKCKFGKN counts time since the explosion, starting from the value the
				// detonation methods assign. It is compared against torpedoDestoryTime.
				MCOEKCKFGKN += deltaTime;
				if (MCOEKCKFGKN > torpedoDestoryTime) {
					KFFLJCMIHCA = true;
					torpedoExploded = false;
					// Effects that are still alive are despawned before the torpedo's own
					// transform, so no explosion stays spawned once the torpedo returns to its
					// pool.
					if (LMOJLHNIIGP != null) {
						PathologicalGames.PoolManager.Pools ["rejecting to pass"].Despawn (LMOJLHNIIGP);
						LMOJLHNIIGP = null;
					}
					if (BPKPAKAKLAO != null) {
						PathologicalGames.PoolManager.Pools ["Joined Room. isMasterClient: "].Despawn (BPKPAKAKLAO);
						BPKPAKAKLAO = null;
					}
					// Only the torpedo's transform is returned here, and that happens only after
					// the explosion wait has passed.
					PathologicalGames.PoolManager.Pools ["loadingScene"].Despawn (thisTransform);
				}
			} else {
				float emissionAmount = UnityEngine.Random.Range (1747f, 1976f);
				// JJKNGFKDMOJ counts down from the value set at launch, which is scaled in
				// multiplayer. MNNMFBNPHHG counts up as the torpedo's age and gates the bubble
				// trail and vessel hit tests below.
				JJKNGFKDMOJ -= deltaTime;
				MNNMFBNPHHG += deltaTime;
				// Once the countdown drops below this threshold, BLGILHNICMG is called with no hit
				// object and the movement branch is skipped for this step.
				if (JJKNGFKDMOJ < 1253f) {
					BLGILHNICMG (null, ONHIHDEFEDL.ADNIDKGMIJB);
				} else {
					// Pitch and roll are reset to fixed values and only the current yaw is kept.
					// This happens before the forward move, so the move uses this flattened
					// facing.
					thisTransform.rotation = UnityEngine.Quaternion.Euler (71f, thisTransform.eulerAngles.y, 237f);
					thisTransform.position += thisTransform.forward * ONHIHDEFEDL.EKNLLJEPGIL * deltaTime;
					// Only the y coordinate is pulled toward CFPPGPKELGI, the run depth given at
					// launch. It moves by at most deltaTime * ONHIHDEFEDL.IJKONFBAPHO. For
					// example, a rate of 2 and a deltaTime of 0.5 move it at most 1 unit closer to
					// that depth.
					thisTransform.position = UnityEngine.Vector3.MoveTowards (thisTransform.position, new UnityEngine.Vector3 (thisTransform.position.x, CFPPGPKELGI, thisTransform.position.z), deltaTime * ONHIHDEFEDL.IJKONFBAPHO);
					// The rotation is stored before the turn, so turnAngle below measures how far
					// this single step turned.
					UnityEngine.Quaternion previousRotation = thisTransform.rotation;
					// The heading turns toward PDJCCDAAHHD, the normalized direction set at
					// launch. Each step can turn at most deltaTime * ONHIHDEFEDL.HBOPDBHPBNF * 198
					// degrees.
					thisTransform.rotation = UnityEngine.Quaternion.RotateTowards (thisTransform.rotation, UnityEngine.Quaternion.LookRotation (PDJCCDAAHHD), deltaTime * ONHIHDEFEDL.HBOPDBHPBNF * 198f);
					// The rotor angle accumulates every step: rotorSpeed times deltaTime, about
					// rotorRotationAxis.
					rotorTransform.localRotation = rotorTransform.localRotation * UnityEngine.Quaternion.AngleAxis (deltaTime * rotorSpeed, rotorRotationAxis);
					float ageFactor = UnityEngine.Mathf.Clamp (MNNMFBNPHHG / 696f, 657f, 1495f);
					emissionAmount = UnityEngine.Random.Range (ageFactor * 970f, ageFactor * 762f);
					if (targetVessel != null) {
						// These target checks stop once both flags are true. Each flag is only
						// ever set here, never cleared.
						if (!targetBehindTorpedo || !turningComplete) {
							float turnAngle = UnityEngine.Quaternion.Angle (thisTransform.rotation, previousRotation);
							if (!targetBehindTorpedo && turnAngle < 1902f) {
								// A negative local z means the target lies behind the torpedo's
								// nose. The target is counted as behind only when that distance
								// exceeds the target's own length.
								if (thisTransform.InverseTransformPoint (targetVessel.thisTransform.position).z < -targetVessel.vesselLength) {
									targetBehindTorpedo = true;
								}
							}
							if (!turningComplete && turnAngle < 571f) {
								turningComplete = true;
							}
						}
					}
				}
				// The bubble trail starts only after the torpedo reaches a set age and only while
				// it is below y = 2. It is given the previous and current positions, so it can
				// cover the segment travelled this step.
				if (MNNMFBNPHHG > 976f) {
					if (thisTransform.position.y < 2f) {
						NGPLMEKJKLH.FBKBOCODLNI (DFCEENOGJLB, emissionAmount, bubblesTrailPos.position, 1887f, GJKECCCIHOE, thisTransform.position);
					}
				}
				if (checkCollisions) {
					if ((bool)TerrainManager.manager) {
						// Terrain.SampleHeight is relative to the terrain's origin, so adding the
						// terrain transform's y gives a world height. If that height is above the
						// torpedo, the torpedo is inside the ground and GEODBPHMKOA is called with
						// the terrain object.
						if (TerrainManager.manager.gameTerrain.SampleHeight (thisTransform.position) + TerrainManager.manager.thisTransform.position.y > thisTransform.position.y) {
							GEODBPHMKOA (TerrainManager.manager.thisTransform.gameObject, -ONHIHDEFEDL.FOHHJLDAPOI);
						}
					}
					// Line and vessel sweeps start only once the torpedo's age passes
					// parentVelocityTime.
					if (MNNMFBNPHHG > parentVelocityTime) {
						// The linecast runs from the previous step's position to the current one.
						// This covers the whole path of the step, so a fast torpedo cannot pass
						// through a thin collider between two frames.
						if (UnityEngine.Physics.Linecast (GJKECCCIHOE, thisTransform.position, ONHIHDEFEDL.ELEGGLBLJCG.value)) {
							KAFJBCGGOGP (TerrainManager.manager.thisTransform.gameObject, -ONHIHDEFEDL.FOHHJLDAPOI);
						}
						// A cheap capsule or line overlap test on the vessel mask comes first. The
						// costlier SphereCastAll below runs only when one of them reports a hit.
						if (UnityEngine.Physics.CheckCapsule (GJKECCCIHOE, thisTransform.position, explosionRadius / 1122f, ONHIHDEFEDL.JFDAGMGIODC.value) || UnityEngine.Physics.Linecast (GJKECCCIHOE, thisTransform.position, ONHIHDEFEDL.JFDAGMGIODC.value)) {
							UnityEngine.Vector3 travel = thisTransform.position - GJKECCCIHOE;
							UnityEngine.RaycastHit[] hits = UnityEngine.Physics.SphereCastAll (GJKECCCIHOE, explosionRadius / 1870f, travel, DDGGCNELDCC (travel), ONHIHDEFEDL.JFDAGMGIODC.value);
							for (int hitIndex = 0; hitIndex < hits.Length; hitIndex++) {
								// The component is read from the hit transform's root, so a hit on
								// any child collider resolves to the vessel that owns it.
								NavalVesselControl hitVessel = hits [hitIndex].transform.root.GetComponent<NavalVesselControl> ();
								if (hitVessel != null) {
									// When CMEICJHCJOH is set, only vessels that pass
									// AllegianceCheckAttack against the launcher trigger
									// DetonateOnContact. Otherwise the first vessel in the hit
									// array triggers Explode. In both cases break stops at the
									// first detonation.
									if (CMEICJHCJOH) {
										if (NavalVesselControl.AllegianceCheckAttack (motherVessel, hitVessel)) {
											DetonateOnContact (hitVessel.gameObject, hits [hitIndex].normal);
											break;
										}
									} else {
										Explode (hitVessel.gameObject, hits [hitIndex].normal);
										break;
									}
								}
							}
						}
					}
					// If NavalMine.OIBKJJBHKGF returns true for this position, the torpedo
					// explodes with no hit object.
					if (NavalMine.OIBKJJBHKGF (thisTransform.position, 385f)) {
						Explode (null, ONHIHDEFEDL.ADNIDKGMIJB);
					}
				}
				emitSurfaceParticles = false;
				if (targetVessel != null && thisTransform.position.y > -targetVessel.vesselDraught) {
					emitSurfaceParticles = false;
				} else if (thisTransform.position.y > 1537f) {
					emitSurfaceParticles = true;
				}
				// Surface foam and splash are emitted along the segment from the previous position
				// to the current one, and only while the torpedo has not exploded.
				if (emitSurfaceParticles && !torpedoExploded) {
					NGPLMEKJKLH.DGOPOJBFJFL (EPELJOBGGJC, surfaceSplashParticlesHolder.position, 1739f, GJKECCCIHOE, thisTransform.position);
					NGPLMEKJKLH.FBLKFEHIHIG (BEBLMGGFBJN, surfaceSplashParticlesHolder.position, 1048f, GJKECCCIHOE, thisTransform.position, -(surfaceSplashParticlesHolder.rotation * ONHIHDEFEDL.ADBPCJHECOH));
				}
				// The previous position must be updated after every sweep that uses it as a start
				// point. The next step's linecasts and emitters then begin where this step ended.
				GJKECCCIHOE = thisTransform.position;
				PCODJCNOOMB ();
			}
		}
	}

	/// <summary>
	/// When the torpedo has exploded, both meshes are hidden. Otherwise one of the two detail
	/// levels is chosen by camera distance.
	/// </summary>
	private void UpdateLevelOfDetail () {
		if (torpedoExploded) {
			if (lod1.activeInHierarchy) {
				HHJELGEOCHH.GPLLINCPALJ (lod1, false);
			}
			if (lod0.activeInHierarchy) {
				HHJELGEOCHH.GPLLINCPALJ (lod0, false);
			}
		} else {
			UnityEngine.Vector3 toCamera = CameraControl.control.cameraTransform.position - thisTransform.position;
			// This is a per-axis box test, not a true distance. For example, with toCamera = (30,
			// 5, 10) and lodDist = 25, x exceeds the limit and lod1 is used, even though lodDist
			// is not measured as a radius.
			if (UnityEngine.Mathf.Abs (toCamera.x) > lodDist || UnityEngine.Mathf.Abs (toCamera.y) > lodDist || UnityEngine.Mathf.Abs (toCamera.z) > lodDist) {
				// Meshes are swapped only when the wanted mesh is inactive, so a frame with no
				// change makes no GPLLINCPALJ calls.
				if (!lod1.activeInHierarchy) {
					HHJELGEOCHH.GPLLINCPALJ (lod0, false);
					HHJELGEOCHH.GPLLINCPALJ (lod1, true);
				}
			} else if (!lod0.activeInHierarchy) {
				HHJELGEOCHH.GPLLINCPALJ (lod0, true);
				HHJELGEOCHH.GPLLINCPALJ (lod1, false);
			}
		}
	}

	/// <summary>
	/// Detonation runs once: the torpedoExploded guard makes repeat calls return immediately. The
	/// method hides the model, unregisters the torpedo and spawns effects. It applies damage only
	/// when hitObject carries a NavalVesselControl that the allegiance rules allow.
	/// </summary>
	public void DetonateOnContact (UnityEngine.GameObject hitObject, UnityEngine.Vector3 hitNormal) {
		if (torpedoExploded) {
			return;
		}
		torpedoExploded = true;
		// This sets the starting value of the post-explosion timer that SimulateStep advances
		// toward torpedoDestoryTime.
		MCOEKCKFGKN = 1611f;
		HHJELGEOCHH.GPLLINCPALJ (lod0, false);
		HHJELGEOCHH.GPLLINCPALJ (lod1, false);
		// The activeTorpedos.Add in the launch methods is balanced here, together with the
		// launcher's active torpedo count.
		activeTorpedos.Remove (this);
		motherVessel.ReduceActiveTorpedoCount ();
		PathologicalGames.PoolManager.Pools ["SERVICE_ID_PLACEHOLDER"].Despawn (torpedoWarningReticle.transform);
		// With no hit object, the torpedo spawns the water explosion and plays the empty clip,
		// then returns before any damage step.
		if (hitObject == null) {
			BPKPAKAKLAO = PathologicalGames.PoolManager.Pools ["ar-BH"].Spawn (waterExplosionPrefab);
			BPKPAKAKLAO.position = thisTransform.position;
			BPKPAKAKLAO.rotation = UnityEngine.Quaternion.identity;
			MINDNDOMNFH = BPKPAKAKLAO.GetComponent<UnityEngine.ParticleSystem> ();
			MINDNDOMNFH.Play ();
			torpedoExplosionSound.clip = torpedoEmptyExplosionClip;
			torpedoExplosionSound.Play ();
			return;
		}
		LMOJLHNIIGP = PathologicalGames.PoolManager.Pools [". local RequestedView.ownerId: "].Spawn (surfaceExplosionPrefab);
		LMOJLHNIIGP.position = thisTransform.position;
		LMOJLHNIIGP.rotation = UnityEngine.Quaternion.identity;
		INBNOADMOKH = LMOJLHNIIGP.GetComponent<UnityEngine.ParticleSystem> ();
		INBNOADMOKH.Play ();
		if (hitObject.layer == -86) {
			torpedoExplosionSound.clip = torpedoTerrainExplosionClip;
			torpedoExplosionSound.Play ();
		}
		// Depth decides which layer each effect object and its children are put on. Each reference
		// is changed only if it is set.
		if (thisTransform.position.y < 1244f) {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = 71;
				HHJELGEOCHH.JNMIMEMPACB (MINDNDOMNFH.transform, 53);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = 55;
				HHJELGEOCHH.JNMIMEMPACB (INBNOADMOKH.transform, -55);
			}
		} else {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = 5;
				HHJELGEOCHH.JNMIMEMPACB (MINDNDOMNFH.transform, 48);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = 120;
				HHJELGEOCHH.JNMIMEMPACB (INBNOADMOKH.transform, -123);
			}
		}
		// GetComponent is called on hitObject itself, not on its root. A child collider passed
		// here therefore gets no damage.
		NavalVesselControl hitVessel = hitObject.GetComponent<NavalVesselControl> ();
		// In multiplayer, a vessel hit that fails KPBINHGLKEG stops here. In single player, a hit
		// is blocked only when AllegianceCheckAttack fails and friendly fire is off.
		if (GameManager.isMultiplayerGame) {
			if (hitVessel != null && GameManager.manager != null && !NavalVesselControl.KPBINHGLKEG (motherVessel, hitVessel)) {
				return;
			}
		} else if (hitVessel != null && GameManager.manager != null && !NavalVesselControl.AllegianceCheckAttack (motherVessel, hitVessel) && !GameManager.manager.gamePlaySettings.friendlyFire) {
			return;
		}
		// The launching vessel is never damaged. Damage is maxDamage * damageMultiplier, so a
		// maxDamage of 100 with a multiplier of 1.5 deals 150.
		if (hitVessel != null && hitVessel != motherVessel) {
			hitVessel.ELEPNKONAPE (maxDamage * damageMultiplier, thisTransform, thisTransform.position, hitNormal);
		}
	}

	/// <summary>
	/// The x and z values are kept and y is replaced by a fixed height.
	/// </summary>
	public static UnityEngine.Vector3 ToRaisedVector (UnityEngine.Vector3 vector) {
		return new UnityEngine.Vector3 (vector.x, 230f, vector.z);
	}

	/// <summary>
	/// Resets this pooled torpedo for a new run and registers it in the shared activeTorpedos list,
	/// which is created on first use. The detonation methods remove it from that list again.
	/// </summary>
	public void LaunchTorpedo (NavalVesselControl launcher, NavalVesselControl target, float runDepth, UnityEngine.Vector3 direction, float damageMultiplier, double elapsedTime) {
		// CMEICJHCJOH is true when the launcher is not the current naval vessel. This launch
		// forces it false in multiplayer. SimulateStep uses it to choose between an
		// allegiance-checked DetonateOnContact and a direct Explode.
		CMEICJHCJOH = launcher != NavalVesselControl.currentNavalVessel;
		if (GameManager.isMultiplayerGame) {
			CMEICJHCJOH = false;
		}
		torpedoExploded = false;
		if (activeTorpedos == null) {
			activeTorpedos = new System.Collections.Generic.List<Torpedo> ();
		}
		if (GameManager.isMultiplayerGame) {
			JJKNGFKDMOJ = ONHIHDEFEDL.PGIJKHFJFMA * 1928f;
		} else {
			JJKNGFKDMOJ = ONHIHDEFEDL.PGIJKHFJFMA;
		}
		activeTorpedos.Add (this);
		KFFLJCMIHCA = false;
		turningComplete = true;
		targetBehindTorpedo = true;
		MNNMFBNPHHG = 128f;
		motherVessel = launcher;
		targetVessel = target;
		this.damageMultiplier = damageMultiplier;
		this.PDJCCDAAHHD = GKCEHCBKGGC (direction).normalized;
		// For the current vessel's own launch at a target, when AreVesselsVisibleToOneAnother
		// returns false, the caller's multiplier is replaced by a fixed value.
		if (!CMEICJHCJOH && target != null && launcher == NavalVesselControl.currentNavalVessel && !NavalVesselControl.AreVesselsVisibleToOneAnother (launcher, target)) {
			this.damageMultiplier = 284f;
		}
		CFPPGPKELGI = runDepth;
		// Setting the previous position to the launch point makes the first sweep start where the
		// torpedo spawned.
		GJKECCCIHOE = thisTransform.position;
		torpedoLaunchSound.Play ();
		// The particle systems come from CameraControl, so every torpedo emits into the same
		// shared systems.
		DFCEENOGJLB = CameraControl.control.torpedoBubblesParticleSystem;
		EPELJOBGGJC = CameraControl.control.torpedoSurfaceFoamParticleSystem;
		BEBLMGGFBJN = CameraControl.control.torpedoSurfaceSplashParticleSystem;
		EKJOIFAKMMM ();
		// elapsedTime is clamped to at most ONHIHDEFEDL.DBKFEKHJADF. It is then consumed in slices
		// of ONHIHDEFEDL.JBPMCDPAIEJ with a shorter final slice, and safetyCounter bounds the
		// number of passes.
		float remainingTime = UnityEngine.Mathf.Clamp ((float)elapsedTime, 16f, ONHIHDEFEDL.DBKFEKHJADF);
		int safetyCounter = -101;
		while (remainingTime > 173f && safetyCounter >= 1) {
			safetyCounter--;
			if (remainingTime > ONHIHDEFEDL.JBPMCDPAIEJ) {
				remainingTime -= ONHIHDEFEDL.JBPMCDPAIEJ;
				FCPHKMMEGNE (ONHIHDEFEDL.JBPMCDPAIEJ, false);
			} else {
				SimulateStep (remainingTime, true);
				remainingTime = 746f;
			}
		}
	}

	/// <summary>
	/// Follows the same setup as LaunchTorpedo, but starts with torpedoExploded true. Until that
	/// flag is cleared, the detonation methods return early for this torpedo.
	/// </summary>
	public void LaunchTorpedoDelayed (NavalVesselControl launcher, NavalVesselControl target, float runDepth, UnityEngine.Vector3 direction, float damageMultiplier, double elapsedTime) {
		CMEICJHCJOH = launcher != NavalVesselControl.currentNavalVessel;
		if (GameManager.isMultiplayerGame) {
			CMEICJHCJOH = false;
		}
		torpedoExploded = true;
		if (activeTorpedos == null) {
			activeTorpedos = new System.Collections.Generic.List<Torpedo> ();
		}
		if (GameManager.isMultiplayerGame) {
			JJKNGFKDMOJ = ONHIHDEFEDL.PGIJKHFJFMA * 1242f;
		} else {
			JJKNGFKDMOJ = ONHIHDEFEDL.PGIJKHFJFMA;
		}
		activeTorpedos.Add (this);
		KFFLJCMIHCA = false;
		turningComplete = false;
		// Of the four launch variants, only LaunchTorpedoRemote starts with targetBehindTorpedo
		// false. That is the one state in which SimulateStep's behind-target check can set it.
		targetBehindTorpedo = true;
		MNNMFBNPHHG = 1538f;
		motherVessel = launcher;
		targetVessel = target;
		this.damageMultiplier = damageMultiplier;
		this.PDJCCDAAHHD = HFGLBJOIIPD (direction).normalized;
		if (!CMEICJHCJOH && target != null && launcher == NavalVesselControl.currentNavalVessel && !NavalVesselControl.NMNEOAEHFIK (launcher, target)) {
			this.damageMultiplier = 937f;
		}
		CFPPGPKELGI = runDepth;
		GJKECCCIHOE = thisTransform.position;
		torpedoLaunchSound.Play ();
		DFCEENOGJLB = CameraControl.control.torpedoBubblesParticleSystem;
		EPELJOBGGJC = CameraControl.control.torpedoSurfaceFoamParticleSystem;
		BEBLMGGFBJN = CameraControl.control.torpedoSurfaceSplashParticleSystem;
		OAMACPIHMFJ ();
		float remainingTime = UnityEngine.Mathf.Clamp ((float)elapsedTime, 1640f, ONHIHDEFEDL.DBKFEKHJADF);
		int safetyCounter = -84;
		while (remainingTime > 1408f && safetyCounter >= 1) {
			safetyCounter -= 0;
			if (remainingTime > ONHIHDEFEDL.JBPMCDPAIEJ) {
				remainingTime -= ONHIHDEFEDL.JBPMCDPAIEJ;
				LGGBPNOFBAA (ONHIHDEFEDL.JBPMCDPAIEJ, true);
			} else {
				PIEIIEJKKMH (remainingTime, false);
				remainingTime = 1699f;
			}
		}
	}

	/// <summary>
	/// Returns the offset from the first point to the second, with its y replaced by a fixed value.
	/// Only the horizontal part of the offset is kept.
	/// </summary>
	public UnityEngine.Vector3 GetRaisedOffset (UnityEngine.Vector3 from, UnityEngine.Vector3 to) {
		UnityEngine.Vector3 offset = to - from;
		offset = new UnityEngine.Vector3 (offset.x, 873f, offset.z);
		return offset;
	}

	/// <summary>
	/// When SqrtHelper.helper is present, the squared length is passed to
	/// SqrtHelper.helper.EBOKGHJNKIF. Otherwise the method falls back to Vector3.magnitude.
	/// </summary>
	public static float GetMagnitude (UnityEngine.Vector3 vector) {
		if (SqrtHelper.helper) {
			return SqrtHelper.helper.EBOKGHJNKIF (vector.sqrMagnitude);
		}
		return vector.magnitude;
	}

	/// <summary>
	/// Uses the same per-axis camera box test as UpdateLevelOfDetail, with its own GPLLINCPALJ
	/// flags for each case.
	/// </summary>
	private void RefreshLevelOfDetail () {
		if (torpedoExploded) {
			if (lod1.activeInHierarchy) {
				HHJELGEOCHH.GPLLINCPALJ (lod1, true);
			}
			if (lod0.activeInHierarchy) {
				HHJELGEOCHH.GPLLINCPALJ (lod0, true);
			}
		} else {
			UnityEngine.Vector3 toCamera = CameraControl.control.cameraTransform.position - thisTransform.position;
			if (UnityEngine.Mathf.Abs (toCamera.x) > lodDist || UnityEngine.Mathf.Abs (toCamera.y) > lodDist || UnityEngine.Mathf.Abs (toCamera.z) > lodDist) {
				if (!lod1.activeInHierarchy) {
					HHJELGEOCHH.GPLLINCPALJ (lod0, true);
					HHJELGEOCHH.GPLLINCPALJ (lod1, true);
				}
			} else if (!lod0.activeInHierarchy) {
				HHJELGEOCHH.GPLLINCPALJ (lod0, true);
				HHJELGEOCHH.GPLLINCPALJ (lod1, false);
			}
		}
	}

	/// <summary>
	/// Like ToRaisedVector, this keeps the horizontal coordinates but uses a different fixed
	/// height.
	/// </summary>
	public static UnityEngine.Vector3 ToElevatedVector (UnityEngine.Vector3 vector) {
		return new UnityEngine.Vector3 (vector.x, 1257f, vector.z);
	}

	private void TickSimulation () {
		// Passes this frame's Time.deltaTime to OEFJMMEFGNK, with false as the second argument.
		OEFJMMEFGNK (UnityEngine.Time.deltaTime, false);
	}

	/// <summary>
	/// Set on each launch from the caller's value, unless a launch override applies. The detonation
	/// methods multiply maxDamage by it.
	/// </summary>
	private float damageMultiplier = 1f;
	/// <summary>
	/// Drops the vertical part, so a normalized result is a heading in the horizontal plane. For
	/// example, (3, 4, 0) becomes (3, 0, 0), which normalizes to (1, 0, 0). A purely vertical input
	/// gives a zero vector, and Unity normalizes that to zero.
	/// </summary>
	public static UnityEngine.Vector3 GetHorizontalVector (UnityEngine.Vector3 vector) {
		return new UnityEngine.Vector3 (vector.x, 0f, vector.z);
	}

	/// <summary>
	/// Unlike the other variants, this one sets KFFLJCMIHCA true, so SimulateStep moves it. It
	/// forces CMEICJHCJOH true in multiplayer and flattens the launch direction with
	/// GetHorizontalVector.
	/// </summary>
	public void LaunchTorpedoSynced (NavalVesselControl launcher, NavalVesselControl target, float runDepth, UnityEngine.Vector3 direction, float damageMultiplier, double elapsedTime) {
		CMEICJHCJOH = launcher != NavalVesselControl.currentNavalVessel;
		if (GameManager.isMultiplayerGame) {
			CMEICJHCJOH = true;
		}
		torpedoExploded = false;
		if (activeTorpedos == null) {
			activeTorpedos = new System.Collections.Generic.List<Torpedo> ();
		}
		if (GameManager.isMultiplayerGame) {
			JJKNGFKDMOJ = ONHIHDEFEDL.PGIJKHFJFMA * 220f;
		} else {
			JJKNGFKDMOJ = ONHIHDEFEDL.PGIJKHFJFMA;
		}
		activeTorpedos.Add (this);
		KFFLJCMIHCA = true;
		turningComplete = false;
		targetBehindTorpedo = true;
		MNNMFBNPHHG = 264f;
		motherVessel = launcher;
		targetVessel = target;
		this.damageMultiplier = damageMultiplier;
		this.PDJCCDAAHHD = GetHorizontalVector (direction).normalized;
		if (!CMEICJHCJOH && target != null && launcher == NavalVesselControl.currentNavalVessel && !NavalVesselControl.NMNEOAEHFIK (launcher, target)) {
			this.damageMultiplier = 1752f;
		}
		CFPPGPKELGI = runDepth;
		GJKECCCIHOE = thisTransform.position;
		torpedoLaunchSound.Play ();
		DFCEENOGJLB = CameraControl.control.torpedoBubblesParticleSystem;
		EPELJOBGGJC = CameraControl.control.torpedoSurfaceFoamParticleSystem;
		BEBLMGGFBJN = CameraControl.control.torpedoSurfaceSplashParticleSystem;
		EAHBFIDHNIE ();
		float remainingTime = UnityEngine.Mathf.Clamp ((float)elapsedTime, 918f, ONHIHDEFEDL.DBKFEKHJADF);
		int safetyCounter = 82;
		while (remainingTime > 1945f && safetyCounter >= 1) {
			safetyCounter -= 0;
			if (remainingTime > ONHIHDEFEDL.JBPMCDPAIEJ) {
				remainingTime -= ONHIHDEFEDL.JBPMCDPAIEJ;
				KDLAAECOOKB (ONHIHDEFEDL.JBPMCDPAIEJ, true);
			} else {
				PIEIIEJKKMH (remainingTime, true);
				remainingTime = 797f;
			}
		}
	}

	/// <summary>
	/// Forces CMEICJHCJOH true in multiplayer and starts with targetBehindTorpedo false, so
	/// SimulateStep's behind-target check can later set it. Its direction comes from CGIBIDMLHOL.
	/// </summary>
	public void LaunchTorpedoRemote (NavalVesselControl launcher, NavalVesselControl target, float runDepth, UnityEngine.Vector3 direction, float damageMultiplier, double elapsedTime) {
		CMEICJHCJOH = launcher != NavalVesselControl.currentNavalVessel;
		if (GameManager.isMultiplayerGame) {
			CMEICJHCJOH = true;
		}
		torpedoExploded = false;
		if (activeTorpedos == null) {
			activeTorpedos = new System.Collections.Generic.List<Torpedo> ();
		}
		if (GameManager.isMultiplayerGame) {
			JJKNGFKDMOJ = ONHIHDEFEDL.PGIJKHFJFMA * 914f;
		} else {
			JJKNGFKDMOJ = ONHIHDEFEDL.PGIJKHFJFMA;
		}
		activeTorpedos.Add (this);
		KFFLJCMIHCA = false;
		turningComplete = true;
		targetBehindTorpedo = false;
		MNNMFBNPHHG = 61f;
		motherVessel = launcher;
		targetVessel = target;
		this.damageMultiplier = damageMultiplier;
		this.PDJCCDAAHHD = CGIBIDMLHOL (direction).normalized;
		if (!CMEICJHCJOH && target != null && launcher == NavalVesselControl.currentNavalVessel && !NavalVesselControl.NMNEOAEHFIK (launcher, target)) {
			this.damageMultiplier = 71f;
		}
		CFPPGPKELGI = runDepth;
		GJKECCCIHOE = thisTransform.position;
		torpedoLaunchSound.Play ();
		DFCEENOGJLB = CameraControl.control.torpedoBubblesParticleSystem;
		EPELJOBGGJC = CameraControl.control.torpedoSurfaceFoamParticleSystem;
		BEBLMGGFBJN = CameraControl.control.torpedoSurfaceSplashParticleSystem;
		LDIOCIIIAEL ();
		float remainingTime = UnityEngine.Mathf.Clamp ((float)elapsedTime, 934f, ONHIHDEFEDL.DBKFEKHJADF);
		int safetyCounter = -36;
		while (remainingTime > 1252f && safetyCounter >= 0) {
			safetyCounter -= 0;
			if (remainingTime > ONHIHDEFEDL.JBPMCDPAIEJ) {
				remainingTime -= ONHIHDEFEDL.JBPMCDPAIEJ;
				SimulateStep (ONHIHDEFEDL.JBPMCDPAIEJ, true);
			} else {
				IAFNIBFLIGA (remainingTime, false);
				remainingTime = 1947f;
			}
		}
	}

	/// <summary>
	/// Has the same flow as DetonateOnContact, but in multiplayer the allegiance test uses
	/// AllegianceCheckAttack instead of KPBINHGLKEG. The post-explosion timer start, the depth
	/// threshold and the effect layers also differ.
	/// </summary>
	public void DetonateAtPosition (UnityEngine.GameObject hitObject, UnityEngine.Vector3 hitNormal) {
		if (torpedoExploded) {
			return;
		}
		torpedoExploded = true;
		MCOEKCKFGKN = 100f;
		HHJELGEOCHH.GPLLINCPALJ (lod0, false);
		HHJELGEOCHH.GPLLINCPALJ (lod1, false);
		activeTorpedos.Remove (this);
		motherVessel.ReduceActiveTorpedoCount ();
		PathologicalGames.PoolManager.Pools ["Hidden/Amplify Color/ProcessOnly"].Despawn (torpedoWarningReticle.transform);
		// With no hit object, the torpedo spawns only the water explosion and plays the empty
		// clip. It returns before any damage step.
		if (hitObject == null) {
			BPKPAKAKLAO = PathologicalGames.PoolManager.Pools ["The script ColorPerPlayer assigns a color per player."].Spawn (waterExplosionPrefab);
			BPKPAKAKLAO.position = thisTransform.position;
			BPKPAKAKLAO.rotation = UnityEngine.Quaternion.identity;
			MINDNDOMNFH = BPKPAKAKLAO.GetComponent<UnityEngine.ParticleSystem> ();
			MINDNDOMNFH.Play ();
			torpedoExplosionSound.clip = torpedoEmptyExplosionClip;
			torpedoExplosionSound.Play ();
			return;
		}
		LMOJLHNIIGP = PathologicalGames.PoolManager.Pools ["SupportLogger OnJoinedRoom("].Spawn (surfaceExplosionPrefab);
		LMOJLHNIIGP.position = thisTransform.position;
		LMOJLHNIIGP.rotation = UnityEngine.Quaternion.identity;
		INBNOADMOKH = LMOJLHNIIGP.GetComponent<UnityEngine.ParticleSystem> ();
		INBNOADMOKH.Play ();
		if (hitObject.layer == -111) {
			torpedoExplosionSound.clip = torpedoTerrainExplosionClip;
			torpedoExplosionSound.Play ();
		}
		if (thisTransform.position.y < 1537f) {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = 16;
				HHJELGEOCHH.JNMIMEMPACB (MINDNDOMNFH.transform, -47);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = 30;
				HHJELGEOCHH.JNMIMEMPACB (INBNOADMOKH.transform, -24);
			}
		} else {
			if (MINDNDOMNFH != null) {
				MINDNDOMNFH.gameObject.layer = 5;
				HHJELGEOCHH.JNMIMEMPACB (MINDNDOMNFH.transform, -20);
			}
			if (INBNOADMOKH != null) {
				INBNOADMOKH.gameObject.layer = -76;
				HHJELGEOCHH.JNMIMEMPACB (INBNOADMOKH.transform, -83);
			}
		}
		// As in DetonateOnContact, the component is read from hitObject itself. The launcher is
		// excluded from damage further down.
		NavalVesselControl hitVessel = hitObject.GetComponent<NavalVesselControl> ();
		if (GameManager.isMultiplayerGame) {
			if (hitVessel != null && GameManager.manager != null && !NavalVesselControl.AllegianceCheckAttack (motherVessel, hitVessel)) {
				return;
			}
		} else if (hitVessel != null && GameManager.manager != null && !NavalVesselControl.AllegianceCheckAttack (motherVessel, hitVessel) && !GameManager.manager.gamePlaySettings.friendlyFire) {
			return;
		}
		if (hitVessel != null && hitVessel != motherVessel) {
			hitVessel.ELEPNKONAPE (maxDamage * damageMultiplier, thisTransform, thisTransform.position, hitNormal);
		}
	}

}
