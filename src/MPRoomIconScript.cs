/*
 * Sets up one lobby list entry as either a button that joins an existing Photon room or one that
 * creates a room for a chosen map and size. Both modes share SetRoomDetails for the size label and
 * map background. Each mode then enables exactly one of the two colliders, so taps reach only the
 * matching handler, which forwards to MainMenuControl.
 */
using ExitGames.Client.Photon;
using UnityEngine;


public class MPRoomIconScript : MonoBehaviour
{
	public UISprite buttonBG;

	public GameObject createRoomButton;

	public UILabel roomType;

	public UILabel roomOccupancy;

	public BoxCollider joinRoomButtonCollider;

	public BoxCollider createRoomButtonCollider;

	public Transform thisTransform;

	/// <summary>
	/// Set only when the entry is made a join button; JoinRoomTapped passes it on.
	/// </summary>
	private RoomInfo roomInfo;

	public static readonly string twoPlayerText = "1 vs 1";

	public static readonly string fourPlayerText = "2 vs 2";

	public static readonly string sixPlayerText = "3 vs 3";

	public static readonly string eightPlayerText = "4 vs 4";

	public static readonly string baseCharlie = "Multiplayer_lobby_BaseCharlie";

	public static readonly string fishignVillage = "Multiplayer_lobby_Fvillage";

	public static readonly string portRoland = "Multiplayer_lobby_portOfRoland";

	public void MakeThisAJoinRoomButton(RoomInfo room)
	{
		// Custom property "a" holds the room's map; a room with GameArea.None leaves this entry's
		// previous setup untouched.
		GameArea map = (GameArea)room.CustomProperties["a"];
		if (map != GameArea.None)
		{
			roomInfo = room;
			SetRoomDetails(map, room.MaxPlayers);
			roomOccupancy.enabled = true;
			// For example, 3 players in an 8-player room shows "3/8".
			roomOccupancy.text = string.Concat(room.PlayerCount, "/", room.MaxPlayers);
			NGUITools.SetActive(createRoomButton, false);
			joinRoomButtonCollider.enabled = true;
			createRoomButtonCollider.enabled = false;
		}
	}

	public void MakeThisACreateRoomButton(GameArea map, int maxPlayers)
	{
		SetRoomDetails(map, maxPlayers);
		roomOccupancy.enabled = false;
		NGUITools.SetActive(createRoomButton, true);
		joinRoomButtonCollider.enabled = false;
		createRoomButtonCollider.enabled = true;
	}

	private void SetRoomDetails(GameArea map, int maxPlayers)
	{
		// Only sizes 2, 4, 6 and 8 have a label, so 6 gives "3 vs 3"; any other size keeps the
		// previous text.
		if (maxPlayers == 2)
		{
			roomType.text = twoPlayerText;
		}
		else if (maxPlayers == 4)
		{
			roomType.text = fourPlayerText;
		}
		else if (maxPlayers == 6)
		{
			roomType.text = sixPlayerText;
		}
		else if (maxPlayers == 8)
		{
			roomType.text = eightPlayerText;
		}
		// Maps other than these three keep the current sprite.
		if (map == GameArea.BaseCharlie)
		{
			buttonBG.spriteName = baseCharlie;
		}
		else if (map == GameArea.FishingVillage)
		{
			buttonBG.spriteName = fishignVillage;
		}
		else if (map == GameArea.PortRoland)
		{
			buttonBG.spriteName = portRoland;
		}
	}

	public void CreateRoomTapped()
	{
		MainMenuControl.control.CreateRoomTapped();
	}
	
	public void JoinRoomTapped()
	{
		// If this entry was never made a join button, roomInfo is null here.
		MainMenuControl.control.JoinRoomTapped(roomInfo);
	}
}
