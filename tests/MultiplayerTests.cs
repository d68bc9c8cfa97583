using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Multiplayer (job 24), from the program's start through the menu's multiplayer handlers, on the
// Photon stand-in: a server in this process where the local player is the only one in any room.
public class MultiplayerTests : EngineTest
{
	// The game's statics would start fresh with the next process; the next test starts one.
	public override void Dispose()
	{
		base.Dispose();
		GameManager.isMultiplayerGame = false;
		MultiplayerManager.connectionInitiated = false;
		MultiplayerManager.maxRoomCount = 0;
	}

	static string Scene => SceneManager.GetActiveScene().name;

	// A player past the tutorial; with `mp`, also the multiplayer save (nickname asked, gift taken ...).
	void Save(int oil, PlayerDataMultiplayer mp = null)
	{
		PlayerData data = DefaultPlayerData();
		data.playerProgress = 17;
		data.oil = oil;
		data.playerStratLocs.Add(new StratLocData { stratLocId = 0, lastTribunetime = DateTime.Now });
		Write("PlayerDataInfo.dat", data);
		if (mp != null)
		{
			Write("PlayerDataMultiplayerInfo.dat", mp);
		}
	}


	int SavedOil => Saved<PlayerData>("PlayerDataInfo.dat").oil;

	static MainMenuControl Menu()
	{
		return Menu(() => true, 900);
	}

	// The multiplayer button; the menu goes on by itself once the lobby is joined.
	static void Connect(MainMenuControl menu)
	{
		menu.MultiplayerButton();
		Assert.True(RunUntil(() => menu.askPlayerForNickNamePopup.activeInHierarchy || menu.multiplayerSelectionScreen.activeInHierarchy, 60));
	}

	// The nickname typed into the popup, submitted, then the popup's OK.
	static void Nickname(MainMenuControl menu, string name)
	{
		menu.nickNameAskFromUserInput.value = name;
		menu.PlayerNickNameOnSubmit();
		menu.AskPlayerForNickNameDone();
	}

	// Taps on a submarine and a ship of tier 1 (10 oil each), then Next: the lobby opens.
	static void Lobby(MainMenuControl menu)
	{
		menu.TappedOnMultiplayerVessel(VesselClass.TenchClass);
		menu.TappedOnMultiplayerVessel(VesselClass.FlowerClass);
		menu.MultiplayerScreenNextButtonTap();
		Assert.True(menu.lobbyPopup.activeInHierarchy);
	}

	static bool OnMap() => Scene == "MP_2_FishingVillage" && GamePlayManager.manager && GameManager.manager;

