// Stand-in for Photon PUN (not a rebuild): PhotonView, RPC and serialization types, PUN's MonoBehaviour
// bases and callback interfaces.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public struct PhotonMessageInfo
{
    readonly int timeInt;
    public readonly PhotonPlayer sender;

    internal PhotonMessageInfo(PhotonPlayer player, int timestamp) { sender = player; timeInt = timestamp; }

    public double timestamp => (uint)timeInt / 1000.0;
}

// Written by the owner of a view, then read back in the same order.
public class PhotonStream
{
    readonly bool write;
    readonly List<object> data;
    int next;

    internal PhotonStream(bool write, object[] incoming)
    {
        this.write = write;
        data = new List<object>(incoming ?? new object[0]);
    }

    public bool isWriting => write;
    public bool isReading => !write;
    internal int Count => data.Count;
    internal object[] ToArray() => data.ToArray();

    public void SendNext(object obj)
    {
        if (!write) { Debug.LogError("Error: you cannot write/send to this stream that you are reading!"); return; }
        data.Add(obj);
    }

    public object ReceiveNext()
    {
        if (write) { Debug.LogError("Error: you cannot read this stream that you are writing!"); return null; }
        return data[next++];
    }

    /// <summary>
    /// Reading past the last item throws here, unlike PUN, whose Serialize leaves obj unchanged
    /// when no items remain.
    /// </summary>
    public void Serialize(ref Vector3 obj) { if (write) data.Add(obj); else obj = (Vector3)data[next++]; }
    public void Serialize(ref Quaternion obj) { if (write) data.Add(obj); else obj = (Quaternion)data[next++]; }
}

public interface IPunObservable
{
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}

public interface IPunCallbacks
{
    void OnConnectedToPhoton(); void OnConnectedToMaster(); void OnJoinedLobby(); void OnLeftLobby();
    void OnDisconnectedFromPhoton(); void OnConnectionFail(DisconnectCause cause); void OnFailedToConnectToPhoton(DisconnectCause cause);
    void OnPhotonMaxCccuReached(); void OnCustomAuthenticationFailed(string debugMessage);
    void OnCustomAuthenticationResponse(Dictionary<string, object> data); void OnWebRpcResponse(OperationResponse response);
    void OnUpdatedFriendList(); void OnLobbyStatisticsUpdate(); void OnMasterClientSwitched(PhotonPlayer newMasterClient);
    void OnPhotonCreateRoomFailed(object[] codeAndMsg); void OnPhotonJoinRoomFailed(object[] codeAndMsg); void OnPhotonRandomJoinFailed(object[] codeAndMsg);
    void OnCreatedRoom(); void OnJoinedRoom(); void OnLeftRoom(); void OnReceivedRoomListUpdate();
    void OnPhotonPlayerConnected(PhotonPlayer newPlayer); void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer);
    void OnPhotonPlayerActivityChanged(PhotonPlayer otherPlayer); void OnPhotonCustomRoomPropertiesChanged(Hashtable propertiesThatChanged);
    void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps); void OnPhotonInstantiate(PhotonMessageInfo info);
    void OnOwnershipRequest(object[] viewAndPlayer); void OnOwnershipTransfered(object[] viewAndPlayers);
}

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        PhotonView pvCache;
        public PhotonView photonView => pvCache != null ? pvCache : (pvCache = PhotonView.Get(this));
    }

    /// <summary>
    /// Only four callbacks are declared here, and the class does not implement IPunCallbacks. PUN's
    /// PunBehaviour implements that whole interface with empty virtual methods, so an override of
    /// any other callback has nothing to override in this stub.
    /// </summary>
    public class PunBehaviour : MonoBehaviour
    {
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinedLobby() { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnLeftRoom() { }
    }
}

public class PhotonView : Photon.MonoBehaviour
{
    public int viewIdField, ownerId, instantiationId;
    public byte group;
    public object[] instantiationData;
    public List<Component> ObservedComponents = new List<Component>();

    // View IDs are owner * MAX_VIEW_IDS + a number; IDs below MAX_VIEW_IDS belong to the scene (owner 0).
    public int viewID
    {
        get => viewIdField;
        set
        {
            PhotonNetwork.Unregister(this);
            viewIdField = value;
            ownerId = value / PhotonNetwork.MAX_VIEW_IDS;
            PhotonNetwork.Register(this);
        }
    }

    public PhotonPlayer owner => PhotonPlayer.Find(ownerId);

    // Views of players who are not in the room are run by the master client.
    public bool isMine => ownerId == PhotonNetwork.player.ID || (PhotonNetwork.isMasterClient && owner == null);

    void Awake() => PhotonNetwork.Register(this);
    void OnDestroy() => PhotonNetwork.Unregister(this);

    public static PhotonView Get(Component component) => component.GetComponent<PhotonView>();
    public static PhotonView Find(int viewID) => PhotonNetwork.FindView(viewID);

    public void RPC(string methodName, PhotonTargets target, params object[] parameters) => PhotonNetwork.RPC(this, methodName, target, null, parameters);
    public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters) => PhotonNetwork.RPC(this, methodName, PhotonTargets.Others, targetPlayer, parameters);

    // The request goes through the server to the owner; views here keep their owner (PUN's "Fixed").
    public void RequestOwnership()
    {
        if (PhotonNetwork.inRoom) PhotonNetwork.Later(() => Debug.LogWarning("Ownership mode == fixed. Ignoring request."));
    }

    public override string ToString() => string.Format("View ({0}){1} on {2}", viewID, isMine ? " (mine)" : "", gameObject != null ? gameObject.name : "GO==null");
}

public static class GameObjectExtensions
{
    public static PhotonView GetPhotonView(this GameObject go) => go.GetComponent<PhotonView>();
    public static bool GetActive(this GameObject target) => target.activeInHierarchy;
}
