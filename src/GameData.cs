using System;
using System.Collections.Generic;
using UnityEngine;

// Plain data classes of the game that no file of src declared.

/// <summary>
/// A vessel's exposure hull: horizontal slices of local-space points, built by
/// NavalVesselExposure and read when judging how visible the vessel is.
/// </summary>
[Serializable]
public class ExpsoureData
{
	public List<ExposureSliceData> exposureSlices = new List<ExposureSliceData>();
}

[Serializable]
public class ExposureSliceData
{
	public List<Vector3> exposureSliceVertices = new List<Vector3>();
}

/// <summary>
/// One uncollected tribune (oil or dollars) to show on the menu map: where its icon goes and how
/// much it pays.
/// </summary>
public class IncomeData
{
	public Vector3 iconLoc;
	public int txt;
}

/// <summary>
/// A precomputed square-root table: entry i holds the root of i times the table's step.
/// </summary>
[Serializable]
public class SqrtData
{
	public List<float> sqrtNumberData;
}

/// <summary>
/// A small record sent through JsonUtility; the field names are the JSON keys.
/// </summary>
[Serializable]
public class SampleData
{
	public string name;
	public string type;
	public int id;

	public SampleData()
	{
	}

	public SampleData(string name, string type, int id)
	{
		this.name = name;
		this.type = type;
		this.id = id;
	}
}

/// <summary>
/// The value that DGFNCPNANGF holds; no file uses a member of it.
/// </summary>
public class CLGIFDHBNAI
{
}
