using UnityEngine;

// The game's small static helpers that no file of src declared.

/// <summary>
/// Spawns the shared effect particles (wakes, trails, splashes, smoke) of the battle. Each call
/// moves the shared particle system's emitter to a point and emits there; the size and speed of
/// the particles are those the system itself is set up with.
/// </summary>
public static class NGUIPools
{
	// Height, above or below the surface, at which the water noise effect is clamped; the camera
	// sets it each frame.
	public static float yBoundPositionForWaterNoiseEffect;

	static void EmitAt (ParticleSystem system, Vector3 position, int count)
	{
		if (system == null || count <= 0)
			return;
		system.transform.position = position;
		system.Emit (count);
	}

	public static void SpawnAt (ParticleSystem system, Vector3 position)
	{
		EmitAt (system, position, 1);
	}

	public static void SpawnUnderWaterParticles (ParticleSystem system, Vector3 position)
	{
		EmitAt (system, position, 1);
	}

	/// <summary>
	/// count particles at random points of the disc of the given radius facing along rotation's
	/// forward axis, e.g. the wash of a propeller.
	/// </summary>
	public static void SpawnSingleParticleAlongDirection (ParticleSystem system, int count, float size, Vector3 position, Quaternion rotation, float radius)
	{
		for (int i = 0; i < count; i++)
		{
			float angle = Random.Range (0f, 2f * Mathf.PI);
			float distance = radius * Mathf.Sqrt (Random.value);
			EmitAt (system, position + rotation * new Vector3 (Mathf.Cos (angle) * distance, Mathf.Sin (angle) * distance, 0f), 1);
		}
	}

	/// <summary>
	/// count particles spaced evenly around the ring of the given radius facing along rotation's
	/// forward axis, e.g. a funnel's smoke.
	/// </summary>
	public static void SpawnCircleAlongMyDirection (ParticleSystem system, int count, Vector3 position, Quaternion rotation, float radius)
	{
		for (int i = 0; i < count; i++)
		{
			float angle = 2f * Mathf.PI * i / count;
			EmitAt (system, position + rotation * new Vector3 (Mathf.Cos (angle) * radius, Mathf.Sin (angle) * radius, 0f), 1);
		}
	}

	// Between min and max particles, fewer the larger smallness is (at least one).
	static int WakeCount (float min, float max, float fraction, float smallness)
	{
		return Mathf.Max (1, Mathf.RoundToInt (Mathf.Lerp (min, max, fraction) / Mathf.Max (smallness, 0.01f)));
	}

	/// <summary>
	/// The bow wave: more particles the faster the vessel goes (speedFraction 0 to 1), laid out
	/// from the bow along side.
	/// </summary>
	public static void SpawnParticleWaveEffects (ParticleSystem system, float min, float max, Vector3 bow, Vector3 side, float speedFraction, float smallness)
	{
		int count = WakeCount (min, max, Mathf.Clamp01 (speedFraction), smallness);
		for (int i = 0; i < count; i++)
			EmitAt (system, bow + side * ((float)i / count), 1);
	}

	public static void SpawnSternWakeParticles (ParticleSystem system, float min, float max, Vector3 position, float smallness)
	{
		EmitAt (system, position, WakeCount (min, max, Random.value, smallness));
	}

	public static void SpawnSideWakeParticles (ParticleSystem system, float min, float max, Vector3 position, Vector3 direction, float spread, float smallness)
	{
		int count = WakeCount (min, max, Random.value, smallness);
		for (int i = 0; i < count; i++)
			EmitAt (system, position + direction * (spread * Random.value), 1);
	}

	/// <summary>
	/// A trail over the distance moved since the last frame (from to to): one particle every
	/// spacing units, laid back from origin along the way it came.
	/// </summary>
	public static void EmitParticle (ParticleSystem system, Vector3 origin, float spacing, Vector3 from, Vector3 to)
	{
		Vector3 travelled = from - to;
		float length = travelled.magnitude;
		if (length <= 0f || spacing <= 0f)
			return;
		int count = Mathf.Min (Mathf.FloorToInt (length / spacing), 100);
		for (int i = 0; i < count; i++)
			EmitAt (system, origin + travelled * (i * spacing / length), 1);
	}

	// The same, denser the larger speedFactor (the particles stream out faster).
	public static void EmitParticle (ParticleSystem system, float speedFactor, Vector3 origin, float spacing, Vector3 from, Vector3 to)
	{
		EmitParticle (system, origin, spacing / (1f + Mathf.Abs (speedFactor)), from, to);
	}

	// The same, thrown sideways along direction as it goes, e.g. a splash from the bow.
	public static void EmitParticle (ParticleSystem system, Vector3 origin, float spacing, Vector3 from, Vector3 to, Vector3 direction)
	{
		EmitParticle (system, origin + direction * spacing, spacing, from, to);
	}

	public static void ToggleParticleSystem (ParticleSystem system, bool on)
	{
		if (on)
			system.Play ();
		else
			system.Stop ();
	}

	public static void ClearParticleSystem (ParticleSystem system)
	{
		system.Clear ();
	}
}

public static class VesselGeometry
{
	/// <summary>
	/// The point of a vessel's centre line (through position along forward) nearest to point: where
	/// a blast at point strikes the hull.
	/// </summary>
	public static Vector3 FindVesselCollisionPoint (Vector3 position, Vector3 forward, Vector3 point)
	{
		return position + Vector3.Project (point - position, forward);
	}
}

public static class HUDMinimap
{
	/// <summary>
	/// point moved straight up or down onto the level plane through planePoint. With always
	/// false only a point below the plane is moved (raised to it).
	/// </summary>
	public static Vector3 FindPositionOnPlane (Vector3 point, Vector3 planePoint, bool always)
	{
		if (!always && point.y > planePoint.y)
			return point;
		return new Vector3 (point.x, planePoint.y, point.z);
	}
}
