using System.Collections;
using UnityEngine;
using PathologicalGames;

public class CreationExample : MonoBehaviour {

	public string poolName = "Creator";
	public Transform testPrefab;

	public int spawnAmount = 50;
	public float spawnInterval = 0.25f;

	SpawnPool pool;

	void Start () {
		// Create a new pool on the gameObject
		pool = PoolManager.Pools.Create( poolName );
		pool.group.parent = transform;
		pool.group.localPosition = new Vector3( 1.5f, 0f, 0f );
		pool.group.localRotation = Quaternion.identity;

		// Only do the basic setting up and necessities. Alot of options apply here.
		PrefabPool pPoolOptions = new PrefabPool( testPrefab );
		pPoolOptions.preloadAmount = 5;
		pPoolOptions.cullDespawned = true;
		pPoolOptions.cullAbove = 10;
		pPoolOptions.cullDelay = 1;
		// With limitFIFO, spawns past limitAmount reuse the oldest live copy, so at most 5 stay
		// active.
		pPoolOptions.limitInstances = true;
		pPoolOptions.limitAmount = 5;
		pPoolOptions.limitFIFO = true;

		// Finally, create the pool
		pool.CreatePrefabPool( pPoolOptions );
		
		
		StartCoroutine( StartSpawns() );

		// Spawn directly from another pool by looking up the prefab reference in its prefabs dictionary.
		Transform prefab = PoolManager.Pools["Shapes"].prefabs[ "Cube" ];
		Transform newInst1 = PoolManager.Pools["Shapes"].Spawn(prefab);
		newInst1.name = "Cube (Spawned By CreationExample.cs)";
	}

	
	
	IEnumerator StartSpawns()
	{
		//Spawn with Spawn( prefabReference, position and rotation } method. Sets the postion and rotation on spawn.
		for ( int i = spawnAmount; i > 0; i-- )
		{
			// Each copy is moved after spawning to local x = spawnAmount - i, so with 50 copies
			// they line up from x 0 to x 49.
			Transform inst1 = pool.Spawn(testPrefab, Vector3.zero, Quaternion.identity );
			
			//Modifying position after spawned obj is activated.
			inst1.localPosition = new Vector3( spawnAmount-i, 0, 0 );

			yield return new WaitForSeconds( spawnInterval );
		}
		// Despawning begins only after every spawn has finished.
		StartCoroutine( Despawner() );
	}

	IEnumerator Despawner()
	{
		// Despawn the most recently spawned instance until the pool is empty
		while ( pool.Count > 0 )
		{
			Transform instance = pool[ pool.Count - 1 ];
			pool.Despawn( instance );

			yield return new WaitForSeconds( spawnInterval );
		}
	}
}
