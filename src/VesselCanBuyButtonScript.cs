using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Data for one buyable vessel button. It has no methods.
/// </summary>
public class VesselCanBuyButtonScript : MonoBehaviour
{
  public GameObject vesselCanBuyGameObject;
  public UISprite vesselIcon;
  public LCMCHJFDGCK buttonType;
  public FDBHICGFKAP vesselClass;
  public UISprite tierSprite;
  public UILabel cost;
  public UISprite lockSprite;
  public UISprite UnlockSprite;
  public bool isLock;
  public int index;
  }
