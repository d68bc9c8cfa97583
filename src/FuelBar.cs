using UnityEngine;

/// <summary>
/// The bar under a map icon that fills while its next tribune comes due. The menu writes
/// fillamount (0 to 1); the fill stretches along its x axis to match.
/// </summary>
public class FuelBar : MonoBehaviour
{
	public GameObject thisGameObj;
	public Transform fill;
	public float fillamount;

	void Awake ()
	{
		if (thisGameObj == null)
			thisGameObj = gameObject;
	}

	void Update ()
	{
		if (fill != null)
		{
			Vector3 scale = fill.localScale;
			fill.localScale = new Vector3 (Mathf.Clamp01 (fillamount), scale.y, scale.z);
		}
	}
}
