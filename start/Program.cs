// The host's part (what the engine and the scene files would do): registers each scene with a builder,
// loads the first (build index 0) and runs the engine stand-in's frames.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	// Argument: how many seconds of game time to run (default 60); 0 runs until Application.Quit.
	public static void Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 60f;
		Scenes.RegisterAll();
		EngineHost.Run(seconds);
		Debug.Log("Stopped after " + Time.frameCount + " frames, " + Time.time.ToString("F1", CultureInfo.InvariantCulture) + " s of game time.");
	}
}
