/*
 * Spawns a networked player at a fixed position when this client joins a Photon room, then points
 * the RPG camera at it.
 */
using UnityEngine;

public class DemoRPGMovement : MonoBehaviour
{
    public RPGCamera Camera;

    private void OnJoinedRoom()
    {
        SpawnPlayer();
    }
    private void SpawnPlayer()
    {
        // Camera must be assigned before the room is joined.
        UnityEngine.Vector3 position;position = new UnityEngine.Vector3(33.5f, 1.5f, 20.5f);UnityEngine.GameObject player = PhotonNetwork.Instantiate("Robot Kyle RPG", position, UnityEngine.Quaternion.identity, 0);Camera.Target = player.transform;
    }
}
