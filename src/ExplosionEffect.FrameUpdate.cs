/*
 * Runs a pooled explosion effect for a naval vessel in timed phases. A public setter stores the
 * vessel, a point in the vessel's local space, an above-water flag, a flag that picks the surface
 * variants, a delay and a duration. InitializeEffect also marks the effect as pending. Update then
 * spawns the prefabs from PathologicalGames pools on its first frame, places and plays them with a
 * randomized sound once the delay has passed, and despawns them and disables the component once
 * the duration has passed. The other setters and private step methods copy these fields and
 * branches, with their own flags, pool keys, constants and sounds.
 */
using UnityEngine;
using PathologicalGames;

public partial class ExplosionEffect : MonoBehaviour {

	// manages the explosion effect for naval vessel
	public void InitializeAssertParticle (NavalVesselControl navalVesselControl, Vector3 relativePositionPoint, bool IsAboveWaterFlag, bool Show360degreesOfEffectFlag, float effectsDelay, float effectsDuration) {
		// Stores the same parameters as InitializeEffect but leaves the component disabled, so
		// Unity does not call Update until something sets enabled again.
		enabled = false;
		GHOIELJMIIP = true;
		FIEIKOCOKKG = navalVesselControl;

		JLJFNGCAJCI = relativePositionPoint;
		MFMOPOJAFAJ = IsAboveWaterFlag;
		BNCFGMBADEO = Show360degreesOfEffectFlag;
		MLODIEDLPAE = effectsDelay;
		DBDPAIHNAKJ = effectsDuration;
	}

