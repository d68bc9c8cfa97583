/*
 * Serializable definition of one strategic location: id, dollar yield, neighbour ids, map
 * position, tier and its levels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class StratLocParameters
{

    public int stratLocId;
    public int dollarAmount;
    public int dollarDuration;
    public List<int> connectedStratLocs;
    public Vector2 stratLocLocationOnMap;
    public int tierNo;
    public List<LevelParameters> levelParameters;
}
