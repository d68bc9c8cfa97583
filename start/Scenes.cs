// The host's part: the scenes. Each builder creates the root objects that a scene's first frame runs,
// with the project's own components; no scene files.
using UnityEngine;

public static class Scenes
{
	public static void RegisterAll()
	{
		EngineHost.RegisterScene("Splash", BuildSplash);
		EngineHost.RegisterScene("Menu", BuildMenu);
		EngineHost.RegisterScene("loadingScene", BuildLoading);
		EngineHost.RegisterScene("MP_LoadingScene", BuildLoading);
	}

	public static GameObject Root(string name, params System.Type[] components)
	{
		return new GameObject(name, components);
	}

	static void BuildSplash()
	{
		Camera camera = Root("Main Camera", typeof(Camera)).GetComponent<Camera>();
		camera.tag = "MainCamera";
	}

	static void BuildMenu()
	{
		Root("Main Camera", typeof(Camera)).tag = "MainCamera";
	}

	static void BuildLoading()
	{
		Root("Main Camera", typeof(Camera)).tag = "MainCamera";
	}
}
