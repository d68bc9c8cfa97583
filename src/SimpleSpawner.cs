using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public partial class SimpleSpawner : MonoBehaviour {

	// ===============================================================
	#region Public Vars
	public string poolName;
	public Transform testPrefab;
	// Number of instances to spawn
	public int spawnAmount = 50;
	// Seconds between spawn 
	public float spawnInterval = 0.25f;
	public string particlesPoolName;
	public ParticleSystem particleSystemPrefab;
	#endregion
	
	// ===============================================================
	#region Unity Methods
	private void Start() 
	{
		StartCoroutine(SpawnRect());

		if (this.particlesPoolName != string.Empty)
		{
			StartCoroutine(SpawnParticles());
		}
	}

	#endregion

	#region Coroutines
	// Spawn instances of test prefab for each spwanAmount with spawnInterval
	IEnumerator SpawnRect()
	{
		// Counts down from spawnAmount, so the row's x runs from 2 up to spawnAmount+1; with 50
		// that is 2 to 51.
		int leftToSpawn = spawnAmount;
		// Get a reference to the pool
		SpawnPool pool = PoolManager.Pools[poolName];

		// Loop until each prefab has been spawned
		while (leftToSpawn > 0)
		{
			// Spawn one instance of the test prefab
			Transform instance = pool.Spawn(testPrefab);
			// Place each instance further along a row
			instance.localPosition = new Vector3(spawnAmount+2 - leftToSpawn, 0, 0);

			// One less to spawn
			leftToSpawn--;
			// Wait this long to spawn another
			yield return new WaitForSeconds(spawnInterval);
		}

		yield return null;
	}

	// Spawn instances of particleSystemPrefab
	IEnumerator SpawnParticles()
	{
		// Get a refernce to the pool
		SpawnPool pool = PoolManager.Pools[particlesPoolName];
		ParticleSystem prefab = particleSystemPrefab;
		// Instances appear at the prefab's own position and rotation.
		Vector3 pos = particleSystemPrefab.transform.position;
		Quaternion rot = particleSystemPrefab.transform.rotation;

		// Wait until it's dead until spawning another.
		ParticleSystem instance = pool.Spawn(prefab, pos, rot);
		// Polling once a second means the next spawn can start up to a second after the first
		// effect dies.
		while (instance.IsAlive())
		{
			yield return new WaitForSeconds(1f);
		}

		// Test despawn
		instance = pool.Spawn(prefab, pos, rot);
		// Returned to the pool two seconds after spawning.
		pool.Despawn(instance.transform, 2);
		yield return new WaitForSeconds(2);
	}
	#endregion
}
