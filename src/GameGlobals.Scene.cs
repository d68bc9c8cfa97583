using UnityEngine;

// The rest of the cross-scene state: what the menu hands over besides the data and settings.
public static partial class GameGlobals
{
	// The campaign level chosen to play next; the menu reopens the campaign map while one is set.
	public static GameLevelData gameLevel;

	// Set once a multiplayer room has been created; the menu then shows an interstitial ad when
	// the player comes back.
	public static bool lastMultiplayerRoomCreationSucess;

	// The UI is laid out for a 16:9 screen: a vertical UI offset becomes this vector times the
	// offset, taller on narrower windows.
	public static Vector3 windowAspectAdjustUiScale
	{
		get
		{
			float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 16f / 9f;
			return new Vector3 (0f, (16f / 9f) / aspect, 0f);
		}
	}
}