	[Fact]
	public void CreatedRoomLoadsTheMapWhereThePlayerWaitsForOthers()
	{
		Save(1000);
		MainMenuControl menu = Menu();
		menu.MultiplayerButton();
		Assert.True(menu.messagePopUp.activeInHierarchy);
		Assert.True(RunUntil(() => menu.askPlayerForNickNamePopup.activeInHierarchy, 60));
		Assert.True(PhotonNetwork.insideLobby);
		Nickname(menu, "Captain");
		Assert.True(menu.multiplayerSelectionScreen.activeInHierarchy);
		menu.GiftFromKinRichardClosed();
		Lobby(menu);
		menu.CreateRoomTapped();
		Assert.True(RunUntil(() => Scene == "MP_LoadingScene", 30));
		Assert.True(RunUntil(OnMap, 30));
		Frames(30);
		Assert.True(PhotonNetwork.inRoom && PhotonNetwork.isMasterClient);
		Assert.Equal(1, (int)PhotonNetwork.room.CustomProperties["t"]);
		Assert.Equal(GameArea.FishingVillage, (GameArea)PhotonNetwork.room.CustomProperties["a"]);
		Assert.Equal(4, PhotonNetwork.room.MaxPlayers);
		// Alone in a room for four: the map waits for three more players, none of whom is here.
		Assert.True(GamePlayManager.manager.IsWaitingForMultiplayerGameToBegin());
		Assert.True(GameManager.manager.mpWaitingScreenGO.activeInHierarchy);
		Assert.Equal("Captain", GameManager.manager.waitingScreenPlayerNames[0].text);
		Assert.Equal("-", GameManager.manager.waitingScreenPlayerNames[1].text);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<NavalVesselControl>());
		Assert.Equal(3000, SavedOil);
		NoExceptions();
	}

	[Fact]
	public void NicknameAndGiftAreAskedOnceAndSaved()
	{
		Save(100);
		MainMenuControl menu = Menu();
		Connect(menu);
		// The code takes the name as typed; an empty one is not refused.
		Nickname(menu, "");
		Assert.Equal("", PhotonNetwork.playerName);
		Assert.True(menu.giftFromKingRichardPopup.activeInHierarchy);
		menu.GiftFromKinRichardClosed();
		Assert.Equal(2100, SavedOil);
		PlayerDataMultiplayer mp = Saved<PlayerDataMultiplayer>("PlayerDataMultiplayerInfo.dat");
		Assert.True(mp.playerNickNameAsked && mp.kingRichardGifted);
		Assert.Equal("", mp.playerNickName);
		menu.BackButtonOnMultiplayerGameSelectionScreen();
		SceneManager.LoadScene("Menu");
		Frames(3);
		menu = MainMenuControl.control;
		Connect(menu);
		Assert.True(menu.multiplayerSelectionScreen.activeInHierarchy);
		Assert.False(menu.askPlayerForNickNamePopup.activeInHierarchy);
		Assert.False(menu.giftFromKingRichardPopup.activeInHierarchy);
		Assert.Equal(2100, SavedOil);
		NoExceptions();
	}

	[Fact]
	public void RoomsRefusedForOilOrMissingAndQuickGameCreatesOne()
	{
		Save(15, new PlayerDataMultiplayer { playerNickName = "Captain", playerNickNameAsked = true, kingRichardGifted = true, chosenGameArea = GameArea.FishingVillage });
		MainMenuControl menu = Menu();
		Connect(menu);
		Lobby(menu);
		// 20 oil for the fleet, 15 held: the lobby shows the notice and asks for no room.
		menu.CreateRoomTapped();
		Frames(5);
		Assert.True(menu.NotEnoughOilInfo.activeInHierarchy);
		Assert.False(PhotonNetwork.inRoom);
		menu.playerData.oil = 500;
		menu.SavePlayerData();
		// No open room: quick game creates one of tier 1, and the map loads.
		menu.QuickGameTapped();
		Assert.True(RunUntil(OnMap, 60));
		RoomInfo left = PhotonNetwork.GetRoomList()[0];
		GameManager.manager.MultiplayerWaitingScreenLeaveRoomButton();
		Assert.True(RunUntil(() => Scene == "Menu" && PhotonNetwork.insideLobby, 60));
		Assert.Empty(PhotonNetwork.GetRoomList());
		Assert.Equal(500, SavedOil);
		// The room closed as its last player left; a tap on its stale icon is answered by the failure branch.
		menu = MainMenuControl.control;
		Connect(menu);
		Lobby(menu);
		menu.JoinRoomTapped(left);
		Assert.True(menu.mpRoomJoinWaitingScreen.activeInHierarchy);
		Frames(5);
		Assert.False(menu.mpRoomJoinWaitingScreen.activeInHierarchy);
		Assert.False(PhotonNetwork.inRoom);
		Assert.Equal("Menu", Scene);
		NoExceptions();
	}

	[Fact]
	public void DeployChargesTheFleetAndTheRewardIsSaved()
	{
		Save(1000, new PlayerDataMultiplayer { playerNickName = "Captain", playerNickNameAsked = true, kingRichardGifted = true, chosenGameArea = GameArea.FishingVillage });
		MainMenuControl menu = Menu();
		Connect(menu);
		menu.GameTypeLeftArrowClick();
		Lobby(menu);
		menu.TryJoiningACompatibleRoom();
		Assert.True(RunUntil(OnMap, 60));
		Frames(5);
		Assert.Equal(2, PhotonNetwork.room.MaxPlayers);
		Assert.Equal(20, PluginManager.manager.GetMPOilCost());
		// Past the gate that only a second player opens: the spawn assignment the master hands out once
		// the room is full (this player on spawn 0, the other seat empty), then the deploy screen's
		// submarine button.
		GamePlayManager.manager.UpdatePlayerPositionArray(new byte[] { (byte)PhotonNetwork.player.ID, 0, 0, 1 });
		Assert.True(GameManager.manager.mpDeployScreenGO.activeInHierarchy);
		GameManager.manager.MPSubSelectedToDeployFirst();
		Frames(60);
		NavalVesselControl vessel = NavalVesselControl.currentNavalVessel;
		Assert.Equal(VesselClass.TenchClass, vessel.vesselClass);
		Assert.True(vessel.mpNavalVesselControl != null && vessel.GetComponent<PhotonView>().isMine);
		Assert.Equal(980, SavedOil);
		// What a won game gives: one and a half times the fleet's cost.
		PluginManager.manager.MPGameCompleteOilReward();
		Assert.Equal(1010, SavedOil);
		NoExceptions();
	}
}