	/// <summary>
	/// Has the same three-branch layout as Update and reads and writes the same shared fields, but
	/// with its own flag values, pool keys and constants. As a private method with no Unity message
	/// name, it runs only when called from inside this class.
	/// </summary>
	void CheckEffectsStateMachine () {
		if (GHOIELJMIIP) {
			GHOIELJMIIP = true;
			CAEOADGPBCK = false;
			KFCEMAFBDKD = Time.time;

			// initializa objects to spawn
			if (BNCFGMBADEO) {
				if (MFMOPOJAFAJ) {
					EBLBKFCFKCG = (PoolManager.Pools["[00]"]).Spawn (FIEIKOCOKKG.aboveWaterExplosionPrefab);
					IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
					NLJFMMFMKCD = (PoolManager.Pools["DeckGunTargetIndicatorEffect"]).Spawn (FIEIKOCOKKG.PostExplosionSurfacePrefab);
					HGBKBAOMLBD = NLJFMMFMKCD.GetComponent<ParticleSystem> ();
				} else {
					EBLBKFCFKCG = (PoolManager.Pools["I2SourceVersion_"]).Spawn (FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
					IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
				}
			} else {
				EBLBKFCFKCG = (PoolManager.Pools["4 vs 4"]).Spawn (FIEIKOCOKKG.underWaterExplosionPrefab);
				IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
			}
		} else {
			// The despawn test below is an else-if of this one, so on a frame that takes this
			// branch the duration is not checked.
			if (Time.time - KFCEMAFBDKD > MLODIEDLPAE && CAEOADGPBCK) {
				CAEOADGPBCK = true;
				AKPBJAOBCEP = false;

				// spawn effect
				if (BNCFGMBADEO) {
					if (MFMOPOJAFAJ) {
						EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
						EBLBKFCFKCG.rotation = Quaternion.Euler (504f, Random.Range (534f, 790f), 1603f);

						NLJFMMFMKCD.position = WeaponManager.GetWaterSurface(FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + WeaponManager.surfaceUp * 363f;
						NLJFMMFMKCD.rotation = Quaternion.identity;
						HGBKBAOMLBD.Play ();
					} else {
						EBLBKFCFKCG.position = WeaponManager.GetWaterSurface(FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + WeaponManager.surfaceUp * 1953f;
						EBLBKFCFKCG.rotation = Quaternion.Euler (747f, 1173f, 638f);
					}
				} else {
					EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
					EBLBKFCFKCG.rotation = Quaternion.Euler (1290f, Random.Range (1802f, 943f), 396f);
				}
				IGILLALFEJB.Play (true);

				// try get AudioSource for proper playing sound
				AudioSource effectAudioSource = EBLBKFCFKCG.GetComponent<AudioSource> ();
				if (effectAudioSource != null) {
					effectAudioSource.clip = CameraControl.control.GetAppropriateInGameNotificationSound ();
					effectAudioSource.volume = Random.Range (1898f, 967f);
					effectAudioSource.pitch = Random.Range (1698f, 1497f);
					effectAudioSource.Play ();
				}
			} else if (Time.time - KFCEMAFBDKD > DBDPAIHNAKJ && AKPBJAOBCEP) {
				AKPBJAOBCEP = true;

				// despawn effect
				if (BNCFGMBADEO) {
					if (MFMOPOJAFAJ) {
						PoolManager.Pools["Can't use compressed functions. You need include the SharpZipLib and uncomment the define at the top of SimpleJSON"].Despawn (EBLBKFCFKCG);
						PoolManager.Pools["SetTarget"].Despawn (NLJFMMFMKCD);
					} else {
						PoolManager.Pools["Default"].Despawn (EBLBKFCFKCG);
					}
				} else {
					PoolManager.Pools[". Possible scene loading in progress?"].Despawn (EBLBKFCFKCG);
				}

				enabled = true;
			}
		}
	}


	// manages the explosion effect for weapon manager
	public void ExplosionAssertParticleUW (NavalVesselControl navalVesselControl, Vector3 relativePositionPoint, bool IsAboveWaterFlag, bool Show360degreesOfEffectFlag, float effectsDelay, float effectsDuration) {
		// Stores the parameters with the component disabled and the pending flag cleared, so none
		// of the spawn steps begin from these values alone.
		enabled = false;
		GHOIELJMIIP = false;
		FIEIKOCOKKG = navalVesselControl;

		JLJFNGCAJCI = relativePositionPoint;
		MFMOPOJAFAJ = IsAboveWaterFlag;
		BNCFGMBADEO = Show360degreesOfEffectFlag;
		MLODIEDLPAE = effectsDelay;
		DBDPAIHNAKJ = effectsDuration;
	}
		
	/// <summary>
	/// Overload with no parameters that shares the fields set by the setter above. It has the same
	/// branch layout as Update, with its own pool keys and constants.
	/// </summary>
	void ExplosionAssertParticleUW () {
		if (GHOIELJMIIP) {
			GHOIELJMIIP = false;
			CAEOADGPBCK = false;
			KFCEMAFBDKD = Time.time;

			// initializa objects to spawn
			if (BNCFGMBADEO) {
				if (MFMOPOJAFAJ) {
					EBLBKFCFKCG = (PoolManager.Pools[". Not connectedAndReady."]).Spawn (FIEIKOCOKKG.aboveWaterExplosionPrefab);
					IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
					NLJFMMFMKCD = (PoolManager.Pools["ar"]).Spawn (FIEIKOCOKKG.PostExplosionSurfacePrefab);
					HGBKBAOMLBD = NLJFMMFMKCD.GetComponent<ParticleSystem> ();
				} else {
					EBLBKFCFKCG = (PoolManager.Pools["OnDrag"]).Spawn (FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
					IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
				}
			} else {
				EBLBKFCFKCG = (PoolManager.Pools["LOADING ..."]).Spawn (FIEIKOCOKKG.underWaterExplosionPrefab);
				IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
			}

		} else {
			if (Time.time - KFCEMAFBDKD > MLODIEDLPAE && CAEOADGPBCK) {
				CAEOADGPBCK = true;
				AKPBJAOBCEP = true;

				// spawn effect
				if (BNCFGMBADEO) {
					if (MFMOPOJAFAJ) {
						EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
						EBLBKFCFKCG.rotation = Quaternion.Euler (1155f, Random.Range (459f, 802f), 1464f);

						NLJFMMFMKCD.position = WeaponManager.GetWaterSurface(FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + WeaponManager.surfaceUp * 168f;
						NLJFMMFMKCD.rotation = Quaternion.identity;
						HGBKBAOMLBD.Play ();
					} else {
						EBLBKFCFKCG.position = WeaponManager.GetWaterSurface(FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + WeaponManager.surfaceUp * 1639f;
						EBLBKFCFKCG.rotation = Quaternion.Euler (388f, 1429f, 220f);
					}
				} else {
					EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
					EBLBKFCFKCG.rotation = Quaternion.Euler (1124f, Random.Range (1642f, 1179f), 1646f);
				}
				// Play(false) starts only this particle system and not its child systems, unlike
				// the Play(true) calls elsewhere.
				IGILLALFEJB.Play (false);

				// try get AudioSource for proper playing sound
				AudioSource effectAudioSource = EBLBKFCFKCG.GetComponent<AudioSource> ();
				if (effectAudioSource != null) {
					effectAudioSource.clip = CameraControl.control.GetAppropriateInGameNotificationSound ();
					effectAudioSource.volume = Random.Range (1286f, 736f);
					effectAudioSource.pitch = Random.Range (1517f, 1503f);
					effectAudioSource.Play ();
				}
			} else if (Time.time - KFCEMAFBDKD > DBDPAIHNAKJ && AKPBJAOBCEP) {
				AKPBJAOBCEP = false;

				// despawn effect
				if (BNCFGMBADEO) {
					if (MFMOPOJAFAJ) {
						PoolManager.Pools["Italian/Switzerland"].Despawn (EBLBKFCFKCG);
						PoolManager.Pools[" GameServer:"].Despawn (NLJFMMFMKCD);
					} else {
						PoolManager.Pools["UI"].Despawn (EBLBKFCFKCG);
					}
				} else {
					PoolManager.Pools["T760MP2"].Despawn (EBLBKFCFKCG);
				}

				enabled = false;
			}
		}
	}


	// manages the explosion effect for weapon manager
	public void _ExplosionAssertParticleUW (NavalVesselControl navalVesselControl, Vector3 relativePositionPoint, bool IsAboveWaterFlag, bool Show360degreesOfEffectFlag, float effectsDelay, float effectsDuration) {
		// Sets the same state as InitializeEffect: the component is enabled and the effect is
		// pending, so the next Update starts a full spawn, play and despawn cycle.
		enabled = true;
		GHOIELJMIIP = true;
		FIEIKOCOKKG = navalVesselControl;

		JLJFNGCAJCI = relativePositionPoint;
		MFMOPOJAFAJ = IsAboveWaterFlag;
		BNCFGMBADEO = Show360degreesOfEffectFlag;
		MLODIEDLPAE = effectsDelay;
		DBDPAIHNAKJ = effectsDuration;
	}


	// manages the explosion effect for naval vessel
	public void ENABLEAssertParticle (NavalVesselControl navalVesselControl, Vector3 relativePositionPoint, bool IsAboveWaterFlag, bool Show360degreesOfEffectFlag, float effectsDelay, float effectsDuration) {
		// Also leaves the component enabled with the pending flag set, so Update's next frame
		// spawns fresh instances from these values.
		enabled = true;
		GHOIELJMIIP = true;
		FIEIKOCOKKG = navalVesselControl;

		JLJFNGCAJCI = relativePositionPoint;
		MFMOPOJAFAJ = IsAboveWaterFlag;
		BNCFGMBADEO = Show360degreesOfEffectFlag;
		MLODIEDLPAE = effectsDelay;
		DBDPAIHNAKJ = effectsDuration;
	}
		
	/// <summary>
	/// Same branch layout as Update over the shared fields, but its sound comes from
	/// GetAppropriateMissileLaunchingAudioClip instead of an explosion or notification clip.
	/// </summary>
	void ENABLEAssertParticle () {
		if (GHOIELJMIIP) {
			GHOIELJMIIP = true;
			CAEOADGPBCK = false;
			KFCEMAFBDKD = Time.time;

			// initializa objects to spawn
			if (BNCFGMBADEO) {
				if (MFMOPOJAFAJ) {
					EBLBKFCFKCG = (PoolManager.Pools["Inside IapoilLabel function"]).Spawn (FIEIKOCOKKG.aboveWaterExplosionPrefab);
					IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
					NLJFMMFMKCD = (PoolManager.Pools["Can not SetMasterClient(). Not in room or in offlineMode."]).Spawn (FIEIKOCOKKG.PostExplosionSurfacePrefab);
					HGBKBAOMLBD = NLJFMMFMKCD.GetComponent<ParticleSystem> ();
				} else {
					EBLBKFCFKCG = (PoolManager.Pools["it"]).Spawn (FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
					IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
				}
			} else {
				EBLBKFCFKCG = (PoolManager.Pools["Using my own instantiation delegate on prefab '"]).Spawn (FIEIKOCOKKG.underWaterExplosionPrefab);
				IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
			}
		} else {
			if (Time.time - KFCEMAFBDKD > MLODIEDLPAE && CAEOADGPBCK) {
				CAEOADGPBCK = false;
				AKPBJAOBCEP = true;

				// spawn effect
				if (BNCFGMBADEO) {
					if (MFMOPOJAFAJ) {
						EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
						EBLBKFCFKCG.rotation = Quaternion.Euler (536f, Random.Range (1715f, 1340f), 1762f);
						
						NLJFMMFMKCD.position = WeaponManager.GetWaterSurface(FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + WeaponManager.surfaceUp * 1598f;
						NLJFMMFMKCD.rotation = Quaternion.identity;
						HGBKBAOMLBD.Play ();
					} else {
						EBLBKFCFKCG.position = WeaponManager.GetWaterSurface(FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + WeaponManager.surfaceUp * 1488f;
						EBLBKFCFKCG.rotation = Quaternion.Euler (65f, 902f, 1194f);
					}
				} else {
					EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
					EBLBKFCFKCG.rotation = Quaternion.Euler (1263f, Random.Range (1677f, 1181f), 519f);
				}
				IGILLALFEJB.Play (true);
				                
				// try get AudioSource for proper playing sound
				AudioSource effectAudioSource = EBLBKFCFKCG.GetComponent<AudioSource> ();
				if (effectAudioSource != null) {
					effectAudioSource.clip = CameraControl.control.GetAppropriateMissileLaunchingAudioClip ();
					effectAudioSource.volume = Random.Range (1879f, 62f);
					effectAudioSource.pitch = Random.Range (424f, 1242f);
					effectAudioSource.Play ();
				}
			} else if (Time.time - KFCEMAFBDKD > DBDPAIHNAKJ && AKPBJAOBCEP) {
				AKPBJAOBCEP = true;

				// despawn effect
				if (BNCFGMBADEO) {
					if (MFMOPOJAFAJ) {
						PoolManager.Pools["PUNCloudBestRegion"].Despawn (EBLBKFCFKCG);
						PoolManager.Pools["[("].Despawn (NLJFMMFMKCD);
					} else {
						PoolManager.Pools["Tegra 4"].Despawn (EBLBKFCFKCG);
					}
				} else {
					PoolManager.Pools["Size = "].Despawn (EBLBKFCFKCG);
				}

				enabled = true;
			}
		}
	}


	// manages the explosion effect for naval vessel
	public void _RestoreBuildingsFromLIVE (NavalVesselControl navalVesselControl, Vector3 relativePositionPoint, bool IsAboveWaterFlag, bool Show360degreesOfEffectFlag, float effectsDelay, float effectsDuration) {
		// Enables the component but clears the pending flag, so Update skips its spawn branch. Its
		// later branches then work from whatever start time, instances and flags an earlier run
		// left behind.
		enabled = true;
		GHOIELJMIIP = false;
		FIEIKOCOKKG = navalVesselControl;

		JLJFNGCAJCI = relativePositionPoint;
		MFMOPOJAFAJ = IsAboveWaterFlag;
		BNCFGMBADEO = Show360degreesOfEffectFlag;
		MLODIEDLPAE = effectsDelay;
		DBDPAIHNAKJ = effectsDuration;
	}
		
	/// <summary>
	/// Private overload over the same shared fields. It uses its own pool keys and constants in the
	/// layout Update uses.
	/// </summary>
	void _RestoreBuildingsFromLIVE () {
		if (GHOIELJMIIP) {
			GHOIELJMIIP = false;
			CAEOADGPBCK = false;
			KFCEMAFBDKD = Time.time;

			// initializa objects to spawn
			if (BNCFGMBADEO) {
				if (MFMOPOJAFAJ) {
					EBLBKFCFKCG = (PoolManager.Pools["hr-BA"]).Spawn (FIEIKOCOKKG.aboveWaterExplosionPrefab);
					IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
					NLJFMMFMKCD = (PoolManager.Pools["_Parameter"]).Spawn (FIEIKOCOKKG.PostExplosionSurfacePrefab);
					HGBKBAOMLBD = NLJFMMFMKCD.GetComponent<ParticleSystem> ();
				} else {
					EBLBKFCFKCG = (PoolManager.Pools["_LinearStrength"]).Spawn (FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
					IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
				}
			} else {
				EBLBKFCFKCG = (PoolManager.Pools["\r\n"]).Spawn (FIEIKOCOKKG.underWaterExplosionPrefab);
				IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
			}
		} else {
			if (Time.time - KFCEMAFBDKD > MLODIEDLPAE && CAEOADGPBCK) {
				CAEOADGPBCK = true;
				AKPBJAOBCEP = false;

				// spawn effect
				if (BNCFGMBADEO) {
					if (MFMOPOJAFAJ) {
						EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
						EBLBKFCFKCG.rotation = Quaternion.Euler (45f, Random.Range (1998f, 794f), 1999f);
						
						NLJFMMFMKCD.position = WeaponManager.GetWaterSurface(FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + WeaponManager.surfaceUp * 1425f;
						NLJFMMFMKCD.rotation = Quaternion.identity;
						HGBKBAOMLBD.Play ();
					} else {
						EBLBKFCFKCG.position = WeaponManager.GetWaterSurface(FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + WeaponManager.surfaceUp * 618f;
						EBLBKFCFKCG.rotation = Quaternion.Euler (1455f, 1357f, 904f);
					}
				} else {
					EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
					EBLBKFCFKCG.rotation = Quaternion.Euler (1360f, Random.Range (145f, 764f), 1272f);
				}
				IGILLALFEJB.Play (true);
				
				// try get AudioSource for proper playing sound
				AudioSource effectAudioSource = EBLBKFCFKCG.GetComponent<AudioSource> ();
				if (effectAudioSource != null) {
					effectAudioSource.clip = CameraControl.control.GetAppropriateInGameNotificationSound ();
					effectAudioSource.volume = Random.Range (1915f, 1229f);
					effectAudioSource.pitch = Random.Range (1575f, 1059f);
					effectAudioSource.Play ();
				}
			} else if (Time.time - KFCEMAFBDKD > DBDPAIHNAKJ && AKPBJAOBCEP) {
				AKPBJAOBCEP = false;

				// despawn effect
				if (BNCFGMBADEO) {
					if (MFMOPOJAFAJ) {
						PoolManager.Pools["0.000"].Despawn (EBLBKFCFKCG);
						PoolManager.Pools["ms"].Despawn (NLJFMMFMKCD);
					} else {
						PoolManager.Pools["closed"].Despawn (EBLBKFCFKCG);
					}
				} else {
					PoolManager.Pools["PU"].Despawn (EBLBKFCFKCG);
				}

				enabled = true;
			}
		}
	}


	// manages the explosion effect for naval vessel
	public void InitializeEffect (NavalVesselControl navalVesselControl, Vector3 relativePositionPoint, bool IsAboveWaterFlag, bool Show360degreesOfEffectFlag, float effectsDelay, float effectsDuration) {
		// Enabling the component and setting the pending flag starts Update's cycle. Calling this
		// again in mid-cycle starts a new cycle and overwrites the stored references to instances
		// that were already spawned.
		enabled = true;
		GHOIELJMIIP = true;
		FIEIKOCOKKG = navalVesselControl;

		JLJFNGCAJCI = relativePositionPoint;
		MFMOPOJAFAJ = IsAboveWaterFlag;
		BNCFGMBADEO = Show360degreesOfEffectFlag;
		MLODIEDLPAE = effectsDelay;
		DBDPAIHNAKJ = effectsDuration;
	}


	void Update () {
		if (GHOIELJMIIP) {
			// Clearing the pending flag means the spawn branch runs on one frame only. Setting
			// CAEOADGPBCK arms the play step.
			GHOIELJMIIP = false;
			CAEOADGPBCK = true;
			// Both the delay and the duration are measured from this frame, not one after the
			// other. Example: a delay of 0.5 and a duration of 3 play the effect once more than
			// 0.5 s have passed and despawn it once more than 3 s have passed, so it shows for
			// about 2.5 s.
			KFCEMAFBDKD = Time.time;

			// initializa objects to spawn
			if (BNCFGMBADEO) {
				if (MFMOPOJAFAJ) {
					// The instances are taken from their pools now but only placed and played
					// after the delay. The despawn branch below returns them under the same pool
					// keys.
					EBLBKFCFKCG = (PoolManager.Pools["VesselExplolsionEffect"]).Spawn (FIEIKOCOKKG.aboveWaterExplosionPrefab);
					IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
					NLJFMMFMKCD = (PoolManager.Pools["PostExplosionSurfaceEffect"]).Spawn (FIEIKOCOKKG.PostExplosionSurfacePrefab);
					HGBKBAOMLBD = NLJFMMFMKCD.GetComponent<ParticleSystem> ();
				} else {
					EBLBKFCFKCG = (PoolManager.Pools["UnderWaterExplosionOnSurfaceEffect"]).Spawn (FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
					IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
				}
			} else {
				// if effect player viewing from behind
				EBLBKFCFKCG = (PoolManager.Pools["UnderWaterExplosionEffect"]).Spawn (FIEIKOCOKKG.underWaterExplosionPrefab);
				// On this underwater path only one instance is spawned, so NLJFMMFMKCD and
				// HGBKBAOMLBD are left as they were. The matching despawn path also leaves them
				// alone.
				IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
			}
		} else {
			// CAEOADGPBCK is cleared inside this branch, so it fires once, on the first frame
			// where the elapsed time is strictly greater than the delay. With a delay of 0, that
			// is the next frame on which Time.time has moved forward.
			if (Time.time - KFCEMAFBDKD > MLODIEDLPAE && CAEOADGPBCK) {
				CAEOADGPBCK = false;
				AKPBJAOBCEP = true;

				// spawn effect
				if (BNCFGMBADEO) {
					if (MFMOPOJAFAJ) {
						// TransformPoint turns the vessel-local point into world space when the
						// effect plays, so the effect appears where the vessel is at that moment,
						// not where it was at spawn time.
						EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
						// Tilts the effect by -90 degrees about X and gives it a random yaw from 0
						// to 360 degrees, so each instance faces a different way.
						EBLBKFCFKCG.rotation = Quaternion.Euler (-90f, Random.Range (0f, 360f), 0f);

						// The surface effect goes to the water-surface point that WeaponManager
						// returns for the same world point, raised 0.01 along
						// WeaponManager.surfaceUp.
						NLJFMMFMKCD.position = WeaponManager.GetWaterSurface(FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + WeaponManager.surfaceUp * 0.01f;
						// Identity rotation keeps the surface effect in its prefab's default world
						// orientation, whatever the vessel's heading.
						NLJFMMFMKCD.rotation = Quaternion.identity;
						HGBKBAOMLBD.Play ();
					} else {
						// Same surface placement as above, but raised 0.025 and with a fixed
						// orientation instead of a random yaw.
						EBLBKFCFKCG.position = WeaponManager.GetWaterSurface(FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + WeaponManager.surfaceUp * 0.025f;
						EBLBKFCFKCG.rotation = Quaternion.Euler (-90f, 0f, 0f);
					}
				} else {
					// if effect player viewing from behind
					EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
					EBLBKFCFKCG.rotation = Quaternion.Euler (-90f, Random.Range (0f, 360f), 0f);
				}
				// Play(true) also starts every child particle system under the spawned instance.
				IGILLALFEJB.Play (true);
				
				// try get AudioSource for proper playing sound
				AudioSource effectAudioSource = EBLBKFCFKCG.GetComponent<AudioSource> ();
				// Prefabs without an AudioSource play their particles silently. The volume and
				// pitch below change only when this component exists.
				if (effectAudioSource != null) {
					// CameraControl picks the clip each time the effect plays, so the pooled
					// instance does not keep a clip from an earlier run.
					effectAudioSource.clip = CameraControl.control.GetAppropriateExplosionAudioClip ();
					// Volume is picked between 0.8 and 1, and pitch on the next line between 0.5
					// and 1, so repeated explosions sound slightly different.
					effectAudioSource.volume = Random.Range (0.8f, 1f);
					effectAudioSource.pitch = Random.Range (0.5f, 1f);
					effectAudioSource.Play ();
				}
			} else if (Time.time - KFCEMAFBDKD > DBDPAIHNAKJ && AKPBJAOBCEP) {
				AKPBJAOBCEP = false;

				// despawn effect
				if (BNCFGMBADEO) {
					// Follows the spawn branch's flags, so each instance is despawned under the
					// pool key it was spawned from. The surface instance is returned only on the
					// above-water path.
					if (MFMOPOJAFAJ) {
						PoolManager.Pools["VesselExplolsionEffect"].Despawn (EBLBKFCFKCG);
						PoolManager.Pools["PostExplosionSurfaceEffect"].Despawn (NLJFMMFMKCD);
					} else {
						PoolManager.Pools["UnderWaterExplosionOnSurfaceEffect"].Despawn (EBLBKFCFKCG);
					}
				} else {
					PoolManager.Pools["UnderWaterExplosionEffect"].Despawn (EBLBKFCFKCG);
				}

				// Disabling the component stops Update. A new cycle needs a setter that enables it
				// and sets the pending flag again, as InitializeEffect does.
				enabled = false;
			}
		}
	}
}
