/*
 * Serializable record of the last mission's tribune: a position split into three floats, an amount
 * and a type.
 */
using UnityEngine;
using System;

[Serializable]
public class TribuneDataLastMission
{
    public float posOnMapx;
    public float posOnMapy;
    public float posOnMapz;
    public int tribuneAmout;
    public TribuneType tribuneType;
}
