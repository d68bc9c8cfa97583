/*
 * A Unity component that keeps four PlayerPrefs values in memory, draws a centred IMGUI panel for
 * editing them, and writes every edit straight back. Start seeds the store only when the
 * player-name key is absent, then loads all four values. Any key press reloads them, so values
 * changed elsewhere show up in the panel. SaveData always writes all four keys together.
 */
using UnityEngine;

public class GUIView : MonoBehaviour
{
	private string playerName = "Noname";
	private float progress;
	private bool isMuted = false;
	private int highscore;
	const string PROGRESS = "Progress";
	const string ISMUTED = "IsSoundMuted";
	const string HIGHSCORE = "Highscore";
	const string PLAYERNAME = "PlayerName";

	void Start()
	{
		// On first run this saves the field initial values (progress 0, muted false, highscore 0,
		// "Noname"), so RefreshData's fallbacks of 100, "true" and 123 are not used.
		if (!PlayerPrefs.HasKey(PLAYERNAME))
			SaveData();

		RefreshData();
	}

	void Update()
	{
		if (Input.anyKeyDown)
			RefreshData();
	}

	void OnGUI()
	{
		int width = 450, height = 400;
		// Offsets by half the 450x400 size so the area is centred on screen.
		GUILayout.BeginArea(new Rect(Screen.width / 2 - width / 2, Screen.height / 2 - height / 2, width, height));

		GUILayout.BeginVertical();
		GUILayout.TextArea(string.Format("Instructions: {0} "+
		                   "1) Open the Advanced PlayerPrefs Window and dock it somewhere. {0} "+
		                   "2) Change the values in the scene using the gui widgets. {0} " +
		                   "3) Go back to the Advanced PlayerPrefs Window and click the refresh button. " +
		                   (Application.platform == RuntimePlatform.OSXEditor ?
		                   "Unfortunately, this will take a a few seconds. This is due Unity working different on a Mac :(" : "")
		                   + " {0} " +
		                   "4) Observe that the values in the Advanced PlayerPrefs Window has changed to your scene input. {0}{0} " +
		                   "5) Now in the Advanced PlayerPrefs Window, change the values and save those changes {0} " +
		                   "6) Go give the scene focus by clicking in the sceneview. {0} " +
		                   "7) Watch the gui values update to your changes", System.Environment.NewLine));
		GUILayout.Space(12);
		GUILayout.Label("Progress: "+(int)progress+"%");
		float tempSlider = GUILayout.HorizontalSlider(progress, 0, 100);
		// Saves only on a real slider change, not on every repaint where the value is the same.
		if (!Mathf.Approximately(tempSlider,progress))
		{
			progress = tempSlider;
			SaveData();    
		}
		GUILayout.Space(12);
		bool tempToggle = GUILayout.Toggle(isMuted,"Is Audio Muted?");
		if (tempToggle != isMuted)
		{
			isMuted = tempToggle;
			SaveData();    
		}
		GUILayout.Space(12);
		GUILayout.Label("Highscore: "+highscore);
		GUILayout.Space(12);
		GUILayout.Label("Playername");
		string tempString = GUILayout.TextField(playerName);
		if (tempString != playerName)
		{
			playerName = tempString;
			SaveData();    
		}

		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	public void RefreshData()
	{
		progress = PlayerPrefs.GetFloat(PROGRESS,100.0f);
		// The flag is stored as a string, and any value other than "true" reads as unmuted.
		isMuted = PlayerPrefs.GetString(ISMUTED,"true") == "true";
		highscore = PlayerPrefs.GetInt(HIGHSCORE,123);
		playerName = PlayerPrefs.GetString(PLAYERNAME,"Noname");
	}

	public void SaveData()
	{
		PlayerPrefs.SetFloat(PROGRESS,progress);
		PlayerPrefs.SetString(ISMUTED,isMuted ? "true" : "false");
		PlayerPrefs.SetInt(HIGHSCORE,highscore);
		PlayerPrefs.SetString(PLAYERNAME,playerName);        
	}
}
