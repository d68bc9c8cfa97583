using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The script of the "loadingScene" and "MP_LoadingScene" scenes: shows while the battle scene
/// loads, then hands over to it. The menu sets multiplayerLoadingSceneName to the chosen map's
/// scene before opening MP_LoadingScene; a campaign mission opens the battle scene whose levels
/// GamePlayManager picks from.
/// </summary>
public class LoadingSceneScript : MonoBehaviour
{
	public const string multiplayerLoadingScene = "MP_LoadingScene";

	public static string multiplayerLoadingSceneName;

	public string singlePlayerSceneName = "0_SeaportTutorial";

	void Start ()
	{
		bool multiplayer = SceneManager.GetActiveScene ().name == multiplayerLoadingScene;
		SceneManager.LoadSceneAsync (multiplayer ? multiplayerLoadingSceneName : singlePlayerSceneName);
	}
}
