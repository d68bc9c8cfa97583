// Stand-in for Photon PUN (not a rebuild): players, rooms, room options, teams, scores and room indexes.
// Rooms live in this process only; the only player that can be in one is the local player.
using System.Collections.Generic;
using ExitGames.Client.Photon;

public class PhotonPlayer
{
    string nickName = "";

    internal PhotonPlayer(bool isLocal, int id) { IsLocal = isLocal; ID = id; }

    public int ID { get; internal set; }
    public bool IsLocal { get; }
    public Hashtable CustomProperties { get; } = new Hashtable();

    public string NickName
    {
        get => nickName;
        set { nickName = value ?? ""; }
    }

    public static PhotonPlayer Find(int ID)
    {
        Room r = PhotonNetwork.room;
        if (r != null) foreach (PhotonPlayer p in r.players) if (p.ID == ID) return p;
        return null;
    }

    // The player with the next higher ID in the room, wrapping to the lowest; null when alone.
    public PhotonPlayer GetNext()
    {
        Room r = PhotonNetwork.room;
        if (r == null || r.players.Count < 2) return null;
        PhotonPlayer next = null, lowest = null;
        foreach (PhotonPlayer p in r.players)
        {
            if (lowest == null || p.ID < lowest.ID) lowest = p;
            if (p.ID > ID && (next == null || p.ID < next.ID)) next = p;
        }
        return next ?? lowest;
    }

    public void SetCustomProperties(Hashtable propertiesToSet)
    {
        if (propertiesToSet == null) return;
        foreach (var kv in propertiesToSet)
        {
            if (kv.Value == null) CustomProperties.Remove(kv.Key);
            else CustomProperties[kv.Key] = kv.Value;
        }
        if (PhotonNetwork.inRoom && PhotonNetwork.room.players.Contains(this))
        {
            var changed = new Hashtable();
            foreach (var kv in propertiesToSet) changed[kv.Key] = kv.Value;
            PhotonNetwork.Later(() => PhotonNetwork.Send("OnPhotonPlayerPropertiesChanged", (object)new object[] { this, changed }));
        }
    }

    public override string ToString() => "#" + ID.ToString("00") + " '" + NickName + "'";

    public string ToStringFull()
    {
        var props = new List<string>();
        foreach (var kv in CustomProperties) props.Add(kv.Key + "=" + kv.Value);
        return ToString() + " {" + string.Join(", ", props) + "}";
    }
}

public class RoomInfo
{
    protected int maxPlayers, playerCount;
    protected bool open = true, visible = true;
    protected Hashtable properties = new Hashtable();

    internal RoomInfo(string roomName) { name = roomName; }

    public string name { get; }
    public int MaxPlayers => maxPlayers;
    public int PlayerCount => playerCount;
    public bool IsOpen => open;
    public bool IsVisible => visible;
    public Hashtable CustomProperties => properties;

    // What a lobby sees: the room's state, with only the custom properties listed for the lobby.
    internal RoomInfo ForLobby(string[] lobbyKeys)
    {
        var info = new RoomInfo(name) { maxPlayers = maxPlayers, playerCount = playerCount, open = open, visible = visible };
        if (lobbyKeys != null) foreach (string k in lobbyKeys) if (properties.ContainsKey(k)) info.properties[k] = properties[k];
        return info;
    }
}

public class Room : RoomInfo
{
    internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
    internal readonly string[] lobbyKeys;
    internal int nextActor = 1, masterClientId;

    internal Room(string roomName, RoomOptions options) : base(roomName)
    {
        if (options == null) return;
        maxPlayers = options.MaxPlayers;
        if (options.CustomRoomProperties != null) foreach (var kv in options.CustomRoomProperties) properties[kv.Key] = kv.Value;
        lobbyKeys = options.CustomRoomPropertiesForLobby;
    }

