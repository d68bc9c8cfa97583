/*
 * Serializable settings for one playable level: its type, oil needed, variants, fleet and enemy
 * counts, tribune reward and mission text.
 */
using UnityEngine;
using System;


[Serializable]
public class LevelParameters
{
    public int oilRequired;
    public LevelType levelType;
    public int noOfVariants;
    /// <summary>
    /// DrawMapGizmos adds this to the owning strategic location's map position, so it is a relative
    /// offset.
    /// </summary>
    public Vector2 levelLocationOnMap;
    public int noOfVessels;
    public FleetType fleetType;
    public int tribuneAmount;
    public TribuneType tribuneType;
    public int noOfEnemyShips;
    public int noOfSubmarines;
    public string missionHeading;
    public string missiontext;
}
