using UnityEngine;

/// <summary>
/// A mission button on the menu map. It remembers the level it opens and the map position it was
/// placed at; the map scroll moves it from there and a tap opens the mission only while it sits
/// at that position.
/// </summary>
public class ButtonScript : MonoBehaviour
{
	public InfoButtonType buttonType = InfoButtonType.Mission;
	public GameLevelData thisButtonLevelData;
	public Vector3 originalPos;
	public Transform thisTransform;
	public SpriteRenderer backLightEffectDefend;
	public SpriteRenderer backLightEffectAttack;
	public Animator animator;

	/// <summary>
	/// Puts the button under parent at the local position pos and links it to levelData.
	/// </summary>
	public void UpdateObjectPosAndData (Transform parent, Vector3 pos, GameLevelData levelData)
	{
		if (thisTransform == null)
			thisTransform = transform;
		thisTransform.parent = parent;
		thisTransform.localPosition = pos;
		originalPos = pos;
		thisButtonLevelData = levelData;
	}

	/// <summary>
	/// The new-mission notice (ShowMissionButtonNotifications enables the animator) ends with an
	/// animation event that gives the map back to the menu's once-a-second step. The host plays no
	/// clips, and a blank clip ends at once, so the notice ends on the frame it starts.
	/// </summary>
	void LateUpdate ()
	{
		MainMenuControl menu = MainMenuControl.control;
		if (animator != null && animator.enabled && menu != null && menu.buttonAnimationPlaying)
		{
			animator.enabled = false;
			menu.buttonAnimationPlaying = false;
		}
	}
}
