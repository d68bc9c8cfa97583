/*
 * When a room is joined, network-instantiates each listed prefab by name at a random horizontal
 * spot on a circle around the spawn point.
 */
using UnityEngine;

public class OnJoinedInstantiate : MonoBehaviour 
{
    public Transform SpawnPosition;
    public float PositionOffset = 2.0f;
    public GameObject[] PrefabsToInstantiate;

    public void OnJoinedRoom()
    {
    	if (PrefabsToInstantiate != null)
    	{
    		foreach(GameObject o in PrefabsToInstantiate)
    		{
    			Debug.Log("Instantiating: " + o.name);
    			// Falls back to one unit above the world origin when no spawn transform is
    			// assigned.
    			Vector3 spawnPosition = Vector3.up;
    			if (SpawnPosition != null)
    			{
    				spawnPosition = SpawnPosition.position;
    			}
    			
    			Vector3 randomOffset = Random.insideUnitSphere;
    			randomOffset.y = 0;
    			// Zeroing y before normalizing keeps the direction flat, so with PositionOffset 2
    			// each object lands 2 units from the spawn point on the ground plane.
    			randomOffset = randomOffset.normalized;
    			
    			Vector3 instantiatePosition = spawnPosition + PositionOffset*randomOffset;

    			PhotonNetwork.Instantiate(o.name,instantiatePosition,Quaternion.identity,0);
    		}
    	}
    }
    public OnJoinedInstantiate()
    {}
}
