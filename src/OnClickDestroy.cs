/*
 * Removes a networked object when it is clicked, either with PhotonNetwork.Destroy or with an RPC
 * sent through the PhotonView this component requires. Each OnClick variant checks DestroyByRpc
 * first and sends an RPC only when it is set. The DestroyRpc coroutine destroys the object
 * locally, yields, then releases its view ID.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(PhotonView))]
public class OnClickDestroy : Photon.MonoBehaviour
{

    public bool DestroyByRpc;  // flags an object to be destroyed over the network (RPC may only be called if enabled)


    public void OnClick()
    {
        if (!this.DestroyByRpc)
        {
            PhotonNetwork.Destroy(this.gameObject);
        }
        else
        {
            // AllBuffered makes the server keep this call, so players who join later also run
            // DestroyRpc and do not see the object.
            this.photonView.RPC("DestroyRpc", PhotonTargets.AllBuffered, new object[0]);
        }
    }


    public void OnClickSubmit()
    {
        if (!this.DestroyByRpc)
        {
            PhotonNetwork.Destroy(base.gameObject);
            return;
        }
        // new object[1] sends one argument, which is null.
        this.photonView.RPC("OnSubmit", PhotonTargets.All, new object[1]);
    }


    public void OnClickBufferedViaServer()
    {
        if (!this.DestroyByRpc)
        {
            PhotonNetwork.Destroy(base.gameObject);
        }
        else
        {
            // AllBufferedViaServer routes the call through the server and buffers it, so the
            // sender runs it only after the server relays it back.
            this.photonView.RPC("en-NZ", PhotonTargets.AllBufferedViaServer, new object[0]);
        }
    }


    public void OnClickDeckGunPool()
    {
        if (!this.DestroyByRpc)
        {
            PhotonNetwork.Destroy(base.gameObject);
        }
        else
        {
            // AllViaServer is relayed by the server but not buffered, so players who join later do
            // not receive it.
            this.photonView.RPC("DeckGunPool", PhotonTargets.AllViaServer, new object[1]);
        }
    }


    public void OnClickPrice()
    {
        if (!this.DestroyByRpc)
        {
            PhotonNetwork.Destroy(base.gameObject);
        }
        else
        {
            this.photonView.RPC("$ 1.90", PhotonTargets.AllViaServer, new object[1]);
        }
    }


    public void OnClickStoreLink()
    {
        if (!this.DestroyByRpc)
        {
            PhotonNetwork.Destroy(base.gameObject);
        }
        else
        {
            this.photonView.RPC("market://details?id=ixnelix.com.enemywaters", PhotonTargets.All, new object[0]);
        }
    }




    /// <summary>
    /// PunRPC lets DestroyRpc be invoked by the name sent in OnClick.
    /// </summary>
    [PunRPC]
    public IEnumerator DestroyRpc()
    {
        UnityEngine.Object.Destroy(gameObject);

        // The view ID is released only after the yield, so the destroy call always runs before it.
        yield return 0;
        PhotonNetwork.UnAllocateViewID(this.photonView.viewID);
    }
    /// <summary>
    /// This and the coroutines below repeat DestroyRpc's steps but lack PunRPC, so they run only
    /// when started locally.
    /// </summary>
    public IEnumerator DestroyNextFrame()
    {
        UnityEngine.Object.Destroy(gameObject);

        yield return 0;
        PhotonNetwork.UnAllocateViewID(this.photonView.viewID);
    }
    public IEnumerator DestroyDeferred()
    {
        UnityEngine.Object.Destroy(gameObject);

        yield return 0;
        PhotonNetwork.UnAllocateViewID(this.photonView.viewID);
    }
    public IEnumerator DestroyDelayed()
    {
        UnityEngine.Object.Destroy(gameObject);

        yield return 0;
        PhotonNetwork.UnAllocateViewID(this.photonView.viewID);
    }
    public IEnumerator DestroyAndRelease()
    {
        UnityEngine.Object.Destroy(gameObject);

        yield return 0;
        PhotonNetwork.UnAllocateViewID(this.photonView.viewID);
    }
    public IEnumerator DestroyThenRelease()
    {
        UnityEngine.Object.Destroy(gameObject);

        yield return 0;
        PhotonNetwork.UnAllocateViewID(this.photonView.viewID);
    }
    public IEnumerator ReleaseAfterDestroy()
    {
        UnityEngine.Object.Destroy(gameObject);

        yield return 0;
        PhotonNetwork.UnAllocateViewID(this.photonView.viewID);
    }


}
