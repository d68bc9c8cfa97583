/*
 * Shows the orbit, first-person or main-menu panel depending on the loaded scene, and keeps a
 * frame counter that refreshes twice a second. It also handles scene loading, quitting and
 * resolution scaling. Start records the native screen size once, and SetResolution scales from
 * that stored size.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class TFUI : MonoBehaviour {

	public GameObject orbitUI;
	public GameObject fpsUI;
	public GameObject mainMenuUI;
	public GameObject loadingUI;
	public Text FPS;
	public GameObject mainMenuButton;


	// Use this for initialization
	void Start () {

		loadingUI.SetActive(false);
		mainMenuButton.SetActive(true);

		// For a scene name not listed here, the three panels keep whatever state they already had.
		if(Application.loadedLevelName == "tf_main_menu")
		{
			orbitUI.SetActive(false);
			fpsUI.SetActive(false);
			mainMenuUI.SetActive(true);
			mainMenuButton.SetActive(false);
		}
		else if(
			Application.loadedLevelName == "1_tf_atlas_trees"
			||
			Application.loadedLevelName == "4_tf_dynamic_trees"
			||
			Application.loadedLevelName == "5_tf_terrain_trees"
			)
		{
			orbitUI.SetActive(true);
			fpsUI.SetActive(false);
			mainMenuUI.SetActive(false);
		}
		else if(
			Application.loadedLevelName == "2_tf_cylindrical_trees"
			||
			Application.loadedLevelName == "3_tf_mesh_trees"
			)
		{
			orbitUI.SetActive(false);
			fpsUI.SetActive(true);
			mainMenuUI.SetActive(false);
		}

		StartCoroutine(CalculateFPS());

		// The fields are static and start at -1, so only the first Start records the size. Later
		// scenes keep that size even after SetResolution has shrunk the screen.
		if ( ScreenHeight == -1)
		{
			ScreenHeight = Screen.height;
			ScreenWidth = Screen.width;
		}
	}

	void Update (){
		iFPS++;
	}

	IEnumerator CalculateFPS(){

		WaitForSeconds wait = new WaitForSeconds(0.5f);
		while(true){
			
			yield return wait;
			// Frames are counted over 0.5 seconds, so doubling the count gives frames per second,
			// for example 30 frames shows as "FPS: 60".
			FPS.text = "FPS: " + (iFPS*2);
			iFPS = 0;
		}
	}
			

	public void LoadScene(string scene){
		orbitUI.SetActive(false);
		fpsUI.SetActive(false);
		mainMenuUI.SetActive(false);
		loadingUI.SetActive(true);
		StartCoroutine(Load(scene));
	}
	
	IEnumerator Load(string scene){
		// Waiting one frame lets the loading panel appear before the level load begins.
		yield return null;
		Application.LoadLevel(scene);
	}
	
	public void Exit(){
		Application.Quit ();
	}

	/// <summary>
	/// For a native size of 1920x1080, option 1 gives 960x540 and option 2 gives 480x270; any other
	/// ID does nothing.
	/// </summary>
	public void SetResolution(int optionID){
		switch (optionID)
		{
		case 0:
			Screen.SetResolution(ScreenWidth,ScreenHeight,Screen.fullScreen);
			break;
		case 1:
			Screen.SetResolution(ScreenWidth/2, ScreenHeight/2, Screen.fullScreen);
			break;
		case 2:
			Screen.SetResolution(ScreenWidth/4, ScreenHeight/4, Screen.fullScreen);
			break;
		}
	}

	static int ScreenWidth = -1, ScreenHeight = -1;
	int iFPS=0;
}
