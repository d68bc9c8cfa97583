using UnityEngine;

public partial class ExplosionEffect : MonoBehaviour
{
	// Configures the explosion transforms and information
	public void ConfigureExplosion(NavalVesselControl killerVessel, Vector3 explosionPoint, bool aboveWaterExplosion, bool surfaceExplosion, float delayBetweenInnerExplosionAndSurfaceExplosion, float timeForWaterBubblesToStay)
    {		
        // Enabling the component makes Unity resume its per-frame callbacks, so every
        // configuration call switches the effect on, even if it was disabled.
        enabled                 =   true;
        GHOIELJMIIP             =   true;

        // The vessel whose prefabs and transform are used for the explosion
		this.FIEIKOCOKKG = killerVessel;
		// Vector3 is a struct, so this keeps a fixed copy of the point.
		this.JLJFNGCAJCI = explosionPoint;

		// Explosion type - above water or under water on the surface
		this.MFMOPOJAFAJ = aboveWaterExplosion;

		// Surface explosion or underwater explosion
		this.BNCFGMBADEO = surfaceExplosion;

		// Delay between inner core explosion and surface explosion force effect
		this.MLODIEDLPAE = delayBetweenInnerExplosionAndSurfaceExplosion;

		// How long the 'after' effect/smoke will stay after the main explosion
		this.DBDPAIHNAKJ = timeForWaterBubblesToStay;
	}
}
