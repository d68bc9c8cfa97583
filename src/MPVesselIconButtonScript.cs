/*
 * Shows a fixed vessel class as a clickable icon with its oil cost. The cost label is filled once
 * at start-up from the static menu controller, and each ShowInfo method opens that controller's
 * info popup for the same class. The class is set on the component and never changed here, so the
 * label and the popup stay tied to one class.
 */
using UnityEngine;

public class MPVesselIconButtonScript : MonoBehaviour
{

	/// <summary>
	/// Set on the component; Start reads it once for the cost label, and every ShowInfo method
	/// passes it to the popup.
	/// </summary>
	public VesselClass vesselClass;
	public UILabel oilCostLabel;
	public UISprite vesselIcon;
	public GameObject vesselIconGameObject;

	/// <summary>
	/// Each ShowInfo method opens the info popup for vesselClass; the variants differ only in the
	/// button type (None or VesselIcon) and in the trailing integer (0 or 1).
	/// </summary>
	public void ShowInfoVariant1 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 1);
	}

	public void ShowInfoVariant2 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 0);
	}

	public void ShowInfoVariant3 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void ShowInfoVariant4 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 1);
	}

	public void ShowInfoVariant5 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 0);
	}

	public void ShowInfoVariant6 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 1);
	}

	public void ShowInfoVariant7 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void ShowInfoVariant8 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 1);
	}

	public void ShowInfoVariant9 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 0);
	}

	public void ShowInfoVariant10 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 0);
	}

	public void ShowInfoVariant11 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 1);
	}

	public void ShowInfoVariant12 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 0);
	}

	public void ShowInfoVariant13 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void ShowInfoVariant14 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 0);
	}

	public void ShowInfoVariant15 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 1);
	}

	public void ShowInfoVariant16 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void ShowInfoVariant17 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 1);
	}

	/// <summary>
	/// Passes None and 0, the same arguments as ShowInfoVariant2 and several others.
	/// </summary>
	public void ShowInfo ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 0);
	}

	public void ShowInfoVariant18 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void ShowInfoVariant19 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void ShowInfoVariant20 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 0);
	}

	public void ShowInfoVariant21 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 1);
	}

	/// <summary>
	/// Unity runs Start once, before this component's first frame update and only while it is
	/// enabled; MainMenuControl.control must already be set, or this call throws.
	/// </summary>
	void Start ()
	{
		// The cost is read only here, so changing vesselClass later does not refresh the label,
		// although later ShowInfo calls would use the new class.
		oilCostLabel.text = MainMenuControl.control.GetMultiplayerOilCostForThisVessel (vesselClass).ToString ();
	}

	public void ShowInfoVariant22 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 1);
	}

	public void ShowInfoVariant23 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void ShowInfoVariant24 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 1);
	}

	public void ShowInfoVariant25 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 1);
	}

	public void ShowInfoVariant26 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void ShowInfoVariant27 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 0);
	}

	public void ShowInfoVariant28 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 0);
	}

	public void ShowInfoVariant29 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.None, 1);
	}

	public void ShowInfoVariant30 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 1);
	}

	/// <summary>
	/// Passes VesselIcon with 1, the same arguments as variants 6, 8, 17 and 30.
	/// </summary>
	public void ShowInfoVariant31 ()
	{
		MainMenuControl.control.OpenVesselInfoPopup (vesselClass, InfoButtonType.VesselIcon, 1);
	}
}
