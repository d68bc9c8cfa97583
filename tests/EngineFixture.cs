using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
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
		if (type == LogType.Exception)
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
