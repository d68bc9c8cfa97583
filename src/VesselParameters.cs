/*
 * Serializable stats for one vessel class; SetupVesselsPlayerCanBuy reads tierNo and vesselClass
 * to decide which classes are unlocked.
 */
using UnityEngine;
using System;

[Serializable]
public class VesselParameters
{
    public float speed;
    public int buyCost;
    public int repairCost;
    public VesselClass vesselClass;
    public float health;
    public float attack;
    public float defence;
    public int tierNo;
    public string name;
    public VesselFlags flags;
    public int oilCostForMultiplayer;
}
