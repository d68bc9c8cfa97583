/*
 * Adds the effects and helper part of NavalVesselControl: per-frame particle emission for a
 * vessel, steering values for the AI, torpedo launching, and static helpers for detection,
 * visibility, angles and magnitudes. UpdateVesselEffects has two modes. For a vessel that has
 * broken apart it tracks how far each wreck piece moves and freezes pieces that have settled. For
 * the current vessel it emits propeller, smoke, wake, foam and splash particles. The wake and foam
 * pass raycasts against the vessel's own hull to find surface points and caches them in three
 * lists. Later frames reuse those points until the height, roll, pitch or speed has moved past the
 * thresholds stored at the end of the last rebuild.
 */
using UnityEngine;
using PathologicalGames;
using System;

public partial class NavalVesselControl : MonoBehaviour
{
	/// <summary>
	/// Runs once per call with no return value and only spawns particles or changes fields.
	/// Particle counts and spawn chances scale with speed or movement and with
	/// GraphicsManager.settings.particleEffectsQuality, so a vessel that is not moving emits almost
	/// nothing.
	/// </summary>
	private void UpdateVesselEffects ()
    {
        // if destroyed
        if (brokenApart)
        {
            // update wreckage pieces
            Vector3 tempVector = GlobalConstants.zeroVector;
            // KEGKIFJDGJO is a field used as the loop index, and the second loop below reuses it.
            // The same pass sums every piece position into tempVector so the average wreck
            // position can be taken later.
            for (KEGKIFJDGJO = 0; KEGKIFJDGJO < crashSeperationTransforms.Length; KEGKIFJDGJO++)
            {
                tempVector += crashSeperationTransforms[KEGKIFJDGJO].position;
                // Pieces that are already kinematic are skipped, so once a piece is frozen it is
                // never measured again here.
                if (!crashSeperationRigidbodies[KEGKIFJDGJO].isKinematic)
                {
                    // Distance this piece moved since the last measured frame, taken from the
                    // position stored in KOLCBEHEPHO on that frame.
                    JJKBMBEBGEM[KEGKIFJDGJO] = Vector3.Magnitude(crashSeperationTransforms[KEGKIFJDGJO].position - KOLCBEHEPHO[KEGKIFJDGJO]);
                    KOLCBEHEPHO[KEGKIFJDGJO] = crashSeperationTransforms[KEGKIFJDGJO].position;

                    // Every second or so per piece, the distance gathered in GFFKIEJKNPG since the
                    // last check decides whether the piece has settled. On other frames the new
                    // distance is only added to the total.
                    if (Time.time > LBKGDCFNKLN[KEGKIFJDGJO] + 1)
                    {
                        LBKGDCFNKLN[KEGKIFJDGJO] = Time.time;
                        // A piece that moved less than 0.1 units over about a second is made
                        // kinematic. This stops its physics and its particles for good. The total
                        // is then reset whether or not the piece was frozen.
                        if (GFFKIEJKNPG[KEGKIFJDGJO] < 0.1f)
                        {
                            crashSeperationRigidbodies[KEGKIFJDGJO].isKinematic = true;
                        }
                        GFFKIEJKNPG[KEGKIFJDGJO] = 0.0f;
                    }
                    else
                    {
                        GFFKIEJKNPG[KEGKIFJDGJO] += JJKBMBEBGEM[KEGKIFJDGJO];
                    }
                }                
            }
            // update particles for wreckage - generally low end devices cannot handle particle effects for destroyed ships
            if (SystemInfo.systemMemorySize > 511 && (Vector3.SqrMagnitude(CameraControl.control.cameraTransform.position - (tempVector / (1.0f * crashSeperationTransforms.Length))) < 90000))
            {
                // particles for each piece
                for (KEGKIFJDGJO = 0; KEGKIFJDGJO < crashSeperationTransforms.Length; KEGKIFJDGJO++)
                {
                    if (!crashSeperationRigidbodies[KEGKIFJDGJO].isKinematic)
                    {
                        // Movement this frame divided by deltaTime is the piece's speed, so the
                        // count follows speed and not frame rate. For example, a factor of 0.5 and
                        // a move of 0.2 in 0.02 s gives speed 10 and 5 particles.
                        int numberOfParticles = Mathf.RoundToInt(postCrashParticleFactor * JJKBMBEBGEM[KEGKIFJDGJO] / Time.deltaTime);
                        for (int i = 0; i < numberOfParticles; i++)
                        {
                            // Each particle gets a random point inside 80% of the piece's box
                            // collider size on each axis, turned into world space. Only points
                            // below y = 0 spawn, so only the underwater part of a piece bubbles.
                            Vector3 particleVector = crashSeperationColliders[KEGKIFJDGJO].size;
                            particleVector = new Vector3(particleVector.x * UnityEngine.Random.Range(-0.8f, 0.8f), particleVector.y * UnityEngine.Random.Range(-0.8f, 0.8f), particleVector.z * UnityEngine.Random.Range(-0.8f, 0.8f));
                            particleVector = crashSeperationTransforms[KEGKIFJDGJO].TransformPoint(particleVector);
                            if (particleVector.y < 0.0f)
                            {
                                NGUIPools.SpawnAt(FKDFEDDHIJM, particleVector);
                            }
                        }
                    }
                }
            }
        }
        // update effects in game
        else
        {
            // only the current vessel shows its effects
            if (NavalVesselControl.currentNavalVessel == this)
            {
                // do not animate if the system cannot handle it
                if (SystemInfo.systemMemorySize > 512 && !destroyed && Time.deltaTime != 0.0f && movingPartsHolder.activeInHierarchy)
                {
                    // update only every other frame at normal time scale
                    if (Time.timeScale < 1.1f)
                    {
                        // At normal or slow time scales this flag flips on every call and the
                        // method returns on every second call, halving the emission work. Above a
                        // time scale of 1.1 it runs on every call so faster play keeps its effect
                        // density.
                        FLDFNBFMBBP = !FLDFNBFMBBP;
                        if (FLDFNBFMBBP)
                        {
                            return;
                        }
                    }

                    // propeller rotation
                    float propParticleSize = Mathf.Lerp(0.4f, 0.6f, GraphicsManager.settings.particleEffectsQuality) * GKHBPLBAMNM / maxPropRotSpeed;
                    // Propeller particles appear only while the camera is underwater and neither
                    // silentRunOn nor skipOffensiveAction is set. Each emission point spawns 7
                    // particles within propellerRadius.
                    if (!silentRunOn && !skipOffensiveAction && !CameraControl.control.isAboveWater)
                    {
                        for (int i = 0; i < propellerEmissionPoints.Length; i++)
                        { 
                            NGUIPools.SpawnSingleParticleAlongDirection(MANBDFFBJFO, 7, propParticleSize, propellerEmissionPoints[i].position, propellerEmissionPoints[i].rotation, propellerRadius);
                        }
                    }

                    // chimney smoke only on surface :-)
                    if (GraphicsManager.settings.chimneySmokeOn && CameraControl.control.isAboveWater)
                    {
                        // The count is Lerp(2, 4, quality) times a random factor from 0 to 0.5, so
                        // it is between 0 and 2 after rounding. At full quality a roll of 0.3
                        // gives 1.2, which rounds to 1. The same count is used for every smoke
                        // point this frame.
                        int numberOfSmokeParticles = Mathf.RoundToInt(Mathf.Lerp(2.0f, 4.0f, GraphicsManager.settings.particleEffectsQuality) * UnityEngine.Random.Range(0.0f, 0.5f));
                        for (int i = 0; i < smokePoints.Length; i++)
                        { 
                            NGUIPools.SpawnCircleAlongMyDirection(LKLKHPGJKAH, numberOfSmokeParticles, smokePoints[i].position, smokePoints[i].rotation, smokePointRadii[i]);
                        }
                    }

                    // particles for high end devices for wakes - slightly below the exposure data
                    int exposurePLParticlesCount = Mathf.RoundToInt(underWaterParticleFactor * distanceMoved / Time.deltaTime);
                    // only for higher particle quality settings
                    if (GraphicsManager.settings.particleEffectsQuality > 0.25f && !CameraControl.control.isAboveWater)
                    {
                        // The underwater wake draws random vertices from exposureData. A new slice
                        // and a new vertex are picked at random for each particle.
                        int exposureSliceCount = exposureData.exposureSlices.Count;
                        // wake particles
                        for (int exposureWakeParticlesCount = 0; exposureWakeParticlesCount < exposurePLParticlesCount; exposureWakeParticlesCount++)
                        {
                            int exposureSliceArrayPosition = UnityEngine.Random.Range(0, exposureSliceCount - 1);
                            int exposureSliceVertexArrayPosition = UnityEngine.Random.Range(0, exposureData.exposureSlices[exposureSliceArrayPosition].exposureSliceVertices.Count - 1);

                            // The chosen vertex is in vessel space and is moved to world space.
                            // Only points deeper than 0.25 below the surface spawn underwater wake
                            // particles.
                            Vector3 wakeParticleLocation = thisTransform.TransformPoint(exposureData.exposureSlices[exposureSliceArrayPosition].exposureSliceVertices[exposureSliceVertexArrayPosition]);
                            if (wakeParticleLocation.y < -0.25f)
                            {
                                NGUIPools.SpawnUnderWaterParticles(FFOLLDJPDLB, wakeParticleLocation);
                            }
                        }
                    }

                    // foam and splash systems for the camera's side of the water
                    ParticleSystem foamEffectSystem = CameraControl.control.isAboveWater ? CameraControl.control.foamParticleSystemAboveWater : CameraControl.control.foamParticleSystemBelowWater;
                    ParticleSystem splashEffectSystem = CameraControl.control.isAboveWater ? CameraControl.control.splashParticleSystemAboveWater : CameraControl.control.splashParticleSystemBelowWater;
                    // emissions at sea skimming
                    if (thisTransform.position.y > submergedDepth)
                    {
                        float tempDistZ = distanceBetweenZParticles;
                        float tempDistX = distanceBetweenXParticles;
                        float tempWid = vesselWidth;
                        float tempLength = vesselLength;
                        // A 0 to 1 speed ratio drives all surface effects. At 10 knots with
                        // maxSpeedSurfaced 20 it is 0.5, which gives a splash offset of 1.5 units
                        // ahead and a spread of 0.5.
                        float tempSurfaceSpeedModifier = Mathf.Clamp01(speedInKnots / maxSpeedSurfaced);
                        float tempSplashDist = 3.0f * tempSurfaceSpeedModifier;
                        float tempSplashSpread = 1.0f * tempSurfaceSpeedModifier;

                        // Forward and right are flattened onto the plane normal to seaLevelVector
                        // and normalized, so pitch and roll do not tilt the ray directions or the
                        // wake offsets.
                        Vector3 tempVector3 = Vector3.ProjectOnPlane(thisTransform.forward, GlobalConstants.seaLevelVector).normalized;
                        Vector3 tempRight = Vector3.ProjectOnPlane(thisTransform.right, GlobalConstants.seaLevelVector).normalized;

                        // A small vertical offset that lifts particles above the surface when the
                        // camera is above y = 0 and sinks them below it otherwise.
                        Vector3 autistic = GlobalConstants.seaLevelVector * (CameraControl.control.cameraTransform.position.y < 0 ? -GlobalConstants.heightOfParticleEffectsAboveWater : GlobalConstants.heightOfParticleEffectsAboveWater);

                        // From here propParticleSize is a per-point spawn chance for bow foam. At
                        // quality 0.5 and speed ratio 0.5 it is 0.04 times 0.5 = 0.02, so each bow
                        // point emits on about 2% of updates. tempZParts does the same job for
                        // stern and side points.
                        propParticleSize = Mathf.Lerp(0.02f, 0.06f, GraphicsManager.settings.particleEffectsQuality) * tempSurfaceSpeedModifier;
                        float tempZParts = Mathf.Lerp(0.04f, 0.08f, GraphicsManager.settings.particleEffectsQuality) * tempSurfaceSpeedModifier;

                        float tempParticleSmallness = 1.0f;
                        // A vessel that is destroyed but still whole gets particles scaled by 2.5
                        // and a bow chance fixed at half the quality lerp, so it keeps frothing
                        // even with no speed.
                        if (destroyed && !brokenApart)
                        {
                            tempParticleSmallness = 2.5f;
                            propParticleSize = Mathf.Lerp(0.02f, 0.06f, GraphicsManager.settings.particleEffectsQuality) * 0.5f;
                        }

                        // redundancy checkers - ignore small changes in y, x and z rotations and speed
                        if (Mathf.Abs(thisTransform.position.y - ONLFGHLBHMC) < 0.5f && 
                            Mathf.Abs(thisTransform.eulerAngles.z - MHIONIDLDPD) < 2.0f && 
                            Mathf.Abs(thisTransform.eulerAngles.x - NEKPNAGMDFA) < 2.0f &&
                            Mathf.Abs(speedInKnots - MAABGKMBFOO) < 0.5f)
                        {
                            // emit from the cached surface points
                            int bowPointsCount = FEHCEDMLDLD.Count;
                            // The cached lists hold points in vessel space, so they follow the
                            // hull as it moves and turns. They are reused while height stays
                            // within 0.5, roll and pitch within 2 degrees, and speed within 0.5
                            // knots of the snapshot taken at the end of the last rebuild.
                            int sternPointsCount = JNJKGNDAOBO.Count;
                            int sideVelocityPointsCount = CONDLPALBED.Count;

                            for (int i = 0; i < bowPointsCount; i++)
                            {
                                if(UnityEngine.Random.Range(0.0f, 1.0f) < propParticleSize)
                                {
                                    Vector3 bowPos = FEHCEDMLDLD[i];
                                    // The sideways widening is zero unless the yaw rate is below
                                    // -0.01. In that case the rate over maxYawAngularVelocity is
                                    // clamped into 0 to 0.5 and times vesselWidth is added to x.
                                    float xIncludingYaw = localAngularVelocity.y > -0.01f ? 0.0f : (localAngularVelocity.y / maxYawAngularVelocity);
                                    xIncludingYaw = Mathf.Clamp(xIncludingYaw, 0f, 0.5f);
                                    Vector3 bowPoint = new Vector3(bowPos.x + xIncludingYaw * vesselWidth, bowPos.y, bowPos.z);

                                    bowPoint = thisTransform.TransformPoint(bowPoint);
                                    // The world point is pressed flat to y = 0 and then moved by
                                    // the camera-side offset, so foam sits on the surface whatever
                                    // the hull's height.
                                    bowPoint = new Vector3(bowPoint.x, 0.0f, bowPoint.z) + autistic;

                                    // Foam uses the 6 to 12 range and splash the 3 to 6 range.
                                    // Both are pushed outward along the flattened right vector and
                                    // scaled by the unclamped speed ratio.
                                    NGUIPools.SpawnParticleWaveEffects(foamEffectSystem, 6.0f, 12.0f, bowPoint, tempRight, speedInKnots / maxSpeedSurfaced, tempParticleSmallness);
                                    NGUIPools.SpawnParticleWaveEffects(splashEffectSystem, 3.0f, 6.0f, bowPoint, tempRight, speedInKnots / maxSpeedSurfaced, tempParticleSmallness);

                                    // The cache holds only one side's bow points. The other side
                                    // is made by negating x, using the mirrored yaw clamp of -0.5
                                    // to 0, and pushing along -tempRight.
                                    xIncludingYaw = localAngularVelocity.y < 0.01f ? 0.0f : (localAngularVelocity.y / maxYawAngularVelocity);
                                    xIncludingYaw = Mathf.Clamp(xIncludingYaw, -0.5f, 0f);
                                    bowPoint = new Vector3(-bowPos.x + xIncludingYaw * vesselWidth, bowPos.y, bowPos.z);

                                    bowPoint = thisTransform.TransformPoint(bowPoint);
                                    bowPoint = new Vector3(bowPoint.x, 0.0f, bowPoint.z) + autistic;

                                    NGUIPools.SpawnParticleWaveEffects(foamEffectSystem, 6.0f, 12.0f, bowPoint, -tempRight, speedInKnots / maxSpeedSurfaced, tempParticleSmallness);
                                    NGUIPools.SpawnParticleWaveEffects(splashEffectSystem, 3.0f, 6.0f, bowPoint, -tempRight, speedInKnots / maxSpeedSurfaced, tempParticleSmallness);
                                }
                            }

                            for (int i = 0; i < sternPointsCount; i++)
                            {
                                // Stern points use the tempZParts chance and spawn at the
                                // flattened surface position with no direction.
                                if (UnityEngine.Random.Range(0.0f, 1.0f) < tempZParts)
                                {
                                    Vector3 sternVector = thisTransform.TransformPoint(JNJKGNDAOBO[i]);
                                    sternVector = new Vector3(sternVector.x, 0.0f, sternVector.z) + autistic;
                                    NGUIPools.SpawnSternWakeParticles(foamEffectSystem, 6.0f, 12.0f, sternVector, tempParticleSmallness);
                                    NGUIPools.SpawnSternWakeParticles(splashEffectSystem, 3.0f, 6.0f, sternVector, tempParticleSmallness);
                                }
                            }

                            for (int i = 0; i < sideVelocityPointsCount; i++)
                            {
                                if (UnityEngine.Random.Range(0.0f, 1.0f) < tempZParts)
                                {
                                    Vector3 sideVector = thisTransform.TransformPoint(CONDLPALBED[i]);
                                    sideVector = new Vector3(sideVector.x, 0.0f, sideVector.z) + autistic;

                                    // Side points emit shifted forward by tempSplashDist along the
                                    // flattened heading, so the spray leads the hull more at
                                    // higher speed.
                                    NGUIPools.SpawnSideWakeParticles(foamEffectSystem, 4.0f, 8.0f, sideVector + tempVector3 * tempSplashDist, tempVector3, tempSplashSpread, tempParticleSmallness);
                                    NGUIPools.SpawnSideWakeParticles(splashEffectSystem, 2.0f, 4.0f, sideVector + tempVector3 * tempSplashDist, tempVector3, tempSplashSpread, tempParticleSmallness);
                                }
                            }
                        }

                        // otherwise, update based on new vertex locations
                        else
                        {
                            // clear the previous lists for this ship
                            FEHCEDMLDLD.Clear();
                            // The three lists are cleared before new raycasts fill them, so after
                            // a rebuild each holds only this frame's points.
                            CONDLPALBED.Clear();
                            JNJKGNDAOBO.Clear();

                            // raycast against the hull sides to find the bow surface points
                            // update bow location
                            int maxPoints = 4;
                            bool doneFirst = false;
                            Vector3 initialHit = GlobalConstants.zeroVector;
                            Vector3 tempHit = GlobalConstants.zeroVector;
                            Vector3 previousVector = GlobalConstants.zeroVector;
                            // The ray count is the length over four spacings, rounded, then
                            // doubled. With length 100 and distanceBetweenZParticles 5 this is
                            // round(5) times 2 = 10 rays, spaced 5 apart from the stern end.
                            int loopCount = Mathf.RoundToInt(tempLength / (tempDistZ * maxPoints)) * 2;
                            float xIncludingYaw = localAngularVelocity.y > -0.01f ? 0.0f : (localAngularVelocity.y / maxYawAngularVelocity);
                            xIncludingYaw = Mathf.Clamp(xIncludingYaw, 0f, 0.5f);

                            // The mirrored yaw widening for the opposite side is clamped to -0.5
                            // to 0 and paired with negated x further down.
                            float xIncludingYawTwo = localAngularVelocity.y < 0.01f ? 0.0f : (localAngularVelocity.y / maxYawAngularVelocity);
                            xIncludingYawTwo = Mathf.Clamp(xIncludingYawTwo, -0.5f, 0f);
                            for (int i = 0; i < loopCount; i++)
                            {
                                // Each ray starts 1 unit outside the hull on the tempRight side at
                                // one step along the length, measured forward from the stern end.
                                // It is cast back across the hull toward -tempRight.
                                Vector3 checkVector = thisTransform.position - tempVector3 * (tempLength / 2.0f - (i) * tempDistZ) + tempRight * (tempWid / 2 + 1.0f);
                                // The start height is set to 0.01 so every ray skims just above
                                // sea level and hits the hull at its waterline.
                                checkVector = new Vector3(checkVector.x, 0.01f, checkVector.z);
                                RaycastHit rayHit;

                                // A hit counts only if its collider's root transform is this
                                // vessel, so other objects on particleCollisionLayer are ignored.
                                // The ray length is twice the width so it reaches the hull from
                                // the offset start.
                                if (Physics.Raycast(checkVector, -tempRight, out rayHit, 2.0f * tempWid, particleCollisionLayer.value) && rayHit.collider.transform.root == thisTransform)
                                {
                                    // The first hit of a run is stored as is and can emit on both
                                    // sides at once. Then i is advanced so the next sample along
                                    // the hull is skipped.
                                    if (!doneFirst)
                                    {
                                        doneFirst = true;
                                        initialHit = thisTransform.InverseTransformPoint(rayHit.point);
                                        FEHCEDMLDLD.Add(initialHit);

                                        // Here the yaw widening and the camera-side offset are
                                        // added in vessel space before TransformPoint, unlike the
                                        // cached path, which adds the offset in world space.
                                        previousVector = new Vector3(initialHit.x + xIncludingYaw * tempWid, initialHit.y, initialHit.z) + autistic;

                                        if (UnityEngine.Random.Range(0.0f, 1.0f) < propParticleSize)
                                        {
                                            NGUIPools.SpawnParticleWaveEffects(foamEffectSystem, 6f, 12f, thisTransform.TransformPoint(previousVector), tempRight, speedInKnots / maxSpeedSurfaced, tempParticleSmallness);
                                            NGUIPools.SpawnParticleWaveEffects(splashEffectSystem, 3f, 6f, thisTransform.TransformPoint(previousVector), tempRight, speedInKnots / maxSpeedSurfaced, tempParticleSmallness);
                                        }

                                        i = i + 1;
                                        previousVector = new Vector3(-initialHit.x + xIncludingYawTwo * tempWid, initialHit.y, initialHit.z) + autistic;
                                        
                                        if (UnityEngine.Random.Range(0.0f, 1.0f) < propParticleSize)
                                        {
                                            NGUIPools.SpawnParticleWaveEffects(foamEffectSystem, 6.0f, 12.0f, thisTransform.TransformPoint(previousVector), -tempRight, speedInKnots / maxSpeedSurfaced, tempParticleSmallness);
                                            NGUIPools.SpawnParticleWaveEffects(splashEffectSystem, 3.0f, 6.0f, thisTransform.TransformPoint(previousVector), -tempRight, speedInKnots / maxSpeedSurfaced, tempParticleSmallness);
                                        }
                                    }
                                    else
                                    {
                                        // A later hit in the run is not stored itself. The points
                                        // at 1/4, 2/4 and 3/4 between the previous hit and this
                                        // one are added, and each may emit on both sides.
                                        Vector3 tempHit2 = thisTransform.InverseTransformPoint(rayHit.point);
                                        bool rightCalc = true;
                                        for (int j = 1; j < maxPoints; j++)
                                        {
                                            float tempFloat3 = j * (1 / (maxPoints * 1f));
                                            tempHit = Vector3.Lerp(initialHit, tempHit2, tempFloat3);
                                            FEHCEDMLDLD.Add(tempHit);

                                            previousVector = new Vector3(tempHit.x + xIncludingYaw * tempWid, tempHit.y, tempHit.z) + autistic;
                                            if (UnityEngine.Random.Range(0.0f, 1.0f) < propParticleSize)
                                            {
                                                NGUIPools.SpawnParticleWaveEffects(foamEffectSystem, 6.0f, 12.0f, thisTransform.TransformPoint(previousVector), tempRight, speedInKnots / maxSpeedSurfaced, tempParticleSmallness);
                                                NGUIPools.SpawnParticleWaveEffects(splashEffectSystem, 3f, 6f, thisTransform.TransformPoint(previousVector), tempRight, speedInKnots / maxSpeedSurfaced, tempParticleSmallness);
                                            }

                                            // Only the first interpolation step advances i. Each
                                            // later hit in a run therefore skips one more ray
                                            // sample, which thins the sampling along the hull.
                                            if (rightCalc)
                                            {
                                                rightCalc = false;
                                                i = i + 1;
                                            }

                                            previousVector = new Vector3(-tempHit.x + xIncludingYawTwo * tempWid, tempHit.y, tempHit.z) + autistic;
                                            if (UnityEngine.Random.Range(0.0f, 1.0f) < propParticleSize)
                                            {
                                                NGUIPools.SpawnParticleWaveEffects(foamEffectSystem, 6.0f, 12.0f, thisTransform.TransformPoint(previousVector), -tempRight, speedInKnots / maxSpeedSurfaced, tempParticleSmallness);
                                                NGUIPools.SpawnParticleWaveEffects(splashEffectSystem, 3f, 6f, thisTransform.TransformPoint(previousVector), -tempRight, speedInKnots / maxSpeedSurfaced, tempParticleSmallness);
                                            }
                                        }
                                        // This hit becomes the start of the next segment, so runs
                                        // of hits are chained without storing any hit twice.
                                        initialHit = tempHit2;
                                    }
                                }
                                else
                                {
                                    // A miss ends the run. The next hit starts fresh and is not
                                    // interpolated across the gap.
                                    doneFirst = false;
                                }
                            }

                            //stern wake locations
                            doneFirst = false;
                            maxPoints = 1;
                            // Stern rays use twice distanceBetweenXParticles as spacing. With a
                            // width of 10 and a spacing of 1 this gives round(10 / 2) = 5 rays
                            // across the beam.
                            tempDistX = 2.0f * tempDistX;
                            loopCount = Mathf.RoundToInt(tempWid / tempDistX);
                            for (int i = 0; i < loopCount; i++)
                            {
                                // Each ray starts across the beam, 1 unit behind the stern end,
                                // and is cast forward along the flattened heading for one hull
                                // length.
                                Vector3 checkVector3 = thisTransform.position - tempRight * (tempWid / 2.0f - (i) * tempDistX) - tempVector3 * (tempLength / 2.0f + 1.0f);
                                checkVector3 = new Vector3(checkVector3.x, 0.01f, checkVector3.z);
                                // Draws the stern ray path in the editor Scene view. It has no
                                // effect on which points are found.
                                Debug.DrawLine(checkVector3, checkVector3 + tempVector3 * tempLength, Color.white);

                                RaycastHit rayHit;
                                if (Physics.Raycast(checkVector3, tempVector3, out rayHit, tempLength, particleCollisionLayer.value) && rayHit.collider.transform.root == thisTransform)
                                {
                                    doneFirst = true;
                                    tempHit = rayHit.point;
                                    // The first hull hit of each stern ray is stored in vessel
                                    // space for the cached path. The particle spawn below uses the
                                    // world hit directly.
                                    JNJKGNDAOBO.Add(thisTransform.InverseTransformPoint(tempHit));
                                    if (UnityEngine.Random.Range(0.0f, 1.0f) < tempZParts)
                                    {
                                        NGUIPools.SpawnSternWakeParticles(foamEffectSystem, 6.0f, 12.0f, tempHit + autistic, tempParticleSmallness);
                                        NGUIPools.SpawnSternWakeParticles(splashEffectSystem, 3.0f, 6.0f, tempHit + autistic, tempParticleSmallness);
                                    }
                                }
                            }

                            doneFirst = false;
                            float speedModifier = Mathf.InverseLerp(tempWid, tempWid * 1.0f, Mathf.Abs(EOHHFFKDLOH));
                            loopCount = Mathf.RoundToInt(tempWid / tempDistX);
                            for (int i = 0; i < loopCount; i++)
                            {
                                // These rays start 1 unit ahead of the bow end and are cast
                                // backward along the hull. Their hits fill the side list, whose
                                // particles are pushed forward by the splash offset.
                                Vector3 checkVector5 = thisTransform.position - tempRight * (tempWid / 2.0f - (i) * (tempDistX / 1.0f)) + tempVector3 * (tempLength / 2.0f + 1.0f);
                                checkVector5 = new Vector3(checkVector5.x, 0.01f, checkVector5.z);

                                RaycastHit rayHit;
                                if (Physics.Raycast(checkVector5, -tempVector3, out rayHit, tempLength, particleCollisionLayer.value) && rayHit.collider.transform.root == thisTransform)
                                {
                                    doneFirst = true;
                                    tempHit = rayHit.point;
                                    CONDLPALBED.Add(thisTransform.InverseTransformPoint(tempHit));
                                    if (UnityEngine.Random.Range(0.0f, 1.0f) < tempZParts)
                                    {
                                        NGUIPools.SpawnSideWakeParticles(foamEffectSystem, 4.0f, 8.0f, tempHit + tempVector3 * tempSplashDist + autistic, tempVector3, tempSplashSpread, tempParticleSmallness);
                                        NGUIPools.SpawnSideWakeParticles(splashEffectSystem, 2.0f, 4.0f, tempHit + tempVector3 * tempSplashDist + autistic, tempVector3, tempSplashSpread, tempParticleSmallness);
                                    }
                                }
                            }

                            // This snapshot of speed, height, pitch and roll is what the
                            // redundancy check compares against. It is written only after a
                            // rebuild, so slow drift builds up until one threshold is crossed.
                            MAABGKMBFOO = speedInKnots;
                            ONLFGHLBHMC = thisTransform.position.y;
                            NEKPNAGMDFA = thisTransform.eulerAngles.x;
                            MHIONIDLDPD = thisTransform.eulerAngles.z;
                        }
                    }
                }
            }
        }
	}

