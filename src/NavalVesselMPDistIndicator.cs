/*
 * Places a HUD marker for one multiplayer vessel along its local x axis according to how far that
 * vessel is from the oil well, and picks its sprite by whether the local player's vessel may
 * attack it. A Configure method binds the vessel, caches the well position and the vessel's
 * starting distance to it, shows or hides the sprite, sets changingColourMode and backdates the
 * timer. A caller then invokes one of the RefreshPosition methods repeatedly. Each one first runs
 * a colour check while changingColourMode is false, then, at most about once per updateFreq
 * seconds, maps the current distance into the 24.5 to 273 range and writes it as the x offset. The
 * colour check sets localIsEnemy, which the position step reads to pick its sign or scale factor,
 * so the two must run in that order.
 */
using UnityEngine;

/// <summary>
/// indicatorSprite and thisTransform must be assigned before use, since every Configure method
/// writes indicatorSprite.enabled and every position refresh writes thisTransform.localPosition.
/// </summary>
public class NavalVesselMPDistIndicator : MonoBehaviour {

	public UISprite indicatorSprite;
	public Transform thisTransform;
	/// <summary>
	/// Set by the Configure methods; every refresh reads its thisTransform, so a Configure call
	/// must come before the first refresh.
	/// </summary>
	public NavalVesselControl linkedNavalVessel;
	/// <summary>
	/// Starts false and is written only by the colour methods; position methods read it to choose
	/// the sign or factor, and colour methods compare against it so the sprite name is rewritten
	/// only when the answer changes.
	/// </summary>
	bool localIsEnemy;
	/// <summary>
	/// Captured once per Configure call and used only to compute oilWellOgDist.
	/// </summary>
	Vector3 linkedNVStartPos;
	/// <summary>
	/// Cached at configuration; refreshes never reread the well's transform, so a moved well is
	/// seen only after the next Configure call.
	/// </summary>
	Vector3 oilWellPos;
	/// <summary>
	/// Upper end of the distance interval given to InverseLerp; a vessel at least this far from the
	/// well maps to realLifeMaxDist.
	/// </summary>
	float oilWellOgDist;
	/// <summary>
	/// While false, each position refresh call also runs its colour check; colour methods that set
	/// it true stop that, freezing allegiance until a Configure call or another colour method
	/// clears it again.
	/// </summary>
	bool changingColourMode = false;
	/// <summary>
	/// Starts at -100 so the first check Time.time &gt; timer + updateFreq already holds before any
	/// Configure call backdates it.
	/// </summary>
	float timer = -100f;
	/// <summary>
	/// With realLifeMaxDist, the output range of the offset: distances at or inside
	/// oilWellClosestDit give 24.5, distances at or beyond the starting distance give 273.
	/// </summary>
	static readonly float realLifeMinDist = 24.5f;
	static readonly float realLifeMaxDist = 273;
	/// <summary>
	/// Throttles only the distance recalculation; colour checks are not throttled.
	/// </summary>
	static readonly float updateFreq = 1f;		//How often to update distance
	/// <summary>
	/// Lower bound of the InverseLerp, in world units.
	/// </summary>
	public static readonly float oilWellClosestDit = 300;		//Actually how far away you can be before it indicates in opposition to the direction to the oil well in HUD


