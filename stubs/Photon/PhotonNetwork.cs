// Stand-in for Photon PUN (not a rebuild): PhotonNetwork. The "server" runs in this process with no
// socket: requests are answered on a later frame (PhotonHandler, a hidden object), callbacks go to
// every live MonoBehaviour by name as PUN sends them, and only the local player is ever in a room.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ExitGames.Client.Photon;
using UnityEngine;
using Object = UnityEngine.Object;

public enum PunLogLevel { ErrorsOnly, Informational, Full }
/// <summary>
/// This stub declares no values. PUN's DisconnectCause lists the reasons a connection fails or
/// drops, and nothing in this stub ever reports one.
/// </summary>
public enum DisconnectCause { }
public enum ClientState { PeerCreated, ConnectingToMasterserver, ConnectedToMaster, JoinedLobby, Joining, Joined, Leaving, Disconnecting, Disconnected }
/// <summary>
/// Only None is declared here. PUN's enum also names the providers that custom authentication can
/// use, such as Custom, Steam and Facebook.
/// </summary>
public enum CustomAuthenticationType : byte { None = byte.MaxValue }
public enum ReceiverGroup : byte { Others = 0, All = 1, MasterClient = 2 }

public class RaiseEventOptions
{
    public ReceiverGroup Receivers;
    public int[] TargetActors;
}

// Drives the in-process server each frame; when the engine destroys it (a reset), the server goes with it.
internal sealed class PhotonHandler : MonoBehaviour
{
    void Update() => PhotonNetwork.Tick();
    void OnDestroy() => PhotonNetwork.Shutdown(this);
}

public static class PhotonNetwork
{
    public const int MAX_VIEW_IDS = 1000;
    public delegate void EventCallback(byte eventCode, object content, int senderId);
    public static EventCallback OnEventCall;
    public static PunLogLevel logLevel = PunLogLevel.ErrorsOnly;
    /// <summary>
    /// offlineMode and automaticallySyncScene are plain fields that nothing in this class reads. In
    /// PUN, setting offlineMode switches to a simulated connection with no server, and
    /// automaticallySyncScene makes clients load the master client's scene.
    /// </summary>
    public static bool autoJoinLobby = true, automaticallySyncScene, offlineMode, isMessageQueueRunning = true;
    public static int sendRateOnSerialize = 10;

    const BindingFlags Methods = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    static readonly List<Room> rooms = new List<Room>();
    static readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();
    static readonly HashSet<int> manualViewIds = new HashSet<int>();
    static readonly HashSet<byte> interestGroups = new HashSet<byte>(), blockedSendGroups = new HashSet<byte>();
    static readonly List<GameObject> instantiated = new List<GameObject>();
    static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
    static List<Action> pending = new List<Action>();
    static ClientState state = ClientState.PeerCreated;
    static PhotonHandler handler;
    static float lastSerialize;
    static int lastSubId;

    public static PhotonPlayer player { get; } = new PhotonPlayer(true, -1);
    public static string playerName { get => player.NickName; set => player.NickName = value; }
    public static Room room { get; private set; }
    public static ClientState connectionStateDetailed => state;
    public static bool connected => state >= ClientState.ConnectedToMaster && state <= ClientState.Leaving;
    public static bool connecting => state == ClientState.ConnectingToMasterserver;
    public static bool insideLobby => state == ClientState.JoinedLobby;
    public static bool inRoom => state == ClientState.Joined;
    public static bool isMasterClient => inRoom && room.masterClientId == player.ID;
    public static bool isNonMasterClientInRoom => inRoom && !isMasterClient;
    public static PhotonPlayer masterClient => room == null ? null : PhotonPlayer.Find(room.masterClientId);
    public static PhotonPlayer[] playerList => room == null ? new PhotonPlayer[0] : room.players.ToArray();
    /// <summary>
    /// This counts from the local clock since the application started. In PUN it is the Photon
    /// server's timestamp, kept in step across the clients in a room.
    /// </summary>
    public static int ServerTimeInMilliSeconds => (int)(long)(Time.realtimeSinceStartup * 1000.0);
    public static double time => (uint)ServerTimeInMilliSeconds / 1000.0;
    /// <summary>
    /// This always returns 0 in this stub. PUN returns the measured round-trip time to the Photon
    /// server in milliseconds.
    /// </summary>
    public static int GetPing() => 0;

    // ---- connection ----

