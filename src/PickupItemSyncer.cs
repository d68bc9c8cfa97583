/*
 * Keeps clients that join a room in step with which pickup items are currently taken and when they
 * come back. A joining client that is not master waits two seconds, then sends an RPC asking one
 * other player. The master client also pushes the data to each player who connects. The responder
 * packs its disabled items into a flat float array of view ID and seconds-until-respawn pairs,
 * stamped with its network time. The receiver turns each pair back into a remaining delay and
 * marks that item as picked up.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(PhotonView))]
public class PickupItemSyncer : Photon.MonoBehaviour
{
	/// <summary>We only request once. After that, PickupItems broadcast their state.</summary>
	public bool IsWaitingForPickupInit;

  	/// <summary>
  	/// Items that respawn at or before now plus this lead are left out of the reply. Example: at
  	/// network time 100.0, an item due at 100.15 is skipped, while one due at 100.3 is sent as 0.3
  	/// seconds.
  	/// </summary>
  	private const float MinRespawnLeadTime = 0.2f;

    /// <summary>
    /// Only the master answers new arrivals, so a newcomer gets one push rather than one from every
    /// player.
    /// </summary>
    public void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
    {
        if (!PhotonNetwork.isMasterClient)
            return;

        this.SendPickupItemSpawnTimes(newPlayer);
    }

    public void OnJoinedRoom()
    {
        Debug.Log("Joined Room. isMasterClient: " + PhotonNetwork.isMasterClient + " id: " + PhotonNetwork.player.ID);

        // The master never waits; any other client stays flagged until PickupItemInit arrives or
        // nobody is left to ask.
        this.IsWaitingForPickupInit = !PhotonNetwork.isMasterClient;

        if (PhotonNetwork.playerList.Length >= 2)
        {
            // If the master's push arrives within these two seconds, PickupItemInit clears the
            // flag and the delayed call returns at once.
            this.Invoke("AskForPickupItemSpawnTimes", 2.0f);
        }
    }

    public void AskForPickupItemSpawnTimes()
    {
        if (!this.IsWaitingForPickupInit)
            return;

        if (PhotonNetwork.playerList.Length < 2)
        {
            Debug.Log("Cant ask anyone else for PickupItem spawn times.");
            this.IsWaitingForPickupInit = false;
            return;
        }

        // Prefers the player after the master. If that is null or this client, it uses the player
        // after this client, so a client never asks itself.
        PhotonPlayer anyOtherPlayer = PhotonNetwork.masterClient.GetNext();
        if (anyOtherPlayer == null || anyOtherPlayer.Equals(PhotonNetwork.player))
            anyOtherPlayer = PhotonNetwork.player.GetNext();

        if (anyOtherPlayer != null && !anyOtherPlayer.Equals(PhotonNetwork.player))
        {
            this.photonView.RPC("RequestForPickupItems", anyOtherPlayer);
        }
        else
        {
            Debug.Log("No player left to ask");
            this.IsWaitingForPickupInit = false;
        }
    }

    [PunRPC]
    [System.Obsolete("Use RequestForPickupItems(PhotonMessageInfo msgInfo) with corrected typing instead.")]
    public void RequestForPickupTimes(PhotonMessageInfo msgInfo)
    {
        RequestForPickupItems(msgInfo);
    }

	[PunRPC]
    public void RequestForPickupItems(PhotonMessageInfo msgInfo)
    {
        if (msgInfo.sender == null)
        {
            Debug.LogError("Unknown player asked for PickupItems");
            return;
        }

        SendPickupItemSpawnTimes(msgInfo.sender);
    }

    private void SendPickupItemSpawnTimes(PhotonPlayer targetPlayer)
    {
        if (targetPlayer == null)
        {
            Debug.LogWarning("Cant send PickupItem spawn times to unknown targetPlayer.");
            return;
        }

        double now = PhotonNetwork.time;
        double futureRespawnTimeMin = now + MinRespawnLeadTime;      // considering delay and lag for sending
        PickupItem[] pItems = new PickupItem[PickupItem.DisabledPickupItems.Count];
        PickupItem.DisabledPickupItems.CopyTo(pItems);      // copying to avoid issues when respawning, which changes the collection
        // Each item adds two floats, its view ID then its seconds, so the capacity is twice the
        // item count.
        List<float> s_spawntimes = new List<float>(pItems.Length * 2);
        for (int index = 0; index < pItems.Length; index++)
        {
            PickupItem item = pItems[index];
            // Items with no positive respawn delay are sent with 0 seconds, which the receiver
            // passes to PickedUp as a zero delay.
            if (item.SecondsBeforeRespawn <= 0.0f)
            {
                s_spawntimes.Add(item.ViewID);
                s_spawntimes.Add(0.0f);
            }
            else
            {
                double timeUntilRespawnAbsolute = item.TimeOfRespawn - PhotonNetwork.time;
                if (item.TimeOfRespawn > futureRespawnTimeMin)
                {
                    // don't send values that respawn in the past or very near future
                    Debug.Log(item.ViewID + " respawn: " + item.TimeOfRespawn + " timeUntilRespawn: " + timeUntilRespawnAbsolute + " (now: " + PhotonNetwork.time + ")");
                    s_spawntimes.Add(item.ViewID);
                    s_spawntimes.Add((float)timeUntilRespawnAbsolute);
                }
            }
        }

        Debug.Log("Sent count: " + s_spawntimes.Count + " now: " + now);
        // The sender's network time travels with the array so the receiver can rebase the relative
        // delays.
        this.photonView.RPC("PickupItemInit", targetPlayer, PhotonNetwork.time, s_spawntimes.ToArray());
    }

    [PunRPC]
    public void PickupItemInit(double timestamp, float[] spawntimes)
    {
        this.IsWaitingForPickupInit = false;        //this client just got the initial values and doesn't have to ask for syncs any longer
        // Integer division means a trailing unpaired float is ignored.
        for (int i = 0; i < spawntimes.Length/2; i++)
        {
            int viewId = (int) spawntimes[i * 2];
            float timeUntilRespawnBasedOnTimeBase = spawntimes[i * 2 + 1];

            PhotonView photonViewOnScene = PhotonView.Find(viewId);
            if (photonViewOnScene == null)
            {
                Debug.LogWarning("PickupItemInit: no PhotonView found for viewID " + viewId);
                continue;
            }
            PickupItem pickupItemOnScene = photonViewOnScene.GetComponent<PickupItem>();
            if (pickupItemOnScene == null)
            {
                Debug.LogWarning("PickupItemInit: no PickupItem on PhotonView " + viewId);
                continue;
            }

            if (timeUntilRespawnBasedOnTimeBase <= 0)
            {
                pickupItemOnScene.PickedUp(0.0f);
            }
            else
            {
                // Example: timestamp 50.0 and value 3.0 give a respawn at 53.0. If the receiver's
                // network time is 50.4, PickedUp gets 2.6 seconds, so the time spent in transit is
                // taken off.
                double respawnTimeForPickupItem = ((double) timeUntilRespawnBasedOnTimeBase) + timestamp;
                Debug.Log(photonViewOnScene.viewID+" respawn: "+respawnTimeForPickupItem+" timeUntilRespawnBasedOnTimeBase:"+timeUntilRespawnBasedOnTimeBase+" SecondsBeforeRespawn: "+pickupItemOnScene.SecondsBeforeRespawn);

                double timeUntilRespawn = respawnTimeForPickupItem - PhotonNetwork.time;
                if (timeUntilRespawnBasedOnTimeBase <= 0)
                {
                    timeUntilRespawn = 0;
                }
                pickupItemOnScene.PickedUp((float) timeUntilRespawn);
            }
        }
    }
}
