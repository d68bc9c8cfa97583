/*
 * Approximates square roots by linear interpolation in precomputed tables, and uses them for
 * vector magnitudes and distances. Update, which also runs in the editor, fills the three tables
 * and the scale constants when the toggle is set. GetSqrt reads them, so they must be built before
 * any lookup.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class SqrtHelper : MonoBehaviour
{
	public bool updateSqrtTables;

	public int tableLength = 100000;

	public SqrtData sqrtData;

	public SqrtData sqrtDataBelow1;

	public SqrtData sqrtDataBelow10;

	public static SqrtHelper helper;

	public float sqrtTen;

	public float sqrtHundred;

	public float sqrtThousand;

	public float sqrtTenThousand;

	public float Vector3Magnitude(Vector3 vector)
	{
		return GetSqrt(vector.sqrMagnitude);
	}

	private void Awake()
	{
		// Exposes the most recently awakened instance through the static field.
		helper = this;
	}

	public float GetSqrt(float value)
	{
		// Below 1, indexes step by 0.01. For example, 0.254 gives neighbouring indexes 25 and 26
		// with a weight of 0.4.
		if (value < 1f)
		{
			int a = Mathf.RoundToInt(value * 100f - 0.5f);
			int b = Mathf.RoundToInt(value * 100f + 0.5f);
			float g = Mathf.InverseLerp(a, b, value * 100f);
			return Mathf.Lerp(sqrtDataBelow1.sqrtNumberData[a], sqrtDataBelow1.sqrtNumberData[b], g);
		}
		if (value < 10f)
		{
			int r = Mathf.RoundToInt(value * 10f - 0.5f);
			int t = Mathf.RoundToInt(value * 10f + 0.5f);
			float w = Mathf.InverseLerp(r, t, value * 10f);
			return Mathf.Lerp(sqrtDataBelow10.sqrtNumberData[r], sqrtDataBelow10.sqrtNumberData[t], w);
		}
		int x = Mathf.RoundToInt(value - 0.5f);
		int y = Mathf.RoundToInt(value + 0.5f);
		if (y < tableLength)
		{
			float z = Mathf.InverseLerp(x, y, value);
			return Mathf.Lerp(sqrtData.sqrtNumberData[x], sqrtData.sqrtNumberData[y], z);
		}
		// Past the table, this uses sqrt(v) = sqrt(v/10)·sqrt(10). With a length of 100000, 500000
		// becomes GetSqrt(50000) times sqrtTen.
		if (y < tableLength * 10)
		{
			return GetSqrt(value / 10f) * sqrtTen;
		}
		if (y < tableLength * 100)
		{
			return GetSqrt(value / 100f) * sqrtHundred;
		}
		if (y < tableLength * 1000)
		{
			return GetSqrt(value / 1000f) * sqrtThousand;
		}
		if (y < tableLength * 10000)
		{
			return GetSqrt(value / 10000f) * sqrtTenThousand;
		}
		// Values whose upper index reaches tableLength times 10000 fall back to the exact root.
		return Mathf.Sqrt(value);
	}

	private void Update()
	{
		if (updateSqrtTables)
		{
			// Cleared first so the rebuild runs once per toggle.
			updateSqrtTables = false;
			int a = 0;
			sqrtTen = Mathf.Sqrt(10f);
			sqrtHundred = 10f;
			sqrtThousand = Mathf.Sqrt(1000f);
			sqrtTenThousand = 100f;
			sqrtData = new SqrtData();
			sqrtData.sqrtNumberData = new List<float>();
			for (a = 0; a < tableLength; a++)
			{
				sqrtData.sqrtNumberData.Add(Mathf.Sqrt(a));
			}
			sqrtDataBelow1 = new SqrtData();
			sqrtDataBelow1.sqrtNumberData = new List<float>();
			// 101 entries cover 0 through 1 inclusive, so the upper index b reaches at most 100.
			for (a = 0; a < 101; a++)
			{
				sqrtDataBelow1.sqrtNumberData.Add(Mathf.Sqrt(a / 100f));
			}
			sqrtDataBelow10 = new SqrtData();
			sqrtDataBelow10.sqrtNumberData = new List<float>();
			for (a = 0; a < 101; a++)
			{
				sqrtDataBelow10.sqrtNumberData.Add(Mathf.Sqrt(a / 10f));
			}
		}
	}

	public float Vector3Distance(Vector3 from, Vector3 to)
	{
		return Vector3Magnitude(to - from);
	}
}
