using UnityEngine;

/// <summary>
/// The contraband store on the menu map: the early tutorial steps show their tribunes at it.
/// </summary>
public class ContrabandsStore : MonoBehaviour
{
	public static Transform thisTransform;

	void Awake ()
	{
		thisTransform = transform;
	}
}
