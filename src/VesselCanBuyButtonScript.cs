/*
 * Plain holder of the UI pieces and state for a buyable vessel button: icon, tier, cost label,
 * lock sprites, isLock and index.
 */
using UnityEngine;
using UnityEngine.UI;

public class VesselCanBuyButtonScript : MonoBehaviour
{
  public GameObject vesselCanBuyGameObject;
  public UISprite vesselIcon;
  public InfoButtonType buttonType;
  public VesselClass vesselClass;
  public UISprite tierSprite;
  public UILabel cost;
  public UISprite lockSprite;
  public UISprite UnlockSprite;
  public bool isLock;
  public int index;
  }
