using UnityEngine;

public class NavalVesselButton : MonoBehaviour {

	private static readonly float SPACING = 90f;	//The height of each button minus some spaxe between buttons

	public UISprite vesselIcon;		//Picture of the vessel

	public UISprite healthbar;		//Health status bar

	public Transform thisTransform;	//Face
	public Collider thisCollider;	//Hoverable

	[HideInInspector]
	public NavalVesselControl linkedNavalVessel;	//The naval vessel this button is associated with

	private int navalVesselNum;					//Index in the naval vessel list this belongs to (used to position it)
	private bool isActive;					//Whether or not this happens to be the naval vessel the local player is currently controlling
	private bool ignoreTaps;				//Whether or not the button is immobilized for the time being

	//Updates just the health bar display
	public void UpdateHealth(float barPercent) {

		healthbar.fillAmount = barPercent;
	}

	//Updates just the display of position
	public void JustUpdatePosition(int navalVesselNum) {

		// Buttons stack downward from -42.5, one SPACING apart: index 2 sits at -42.5 - 2 * 90 =
		// -222.5.
		thisTransform.localPosition = new Vector3(0f, -42.5f - navalVesselNum * SPACING, 0f);
	}

	//Updates both health bar and position
	public void UpdateButton(int navalVesselNum, bool isActive) {

		this.isActive = isActive;
		this.navalVesselNum = navalVesselNum;

		// A destroyed vessel's button keeps its last position and health fill; only its stored
		// index, active flag and scale change.
		if (!linkedNavalVessel.destroyed) {

			JustUpdatePosition (navalVesselNum);

			if (linkedNavalVessel) healthbar.fillAmount = linkedNavalVessel.currentHealth / linkedNavalVessel.health;
		}

		// The controlled vessel's button is drawn 15% larger than the base scale.
		thisTransform.localScale = FourPointTransform.SCALE * (isActive ? 1.15f : 1f);
	}

	//Makes ignoreTaps true/false
	public void IgnoreButtonTaps(bool amIgnoring) {

		ignoreTaps = amIgnoring;
	}

	//Switch to this naval vessel
	public void SwitchNavalVessel() {

		if (ignoreTaps) return;

		// Tapping the vessel already in play does nothing.
		if (!isActive) {

			GameManager.manager.SwitchNavalVessel(linkedNavalVessel);
		}
	}

	//Get info um for this vessel
	public void GetInfo() {

		if (ignoreTaps) return;

		if (!isActive) {

		}
	}
}
