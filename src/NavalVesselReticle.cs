/*
 * Positions and styles one on-screen marker for a naval vessel, made of a triangle, a health bar
 * with background, three sonar-state icons and an optional player-name label. UpdateReticle is
 * meant to be called repeatedly with a reticle type, local position and sonar state. It moves the
 * holder on every call, but switches sprites on or off only when the type or sonar state has
 * changed. It also eases a 0–1 size modifier up while targeting and down otherwise, and
 * UpdateSpriteSizes turns that modifier into widths, heights and offsets. RefreshColour and
 * UpdateHealth read the linked vessel, so linkedNavalVessel must be assigned before any of these
 * run.
 */
using UnityEngine;
using System;

public class NavalVesselReticle : MonoBehaviour
{
    public Transform thisTransform;
    public Transform vesselReticleHolder;
    public Transform healthBarHolder;
    public UISprite vesselTriangle;
    public UISprite vesselHealth;
    public UISprite vesselHealthBG;
    public Transform sonarStateHolder;
    public UISprite sonarStateSearching;
    public UISprite sonarStateAlert;
    public UISprite sonarStateHunting;
    public UILabel mpPlayerName;
    [HideInInspector]
    public NavalVesselControl linkedNavalVessel;
    [HideInInspector]
    public ReticleType currentIndicatorType;
    [HideInInspector]
    public bool isShortVessel;
    private Color currentColour;
    /// <summary>
    /// Blend factor from the minimum sizes (0) to the maximum sizes (1); it starts at 0, so sprites
    /// keep their authored sizes until the first VesselTargeting call makes it rise.
    /// </summary>
    private float sonarSpriteSizeModifier;
    /// <summary>
    /// Becomes true once the name label has been written, which stops UpdateReticle from looking up
    /// the owner again.
    /// </summary>
    private bool mpPlayerNameSet;
    private NavalVesselSonarState currentSonarState;
    private static int vesselHealthMaxWidth = 100;
    private static int vesselHealthMinWidth = 50;
    private static int vesselHealthShortMaxHeight = 25;
    /// <summary>
    /// At modifier 0 the lerp gives 12.5, and Mathf.RoundToInt rounds that half to even, so the
    /// short bar's height is 12 rather than 13.
    /// </summary>
    private static float vesselHealthShortMinHeight = 12.5f;
    private static int vesselHealthMaxHeight = 50;
    private static int vesselHealthMinHeight = 25;
    /// <summary>
    /// Minimum and maximum are both 25, so the health bar holder stays at y = 25 whatever the
    /// modifier.
    /// </summary>
    private static int healthBarHolderMinYPosition = 25;
    private static int healthBarHolderMaxYPosition = 25;
    private static int sonarSpritesMaxSize = 32;
    private static int sonarSpritesMinSize = 16;

