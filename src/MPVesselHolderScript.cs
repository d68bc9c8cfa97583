/*
 * Drives one vessel slot in a menu list. The Update methods load a vessel class and an oil figure
 * into the slot's icon and label. The Select and Remove methods switch the slot's background and
 * remove button, then report the slot to the menu controller. The ShowInfo methods open the vessel
 * info popup. The shared state is currentVesselClass: every Update method writes it and every
 * ShowInfo method reads it, so a slot should be updated before its info is opened. The numbered
 * variants of each method differ only in which way they set the two UI flags, in the sprite-name
 * prefix, or in the popup arguments.
 */
using UnityEngine;

public class MPVesselHolderScript : MonoBehaviour
{

	/// <summary>
	/// Menu controller that receives the selection and removal events. It must be assigned on the
	/// component, because the Select and Remove methods call it directly, while the ShowInfo
	/// methods go through the static MainMenuControl.control instead.
	/// </summary>
	public MainMenuControl mmc;
	/// <summary>
	/// Written by every Update method and read by every ShowInfo method; until an Update runs, it
	/// holds the field's default value and the popup would open for that value.
	/// </summary>
	public VesselClass currentVesselClass;
	/// <summary>
	/// Its spriteName is rebuilt on each Update as a fixed prefix followed by the string form of
	/// the vessel class.
	/// </summary>
	public UISprite icon;
	public UISprite tierSprite;
	public UILabel oilRequiredLabel;
	/// <summary>
	/// Shown or hidden as a whole object; the Update methods call SetActive on it directly, while
	/// the Select and Remove methods go through NGUITools.SetActive.
	/// </summary>
	public GameObject removeButtonHolder;
	/// <summary>
	/// Toggled through the component's enabled flag rather than deactivated, so only the sprite's
	/// drawing changes while its GameObject stays active.
	/// </summary>
	public UISprite notSelectedBG;