    // compute the horizontal and vertical angles that need to be corrected for turning
    private void CalculateVectorAnglesThatNeedToBeCorrdected(Vector3 targetVector)
    {
        // Flattened heading, so the vessel's pitch does not change the angle to the target.
        Vector3 thisForward = Vector3.ProjectOnPlane(thisTransform.forward, GlobalConstants.seaLevelVector).normalized;

        // angle between current and desired heading
        float angleBetweenTargetAndVessel = Vector3.Angle(thisForward, targetVector);

        // angle between right and desired heading - to determine whether to flip sign of forward angle
        float rightAngleBetweenTargetAndVessel = Vector3.Angle(GlobalConstants.seaLevelVector, Vector3.Cross(thisForward, targetVector));

        // distance to the target
        float targetMagnitude = NavalVesselControl.Vector3Magnitude(targetVector);

        // flip the sign when the target lies on the other side
        if (rightAngleBetweenTargetAndVessel >= 90.0f)
        {
            angleBetweenTargetAndVessel = -angleBetweenTargetAndVessel;
        }

        // if very far away from target, set action to 1. 
        // else, clamp the value between the action parameters
        if (targetMagnitude > AMGEFKOGLJE)
        {
            // Beyond AMGEFKOGLJE the vessel runs at full DNCGGPEDBHA. EOHHFFKDLOH is the angle
            // over 10, clamped to ±1, so 25 degrees gives 1 and -4 degrees gives -0.4.
            DNCGGPEDBHA = 1.0f;
            EOHHFFKDLOH = Mathf.Clamp(angleBetweenTargetAndVessel / 10, -1f, 1f);
        }
        
        // if it is getting closer to the target, decelerate
        else if (targetMagnitude > AMGEFKOGLJE * 0.25f)
        {
            // Between a quarter and the whole of AMGEFKOGLJE, DNCGGPEDBHA falls with distance. At
            // 60% of that distance it is 0.6, and it drops to 0.25 at the inner edge.
            DNCGGPEDBHA = targetMagnitude / AMGEFKOGLJE;
            EOHHFFKDLOH = Mathf.Clamp(angleBetweenTargetAndVessel / 10, -1f, 1f);
        }

        // if it is well within range of the target, stop changing the velocity of the ship
        else if (Mathf.Abs(angleBetweenTargetAndVessel) < 90.0f)
        {
            // Inside a quarter of the range with the target less than 90 degrees off the heading,
            // both values are zero and the vessel stops adjusting.
            DNCGGPEDBHA = 0.0f;
            EOHHFFKDLOH = 0.0f;
        }

        // otherwise, turn it around to minimize turn radius
        else
        {
            // Inside a quarter of the range with the target behind, DNCGGPEDBHA turns negative in
            // proportion to distance and the steering sign flips. At 0.2 of the range and 120
            // degrees this gives -0.2 and -1.
            DNCGGPEDBHA = -1.0f * targetMagnitude / AMGEFKOGLJE;
            EOHHFFKDLOH = -Mathf.Clamp(angleBetweenTargetAndVessel / 10, -1f, 1f);
        }
    }

