/*
 * Repeatedly instantiates a spawn pool from a prefab and tears it down two seconds later,
 * alternating between destroying that pool by its name and destroying all pools.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class DeleteAndCreateInSameFrame : MonoBehaviour
{
    public SpawnPool poolPrefab;
    // Use this for initialization
    IEnumerator Start()
    {
        // Start runs as a coroutine, so this endless loop yields instead of blocking, and each
        // cycle lasts about four seconds.
        while (true)
        {
            var instance = Instantiate(this.poolPrefab);
            yield return new WaitForSeconds(2);
            PoolManager.Pools.Destroy(instance.poolName);

            instance = Instantiate(this.poolPrefab);
            yield return new WaitForSeconds(2);
            PoolManager.Pools.DestroyAll();
        }
    }
}