    public new bool IsOpen { get => open; set => open = value; }
    public new bool IsVisible { get => visible; set => visible = value; }

    internal bool IsFull => maxPlayers > 0 && players.Count >= maxPlayers;

    internal void Add(PhotonPlayer p)
    {
        p.ID = nextActor++;
        players.Add(p);
        playerCount = players.Count;
        if (players.Count == 1) masterClientId = p.ID;
    }

    internal void Remove(PhotonPlayer p)
    {
        players.Remove(p);
        playerCount = players.Count;
        if (masterClientId == p.ID) masterClientId = players.Count > 0 ? players[0].ID : 0;
    }
}

public class RoomOptions
{
    public byte MaxPlayers;
    public Hashtable CustomRoomProperties;
    public string[] CustomRoomPropertiesForLobby;
}

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}

/// <summary>
/// This stub's PunTeams keeps no per-team lists. PUN's PunTeams fills PlayersPerTeam from each
/// player's team property when rooms are joined and properties change.
/// </summary>
public class PunTeams : Photon.PunBehaviour
{
    public enum Team : byte { none, red, blue, green, yellow, neutral }
    public const string TeamPlayerProp = "team";
}

public static class TeamExtensions
{
    public static PunTeams.Team GetTeam(this PhotonPlayer player) =>
        player.CustomProperties[PunTeams.TeamPlayerProp] is byte b ? (PunTeams.Team)b : PunTeams.Team.none;

    public static void SetTeam(this PhotonPlayer player, PunTeams.Team team)
    {
        if (!PhotonNetwork.connected) UnityEngine.Debug.LogWarning("JoinTeam was called in state: " + PhotonNetwork.connectionStateDetailed + ". Not connected.");
        if (player.GetTeam() != team) player.SetCustomProperties(new Hashtable { { PunTeams.TeamPlayerProp, (byte)team } });
    }
}

public static class ScoreExtensions
{
    public const string PlayerScoreProp = "score";
    public static int GetScore(this PhotonPlayer player) => player.CustomProperties[PlayerScoreProp] is int s ? s : 0;
    public static void SetScore(this PhotonPlayer player, int newScore) => player.SetCustomProperties(new Hashtable { { PlayerScoreProp, newScore } });
    public static void AddScore(this PhotonPlayer player, int scoreToAdd) => player.SetScore(player.GetScore() + scoreToAdd);
}

namespace ExitGames.UtilityScripts
{
    // Gives each player in the room an index 0, 1, 2 ... in the order of their IDs.
    public class PlayerRoomIndexing : Photon.PunBehaviour
    {
        public static PlayerRoomIndexing instance;
        public delegate void RoomIndexingChanged();
        public event RoomIndexingChanged OnRoomIndexingChanged;

        void Awake() { instance = this; }
        void OnDestroy() { if (instance == this) instance = null; }
        public override void OnJoinedRoom() => OnRoomIndexingChanged?.Invoke();
        public override void OnLeftRoom() => OnRoomIndexingChanged?.Invoke();

        /// <summary>
        /// The index is recounted from lower IDs on every call. PUN's PlayerRoomIndexing stores the
        /// indexes in a room property set by the master client, so they stay stable when others
        /// leave.
        /// </summary>
        public int GetRoomIndex(PhotonPlayer player)
        {
            Room r = PhotonNetwork.room;
            if (r == null || !r.players.Contains(player)) return -1;
            int index = 0;
            foreach (PhotonPlayer p in r.players) if (p.ID < player.ID) index++;
            return index;
        }
    }

    public static class PlayerRoomIndexingExtensions
    {
        public static int GetRoomIndex(this PhotonPlayer player)
        {
            if (PlayerRoomIndexing.instance == null)
            {
                UnityEngine.Debug.LogError("Missing PlayerRoomIndexing Component in Scene");
                return -1;
            }
            return PlayerRoomIndexing.instance.GetRoomIndex(player);
        }
    }
}
