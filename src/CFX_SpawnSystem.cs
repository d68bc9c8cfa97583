/*
 * Keeps per-prefab pools of pre-made, deactivated copies and hands them out in turn, wrapping
 * round at the end of each pool. Pools are keyed by the prefab's instance ID: poolsByID holds the
 * copies and poolNextIdByID holds the index of the next copy to give out. Start fills the pools
 * from the inspector arrays, GetNextObject walks a pool (optionally skipping copies that are still
 * active), and UnloadObjects destroys a pool. Every static entry point goes through the Instance
 * set in Awake, so Awake must have run before any of them is called.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This object pooling class is a generic utility for CFX prefabs. It preloads instances of prefabs and hands them out on demand.
/// </summary>
public class CFX_SpawnSystem : MonoBehaviour
{
	/// <summary>
	/// The most recent CFX_SpawnSystem to run Awake, used by all the static methods.
	/// </summary>
	private static CFX_SpawnSystem Instance;

	public GameObject[] objectsToPreload = new GameObject[] {};
	/// <summary>
	/// Paired by index with objectsToPreload: entry i is the number of copies Start makes of prefab
	/// i.
	/// </summary>
	public int[] objectsToPreloadTimes  = new int[] {}; //only works if objectsToPreload is set

	public bool hideObjectsInHierarchy = false;
	public bool spawnAsChildren = true; //instantiated objects will be parented to the CFX_SpawnSystem gameobject.

	public bool onlyGetInactiveObjects; //"GetNextObject()" will only take objects that are not active in hierarchy (slower but safer)
	public bool instantiateIfNeeded; //"GetNextObject()" will instantiate objects if needed (ex: not enough preloaded)

	Dictionary<int, List<GameObject>> poolsByID = new Dictionary<int, List<GameObject>>();
	/// <summary>
	/// The cursor is the index of the next copy to hand out, kept between 0 and the pool's count
	/// minus one by getNextPoolId.
	/// </summary>
	Dictionary<int, int> poolNextIdByID = new Dictionary<int, int>();

	/// <summary>
	/// False while Start is preloading and true once it has finished, as read through
	/// AllObjectsLoaded.
	/// </summary>
	bool allObjectsLoaded;

	//================================================================================
	//  Init
	//================================================================================

	void Awake()
	{
		if (Instance != null)
		{
			Debug.LogWarning("CFX_SpawnSystem: There should only be one instance of CFX_SpawnSystem per Scene!\n", gameObject);
		}

		// A later instance still replaces the earlier one after the warning.
		Instance = this;
	}


	void Start ()
	{
		allObjectsLoaded = false;
		for (int i = 0; i < objectsToPreload.Length; ++i)
		{
			PreloadObject(objectsToPreload[i], objectsToPreloadTimes[i]);
		}
		allObjectsLoaded = true;
	}

	//================================================================================
	//  Preloading
	//================================================================================

	//Preload "count" on demand of a GameObject.
	public static void PreloadObject(GameObject obj, int count = 1)
	{
		Instance.addObjectToPool(obj, count);
	}

	//================================================================================
	//  Spawning
	//================================================================================

	//Returns an instance of the GameObject, preloaded or instantiated, auto activated or not
	public static GameObject GetNextObject(GameObject obj, bool enableObject=true)
	{
		int id = obj.GetInstanceID();
		// Only the exact prefab passed to PreloadObject is found here, because a spawned copy has
		// a different instance ID.
		if (!Instance.poolNextIdByID.ContainsKey(id))
		{
			Debug.LogError("[CFX_SpawnSystem.GetNextObject()] Object hasn't been preloaded: " + obj.name + " (ID:" + id + ")\n", Instance);
			return null;
		}
		int poolId = Instance.poolNextIdByID[id];

		GameObject go = null;
		if (Instance.onlyGetInactiveObjects)
		{
			//find next inactive object
			int firstPoolId = poolId;
			// Checks copies starting at the cursor and advances the cursor after each check; with
			// 3 copies and the cursor at 1, it checks 1, 2, then 0, and gives up when the cursor
			// is back at 1.
			while(true)
			{
				go = Instance.poolsByID[id][poolId];
				Instance.getNextPoolId(id);
				poolId = Instance.poolNextIdByID[id];

				if (go != null && !go.activeSelf)
					break;
				else if (poolId == firstPoolId) //no inactive objects found
				{
					if (Instance.instantiateIfNeeded)
					{
						Debug.Log("[CFX_SpawnSystem.GetNextObject()] A new instance has been created for \"" + obj.name + "\" because no active instance were found in the pool.\n", Instance);
						PreloadObject(obj);
						List<GameObject> pool = Instance.poolsByID[id];
						// addObjectToPool appends to the list, so the newest copy is the last
						// element, and the cursor stays where it was.
						go = pool[pool.Count-1];
						break;
					}
					else
					{
						Debug.LogWarning("[CFX_SpawnSystem.GetNextObject()] There are no active instances available in the pool for \"" + obj.name + "\"\nYou may need to increase the preloaded object count for this prefab?", Instance);
						return null;
					}
				}
			}
		}
		else
		{
			// Without the active check, the copy at the cursor is returned even if it is still in
			// use.
			go = Instance.poolsByID[id][poolId];
			Instance.getNextPoolId(id);
		}

		if (enableObject && go != null)
			go.SetActive(true);

		return go;
	}

	//================================================================================
	//  Unloading
	//================================================================================

	//Destroys all pooled instances of the given prefab
	public static void UnloadObjects(GameObject obj)
	{
		Instance.removeObjectsFromPool(obj);
	}

	void removeObjectsFromPool(GameObject obj)
	{
		int id = obj.GetInstanceID();
		if (!poolsByID.ContainsKey(id))
		{
			Debug.LogWarning("[CFX_SpawnSystem.removeObjectsFromPool()] There aren't any preloaded object for: " + obj.name + " (ID:" + id + ")\n", gameObject);
			return;
		}
		//Destroy preloaded GameObjects
		List<GameObject> list = poolsByID[id];
		// Walks backwards so that RemoveAt never shifts entries that have not been visited yet.
		for (int i = list.Count - 1; i >= 0; --i)
		{
			GameObject go = list[i];
			list.RemoveAt(i);
			Destroy(go);
		}
		// With both keys gone, GetNextObject treats the prefab as not preloaded until it is
		// preloaded again.
		poolsByID.Remove(id);
		poolNextIdByID.Remove(id);
	}

	//================================================================================
	//  Internal
	//================================================================================

	void addObjectToPool(GameObject obj, int count)
	{
		int id = obj.GetInstanceID();

		// A second call for the same prefab appends more copies to its pool and leaves the cursor
		// unchanged.
		if (!poolsByID.ContainsKey(id))
		{
			poolsByID.Add(id, new List<GameObject>());
			poolNextIdByID.Add(id, 0);
		}
		for (int i = 0; i < count; ++i)
		{
			GameObject go = Instantiate(obj);
			go.SetActive(false);
			// Searches with includeInactive true because the copy was deactivated on the line
			// above.
			CFX_AutoDestructShuriken[] shurikens = go.GetComponentsInChildren<CFX_AutoDestructShuriken>(true);
			foreach (CFX_AutoDestructShuriken shuriken in shurikens)
			{
				shuriken.OnlyDeactivate = true;
			}
			CFX_LightIntensityFade[] lights = go.GetComponentsInChildren<CFX_LightIntensityFade>(true);
			foreach (CFX_LightIntensityFade light in lights)
			{
				light.autodestruct = false;
			}
			poolsByID[id].Add(go);
			if (hideObjectsInHierarchy)
			{
				go.hideFlags = HideFlags.HideInHierarchy;
			}
			if (spawnAsChildren)
			{
				go.transform.parent = transform;
			}
		}
	}

	void getNextPoolId(int id)
	{
		// Wraps round: with 4 copies, a cursor of 3 becomes 4, which is not less than the count,
		// so it resets to 0.
		Instance.poolNextIdByID[id]++;
		if (Instance.poolNextIdByID[id] >= Instance.poolsByID[id].Count)
		{
			Instance.poolNextIdByID[id] = 0;
		}
	}


	public static bool AllObjectsLoaded
	{
		get{ return Instance.allObjectsLoaded; }
	}
}
