using UnityEngine;

/// <summary>
/// The menu tutorial's spotlight: darkens the map except a circle over one point and shows the
/// tutorial message beside it. There is one in the menu scene, reached through fucosOnPointTute.
/// </summary>
public class FocusOnPointTute : MonoBehaviour
{
	[System.Serializable]
	public class Message
	{
		public UILabel label;
		public int labelFont;
	}

	public static FocusOnPointTute fucosOnPointTute;

	public GameObject TuteGameObject;
	public Transform focusCircle;
	public GameObject tapHint;
	public Message msg = new Message ();

	Transform target;
	Vector3 targetOffset;
	float focusSize;
	bool pulse;

	void Awake ()
	{
		fucosOnPointTute = this;
		if (TuteGameObject == null)
			TuteGameObject = gameObject;
	}

	/// <summary>
	/// Opens the overlay with its circle (focusSize across) on target plus targetOffset and the
	/// message at messagePosition. With pulse the circle breathes; withTapHint shows the tap hint.
	/// </summary>
	public void FocusOnThisPoint (Transform target, Vector3 targetOffset, Vector3 messagePosition, int focusSize, string message, bool pulse, bool withTapHint)
	{
		this.target = target;
		this.targetOffset = targetOffset;
		this.focusSize = focusSize;
		this.pulse = pulse;
		TuteGameObject.SetActive (true);
		if (tapHint != null)
			tapHint.SetActive (withTapHint);
		if (msg.label != null)
		{
			msg.label.text = message;
			msg.label.transform.localPosition = messagePosition;
		}
		LateUpdate ();
	}

	public void DoUnfocus ()
	{
		target = null;
		TuteGameObject.SetActive (false);
	}

	void LateUpdate ()
	{
		if (focusCircle == null || target == null)
			return;
		// The circle follows the target, so it stays on it while the map scrolls.
		focusCircle.position = target.position + targetOffset;
		float size = pulse ? focusSize * (1f + 0.1f * Mathf.PingPong (Time.unscaledTime, 1f)) : focusSize;
		focusCircle.localScale = new Vector3 (size, size, 1f);
	}
}
