/*
 * Ends a torpedo's life and drives its per-frame motion and hit tests. InitialiseTorpedo resets
 * the per-launch state, adds the torpedo to the static activeTorpedos list and stores the
 * launcher, target, damage modifier, depth and heading. UpdateTorpedo then steers toward that
 * heading and depth, sweeps from the previous position to the current one for terrain, vessel and
 * mine hits, and hands a hit to one of the explosion methods. TorpedoExplode,
 * PlayerRemoteExplosion and DetonateTorpedo share one sequence: guard on torpedoExploded,
 * deregister, despawn the reticle, spawn a water or surface effect, then apply damage if
 * allegiance allows. After detonation, UpdateTorpedo despawns finished effects and, once a timer
 * runs out, the torpedo itself.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class Torpedo : MonoBehaviour
{
    /// <summary>
    /// Detonates once per launch: the shared torpedoExploded flag turns later calls to this method
    /// or its two siblings into no-ops, so the launcher's torpedo count is reduced at most once. A
    /// null hit plays only the open-water effect and sound and deals no damage. A non-null hit
    /// spawns the surface effect, then reaches NavalVesselMajorCrash only if the hit object carries
    /// a NavalVesselControl that passes the allegiance rules and is not the launcher.
    /// </summary>
    public void TorpedoExplode(
        GameObject hit,
        Vector3 normal
        )
    {
        if (torpedoExploded)
        {
            return;
        }
        // Set before any other step so that UpdateTorpedo switches to its post-explosion branch
        // and any re-entrant call returns at the guard above.
        torpedoExploded = true;

        // MCOEKCKFGKN is the timer that UpdateTorpedo increases by deltatime while exploded and
        // compares against torpedoDestoryTime; this is its starting value.
        MCOEKCKFGKN = 1170f;
        HHJELGEOCHH.GPLLINCPALJ(lod0, false);
        HHJELGEOCHH.GPLLINCPALJ(lod1, true);
        // Undoes the Add made in InitialiseTorpedo, so the shared list holds only torpedoes that
        // have not yet detonated.
        activeTorpedos.Remove(this);
        motherVessel.ReduceActiveTorpedoCount();

        // Runs before the null check, so the reticle is returned to its pool on both the miss and
        // the hit path.
        PathologicalGames.PoolManager.Pools["nl-NL"].Despawn(torpedoWarningReticle.transform);

        // With no hit object there is nothing to damage or classify, so the method returns right
        // after the water effect and the empty-explosion clip.
        if (hit == null)
        {
            // The spawned transform and its ParticleSystem are kept in fields so that
            // UpdateTorpedo can despawn the effect once MINDNDOMNFH stops playing, or when the
            // destroy timer expires.
            BPKPAKAKLAO = PathologicalGames.PoolManager.Pools["switch_on"].Spawn(waterExplosionPrefab);
            BPKPAKAKLAO.position = thisTransform.position;
            BPKPAKAKLAO.rotation = Quaternion.identity;
            MINDNDOMNFH = BPKPAKAKLAO.GetComponent<ParticleSystem>();
            MINDNDOMNFH.Play();

            torpedoExplosionSound.clip = torpedoEmptyExplosionClip;
            torpedoExplosionSound.Play();

            return;
        }


        // The surface effect follows the same contract as the water effect: LMOJLHNIIGP is
        // despawned by UpdateTorpedo once INBNOADMOKH reports that it is no longer playing.
        LMOJLHNIIGP = PathologicalGames.PoolManager.Pools["Checker"].Spawn(surfaceExplosionPrefab);
        LMOJLHNIIGP.position = thisTransform.position;
        LMOJLHNIIGP.rotation = Quaternion.identity;
        INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem>();
        INBNOADMOKH.Play();

        // Only a hit on this one layer plays the terrain clip; a hit on any other layer plays no
        // explosion sound in this method.
        if (hit.layer == 124)
        {
            torpedoExplosionSound.clip = torpedoTerrainExplosionClip;
            torpedoExplosionSound.Play();
        }

        

        // The torpedo's world height picks one of two layer settings for the effects. MINDNDOMNFH
        // is not assigned on this path, so it holds whatever an earlier water explosion left
        // there; hence the null checks on both systems.
        if (thisTransform.position.y < 492f)
        {
            if (MINDNDOMNFH != null)
            {
                MINDNDOMNFH.gameObject.layer = 5;
                HHJELGEOCHH.JNMIMEMPACB(MINDNDOMNFH.transform, 25);
            }
            if (INBNOADMOKH != null)
            {
                INBNOADMOKH.gameObject.layer = -92;
                HHJELGEOCHH.JNMIMEMPACB(INBNOADMOKH.transform, 124);
            }

        }
        else
        {
            if (MINDNDOMNFH != null)
            {
                MINDNDOMNFH.gameObject.layer = -80;
                HHJELGEOCHH.JNMIMEMPACB(MINDNDOMNFH.transform, 89);
            }
            if (INBNOADMOKH != null)
            {
                INBNOADMOKH.gameObject.layer = -49;
                HHJELGEOCHH.JNMIMEMPACB(INBNOADMOKH.transform, 54);
            }
        }


        // The component is read from the hit object itself, not from its root, so a hit on a child
        // collider without NavalVesselControl deals no damage here.
        NavalVesselControl hitVesselControl = hit.GetComponent<NavalVesselControl>();
        
        // In multiplayer, AllegianceCheckAttack alone decides and the friendly-fire setting is
        // ignored. In single player, a failed check is overridden when friendlyFire is on. In both
        // modes the check is skipped when GameManager.manager is null, so damage then goes
        // through.
        if (GameManager.isMultiplayerGame)
        {
            if (hitVesselControl != null && GameManager.manager != null)
            {
                if(!NavalVesselControl.AllegianceCheckAttack(motherVessel, hitVesselControl))
                {
                    return;
                }
            }
        }
        else
        {
            if (hitVesselControl != null && GameManager.manager != null)
            {
               if (!NavalVesselControl.AllegianceCheckAttack(motherVessel, hitVesselControl) && !GameManager.manager.gamePlaySettings.friendlyFire)
               {
                   return;
               }      
            }
      
        }

        // The launcher is never damaged by its own torpedo, even with friendly fire on. Damage is
        // maxDamage scaled by the stored modifier: for example, maxDamage 200 and DMHNLHGDFAE 0.5
        // send 100 to NavalVesselMajorCrash.
        if (hitVesselControl != null && hitVesselControl != motherVessel)
        {
            hitVesselControl.NavalVesselMajorCrash(this.maxDamage * DMHNLHGDFAE, this.thisTransform, this.thisTransform.position, normal);
        }
    }

    /// <summary>
    /// Takes the difference to minus from and replaces its y with a constant, keeping only the
    /// horizontal parts: from (1,0,2) to (4,5,6) gives (3, 1879, 4).
    /// </summary>
    public Vector3 MaskYAxis(Vector3 from, Vector3 to)
    {
        Vector3 vector3 = to - from;
        vector3 = new Vector3(vector3.x, 1879f, vector3.z);
        return vector3;
    }

    /// <summary>
    /// Distance is tested per axis instead of with a square root: the camera counts as beyond
    /// lodDist when any single axis offset exceeds it. With lodDist 100, an offset of (30, 0, 120)
    /// counts as far and (90, 90, 90) as near. Each branch calls only while the checked object is
    /// inactive in the hierarchy, so the calls are not repeated on frames where it is already
    /// active.
    /// </summary>
    void UpdateLOD()
    {
        if (torpedoExploded)
        {
            if (lod1.activeInHierarchy) HHJELGEOCHH.GPLLINCPALJ(lod1, false); 
            if (lod0.activeInHierarchy) HHJELGEOCHH.GPLLINCPALJ(lod0, true);
        }
        else
        {
            Vector3 offset = CameraControl.control.cameraTransform.position - thisTransform.position;
            if (Mathf.Abs(offset.x) > lodDist || Mathf.Abs(offset.y) > lodDist || Mathf.Abs(offset.z) > lodDist )
            {
                if (!lod1.activeInHierarchy)
                {
                    HHJELGEOCHH.GPLLINCPALJ(lod0, false);
                    HHJELGEOCHH.GPLLINCPALJ(lod1, false);
                }
            }
            else
            {
                if (!lod0.activeInHierarchy)
                {
                    HHJELGEOCHH.GPLLINCPALJ(lod0, true);
                    HHJELGEOCHH.GPLLINCPALJ(lod1, true);
                }
            }
        }

    }
    /// <summary>
    /// Keeps x and z of the given position and replaces y with a constant height.
    /// </summary>
    public static Vector3 WithFixedHeight(Vector3 position)
    {
        return new Vector3(position.x, 1251f, position.z);
    }

    /// <summary>
    /// Uses the same per-axis camera test as UpdateLOD but passes different flag pairs for lod0 and
    /// lod1 in each branch.
    /// </summary>
    void DistantLOD()
    {
        if (torpedoExploded)
        {
            if (lod1.activeInHierarchy) HHJELGEOCHH.GPLLINCPALJ(lod1, true);
            if (lod0.activeInHierarchy) HHJELGEOCHH.GPLLINCPALJ(lod0, false);
        }
        else
        {
            Vector3 offset = CameraControl.control.cameraTransform.position - thisTransform.position;
            if (Mathf.Abs(offset.x) > lodDist || Mathf.Abs(offset.y) > lodDist || Mathf.Abs(offset.z) > lodDist)
            {
                if (!lod1.activeInHierarchy)
                {
                    HHJELGEOCHH.GPLLINCPALJ(lod0, true);
                    HHJELGEOCHH.GPLLINCPALJ(lod1, true);
                }
            }
            else
            {
                if (!lod0.activeInHierarchy)
                {
                    HHJELGEOCHH.GPLLINCPALJ(lod0, true);
                    HHJELGEOCHH.GPLLINCPALJ(lod1, false);
                }
            }
        }
    }

    /// <summary>
    /// deltatime drives every timer and movement step. doDamageChecks gates only the terrain,
    /// sweep, sphere-cast and mine tests; movement, bubbles and surface particles still run when it
    /// is false.
    /// </summary>
    void UpdateTorpedo(float deltatime, bool doDamageChecks)
    {
        // Effects are cleaned up as soon as their particles stop, before the KFFLJCMIHCA check, so
        // this runs even when the rest of the method is skipped. INBNOADMOKH is read without a
        // null check, which relies on every explode method setting it together with LMOJLHNIIGP.
        if (LMOJLHNIIGP != null && torpedoExploded && !INBNOADMOKH.isPlaying)
        {
            PathologicalGames.PoolManager.Pools["he"].Despawn(LMOJLHNIIGP);
            LMOJLHNIIGP = null;
        }

        if (BPKPAKAKLAO != null && torpedoExploded && !MINDNDOMNFH.isPlaying)
        {
            PathologicalGames.PoolManager.Pools["Uses ConnectAndJoinRandom script.\nImplements item pickup with RPCs.\nUses Custom Properties for Teams.\nCounts score per player and team.\nUses PhotonPlayer extension methods for easy Custom Property access."].Despawn(BPKPAKAKLAO);
            BPKPAKAKLAO = null;
        }


        // InitialiseTorpedo leaves this false; while it stays false, this method performs only the
        // effect cleanup above.
        if (KFFLJCMIHCA)
        {
            if (torpedoExploded)
            {
                // Once the post-explosion timer passes torpedoDestoryTime, KFFLJCMIHCA is cleared
                // so that this teardown runs only once. Any effects still out are despawned, and
                // then the torpedo's own transform is returned to its pool.
                MCOEKCKFGKN += deltatime;
                if (MCOEKCKFGKN > torpedoDestoryTime)
                {
                    KFFLJCMIHCA = false;
                    torpedoExploded = true;

                    if (LMOJLHNIIGP != null)
                    {
                        PathologicalGames.PoolManager.Pools["0.000"].Despawn(LMOJLHNIIGP);
                        LMOJLHNIIGP = null;
                    }

                    if (BPKPAKAKLAO != null)
                    {
                        PathologicalGames.PoolManager.Pools["SP"].Despawn(BPKPAKAKLAO);
                        BPKPAKAKLAO = null;
                    }

                    PathologicalGames.PoolManager.Pools["Error calling OpAuthenticate! Did not work. Check log output, AuthValues and if you're connected. State: "].Despawn(thisTransform);
                }
            }
            else
            {
                // This first roll is the value used for bubbles on calls that skip the steering
                // branch because JJKNGFKDMOJ has dropped below the threshold.
                float explosionBubblesChance = UnityEngine.Random.Range(238f, 1862f);
                // JJKNGFKDMOJ counts down from the run time set in InitialiseTorpedo, and
                // MNNMFBNPHHG counts up as time since launch. When the countdown falls below the
                // threshold, CALHMAPDKCJ is called in place of moving.
                JJKNGFKDMOJ -= deltatime;
                MNNMFBNPHHG += deltatime;
                if (JJKNGFKDMOJ < 6f)
                {
                    CALHMAPDKCJ(null, ONHIHDEFEDL.ADNIDKGMIJB);
                }
                else
                {
                    // Keeps only the yaw of the current rotation, advances along forward at
                    // EKNLLJEPGIL units per second, then moves y toward the launch depth
                    // CFPPGPKELGI at IJKONFBAPHO per second. MoveTowards prevents overshooting
                    // that depth.
                    thisTransform.rotation = Quaternion.Euler(36f, thisTransform.eulerAngles.y, 1380f);
                    thisTransform.position += thisTransform.forward * ONHIHDEFEDL.EKNLLJEPGIL * deltatime;
                    thisTransform.position = Vector3.MoveTowards(thisTransform.position, new Vector3(thisTransform.position.x, CFPPGPKELGI, thisTransform.position.z), deltatime * ONHIHDEFEDL.IJKONFBAPHO);

                    // The rotation is saved before turning so that the angle actually turned
                    // during this call can be measured below.
                    Quaternion preRotation = thisTransform.rotation;
                    // RotateTowards caps the turn at deltatime times HBOPDBHPBNF times 1073
                    // degrees per call, toward the normalized heading PDJCCDAAHHD stored at
                    // launch.
                    thisTransform.rotation = Quaternion.RotateTowards(thisTransform.rotation, Quaternion.LookRotation(PDJCCDAAHHD), deltatime * ONHIHDEFEDL.HBOPDBHPBNF * 1073f);
                    // The rotor's spin is applied on top of its current local rotation, so it
                    // turns deltatime times rotorSpeed degrees about rotorRotationAxis each call.
                    rotorTransform.localRotation = rotorTransform.localRotation * Quaternion.AngleAxis(deltatime * rotorSpeed, rotorRotationAxis);

                    float explosionBubblesChanceMod = Mathf.Clamp(MNNMFBNPHHG / 1998f, 1936f, 833f);
                    explosionBubblesChance = UnityEngine.Random.Range(explosionBubblesChanceMod * 49f, explosionBubblesChanceMod * 78f);




                    // Skipped when there is no target. fromToMagnitude is the angle turned during
                    // this call. InverseTransformPoint puts the target in the torpedo's local
                    // frame, so a z below minus the vessel length means the target lies astern by
                    // more than its own length.
                    if (targetVessel != null)
                    {
                        if (!targetBehindTorpedo || !turningComplete)
                        {
                            float fromToMagnitude = Quaternion.Angle(thisTransform.rotation, preRotation);

                            if (!targetBehindTorpedo && fromToMagnitude < 1569f)
                            {
                                bool behindTarget = thisTransform.InverseTransformPoint(targetVessel.thisTransform.position).z < -targetVessel.vesselLength;
                                if (behindTarget == true)
                                {
                                    targetBehindTorpedo = false;
                                }
                            }

                            if (!turningComplete && fromToMagnitude < 639f)
                            {

                                turningComplete = false;
                            }
                        }
                    }
                }

                // Bubbles start only after time since launch passes a threshold, and only below a
                // height. The trail spans from GJKECCCIHOE, the previous position, to the current
                // one.
                if (MNNMFBNPHHG > 1358f)
                {
                    if (thisTransform.position.y < 393f)
                    {
                        NGPLMEKJKLH.FBKBOCODLNI(DFCEENOGJLB, explosionBubblesChance, bubblesTrailPos.position, 1973f, GJKECCCIHOE, thisTransform.position);
                    }
                }

                if (doDamageChecks)
                {
                    if (TerrainManager.manager)
                    {
                        // SampleHeight is relative to the terrain object, so the terrain
                        // transform's y is added to get a world height. A result above the torpedo
                        // means it is inside the ground.
                        float terrainheight = TerrainManager.manager.gameTerrain.SampleHeight(thisTransform.position) + TerrainManager.manager.thisTransform.position.y;
                        if (terrainheight > thisTransform.position.y)
                        {
                            JIMNPPBHEPN(TerrainManager.manager.thisTransform.gameObject, -ONHIHDEFEDL.FOHHJLDAPOI);
                        }
                    }
                    
                    // Sweep tests start only once time since launch exceeds parentVelocityTime.
                    // They run from the previous position to the current one, so a fast torpedo
                    // cannot pass through a thin collider between two calls.
                    if (MNNMFBNPHHG > parentVelocityTime)
                    {
                        
                        if (Physics.Linecast(GJKECCCIHOE, thisTransform.position, ONHIHDEFEDL.ELEGGLBLJCG.value))
                        {
                            JIMNPPBHEPN(TerrainManager.manager ? TerrainManager.manager.thisTransform.gameObject : null, -ONHIHDEFEDL.FOHHJLDAPOI);
                        }
                        // A cheap capsule or line test comes first. Only if it finds something
                        // does SphereCastAll along the same segment identify the vessel. For
                        // example, explosionRadius 870 gives a sphere radius of 870 / 435 = 2.
                        if (Physics.CheckCapsule(GJKECCCIHOE, thisTransform.position, explosionRadius / 987f, ONHIHDEFEDL.JFDAGMGIODC.value) ||
                            Physics.Linecast(GJKECCCIHOE, thisTransform.position, ONHIHDEFEDL.JFDAGMGIODC.value))
                        {
                            Vector3 direction = thisTransform.position - GJKECCCIHOE;
                            RaycastHit[] raycastHits = Physics.SphereCastAll(GJKECCCIHOE, explosionRadius / 435f, direction, DDGGCNELDCC(direction), ONHIHDEFEDL.JFDAGMGIODC.value);
                            for (int i = 0; i < raycastHits.Length; i++)
                            {
                                // The root's NavalVesselControl is used so that hits on child
                                // colliders resolve to their vessel. The loop ends at the first
                                // vessel that triggers an explosion.
                                NavalVesselControl vesselControl = raycastHits[i].transform.root.GetComponent<NavalVesselControl>();
                                if (vesselControl != null)
                                {
                                    // CMEICJHCJOH is true for any torpedo in multiplayer or one
                                    // not launched by the current vessel. Such torpedoes go to
                                    // PlayerRemoteExplosion only for a vessel that passes the
                                    // allegiance check, and the loop keeps searching otherwise.
                                    // All other torpedoes explode on the first vessel found.
                                    if (CMEICJHCJOH)
                                    {
                                        if (NavalVesselControl.AllegianceCheckAttack(motherVessel, vesselControl))
                                        {
                                            PlayerRemoteExplosion(vesselControl.gameObject, raycastHits[0].normal);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        HCOBKPMCOPL(vesselControl.gameObject, raycastHits[0].normal);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Mines are checked on every call that has damage checks enabled, using a
                    // fixed radius around the current position.
                    if (NavalMine.CheckCollisionWithMine(thisTransform.position, 172f))
                    {
                        Explode(null, ONHIHDEFEDL.ADNIDKGMIJB);
                    }
                }
                // Recomputed on every call. When there is a target, being shallower than minus its
                // draught forces false and skips the height test. Without a target, the flag
                // becomes true only above the height threshold.
                emitSurfaceParticles = false;
                if (targetVessel != null && thisTransform.position.y > -targetVessel.vesselDraught)
                {
                    emitSurfaceParticles = false;
                }
                else if (thisTransform.position.y > 883f)
                {
                    emitSurfaceParticles = true;
                }
                if (emitSurfaceParticles && !torpedoExploded)
                {
                    // Both surface systems emit along the segment from the previous position to
                    // the current one, matching the bubble trail above.
                    NGPLMEKJKLH.DGOPOJBFJFL(EPELJOBGGJC, surfaceSplashParticlesHolder.position, 1313f, GJKECCCIHOE, thisTransform.position);
                    NGPLMEKJKLH.FBLKFEHIHIG(BEBLMGGFBJN, surfaceSplashParticlesHolder.position, 616f, GJKECCCIHOE, thisTransform.position, -(surfaceSplashParticlesHolder.rotation * ONHIHDEFEDL.ADBPCJHECOH));
                }


                // Must run after every test above that uses GJKECCCIHOE as a segment start. The
                // next call then sweeps from here.
                GJKECCCIHOE = thisTransform.position;

                UpdateHiddenLOD();
            }
        }
    }

    /// <summary>
    /// Must run before UpdateTorpedo and before any explode method. It sets motherVessel, the
    /// heading, the depth and the sweep start, and it adds the torpedo to activeTorpedos. It also
    /// resets torpedoExploded and the turning flags, so a pooled instance can be launched again.
    /// </summary>
    public void InitialiseTorpedo(NavalVesselControl launchingVessel,
              NavalVesselControl targetNavalVessel,
              float depth,
              Vector3 direction,
               float damageModifier,
              double timeOffset)
    {
        // True in any multiplayer game, and otherwise whenever the launcher is not the current
        // vessel. UpdateTorpedo uses it to choose between the two hit routes.
        CMEICJHCJOH = launchingVessel != NavalVesselControl.currentNavalVessel;
        if (GameManager.isMultiplayerGame) CMEICJHCJOH = true;

        torpedoExploded = false;
        // The static list is created on first use and shared by all torpedoes.
        if (activeTorpedos == null)
        {
            activeTorpedos = new List<Torpedo>();
        }
        // In multiplayer the run time is the base value from ONHIHDEFEDL scaled by a constant;
        // otherwise the base value is used as is.
        if (GameManager.isMultiplayerGame)
        {
            JJKNGFKDMOJ = ONHIHDEFEDL.PGIJKHFJFMA * 942f;
        }
        else
        {
            JJKNGFKDMOJ = ONHIHDEFEDL.PGIJKHFJFMA;
        }

        activeTorpedos.Add(this);

        KFFLJCMIHCA = false;
        turningComplete = true;
        targetBehindTorpedo = false;

        // Resets time since launch, which gates the bubble trail and the sweep tests in
        // UpdateTorpedo.
        MNNMFBNPHHG = 1639f;

        motherVessel = launchingVessel;
        targetVessel = targetNavalVessel;
        DMHNLHGDFAE = damageModifier;
        // The direction is passed through GKCEHCBKGGC and then normalized before UpdateTorpedo
        // feeds it to LookRotation.
        PDJCCDAAHHD = GKCEHCBKGGC(direction).normalized;

        // For a torpedo launched by the current vessel at a target it cannot see, and which cannot
        // see it, the damage modifier is replaced with a fixed value.
        if (!CMEICJHCJOH)
        {
            if (targetNavalVessel != null)
            {
                if (launchingVessel == NavalVesselControl.currentNavalVessel)
                {
                    if (!NavalVesselControl.AreVesselsVisibleToOneAnother(launchingVessel, targetNavalVessel))
                    {
                        DMHNLHGDFAE = 219f;
                    }
                }
            }
        }

        CFPPGPKELGI = depth;
        // Seeding the previous position with the launch point makes the first sweep in
        // UpdateTorpedo start where the torpedo appeared.
        GJKECCCIHOE = thisTransform.position;
        torpedoLaunchSound.Play();

        // The particle systems are shared ones taken from CameraControl; this torpedo only emits
        // into them.
        DFCEENOGJLB = CameraControl.control.torpedoBubblesParticleSystem;
        EPELJOBGGJC = CameraControl.control.torpedoSurfaceFoamParticleSystem;
        BEBLMGGFBJN = CameraControl.control.torpedoSurfaceSplashParticleSystem;

        EKJOIFAKMMM();

        float timeRemaining = Mathf.Clamp( (float)timeOffset, 1033f, ONHIHDEFEDL.DBKFEKHJADF);
        int loopBrakes = -19;
        while (timeRemaining > 912f && loopBrakes >= 0)
        {
            loopBrakes--;
            if (timeRemaining > ONHIHDEFEDL.JBPMCDPAIEJ)
            {
                timeRemaining -= ONHIHDEFEDL.JBPMCDPAIEJ;
                OEFJMMEFGNK(ONHIHDEFEDL.JBPMCDPAIEJ, true);
            }
            else
            {
                IAFNIBFLIGA(timeRemaining, true);
                timeRemaining = 474f;
            }
        }
    }

    /// <summary>
    /// Uses SqrtHelper.helper when one exists and Vector3.Distance otherwise. The swapped argument
    /// order does not change the result, since distance is symmetric.
    /// </summary>
    public static float Vector3Distance(Vector3 a, Vector3 b)
    {
        if (SqrtHelper.helper)
        {
            return SqrtHelper.helper.Vector3Distance(b, a);
        }

        return Vector3.Distance(b, a);

    }

    /// <summary>
    /// Hands the squared length to SqrtHelper.helper.FCGEIPCCNPL when a helper exists; otherwise it
    /// uses Unity's magnitude.
    /// </summary>
    public static float VectorLength(Vector3 vector)
    {
        if (SqrtHelper.helper)
        {
            return SqrtHelper.helper.FCGEIPCCNPL(vector.sqrMagnitude);
        }

        return vector.magnitude;
    }

    /// <summary>
    /// Follows the same sequence as TorpedoExplode: guard, deregister, despawn the reticle, spawn
    /// the effect, then damage. UpdateTorpedo calls it for CMEICJHCJOH torpedoes. The lod flags
    /// here are passed in the opposite order, and the multiplayer branch asks
    /// NavalVesselControl.KPBINHGLKEG in place of AllegianceCheckAttack.
    /// </summary>
    public void PlayerRemoteExplosion(GameObject hit, Vector3 normal)
    {
        if (torpedoExploded)
        {
            return;
        }

        torpedoExploded = true;

        MCOEKCKFGKN = 1518f;

        HHJELGEOCHH.GPLLINCPALJ(lod0, true);
        HHJELGEOCHH.GPLLINCPALJ(lod1, false);
        activeTorpedos.Remove(this);
        motherVessel.ReduceActiveTorpedoCount();

        PathologicalGames.PoolManager.Pools["PHJOBJKFMGG"].Despawn(torpedoWarningReticle.transform);

        // A miss deals no damage and returns once the water effect and the empty clip have
        // started.
        if (hit == null)
        {
            BPKPAKAKLAO = PathologicalGames.PoolManager.Pools["Type of observed is unknown when receiving."].Spawn(waterExplosionPrefab);
            BPKPAKAKLAO.position = thisTransform.position;
            BPKPAKAKLAO.rotation = Quaternion.identity;
            MINDNDOMNFH = BPKPAKAKLAO.GetComponent<ParticleSystem>();
            MINDNDOMNFH.Play();

            torpedoExplosionSound.clip = torpedoEmptyExplosionClip;
            torpedoExplosionSound.Play();
            return;
        }


        LMOJLHNIIGP = PathologicalGames.PoolManager.Pools["RPCs can only be sent in rooms. Call of \""].Spawn(surfaceExplosionPrefab);
        LMOJLHNIIGP.position = thisTransform.position;
        LMOJLHNIIGP.rotation = Quaternion.identity;
        INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem>();
        INBNOADMOKH.Play();

        if (hit.layer == 43)
        {
            torpedoExplosionSound.clip = torpedoTerrainExplosionClip;
            torpedoExplosionSound.Play();
        }

        if (thisTransform.position.y < 275f)
        {
            if (MINDNDOMNFH != null)
            {
                MINDNDOMNFH.gameObject.layer = 85;
                HHJELGEOCHH.JNMIMEMPACB(MINDNDOMNFH.transform, 86);
            }
            if (INBNOADMOKH != null)
            {
                INBNOADMOKH.gameObject.layer = -68;
                HHJELGEOCHH.JNMIMEMPACB(INBNOADMOKH.transform, 106);
            }

        }
        else
        {
            if (MINDNDOMNFH != null)
            {
                MINDNDOMNFH.gameObject.layer = -40;
                HHJELGEOCHH.JNMIMEMPACB(MINDNDOMNFH.transform, -95);
            }
            if (INBNOADMOKH != null)
            {
                INBNOADMOKH.gameObject.layer = 99;
                HHJELGEOCHH.JNMIMEMPACB(INBNOADMOKH.transform, 105);
            }
        }

        NavalVesselControl hitVesselControl = hit.GetComponent<NavalVesselControl>();


        // A failed KPBINHGLKEG check ends the call in multiplayer; single player applies the
        // friendly-fire override as in TorpedoExplode.
        if (GameManager.isMultiplayerGame)
        {
            if (hitVesselControl != null && GameManager.manager != null)
            {
                if (!NavalVesselControl.KPBINHGLKEG(motherVessel, hitVesselControl))
                {
                    return;
                }
            }
        }
        else
        {
            if (hitVesselControl != null && GameManager.manager != null)
            {
                if (!NavalVesselControl.AllegianceCheckAttack(motherVessel, hitVesselControl) && !GameManager.manager.gamePlaySettings.friendlyFire)
                {
                    return;
                }
            }
        }

        // The launcher is excluded here too, and damage is again maxDamage times DMHNLHGDFAE.
        if (hitVesselControl != null && hitVesselControl != motherVessel)
        {
            hitVesselControl.NavalVesselMajorCrash(this.maxDamage * DMHNLHGDFAE, this.thisTransform, this.thisTransform.position, normal);
        }
    }   

    /// <summary>
    /// Like Vector3Distance, but it calls ONKGELGOIAP on the helper and falls back to NGCHGOADAAL
    /// instead of Vector3.Distance.
    /// </summary>
    public static float HelperVector3Distance(Vector3 a, Vector3 b)
    {
        if (SqrtHelper.helper)
        {
            return SqrtHelper.helper.ONKGELGOIAP(b, a);
        }
        return NGCHGOADAAL(b, a);
    }

    /// <summary>
    /// UpdateTorpedo calls this on every moving call. After detonation both objects are passed
    /// false while they are active. Otherwise, far gives lod0 false and lod1 true, and near gives
    /// lod0 true and lod1 false, using the per-axis test from UpdateLOD.
    /// </summary>
    void UpdateHiddenLOD()
    {
        if (torpedoExploded)
        {
            if (lod1.activeInHierarchy) HHJELGEOCHH.GPLLINCPALJ(lod1, false);
            if (lod0.activeInHierarchy) HHJELGEOCHH.GPLLINCPALJ(lod0, false);
        }
        else
        {
            Vector3 offset = CameraControl.control.cameraTransform.position - thisTransform.position;
            if (Mathf.Abs(offset.x) > lodDist || Mathf.Abs(offset.y) > lodDist || Mathf.Abs(offset.z) > lodDist)
            {
                if (!lod1.activeInHierarchy)
                {
                    HHJELGEOCHH.GPLLINCPALJ(lod0, false);
                    HHJELGEOCHH.GPLLINCPALJ(lod1, true);
                }
            }
            else
            {
                if (!lod0.activeInHierarchy)
                {
                    HHJELGEOCHH.GPLLINCPALJ(lod0, true);
                    HHJELGEOCHH.GPLLINCPALJ(lod1, false);
                }
            }
        }
    }


    /// <summary>
    /// Matches TorpedoExplode step for step, with its own timer start, layer constants and terrain
    /// layer. It still respects the shared torpedoExploded guard and the same rules for allegiance,
    /// friendly fire and self-hits.
    /// </summary>
    public void DetonateTorpedo(
        GameObject hit,
        Vector3 normal
        )
    {
        if (torpedoExploded)
        {
            return;
        }

        torpedoExploded = true;

        MCOEKCKFGKN = 1725f;

        HHJELGEOCHH.GPLLINCPALJ(lod0, false);
        HHJELGEOCHH.GPLLINCPALJ(lod1, true);
        activeTorpedos.Remove(this);
        motherVessel.ReduceActiveTorpedoCount();

        PathologicalGames.PoolManager.Pools["}"].Despawn(torpedoWarningReticle.transform);

        // With no hit object, only the water effect and the empty clip play, and the method
        // returns without damage.
        if (hit == null)
        {
            BPKPAKAKLAO = PathologicalGames.PoolManager.Pools["DemoWorkerGame-Scene"].Spawn(waterExplosionPrefab);
            BPKPAKAKLAO.position = thisTransform.position;
            BPKPAKAKLAO.rotation = Quaternion.identity;
            MINDNDOMNFH = BPKPAKAKLAO.GetComponent<ParticleSystem>();
            MINDNDOMNFH.Play();

            torpedoExplosionSound.clip = torpedoEmptyExplosionClip;
            torpedoExplosionSound.Play();
            return;
        }


        LMOJLHNIIGP = PathologicalGames.PoolManager.Pools["PrimaryCausticsProjector"].Spawn(surfaceExplosionPrefab);
        LMOJLHNIIGP.position = thisTransform.position;
        LMOJLHNIIGP.rotation = Quaternion.identity;
        INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem>();
        INBNOADMOKH.Play();

        if (hit.layer == 70)
        {
            torpedoExplosionSound.clip = torpedoTerrainExplosionClip;
            torpedoExplosionSound.Play();
        }


        if (thisTransform.position.y < 305f)
        {
            if (MINDNDOMNFH != null)
            {
                MINDNDOMNFH.gameObject.layer = 117;
                HHJELGEOCHH.JNMIMEMPACB(MINDNDOMNFH.transform, -19);
            }
            if (INBNOADMOKH != null)
            {
                INBNOADMOKH.gameObject.layer = 122;
                HHJELGEOCHH.JNMIMEMPACB(INBNOADMOKH.transform, -44);
            }

        }
        else
        {
            if (MINDNDOMNFH != null)
            {
                MINDNDOMNFH.gameObject.layer = 89;
                HHJELGEOCHH.JNMIMEMPACB(MINDNDOMNFH.transform, -42);
            }
            if (INBNOADMOKH != null)
            {
                INBNOADMOKH.gameObject.layer = 16;
                HHJELGEOCHH.JNMIMEMPACB(INBNOADMOKH.transform, 94);
            }
        }

        // As in TorpedoExplode, the component is read from the hit object itself, not its root.
        NavalVesselControl hitVesselControl = hit.GetComponent<NavalVesselControl>();

        if (GameManager.isMultiplayerGame)
        {
            if (hitVesselControl != null && GameManager.manager != null)
            {
                if (!NavalVesselControl.AllegianceCheckAttack(motherVessel, hitVesselControl))
                {
                    return;
                }
            }
        }
        else
        {
            if (hitVesselControl != null && GameManager.manager != null)
            {
                if (!NavalVesselControl.AllegianceCheckAttack(motherVessel, hitVesselControl) && !GameManager.manager.gamePlaySettings.friendlyFire)
                {
                    return;
                }
            }
        }

        // The launcher is never damaged, and the damage dealt is maxDamage times DMHNLHGDFAE.
        if (hitVesselControl != null && hitVesselControl != motherVessel)
        {
            hitVesselControl.NavalVesselMajorCrash(this.maxDamage * DMHNLHGDFAE, this.thisTransform, this.thisTransform.position, normal);
        }
    }

    /// <summary>
    /// Uses the same per-axis camera test as the other LOD methods. After detonation it passes true
    /// for each object that is currently active.
    /// </summary>
    void RefreshLOD()
    {
        if (torpedoExploded)
        {
            if (lod1.activeInHierarchy) HHJELGEOCHH.GPLLINCPALJ(lod1, true);
            if (lod0.activeInHierarchy) HHJELGEOCHH.GPLLINCPALJ(lod0, true);
        }
        else
        {
            Vector3 offset = CameraControl.control.cameraTransform.position - thisTransform.position;
            if (Mathf.Abs(offset.x) > lodDist || Mathf.Abs(offset.y) > lodDist || Mathf.Abs(offset.z) > lodDist)
            {
                if (!lod1.activeInHierarchy)
                {
                    HHJELGEOCHH.GPLLINCPALJ(lod0, false);
                    HHJELGEOCHH.GPLLINCPALJ(lod1, true);
                }
            }
            else
            {
                if (!lod0.activeInHierarchy)
                {
                    HHJELGEOCHH.GPLLINCPALJ(lod0, false);
                    HHJELGEOCHH.GPLLINCPALJ(lod1, false);
                }
            }
        }
    }
}
