/*
 * Component holding one oil tribune's object, transform, amount text, start and last clamped
 * positions, and amount.
 */
using UnityEngine;


    public class OilTribuneScript : MonoBehaviour
    {
    public GameObject oilTribuneGameObject;
    public Vector3 StartPos;
    public Transform oilTribuneTransform;
    public TextMesh amountTextMesh;
    public Vector3 lastClampedPos;
    public int amount;
    }
