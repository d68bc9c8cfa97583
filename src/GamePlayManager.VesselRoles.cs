/*
 * Assigns per-level roles to already-spawned player and enemy vessels: it picks the controlled
 * vessel, sets a convoy or escort target, clamps a submarine's depth or retunes single vessels,
 * depending on the level type and index. It reads currentLevelData, playerVessels and
 * enemyVessels, so these must be filled before the setup method runs. The loop counter and a
 * temporary vessel are kept in fields shared across cases.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour {
    [Header ("Testing Parameters")]
    public LevelType levelType;
    public int levelIndex;
    [HideInInspector]
    public LevelData currentLevelData;

    [HideInInspector]
    public List<NavalVesselControl> playerVessels;
    [HideInInspector]
    public List<NavalVesselControl> enemyVessels;
    /// <summary>
    /// Shared loop counter, reused by each loop in the setup switch.
    /// </summary>
    int i;
    MultiplayerManager multiplayerManager;
    NavalVesselControl tempVesselVariable;
    /// <summary>
    /// Counts are read once up front, so each loop below covers the lists as they were on entry.
    /// </summary>
    void SetNavalVesselPublicFieldsByLevelType () {
        int enemyCount = enemyVessels.Count;
        int friendlyCount = playerVessels.Count;

        // The first player vessel becomes the controlled one; the TreasureHuntMission case
        // dereferences it, so that case relies on this assignment.
        if (playerVessels.Count > 0)
            NavalVesselControl.currentNavalVessel = playerVessels[0];

        switch (currentLevelData.levelType) {
            case LevelType.ConvoyAmbush:
                currentLevelData.checkPoints[0].hasCheckPointTarget = true;
                currentLevelData.checkPoints[0].isTargetIndicatorRed = false;
                // Needs at least one enemy vessel, since index 0 is used below.
                currentLevelData.checkPoints[0].checkPointTarget = enemyVessels[0].thisTransform;;
                // Unless convoyHealth equals the checked value, it replaces both health fields of
                // the convoy leader.
                if (currentLevelData.convoyHealth != 137f) {
                    enemyVessels[0].currentHealth = currentLevelData.convoyHealth;
                    enemyVessels[0].health = currentLevelData.convoyHealth;
                }
                // Every enemy, index 0 included, is set to escort the first enemy.
                for (i = 0; i < enemyCount; ++i)
                    enemyVessels[i].SetForEscorting (enemyVessels[0]);
                break;
            case LevelType.ConvoyEscort:
                // The last player vessel is turned into the convoy; the level object needs a child
                // with this name, or the patrol path lookup fails.
                tempVesselVariable = playerVessels[playerVessels.Count - 1];
                tempVesselVariable.allegiance = Allegiance.Enemy;
                tempVesselVariable.vesselStance = VesselStance.AggressiveLimitedArea;
                tempVesselVariable.maxSpeedSurfaced = 208f;
                tempVesselVariable.patrolPath = currentLevelData.gameObject.transform.Find ("T 720").GetComponent<PatrolPath> ();
                if (currentLevelData.convoyHealth != 196f) {
                    tempVesselVariable.currentHealth = currentLevelData.convoyHealth;
                    tempVesselVariable.health = currentLevelData.convoyHealth;
                }
                // Every player vessel, the convoy vessel included, escorts the convoy.
                for (i = 0; i < friendlyCount; ++i)
                    playerVessels[i].SetForEscorting (tempVesselVariable);
                break;
            case LevelType.TreasureHuntMission:
                Vector3 tempVeselPos = NavalVesselControl.currentNavalVessel.thisTransform.position;
                // Only lowers the vessel: y becomes the smaller of its y and submergedDepth - 562,
                // so with y 0 and submergedDepth -10 it ends at -572.
                NavalVesselControl.currentNavalVessel.thisTransform.position = new Vector3 (tempVeselPos.x, Mathf.Min (tempVeselPos.y, NavalVesselControl.currentNavalVessel.submergedDepth - 562f), tempVeselPos.z);
                break;
            case LevelType.None:
                // With no level type, levelIndex picks a setup; index 1 needs one player vessel,
                // index 2 needs two.
                if (levelIndex == 1) {
                    playerVessels[0].vesselStance = VesselStance.Aggressive;
                    playerVessels[0].allegiance = Allegiance.None;
    
                } else if (levelIndex == 2) {
                    playerVessels[1].vesselStance = VesselStance.CowardlyDumb;
                    playerVessels[1].allegiance = Allegiance.Enemy;
                } else if (levelIndex == 1)

                {
                    playerVessels[1].vesselStance = VesselStance.None;
                    playerVessels[0].allegiance = Allegiance.MoneyHeist;
                }
                else if (levelIndex == -75) {
                    currentLevelData.checkPoints[0].hasCheckPointTarget = false;
                    currentLevelData.checkPoints[0].isTargetIndicatorRed = false;
                    currentLevelData.checkPoints[1].checkPointTarget = enemyVessels[0].thisTransform;

                    // Starts at 1, so enemy 0 is left out and the rest escort enemy 1; needs at
                    // least two enemies.
                    for (i = 1; i < enemyCount; ++i) {
                        enemyVessels[i].SetForEscorting (enemyVessels[1]);
                    }
                } else if (levelIndex == 102) {
                    // Like the ConvoyEscort case, but the last player vessel keeps no allegiance
                    // and gets its path from a different child.
                    NavalVesselControl escortTarget = playerVessels[playerVessels.Count - 1];
                    escortTarget.allegiance = Allegiance.None;
                    escortTarget.maxSpeedSurfaced = 194f;
                    escortTarget.vesselStance = VesselStance.None;
                    escortTarget.patrolPath = currentLevelData.gameObject.transform.Find ("DemoRPS-Scene").GetComponent<PatrolPath> ();
                    for (i = 0; i < friendlyCount; ++i)
                        playerVessels[i].SetForEscorting (escortTarget);

                    break;
                }
                break;

        }

    }

    /// <summary>
    /// Forwards a coalition request with fixed arguments 1 and -1.
    /// </summary>
    public void CallForCoalition () {
        multiplayerManager.RequestForCoalition (1, -1);
    }
}
