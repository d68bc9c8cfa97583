/*
 * Holds UI references for an owned vessel entry, and ShowInfo opens the info popup through
 * MainMenuControl.control with vesselClass, buttonType and index.
 */
using UnityEngine;
using UnityEngine.UI;

public class VesselHasBoughtScript : MonoBehaviour
{
  public GameObject vesselHasBoughtGameObject;
  public UISprite vesselIcon;
  public UILabel coutLabel;
  public VesselClass vesselClass;
  public UISprite tierSprite;
  public InfoButtonType buttonType;
  public int index;

  public void ShowInfo()
  {
    MainMenuControl.control.OpenVesselInfoPopup(vesselClass, buttonType, index);
  }
}
