/*
 * Manages several main-menu popups and screen switches. It loads the graphics settings file, or
 * writes defaults when the file is missing. It closes the tutorial warning and saves multiplayer
 * data, removes an oil field from player data by id, and sets which previous/next arrows show on
 * the vessel info and buy popups. When the player lacks money, it sends them to the IAP screen and
 * records which screen they came from.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public partial class MainMenuControl : MonoBehaviour {

    public void LoadGraphicSettings() {
        // If the file exists it is read back through SaveFileBinder; otherwise defaults are
        // written to a new file. Either way, after this call graphicSettingData is set and the
        // file exists.
        if (File.Exists(Application.persistentDataPath + "/GraphicSettingInfo.dat")) {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveFileBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/GraphicSettingInfo.dat", FileMode.Open);
            this.graphicSettingData = (GraphicsSettings)bf.Deserialize(file);
            file.Close();
        } else {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Create(Application.persistentDataPath + "/GraphicSettingInfo.dat");
            this.graphicSettingData = this.GetDefaultGraphicSettingsData();
            bf.Serialize(file, this.graphicSettingData);
            file.Close();
        }
    }

    public void PlayerTutorialWarningClosed() {
        warnPlayersAboutCampaignPopup.SetActive(false);
        PopupOpen = false;
        blackBG.enabled = false;
        // Closing the warning persists the multiplayer data through PluginManager, which must
        // already exist.
        PluginManager.manager.SavePlayerMultiplayerData();
    }

    private void DeletePlayerOilFieldFromData(int id) {
        // Holds the index of the first field whose oilFieldId matches; it stays -1 when nothing
        // matches, and then the list is left unchanged.
        int a = -1;
        for (int i = 0; i < playerData.playerOilFields.Count; i++) {
            if (playerData.playerOilFields[i].oilFieldId == id) {
                a = i;
                break;
            }
        }
        if (a >= 0) {
            playerData.playerOilFields.Remove(playerData.playerOilFields[a]);
        }
    }

    //CreateVesselGraph
    private void NextAndPerviousInfoMiddleCheck()
    {
        // Buy popups use their own arrow pair, checked against the can-buy list; every other popup
        // type uses the info arrows.
        if (lastButtonType != InfoButtonType.buyVessel)
        {
            // The previous arrow hides only at index 0. The next arrow hides at the last index of
            // the list that matches the button type. For example, with 5 vessel icons, index 4
            // hides next.
            if (lastIndexButtonClicked == 0)
            {
                perviousButtonInfo.SetActive(false);
            }
            else
            {
                perviousButtonInfo.SetActive(true);
            }
            // For any type other than these three, the next arrow keeps whatever state it had
            // before.
            if (lastButtonType == InfoButtonType.VesselIcon)
            {
                if (lastIndexButtonClicked == listOfVesselIcon.Count - 1)
                {
                    nextButtonInfo.SetActive(false);
                }
                else
                {
                    nextButtonInfo.SetActive(true);
                }
            }
            else if (lastButtonType == InfoButtonType.VesselHasBought)
            {
                if (lastIndexButtonClicked == listOfVesselIconForHasbought.Count - 1)
                {
                    nextButtonInfo.SetActive(false);
                }
                else
                {
                    nextButtonInfo.SetActive(true);
                }
            }
            else if (lastButtonType == InfoButtonType.VesselHolder)
            {
                if (lastIndexButtonClicked == vhActive.Count - 1)
                {
                    nextButtonInfo.SetActive(false);
                }
                else
                {
                    nextButtonInfo.SetActive(true);
                }
            }
        }
        else
        {
            if (lastIndexButtonClicked == 0)
            {
                perviousButtonBuy.SetActive(false);
            }
            else
            {
                perviousButtonBuy.SetActive(true);
            }
            if (lastIndexButtonClicked == listOfVesselIconForCanBuy.Count - 1)
            {
                nextButtonBuy.SetActive(false);
            }
            else
            {
                nextButtonBuy.SetActive(true);
            }
        }
    }
	//CreateVesselGraph
    public void BuyOildontHaveEnoughtMoney() {
        // The active screen is checked in this order: map, then vessel section, then vessel buy.
        // The first match is recorded in screenStateBeforeIAP before it is hidden. If none of the
        // three is active, nothing changes and the popup stays open.
        if (mapGO.activeInHierarchy) {
            screenStateBeforeIAP = ScreenState.MapScreen;
            PopUpDontHaveEnoghtMoney.SetActive(false);
            mapGO.SetActive(false);
            mapGoUI.SetActive(false);
            iapScreen.SetActive(true);
            PopupOpen = false;
            blackBG.enabled = false;
        }
        else if (vesselSectionScreen.activeInHierarchy) {
            screenStateBeforeIAP = ScreenState.VesselSectionScreen;
            PopUpDontHaveEnoghtMoney.SetActive(false);
            vesselSectionScreen.SetActive(false);
            iapScreen.SetActive(true);
            PopupOpen = false;
            blackBG.enabled = false;
        }
        else if (vesselBuyScreen.activeInHierarchy) { 
            screenStateBeforeIAP = ScreenState.VesselBuyScreen;
            PopUpDontHaveEnoghtMoney.SetActive(false);
            vesselBuyScreen.SetActive(false);
            iapScreen.SetActive(true);
            PopupOpen = false;
            blackBG.enabled = false;
        }
    }
}
