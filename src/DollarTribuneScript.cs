using UnityEngine;

/// <summary>
/// Data-only component of a dollar tribune icon on the menu map, the twin of OilTribuneScript.
/// </summary>
public class DollarTribuneScript : MonoBehaviour
{
	public GameObject dollarTribuneGameObject;
	public Vector3 StartPos;
	public Transform dollarTribuneTransform;
	public TextMesh amountTextMesh;
	public Vector3 lastClampedPos;
	public int amount;
}
