// Stand-in for PathologicalGames PoolManager (not a rebuild): the instances of one prefab in a SpawnPool.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class PrefabPool
	{
		public Transform prefab;
		public int preloadAmount = 1;
		public bool limitInstances;
		public int limitAmount = 100;
		public bool limitFIFO;
		public bool cullDespawned;
		public int cullAbove = 50;
		public int cullDelay = 60;
		public int cullMaxPerPass = 5;

		internal SpawnPool spawnPool;
		internal readonly List<Transform> spawned = new List<Transform>();
		internal readonly List<Transform> despawned = new List<Transform>();
		bool cullingActive;

		public PrefabPool(Transform prefab) { this.prefab = prefab; }

		public int totalCount { get { return spawned.Count + despawned.Count; } }

		internal void Preload()
		{
			while (totalCount < preloadAmount && (!limitInstances || totalCount < limitAmount))
			{
				Transform inst = Instantiate(prefab.position, prefab.rotation);
				inst.gameObject.SetActive(false);
				despawned.Add(inst);
			}
		}

		// Reuses the oldest despawned instance or instantiates a new one; null when the limit is reached.
		internal Transform SpawnInstance(Vector3 pos, Quaternion rot)
		{
			if (despawned.Count == 0 && limitInstances && totalCount >= limitAmount)
			{
				if (!limitFIFO || spawned.Count == 0) return null;
				spawnPool.Despawn(spawned[0]);
			}
			Transform inst;
			if (despawned.Count > 0)
			{
				inst = despawned[0];
				despawned.RemoveAt(0);
				inst.position = pos;
				inst.rotation = rot;
			}
			else inst = Instantiate(pos, rot);
			spawned.Add(inst);
			inst.gameObject.SetActive(true);
			return inst;
		}

		internal void DespawnInstance(Transform inst)
		{
			spawned.Remove(inst);
			despawned.Add(inst);
			inst.gameObject.SetActive(false);
			if (cullDespawned && !cullingActive && totalCount > cullAbove)
			{
				cullingActive = true;
				spawnPool.StartCoroutine(CullDespawned());
			}
		}

		System.Collections.IEnumerator CullDespawned()
		{
			yield return new WaitForSeconds(cullDelay);
			while (totalCount > cullAbove && despawned.Count > 0)
			{
				for (int i = 0; i < cullMaxPerPass && totalCount > cullAbove && despawned.Count > 0; i++)
				{
					Transform inst = despawned[0];
					despawned.RemoveAt(0);
					Object.Destroy(inst.gameObject);
				}
				yield return new WaitForSeconds(cullDelay);
			}
			cullingActive = false;
		}

		Transform Instantiate(Vector3 pos, Quaternion rot)
		{
			GameObject go = Object.Instantiate(prefab.gameObject, pos, rot);
			go.name = prefab.name + (totalCount + 1).ToString("#000");
			Transform inst = go.transform;
			inst.parent = spawnPool.group;
			return inst;
		}
	}
}
