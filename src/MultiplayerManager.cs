using UnityEngine;
using System.Collections;
using ExitGames.Client.Photon;
using System.Collections.Generic;

public partial class MultiplayerManager : MonoBehaviour, IPunCallbacks
{
	public static MultiplayerManager manager = null;
	public PluginManager pluginManager;

    [SerializeField]
    public PunLogLevel loglevel = PunLogLevel.Informational;
	private const string version = "1040";

	public static int maxRoomCount;

	private const string isLevelLoadedPlayerProp = "isLevelLoaded";
	private const string gameVersion = "gameVersion";
	public const string tierNoProperty = "t";
	public const string gameAreaProperty = "a";

	private void Awake()
	{
		if (MultiplayerManager.manager == null)
		{
			MultiplayerManager.manager = this;
			DontDestroyOnLoad(this.gameObject);
			
			PhotonNetwork.logLevel = loglevel;
			PhotonNetwork.autoJoinLobby = true;
			PhotonNetwork.automaticallySyncScene = false ;
			PhotonNetwork.offlineMode = false;
			PhotonNetwork.OnEventCall += this.OnEvent;


            PhotonNetwork.isMessageQueueRunning=true;

            
		}
		else
		{
			enabled = false;
		}
	}

	public void ConnectToPhoton()
	{
		if (!PhotonNetwork.connected && !PhotonNetwork.connecting)
		{
			// Connect to the photon master-server. We use the settings saved in PhotonServerSettings (a .asset file in this project)
			connectionInitiated = true;
			PhotonNetwork.ConnectUsingSettings(version);
		}
	}

	public static bool connectionInitiated =false;

	private void SetCustomProperties()
	{
		ExitGames.Client.Photon.Hashtable playerProperties = new ExitGames.Client.Photon.Hashtable() { {gameVersion, version} };
		PhotonNetwork.player.SetCustomProperties(playerProperties);
	}

	public void ResetPlayerCustomProperties()
	{
		UpdateLevelLoadedPlayerCustomProperty(false);
		SetCustomProperties();
		UpdatePlayerTeam(PunTeams.Team.none);
		PhotonNetwork.player.SetScore(0);
	}

// Photon callbacks:

	public void OnConnectedToPhoton()
	{
		
	}

	public void OnConnectedToMaster()
	{
		
	}

	public void OnJoinedLobby()
	{ //called on the local client when it has joined the lobby
		if (MainMenuControl.control != null)
		{
			MainMenuControl.control.ConnectionToPhotonSuccesful();
		}
	}

	public void OnLeftLobby()
	{
		
	}

	public void OnDisconnectedFromPhoton()
	{ // is called when the client gets disconnected from the Photon server (e.g. due to a timeout)
		if (GameManager.manager)
		{
			GameManager.manager.PlayerDisconnectedFromNetwork();
		}
	}

	public void OnConnectionFail(DisconnectCause cause)
	{
		
	}

	public void OnFailedToConnectToPhoton(DisconnectCause cause)
	{ 
		
	}

	public void OnPhotonMaxCccuReached()
	{
		
	}

	public void OnCustomAuthenticationFailed(string debugMessage)
	{
		
	} // Called when the custom authentication failed. Followed by disconnect!

	public void OnCustomAuthenticationResponse(Dictionary<string, object> data)
	{
		
	} 

	public void OnWebRpcResponse(ExitGames.Client.Photon.OperationResponse response)
	{
		
	}

	public void OnUpdatedFriendList()
	{
		
	}

	public void OnLobbyStatisticsUpdate()
	{
		
	} 

	public void OnMasterClientSwitched(PhotonPlayer newMasterClient)
	{
		
	}

	public void OnPhotonCreateRoomFailed(object[] codeAndMsg)
	{
		if (MainMenuControl.control)
		{
			MainMenuControl.control.ToggleMPRoomJoiningWaitScreen (false);
		}
	}

	public void OnPhotonJoinRoomFailed(object[] codeAndMsg)
	{ //a create or join room operation has FAILED (on the local client only)
		if (MainMenuControl.control != null)
		{
			if (MainMenuControl.control.lobbyPopup.activeInHierarchy)
			{
				MainMenuControl.control.StartLoadingRooms();
			}
		}
		if (MainMenuControl.control)
		{
			MainMenuControl.control.ToggleMPRoomJoiningWaitScreen(false);
		}


	}    

	public void OnPhotonRandomJoinFailed(object[] codeAndMsg)
	{ //called on the local client when a random room has been requested and no room was found
		
	}    

	public void OnCreatedRoom()
	{ //Called on the local client when a room has been created
		
	}
	
	public void OnJoinedRoom()
	{ //called on all when a room is joined successfully
		RoomJoinedLoadRelevantScene();

		if (MainMenuControl.control)
		{
			MainMenuControl.control.ToggleMPRoomJoiningWaitScreen(false);
		}
	}