	/// <summary>
	/// Opens the info popup for the stored class with the VesselIcon button type and 1 as the last
	/// argument; the other ShowInfo variants differ only in these two arguments.
	/// </summary>
	public void ShowInfoVariant1 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.VesselIcon, 1);
	}

	public void ShowInfoVariant2 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.None, 0);
	}

	/// <summary>
	/// Hides the background and shows the remove button before passing this holder to the
	/// controller; through that reference the controller can reach public fields such as
	/// currentVesselClass.
	/// </summary>
	public void SelectHolderVariant1 ()
	{
		notSelectedBG.enabled = false;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderSelected (this);
	}

	/// <summary>
	/// Makes the same visual change as SelectHolderVariant1, but reports a removal to the
	/// controller instead of a selection.
	/// </summary>
	public void RemoveVesselVariant1 ()
	{
		notSelectedBG.enabled = false;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderRemovedVessel (this);
	}

	public void ShowInfoVariant3 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.None, 0);
	}

	public void SelectHolderVariant2 ()
	{
		notSelectedBG.enabled = true;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderSelected (this);
	}

	public void SelectHolderVariant3 ()
	{
		notSelectedBG.enabled = true;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderSelected (this);
	}

	/// <summary>
	/// Stores the class, puts the slot back in its unselected look (background on, remove button
	/// hidden) and rebuilds the icon and the oil label; for example, an oilRequired of 250 becomes
	/// the label text 250.
	/// </summary>
	public void UpdateVesselVariant1 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = true;
		removeButtonHolder.SetActive (false);
		// The sprite name is this fixed prefix joined directly to the class's string form, with no
		// separator, so the atlas needs a sprite under exactly that combined name for the icon to
		// show it.
		icon.spriteName = "WaterSurfaceIndicatorLayer" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void UpdateVesselVariant2 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = true;
		removeButtonHolder.SetActive (false);
		icon.spriteName = "//" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	/// <summary>
	/// Unlike Variant1 and Variant2, this leaves the slot in the look SelectHolderVariant1 gives:
	/// background off and remove button shown.
	/// </summary>
	public void UpdateVesselVariant3 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = false;
		removeButtonHolder.SetActive (true);
		icon.spriteName = " mb" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void ShowInfoVariant4 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.VesselIcon, 1);
	}

	/// <summary>
	/// Sets the unselected look (background on, remove button hidden) but still reports a selection
	/// rather than a removal.
	/// </summary>
	public void SelectHolderVariant4 ()
	{
		notSelectedBG.enabled = true;
		NGUITools.SetActive (removeButtonHolder, false);
		mmc.VesselHolderSelected (this);
	}

	/// <summary>
	/// Mixed state: the background stays on and the remove button is also shown.
	/// </summary>
	public void UpdateVesselVariant4 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = true;
		removeButtonHolder.SetActive (true);
		icon.spriteName = "320" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void SelectHolderVariant5 ()
	{
		notSelectedBG.enabled = false;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderSelected (this);
	}

	public void SelectHolderVariant6 ()
	{
		notSelectedBG.enabled = true;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderSelected (this);
	}

	/// <summary>
	/// Ends in the same flag state as UpdateVesselAndOilRequirement; only the sprite-name prefix
	/// differs.
	/// </summary>
	public void UpdateVesselVariant5 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = false;
		removeButtonHolder.SetActive (true);
		icon.spriteName = "ar" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void ShowInfoVariant5 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.VesselIcon, 1);
	}

	public void ShowInfoVariant6 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.None, 0);
	}

	public void ShowInfoVariant7 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.VesselIcon, 1);
	}

	public void SelectHolderVariant7 ()
	{
		notSelectedBG.enabled = true;
		NGUITools.SetActive (removeButtonHolder, false);
		mmc.VesselHolderSelected (this);
	}

	/// <summary>
	/// Same flag state as Variant3 (background off, remove button shown); only the prefix differs.
	/// </summary>
	public void UpdateVesselVariant6 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = false;
		removeButtonHolder.SetActive (true);
		icon.spriteName = "PublishMessage parameters must be non-null and not empty." + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	/// <summary>
	/// Passes VesselIcon with 0, whereas ShowInfoVariant1 passes the same button type with 1.
	/// </summary>
	public void ShowInfoVariant8 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void ShowInfoVariant9 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void ShowInfoVariant10 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.None, 0);
	}

	public void UpdateVesselVariant7 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = true;
		removeButtonHolder.SetActive (false);
		icon.spriteName = "EditorOnly" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void UpdateVesselVariant8 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = true;
		removeButtonHolder.SetActive (false);
		icon.spriteName = "French/Switzerland" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void ShowInfoVariant11 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.None, 0);
	}

	public void SelectHolderVariant8 ()
	{
		notSelectedBG.enabled = false;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderSelected (this);
	}

	public void ShowInfoVariant12 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.None, 0);
	}

	/// <summary>
	/// Same effect as RemoveVesselVariant1: background off, remove button shown, then a removal is
	/// reported.
	/// </summary>
	public void RemoveVesselVariant2 ()
	{
		notSelectedBG.enabled = false;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderRemovedVessel (this);
	}

	public void SelectHolderVariant9 ()
	{
		notSelectedBG.enabled = true;
		NGUITools.SetActive (removeButtonHolder, false);
		mmc.VesselHolderSelected (this);
	}

	public void SelectHolderVariant10 ()
	{
		notSelectedBG.enabled = true;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderSelected (this);
	}

	public void ShowInfoVariant13 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.VesselIcon, 0);
	}

	/// <summary>
	/// Background on with the remove button shown, the same mixed state as Variant4.
	/// </summary>
	public void UpdateVesselVariant9 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = true;
		removeButtonHolder.SetActive (true);
		icon.spriteName = "spawn_smoke" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	/// <summary>
	/// Both flags off: no background and no remove button.
	/// </summary>
	public void UpdateVesselVariant10 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = false;
		removeButtonHolder.SetActive (false);
		icon.spriteName = "offline room" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void UpdateVesselVariant11 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = true;
		removeButtonHolder.SetActive (false);
		icon.spriteName = "0.000" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void SelectHolderVariant11 ()
	{
		notSelectedBG.enabled = false;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderSelected (this);
	}

	/// <summary>
	/// Both flags off, as in Variant10.
	/// </summary>
	public void UpdateVesselVariant12 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = false;
		removeButtonHolder.SetActive (false);
		icon.spriteName = "ga" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void ShowInfoVariant14 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.VesselIcon, 1);
	}

	/// <summary>
	/// Passes InfoButtonType.None and 0, the same arguments as several numbered variants such as
	/// ShowInfoVariant2.
	/// </summary>
	public void ShowInfo ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.None, 0);
	}

	public void ShowInfoVariant15 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.None, 0);
	}

	/// <summary>
	/// Puts the slot back in its unselected look (background on, remove button hidden) before the
	/// controller is told about the removal.
	/// </summary>
	public void RemoveVesselFromSelection ()
	{
		notSelectedBG.enabled = true;
		NGUITools.SetActive (removeButtonHolder, false);
		mmc.VesselHolderRemovedVessel (this);
	}

	public void ShowInfoVariant16 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void ShowInfoVariant17 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void UpdateVesselVariant13 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = false;
		removeButtonHolder.SetActive (true);
		icon.spriteName = "BuyTankerOfOil Button Clicked" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void UpdateVesselVariant14 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = false;
		removeButtonHolder.SetActive (true);
		icon.spriteName = "<!-Missing Translation [{0}]-!>" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	/// <summary>
	/// Worked example: if vesselCategory's string form is A and oilRequired is 120, the sprite
	/// becomes Icon_A and the label reads 120. The slot is left with the background off and the
	/// remove button shown.
	/// </summary>
	public void UpdateVesselAndOilRequirement (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = false;
		removeButtonHolder.SetActive (true);
		icon.spriteName = "Icon_" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void UpdateVesselVariant15 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = true;
		removeButtonHolder.SetActive (false);
		icon.spriteName = "Physics Box" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void SelectHolderVariant12 ()
	{
		notSelectedBG.enabled = false;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderSelected (this);
	}

	/// <summary>
	/// Same mixed state as Variant4 and Variant9: background on, remove button shown.
	/// </summary>
	public void UpdateVesselVariant16 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = true;
		removeButtonHolder.SetActive (true);
		icon.spriteName = "No Saved Games Found" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void UpdateVesselVariant17 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = false;
		removeButtonHolder.SetActive (true);
		icon.spriteName = "GameSpeed2x" + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	public void SelectHolderVariant13 ()
	{
		notSelectedBG.enabled = false;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderSelected (this);
	}

	public void ShowInfoVariant18 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (currentVesselClass, InfoButtonType.VesselIcon, 1);
	}

	/// <summary>
	/// Reports a removal but leaves the background on and the remove button shown.
	/// </summary>
	public void RemoveVesselVariant3 ()
	{
		notSelectedBG.enabled = true;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderRemovedVessel (this);
	}

	public void SelectHolderVariant14 ()
	{
		notSelectedBG.enabled = true;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderSelected (this);
	}

	/// <summary>
	/// Background off and remove button on, matching UpdateVesselAndOilRequirement except for the
	/// prefix.
	/// </summary>
	public void UpdateVesselVariant18 (VesselClass vesselCategory, int oilRequired)
	{
		currentVesselClass = vesselCategory;
		notSelectedBG.enabled = false;
		removeButtonHolder.SetActive (true);
		icon.spriteName = "'." + vesselCategory.ToString ();
		oilRequiredLabel.text = oilRequired.ToString ();
	}

	/// <summary>
	/// Same effect as RemoveVesselVariant3.
	/// </summary>
	public void RemoveVesselVariant4 ()
	{
		notSelectedBG.enabled = true;
		NGUITools.SetActive (removeButtonHolder, true);
		mmc.VesselHolderRemovedVessel (this);
	}
}
