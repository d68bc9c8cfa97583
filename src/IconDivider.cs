using UnityEngine;

/// <summary>
/// A divider drawn between groups of icons in the multiplayer scroll list; MPScrollHolder pools
/// these and moves them into place.
/// </summary>
public class IconDivider : MonoBehaviour
{
	public GameObject iconDivider;
	public Transform iconDividerTransform;

	void Awake ()
	{
		if (iconDivider == null)
			iconDivider = gameObject;
		if (iconDividerTransform == null)
			iconDividerTransform = transform;
	}
}
