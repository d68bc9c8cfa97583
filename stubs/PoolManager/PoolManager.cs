// Stand-in for PathologicalGames PoolManager (not a rebuild): the registry of spawn pools by name.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string key]
		{
			get
			{
				SpawnPool pool;
				if (pools.TryGetValue(key, out pool)) return pool;
				throw new KeyNotFoundException("A Pool with the name '" + key + "' not found. Pools=" + string.Join(", ", pools.Keys));
			}
		}

		public bool ContainsKey(string poolName) { return pools.ContainsKey(poolName); }
		public bool TryGetValue(string poolName, out SpawnPool spawnPool) { return pools.TryGetValue(poolName, out spawnPool); }

		// Makes a new GameObject "<poolName>Pool" holding a SpawnPool and registers it.
		public SpawnPool Create(string poolName)
		{
			SpawnPool pool = new GameObject(poolName + "Pool").AddComponent<SpawnPool>();
			pool.poolName = poolName;
			Add(pool);
			return pool;
		}

		public bool Destroy(string poolName)
		{
			SpawnPool pool;
			if (!pools.TryGetValue(poolName, out pool))
			{
				Debug.LogError("PoolManager: Unable to destroy '" + poolName + "'. Not in PoolManager");
				return false;
			}
			pools.Remove(poolName);
			Object.Destroy(pool.gameObject);
			return true;
		}

		public void DestroyAll()
		{
			foreach (SpawnPool pool in new List<SpawnPool>(pools.Values))
				Object.Destroy(pool.gameObject);
			pools.Clear();
		}

		internal void Add(SpawnPool pool)
		{
			SpawnPool existing;
			if (pools.TryGetValue(pool.poolName, out existing))
			{
				if (existing != pool) Debug.LogError("PoolManager: A pool with the name '" + pool.poolName + "' already exists.");
				return;
			}
			pools.Add(pool.poolName, pool);
		}

		internal void Remove(SpawnPool pool)
		{
			SpawnPool existing;
			if (pools.TryGetValue(pool.poolName, out existing) && existing == pool) pools.Remove(pool.poolName);
		}
	}
}
