using ExitGames.Client.Photon;
using UnityEngine;


/// <summary>Simplistic PickupItem script of which you can define a respawn time, per PickupItem.</summary>
/// <remarks>This does not take Items/Equipment into account yet.</remarks>
/// <seealso cref="PickupItem"/>
/// <seealso cref="PickupItemSyncer"/>
[RequireComponent(typeof(PhotonView))]
public class PickupItemSimple : Photon.MonoBehaviour
{
    /// <summary>When enabled, the item can be collected without clicking.</summary>
    public bool PickupOnCollide;

    /// <summary>Stores whether Pickup() was already called (and a PUN RPC is on it's way). This avoids Instantiating more items than needed when mashing the pickup button.</summary>
    public bool SentPickup;

    public float SecondsBeforeRespawn = 2.0f;

    public void OnTriggerEnter(Collider other)
    {
        PhotonView view = other.GetComponent<PhotonView>(); // note: combine calls for photonView and photonView.isMine to boost performance

        if (this.PickupOnCollide)
        {
            // Only the locally owned object triggers a pickup, so each client sends it for its own
            // player alone.
            if (view != null && view.isMine)
            {
                this.Pickup();
            }
        }
    }

    [PunRPC]
    public void PunPickupSimple(PhotonMessageInfo msgInfo)
    {
        this.SentPickup = false;


        // An inactive item is already picked up, so repeat pickups are ignored.
        if (!this.gameObject.GetActive())
        {
            Debug.Log("Ignored PU RPC, cause item is inactive. " + this.gameObject);
            return;
        }

        // the server provides the time when the pickup was sent. we can calculate the respawn from this
        double timeSinceActivated = PhotonNetwork.time - msgInfo.timestamp;
        // With SecondsBeforeRespawn 2.0 and an RPC stamped 0.5 seconds ago, the item hides for the
        // remaining 1.5 seconds, so every client respawns it at about the same moment.
        float timeUntilRespawns = this.SecondsBeforeRespawn - (float)timeSinceActivated;

        // If network delay already exceeds the respawn time, the item stays active and is never
        // hidden.
        if (timeUntilRespawns > 0)
        {
            this.gameObject.SetActive(false);
            base.Invoke("RespawnAfter", timeUntilRespawns);
        }
    }

    public void Pickup()
    {
        if (this.SentPickup)
        {
            return; // skip sending more pickups until the original went through
        }
        this.SentPickup = true;

        // AllViaServer also delivers the RPC back to this sender, which is what clears SentPickup.
        this.photonView.RPC("PunPickupSimple", PhotonTargets.AllViaServer);
    }

    /// <summary>To be called by the respawn event. Must be public to be able to call it.</summary>
    public void RespawnAfter()
    {
        if (this.gameObject != null)
        {
            this.gameObject.SetActive(true);
        }
    }
}