    // increase all these multipliers - used by the powerup
    public void MultiplyOffensiveAndDefensiveMultipliers(float offensiveMulti, float defensiveMulti)
    {
        // Both multipliers are scaled, not set, so repeated calls compound. Two calls with 1.5
        // give 2.25 times the starting value.
        offensiveMultiplier = offensiveMultiplier * offensiveMulti;
        defensiveMultiplier = defensiveMultiplier * defensiveMulti;
    }

    public static float FastVectorMagnitude(Vector3 vector)
    {
        // Uses FastSqrt on the squared magnitude when SqrtHelper.helper is set, and Unity's exact
        // magnitude otherwise.
        if(SqrtHelper.helper)
        {
            return FastSqrt(vector.sqrMagnitude);
        }
        else
        {
            return vector.magnitude;
        }
    }

    //torpedo prefab
    public void LaunchTorpedoAtPosition(bool launchFromBow, Vector3 launchPosition, Quaternion launchQuaternion, NavalVesselControl enemyVessel, float enemyVelocity, Vector3 directionToShoot, double viewID)
    {
        // spawn the torpedo
        Transform tempTorpedo = PoolManager.Pools["TorpedoPool"].Spawn(torpedoPrefab);
        // The pooled instance is placed and rotated before its parameters are set.
        tempTorpedo.position = launchPosition;
        tempTorpedo.rotation = launchQuaternion;

        // update torpedo
        Torpedo newTorpedo = tempTorpedo.GetComponent<Torpedo>();
        // The launching vessel's current offensiveMultiplier is passed in at launch, so later
        // powerups do not change torpedoes already in the water.
        newTorpedo.UpdateTorpedoParameters(this, enemyVessel, enemyVelocity, directionToShoot, offensiveMultiplier, viewID);

        // cycle through the torpedo doors
        if (launchFromBow)
        {
            // Advances the bow or aft door index and wraps it to 0 past the last door of that set.
            // Each side keeps its own index.
            IBIMKNLIBMP++;
            if (IBIMKNLIBMP >= bowTorpedoDoors.Length)
            {
                IBIMKNLIBMP = 0;
            }
        }

        else
        {
            NPIHHOAHMNH++;
            if (NPIHHOAHMNH >= aftTorpedoDoors.Length)
            {
                NPIHHOAHMNH = 0;
            }
        }

        // warning reticle for the launched torpedo
        GameManager.manager.CreateTorpedoWarningReticle(newTorpedo);

        // track number of launches
        AEMLFFLAHOM++;
    }