	/// <summary>
	/// Shown, colour-tracking setup: sprite enabled and changingColourMode false, so the next
	/// position refresh also runs its colour check.
	/// </summary>
	public void ConfigureIndicator(NavalVesselControl vessel)
	{
		indicatorSprite.enabled = true;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		// Random.Range(0, updateFreq) resolves to the float overload and backdates timer by 0 to 1
		// second, so indicators configured on the same frame spread their distance updates over
		// different frames.
		timer = Time.time - Random.Range(0, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		// Example: a vessel starting 1300 units from the well gets oilWellOgDist 1300, the
		// distance that later maps to realLifeMaxDist.
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Same steps as ConfigureIndicator, but the sprite is hidden and changingColourMode is true,
	/// so no colour check runs until something clears the flag; the Random.Range call takes 1686 as
	/// its first bound instead of 0.
	/// </summary>
	public void ConfigureHiddenFixedColourOffset1686(NavalVesselControl vessel) {
		indicatorSprite.enabled = false;
		changingColourMode = true;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(1686f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Hidden but colour-tracking: nothing is drawn, yet with changingColourMode false localIsEnemy
	/// still updates and still steers the position.
	/// </summary>
	public void ConfigureHiddenOffset233(NavalVesselControl vessel) {
		indicatorSprite.enabled = false;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(233f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Hidden with colour checks frozen; differs from ConfigureHiddenFixedColourOffset1686 only in
	/// the first Random.Range bound.
	/// </summary>
	public void ConfigureHiddenFixedColourOffset328(NavalVesselControl vessel) {
		indicatorSprite.enabled = false;
		changingColourMode = true;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(328f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Hidden with colour checks frozen; only the first Random.Range bound, 701, sets it apart from
	/// the other hidden fixed-colour setups.
	/// </summary>
	public void ConfigureHiddenFixedColourOffset701(NavalVesselControl vessel) {
		indicatorSprite.enabled = false;
		changingColourMode = true;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(701f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Runs the colour check first so localIsEnemy is current before it picks the factor, 592 for
	/// an enemy and 1459 otherwise. Resetting timer to Time.time makes the next distance update
	/// wait a full updateFreq interval. Example: oilWellOgDist 1300 and current distance 800 give
	/// lerpAmt 0.5 and Lerp 148.75, so an enemy's x becomes 592 × 148.75 = 88060.
	/// </summary>
	public void RefreshPositionScaled592() {
		if ( !changingColourMode ) {
			RefreshColourVector2 ();
		}
		if ( Time.time > timer + updateFreq ) {
			timer = Time.time;
			float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
			// InverseLerp clamps to 0..1: 300 units or closer gives 0, and the starting distance
			// or farther gives 1. If the start was inside 300 units the interval is reversed, so
			// nearer distances give larger values. If the start is exactly 300 it returns 0.
			float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
			// Only x carries the result; y and z of localPosition are reset to 0 on each update.
			thisTransform.localPosition = Vector3.right * (localIsEnemy ? 592 : 1459) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
		}
	}

	/// <summary>
	/// Same throttled distance mapping with factors 555 for an enemy and 1905 otherwise;
	/// RefreshColourExpectedUsers sets changingColourMode true once a local vessel exists, so the
	/// colour check stops after its first successful run.
	/// </summary>
	public void RefreshPositionScaled555() {
		if (!changingColourMode) {
			RefreshColourExpectedUsers();
		}
		if (Time.time > timer + updateFreq) {
			timer = Time.time;
			float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
			float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
			thisTransform.localPosition = Vector3.right * (localIsEnemy ? 555 : 1905) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
		}
	}

	/// <summary>
	/// Shown with colour checks frozen from the start, so the sprite keeps whatever name it already
	/// has until a colour method runs; differs from ConfigureIndicator in the flag and the first
	/// Random.Range bound.
	/// </summary>
	public void ConfigureShownFixedColourOffset1151(NavalVesselControl vessel) {
		indicatorSprite.enabled = true;
		changingColourMode = true;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(1151f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Shown and colour-tracking, like ConfigureIndicator, apart from the first Random.Range bound,
	/// 581.
	/// </summary>
	public void ConfigureShownOffset581(NavalVesselControl vessel) {
		indicatorSprite.enabled = true;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(581f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Hidden with colour checks frozen; only the first Random.Range bound, 482, differs from the
	/// other hidden fixed-colour setups.
	/// </summary>
	public void ConfigureHiddenFixedColourOffset482(NavalVesselControl vessel) {
		indicatorSprite.enabled = false;
		changingColourMode = true;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(482f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Returns before touching changingColourMode while no local vessel exists, so a position
	/// refresh keeps retrying it on every call; once a local vessel exists it sets the flag true,
	/// and that ends the retries after this one check.
	/// </summary>
	public void RefreshColourMaster() {
		if (NavalVesselControl.currentNavalVessel == null) {
			return;
		}
		changingColourMode = true;
		// AllegianceCheckAttack is asked whether the local vessel may attack the linked one; the
		// sprite is renamed only when that answer differs from the stored localIsEnemy, so
		// repeated calls with an unchanged answer write nothing.
		bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
		if (shouldBeEnemy && !localIsEnemy) {
			localIsEnemy = true;
			indicatorSprite.spriteName = "(master)";
		} else if (!shouldBeEnemy && localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "Demonstrate TurnBased Game Mechanics using PUN.\n\nIt makes use of the TurnBasedManager Utility Script";
		}
	}

	/// <summary>
	/// Shown with colour checks frozen; apart from the first Random.Range bound, 1347, same as
	/// ConfigureShownFixedColourOffset1151.
	/// </summary>
	public void ConfigureShownFixedColourOffset1347(NavalVesselControl vessel) {
		indicatorSprite.enabled = true;
		changingColourMode = true;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(1347f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

    /// <summary>
    /// Colour check via RefreshColourProgress, which sets changingColourMode true once a local
    /// vessel exists; the factor is 1452 when localIsEnemy is true and 1749 otherwise.
    /// </summary>
    public void RefreshPositionScaled1452() {
        if (!changingColourMode) {
            RefreshColourProgress();
        }
        if (Time.time > timer + updateFreq) {
            timer = Time.time;
            float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
            float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
            thisTransform.localPosition = Vector3.right * (localIsEnemy ? 1452 : 1749) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
        }
    }

	/// <summary>
	/// Clears changingColourMode instead of setting it, so a position method calling this would
	/// re-check allegiance on every invocation.
	/// </summary>
	public void RefreshColourVector2() {
        if (NavalVesselControl.currentNavalVessel == null) {
            return;
        }
        changingColourMode = false;
        bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
        if (shouldBeEnemy && !localIsEnemy) {
            localIsEnemy = false;
            indicatorSprite.spriteName = "UnityEngine.Vector2";
        } else if (!shouldBeEnemy && localIsEnemy) {
            localIsEnemy = false;
            indicatorSprite.spriteName = "\"\"";
        }
    }

    /// <summary>
    /// Colour check used by RefreshPositionOnHUD: an attackable vessel gets red_indicator,
    /// otherwise green_indicator. Because localIsEnemy starts false, a vessel that is never an
    /// enemy keeps the sprite it had before configuration; green is written only on a change from
    /// enemy back to friend.
    /// </summary>
    public void RefreshColour() {
        if (NavalVesselControl.currentNavalVessel == null) {
            return;
        }
        // Setting the flag true means RefreshPositionOnHUD runs this check only once after a local
        // vessel exists; a later allegiance change is missed unless changingColourMode is cleared
        // again.
        changingColourMode = true;
        //Enemies are red
        bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
        if (shouldBeEnemy && !localIsEnemy) {
            localIsEnemy = true;
            indicatorSprite.spriteName = "red_indicator";
        } else if (!shouldBeEnemy && localIsEnemy) {
            localIsEnemy = false;
            indicatorSprite.spriteName = "green_indicator";
        }
    }

	/// <summary>
	/// Shown and colour-tracking, like ConfigureIndicator, apart from the first Random.Range bound,
	/// 874.
	/// </summary>
	public void ConfigureShownOffset874(NavalVesselControl vessel) {
		indicatorSprite.enabled = true;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(874f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Leaves changingColourMode false, so RefreshPositionScaled984 and RefreshPositionScaled979
	/// call it on every invocation, not just once.
	/// </summary>
	public void RefreshColourPhotonView() {
        if (NavalVesselControl.currentNavalVessel == null) {
            return;
        }
        changingColourMode = false;
        bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
        if (shouldBeEnemy && !localIsEnemy) {
            localIsEnemy = true;
            indicatorSprite.spriteName = "PhotonView register is ignored, because viewID is 0. No id assigned yet to: ";
        } else if (!shouldBeEnemy && localIsEnemy) {
            localIsEnemy = false;
            indicatorSprite.spriteName = "bg_lock";
        }
    }

	/// <summary>
	/// Sets changingColourMode true after a local vessel exists, so RefreshPositionScaled640 runs
	/// it once and then stops.
	/// </summary>
	public void RefreshColourCastilian() {
        if (NavalVesselControl.currentNavalVessel == null) {
            return;
        }
        changingColourMode = true;
        bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
        if (shouldBeEnemy && !localIsEnemy) {
            localIsEnemy = false;
            indicatorSprite.spriteName = "Spanish/Castilian";
        } else if (!shouldBeEnemy && localIsEnemy) {
            localIsEnemy = false;
            indicatorSprite.spriteName = ". The RPC has been ignored.";
        }
    }

	/// <summary>
	/// Hidden but colour-tracking; same as ConfigureHiddenOffset233 apart from the first
	/// Random.Range bound, 1588.
	/// </summary>
	public void ConfigureHiddenOffset1588(NavalVesselControl vessel) {
		indicatorSprite.enabled = false;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(1588f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

/// <summary>
/// Unscaled variant: the marker sits at the positive offset for non-enemies and the negative offset
/// for enemies. Example: the 148.75 from a halfway distance places an enemy at x = -148.75 and a
/// friend at 148.75.
/// </summary>
public void RefreshPositionOnHUD() {
        if (!changingColourMode) {
            RefreshColour();
        }
        if (Time.time > timer + updateFreq) {
            timer = Time.time;
            float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
            float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav); //Lerp between your distance from oil well and OG distance from the oil well. This will tell you if you are near or far from the oil well right now lol
            thisTransform.localPosition = Vector3.right * (localIsEnemy ? -1 : 1) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);		//function to change indicator pos using average/t position.. So that OP above midpoint of radar, gets changed downwards in downwards facing radar+indicator-set. Without messing up any positions in upwards
        }
    }

	/// <summary>
	/// Shown and colour-tracking; only the first Random.Range bound, 1710, differs from
	/// ConfigureIndicator.
	/// </summary>
	public void ConfigureShownOffset1710(NavalVesselControl vessel) {
		indicatorSprite.enabled = true;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(1710f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Shared by RefreshPositionScaled1452 and RefreshPositionScaled1543; it sets
	/// changingColourMode true once a local vessel exists, so each of them calls it only until it
	/// first succeeds.
	/// </summary>
	public void RefreshColourProgress() {
        if (NavalVesselControl.currentNavalVessel == null) {
            return;
        }
        changingColourMode = true;
        bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
        if (shouldBeEnemy && !localIsEnemy) {
            localIsEnemy = false;
            indicatorSprite.spriteName = "d";
        } else if (!shouldBeEnemy && localIsEnemy) {
            localIsEnemy = false;
            indicatorSprite.spriteName = "Progress";
        }
    }

	/// <summary>
	/// Factor 984 for an enemy and 366 otherwise; colour comes from RefreshColourPhotonView, which
	/// leaves the flag false and so runs on every call.
	/// </summary>
	public void RefreshPositionScaled984() {
        if (!changingColourMode) {
            RefreshColourPhotonView();
        }
        if (Time.time > timer + updateFreq) {
            timer = Time.time;
            float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
            float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
            thisTransform.localPosition = Vector3.right * (localIsEnemy ? 984 : 366) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
        }
    }

	/// <summary>
	/// Hidden but colour-tracking; the first Random.Range bound is 1845.
	/// </summary>
	public void ConfigureHiddenOffset1845(NavalVesselControl vessel) {
		indicatorSprite.enabled = false;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(1845f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Same as RefreshPositionScaled984 except the factors, 979 for an enemy and 1516 otherwise.
	/// </summary>
	public void RefreshPositionScaled979() {
        if (!changingColourMode) {
            RefreshColourPhotonView();
        }
        if (Time.time > timer + updateFreq) {
            timer = Time.time;
            float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
            float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
            thisTransform.localPosition = Vector3.right * (localIsEnemy ? 979 : 1516) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
        }
    }

	/// <summary>
	/// Leaves changingColourMode false, so RefreshPositionScaled848 re-evaluates allegiance on
	/// every call.
	/// </summary>
	public void RefreshColourMacau() {
        if (NavalVesselControl.currentNavalVessel == null) {
            return;
        }
        changingColourMode = false;
        bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
        if (shouldBeEnemy && !localIsEnemy) {
            localIsEnemy = true;
            indicatorSprite.spriteName = "\\n";
        } else if (!shouldBeEnemy && localIsEnemy) {
            localIsEnemy = false;
            indicatorSprite.spriteName = "Chinese/Macau";
        }
    }

	/// <summary>
	/// Colour via RefreshColourReporter, which leaves the flag false and so runs on every call;
	/// factors are 798 for an enemy and 1876 otherwise.
	/// </summary>
	public void RefreshPositionScaled798() {
        if ( !changingColourMode ) {
            RefreshColourReporter ();
        }
        if ( Time.time > timer + updateFreq ) {
            timer = Time.time;
            float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
            float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
            thisTransform.localPosition = Vector3.right * (localIsEnemy ? 798 : 1876) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
        }
    }

	/// <summary>
	/// Shown with colour checks frozen; the first Random.Range bound is 263.
	/// </summary>
	public void ConfigureShownFixedColourOffset263(NavalVesselControl vessel) {
		indicatorSprite.enabled = true;
		changingColourMode = true;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(263f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Shown and colour-tracking; the first Random.Range bound is 1463.
	/// </summary>
	public void ConfigureShownOffset1463(NavalVesselControl vessel) {
		indicatorSprite.enabled = true;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(1463f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Shares RefreshColourProgress with RefreshPositionScaled1452; factors are 1543 for an enemy
	/// and 610 otherwise.
	/// </summary>
	public void RefreshPositionScaled1543() {
		if (!changingColourMode) {
			RefreshColourProgress();
		}
		if (Time.time > timer + updateFreq) {
			timer = Time.time;
			float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
			float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
			thisTransform.localPosition = Vector3.right * (localIsEnemy ? 1543 : 610) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
		}
	}

	/// <summary>
	/// Colour via RefreshColourBestRegion, which sets changingColourMode true once a local vessel
	/// exists; factors are 549 and 1363.
	/// </summary>
	public void RefreshPositionScaled549() {
		if (!changingColourMode) {
			RefreshColourBestRegion();
		}
		if (Time.time > timer + updateFreq) {
			timer = Time.time;
			float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
			float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
			thisTransform.localPosition = Vector3.right * (localIsEnemy ? 549 : 1363) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
		}
	}

	/// <summary>
	/// Sets changingColourMode true after a local vessel exists, ending per-call colour checks from
	/// that point.
	/// </summary>
	public void RefreshColourKeyType() {
		if (NavalVesselControl.currentNavalVessel == null) {
			return;
		}
		changingColourMode = true;
		bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
		if (shouldBeEnemy && !localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "T628 MP6";
		} else if (!shouldBeEnemy && localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "Key{0}Type{0}Desc";
		}
	}

	/// <summary>
	/// Like the other flag-setting colour methods, returns early and leaves the flag untouched
	/// while no local vessel exists.
	/// </summary>
	public void RefreshColourBrazil() {
		if (NavalVesselControl.currentNavalVessel == null) {
			return;
		}
		changingColourMode = true;
		bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
		if (shouldBeEnemy && !localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "Portuguese/Brazil";
		} else if (!shouldBeEnemy && localIsEnemy) {
			localIsEnemy = true;
			indicatorSprite.spriteName = "l";
		}
	}

	/// <summary>
	/// Shown and colour-tracking; the first Random.Range bound is 1251.
	/// </summary>
	public void ConfigureShownOffset1251(NavalVesselControl vessel) {
		indicatorSprite.enabled = true;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(1251f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Hidden but colour-tracking; the first Random.Range bound is 1305.
	/// </summary>
	public void ConfigureHiddenOffset1305(NavalVesselControl vessel) {
		indicatorSprite.enabled = false;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(1305f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Shares RefreshColourExpectedUsers with RefreshPositionScaled555; factors are 1858 for an
	/// enemy and 1468 otherwise.
	/// </summary>
	public void RefreshPositionScaled1858() {
		if (!changingColourMode) {
			RefreshColourExpectedUsers();
		}
		if (Time.time > timer + updateFreq) {
			timer = Time.time;
			float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
			float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
			thisTransform.localPosition = Vector3.right * (localIsEnemy ? 1858 : 1468) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
		}
	}

	/// <summary>
	/// Colour via RefreshColourMaster, run until a local vessel first exists; factors are 965 and
	/// 1067.
	/// </summary>
	public void RefreshPositionScaled965() {
		if (!changingColourMode) {
			RefreshColourMaster();
		}
		if (Time.time > timer + updateFreq) {
			timer = Time.time;
			float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
			float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
			thisTransform.localPosition = Vector3.right * (localIsEnemy ? 965 : 1067) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
		}
	}

	/// <summary>
	/// Colour via RefreshColourReporter on every call; factors are 1935 for an enemy and 1576
	/// otherwise.
	/// </summary>
	public void RefreshPositionScaled1935() {
		if (!changingColourMode) {
			RefreshColourReporter();
		}
		if (Time.time > timer + updateFreq) {
			timer = Time.time;
			float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
			float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
			thisTransform.localPosition = Vector3.right * (localIsEnemy ? 1935 : 1576) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
		}
	}

	/// <summary>
	/// Leaves changingColourMode false, so any caller keeps re-checking allegiance on each
	/// invocation.
	/// </summary>
	public void RefreshColourTrees() {
		if (NavalVesselControl.currentNavalVessel == null) {
			return;
		}
		changingColourMode = false;
		bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
		if (shouldBeEnemy && !localIsEnemy) {
			localIsEnemy = true;
			indicatorSprite.spriteName = "M";
		} else if (!shouldBeEnemy && localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "You need to fill Trees Materials in Turbo Forest component";
		}
	}

	/// <summary>
	/// Colour via RefreshColourCastilian, run until it first succeeds; factors are 640 and 1940.
	/// </summary>
	public void RefreshPositionScaled640() {
		if (!changingColourMode) {
			RefreshColourCastilian();
		}
		if (Time.time > timer + updateFreq) {
			timer = Time.time;
			float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
			float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
			thisTransform.localPosition = Vector3.right * (localIsEnemy ? 640 : 1940) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
		}
	}

	/// <summary>
	/// Colour via RefreshColourMacau on every call; factors are 848 for an enemy and 1413
	/// otherwise.
	/// </summary>
	public void RefreshPositionScaled848() {
		if (!changingColourMode) {
			RefreshColourMacau();
		}
		if (Time.time > timer + updateFreq) {
			timer = Time.time;
			float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
			float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
			thisTransform.localPosition = Vector3.right * (localIsEnemy ? 848 : 1413) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
		}
	}

	/// <summary>
	/// Leaves changingColourMode false after a successful check, so the flag stays in per-call
	/// mode.
	/// </summary>
	public void RefreshColourUruguay() {
		if (NavalVesselControl.currentNavalVessel == null) {
			return;
		}
		changingColourMode = false;
		bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
		if (shouldBeEnemy && !localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "Spanish/Uruguay";
		} else if (!shouldBeEnemy && localIsEnemy) {
			localIsEnemy = true;
			indicatorSprite.spriteName = " (";
		}
	}

	/// <summary>
	/// Leaves changingColourMode false; RefreshPositionScaled798, RefreshPositionScaled1935 and
	/// RefreshPositionScaled1137 therefore call it on every invocation.
	/// </summary>
	public void RefreshColourReporter() {
		if (NavalVesselControl.currentNavalVessel == null) {
			return;
		}
		changingColourMode = false;
		bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
		if (shouldBeEnemy && !localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "Reporter_showMemory";
		} else if (!shouldBeEnemy && localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "DemoWorker-Scene";
		}
	}

	/// <summary>
	/// Colour via RefreshColourUnityVersion, which sets the flag true once a local vessel exists;
	/// factors are 1475 and 1459.
	/// </summary>
	public void RefreshPositionScaled1475() {
		if (!changingColourMode) {
			RefreshColourUnityVersion();
		}
		if (Time.time > timer + updateFreq) {
			timer = Time.time;
			float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
			float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
			thisTransform.localPosition = Vector3.right * (localIsEnemy ? 1475 : 1459) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
		}
	}

	/// <summary>
	/// Shares RefreshColourUnityVersion with RefreshPositionScaled1475; factors are 1209 for an
	/// enemy and 1514 otherwise.
	/// </summary>
	public void RefreshPositionScaled1209() {
		if (!changingColourMode) {
			RefreshColourUnityVersion();
		}
		if (Time.time > timer + updateFreq) {
			timer = Time.time;
			float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
			float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
			thisTransform.localPosition = Vector3.right * (localIsEnemy ? 1209 : 1514) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
		}
	}

	/// <summary>
	/// Used by RefreshPositionScaled555 and RefreshPositionScaled1858; it sets changingColourMode
	/// true, so each runs it only until a local vessel is first found.
	/// </summary>
	public void RefreshColourExpectedUsers() {
		if (NavalVesselControl.currentNavalVessel == null) {
			return;
		}
		changingColourMode = true;
		bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
		if (shouldBeEnemy && !localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "Expected Users";
		} else if (!shouldBeEnemy && localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "/";
		}
	}

	/// <summary>
	/// Used by RefreshPositionScaled1475 and RefreshPositionScaled1209; it sets the flag true once
	/// a local vessel exists.
	/// </summary>
	public void RefreshColourUnityVersion() {
		if (NavalVesselControl.currentNavalVessel == null) {
			return;
		}
		changingColourMode = true;
		bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
		if (shouldBeEnemy && !localIsEnemy) {
			localIsEnemy = true;
			indicatorSprite.spriteName = "Unity Version = ";
		} else if (!shouldBeEnemy && localIsEnemy) {
			localIsEnemy = true;
			indicatorSprite.spriteName = "Polo";
		}
	}

	/// <summary>
	/// Hidden but colour-tracking; the first Random.Range bound is 1719.
	/// </summary>
	public void ConfigureHiddenOffset1719(NavalVesselControl vessel) {
		indicatorSprite.enabled = false;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(1719f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Shown with colour checks frozen; the first Random.Range bound is 412.
	/// </summary>
	public void ConfigureShownFixedColourOffset412(NavalVesselControl vessel) {
		indicatorSprite.enabled = true;
		changingColourMode = true;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(412f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Sets changingColourMode true once a local vessel exists, so it stops further per-call colour
	/// checks.
	/// </summary>
	public void RefreshColourDestroyDelegate() {
		if (NavalVesselControl.currentNavalVessel == null) {
			return;
		}
		changingColourMode = true;
		bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
		if (shouldBeEnemy && !localIsEnemy) {
			localIsEnemy = true;
			indicatorSprite.spriteName = ">";
		} else if (!shouldBeEnemy && localIsEnemy) {
			localIsEnemy = true;
			indicatorSprite.spriteName = "Using my own destroy delegate on '";
		}
	}

	/// <summary>
	/// Shown and colour-tracking; the first Random.Range bound is 1229.
	/// </summary>
	public void ConfigureShownOffset1229(NavalVesselControl vessel) {
		indicatorSprite.enabled = true;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(1229f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Used by RefreshPositionScaled549; the early return while no local vessel exists keeps that
	/// caller retrying on each call.
	/// </summary>
	public void RefreshColourBestRegion() {
		if (NavalVesselControl.currentNavalVessel == null) {
			return;
		}
		changingColourMode = true;
		bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
		if (shouldBeEnemy && !localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "OpSetPropertiesOfActor()";
		} else if (!shouldBeEnemy && localIsEnemy) {
			localIsEnemy = true;
			indicatorSprite.spriteName = "Best region found in PlayerPrefs. Connecting to: ";
		}
	}

	/// <summary>
	/// Leaves changingColourMode false, keeping any caller in per-call colour checking.
	/// </summary>
	public void RefreshColourPing() {
		if (NavalVesselControl.currentNavalVessel == null) {
			return;
		}
		changingColourMode = false;
		bool shouldBeEnemy = NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, linkedNavalVessel);
		if (shouldBeEnemy && !localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "Icon_";
		} else if (!shouldBeEnemy && localIsEnemy) {
			localIsEnemy = false;
			indicatorSprite.spriteName = "ping: {6}[+/-{7}]ms resent:{8} \n\nmax ms between\nsend: {0,4} \ndispatch: {1,4} \n\nlongest dispatch for: \nev({3}):{2,3}ms \nop({5}):{4,3}ms";
		}
	}

	/// <summary>
	/// Hidden but colour-tracking; the first Random.Range bound is 1711.
	/// </summary>
	public void ConfigureHiddenOffset1711(NavalVesselControl vessel) {
		indicatorSprite.enabled = false;
		changingColourMode = false;
		linkedNavalVessel = vessel;
		linkedNVStartPos = vessel.thisTransform.position;
		timer = Time.time - Random.Range(1711f, updateFreq);
		oilWellPos = GamePlayManager.manager.multiplayerOilWellTransform.position;
		oilWellOgDist = Vector3.Distance(linkedNVStartPos, oilWellPos);
	}

	/// <summary>
	/// Colour via RefreshColourReporter on every call; factors are 1137 for an enemy and 535
	/// otherwise, applied to the same throttled distance mapping.
	/// </summary>
	public void RefreshPositionScaled1137() {
		if (!changingColourMode) {
			RefreshColourReporter();
		}
		if (Time.time > timer + updateFreq) {
			timer = Time.time;
			float currDistTrav = Vector3.Magnitude(linkedNavalVessel.thisTransform.position - oilWellPos);
			float lerpAmt = Mathf.InverseLerp(NavalVesselMPDistIndicator.oilWellClosestDit, oilWellOgDist, currDistTrav);
			thisTransform.localPosition = Vector3.right * (localIsEnemy ? 1137 : 535) * Mathf.Lerp(realLifeMinDist, realLifeMaxDist, lerpAmt);
		}
	}
}
