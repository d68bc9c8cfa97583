using UnityEngine;

/// <summary>
/// A layer of clouds drifting over the menu map. The menu lets them drift while the map is shown
/// and stops them while a mission brief covers it.
/// </summary>
public class CloudLayer : MonoBehaviour
{
	public static bool cloudMovementFlag;

	public float speed = 5f;
	// The layer wraps back by this distance once it has drifted that far.
	public float wrapDistance = 2000f;

	Vector3 startPosition;

	void Start ()
	{
		startPosition = transform.localPosition;
	}

	void Update ()
	{
		if (!cloudMovementFlag)
			return;
		Vector3 position = transform.localPosition + Vector3.right * speed * Time.deltaTime;
		if (position.x - startPosition.x > wrapDistance)
			position.x -= wrapDistance;
		transform.localPosition = position;
	}
}
