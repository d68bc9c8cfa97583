/*
 * Shows a linked vessel as a sprite in the transform's local plane. Each position update also
 * re-tints it friendly or hostile relative to the current vessel. The tint is cached, so the
 * sprite colour is written only when it changes.
 */
using UnityEngine;

public class NavalVesselBlip : MonoBehaviour {

	public Transform thisTransform;
	public UISprite thisSprite;
	public NavalVesselControl linkedNavalVessel;

	private Color cachedColor;

	public void ToggleSprite(bool on)
	{
		// Writes only when the state differs, so repeated calls leave the sprite untouched.
		if (thisSprite.enabled != on)
			thisSprite.enabled = on;
	}


	public void UpdatePositionRotationAndScale(Vector3 position, float heading, bool showRanges, float circleRange)
	{
		// Rounds to whole pixels, e.g. 12.6 becomes 13; SetDirty then marks the sprite for redraw.
		thisSprite.height = Mathf.RoundToInt(circleRange);
		thisSprite.SetDirty();
		UpdatePositionAndRotation(position, heading);
	}

	public void UpdateSpriteAlpha(float alphaValue)
	{
		thisSprite.alpha = alphaValue;
	}

	public void RefreshColour()
	{
		// With no current vessel, the existing colour is kept.
		if (NavalVesselControl.currentNavalVessel != null)
			SetAllegianceColour(NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel));
	}

	public void UpdatePositionAndRotation(Vector3 position, float heading)
	{
		RefreshColour();
		ToggleSprite(true);
		// The position's x and z become local x and y; its y is used only as the z rotation below.
		thisTransform.localPosition = new Vector3(position.x, position.z, 0);
		thisTransform.localRotation = Quaternion.Euler(new Vector3(0, 0, -position.y));
		thisSprite.alpha = heading;
	}

	void SetColour(Color newcolour)
	{
		// cachedColor starts as transparent black, so any other first colour is applied.
		if (cachedColor != newcolour)
		{
			cachedColor = newcolour;
			thisSprite.color = newcolour;
		}
	}

	void SetAllegianceColour(bool myBool)
	{
		// A true result from the attack allegiance check means friendly.
		if (myBool)
			SetColour(Allegiances.Friendly);
		else
			SetColour(Allegiances.Hostile);

	}

}
