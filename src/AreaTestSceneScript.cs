/*
 * Draws a grid of fourteen immediate-mode buttons, and a click on any of them stores that button's
 * index (1 to 14) under the "TestingLevelIndex" preference, saves the preferences and loads the
 * "0_SeaportTutorial" scene. The same scene is loaded every time, so the stored index is the only
 * thing that tells the buttons apart once the scene has changed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AreaTestSceneScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Unity can call OnGUI several times per frame, but GUI.Button returns true only for the event
    /// that completes a click, so each click runs one branch once.
    /// </summary>
    void OnGUI()
    {
        // Buttons are 190 by 90 pixels in three columns at x 10, 210 and 410, with rows stepping
        // 100 pixels from y 10; the fourth button, for example, starts the second row at (10,
        // 110).
        if (GUI.Button(new Rect(10, 10, 190, 90), "1"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 1);
            // Save writes the preferences to storage before the scene change, so the chosen index
            // survives even if the application stops soon after.
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        if (GUI.Button(new Rect(210, 10, 190, 90), "2"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 2);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        if (GUI.Button(new Rect(410, 10, 190, 90), "3"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 3);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        if (GUI.Button(new Rect(10, 110, 190, 90), "4"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 4);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        if (GUI.Button(new Rect(210, 110, 190, 90), "5"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 5);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        if (GUI.Button(new Rect(410, 110, 190, 90), "6"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 6);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        if (GUI.Button(new Rect(10, 210, 190, 90), "7"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 7);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        if (GUI.Button(new Rect(210, 210, 190, 90), "8"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 8);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        if (GUI.Button(new Rect(410, 210, 190, 90), "9"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 9);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        if (GUI.Button(new Rect(10, 310, 190, 90), "10"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 10);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        // The named buttons carry on the numeric sequence, so "Convoy Ambush" stores 11.
        if (GUI.Button(new Rect(210, 310, 190, 90), "Convoy Ambush"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 11);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        if (GUI.Button(new Rect(410, 310, 190, 90), "Convoy Escort"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 12);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        if (GUI.Button(new Rect(10, 410, 190, 90), "Treasure Hunt"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 13);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
        // This last button stores 14 and leaves the third column of the fifth row empty.
        if (GUI.Button(new Rect(210, 410, 190, 90), "False Flag"))
        {
            PlayerPrefs.SetInt("TestingLevelIndex", 14);
            PlayerPrefs.Save();
            SceneManager.LoadScene("0_SeaportTutorial");
        }
    }
}
