/*
 * Holds UI references for a vessel icon button, and ShowInfo opens the info popup through
 * MainMenuControl.control with the class taken from playerVesselsOfcertainClass, the button type
 * and indexNumber, without passing health.
 */
using UnityEngine;
using UnityEngine.UI;

public class VesselIconButtonScript : MonoBehaviour
{
  public InfoButtonType buttonType;
  public PlayerVesselsOfCertainClass playerVesselsOfcertainClass;
  public UILabel countLabel;
  public UISprite vesselIcon;
  public GameObject vesselIconGameObject;
  public UISprite tierSprite;
  public int indexNumber;

  public void ShowInfo()
  {
    MainMenuControl.control.OpenVesselInfoPopup(playerVesselsOfcertainClass.vesselClass
      , buttonType, indexNumber);
  }
}
