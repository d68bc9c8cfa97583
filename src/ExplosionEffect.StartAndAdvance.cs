/*
 * Drives one pooled explosion effect through three timed stages. A setup method stores the vessel,
 * a local offset, the above-water and surface flags, a play delay and a lifetime in fields, and
 * raises a pending flag. An advance method then does at most one stage per call. First it spawns
 * the chosen prefabs from PoolManager and records the start time. After the delay it places them
 * relative to the vessel and starts their particles and sound, and after the lifetime it despawns
 * them. A setup call must come first, because every advance stage reads the vessel and prefabs it
 * stored.
 */
using PathologicalGames;
using System;
using UnityEngine;

public partial class ExplosionEffect : MonoBehaviour
{
    /// <summary>
    /// Spawns on the first call after a setup has raised the pending flag, then plays, then
    /// despawns. The three branches form an else-if chain, so one call never does two stages and
    /// each stage waits at least until the next call. Both timers count from the spawn time, not
    /// from play. With playDelay 0.5, lifetime 3 and a spawn at Time.time 10, play happens on the
    /// first call after 10.5 and despawn on the first call after 13.
    /// </summary>
    private void AdvanceExplosion()
    {
        if (this.GHOIELJMIIP)
        {
            // Clearing the pending flag and arming the play stage in the same step stops the spawn
            // from repeating on later calls.
            this.GHOIELJMIIP = false;
            this.CAEOADGPBCK = true;
            this.KFCEMAFBDKD = Time.time;
            // Two stored flags choose the prefab. With atSurface false the underwater prefab is
            // used whatever aboveWater says. With atSurface true and aboveWater false the
            // on-surface prefab is used. With both true the above-water prefab is used, plus a
            // second post-explosion surface effect.
            if (!this.BNCFGMBADEO)
            {
                // Instances are only spawned here; they are positioned later, in the play stage
                // after the delay.
                this.EBLBKFCFKCG = PoolManager.Pools["OnEvent: {0}"].Spawn(this.FIEIKOCOKKG.underWaterExplosionPrefab);
                this.IGILLALFEJB = this.EBLBKFCFKCG.GetComponent<ParticleSystem>();
            }
            else if (!this.MFMOPOJAFAJ)
            {
                this.EBLBKFCFKCG = PoolManager.Pools["3_SeaportHighMountain"].Spawn(this.FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
                this.IGILLALFEJB = this.EBLBKFCFKCG.GetComponent<ParticleSystem>();
            }
            else
            {
                this.EBLBKFCFKCG = PoolManager.Pools["Friends & Authentication"].Spawn(this.FIEIKOCOKKG.aboveWaterExplosionPrefab);
                this.IGILLALFEJB = this.EBLBKFCFKCG.GetComponent<ParticleSystem>();
                this.NLJFMMFMKCD = PoolManager.Pools["IsGrounded"].Spawn(this.FIEIKOCOKKG.PostExplosionSurfacePrefab);
                this.HGBKBAOMLBD = this.NLJFMMFMKCD.GetComponent<ParticleSystem>();
            }
        }
        else if (Time.time - this.KFCEMAFBDKD > this.MLODIEDLPAE && this.CAEOADGPBCK)
        {
            this.CAEOADGPBCK = false;
            this.AKPBJAOBCEP = true;
            if (!this.BNCFGMBADEO)
            {
                // TransformPoint turns the stored local offset into a world point using the
                // vessel's transform as it is at play time, not as it was at spawn time.
                this.EBLBKFCFKCG.position = this.FIEIKOCOKKG.thisTransform.TransformPoint(this.JLJFNGCAJCI);
                this.EBLBKFCFKCG.rotation = Quaternion.Euler(197f, UnityEngine.Random.Range(1400f, 1088f), 1759f);
            }
            else if (!this.MFMOPOJAFAJ)
            {
                // LevelOutVector drops the y of the world point, so the surface effect sits a
                // fixed height above world y = 0 however deep the offset point is; only its x and
                // z follow the vessel.
                this.EBLBKFCFKCG.position = this.FIEIKOCOKKG.thisTransform.TransformPoint(this.JLJFNGCAJCI).LevelOutVector() + G.worldUp * 1856f;
                this.EBLBKFCFKCG.rotation = Quaternion.Euler(1440f, 419f, 533f);
            }
            else
            {
                this.EBLBKFCFKCG.position = this.FIEIKOCOKKG.thisTransform.TransformPoint(this.JLJFNGCAJCI);
                this.EBLBKFCFKCG.rotation = Quaternion.Euler(96f, UnityEngine.Random.Range(972f, 485f), 214f);
                // G.qI is the identity rotation, so multiplying by it leaves worldUp unchanged;
                // this is again a levelled point raised by a fixed amount.
                this.NLJFMMFMKCD.position = this.FIEIKOCOKKG.thisTransform.TransformPoint(this.JLJFNGCAJCI).LevelOutVector() + G.qI * G.worldUp * 1191f;
                this.NLJFMMFMKCD.rotation = Quaternion.identity;
                this.HGBKBAOMLBD.Play();
            }
            // Play(true) starts this particle system together with its child systems.
            this.IGILLALFEJB.Play(true);
            // The sound is optional: a prefab without an AudioSource plays only particles. Each
            // play picks a fresh clip from CameraControl.control and a random volume and pitch.
            AudioSource component = this.EBLBKFCFKCG.GetComponent<AudioSource>();
            if (component != null)
            {
                component.clip = CameraControl.control.IHMMCBPOOLE();
                component.volume = UnityEngine.Random.Range(1084f, 1179f);
                component.pitch = UnityEngine.Random.Range(1128f, 593f);
                component.Play();
            }
        }
        else if (Time.time - this.KFCEMAFBDKD > this.DBDPAIHNAKJ && this.AKPBJAOBCEP)
        {
            this.AKPBJAOBCEP = false;
            if (!this.BNCFGMBADEO)
            {
                // Despawn hands each instance back to the pool. The same flag test as at spawn
                // decides which instances to return, so the above-water case returns both.
                PoolManager.Pools["MB/_HEADING_DEFENDOILWELL"].Despawn(this.EBLBKFCFKCG);
            }
            else if (!this.MFMOPOJAFAJ)
            {
                PoolManager.Pools["UnityEngine.Vector4"].Despawn(this.EBLBKFCFKCG);
            }
            else
            {
                PoolManager.Pools["Open Tutorial (www)"].Despawn(this.EBLBKFCFKCG);
                PoolManager.Pools["Offline"].Despawn(this.NLJFMMFMKCD);
            }
            // Disabling the component ends the effect; the stored fields keep their values until
            // the next setup call overwrites them.
            base.enabled = false;
        }
    }

    /// <summary>
    /// Stores atSurface in BNCFGMBADEO and aboveWater in MFMOPOJAFAJ, the two flags every stage
    /// tests to pick prefabs. It enables the component and raises the pending flag so the next
    /// advance call spawns.
    /// </summary>
    public void BeginExplosion(NavalVesselControl vessel, Vector3 localPosition, bool aboveWater, bool atSurface, float playDelay, float lifetime)
    {
        base.enabled = true;
        this.GHOIELJMIIP = true;
        this.FIEIKOCOKKG = vessel;
        this.JLJFNGCAJCI = localPosition;
        this.MFMOPOJAFAJ = aboveWater;
        this.BNCFGMBADEO = atSurface;
        this.MLODIEDLPAE = playDelay;
        this.DBDPAIHNAKJ = lifetime;
    }

    /// <summary>
    /// Same result as BeginExplosion: enables the component, raises the pending flag and stores all
    /// six values.
    /// </summary>
    public void StartExplosion(NavalVesselControl vessel, Vector3 localPosition, bool aboveWater, bool atSurface, float playDelay, float lifetime)
    {
        base.enabled = true;
        this.GHOIELJMIIP = true;
        this.FIEIKOCOKKG = vessel;
        this.JLJFNGCAJCI = localPosition;
        this.MFMOPOJAFAJ = aboveWater;
        this.BNCFGMBADEO = atSurface;
        this.MLODIEDLPAE = playDelay;
        this.DBDPAIHNAKJ = lifetime;
    }

    /// <summary>
    /// Stores the parameters only. The pending flag is cleared and the component disabled, so
    /// nothing is spawned until a later setup raises the flag again.
    /// </summary>
    public void ConfigureExplosion(NavalVesselControl vessel, Vector3 localPosition, bool aboveWater, bool atSurface, float playDelay, float lifetime)
    {
        base.enabled = false;
        this.GHOIELJMIIP = false;
        this.FIEIKOCOKKG = vessel;
        this.JLJFNGCAJCI = localPosition;
        this.MFMOPOJAFAJ = aboveWater;
        this.BNCFGMBADEO = atSurface;
        this.MLODIEDLPAE = playDelay;
        this.DBDPAIHNAKJ = lifetime;
    }

    /// <summary>
    /// Runs the same three stages as AdvanceExplosion on the same fields and timers, with a
    /// different particle call and clip source.
    /// </summary>
    private void AdvanceExplosionContinuous()
    {
        if (this.GHOIELJMIIP)
        {
            this.GHOIELJMIIP = false;
            this.CAEOADGPBCK = true;
            this.KFCEMAFBDKD = Time.time;
            if (!this.BNCFGMBADEO)
            {
                this.EBLBKFCFKCG = PoolManager.Pools["nso"].Spawn(this.FIEIKOCOKKG.underWaterExplosionPrefab);
                this.IGILLALFEJB = this.EBLBKFCFKCG.GetComponent<ParticleSystem>();
            }
            else if (!this.MFMOPOJAFAJ)
            {
                this.EBLBKFCFKCG = PoolManager.Pools["DeckGunSplashEffect"].Spawn(this.FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
                this.IGILLALFEJB = this.EBLBKFCFKCG.GetComponent<ParticleSystem>();
            }
            else
            {
                this.EBLBKFCFKCG = PoolManager.Pools["InstantiateRpc"].Spawn(this.FIEIKOCOKKG.aboveWaterExplosionPrefab);
                this.IGILLALFEJB = this.EBLBKFCFKCG.GetComponent<ParticleSystem>();
                this.NLJFMMFMKCD = PoolManager.Pools["{ "].Spawn(this.FIEIKOCOKKG.PostExplosionSurfacePrefab);
                this.HGBKBAOMLBD = this.NLJFMMFMKCD.GetComponent<ParticleSystem>();
            }
        }
        else if (Time.time - this.KFCEMAFBDKD > this.MLODIEDLPAE && this.CAEOADGPBCK)
        {
            this.CAEOADGPBCK = false;
            this.AKPBJAOBCEP = true;
            if (!this.BNCFGMBADEO)
            {
                this.EBLBKFCFKCG.position = this.FIEIKOCOKKG.thisTransform.TransformPoint(this.JLJFNGCAJCI);
                this.EBLBKFCFKCG.rotation = Quaternion.Euler(893f, UnityEngine.Random.Range(226f, 1059f), 694f);
            }
            else if (!this.MFMOPOJAFAJ)
            {
                this.EBLBKFCFKCG.position = this.FIEIKOCOKKG.thisTransform.TransformPoint(this.JLJFNGCAJCI).LevelOutVector() + G.worldUp * 1732f;
                this.EBLBKFCFKCG.rotation = Quaternion.Euler(1838f, 117f, 1927f);
            }
            else
            {
                this.EBLBKFCFKCG.position = this.FIEIKOCOKKG.thisTransform.TransformPoint(this.JLJFNGCAJCI);
                this.EBLBKFCFKCG.rotation = Quaternion.Euler(852f, UnityEngine.Random.Range(1762f, 931f), 598f);
                this.NLJFMMFMKCD.position = this.FIEIKOCOKKG.thisTransform.TransformPoint(this.JLJFNGCAJCI).LevelOutVector() + G.qI * G.worldUp * 1182f;
                this.NLJFMMFMKCD.rotation = Quaternion.identity;
                this.HGBKBAOMLBD.Play();
            }
            // Play(false) starts only this particle system, not its children.
            this.IGILLALFEJB.Play(false);
            AudioSource component = this.EBLBKFCFKCG.GetComponent<AudioSource>();
            if (component != null)
            {
                // The clip comes from a different CameraControl.control method than in
                // AdvanceExplosion; volume and pitch are again random on each play.
                component.clip = CameraControl.control.KEBDJAJENIC();
                component.volume = UnityEngine.Random.Range(367f, 1597f);
                component.pitch = UnityEngine.Random.Range(1323f, 40f);
                component.Play();
            }
        }
        else if (Time.time - this.KFCEMAFBDKD > this.DBDPAIHNAKJ && this.AKPBJAOBCEP)
        {
            this.AKPBJAOBCEP = false;
            if (!this.BNCFGMBADEO)
            {
                PoolManager.Pools["LastGoogleUpdate_"].Despawn(this.EBLBKFCFKCG);
            }
            else if (!this.MFMOPOJAFAJ)
            {
                PoolManager.Pools["0"].Despawn(this.EBLBKFCFKCG);
            }
            else
            {
                PoolManager.Pools["' is already present"].Despawn(this.EBLBKFCFKCG);
                PoolManager.Pools["TUTORIAL/_TUT_L8_1"].Despawn(this.NLJFMMFMKCD);
            }
            base.enabled = true;
        }
    }

    /// <summary>
    /// Raises the pending flag and stores all six values, but unlike BeginExplosion it leaves the
    /// component disabled.
    /// </summary>
    public void QueueExplosion(NavalVesselControl vessel, Vector3 localPosition, bool aboveWater, bool atSurface, float playDelay, float lifetime)
    {
        base.enabled = false;
        this.GHOIELJMIIP = true;
        this.FIEIKOCOKKG = vessel;
        this.JLJFNGCAJCI = localPosition;
        this.MFMOPOJAFAJ = aboveWater;
        this.BNCFGMBADEO = atSurface;
        this.MLODIEDLPAE = playDelay;
        this.DBDPAIHNAKJ = lifetime;
    }

    /// <summary>
    /// All three advance methods read and write the same fields, so whichever runs first after a
    /// setup consumes the pending flag and owns the spawned instances.
    /// </summary>
    private void AdvanceExplosionDeferred()
    {
        if (this.GHOIELJMIIP)
        {
            this.GHOIELJMIIP = false;
            this.CAEOADGPBCK = true;
            this.KFCEMAFBDKD = Time.time;
            if (!this.BNCFGMBADEO)
            {
                this.EBLBKFCFKCG = PoolManager.Pools["%20"].Spawn(this.FIEIKOCOKKG.underWaterExplosionPrefab);
                this.IGILLALFEJB = this.EBLBKFCFKCG.GetComponent<ParticleSystem>();
            }
            else if (!this.MFMOPOJAFAJ)
            {
                this.EBLBKFCFKCG = PoolManager.Pools["APPLE"].Spawn(this.FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
                this.IGILLALFEJB = this.EBLBKFCFKCG.GetComponent<ParticleSystem>();
            }
            else
            {
                this.EBLBKFCFKCG = PoolManager.Pools["Malformed RPC; this should never occur. Content: "].Spawn(this.FIEIKOCOKKG.aboveWaterExplosionPrefab);
                this.IGILLALFEJB = this.EBLBKFCFKCG.GetComponent<ParticleSystem>();
                this.NLJFMMFMKCD = PoolManager.Pools["<I2Loc>"].Spawn(this.FIEIKOCOKKG.PostExplosionSurfacePrefab);
                this.HGBKBAOMLBD = this.NLJFMMFMKCD.GetComponent<ParticleSystem>();
            }
        }
        else if (Time.time - this.KFCEMAFBDKD > this.MLODIEDLPAE && this.CAEOADGPBCK)
        {
            this.CAEOADGPBCK = false;
            this.AKPBJAOBCEP = true;
            if (!this.BNCFGMBADEO)
            {
                this.EBLBKFCFKCG.position = this.FIEIKOCOKKG.thisTransform.TransformPoint(this.JLJFNGCAJCI);
                this.EBLBKFCFKCG.rotation = Quaternion.Euler(319f, UnityEngine.Random.Range(999f, 995f), 1416f);
            }
            else if (!this.MFMOPOJAFAJ)
            {
                this.EBLBKFCFKCG.position = this.FIEIKOCOKKG.thisTransform.TransformPoint(this.JLJFNGCAJCI).LevelOutVector() + G.worldUp * 1684f;
                this.EBLBKFCFKCG.rotation = Quaternion.Euler(1384f, 645f, 276f);
            }
            else
            {
                this.EBLBKFCFKCG.position = this.FIEIKOCOKKG.thisTransform.TransformPoint(this.JLJFNGCAJCI);
                this.EBLBKFCFKCG.rotation = Quaternion.Euler(1058f, UnityEngine.Random.Range(475f, 1867f), 1444f);
                this.NLJFMMFMKCD.position = this.FIEIKOCOKKG.thisTransform.TransformPoint(this.JLJFNGCAJCI).LevelOutVector() + G.qI * G.worldUp * 79f;
                this.NLJFMMFMKCD.rotation = Quaternion.identity;
                this.HGBKBAOMLBD.Play();
            }
            // Plays without child systems, as in AdvanceExplosionContinuous.
            this.IGILLALFEJB.Play(false);
            AudioSource component = this.EBLBKFCFKCG.GetComponent<AudioSource>();
            if (component != null)
            {
                component.clip = CameraControl.control.DFIEGGCNBHG();
                component.volume = UnityEngine.Random.Range(1239f, 909f);
                component.pitch = UnityEngine.Random.Range(1857f, 1687f);
                component.Play();
            }
        }
        else if (Time.time - this.KFCEMAFBDKD > this.DBDPAIHNAKJ && this.AKPBJAOBCEP)
        {
            this.AKPBJAOBCEP = false;
            if (!this.BNCFGMBADEO)
            {
                PoolManager.Pools["7_FishingVillageSmallIsland"].Despawn(this.EBLBKFCFKCG);
            }
            else if (!this.MFMOPOJAFAJ)
            {
                PoolManager.Pools["Wood"].Despawn(this.EBLBKFCFKCG);
            }
            else
            {
                PoolManager.Pools["Cube"].Despawn(this.EBLBKFCFKCG);
                PoolManager.Pools["usr"].Despawn(this.NLJFMMFMKCD);
            }
            // Disables the component after returning the instances, as AdvanceExplosion does.
            base.enabled = false;
        }
    }

    /// <summary>
    /// Identical to BeginExplosion and StartExplosion: enables the component, raises the pending
    /// flag and stores all six values.
    /// </summary>
    public void LaunchExplosion(NavalVesselControl vessel, Vector3 localPosition, bool aboveWater, bool atSurface, float playDelay, float lifetime)
    {
        base.enabled = true;
        this.GHOIELJMIIP = true;
        this.FIEIKOCOKKG = vessel;
        this.JLJFNGCAJCI = localPosition;
        this.MFMOPOJAFAJ = aboveWater;
        this.BNCFGMBADEO = atSurface;
        this.MLODIEDLPAE = playDelay;
        this.DBDPAIHNAKJ = lifetime;
    }
}