    public static bool ConnectUsingSettings(string gameVersion)
    {
        // gameVersion is ignored in this stub. PUN combines it with the app settings so that only
        // clients of the same version meet, and it opens a real connection to a master server.
        if (state != ClientState.PeerCreated && state != ClientState.Disconnected)
        {
            Debug.LogWarning("ConnectUsingSettings() failed. Can only connect while in state 'Disconnected'. Current state: " + state);
            return false;
        }
        state = ClientState.ConnectingToMasterserver;
        Later(() =>
        {
            if (state != ClientState.ConnectingToMasterserver) return;
            state = ClientState.ConnectedToMaster;
            Send("OnConnectedToPhoton");
            ToMaster();
        });
        return true;
    }

    // Back on the master server; with autoJoinLobby the lobby is entered on a later frame.
    static void ToMaster()
    {
        state = ClientState.ConnectedToMaster;
        if (!autoJoinLobby) { Send("OnConnectedToMaster"); return; }
        Later(() =>
        {
            if (state != ClientState.ConnectedToMaster) return;
            state = ClientState.JoinedLobby;
            Send("OnJoinedLobby");
            Send("OnReceivedRoomListUpdate");
        });
    }

    public static void Disconnect()
    {
        if (state == ClientState.PeerCreated || state == ClientState.Disconnected || state == ClientState.Disconnecting) return;
        state = ClientState.Disconnecting;
        Later(() =>
        {
            if (room != null) LeaveRoomNow();
            state = ClientState.Disconnected;
            Send("OnDisconnectedFromPhoton");
        });
    }

    // ---- rooms ----

    public static RoomInfo[] GetRoomList()
    {
        var list = new List<RoomInfo>();
        foreach (Room r in rooms) if (r.IsVisible) list.Add(r.ForLobby(r.lobbyKeys));
        return list.ToArray();
    }

