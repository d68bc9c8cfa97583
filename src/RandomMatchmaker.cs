/*
 * Connects to Photon, joins a random room and creates one when none is free. Once in a room it
 * spawns a networked avatar that the local player controls, and keeps its PhotonView. OnGUI then
 * shows a Marco or Polo button that broadcasts an RPC.
 */
using ExitGames.Client.Photon;
using Photon;
using UnityEngine;

public class RandomMatchmaker : Photon.PunBehaviour
{
    /// <summary>
    /// Stays null until OnJoinedRoom spawns the avatar, so OnGUI shows no buttons before then.
    /// </summary>
    private PhotonView holder;

    #region COROUTINES
    public void Start()
    {
        PhotonNetwork.ConnectUsingSettings("0.1");
    }
    #endregion

    #region UNITY
    public void OnGUI()
    {
        GUILayout.Label(PhotonNetwork.connectionStateDetailed.ToString());
        if (PhotonNetwork.connected && holder != null)
        {
            // Only the player whose ID equals GameLogic.playerWhoIsIt gets Marco; everyone else
            // gets Polo.
            bool isIt = GameLogic.playerWhoIsIt == PhotonNetwork.player.ID;
            if (isIt && GUILayout.Button("Marco!"))
            {
                // PhotonTargets.All also runs the RPC on the sender.
                holder.RPC("Marco", PhotonTargets.All);
            }
            if (!isIt && GUILayout.Button("Polo!"))
            {
                holder.RPC("Polo", PhotonTargets.All);
            }
        }
    }
    #endregion

    #region REGULAR
    public override void OnConnectedToMaster()
    {
        PhotonNetwork.JoinRandomRoom();
    }

    public override void OnJoinedLobby()
    {
        Debug.Log("JoinRandom");
        PhotonNetwork.JoinRandomRoom();
    }

    public void OnPhotonRandomJoinFailed()
    {
        // A null name lets the server choose the room name.
        PhotonNetwork.CreateRoom(null);
    }

    public override void OnJoinedRoom()
    {
        GameObject cube = PhotonNetwork.Instantiate("monsterprefab", Vector3.zero, Quaternion.identity, 0);
        cube.GetComponent<myThirdPersonController>().isControllable = true;
        holder = cube.GetComponent<PhotonView>();
    }
    #endregion
}
