// The host's part: the scenes. Each builder creates the root objects that a scene's first frame runs,
// with the project's own components; no scene files. Menu-side scenes are in Scenes.Menu.cs, the
// loading and battle scenes in Scenes.Battle.cs, the prefabs in Prefabs.cs.
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		EngineHost.RegisterScene("Splash", Scene(BuildSplash));
		EngineHost.RegisterScene("Menu", Scene(BuildMenu));
		EngineHost.RegisterScene("loadingScene", Scene(BuildLoading));
		EngineHost.RegisterScene("MP_LoadingScene", Scene(BuildLoading));
		foreach (string battle in BattleScenes)
		{
			string name = battle;
			EngineHost.RegisterScene(name, Scene(() => BuildBattle(name)));
		}
		Prefabs.RegisterAll();
	}

	static System.Action Scene(System.Action build)
	{
		return () =>
		{
			SceneObjects.BeginScene();
			build();
		};
	}
}
