/*
 * Serializable record grouping one vessel class with a count and vessel data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class PlayerVesselsOfCertainClass
{

	public VesselClass vesselClass;
	public int count;
	public List<VesselData> listvesselDatas;

}
