/*
 * Scene component holding one oil-field marker's transform, sprite, fuel bar, id, and tribune
 * duration and amount.
 */
using UnityEngine;

public class OilFieldIcon : MonoBehaviour {
    public Transform thisTransform;
    public SpriteRenderer spriteRenderer;
    public FuelBar fuelbar;
    public int oilfieldId;
    public float tribuneDuration;
    public float tribuneAmount;
}
