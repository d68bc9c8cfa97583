// Stand-in for the TF forest asset (not a rebuild): TFTree, one tree definition of a TFForest.
using UnityEngine;

[System.Serializable]
public class TFTree
{
	public enum NOJAHMFKDBG
	{
		Billboard,
		BillboardCullNear,
		BillboardCylindrical,
		BillboardCylindricalCullNear,
		BillboardAtlas,
		BillboardAtlasCullNear,
		Mesh,
		MeshCullNear
	}

	// The terrain tree prefab this definition stands for.
	public GameObject terrainTreeConformity;
}