	public void RoomJoinedLoadRelevantScene()
	{
		object gameAreaValue;

		if (MainMenuControl.control != null)
		{

			ExitGames.Client.Photon.Hashtable cp = PhotonNetwork.room.CustomProperties;

			if (cp.TryGetValue(gameAreaProperty,out gameAreaValue)){
				GameArea gameArea=(GameArea) gameAreaValue;
				MainMenuControl.control.StartMultiplayerGame (gameArea);
			}
			
		}


	}

	public void OnLeftRoom()
	{
		
	}

	public void OnReceivedRoomListUpdate()
	{
		int roomCount = PhotonNetwork.GetRoomList().Length;
		if (roomCount > maxRoomCount)
		{
			maxRoomCount=roomCount;
		}

	}

	public void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
	{ //Called when a remote player enters a room. This PhotonPlayer is already added to the player list at this time.
	}

	public void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
	{ //Called when a remote player leaves a room. This PhotonPlayer is already removed from the player list at this time.
		HandlePlayerLeft(otherPlayer);
	}

	private void HandlePlayerLeft(PhotonPlayer leftPlayer){ // on all when a player leaves the room
		if (GamePlayManager.manager)
		{
			PunTeams.Team leftPlayerTeam=leftPlayer.GetTeam();
			PunTeams.Team localPlayerTeam=GamePlayManager.manager.GetLocalPlayerTeam();
			if (GameManager.manager)
			{
				GameManager.manager.SinkAllVesselsOfThisPlayer(leftPlayer);
			}
			GamePlayManager.manager.PlayerLeftBattleField(leftPlayer.NickName,leftPlayerTeam==localPlayerTeam);
			GamePlayManager.manager.RefreshWaitingPage();
		}
	}

	public void OnPhotonPlayerActivityChanged(PhotonPlayer otherPlayer)
	{
		
	}

	public void OnPhotonCustomRoomPropertiesChanged(ExitGames.Client.Photon.Hashtable propertiesThatChanged)
	{
		
	}