    public static bool CreateRoom(string roomName) => CreateRoom(roomName, null, null);
    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby) => Join("CreateRoom", back =>
    {
        string name = string.IsNullOrEmpty(roomName) ? Guid.NewGuid().ToString() : roomName;
        if (rooms.Exists(r => r.name == name)) { Fail(back, "OnPhotonCreateRoomFailed", 32766, "A game with the specified id already exist."); return; }
        var created = new Room(name, roomOptions);
        rooms.Add(created);
        Enter(created, true);
    });

    public static bool JoinRoom(string roomName) => Join("JoinRoom", back =>
    {
        Room r = rooms.Find(x => x.name == roomName);
        if (r == null) Fail(back, "OnPhotonJoinRoomFailed", 32758, "Game does not exist");
        else if (!r.IsOpen) Fail(back, "OnPhotonJoinRoomFailed", 32764, "Game closed");
        else if (r.IsFull) Fail(back, "OnPhotonJoinRoomFailed", 32765, "Game full");
        else Enter(r, false);
    });

    public static bool JoinRandomRoom() => Join("JoinRandomRoom", back =>
    {
        Room r = rooms.Find(x => x.IsOpen && x.IsVisible && !x.IsFull);
        if (r == null) Fail(back, "OnPhotonRandomJoinFailed", 32760, "No match found");
        else Enter(r, false);
    });

    // Room operations are sent from the master server (or lobby) and answered on a later frame.
    static bool Join(string operation, Action<ClientState> answer)
    {
        if (state != ClientState.ConnectedToMaster && state != ClientState.JoinedLobby)
        {
            Debug.LogError(operation + " failed. Client is not on Master Server or not yet ready to call operations. Wait for callback: OnJoinedLobby or OnConnectedToMaster.");
            return false;
        }
        ClientState back = state;
        state = ClientState.Joining;
        Later(() => { if (state == ClientState.Joining) answer(back); });
        return true;
    }

    static void Fail(ClientState back, string callback, short code, string message)
    {
        state = back;
        Send(callback, (object)new object[] { code, message });
    }

    static void Enter(Room r, bool created)
    {
        room = r;
        r.Add(player);
        state = ClientState.Joined;
        if (created) Send("OnCreatedRoom");
        Send("OnJoinedRoom");
    }

    public static bool LeaveRoom()
    {
        if (!inRoom)
        {
            Debug.LogWarning("PhotonNetwork.room is null. You don't have to call LeaveRoom() when you're not in one. State: " + state);
            return false;
        }
        state = ClientState.Leaving;
        // Leaving goes from the game server back to the master: answered a frame later than a request,
        // so a scene loaded with the leave has gone before the room has.
        Later(() => Later(() =>
        {
            if (state != ClientState.Leaving) return;
            state = ClientState.ConnectedToMaster;
            LeaveRoomNow();
            ToMaster();
        }));
        return true;
    }

    // Objects instantiated over the network go with the room, and an empty room closes.
    static void LeaveRoomNow()
    {
        foreach (GameObject go in instantiated) if (go != null) Object.Destroy(go);
        instantiated.Clear();
        manualViewIds.Clear();
        room.Remove(player);
        if (room.PlayerCount == 0) rooms.Remove(room);
        room = null;
        player.ID = -1;
        Send("OnLeftRoom");
    }

    // ---- views and instantiation ----

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data = null)
    {
        if (!inRoom)
        {
            Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Client should be in a room. Current connectionStateDetailed: " + state);
            return null;
        }
        var prefab = Resources.Load(prefabName) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Verify the Prefab is in a Resources folder (and not in a subfolder)");
            return null;
        }
        PhotonView[] pvs = prefab.GetComponentsInChildren<PhotonView>(true);
        // A prefab without a PhotonView gets one added here. PUN instead logs an error and
        // instantiates nothing for such a prefab.
        if (pvs.Length == 0) pvs = new[] { prefab.AddComponent<PhotonView>() };
        // The IDs are put on the prefab's views while it is copied, so the copies' Awake already sees them.
        var saved = new (int, int, byte)[pvs.Length];
        var ids = new List<int>();
        for (int i = 0; i < pvs.Length; i++)
        {
            saved[i] = (pvs[i].viewIdField, pvs[i].ownerId, pvs[i].group);
            ids.Add(NewViewId(ids));
            (pvs[i].viewIdField, pvs[i].ownerId, pvs[i].group) = (ids[i], player.ID, group);
        }
        GameObject go;
        try { go = Object.Instantiate(prefab, position, rotation); }
        finally { for (int i = 0; i < pvs.Length; i++) (pvs[i].viewIdField, pvs[i].ownerId, pvs[i].group) = saved[i]; }
        foreach (PhotonView v in go.GetComponentsInChildren<PhotonView>(true))
        {
            v.instantiationId = ids[0];
            v.instantiationData = data;
            if (v.ObservedComponents.Count == 0) Observe(v);
            Register(v);
        }
        instantiated.Add(go);
        var info = new PhotonMessageInfo(player, ServerTimeInMilliSeconds);
        foreach (var mb in go.GetComponents<MonoBehaviour>()) SendTo(mb, "OnPhotonInstantiate", new object[] { info });
        return go;
    }

    // A view made here observes the components on its GameObject that serialize themselves.
    static void Observe(PhotonView v)
    {
        foreach (Component c in v.GetComponents<Component>())
            if (c != v && (c is IPunObservable || Find(c.GetType(), "OnPhotonSerializeView").Length > 0)) v.ObservedComponents.Add(c);
    }

    public static void Destroy(GameObject targetGo)
    {
        PhotonView[] pvs = targetGo != null ? targetGo.GetComponentsInChildren<PhotonView>(true) : new PhotonView[0];
        if (pvs.Length == 0) { Debug.LogError("Failed to 'network-remove' GameObject because has no PhotonView components: " + targetGo); return; }
        if (!pvs[0].isMine && !isMasterClient) { Debug.LogError("Failed to 'network-remove' GameObject. Client is neither owner nor masterClient taking over for owner who left: " + pvs[0]); return; }
        // Only the local object is removed here. PUN's Destroy also tells the other clients to
        // remove their copies and clears the object's instantiation and buffered RPCs from the
        // server.
        instantiated.Remove(targetGo);
        Object.Destroy(targetGo);
    }

    public static int AllocateViewID()
    {
        int id = NewViewId(null);
        manualViewIds.Add(id);
        return id;
    }

    public static void UnAllocateViewID(int viewID)
    {
        manualViewIds.Remove(viewID);
        if (FindView(viewID) != null) Debug.LogWarning("UnAllocateViewID() should be called after the PhotonView was destroyed (GameObject.Destroy()). ViewID: " + viewID + " still found in: " + views[viewID]);
    }

    static int NewViewId(List<int> alsoTaken)
    {
        for (int n = 1; n < MAX_VIEW_IDS; n++)
        {
            lastSubId = lastSubId % (MAX_VIEW_IDS - 1) + 1;
            int id = player.ID * MAX_VIEW_IDS + lastSubId;
            if (FindView(id) == null && !manualViewIds.Contains(id) && (alsoTaken == null || !alsoTaken.Contains(id))) return id;
        }
        throw new Exception("AllocateViewID() failed. User " + player.ID + " is out of subIds, as all viewIDs are used.");
    }

    internal static void Register(PhotonView v)
    {
        if (v.viewID == 0) return;
        if (views.TryGetValue(v.viewID, out PhotonView old) && old != null && !ReferenceEquals(old, v))
            Debug.LogError("PhotonView ID duplicate found: " + v.viewID + ". New: " + v + " old: " + old + ". Maybe one wasn't destroyed on scene load?! Check for 'DontDestroyOnLoad'. Destroying old entry, adding new.");
        views[v.viewID] = v;
    }

    internal static void Unregister(PhotonView v)
    {
        if (views.TryGetValue(v.viewID, out PhotonView cur) && ReferenceEquals(cur, v)) views.Remove(v.viewID);
    }

    internal static PhotonView FindView(int viewID) => views.TryGetValue(viewID, out PhotonView v) && v != null ? v : null;

    // ---- RPCs and events ----

    // Only the local player is here: targets that include it run the method, others reach nobody.
    internal static void RPC(PhotonView view, string methodName, PhotonTargets target, PhotonPlayer targetPlayer, object[] args)
    {
        if (!inRoom)
        {
            Debug.LogWarning("RPCs can only be sent in rooms. Call of \"" + methodName + "\" gets executed locally only, if at all.");
            return;
        }
        var info = new PhotonMessageInfo(player, ServerTimeInMilliSeconds);
        if (targetPlayer != null ? targetPlayer == player : target == PhotonTargets.All || target == PhotonTargets.AllBuffered || (target == PhotonTargets.MasterClient && isMasterClient))
            ExecuteRpc(view, methodName, args, info);
        else if (targetPlayer == null && (target == PhotonTargets.AllViaServer || target == PhotonTargets.AllBufferedViaServer))
            Later(() => ExecuteRpc(view, methodName, args, info));
    }

    static void ExecuteRpc(PhotonView view, string methodName, object[] args, PhotonMessageInfo info)
    {
        if (view == null) { Debug.LogWarning("Received RPC \"" + methodName + "\" but this PhotonView does not exist!"); return; }
        args = args ?? new object[0];
        bool found = false;
        foreach (var mb in view.GetComponents<MonoBehaviour>())
            foreach (MethodInfo m in Find(mb.GetType(), methodName))
            {
                if (!m.IsDefined(typeof(PunRPC), true)) continue;
                ParameterInfo[] ps = m.GetParameters();
                object[] call = args;
                if (ps.Length == args.Length + 1 && ps[ps.Length - 1].ParameterType == typeof(PhotonMessageInfo))
                {
                    call = new object[ps.Length];
                    args.CopyTo(call, 0);
                    call[args.Length] = info;
                }
                if (!Fits(ps, call)) continue;
                found = true;
                Invoke(mb, m, call);
            }
        if (!found)
            Debug.LogError("PhotonView with ID " + view.viewID + " has no method \"" + methodName + "\" marked with the [PunRPC](C#) or @PunRPC(JS) property! Args: " + string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.GetType().Name)));
    }

    public static bool RaiseEvent(byte eventCode, object eventContent, bool sendReliable, RaiseEventOptions options)
    {
        if (!inRoom || eventCode >= 200)
        {
            Debug.LogWarning("RaiseEvent() failed. Your event is not being sent! Check if your are in a Room and the eventCode must be less than 200 (0..199).");
            return false;
        }
        bool toMe = options != null && (options.TargetActors != null
            ? Array.IndexOf(options.TargetActors, player.ID) >= 0
            : options.Receivers == ReceiverGroup.All || (options.Receivers == ReceiverGroup.MasterClient && isMasterClient));
        int sender = player.ID;
        if (toMe) Later(() => { try { OnEventCall?.Invoke(eventCode, eventContent, sender); } catch (Exception e) { Debug.LogException(e); } });
        return true;
    }

    // ---- interest groups ----

    public static void SetInterestGroups(byte group, bool enabled)
    {
        if (group == 0) { Debug.LogError("Error: PhotonNetwork.SetInterestGroups was called with an illegal group number: " + group + ". The group number should be at least 1."); return; }
        if (enabled) interestGroups.Add(group); else interestGroups.Remove(group);
    }

    // An empty disable list leaves every group, an empty enable list joins every group.
    public static void SetInterestGroups(byte[] disableGroups, byte[] enableGroups)
    {
        if (disableGroups != null) { if (disableGroups.Length == 0) interestGroups.Clear(); foreach (byte g in disableGroups) interestGroups.Remove(g); }
        if (enableGroups != null) { if (enableGroups.Length == 0) for (int g = 1; g < 255; g++) interestGroups.Add((byte)g); foreach (byte g in enableGroups) if (g > 0) interestGroups.Add(g); }
    }

    public static void SetSendingEnabled(byte group, bool enabled)
    {
        if (enabled) blockedSendGroups.Remove(group); else blockedSendGroups.Add(group);
    }

    public static void SetSendingEnabled(byte[] disableGroups, byte[] enableGroups)
    {
        if (disableGroups != null) foreach (byte g in disableGroups) blockedSendGroups.Add(g);
        if (enableGroups != null) foreach (byte g in enableGroups) blockedSendGroups.Remove(g);
    }

    // ---- the frame loop ----

    internal static void Later(Action answer)
    {
        if (handler == null)
        {
            var go = new GameObject("PhotonMono") { hideFlags = HideFlags.HideInHierarchy };
            Object.DontDestroyOnLoad(go);
            handler = go.AddComponent<PhotonHandler>();
        }
        pending.Add(answer);
    }

    internal static void Shutdown(PhotonHandler h)
    {
        if (!ReferenceEquals(h, handler)) return;
        handler = null;
        pending.Clear(); rooms.Clear(); views.Clear(); manualViewIds.Clear(); instantiated.Clear();
        interestGroups.Clear(); blockedSendGroups.Clear(); player.CustomProperties.Clear();
        room = null; player.ID = -1; state = ClientState.PeerCreated; OnEventCall = null; lastSerialize = 0;
    }

    internal static void Tick()
    {
        if (!isMessageQueueRunning) return;
        List<Action> due = pending;
        pending = new List<Action>();
        foreach (Action a in due) a();
        if (inRoom && sendRateOnSerialize > 0 && Time.realtimeSinceStartup - lastSerialize >= 1f / sendRateOnSerialize)
        {
            lastSerialize = Time.realtimeSinceStartup;
            SerializeViews();
        }
    }

    // Each view of this player writes its observed components; what was written is read back into them.
    static void SerializeViews()
    {
        var info = new PhotonMessageInfo(player, ServerTimeInMilliSeconds);
        foreach (PhotonView v in new List<PhotonView>(views.Values))
        {
            if (v == null || !v.isMine || !v.gameObject.activeInHierarchy || blockedSendGroups.Contains(v.group)) continue;
            var written = new PhotonStream(true, null);
            foreach (Component c in v.ObservedComponents.ToArray()) Serialize(c, written, info);
            if (written.Count == 0 || (v.group != 0 && !interestGroups.Contains(v.group))) continue;
            // Reading the stream back into the owner's own components differs from PUN. There, the
            // owning client only writes, and the stream is read by other clients' copies of the
            // view.
            var read = new PhotonStream(false, written.ToArray());
            foreach (Component c in v.ObservedComponents.ToArray()) Serialize(c, read, info);
        }
    }

    static void Serialize(Component c, PhotonStream stream, PhotonMessageInfo info)
    {
        if (c == null) return;
        if (c is IPunObservable o)
        {
            try { o.OnPhotonSerializeView(stream, info); } catch (Exception e) { Debug.LogException(e); }
            return;
        }
        foreach (MethodInfo m in Find(c.GetType(), "OnPhotonSerializeView"))
            if (m.GetParameters().Length == 2) { Invoke(c, m, new object[] { stream, info }); return; }
    }

    // ---- messages to MonoBehaviours ----

    internal static void Send(string methodName, params object[] args)
    {
        foreach (var mb in Object.FindObjectsOfType<MonoBehaviour>()) if (mb != null) SendTo(mb, methodName, args);
    }

    static void SendTo(MonoBehaviour mb, string methodName, object[] args)
    {
        foreach (MethodInfo m in Find(mb.GetType(), methodName))
        {
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 0) Invoke(mb, m, null);
            else if (Fits(ps, args)) Invoke(mb, m, args);
        }
    }

    static MethodInfo[] Find(Type type, string name)
    {
        if (!methodCache.TryGetValue((type, name), out MethodInfo[] found))
            methodCache[(type, name)] = found = Array.FindAll(type.GetMethods(Methods), m => m.Name == name);
        return found;
    }

    static bool Fits(ParameterInfo[] ps, object[] args)
    {
        if (ps.Length != args.Length) return false;
        for (int i = 0; i < ps.Length; i++)
        {
            Type t = ps[i].ParameterType;
            if (args[i] == null ? t.IsValueType && Nullable.GetUnderlyingType(t) == null : !t.IsInstanceOfType(args[i])) return false;
        }
        return true;
    }

    static void Invoke(Component target, MethodInfo m, object[] args)
    {
        try
        {
            if (m.Invoke(target, args) is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
        }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
    }
}
