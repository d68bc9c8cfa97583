/*
 * Backs one owned vessel slot. RepairVessel takes RepairCost from mmc.playerData.dollars, restores
 * currentVessel.vesselHealth to originhealth, then saves and refreshes the labels. If the player
 * cannot pay, it opens the not-enough-money popup instead. ShowInfo opens the info popup and
 * includes the vessel's current health.
 */
using UnityEngine;
using UnityEngine.UI;

public class VesselHolderScript : MonoBehaviour
{
  public MainMenuControl mmc;
  public VesselData currentVessel;
  public GameObject dontHaveEnoghtMoneyVesselSectionPopUp;
  public InfoButtonType buttonType;
  public UISprite icon;
  public PlayerVesselsOfCertainClass playerVesselsOfcertainClass;
  public float originhealth;
  public UISprite BgSprite;
  public UISprite BgSpriteTop;
  public UISprite tierSprite;
  public UISprite heathSpriteBg;
  public UISprite heathSpriteTop;
  public GameObject vesselHolder;
  public GameObject CloseButton;
  public GameObject RepairButton;
  public int RepairCost;
  public UILabel RepairLabel;
  public int index;

  public void RepairVessel()
  {
    // The affordability check below also runs, so with a non-negative balance a zero-cost repair
    // still resets health, saves and refreshes.
    if (RepairCost == 0)
    {
      RepairButton.SetActive(false);
      BgSprite.enabled = true;
    }

    if (mmc.playerData.dollars >= RepairCost)
    {
      RepairButton.SetActive(false);
      BgSprite.enabled = true;
      mmc.playerData.dollars -= RepairCost;
      currentVessel.vesselHealth = originhealth;
      heathSpriteTop.fillAmount = 1f;
      // Clearing the cost makes any repeat call free.
      RepairCost = 0;
      BgSprite.spriteName = "vessel_selected_panel1";
      // Saving comes after every change to the player data, so the stored data holds the new
      // balance and the restored health.
      mmc.SavePlayerData();
      mmc.UpdateOilAndMoneyLabel();
    }
    else
    {
      mmc.PopUpDontHaveEnoghtMoneySetActiveTrue(this, RepairCost);
    }
  }

  public void ShowInfo()
  {
    MainMenuControl.control.OpenVesselInfoPopup(playerVesselsOfcertainClass.vesselClass
      , currentVessel.vesselHealth, buttonType, index);
  }
}
