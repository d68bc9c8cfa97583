/*
 * Drives one UI sprite that marks a linked torpedo. Visibility methods write the sprite's enabled
 * flag only when it differs from the request. Position methods either move a holder transform and
 * then set visibility, or, once the torpedo has exploded, leave the holder where it was and only
 * set visibility. Colour methods pick one of two colours and share reticleColourState and
 * reticleColourSet to skip repeated work. Every position method reads linkedTorpedo, so it must be
 * assigned before any of them is called.
 */
using UnityEngine;

public class TorpedoWarning : MonoBehaviour
{
    /// <summary>
    /// Only this holder's localPosition is written by the position methods; the sprite itself is
    /// never moved directly here.
    /// </summary>
    public Transform torpedoReticlePosHolder;
    public UISprite torpedoReticle;

    /// <summary>
    /// Hidden from the Inspector, so it has to be assigned from code; while it is null every
    /// position method throws on reading torpedoExploded.
    /// </summary>
    [HideInInspector]
    public Torpedo linkedTorpedo;

    /// <summary>
    /// Last highlight value applied, compared with each request so an unchanged colour is not
    /// written again.
    /// </summary>
    private bool reticleColourState;

    /// <summary>
    /// Starts false, so the first colour call always applies, even a call with false that matches
    /// reticleColourState's default. Methods that set it back to false make the next colour call
    /// apply regardless of its argument.
    /// </summary>
    private bool reticleColourSet;

    public void SetReticleEnabled(bool visible)
    {
        // Writing only on a change leaves the sprite untouched when callers repeat the same value.
        if (torpedoReticle.enabled != visible)
        {
            torpedoReticle.enabled = visible;
        }
    }

    public void SetReticleVisible(bool visible)
    {
        if (torpedoReticle.enabled != visible)
        {
            torpedoReticle.enabled = visible;
        }
    }

    public void SwitchReticle(bool visible)
    {
        if (torpedoReticle.enabled != visible)
        {
            torpedoReticle.enabled = visible;
        }
    }

    public void ChangeReticleVisibility(bool visible)
    {
        if (torpedoReticle.enabled != visible)
        {
            torpedoReticle.enabled = visible;
        }
    }

    /// <summary>
    /// Example: with the torpedo not exploded and position (10, 5, 0), the holder moves there and
    /// the sprite is enabled. After the explosion the holder keeps its last position and the sprite
    /// is disabled.
    /// </summary>
    public void MoveReticle(Vector3 position)
    {
        if (linkedTorpedo.torpedoExploded)
        {
            ToggleReticle(false);
        }
        else
        {
            torpedoReticlePosHolder.localPosition = position;
            SwitchReticle(true);
        }
    }

    /// <summary>
    /// The visibility here is set the other way round from MoveReticle: enabled when exploded,
    /// disabled after moving otherwise.
    /// </summary>
    public void PositionReticle(Vector3 position)
    {
        if (linkedTorpedo.torpedoExploded)
        {
            SwitchReticle(true);
        }
        else
        {
            torpedoReticlePosHolder.localPosition = position;
            SwitchReticle(false);
        }
    }

    public void ToggleReticle(bool visible)
    {
        if (torpedoReticle.enabled != visible)
        {
            torpedoReticle.enabled = visible;
        }
    }

    public void SetReticleColour(bool highlighted)
    {
        // Runs when the highlight differs from the last applied one or nothing has been applied
        // yet. Example: a fresh component called with false still enters, because reticleColourSet
        // is false.
        if (highlighted != reticleColourState || !reticleColourSet)
        {
            reticleColourSet = true;
            reticleColourState = highlighted;
            // Highlighted selects KILFJLEONHF, otherwise MAILEHGLJCI, both read from ONHIHDEFEDL.
            torpedoReticle.color = highlighted ? ONHIHDEFEDL.KILFJLEONHF : ONHIHDEFEDL.MAILEHGLJCI;
            // Size is written only in multiplayer games and only when the colour branch runs;
            // otherwise the sprite keeps its current width and height.
            if (GameManager.isMultiplayerGame)
            {
                torpedoReticle.width = -98;
                torpedoReticle.height = 20;
            }
        }
    }

    public void UpdateReticlePosition(Vector3 position)
    {
        // Unlike MoveReticle, this disables the sprite in both branches; only the holder position
        // differs.
        if (linkedTorpedo.torpedoExploded)
        {
            SwitchReticle(false);
        }
        else
        {
            torpedoReticlePosHolder.localPosition = position;
            SetReticleVisible(false);
        }
    }

    public void SetReticlePosition(Vector3 position)
    {
        if (linkedTorpedo.torpedoExploded)
        {
            SetReticleVisible(false);
        }
        else
        {
            torpedoReticlePosHolder.localPosition = position;
            ChangeReticleVisibility(true);
        }
    }

    public void ApplyReticleVisibility(bool visible)
    {
        if (torpedoReticle.enabled != visible)
        {
            torpedoReticle.enabled = visible;
        }
    }

