/*
 * Battles are driven through the game's own entry points and the results are checked on the live
 * scene objects. BattleTest prepares a player's data, either from the menu's defaults or from a
 * real start to the menu. It hands that data over the way the menu does, then waits until the
 * player's vessel and its map blip exist. Each test then acts only through HUD button handlers,
 * simulated keys and touches, or crashes, and ends with NoExceptions. Every helper reads static
 * singletons that a scene load replaces, so StartMission registers the scenes before any load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// A battle as the program reaches it: the mission handed over the way the menu's LoadMission does
// (player data, settings, then "loadingScene"), the scene start/ builds, and the HUD handlers.
public abstract class BattleTest : EngineTest
{
	/// <summary>
	/// These read the singletons afresh on every access, so after a restart they return the new
	/// scene's objects; tests keep an old reference and compare against it to detect the reload.
	/// </summary>
	protected static GameManager Hud => GameManager.manager;
	protected static GamePlayManager Battle => GamePlayManager.manager;
	protected static NavalVesselControl Player => NavalVesselControl.currentNavalVessel;

	// A new game's data (the menu's own defaults) playing the given mission with the given fleet.
	protected static PlayerData NewGame(LevelType type, int variant, params VesselClass[] fleet)
	{
		// The holder is made inactive before MainMenuControl is added, so Unity does not call the
		// component's Awake or Start; only its default-data getters are used.
		GameObject holder = new GameObject("defaults");
		holder.SetActive(false);
		MainMenuControl menu = holder.AddComponent<MainMenuControl>();
		PlayerData data = menu.GetPlayerDefaultData();
		GameGlobals.gameplaySettings = menu.GetDefaultGameplaySettings();
		GameGlobals.graphicsSettings = null;
		GameGlobals.graphicsSettings = menu.GetDefaultGraphicSettingsData();
		// The holder is destroyed in the same frame, so the menu component never activates.
		UnityEngine.Object.DestroyImmediate(holder);
		Play(data, type, variant, fleet);
		return data;
	}

	protected static void Play(PlayerData data, LevelType type, int variant, params VesselClass[] fleet)
	{
		data.currentlyPlayingLevel = new GameLevelData { levelType = type, variant = variant, stratLocId = 1 };
		// The old fleet is cleared, so the level gets exactly the classes given; with no classes
		// the list stays empty. Each vessel is also put in the bought list.
		data.playerFleetForLevel.Clear();
		foreach (VesselClass vesselClass in fleet)
		{
			VesselData vessel = new VesselData(vesselClass, 100f);
			data.vesselsPlayerHasBought.Add(vessel);
			data.playerFleetForLevel.Add(vessel);
		}
	}

	// LoadMission's hand-over, then frames until both fleets are out and the player's vessel has the camera.
	protected static void LoadMission(PlayerData data)
	{
		// As in the menu's LoadMission, the active data must be in place before "loadingScene"
		// starts.
		GameGlobals.activePlayerData = data;
		SceneManager.LoadScene("loadingScene");
		// Every mission here runs in the tutorial scene. A player vessel with a blip means
		// spawning has finished; RunUntil has a limit of 60, and 30 more frames let the scene
		// settle.
		Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "0_SeaportTutorial" && Player != null && Player.navalVesselBlip != null, 60));
		Frames(30);
	}

	protected static void StartMission(LevelType type, int variant, params VesselClass[] fleet)
	{
		Scenes.RegisterAll();
		LoadMission(NewGame(type, variant, fleet));
	}

	// The enemies hold their fire (as a level's IgnoreAll stance has them do).
	protected static void HoldFire()
	{
		// Call this only after LoadMission, because enemyVessels is filled as the fleets spawn.
		foreach (NavalVesselControl enemy in Battle.enemyVessels)
		{
			enemy.vesselStance = VesselStance.IgnoreAll;
		}
	}

	protected static void PlaceAhead(NavalVesselControl vessel, float distance)
	{
		// A negative distance puts the vessel astern, as the aft-tube test does with -200.
		vessel.thisTransform.position = Player.thisTransform.position + Player.thisTransform.forward * distance;
	}

	// A crash into the seabed: the damage path every hit takes, from a source (the terrain) that always counts.
	protected static bool Crash(NavalVesselControl vessel, float damage)
	{
		// The terrain is the damage source, and the vessel's own position is the point of impact.
		// No caller uses the returned flag.
		return vessel.NavalVesselMajorCrash(damage, TerrainManager.manager.thisTransform, vessel.thisTransform.position, Vector3.zero);
	}

	// Every enemy sunk: the won screen, then Continue back to the menu.
	protected static void WinAndContinue()
	{
		foreach (NavalVesselControl enemy in Battle.enemyVessels)
		{
			Crash(enemy, 150f);
		}
		// The test waits for the won panel to finish fading in (alpha 1) before pressing Continue.
		Assert.True(RunUntil(() => Hud.gameWonScreenPanel.gameObject.activeInHierarchy && Hud.gameWonScreenPanel.alpha == 1f, 600));
		Hud.ContinueButtonClicked();
		Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "Menu", 10));
	}

	// The program's start as far as the menu: splash, then "Menu" with the player's data loaded.
	protected static PlayerData FromMenu()
	{
		GameGlobals.graphicsSettings = null;
		StartGame();
		Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "Menu" && PluginManager.manager != null && PluginManager.manager.playerdata != null, 600));
		Frames(5);
		MainMenuControl menu = UnityEngine.Object.FindObjectOfType<MainMenuControl>();
		// The menu's loaded settings are copied into GameGlobals, so a mission loaded afterwards
		// uses them.
		GameGlobals.gameplaySettings = menu.gameplaySettingData;
		GameGlobals.graphicsSettings = menu.graphicSettingData;
		return PluginManager.manager.playerdata;
	}

}

public class BattleTests : BattleTest
{
	[Fact]
	public void MissionFromTheMenuSpawnsBothFleetsAndEndsBackInTheMenu()
	{
		PlayerData data = FromMenu();
		Assert.Equal(1, data.playerProgress);
		// Only the level is replaced; the fleet comes from the saved data, which the test expects
		// to be a Flower.
		data.currentlyPlayingLevel = new GameLevelData { levelType = LevelType.StoryMission, variant = 1 };
		LoadMission(data);
		Assert.Single(Battle.playerVessels);
		Assert.NotEmpty(Battle.enemyVessels);
		Assert.Equal(VesselClass.FlowerClass, Player.vesselClass);
		Assert.True(Hud.conversationScreenGO.activeInHierarchy);
		// The first click shows the tap-to-skip text and the second closes the conversation, as
		// the tutorial test checks.
		Hud.ConversationSkipOrCloseButtonClicked();
		Hud.ConversationSkipOrCloseButtonClicked();
		Frames(5);
		Crash(Player, 150f);
		Assert.True(RunUntil(() => Hud.gameLostScreenPanel.gameObject.activeInHierarchy, 600));
		Hud.MainMenuButtonClicked();
		Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "Menu", 10));
		Frames(30);
		NoExceptions();
	}

	[Fact]
	public void EnginePowerAndRudderMoveAndTurnTheVessel()
	{
		StartMission(LevelType.StoryMission, 2);
		HoldFire();
		Vector3 start = Player.thisTransform.position;
		float heading = Player.thisTransform.eulerAngles.y;
		// Space is held for engine power and the horizontal axis for full rudder, over 400 frames.
		Input.SetKey(KeyCode.Space, true);
		Input.SetAxis("Horizontal", 1f);
		Frames(400);
		Assert.True(Player.speedInKnots > 5f);
		Assert.True(Vector3.Distance(start, Player.thisTransform.position) > 50f);
		// ClampAngle normalises the heading change, so a turn of 5 to 180 degrees passes whichever
		// way the angle wraps.
		Assert.InRange(GameGlobals.ClampAngle(Player.thisTransform.eulerAngles.y - heading), 5f, 180f);
		NoExceptions();
	}

	[Fact]
	public void TorpedoesFromTheHudDamageThenSinkTheTarget()
	{
		StartMission(LevelType.StoryMission, 10);
		HoldFire();
		Assert.Equal(VesselType.Submarine, Player.vesselType);
		NavalVesselControl target = Battle.enemyVessels[0];
		PlaceAhead(target, 200f);
		Hud.FireTorpedoButtonClicked();
		Assert.True(RunUntil(() => target.currentHealth < 100f, 600));
		// The target starts at 100, so one torpedo hit takes 60; the second hit sinks it.
		Assert.Equal(40f, target.currentHealth, 3);
		// The second shot waits for a full reload, and the target is placed ahead again because it
		// may have drifted.
		Assert.True(RunUntil(() => Player.GetTorpedoReloadingFactor() >= 1f, 600));
		PlaceAhead(target, 200f);
		Hud.FireTorpedoButtonClicked();
		Assert.True(RunUntil(() => target.destroyed, 600));
		// A destroyed vessel leaves activeNavalVeseels before it breaks apart.
		Assert.DoesNotContain(target, NavalVesselControl.activeNavalVeseels);
		Assert.True(RunUntil(() => target.brokenApart, 600));
		NoExceptions();
	}

	[Fact]
	public void ATargetAsternGetsATorpedoFromTheAftTube()
	{
		StartMission(LevelType.StoryMission, 10);
		HoldFire();
		PlaceAhead(Battle.enemyVessels[0], -200f);
		// A swipe across half the screen turns the camera round to look astern.
		GraphicsManager.settings.isTouchDevice = true;
		Touch(new Vector3(Screen.width * 0.25f, Screen.height * 0.5f, 0f), TouchPhase.Began);
		Touch(new Vector3(Screen.width * 0.75f, Screen.height * 0.5f, 0f), TouchPhase.Moved);
		Touch(new Vector3(Screen.width * 0.75f, Screen.height * 0.5f, 0f), TouchPhase.Ended);
		Frames(60);
		Hud.FireTorpedoButtonClicked();
		// The newest entry in activeTorpedos is the torpedo just fired.
		Torpedo torpedo = Torpedo.activeTorpedos[Torpedo.activeTorpedos.Count - 1];
		// A negative dot product with the player's forward vector means the torpedo left from
		// behind the player.
		Assert.True(Vector3.Dot(torpedo.transform.position - Player.thisTransform.position, Player.thisTransform.forward) < 0f);
		Assert.True(RunUntil(() => Battle.enemyVessels[0].currentHealth < 100f, 600));
		NoExceptions();
	}

	[Fact]
	public void DeckGunShellHitsTheTarget()
	{
		StartMission(LevelType.StoryMission, 2);
		HoldFire();
		NavalVesselControl target = Battle.enemyVessels[0];
		PlaceAhead(target, 250f);
		Frames(2);
		Hud.FireDeckGunButtonClicked();
		Assert.True(RunUntil(() => target.currentHealth < 100f, 600));
		// One deck-gun shell takes 10 of the target's 100 health.
		Assert.Equal(90f, target.currentHealth, 3);
		NoExceptions();
	}

	[Fact]
	public void DepthChargesDamageASubmarineBelowTheStern()
	{
		StartMission(LevelType.BreakOutMission, 1, VesselClass.FlowerClass);
		HoldFire();
		NavalVesselControl submarine = Battle.enemyVessels.Find(v => v.vesselType == VesselType.Submarine);
		// Half the vessel's length back from its centre puts the submarine under the stern, 12
		// units deep.
		submarine.thisTransform.position = Player.thisTransform.position - Player.thisTransform.forward * Player.vesselLength * 0.5f + Vector3.down * 12f;
		Hud.LaunchDepthChargeButtonClicked();
		Assert.True(RunUntil(() => submarine.currentHealth < 100f, 600));
		NoExceptions();
	}

	[Fact]
	public void SonarPingAndSilentRunning()
	{
		StartMission(LevelType.StoryMission, 2);
		Assert.True(Player.GetSonarPingReloadingFactor() >= 1f);
		Hud.SonarPingButtonClicked();
		Frames(1);
		// Right after a ping the reload factor drops below 0.1, and the detection multiplier rises
		// above 3.
		Assert.True(Player.GetSonarPingReloadingFactor() < 0.1f);
		Assert.True(Player.sonarDetectionMulti > 3f);

		// A second StartMission in the same test reloads into a submarine mission.
		StartMission(LevelType.StoryMission, 10);
		float range = Player.CalculateSonarDetectionRange();
		Hud.SilentRunButtonClicked();
		Assert.True(Player.silentRunOn);
		Assert.False(Hud.torpedoButton.activeInHierarchy);
		// Silent running cuts detection range to a quarter and hides the torpedo button until it
		// is switched off.
		Assert.Equal(range * 0.25f, Player.CalculateSonarDetectionRange(), 3);
		Hud.SilentRunButtonClicked();
		Assert.False(Player.silentRunOn);
		Assert.True(Hud.torpedoButton.activeInHierarchy);
		NoExceptions();
	}

	[Fact]
	public void BinocularsZoomAndClose()
	{
		StartMission(LevelType.StoryMission, 2);
		Camera camera = CameraControl.control.thisCamera;
		float normal = camera.fieldOfView;
		Hud.ScopeButtonClicked();
		Assert.True(Hud.scopingPanelGO.activeInHierarchy);
		Assert.False(Hud.gameHUD1GO.activeInHierarchy);
		// The scope opens at 30 degrees; 4x zoom reaches 30 / 4 = 7.5 after 120 frames.
		Assert.Equal(30f, camera.fieldOfView, 3);
		Hud.Zoom4xButtonClicked();
		Frames(120);
		Assert.Equal(7.5f, camera.fieldOfView, 3);
		Hud.ScopeButtonClicked();
		Assert.False(Hud.scopingPanelGO.activeInHierarchy);
		Assert.Equal(normal, camera.fieldOfView, 3);
		NoExceptions();
	}

	static void Touch(Vector3 position, TouchPhase phase)
	{
		// Each touch phase is followed by one frame, so the game sees each phase in its own frame.
		Input.SetTouches(new Touch { position = position, phase = phase });
		Frames(1);
	}

	[Fact]
	public void TacticalMapSelectsTheVesselAndPlotsTheCourseItSails()
	{
		StartMission(LevelType.StoryMission, 2);
		HoldFire();
		GraphicsManager.settings.isTouchDevice = true;
		Hud.MapButtonClicked();
		Assert.True(Hud.mapScreenGO.activeInHierarchy);
		// The map screen pauses the game by setting timeScale to 0.
		Assert.Equal(0f, Time.timeScale);
		Frames(30);
		// The blip's screen position comes from the UI camera, because the map lives on the UI
		// layer.
		Vector3 blip = Hud.uiCamera.WorldToScreenPoint(Player.navalVesselBlip.thisTransform.position);
		// A tap on open sea selects nothing.
		Touch(blip + Vector3.right * 300f, TouchPhase.Began);
		Touch(blip + Vector3.right * 300f, TouchPhase.Ended);
		Frames(2);
		NoExceptions();
		Assert.Equal(MapUIScreenState.None, Hud.mapManager.screenState);
		Assert.False(Hud.mapManager.vesselDirectionIndicator.activeInHierarchy);
		Touch(blip, TouchPhase.Began);
		Touch(blip, TouchPhase.Ended);
		Frames(30);
		Assert.Equal(MapUIScreenState.VesselSelected, Hud.mapManager.screenState);
		Assert.True(Hud.mapManager.vesselDirectionIndicator.activeInHierarchy);
		Touch(blip, TouchPhase.Began);
		// The drag goes upward in steps of 10 pixels, up to 200. On the map, up is world +z, so
		// the path should end beyond z 500 with x near 0.
		for (int i = 1; i <= 20; i++)
		{
			Touch(blip + Vector3.up * 10f * i, TouchPhase.Moved);
		}
		Touch(blip + Vector3.up * 200f, TouchPhase.Ended);
		Assert.True(Player.userProvidedPathFlag);
		Vector3 end = Player.userProvidedPath[Player.userProvidedPath.Count - 1];
		Assert.True(end.z > 500f && Mathf.Abs(end.x) < 1f);
		Hud.MapBackButtonClicked();
		Assert.False(Hud.mapScreenGO.activeInHierarchy);
		Assert.NotEqual(0f, Time.timeScale);
		Frames(300);
		// After the map closes and time runs again, the vessel sails the plotted course north past
		// z 30.
		Assert.True(Player.thisTransform.position.z > 30f);
		NoExceptions();
	}

	[Fact]
	public void PauseSpeedRestartAndBackToTheMenu()
	{
		StartMission(LevelType.StoryMission, 2);
		float speed = Time.timeScale;
		// Escape is pressed in one frame and released in the next, which opens the pause screen.
		Input.SetKey(KeyCode.Escape, true);
		Frames(1);
		Input.SetKey(KeyCode.Escape, false);
		Frames(1);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(RunUntil(() => Hud.pauseScreenPanel.alpha == 1f, 120));
		Hud.ResumeButtonClicked();
		Assert.Equal(speed, Time.timeScale);
		Assert.True(RunUntil(() => Hud.hud1Panel.alpha == 1f, 120));
		Hud.TimeMultiButtonClicked();
		// The multiplier switches between 2 and 4: from 2 it goes to 4, from anything else to 2.
		Assert.Equal(speed == 2f ? 4f : 2f, Time.timeScale);
		GamePlayManager first = Battle;
		Hud.RestartButtonClicked();
		// A restart creates a new GamePlayManager, which the saved reference tells apart.
		Assert.True(RunUntil(() => Battle != first && Player != null && Player.navalVesselBlip != null, 60));
		Hud.MenuButtonClicked();
		Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "Menu", 10));
		NoExceptions();
	}

	[Fact]
	public void VictoryFromTheMapIsCountedRewardedAndItsSurvivorsReturnToTheFleet()
	{
		MainMenuControl menu = OpenFleetSelection(Veteran());
		StartWithFleet(menu, VesselClass.FlowerClass, VesselClass.TenchClass);
		Assert.True(RunUntil(() => Battle && Player != null && Player.navalVesselBlip != null, 600));
		Frames(30);
		HoldFire();
		// The Flower survives with 30 damage and the Tench is sunk. The saved data then holds the
		// Flower at 70 and no Tench, and counts two enemies destroyed.
		Crash(Battle.playerVessels.Find(v => v.vesselClass == VesselClass.FlowerClass), 30f);
		Crash(Battle.playerVessels.Find(v => v.vesselClass == VesselClass.TenchClass), 150f);
		WinAndContinue();
		Frames(5);
		PlayerData saved = Saved();
		Assert.Equal(1, saved.playCount);
		Assert.Equal(2, (int)saved.totalEnemyShipDestoryed);
		Assert.Contains(saved.historicLevelsData, l => l.levelType == LevelType.ConquerStrategicLocation && l.stratLocId == 2);
		Assert.Contains(saved.playerStratLocs, l => l.stratLocId == 2);
		Assert.Empty(saved.playerFleetForLevel);
		Assert.Equal(70f, saved.vesselsPlayerHasBought.Find(v => v.vesselClass == VesselClass.FlowerClass).vesselHealth, 3);
		Assert.DoesNotContain(saved.vesselsPlayerHasBought, v => v.vesselClass == VesselClass.TenchClass);
		NoExceptions();
	}

	[Fact]
	public void ConvoyEscortIsNotWonOnceTheEscortedVesselHasSunk()
	{
		StartMission(LevelType.ConvoyEscort, 1, VesselClass.FlowerClass);
		HoldFire();
		// The convoy vessel is the last entry in playerVessels, after the player's own vessel.
		NavalVesselControl convoy = Battle.playerVessels[Battle.playerVessels.Count - 1];
		Assert.NotSame(Player, convoy);
		Crash(convoy, 150f);
		foreach (NavalVesselControl enemy in Battle.enemyVessels)
		{
			Crash(enemy, 150f);
		}
		// The assertion holds only if RunUntil times out without the won screen ever appearing.
		Assert.False(RunUntil(() => Hud.gameWonScreenPanel.gameObject.activeInHierarchy, 600));
		NoExceptions();
	}

	[Fact]
	public void TutorialConversationAndCheckPointsLeadToTheNextStoryMission()
	{
		StartMission(LevelType.StoryMission, 1);
		// The checkpoints run in the tutorial's order: conversation, speed order, sliding
		// briefing, then every enemy sunk.
		CheckPoint[] checkPoints = Battle.currentLevelData.checkPoints;
		Assert.True(Hud.conversationScreenGO.activeInHierarchy);
		Assert.Equal(0f, Time.timeScale);
		Hud.ConversationSkipOrCloseButtonClicked();
		Assert.True(Hud.tapToSkipConversationText.enabled);
		Hud.ConversationSkipOrCloseButtonClicked();
		Frames(2);
		Assert.True(checkPoints[0].isTriggered);
		Assert.False(Hud.conversationScreenGO.activeInHierarchy);
		Assert.NotEqual(0f, Time.timeScale);
		Input.SetKey(KeyCode.Space, true);
		// Holding Space raises speed until the speed-cross checkpoint fires, and the sliding
		// message passes within a few frames after it.
		Assert.True(RunUntil(() => checkPoints[1].isTriggered, 900));
		Assert.True(RunUntil(() => checkPoints[2].isTriggered, 10));
		Input.SetKey(KeyCode.Space, false);
		GamePlayManager first = Battle;
		foreach (NavalVesselControl enemy in Battle.enemyVessels)
		{
			Crash(enemy, 150f);
		}
		// Sinking every enemy in the tutorial loads the next story mission directly, with progress
		// and variant both set to 2.
		Assert.True(RunUntil(() => Battle != first && Battle != null && Player != null, 600));
		Assert.Equal(2, GameGlobals.activePlayerData.playerProgress);
		Assert.Equal(2, GameGlobals.activePlayerData.currentlyPlayingLevel.variant);
		NoExceptions();
	}
}