	public void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps)
	{
		
	}

	public void OnPhotonInstantiate(PhotonMessageInfo info)
	{
		
	}

	public void OnOwnershipRequest(object[] viewAndPlayer)
	{ 
		
	} 

	public void OnOwnershipTransfered(object[] viewAndPlayers)
	{ 
		
	}

	public void UpdateLevelLoadedPlayerCustomProperty(bool value)
	{
		ExitGames.Client.Photon.Hashtable customProperties = new ExitGames.Client.Photon.Hashtable() { {isLevelLoadedPlayerProp, value} };
		PhotonNetwork.player.SetCustomProperties(customProperties);
	}


	public int GetNumberOfPlayersWhoHadLoadedLevel()
	{
		
		int loadedCount=0;
		int playerCount=PhotonNetwork.playerList.Length;
		
		for(int i=0;i<playerCount;i++){
			object isLoadedValue;
			if (PhotonNetwork.playerList[i].CustomProperties.TryGetValue(isLevelLoadedPlayerProp,out isLoadedValue)){
				bool isLoaded=(bool) isLoadedValue;
				if (isLoaded){
					loadedCount+=1;
				}
			}
		}
		
		return loadedCount;
	}

	public bool IsThisPlayerTheOnlyPlayerInRoom()
	{
		return PhotonNetwork.connected && PhotonNetwork.inRoom && PhotonNetwork.room.PlayerCount == 1 && PhotonNetwork.playerList != null && PhotonNetwork.playerList.Length == 1 && PhotonNetwork.playerList[0].IsLocal;
	}

	public void UpdatePlayerTeam(PunTeams.Team team)
	{
		PhotonNetwork.player.SetTeam(team);
	}

	public void UpdatePlayerName(string newname)
	{
		PhotonNetwork.playerName=newname;
	}



	public void DisconnectFromPhoton()
	{
		if (PhotonNetwork.connected || PhotonNetwork.connecting)
		{
			connectionInitiated = false;
			PhotonNetwork.Disconnect();
		}

	}


	public bool IsThisTeamFullyLost(PunTeams.Team team)
	{
		int playerCount=PhotonNetwork.playerList.Length;
		for(int i=0;i<playerCount;i++){
			
			if (PhotonNetwork.playerList[i].GetTeam()==PunTeams.Team.none){ // non-team players, player is in room
				return false;
			}
			
			if (PhotonNetwork.playerList[i].GetTeam()==team){ // player in a specific team
				int destroyedCount=GameManager.manager.GetDestroyedVesselCountOfThisPlayer(PhotonNetwork.playerList[i]);
				
				if (destroyedCount < 2
				){ //   need at least 2 destroyed vessels
					return false;
				}
			}
		}
		
		return true;
	}

	public void JoinRoom(RoomInfo roomInfo)
	{
		if (PhotonNetwork.connected)
		{
			ResetPlayerCustomProperties();

		    PhotonNetwork.JoinRoom(roomInfo.name);
		}
		else
		{
			ConnectToPhoton();
		}
	}

	public void CreateRoom(int maxPlayers,int tierNo, GameArea gameArea){
		if (PhotonNetwork.connected)
		{
			ResetPlayerCustomProperties();
			ExitGames.Client.Photon.Hashtable roomProperties = new ExitGames.Client.Photon.Hashtable() { {tierNoProperty, tierNo},{gameAreaProperty, gameArea} };
			PhotonNetwork.CreateRoom(null, new RoomOptions() { MaxPlayers = (byte)maxPlayers, CustomRoomProperties = roomProperties, CustomRoomPropertiesForLobby = new string[] { tierNoProperty, gameAreaProperty } }, TypedLobby.Default);
		}
		else
		{
			ConnectToPhoton();
		}
	}

	public void BroadcastEvent(byte eventcode, byte[] content)
	{
		PhotonNetwork.RaiseEvent(eventcode, content, true, null);
	}

	public void BroadcastEvent(byte eventcode, int content)
	{
		PhotonNetwork.RaiseEvent(eventcode, content, true, null);
	}

	public void BroadcastEvent(byte eventcode, float content)
	{
		PhotonNetwork.RaiseEvent(eventcode, content, true, null);
	}

	public void OnEvent(byte eventcode,object content,int senderid){
		if (eventcode==0){ // position array
			if (GamePlayManager.manager)
			{
				GamePlayManager.manager.UpdatePlayerPositionArray((byte[])content);
			}
		} else if (eventcode==1){ // fleet sunk
			if (GameManager.manager)
			{
				PhotonPlayer sender = PhotonPlayer.Find(senderid);
				int value=(int)content;
				if (sender!=null){
					PunTeams.Team senderTeam = sender.GetTeam();
					PunTeams.Team localTeam = GamePlayManager.manager.GetLocalPlayerTeam();
					if (senderTeam == localTeam){
						if (value == 1){
							GamePlayManager.manager.DeclareVictoryByFleetSunk();
						} else if (value == 2){
							GamePlayManager.manager.DeclareVictoryByOilWellControl();
						}else if (value == -1){
							GamePlayManager.manager.DeclareDefeatByFleetSunk();
						}else if (value == -2){
							GamePlayManager.manager.DeclareDefeatByOilWellControl();
						}
					} else {
						if (value == 1){
							GamePlayManager.manager.DeclareDefeatByFleetSunk();
						} else if (value == 2){
							GamePlayManager.manager.DeclareDefeatByOilWellControl();
						}else if (value == -1){
							GamePlayManager.manager.DeclareVictoryByFleetSunk();
						}else if (value == -2){
							GamePlayManager.manager.DeclareVictoryByOilWellControl();
						}
					}
				} else {
					#if UNITY_EDITOR
					Debug.LogError("SENDER IS NULL: " +  senderid.ToString());
					#endif
				}
				
				
			}
		} else if (eventcode==2){ // oil control points
			if (GameManager.manager)
			{
				PhotonPlayer sender = PhotonPlayer.Find(senderid);
				float value=(float)content;


				if (sender!=null){
					PunTeams.Team senderTeam = sender.GetTeam();
					PunTeams.Team localTeam = GamePlayManager.manager.GetLocalPlayerTeam();
					if (senderTeam == localTeam){
						GamePlayManager.manager.UpdateOilWellControlValue(value);
					} else {
						GamePlayManager.manager.UpdateOilWellControlValue(-1.0f*value);
					}
				} else {
					#if UNITY_EDITOR
					Debug.LogError("SENDER IS NULL: " +  senderid.ToString());
					#endif
				}
				
				
			}

		} else if (eventcode==3){ // control point taken/lost - event
			if (GameManager.manager)
			{
				PhotonPlayer sender = PhotonPlayer.Find(senderid);
				int value=(int)content;


				if (sender!=null){
					PunTeams.Team senderTeam = sender.GetTeam();
					PunTeams.Team localTeam = GamePlayManager.manager.GetLocalPlayerTeam();
					if (senderTeam == localTeam){
						if (value ==1) {
							GamePlayManager.manager.DeclareMpOilWellControlTakenCP();
						} else if (value ==-1) {
							GamePlayManager.manager.DeclareMpOilWellControlEnemyTakenCP();
						} else if (value ==2) {
							GamePlayManager.manager.DeclareMpOilWellControlLostCP();
						} else if (value ==-2) {
							GamePlayManager.manager.DeclareMpOilWellControlEnemyLostCP();
						}
					} else {
						if (value ==1) {
							GamePlayManager.manager.DeclareMpOilWellControlEnemyTakenCP();
						} else if (value ==-1) {
							GamePlayManager.manager.DeclareMpOilWellControlTakenCP();
						} else if (value ==2) {
							GamePlayManager.manager.DeclareMpOilWellControlEnemyLostCP();
						} else if (value ==-2) {
							GamePlayManager.manager.DeclareMpOilWellControlLostCP();
						}
					}

				} else {
					#if UNITY_EDITOR
					Debug.LogError("SENDER IS NULL: " +  senderid.ToString());
					#endif
				}


			}
		} else if (eventcode==4){ // kill event
			if (GameManager.manager)
			{
				byte[] killBytes=(byte[])content;
				GameManager.manager.MultiplayerKillEvent(killBytes);
			}
		}
	}

}
