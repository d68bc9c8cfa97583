/*
 * Plain data holder pairing an icon's transform, sprite, FuelBar and stratlocid with tribune
 * values.
 */
using UnityEngine;

public class StratLocIcon : MonoBehaviour 
{
	public Transform thisTransfom;
	public SpriteRenderer spriteRenderer;
	public FuelBar fuelbar;
	public int stratlocid;
	public float tribuneDuration;
	public int tribuneAmount;
	
}
