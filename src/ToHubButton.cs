/*
 * Draws a texture button in the screen's bottom-right corner outside scene 0; clicking it
 * disconnects from Photon and loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToHubButton : MonoBehaviour {
	
	public Texture2D ButtonTexture;
	Rect buttonRect;
	static ToHubButton instance;
	
	void Start () {
		if(ButtonTexture == null){
			gameObject.SetActive(false);
		}else{
			DontDestroyOnLoad(gameObject);
		}
	}
	
	public static ToHubButton Instance{
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(ToHubButton)) as ToHubButton;
			}
			return instance;
		}
	}

	void Awake () {
		// Keeps one copy: any object that is not the cached instance destroys itself.
		if (Instance != null && Instance != this){
			Destroy(gameObject);
		}
	}
	
	void OnGUI () {
		
		if(SceneManager.GetActiveScene().buildIndex!=0){
			
			// Pads by 4 pixels, so a 64x64 texture gives a 68x68 rect flush with the corner.
			int w = ButtonTexture.width + 4;
			int h = ButtonTexture.height + 4;
			
			buttonRect = new Rect(Screen.width - w, Screen.height - h, w, h);
			
			if(GUI.Button(buttonRect, ButtonTexture, GUIStyle.none)){
				PhotonNetwork.Disconnect();
			 	SceneManager.LoadScene(0);
			}
		}
	}
}
