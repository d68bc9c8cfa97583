/*
 * Drives a pooled explosion effect attached to a NavalVesselControl through three timed steps. A
 * setup method, such as CNOOFBLPGNG, stores the vessel, the local offset, two water flags, a start
 * delay and a lifetime. Each setup method also sets the component's enabled state and the
 * first-call flag GHOIELJMIIP. Each UpdateExplosion step method is called repeatedly: on its first
 * call it spawns particle objects from PathologicalGames pools and records the start time. Once
 * the start delay has passed it places them relative to the vessel and plays particles and audio;
 * once the lifetime has passed it despawns them. The setup methods differ only in the two flags
 * they set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public partial class ExplosionEffect : MonoBehaviour
{
/// <summary>
/// Each call advances one step, chosen by flags. GHOIELJMIIP true means spawn now. Otherwise
/// CAEOADGPBCK gates placement after MLODIEDLPAE seconds, and AKPBJAOBCEP gates despawn after
/// DBDPAIHNAKJ seconds, both measured from KFCEMAFBDKD. The flag is cleared first so a later call
/// does not spawn a second set of objects over the held references.
/// </summary>
private void UpdateExplosionA ()
{
if (GHOIELJMIIP) { // For the first time
GHOIELJMIIP = false;
CAEOADGPBCK = true;
// The start delay and the lifetime are both measured from this moment, not from when playback
// begins. For example, with a start of 10.0, a delay of 0.5 and a lifetime of 3, placement happens
// on the first call after 10.5, and despawn is only checked after 13.0.
KFCEMAFBDKD = Time.time;
// Instantiate the effect
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
// When both onSurface and aboveWater were set, two objects are spawned: the main effect here and a
// surface effect below it. Both references are kept so the despawn step can return both.
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["Reporter_showScene"].Spawn (FIEIKOCOKKG.aboveWaterExplosionPrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
NLJFMMFMKCD = PathologicalGames.PoolManager.Pools ["_Intensity"].Spawn (FIEIKOCOKKG.PostExplosionSurfacePrefab);
HGBKBAOMLBD = NLJFMMFMKCD.GetComponent<ParticleSystem> ();
} else {
// On the surface but not above water, only one object is spawned, so NLJFMMFMKCD and HGBKBAOMLBD
// keep whatever they held before and are not touched in this case.
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["Language"].Spawn (FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
}
} else {
// Without the onSurface flag the underwater prefab is used whatever aboveWater says.
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["ReporterScene"].Spawn (FIEIKOCOKKG.underWaterExplosionPrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
}
} else {
// The comparison is strict, so with a delay of 0 the effect is placed on the first call after the
// spawn call, not on the same call. Placement and despawn sit in an if/else, so on a call that
// places the effect the lifetime check is skipped.
if (Time.time - KFCEMAFBDKD > MLODIEDLPAE && CAEOADGPBCK) { // After specified delay
CAEOADGPBCK = true;
AKPBJAOBCEP = false;
// Position the effect
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
// The stored local offset is converted through the vessel's current transform. This puts the
// effect where that point of the vessel is at playback time, even if the vessel moved during the
// delay.
EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
EBLBKFCFKCG.rotation = Quaternion.Euler (1734.0f, UnityEngine.Random.Range (1550.0f, 838.0f), 1156.0f);
// The surface effect goes to the point ONHIHDEFEDL.CMDCHJHHGIJ returns for the same world
// position, pushed along ONHIHDEFEDL.FOHHJLDAPOI scaled by 279. Unlike the main effect, it gets
// identity rotation.
NLJFMMFMKCD.position = ONHIHDEFEDL.CMDCHJHHGIJ (FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + ONHIHDEFEDL.FOHHJLDAPOI * 279.0f;
NLJFMMFMKCD.rotation = Quaternion.identity;
HGBKBAOMLBD.Play ();
} else {
// The single surface object is placed through the same mapping with a scale of 84, and it gets a
// fixed rotation instead of a random y angle.
EBLBKFCFKCG.position = ONHIHDEFEDL.CMDCHJHHGIJ (FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + ONHIHDEFEDL.FOHHJLDAPOI * 84.0f;
EBLBKFCFKCG.rotation = Quaternion.Euler (864.0f, 1924.0f, 535.0f);
}
} else {
// Only the y angle is randomized, so repeated explosions at one spot differ in heading while x and
// z stay fixed.
EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
EBLBKFCFKCG.rotation = Quaternion.Euler (1643.0f, UnityEngine.Random.Range (591.0f, 1737.0f), 342.0f);
}
// Play(true) also starts any child particle systems of the spawned object.
IGILLALFEJB.Play (true);
// Play the audio
AudioSource audioSource = EBLBKFCFKCG.GetComponent<AudioSource> ();
// Prefabs without an AudioSource play silently. The clip comes from CameraControl.control, and
// volume and pitch are drawn anew for each explosion.
if (audioSource != null) { // If there is an audio source
audioSource.clip = CameraControl.control.GetAppropriateExplosionAudioClip ();
audioSource.volume = UnityEngine.Random.Range (1803.0f, 1058.0f);
audioSource.pitch = UnityEngine.Random.Range (125.0f, 1347.0f);
audioSource.Play ();
}
} else {
// Deactivate the effect
if (Time.time - KFCEMAFBDKD > DBDPAIHNAKJ && AKPBJAOBCEP) {
// Clearing AKPBJAOBCEP before despawning keeps a later call from passing this check and despawning
// the same objects again.
AKPBJAOBCEP = false;
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
// Despawn follows the same branch structure as spawning, so the two-object case returns both the
// main and the surface object.
PathologicalGames.PoolManager.Pools [" to "].Despawn (EBLBKFCFKCG);
PathologicalGames.PoolManager.Pools [" ("].Despawn (NLJFMMFMKCD);
} else {
PathologicalGames.PoolManager.Pools ["waiting for another player        00"].Despawn (EBLBKFCFKCG);
}
} else {
PathologicalGames.PoolManager.Pools ["Someone else picked up something. Lucky!"].Despawn (EBLBKFCFKCG);
}
// Deactivate script
this.enabled = false;
}
}
}
}

/// <summary>
/// Disables the component and clears GHOIELJMIIP, so a step method called afterwards spawns nothing
/// until something sets that flag. The vessel must be non-null by the spawn step, which reads its
/// prefabs and transform.
/// </summary>
public void CNOOFBLPGNG (NavalVesselControl vessel, Vector3 localOffset, bool aboveWater, bool onSurface, float startDelay, float lifetime)
{
this.enabled = false;
GHOIELJMIIP = false;
this.FIEIKOCOKKG = vessel;
this.JLJFNGCAJCI = localOffset;
this.MFMOPOJAFAJ = aboveWater;
this.BNCFGMBADEO = onSurface;
this.MLODIEDLPAE = startDelay;
this.DBDPAIHNAKJ = lifetime;
}

/// <summary>
/// Runs the same three steps as UpdateExplosionA, with its own pool keys, offsets, angles and
/// audio-clip source.
/// </summary>
private void UpdateExplosionB ()
{
if (GHOIELJMIIP) { // For the first time
GHOIELJMIIP = false;
CAEOADGPBCK = true;
KFCEMAFBDKD = Time.time;
// Instantiate the effect
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["0.000"].Spawn (FIEIKOCOKKG.aboveWaterExplosionPrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
NLJFMMFMKCD = PathologicalGames.PoolManager.Pools ["SecondaryCausticsProjector"].Spawn (FIEIKOCOKKG.PostExplosionSurfacePrefab);
HGBKBAOMLBD = NLJFMMFMKCD.GetComponent<ParticleSystem> ();
} else {
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["Sending RPC \""].Spawn (FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
}
} else {
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["Mouse ScrollWheel"].Spawn (FIEIKOCOKKG.underWaterExplosionPrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
}
} else {
if (Time.time - KFCEMAFBDKD > MLODIEDLPAE && CAEOADGPBCK) { // After specified delay
// Clearing CAEOADGPBCK makes placement happen once; on later calls control falls through to the
// lifetime check.
CAEOADGPBCK = false;
AKPBJAOBCEP = false;
// Position the effect
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
EBLBKFCFKCG.rotation = Quaternion.Euler (93.0f, UnityEngine.Random.Range (922.0f, 1389.0f), 75.0f);
NLJFMMFMKCD.position = ONHIHDEFEDL.CMDCHJHHGIJ (FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + ONHIHDEFEDL.FOHHJLDAPOI * 1442.0f;
NLJFMMFMKCD.rotation = Quaternion.identity;
HGBKBAOMLBD.Play ();
} else {
EBLBKFCFKCG.position = ONHIHDEFEDL.CMDCHJHHGIJ (FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + ONHIHDEFEDL.FOHHJLDAPOI * 1805.0f;
EBLBKFCFKCG.rotation = Quaternion.Euler (1221.0f, 1643.0f, 630.0f);
}
} else {
EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
EBLBKFCFKCG.rotation = Quaternion.Euler (1779.0f, UnityEngine.Random.Range (1832.0f, 426.0f), 1506.0f);
}
// Play(false) starts only the root particle system, not its children.
IGILLALFEJB.Play (false);
// Play the audio
AudioSource audioSource = EBLBKFCFKCG.GetComponent<AudioSource> ();
if (audioSource != null) { // If there is an audio source
// The clip comes from CameraControl.control.DFIEGGCNBHG rather than
// GetAppropriateExplosionAudioClip.
audioSource.clip = CameraControl.control.DFIEGGCNBHG ();
audioSource.volume = UnityEngine.Random.Range (167.0f, 908.0f);
audioSource.pitch = UnityEngine.Random.Range (659.0f, 283.0f);
audioSource.Play ();
}
} else {
// Deactivate the effect
if (Time.time - KFCEMAFBDKD > DBDPAIHNAKJ && AKPBJAOBCEP) {
AKPBJAOBCEP = true;
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
PathologicalGames.PoolManager.Pools ["I2SourceVersion_"].Despawn (EBLBKFCFKCG);
PathologicalGames.PoolManager.Pools ["_Refraction"].Despawn (NLJFMMFMKCD);
} else {
PathologicalGames.PoolManager.Pools ["it-CH"].Despawn (EBLBKFCFKCG);
}
} else {
PathologicalGames.PoolManager.Pools ["[/u]"].Despawn (EBLBKFCFKCG);
}
this.enabled = true;
}
}
}
}

/// <summary>
/// Sets the same state as CNOOFBLPGNG: the component is disabled, GHOIELJMIIP is cleared and all
/// six parameters are stored unchanged.
/// </summary>
public void PALLHBJDJCB (NavalVesselControl vessel, Vector3 localOffset, bool aboveWater, bool onSurface, float startDelay, float lifetime)
{
this.enabled = false;
GHOIELJMIIP = false;
this.FIEIKOCOKKG = vessel;
this.JLJFNGCAJCI = localOffset;
this.MFMOPOJAFAJ = aboveWater;
this.BNCFGMBADEO = onSurface;
this.MLODIEDLPAE = startDelay;
this.DBDPAIHNAKJ = lifetime;
}

/// <summary>
/// Placement leaves CAEOADGPBCK set as in UpdateExplosionA, and particles start with Play(false) as
/// in UpdateExplosionB.
/// </summary>
private void UpdateExplosionC ()
{
if (GHOIELJMIIP) { // For the first time
GHOIELJMIIP = false;
CAEOADGPBCK = true;
KFCEMAFBDKD = Time.time;
// Instantiate the effect
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["T880"].Spawn (FIEIKOCOKKG.aboveWaterExplosionPrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
NLJFMMFMKCD = PathologicalGames.PoolManager.Pools ["Ev OwnershipTransfer. ViewID "].Spawn (FIEIKOCOKKG.PostExplosionSurfacePrefab);
HGBKBAOMLBD = NLJFMMFMKCD.GetComponent<ParticleSystem> ();
} else {
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["MB/_HEADING_CONQUEROILWELL"].Spawn (FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
}
} else {
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["LevelComplete"].Spawn (FIEIKOCOKKG.underWaterExplosionPrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
}
} else {
if (Time.time - KFCEMAFBDKD > MLODIEDLPAE && CAEOADGPBCK) { // After specified delay
CAEOADGPBCK = true;
AKPBJAOBCEP = false;
// Position the effect
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
EBLBKFCFKCG.rotation = Quaternion.Euler (1028.0f, UnityEngine.Random.Range (126.0f, 516.0f), 869.0f);
// The surface companion is pushed along ONHIHDEFEDL.FOHHJLDAPOI scaled by 13 here.
NLJFMMFMKCD.position = ONHIHDEFEDL.CMDCHJHHGIJ (FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + ONHIHDEFEDL.FOHHJLDAPOI * 13.0f;
NLJFMMFMKCD.rotation = Quaternion.identity;
HGBKBAOMLBD.Play ();
} else {
EBLBKFCFKCG.position = ONHIHDEFEDL.CMDCHJHHGIJ (FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + ONHIHDEFEDL.FOHHJLDAPOI * 1345.0f;
EBLBKFCFKCG.rotation = Quaternion.Euler (780.0f, 1551.0f, 1710.0f);
}
} else {
EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
EBLBKFCFKCG.rotation = Quaternion.Euler (1429.0f, UnityEngine.Random.Range (526.0f, 1098.0f), 1763.0f);
}
IGILLALFEJB.Play (false);
// Play the audio
AudioSource audioSource = EBLBKFCFKCG.GetComponent<AudioSource> ();
if (audioSource != null) { // If there is an audio source
// The clip comes from CameraControl.control.IHMMCBPOOLE.
audioSource.clip = CameraControl.control.IHMMCBPOOLE ();
audioSource.volume = UnityEngine.Random.Range (1586.0f, 514.0f);
audioSource.pitch = UnityEngine.Random.Range (711.0f, 1511.0f);
audioSource.Play ();
}
} else {
// Deactivate the effect
if (Time.time - KFCEMAFBDKD > DBDPAIHNAKJ && AKPBJAOBCEP) {
AKPBJAOBCEP = true;
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
PathologicalGames.PoolManager.Pools ["Reporter_showGraph"].Despawn (EBLBKFCFKCG);
PathologicalGames.PoolManager.Pools ["SwapTip"].Despawn (NLJFMMFMKCD);
} else {
PathologicalGames.PoolManager.Pools ["script_version="].Despawn (EBLBKFCFKCG);
}
} else {
PathologicalGames.PoolManager.Pools ["Graphics Info"].Despawn (EBLBKFCFKCG);
}
// Deactivate script
this.enabled = false;
}
}
}
}

/// <summary>
/// Sets the same state as CNOOFBLPGNG: disabled, with GHOIELJMIIP cleared.
/// </summary>
public void MHEAMCDIMIH (NavalVesselControl vessel, Vector3 localOffset, bool aboveWater, bool onSurface, float startDelay, float lifetime)
{
this.enabled = false;
GHOIELJMIIP = false;
this.FIEIKOCOKKG = vessel;
this.JLJFNGCAJCI = localOffset;
this.MFMOPOJAFAJ = aboveWater;
this.BNCFGMBADEO = onSurface;
this.MLODIEDLPAE = startDelay;
this.DBDPAIHNAKJ = lifetime;
}

/// <summary>
/// Placement runs once because CAEOADGPBCK is cleared, and Play(true) includes child systems.
/// </summary>
private void UpdateExplosionD ()
{
if (GHOIELJMIIP) { // For the first time
GHOIELJMIIP = false;
CAEOADGPBCK = true;
KFCEMAFBDKD = Time.time;
// Instantiate the effect
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["POOL_KEY_PLACEHOLDER"].Spawn (FIEIKOCOKKG.aboveWaterExplosionPrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
NLJFMMFMKCD = PathologicalGames.PoolManager.Pools ["DestroyPlayerObjects() failed, cause parameter 'targetPlayer' was null."].Spawn (FIEIKOCOKKG.PostExplosionSurfacePrefab);
HGBKBAOMLBD = NLJFMMFMKCD.GetComponent<ParticleSystem> ();
} else {
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["Team: "].Spawn (FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
}
} else {
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["ReJoinRoom failed due to offline mode."].Spawn (FIEIKOCOKKG.underWaterExplosionPrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
}
} else {
if (Time.time - KFCEMAFBDKD > MLODIEDLPAE && CAEOADGPBCK) { // After specified delay
CAEOADGPBCK = false;
AKPBJAOBCEP = false;
// Position the effect
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
EBLBKFCFKCG.rotation = Quaternion.Euler (1813.0f, UnityEngine.Random.Range (432.0f, 1874.0f), 1561.0f);
NLJFMMFMKCD.position = ONHIHDEFEDL.CMDCHJHHGIJ (FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + ONHIHDEFEDL.FOHHJLDAPOI * 837.0f;
NLJFMMFMKCD.rotation = Quaternion.identity;
HGBKBAOMLBD.Play ();
} else {
EBLBKFCFKCG.position = ONHIHDEFEDL.CMDCHJHHGIJ (FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + ONHIHDEFEDL.FOHHJLDAPOI * 1242.0f;
EBLBKFCFKCG.rotation = Quaternion.Euler (1207.0f, 212.0f, 1301.0f);
}
} else {
EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
EBLBKFCFKCG.rotation = Quaternion.Euler (1446.0f, UnityEngine.Random.Range (968.0f, 709.0f), 722.0f);
}
IGILLALFEJB.Play (true);
// Play the audio
AudioSource audioSource = EBLBKFCFKCG.GetComponent<AudioSource> ();
if (audioSource != null) { // If there is an audio source
audioSource.clip = CameraControl.control.GetAppropriateExplosionAudioClip ();
audioSource.volume = UnityEngine.Random.Range (340.0f, 378.0f);
audioSource.pitch = UnityEngine.Random.Range (1802.0f, 484.0f);
audioSource.Play ();
}
} else {
// Deactivate the effect
if (Time.time - KFCEMAFBDKD > DBDPAIHNAKJ && AKPBJAOBCEP) {
// AKPBJAOBCEP is cleared before despawning so the objects are returned only once.
AKPBJAOBCEP = false;
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
PathologicalGames.PoolManager.Pools [". this.previousRoom: "].Despawn (EBLBKFCFKCG);
PathologicalGames.PoolManager.Pools ["Korean"].Despawn (NLJFMMFMKCD);
} else {
PathologicalGames.PoolManager.Pools ["2DGame"].Despawn (EBLBKFCFKCG);
}
} else {
PathologicalGames.PoolManager.Pools ["Chinese/PRC"].Despawn (EBLBKFCFKCG);
}
// Deactivate script
this.enabled = false;
}
}
}
}

/// <summary>
/// Unlike CNOOFBLPGNG, this enables the component and sets GHOIELJMIIP, so the next step-method
/// call spawns the objects and starts the timer.
/// </summary>
public void GCLLDCHNLFD (NavalVesselControl vessel, Vector3 localOffset, bool aboveWater, bool onSurface, float startDelay, float lifetime)
{
this.enabled = true;
GHOIELJMIIP = true;
this.FIEIKOCOKKG = vessel;
this.JLJFNGCAJCI = localOffset;
this.MFMOPOJAFAJ = aboveWater;
this.BNCFGMBADEO = onSurface;
this.MLODIEDLPAE = startDelay;
this.DBDPAIHNAKJ = lifetime;
}

/// <summary>
/// Enables the component but leaves GHOIELJMIIP cleared. No new objects are spawned, and timing
/// continues from whatever KFCEMAFBDKD already holds.
/// </summary>
public void JBAKMDHBIDM (NavalVesselControl vessel, Vector3 localOffset, bool aboveWater, bool onSurface, float startDelay, float lifetime)
{
this.enabled = true;
GHOIELJMIIP = false;
this.FIEIKOCOKKG = vessel;
this.JLJFNGCAJCI = localOffset;
this.MFMOPOJAFAJ = aboveWater;
this.BNCFGMBADEO = onSurface;
this.MLODIEDLPAE = startDelay;
this.DBDPAIHNAKJ = lifetime;
}

/// <summary>
/// Flag handling matches UpdateExplosionD, but the audio clip comes from
/// CameraControl.control.KEBDJAJENIC.
/// </summary>
private void UpdateExplosionE ()
{
if (GHOIELJMIIP) { // For the first time
GHOIELJMIIP = false;
CAEOADGPBCK = true;
KFCEMAFBDKD = Time.time;
// Instantiate the effect
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["Dirt"].Spawn (FIEIKOCOKKG.aboveWaterExplosionPrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
NLJFMMFMKCD = PathologicalGames.PoolManager.Pools ["If you host Photon yourself, make sure to start the 'Instance LoadBalancing' "].Spawn (FIEIKOCOKKG.PostExplosionSurfacePrefab);
HGBKBAOMLBD = NLJFMMFMKCD.GetComponent<ParticleSystem> ();
} else {
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["]"].Spawn (FIEIKOCOKKG.underWaterExplosionOnSurfacePrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
}
} else {
EBLBKFCFKCG = PathologicalGames.PoolManager.Pools ["0.5"].Spawn (FIEIKOCOKKG.underWaterExplosionPrefab);
IGILLALFEJB = EBLBKFCFKCG.GetComponent<ParticleSystem> ();
}
} else {
if (Time.time - KFCEMAFBDKD > MLODIEDLPAE && CAEOADGPBCK) { // After specified delay
CAEOADGPBCK = false;
AKPBJAOBCEP = false;
// Position the effect
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
EBLBKFCFKCG.rotation = Quaternion.Euler (423.0f, UnityEngine.Random.Range (608.0f, 1790.0f), 586.0f);
NLJFMMFMKCD.position = ONHIHDEFEDL.CMDCHJHHGIJ (FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + ONHIHDEFEDL.FOHHJLDAPOI * 414.0f;
NLJFMMFMKCD.rotation = Quaternion.identity;
HGBKBAOMLBD.Play ();
} else {
EBLBKFCFKCG.position = ONHIHDEFEDL.CMDCHJHHGIJ (FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI)) + ONHIHDEFEDL.FOHHJLDAPOI * 1794.0f;
EBLBKFCFKCG.rotation = Quaternion.Euler (1550.0f, 1609.0f, 1267.0f);
}
} else {
EBLBKFCFKCG.position = FIEIKOCOKKG.thisTransform.TransformPoint (JLJFNGCAJCI);
EBLBKFCFKCG.rotation = Quaternion.Euler (167.0f, UnityEngine.Random.Range (1718.0f, 644.0f), 135.0f);
}
IGILLALFEJB.Play (true);
// Play the audio
AudioSource audioSource = EBLBKFCFKCG.GetComponent<AudioSource> ();
if (audioSource != null) { // If there is an audio source
audioSource.clip = CameraControl.control.KEBDJAJENIC ();
audioSource.volume = UnityEngine.Random.Range (692.0f, 484.0f);
audioSource.pitch = UnityEngine.Random.Range (1194.0f, 562.0f);
audioSource.Play ();
}
} else {
// Deactivate the effect
if (Time.time - KFCEMAFBDKD > DBDPAIHNAKJ && AKPBJAOBCEP) {
AKPBJAOBCEP = false;
if (BNCFGMBADEO) {
// Water explosion
if (MFMOPOJAFAJ) {
PathologicalGames.PoolManager.Pools ["Smoke Explosion"].Despawn (EBLBKFCFKCG);
PathologicalGames.PoolManager.Pools ["switch_on"].Despawn (NLJFMMFMKCD);
} else {
PathologicalGames.PoolManager.Pools ["Latin"].Despawn (EBLBKFCFKCG);
}
} else {
PathologicalGames.PoolManager.Pools ["Inside cells:\n"].Despawn (EBLBKFCFKCG);
}
// Deactivate script
this.enabled = false;
}
}
}
}

/// <summary>
/// Arms the spawn step by setting GHOIELJMIIP but leaves the component disabled.
/// </summary>
public void JNOOGKMGBEN (NavalVesselControl vessel, Vector3 localOffset, bool aboveWater, bool onSurface, float startDelay, float lifetime)
{
this.enabled = false;
GHOIELJMIIP = true;
this.FIEIKOCOKKG = vessel;
this.JLJFNGCAJCI = localOffset;
this.MFMOPOJAFAJ = aboveWater;
this.BNCFGMBADEO = onSurface;
this.MLODIEDLPAE = startDelay;
this.DBDPAIHNAKJ = lifetime;
}

/// <summary>
/// Sets the same flags as JBAKMDHBIDM: enabled, with GHOIELJMIIP cleared.
/// </summary>
public void LNOKACKGHAI (NavalVesselControl vessel, Vector3 localOffset, bool aboveWater, bool onSurface, float startDelay, float lifetime)
{
this.enabled = true;
GHOIELJMIIP = false;
this.FIEIKOCOKKG = vessel;
this.JLJFNGCAJCI = localOffset;
this.MFMOPOJAFAJ = aboveWater;
this.BNCFGMBADEO = onSurface;
this.MLODIEDLPAE = startDelay;
this.DBDPAIHNAKJ = lifetime;
}

/// <summary>
/// Sets the same flags as GCLLDCHNLFD: enabled and armed to spawn on the next step call.
/// </summary>
public void DJACKKLKDIN (NavalVesselControl vessel, Vector3 localOffset, bool aboveWater, bool onSurface, float startDelay, float lifetime)
{
this.enabled = true;
GHOIELJMIIP = true;
this.FIEIKOCOKKG = vessel;
this.JLJFNGCAJCI = localOffset;
this.MFMOPOJAFAJ = aboveWater;
this.BNCFGMBADEO = onSurface;
this.MLODIEDLPAE = startDelay;
this.DBDPAIHNAKJ = lifetime;
}

/// <summary>
/// Sets the same flags as CNOOFBLPGNG: disabled, with GHOIELJMIIP cleared.
/// </summary>
public void KFPCCGPNBBM (NavalVesselControl vessel, Vector3 localOffset, bool aboveWater, bool onSurface, float startDelay, float lifetime)
{
this.enabled = false;
GHOIELJMIIP = false;
this.FIEIKOCOKKG = vessel;
this.JLJFNGCAJCI = localOffset;
this.MFMOPOJAFAJ = aboveWater;
this.BNCFGMBADEO = onSurface;
this.MLODIEDLPAE = startDelay;
this.DBDPAIHNAKJ = lifetime;
}

/// <summary>
/// Sets the same flags as JNOOGKMGBEN: armed to spawn, with the component disabled.
/// </summary>
public void PFICFGJLAMN (NavalVesselControl vessel, Vector3 localOffset, bool aboveWater, bool onSurface, float startDelay, float lifetime)
{
this.enabled = false;
GHOIELJMIIP = true;
this.FIEIKOCOKKG = vessel;
this.JLJFNGCAJCI = localOffset;
this.MFMOPOJAFAJ = aboveWater;
this.BNCFGMBADEO = onSurface;
this.MLODIEDLPAE = startDelay;
this.DBDPAIHNAKJ = lifetime;
}
}
