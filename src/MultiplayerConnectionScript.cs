using UnityEngine;

/// <summary>
/// Reports the lobby connection to the menu's multiplayer popup, which polls it every frame: the
/// state of the connection to the game server and the rooms it lists.
/// </summary>
public class MultiplayerConnectionScript : MonoBehaviour
{
	public bool Initialized { get { return PhotonNetwork.connected; } }

	public bool connecting { get { return PhotonNetwork.connecting; } }

	// Connected, but no room listed yet.
	public bool waitingForRooms { get { return Initialized && getRooms ().Length == 0; } }

	public bool gotRooms { get { return getRooms ().Length > 0; } }

	public RoomInfo[] getRooms ()
	{
		return PhotonNetwork.GetRoomList () ?? new RoomInfo[0];
	}

	/// <summary>
	/// Asks for the connection again; the manager ignores the request while one is under way.
	/// </summary>
	public void joinRoom ()
	{
		if (MultiplayerManager.manager != null)
			MultiplayerManager.manager.ConnectToPhoton ();
	}
}