    // ship detection parameters
    public static float CalculateSurfaceDetectionfactor(NavalVesselControl receptionVessel, NavalVesselControl signalVessel, float distance)
    {
        // A visibility of exactly zero returns 0 at once. With a zero range, InverseLerp would
        // return 0 and the factor below would become 1.
        if (signalVessel.surfaceVisibility == 0.0f)
        {
            return 0.0f;
        }

        // The effective range is the product of the receiver's range and multiplier and the signal
        // vessel's visibility and multiplier. The result is 1 at distance zero and falls linearly
        // to 0 at that range, and InverseLerp clamps beyond it. With a range of 1000 and a
        // distance of 250 the factor is 0.75.
        float tempDist = Mathf.InverseLerp(0, receptionVessel.surfaceDetectionRange * receptionVessel.surfaceDetectionMulti * signalVessel.surfaceVisibility * signalVessel.surfaceVisibilityMulti, distance);
        return 1 - tempDist;
    }

    // flag reset for firing main gun
    public void ResetFiredDeckGunFlag()
    {
        // Clears AJBOHIENMOF so the deck gun can be marked as fired again.
        AJBOHIENMOF = false;
    }

    public static float TreatEulerAngle(float angle)
    {
        // Maps any angle into -180 to 180. For example, 370 becomes 10, 280 becomes -80, -190
        // becomes 170 and 725 becomes 5. Exactly 180 and -180 are returned unchanged, and 360
        // becomes 0.
        float treatedAngle = angle;
        // between -360 and 360 first - unity does not do this automatically
        // for example - it can give a 370 degree heading which is not an issue. Easily allows me to clamp between negative 180 and positive 180 degrees
        // however, it can also give a 190 degree heading - which screws up my AI system. 
        // treat with mod 360 and obtain a value between -360 and 360
        if (Mathf.Abs(treatedAngle) > 360f)
        {
            // The modulo keeps the sign, so the value lies strictly between -360 and 360. One
            // shift of 360 below then brings it into range, and the recursive call ends at once.
            treatedAngle = Mathf.Sign(treatedAngle) * (Mathf.Abs(treatedAngle) % 360f);
        }

        // 280 degree heading equates to -80 now - which is what I want it to do.
        // this extended to slightly under, or above, 180 as well.

        // will come to frontal assault with port side. 
        if (treatedAngle > 180)
        {
            treatedAngle -= 360;
            treatedAngle = TreatEulerAngle(treatedAngle);
        }
        // will come to frontal assault with starboard side. 
        else if (treatedAngle < -180)
        {
            treatedAngle += 360;
            treatedAngle = TreatEulerAngle(treatedAngle);
        }

        return treatedAngle;
    }