    public void RefreshColour()
    {
        // With no current vessel, nothing is compared and the previous colour stays.
        if (NavalVesselControl.currentNavalVessel != null)
        {
            SetReticleColour(NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel));
        }
    }

    public void UpdateHealth()
    {
        // Clamp01 keeps the fill in 0..1, so a current value above the maximum shows a full bar
        // and a negative one shows an empty bar.
        vesselHealth.fillAmount = Mathf.Clamp01(linkedNavalVessel.currentHealth / linkedNavalVessel.health);
    }

    public void UpdateReticle(ReticleType newReticleType, Vector3 reticlePosition, NavalVesselSonarState navalVesselSonarState)
    {
        if (!mpPlayerNameSet && mpPlayerName != null)
        {
            SetMPPlayerNameFromOwner();
        }

        vesselReticleHolder.localPosition = reticlePosition;
        // Visibility is rewritten only when something changed. The position above is still updated
        // on every call.
        if (newReticleType != currentIndicatorType || currentSonarState != navalVesselSonarState)
        {
            currentIndicatorType = newReticleType;
            currentSonarState = navalVesselSonarState;
            // A reticle type not handled below is still recorded, but it leaves sprite visibility
            // as it was.
            switch (newReticleType)
            {
                case ReticleType.Disabled:
                    vesselTriangle.enabled = false;
                    vesselHealth.enabled = false;
                    vesselHealthBG.enabled = false;
                    sonarStateSearching.enabled = false;
                    sonarStateAlert.enabled = false;
                    sonarStateHunting.enabled = false;
                    if (mpPlayerName != null)
                    {
                        mpPlayerName.enabled = false;
                    }
                    break;
                case ReticleType.VesselTargeting:
                // Both types show the same sprites. They differ only in the size easing further
                // down, where only VesselTargeting grows the sprites.
                case ReticleType.JustHealth:
                    vesselTriangle.enabled = true;
                    vesselHealth.enabled = true;
                    vesselHealthBG.enabled = true;
                    if (mpPlayerName != null)
                    {
                        mpPlayerName.enabled = true;
                    }
                    switch (navalVesselSonarState)
                    {
                        case NavalVesselSonarState.Searching:
                            sonarStateSearching.enabled = true;
                            sonarStateAlert.enabled = false;
                            sonarStateHunting.enabled = false;
                            break;
                        case NavalVesselSonarState.Alert:
                            sonarStateSearching.enabled = false;
                            sonarStateAlert.enabled = true;
                            sonarStateHunting.enabled = false;
                            break;
                        case NavalVesselSonarState.Hunting:
                            sonarStateSearching.enabled = false;
                            sonarStateAlert.enabled = false;
                            sonarStateHunting.enabled = true;
                            break;
                        case NavalVesselSonarState.Disabled:
                            sonarStateSearching.enabled = false;
                            sonarStateAlert.enabled = false;
                            sonarStateHunting.enabled = false;
                            break;
                    }
                    break;
            }
        }
        // The modifier moves 3 units per unscaled second, so a full grow or shrink takes about a
        // third of a second, even while game time is slowed or paused. At 60 fps each step is
        // about 0.05, or roughly 20 frames.
        if (currentIndicatorType == ReticleType.VesselTargeting)
        {
            // Once the modifier reaches its limit, resizing stops, so sizes are not rewritten
            // every frame.
            if (sonarSpriteSizeModifier < 1f)
            {
                sonarSpriteSizeModifier = Mathf.Clamp01(sonarSpriteSizeModifier + Time.unscaledDeltaTime * 3f);
                UpdateSpriteSizes(sonarSpriteSizeModifier);
            }
        }
        else if (sonarSpriteSizeModifier > 0f)
        {
            sonarSpriteSizeModifier = Mathf.Clamp01(sonarSpriteSizeModifier - Time.unscaledDeltaTime * 3f);
            UpdateSpriteSizes(sonarSpriteSizeModifier);
        }
    }

    private void SetReticleColour(bool canAttack)
    {
        if (canAttack)
        {
            SetColour(GlobalVars.enemyReticleColour);
        }
        else
        {
            SetColour(GlobalVars.friendlyReticleColour);
        }
    }

    private void SetColour(Color newReticleColour)
    {
        // Writes go to the sprites only when the colour actually differs, so repeated
        // RefreshColour calls cost little.
        if (this.currentColour != newReticleColour)
        {
            this.currentColour = newReticleColour;
            vesselTriangle.color = newReticleColour;
            vesselHealth.color = newReticleColour;
            vesselHealthBG.color = newReticleColour;
            sonarStateSearching.color = newReticleColour;
            sonarStateAlert.color = newReticleColour;
            sonarStateHunting.color = newReticleColour;
            if (mpPlayerName != null)
            {
                mpPlayerName.color = newReticleColour;
            }
        }
    }

    private void SetMPPlayerNameFromOwner()
    {
        // If there is no Photon view or owner yet, the flag stays false and the lookup is tried
        // again on the next UpdateReticle.
        if (linkedNavalVessel.mpNavalVesselControl.photonView != null && linkedNavalVessel.mpNavalVesselControl.photonView.owner != null)
        {
            UpdateMPPlayerName(linkedNavalVessel.mpNavalVesselControl.photonView.owner.NickName);
        }
    }

    /// <summary>
    /// Callers may also set the name directly. Doing so sets the flag, so the owner lookup is
    /// skipped later. If there is no label, the flag stays false.
    /// </summary>
    public void UpdateMPPlayerName(string playerName)
    {
        if (mpPlayerName != null)
        {
            mpPlayerNameSet = true;
            mpPlayerName.text = playerName.Trim();
        }
    }

    public void UpdateSpriteSizes(float modifier)
    {
        // Example: at modifier 0.5, the health widths are 75 and the sonar icon widths are 24.
        vesselHealth.width = Mathf.RoundToInt(Mathf.Lerp(vesselHealthMinWidth, vesselHealthMaxWidth, modifier));
        vesselHealthBG.width = Mathf.RoundToInt(Mathf.Lerp(vesselHealthMinWidth, vesselHealthMaxWidth, modifier));
        sonarStateSearching.width = Mathf.RoundToInt(Mathf.Lerp(sonarSpritesMinSize, sonarSpritesMaxSize, modifier));
        sonarStateAlert.width = Mathf.RoundToInt(Mathf.Lerp(sonarSpritesMinSize, sonarSpritesMaxSize, modifier));
        sonarStateHunting.width = Mathf.RoundToInt(Mathf.Lerp(sonarSpritesMinSize, sonarSpritesMaxSize, modifier));
        healthBarHolder.localPosition = GlobalVars.localV3Up * Mathf.Lerp(healthBarHolderMinYPosition, healthBarHolderMaxYPosition, modifier);
        // Short vessels use a bar half the usual height. In both branches the sonar holder moves
        // from 42.5 to 55 as the modifier goes from 0 to 1.
        if (isShortVessel)
        {
            vesselHealth.height = Mathf.RoundToInt(Mathf.Lerp(vesselHealthShortMinHeight, vesselHealthShortMaxHeight, modifier));
            vesselHealthBG.height = Mathf.RoundToInt(Mathf.Lerp(vesselHealthShortMinHeight, vesselHealthShortMaxHeight, modifier));
            sonarStateHolder.localPosition = GlobalVars.localV3Up * Mathf.Lerp(42.5f, 55f, modifier);
        }
        else
        {
            vesselHealth.height = Mathf.RoundToInt(Mathf.Lerp(vesselHealthMinHeight, vesselHealthMaxHeight, modifier));
            vesselHealthBG.height = Mathf.RoundToInt(Mathf.Lerp(vesselHealthMinHeight, vesselHealthMaxHeight, modifier));
            sonarStateHolder.localPosition = GlobalVars.localV3Up * Mathf.Lerp(42.5f, 55f, modifier);
        }
    }
}
