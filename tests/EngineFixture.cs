using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine, with its own data folder (never the user's).
public abstract class EngineTest : IDisposable
{
	protected readonly string dataPath;
	protected readonly List<string> logs = new List<string>(), exceptions = new List<string>();

	protected EngineTest()
	{
		Application.logMessageReceived += OnLog;
		dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
		EngineHost.Reset();
	}

	// Starts the program as start/ does: the scenes registered, the first (the splash) loaded.
	protected static void StartGame()
	{
		Scenes.RegisterAll();
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		EngineHost.Step();
	}

	// Runs frames until the condition holds; false if it still does not after maxFrames.
	protected static bool RunUntil(Func<bool> condition, int maxFrames)
	{
		for (int i = 0; i < maxFrames; i++)
		{
			if (condition())
			{
				return true;
			}
			EngineHost.Step();
		}
		return condition();
	}

	// A new game's data: the menu's own defaults.
	protected static PlayerData DefaultPlayerData()
	{
		GameObject holder = new GameObject("defaults");
		holder.SetActive(false);
		PlayerData data = holder.AddComponent<MainMenuControl>().GetPlayerDefaultData();
		UnityEngine.Object.DestroyImmediate(holder);
		return data;
	}

	// A player past the tutorial: home and location 1 held, oil field 1, a damaged Tench and a Flower.
	protected static PlayerData Veteran()
	{
		PlayerData data = DefaultPlayerData();
		data.playerProgress = 17;
		data.dollars = 5000;
		data.oil = 1000;
		data.tuteStratLoc.lastTribunetime = DateTime.Now;
		data.tuteOilField.lastTribunetime = DateTime.Now;
		data.playerStratLocs.Add(new StratLocData { stratLocId = 0, lastTribunetime = DateTime.Now });
		data.playerStratLocs.Add(new StratLocData { stratLocId = 1, lastTribunetime = DateTime.Now });
		data.playerOilFields.Add(new OilFieldData { oilFieldId = 1, lastTribunetime = DateTime.Now });
		data.vesselsPlayerHasBought.Add(new VesselData(VesselClass.TenchClass, 40f));
		data.vesselsPlayerHasBought.Add(new VesselData(VesselClass.FlowerClass, 100f));
		return data;
	}

	// A save file in the test's data folder, as the game writes it.
	protected void Write(string file, object data)
	{
		Directory.CreateDirectory(dataPath);
		using (FileStream stream = File.Create(Path.Combine(dataPath, file)))
		{
			new BinaryFormatter().Serialize(stream, data);
		}
	}

	protected T Saved<T>(string file)
	{
		using (FileStream stream = File.OpenRead(Path.Combine(dataPath, file)))
		{
			return (T)new BinaryFormatter().Deserialize(stream);
		}
	}

	protected PlayerData Saved()
	{
		return Saved<PlayerData>("PlayerDataInfo.dat");
	}

	// Starts the program and runs until the menu has loaded the player's data (and `also` holds).
	protected static MainMenuControl Menu(Func<bool> also, int maxFrames)
	{
		StartGame();
		Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "Menu" && MainMenuControl.control && MainMenuControl.control.loadingofplayerDataDone && also(), maxFrames));
		Frames(2);
		return MainMenuControl.control;
	}

	// A left click at a map point, as the desktop player's mouse gives it to the menu's Update.
	protected static void ClickOnMap(MainMenuControl menu, Transform target)
	{
		Vector3 screen = menu.mapCamera.WorldToScreenPoint(target.position);
		Input.SetMouse(screen, 0, true);
		Frames(1);
		Input.SetMouse(screen, 0, false);
		Frames(1);
	}

	// Opens the map, taps the frontier's conquest mission, then the brief's select-fleet button.
	protected static void PlayMission(MainMenuControl menu)
	{
		menu.PlayButton();
		Frames(120);
		ButtonScript mission = menu.allMissionButton.Find(b => b.thisButtonLevelData.levelType == LevelType.ConquerStrategicLocation);
		ClickOnMap(menu, mission.transform);
		Assert.Same(mission.thisButtonLevelData, menu.playerData.currentlyPlayingLevel);
		Assert.True(menu.PopUpMissonBriefing.activeSelf);
		menu.OkPlayMissionBrief();
	}

	// Starts the program with this save and plays the frontier's mission as far as its vessel section.
	protected MainMenuControl OpenFleetSelection(PlayerData save)
	{
		Write("PlayerDataInfo.dat", save);
		MainMenuControl menu = Menu(() => true, 600);
		PlayMission(menu);
		Frames(1);
		Assert.True(menu.vesselSectionScreen.activeInHierarchy);
		return menu;
	}

	// In the vessel section that the brief's select-fleet button opens: taps on the icons of these
	// classes (one vessel each into a slot), then the start button once the section shows it.
	protected static void StartWithFleet(MainMenuControl menu, params VesselClass[] fleet)
	{
		foreach (VesselClass vesselClass in fleet)
		{
			menu.VesselIconButton(menu.listOfVesselIcon.Find(i => i.vesselIconGameObject.activeSelf && i.playerVesselsOfcertainClass.vesselClass == vesselClass).gameObject);
		}
		Frames(1);
		Assert.True(menu.LoadButton.activeSelf);
		menu.LoadMission();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			EngineHost.Step();
		}
	}

	void OnLog(string condition, string trace, LogType type)
	{
		logs.Add(condition);
		if (type == LogType.Exception || type == LogType.Error)
		{
			exceptions.Add(condition + "\n" + trace);
		}
	}

	protected void NoExceptions()
	{
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	public virtual void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		EngineHost.Reset();
		if (Directory.Exists(dataPath))
		{
			Directory.Delete(dataPath, true);
		}
	}
}
