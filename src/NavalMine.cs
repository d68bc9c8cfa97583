/*
 * Places buoyant naval mines that bob around their spawn point, detonate when something in a layer
 * mask enters their radius, and damage nearby naval vessels. Each mine registers itself in a
 * static list in Start, so the static CheckCollisionWithMine can test every mine against a moving
 * object. Explode spawns a pooled particle effect, plays the sound, hides both LOD models and
 * applies falloff damage through NavalVesselControl.NavalVesselMajorCrash. Update later despawns
 * the effects and, once explosionEffectsTime has passed, clears triggered so the mine stops
 * acting.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class NavalMine : MonoBehaviour
{
    /// <summary>
    /// Shared by every mine. It is created lazily because Start or ClearAllNavalMines may run
    /// first.
    /// </summary>
    private static List<NavalMine> allMines = null;
    /// <summary>
    /// Set by Explode and cleared in Update once the effect time has passed. While it is set,
    /// repeated Explode calls return at once.
    /// </summary>
    private bool exploded;
    /// <summary>
    /// Set in Start. Once cleared after an explosion, Update skips the mine and
    /// CheckCollisionWithMine ignores it.
    /// </summary>
    private bool triggered;
    private float explosionTime;
    private Transform surfaceExplosionObject;
    private ParticleSystem surfaceExplosionParticles;
    private Transform underwaterExplosionObject;
    private ParticleSystem underwaterExplosionParticles;

    //control variables
    public float maxDamage;
    public float explosionRadius;
    public float objectRadius;
    public float explosionEffectsTime;

    //scene references
    public Transform thisTransform;
    public AudioSource explosionSound;

    //motion
    public float bouyantMaxMovement;
    public float bouyantMovementSpeed;
    public float lodDist;
    public GameObject lod0;
    public GameObject lod1;
    private Vector3 startPosition;

    /// <summary>
    /// Counts Start registrations since the last ClearAllNavalMines. CheckCollisionWithMine uses it
    /// as the loop bound over allMines.
    /// </summary>
    private static int numMines;

    //particle effects
    public GameObject surfaceExplosionPrefab;
    public GameObject waterExplosionPrefab;

    // Use this for initialization
    void Start()
    {
        //add the mine to list of all mines
        if (allMines == null)
        {
            allMines = new List<NavalMine>();
        }
        allMines.Add(this);
        triggered = true;
        // The bobbing in Update offsets from this fixed point, so the motion does not drift over
        // time.
        startPosition = thisTransform.position;
        numMines++;
    }

    void Update()
    {
        if (triggered)
        {
            //get rid of blast effects after a few seconds
            if (surfaceExplosionObject != null && exploded && !surfaceExplosionParticles.isPlaying)
            {
                PoolManager.Pools["AboveWaterExplosionEffect"].Despawn(surfaceExplosionObject);
                surfaceExplosionObject = null;
            }
            if (underwaterExplosionObject != null && exploded && !underwaterExplosionParticles.isPlaying)
            {
                PoolManager.Pools["UnderWaterExplosionEffect"].Despawn(underwaterExplosionObject);
                underwaterExplosionObject = null;
            }

            //manage explosion control variable
            if (exploded)
            {
                // With explosionEffectsTime 5 and an explosion at time 12, the mine goes inert on
                // the first frame after time 17. Any effect still playing is despawned then.
                if (Time.time > explosionTime + explosionEffectsTime)
                {
                    triggered = false;
                    exploded = false;
                    //deactivate the effects
                    if (surfaceExplosionObject != null)
                    {
                        PathologicalGames.PoolManager.Pools["AboveWaterExplosionEffect"].Despawn(surfaceExplosionObject);
                        surfaceExplosionObject = null;
                    }
                    if (underwaterExplosionObject != null)
                    {
                        PathologicalGames.PoolManager.Pools["UnderWaterExplosionEffect"].Despawn(underwaterExplosionObject);
                        underwaterExplosionObject = null;
                    }
                }
            }
            else
            //bounce mine up and down and check to see if it collides with a naval vessel
            {
                // Sin stays within -1 to 1, so the mine oscillates up to bouyantMaxMovement times
                // the length of ONHIHDEFEDL.FOHHJLDAPOI on either side of startPosition.
                thisTransform.position = startPosition + ONHIHDEFEDL.FOHHJLDAPOI * Mathf.Sin(Time.time * bouyantMovementSpeed) * bouyantMaxMovement;

                // Any collider in the ONHIHDEFEDL.JFDAGMGIODC mask inside objectRadius detonates
                // the mine.
                if (Physics.CheckSphere(thisTransform.position, objectRadius, ONHIHDEFEDL.JFDAGMGIODC.value))
                    Explode();

                AutoLOD();
            }
        }
    }

    /// <summary>
    /// Spheres overlap when the squared distance is less than the squared sum of radii. With
    /// objectRadius 2 and r 1, the threshold is 9. Only the first matching mine explodes before the
    /// method returns true.
    /// </summary>
    public static bool CheckCollisionWithMine(Vector3 pos, float r)
    {
        for (int i = 0; i < numMines; i++)
        {
            if (allMines[i].triggered && (pos - allMines[i].thisTransform.position).sqrMagnitude < (allMines[i].objectRadius + r) * (allMines[i].objectRadius + r))
            {
                allMines[i].Explode();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Clears all naval mines.
    /// </summary>
    public static void ClearAllNavalMines()
    {
        // Creating the list here lets the method run before any mine's Start.
        if (allMines == null)
        {
            allMines = new List<NavalMine>();
        }
        allMines.Clear();
        numMines = 0;
    }

    /// <summary>
    /// Some naval vessel has hit this mine, so make it explode
    /// </summary>
    public void Explode()
    {
        if (exploded)
            return;

        // A mine counts as underwater only when its centre is deeper than its own radius. With
        // objectRadius 1.5, y -2 is underwater and y -1 uses the surface effect.
        if (thisTransform.position.y < -objectRadius)
        {
            underwaterExplosionObject = PathologicalGames.PoolManager.Pools["UnderWaterExplosionEffect"].Spawn(waterExplosionPrefab);
            underwaterExplosionObject.position = thisTransform.position;
            underwaterExplosionObject.rotation = Quaternion.identity;
            underwaterExplosionParticles = underwaterExplosionObject.GetComponent<ParticleSystem>();
            underwaterExplosionParticles.Play();
        }
        else
        {
            surfaceExplosionObject = PathologicalGames.PoolManager.Pools["AboveWaterExplosionEffect"].Spawn(surfaceExplosionPrefab);
            surfaceExplosionObject.position = thisTransform.position;
            surfaceExplosionObject.rotation = Quaternion.identity;
            surfaceExplosionParticles = surfaceExplosionObject.GetComponent<ParticleSystem>();
            surfaceExplosionParticles.Play();
        }
        explosionSound.Play();
        exploded = true;
        explosionTime = Time.time;

        AutoLOD();

        // First pass, direct hits: it only considers live vessels whose centre is within 0.75 of
        // their length. For a length of 40 that is 30 units, compared as a squared value against
        // 900.
        int numVessels = NavalVesselControl.activeNavalVeseels.Count;
        bool noDirectHit = true;
        for (int i = 0; i < numVessels; i++)
        {
            NavalVesselControl nvc = NavalVesselControl.activeNavalVeseels[i];
            float positionCheck = nvc.vesselLength * 0.75f;
            if ((!nvc.destroyed) && (Vector3.SqrMagnitude(nvc.thisTransform.position - thisTransform.position) < positionCheck * positionCheck))
            {//check for directHit
                Vector3 targetPoint = VesselGeometry.FindVesselCollisionPoint(nvc.thisTransform.position, nvc.thisTransform.forward, thisTransform.position);
                RaycastHit hit;
                // The linecast runs toward the hull point nearest the mine. It counts as a hit
                // only if the first collider it reaches belongs to this vessel's root.
                if (Physics.Linecast(thisTransform.position, targetPoint, out hit, ONHIHDEFEDL.JFDAGMGIODC.value))
                {
                    //check to see if raycast directly hit event
                    if (hit.collider.transform.root == nvc.thisTransform)
                    {
                        noDirectHit = false;
                        // InverseLerp falls from 1 at objectRadius to 0 at explosionRadius and is
                        // clamped. With radii 10 and 2 and a distance of 6, the result is 0.5 ×
                        // maxDamage.
                        float impactDamage = Mathf.InverseLerp(explosionRadius, objectRadius, hit.distance) * maxDamage;
                        if (impactDamage > 0)
                        {
                            nvc.NavalVesselMajorCrash(impactDamage, thisTransform, thisTransform.position, hit.point - thisTransform.position);

                            //adjust the for loop
                            int newNumVessels = NavalVesselControl.activeNavalVeseels.Count;
                            // The crash call can change the vessel list, so the bound is re-read
                            // and the index is stepped back.
                            if (numVessels != newNumVessels)
                            {
                                numVessels = newNumVessels;
                                if (i != 0)
                                    i--;
                            }
                        }
                    }
                }
            }
        }
        // Second pass, only when no vessel took a direct hit: vessel colliders inside
        // explosionRadius take damage scaled by their distance to the nearest hull point, with no
        // line-of-sight test.
        if (noDirectHit)
        {
            //check all other ships 
            Collider[] colliders = Physics.OverlapSphere(thisTransform.position, explosionRadius, ONHIHDEFEDL.JFDAGMGIODC.value);
            for (int i = 0; i < colliders.Length; i++)
            {
                NavalVesselControl nvc = colliders[i].transform.root.GetComponent<NavalVesselControl>();
                if (nvc != null)
                {
                    Vector3 targetPoint = VesselGeometry.FindVesselCollisionPoint(nvc.thisTransform.position, nvc.thisTransform.forward, thisTransform.position);
                    float distance = Vector3Distance(targetPoint, thisTransform.position);
                    float impactDamage = Mathf.InverseLerp(explosionRadius, objectRadius, distance) * maxDamage;
                    if (impactDamage > 0)
                    {
                        nvc.NavalVesselMajorCrash(impactDamage, thisTransform, thisTransform.position, targetPoint - thisTransform.position);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses an axis-aligned box test rather than a true distance. With lodDist 50, a camera offset
    /// of (30, 60, 0) selects lod1. An exploded mine hides both models.
    /// </summary>
    private void AutoLOD()
    {
        if (exploded)
        {//use low lods
            if (lod1.activeInHierarchy)
                NGUITools.SetActive(lod1, false);

            if (lod0.activeInHierarchy)
                NGUITools.SetActive(lod0, false);
        }
        else
        {
            Vector3 camDiff = CameraControl.control.cameraTransform.position - thisTransform.position;
            if ((Mathf.Abs(camDiff.x) > lodDist) || (Mathf.Abs(camDiff.y) > lodDist) || (Mathf.Abs(camDiff.z) > lodDist))
            {
                // It only toggles when the wanted model is inactive, which avoids calling
                // SetActive every frame.
                if (!lod1.activeInHierarchy)
                {
                    NGUITools.SetActive(lod0, false);
                    NGUITools.SetActive(lod1, true);
                }
            }
            else
                //check if player is back in range to rendah the high quality model
                if (!lod0.activeInHierarchy)
                {
                    NGUITools.SetActive(lod0, true);
                    NGUITools.SetActive(lod1, false);
                }
        }
    }

    /// <summary>
    /// Gets the distance.
    /// </summary>
    /// <returns>The distance.</returns>
    /// <param name="point1">Point1.</param>
    /// <param name="point2">Point2.</param>
    public static float Vector3Distance(Vector3 point1, Vector3 point2)
    {
        // Uses SqrtHelper when an instance exists and falls back to Unity's Vector3.Distance
        // otherwise. The swapped argument order does not change the distance.
        if (SqrtHelper.helper)
        {
            return SqrtHelper.helper.Vector3Distance(point2, point1);
        }
        else
        {
            return Vector3.Distance(point2, point1);
        }
    }

    /// <summary>
    /// Gets the magnitude.
    /// </summary>
    /// <returns>The magnitude.</returns>
    /// <param name="vel">Velocity.</param>
    public static float Vector3Magnitude(Vector3 vel)
    {
        // The magnitude is taken as the square root of sqrMagnitude through the helper, falling
        // back to Vector3.magnitude when no helper exists.
        if (SqrtHelper.helper)
        {
            return SqrtHelper.helper.GetSqrt(vel.sqrMagnitude);
        }
        else
        {
            return vel.magnitude;
        }
    }
}
