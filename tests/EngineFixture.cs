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
