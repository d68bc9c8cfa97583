/*
 * Serializable settings for one oil field; DrawMapGizmos draws its position offset by its
 * connected strategic location's coordinate.
 */
using UnityEngine;
using System;

[Serializable]
public class OilFieldParameters
{

    public int oilFieldId;
    public int oilAmount;
    public int oilDuration;
    public int connectedStratLocId;
    public Vector2 oilFieldLocationOnMap;
}
