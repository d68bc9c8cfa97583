using UnityEngine;

/// <summary>
/// Example script showing how to perform Drag & Drop logic in a Unity sense (not NGUI).
/// It's a script that should be attached to the surface that's going to receive the objects.
/// </summary>

[AddComponentMenu("NGUI/Examples/Drag and Drop Surface (Example)")]
public class ExampleDragDropSurface : MonoBehaviour
{
	/// <summary>
	/// Tells the drop logic whether an item placed here should be rotated.
	/// </summary>
	public bool rotatePlacedObject = false;
}