    // can we see each other
    public static bool AreVesselsVisibleToOneAnother(NavalVesselControl vesselOne, NavalVesselControl vesselTwo)
    {
        // A destroyed vessel on either side means no line of sight.
        if (vesselTwo.destroyed || vesselOne.destroyed)
        {
            return false;
        }

        // start vessel one's projection from the bow
        // and end vessel two's projection from the bow
        if (!Physics.Linecast(vesselOne.thisTransform.position + vesselOne.thisTransform.forward * vesselOne.vesselLength * 0.5f, vesselTwo.thisTransform.position + vesselTwo.thisTransform.forward * vesselTwo.vesselLength * 0.5f, GlobalConstants.worldLayer.value))
        {
            return true;
        }
        // start vessel one's projection from the stern
        // and end vessel two's projection from the bow
        if (!Physics.Linecast(vesselOne.thisTransform.position - vesselOne.thisTransform.forward * vesselOne.vesselLength * 0.5f, vesselTwo.thisTransform.position + vesselTwo.thisTransform.forward * vesselTwo.vesselLength * 0.5f, GlobalConstants.worldLayer.value))
        {
            return true;
        }
        // start vessel one's projection from the bow
        // and end vessel two's projection from the stern
        if (!Physics.Linecast(vesselOne.thisTransform.position + vesselOne.thisTransform.forward * vesselOne.vesselLength * 0.5f, vesselTwo.thisTransform.position - vesselTwo.thisTransform.forward * vesselTwo.vesselLength * 0.5f, GlobalConstants.worldLayer.value))
        {
            return true;
        }
        // start vessel one's projection from the stern
        // and end vessel two's projection from the stern
        if (!Physics.Linecast(vesselOne.thisTransform.position - vesselOne.thisTransform.forward * vesselOne.vesselLength * 0.5f, vesselTwo.thisTransform.position - vesselTwo.thisTransform.forward * vesselTwo.vesselLength * 0.5f, GlobalConstants.worldLayer.value))
        {
            return true;
        }
        // Reached only when all four lines are blocked.
        return false;
    }

    // reload factor that the torpedo UI accesses
    public float GetTorpedoReloadingFactor()
    {
        // Time since KPCIPFIADKG over torpedoFireInterval. It is not clamped, so it passes 1 once
        // the interval has passed. With an interval of 8 s, 4 s after the stored time it returns
        // 0.5.
        return (Time.time - KPCIPFIADKG) / (torpedoFireInterval * 1.0f);
    }
}
