using UnityEngine;

/// <summary>
/// Add this script to an empty game object child of the panel, then make it fill the panel entirely.
/// This script will then forward drag events to the UIDraggableCamera, allowing you to drag
/// the empty space around widgets (for example).
/// </summary>

[AddComponentMenu("NGUI/Interaction/Drag Camera")]
[ExecuteInEditMode]
public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;

	private void Awake()
	{
		// Without an assigned camera, use the nearest UIDraggableCamera among this object's
		// parents.
		if (draggableCamera == null) draggableCamera = NGUITools.FindInParents<UIDraggableCamera>(gameObject);
	}

	void OnScroll (float delta)
	{
		// Events can still arrive while this component is disabled, so forward only when enabled,
		// active and a camera exists.
		if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
			draggableCamera.Scroll(delta);
	}

	void OnDrag (Vector2 delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
			draggableCamera.Drag(delta);
	}
}
