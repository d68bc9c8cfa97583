// Stand-in for PathologicalGames PoolManager (not a rebuild): a pool component that spawns and despawns prefab instances.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public sealed class SpawnPool : MonoBehaviour
	{
		public string poolName = "";
		public readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
		readonly List<PrefabPool> prefabPools = new List<PrefabPool>();
		readonly List<Transform> spawned = new List<Transform>();

		public Transform group { get { return transform; } }
		public int Count { get { return spawned.Count; } }
		public Transform this[int index] { get { return spawned[index]; } }

		void Awake()
		{
			if (poolName == "") poolName = name.Replace("Pool", "").Replace("(Clone)", "");
			PoolManager.Pools.Add(this);
		}

		void OnDestroy()
		{
			PoolManager.Pools.Remove(this);
		}

		public void CreatePrefabPool(PrefabPool prefabPool)
		{
			if (GetPrefabPool(prefabPool.prefab) != null)
			{
				Debug.LogWarning("SpawnPool " + poolName + ": Prefab '" + prefabPool.prefab.name + "' is already in  SpawnPool '" + poolName + "'.");
				return;
			}
			prefabPool.spawnPool = this;
			prefabPools.Add(prefabPool);
			prefabs[prefabPool.prefab.name] = prefabPool.prefab;
			prefabPool.Preload();
		}

		public bool IsSpawned(Transform instance) { return spawned.Contains(instance); }

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
		{
			PrefabPool prefabPool = GetPrefabPool(prefab);
			if (prefabPool == null)
			{
				prefabPool = new PrefabPool(prefab);
				CreatePrefabPool(prefabPool);
			}
			Transform inst = prefabPool.SpawnInstance(pos, rot);
			if (inst == null) return null;
			inst.parent = parent != null ? parent : group;
			spawned.Add(inst);
			return inst;
		}

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot) { return Spawn(prefab, pos, rot, null); }
		public Transform Spawn(Transform prefab) { return Spawn(prefab, Vector3.zero, Quaternion.identity); }
		public Transform Spawn(GameObject prefab) { return Spawn(prefab.transform); }

		// A spawned particle system is despawned once it has finished playing.
		public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
		{
			Transform inst = Spawn(prefab.transform, pos, rot);
			if (inst == null) return null;
			ParticleSystem system = inst.GetComponent<ParticleSystem>();
			StartCoroutine(DespawnWhenDead(system));
			return system;
		}

		IEnumerator DespawnWhenDead(ParticleSystem system)
		{
			Transform inst = system.transform;
			yield return null;
			while (IsSpawned(inst) && system.IsAlive()) yield return null;
			if (IsSpawned(inst)) Despawn(inst);
		}

		public void Despawn(Transform instance)
		{
			foreach (PrefabPool prefabPool in prefabPools)
			{
				if (!prefabPool.spawned.Contains(instance)) continue;
				spawned.Remove(instance);
				prefabPool.DespawnInstance(instance);
				return;
			}
			Debug.LogError("SpawnPool " + poolName + ": " + instance.name + " hasn't been spawned by this pool.");
		}

		public void Despawn(Transform instance, float seconds) { StartCoroutine(DespawnAfter(instance, seconds)); }

		IEnumerator DespawnAfter(Transform instance, float seconds)
		{
			yield return new WaitForSeconds(seconds);
			if (IsSpawned(instance)) Despawn(instance);
		}

		PrefabPool GetPrefabPool(Transform prefab)
		{
			foreach (PrefabPool prefabPool in prefabPools)
				if (prefabPool.prefab == prefab) return prefabPool;
			return null;
		}
	}
}