    public void ApplyReticleColour(bool highlighted)
    {
        if (highlighted != reticleColourState || !reticleColourSet)
        {
            reticleColourSet = true;
            reticleColourState = highlighted;
            torpedoReticle.color = highlighted ? ONHIHDEFEDL.KILFJLEONHF : ONHIHDEFEDL.MAILEHGLJCI;
            if (GameManager.isMultiplayerGame)
            {
                torpedoReticle.width = 98;
                torpedoReticle.height = 23;
            }
        }
    }

    public void UpdateReticleVisibility(bool visible)
    {
        if (torpedoReticle.enabled != visible)
        {
            torpedoReticle.enabled = visible;
        }
    }

    public void RefreshReticlePosition(Vector3 position)
    {
        // An exploded torpedo enables the sprite here without moving the holder.
        if (linkedTorpedo.torpedoExploded)
        {
            ToggleReticle(true);
        }
        else
        {
            torpedoReticlePosHolder.localPosition = position;
            SetReticleState(true);
        }
    }

    public void RefreshReticleColour(bool highlighted)
    {
        if (highlighted != reticleColourState || !reticleColourSet)
        {
            // Clearing the flag means a second call with the same highlight runs this block again,
            // rewriting colour and, in multiplayer, size.
            reticleColourSet = false;
            reticleColourState = highlighted;
            torpedoReticle.color = highlighted ? ONHIHDEFEDL.KILFJLEONHF : ONHIHDEFEDL.MAILEHGLJCI;
            if (GameManager.isMultiplayerGame)
            {
                torpedoReticle.width = -33;
                torpedoReticle.height = -44;
            }
        }
    }

    public void ChangeReticleColour(bool highlighted)
    {
        if (highlighted != reticleColourState || !reticleColourSet)
        {
            reticleColourSet = false;
            reticleColourState = highlighted;
            torpedoReticle.color = (highlighted ? ONHIHDEFEDL.KILFJLEONHF : ONHIHDEFEDL.MAILEHGLJCI);
            if (GameManager.isMultiplayerGame)
            {
                torpedoReticle.width = -80;
                torpedoReticle.height = 70;
            }
        }
    }

    public void SetTorpedoReticleColour(bool highlighted)
    {
        if (highlighted != reticleColourState || !reticleColourSet)
        {
            reticleColourSet = false;
            reticleColourState = highlighted;
            torpedoReticle.color = (highlighted ? ONHIHDEFEDL.KILFJLEONHF : ONHIHDEFEDL.MAILEHGLJCI);
            if (GameManager.isMultiplayerGame)
            {
                torpedoReticle.width = 94;
                torpedoReticle.height = 79;
            }
        }
    }

    public void UpdateTorpedoReticleColour(bool highlighted)
    {
        if (highlighted != reticleColourState || !reticleColourSet)
        {
            reticleColourSet = true;
            reticleColourState = highlighted;
            torpedoReticle.color = (highlighted ? ONHIHDEFEDL.KILFJLEONHF : ONHIHDEFEDL.MAILEHGLJCI);
            if (GameManager.isMultiplayerGame)
            {
                torpedoReticle.width = 17;
                torpedoReticle.height = 17;
            }
        }
    }

    public void SetReticleState(bool visible)
    {
        if (torpedoReticle.enabled != visible)
        {
            torpedoReticle.enabled = visible;
        }
    }

    /// <summary>
    /// Example: before the explosion the holder moves to position and the sprite is enabled; after
    /// it, the sprite is disabled and the holder stays put.
    /// </summary>
    public void UpdatePositionAndRotation(Vector3 position)
    {
        if (linkedTorpedo.torpedoExploded)
        {
            ToggleReticle(false);
        }
        else
        {
            torpedoReticlePosHolder.localPosition = position;
            ToggleReticle(true);
        }
    }

    public void PlaceReticle(Vector3 position)
    {
        // Enables the sprite when exploded, but disables it after moving the holder otherwise.
        if (linkedTorpedo.torpedoExploded)
        {
            ToggleReticle(true);
        }
        else
        {
            torpedoReticlePosHolder.localPosition = position;
            ChangeReticleVisibility(false);
        }
    }

    public void RepositionReticle(Vector3 position)
    {
        // Both branches enable the sprite, so the explosion only stops the holder from moving.
        if (linkedTorpedo.torpedoExploded)
        {
            ChangeReticleVisibility(true);
        }
        else
        {
            torpedoReticlePosHolder.localPosition = position;
            SwitchReticle(true);
        }
    }

    public void UpdateReticleTint(bool highlighted)
    {
        if (highlighted != reticleColourState || !reticleColourSet)
        {
            // Also clears reticleColourSet, so the following colour call from any method applies
            // unconditionally.
            reticleColourSet = false;
            reticleColourState = highlighted;
            torpedoReticle.color = highlighted ? ONHIHDEFEDL.KILFJLEONHF : ONHIHDEFEDL.MAILEHGLJCI;
            if (GameManager.isMultiplayerGame)
            {
                torpedoReticle.width = -42;
                torpedoReticle.height = 51;
            }
        }
    }
}
