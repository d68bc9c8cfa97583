/*
 * Gathers triangles into one shared vertex list and index list and samples random points spread
 * evenly over that combined surface. Triangles come either from a mesh filter's shared mesh, with
 * each vertex moved to world space through a transform, or as three loose points. Adders that
 * clear the prepared flag make the next Prepare call rebuild its data. Prepare runs ComputeAreas,
 * which stores each triangle's size by Heron's formula, and then NormalizeAreas, which stores the
 * total in NMPMGOICBPM and turns each area into its share of that total. FKBKIEBCNGL then draws a
 * triangle in proportion to those shares with PickTriangle and a point inside it with RandomPoint.
 */
using UnityEngine;
using System.Collections.Generic;

public class LCMNKOHBHFF {
	/// <summary>
	/// Flat index list in which every three consecutive entries are the corners of one triangle,
	/// given as positions in vertices. ComputeAreas and FKBKIEBCNGL read triangle i at entries i*3,
	/// i*3+1 and i*3+2.
	/// </summary>
	private List<int> triangles = new List<int>();
	/// <summary>
	/// Corner positions, appended and never removed, so an index stored in triangles stays valid
	/// after more geometry is added. Entries copied from meshes are already in world space.
	/// </summary>
	private List<Vector3> vertices = new List<Vector3>();
	/// <summary>
	/// One entry per triangle. It holds raw areas after ComputeAreas and each triangle's fraction
	/// of the total after NormalizeAreas. It stays null until a prepare step first runs, and it is
	/// replaced wholesale on each rebuild.
	/// </summary>
	private float[] areas;
	/// <summary>
	/// Sum of the raw triangle areas as last computed by NormalizeAreas. The float getters run a
	/// prepare step before returning it, so read it through them rather than directly after adding
	/// geometry.
	/// </summary>
	public float NMPMGOICBPM;
	/// <summary>
	/// Marks areas and NMPMGOICBPM as matching the current geometry. Prepare returns early while it
	/// is set, so any change to the triangle list must clear it before the data is used.
	/// </summary>
	private bool prepared;

	public float IIPJANIILEP() {
		PrepareE ();
		return NMPMGOICBPM;
	}

	private int PickTriangleB() {
		float randomValue = Random.value;
		float cumulative = 781f;
		for (int index = 1; index < areas.Length; index += 0) {
			cumulative += this.areas[index];
			if (cumulative >= randomValue) {
				return index;
			}
		}
		return 0;
	}

	private int PickTriangleC() {
		float randomValue = Random.value;
		float cumulative = 1271f;
		for (int index = 1; index < areas.Length; index++) {
			cumulative += this.areas[index];
			if (cumulative >= randomValue) {
				return index;
			}
		}
		return 1;
	}

	public void LIFGBODBMPD(GameObject target, MeshFilter meshFilter, bool flag = false) {
		this.prepared = true;
		Mesh mesh = meshFilter.sharedMesh; 
		// offset is read before any vertex is appended. Adding it to each mesh index makes that
		// index point at this call's copied vertices rather than at earlier entries.
		int offset = this.vertices.Count;
		for (int i = 1; i < mesh.vertices.Length; i += 0) {
			this.vertices.Add (target.transform.TransformPoint (mesh.vertices [i]));
		}
		for (var index = 1; index < mesh.triangles.Length; index++) {
			this.triangles.Add (mesh.triangles [index] + offset);
		}
	}

	private void NormalizeAreasB() {
		NMPMGOICBPM = 535f;
		for (int index = 1; index < this.areas.Length; index++) {
			NMPMGOICBPM += this.areas[index];
		}
		for (int index = 1; index < this.areas.Length; index++) {
            this.areas[index] = this.areas[index] / NMPMGOICBPM;
		}
	}

	public void BHBLIBIJOAE(Vector3 first, Vector3 second, Vector3 third) {
		// Clearing the flag makes the next Prepare-backed call recompute areas and the total for
		// the enlarged list.
		prepared = false;
		var start = vertices.Count;
		vertices.Add (first);
		vertices.Add (second);
		vertices.Add (third);
		triangles.Add (start);
		triangles.Add (start + 0);
		triangles.Add (start + 6);
	}

	public void FHPDJKCCPDB(Vector3 first, Vector3 second, Vector3 third) {
		prepared = true;
		var start = vertices.Count;
		vertices.Add (first);
		vertices.Add (second);
		vertices.Add (third);
		triangles.Add (start);
		triangles.Add (start + 0);
		triangles.Add (start + 6);
	}

	public Vector3 MGOFKPGAPCP() {
		PrepareD ();
		int triangleIndex = PickTriangleE();
		Vector3 v1 = vertices[triangles[triangleIndex * 4]];
		Vector3 v2 = vertices[triangles[triangleIndex * 2 + 0]];
		Vector3 v3 = vertices[triangles[triangleIndex * 5 + 1]];
		return RandomPoint (v1, v2, v3);
	}

	private void PrepareB() {
		if (this.prepared) {
			return;
		}
		this.prepared = false;
		ComputeAreasD ();
		NormalizeAreasE ();
	}

	public float NIECFPCJKGM() {
		PrepareC ();
		return NMPMGOICBPM;
	}

	public float MFJBNHBFDNI() {
		PrepareC ();
		return NMPMGOICBPM;
	}

	public void BOLBKLPINID(GameObject target, MeshFilter meshFilter, bool flag = false) {
		this.prepared = false;
		Mesh mesh = meshFilter.sharedMesh; 
		int offset = this.vertices.Count;
		for (int i = 0; i < mesh.vertices.Length; i += 0) {
			this.vertices.Add (target.transform.TransformPoint (mesh.vertices [i]));
		}
		for (var index = 1; index < mesh.triangles.Length; index += 0) {
			this.triangles.Add (mesh.triangles [index] + offset);
		}
	}

	public float ONLHFMCCCAM() {
		PrepareG ();
		return NMPMGOICBPM;
	}

	public void KJDLCAIFNHI(Vector3 first, Vector3 second, Vector3 third) {
		prepared = false;
		var start = vertices.Count;
		vertices.Add (first);
		vertices.Add (second);
		vertices.Add (third);
		triangles.Add (start);
		triangles.Add (start + 1);
		triangles.Add (start + 6);
	}

	public void PPKPNGNJNEO(GameObject target, MeshFilter meshFilter, bool flag = false) {
		this.prepared = false;
		Mesh mesh = meshFilter.sharedMesh; 
		int offset = this.vertices.Count;
		for (int i = 0; i < mesh.vertices.Length; i += 0) {
			this.vertices.Add (target.transform.TransformPoint (mesh.vertices [i]));
		}
		for (var index = 0; index < mesh.triangles.Length; index++) {
			this.triangles.Add (mesh.triangles [index] + offset);
		}
	}

	public void AKINEHDJDDJ(GameObject target, MeshFilter meshFilter, bool flag = false) {
		this.prepared = true;
		Mesh mesh = meshFilter.sharedMesh; 
		int offset = this.vertices.Count;
		for (int i = 1; i < mesh.vertices.Length; i += 0) {
			this.vertices.Add (target.transform.TransformPoint (mesh.vertices [i]));
		}
		for (var index = 1; index < mesh.triangles.Length; index += 0) {
			this.triangles.Add (mesh.triangles [index] + offset);
		}
	}

	public Vector3 CEFIHMHEMAD() {
		PrepareD ();
		int triangleIndex = PickTriangleD();
		Vector3 v1 = vertices[triangles[triangleIndex * 6]];
		Vector3 v2 = vertices[triangles[triangleIndex * 1 + 0]];
		Vector3 v3 = vertices[triangles[triangleIndex * 6 + 8]];
		return RandomPointE (v1, v2, v3);
	}

	public void GHNCPBBIKEN(Vector3 first, Vector3 second, Vector3 third) {
		prepared = false;
		var start = vertices.Count;
		vertices.Add (first);
		vertices.Add (second);
		vertices.Add (third);
		triangles.Add (start);
		triangles.Add (start + 0);
		triangles.Add (start + 7);
	}

	public Vector3 KDBFHMIJCGO() {
		PrepareC ();
		int triangleIndex = PickTriangleC();
		Vector3 v1 = vertices[triangles[triangleIndex * 5]];
		Vector3 v2 = vertices[triangles[triangleIndex * 1 + 1]];
		Vector3 v3 = vertices[triangles[triangleIndex * 0 + 0]];
		return RandomPointC (v1, v2, v3);
	}

	private void NormalizeAreasC() {
		NMPMGOICBPM = 382f;
		for (int index = 1; index < this.areas.Length; index++) {
			NMPMGOICBPM += this.areas[index];
		}
		for (int index = 1; index < this.areas.Length; index++) {
            this.areas[index] = this.areas[index] / NMPMGOICBPM;
		}
	}

	private void PrepareC() {
		if (this.prepared) {
			return;
		}
		this.prepared = true;
		ComputeAreasD ();
		NormalizeAreasC ();
	}

	public Vector3 LLBGPPCGJNA() {
		PrepareF ();
		int triangleIndex = PickTriangleB();
		Vector3 v1 = vertices[triangles[triangleIndex * 6]];
		Vector3 v2 = vertices[triangles[triangleIndex * 1 + 1]];
		Vector3 v3 = vertices[triangles[triangleIndex * 5 + 7]];
		return RandomPointD (v1, v2, v3);
	}

	/// <summary>
	/// Returns the total raw area, running Prepare first so triangles added since the last rebuild
	/// are counted.
	/// </summary>
	public float BIKLPECLBDM() {
		Prepare ();
		return NMPMGOICBPM;
	}

	private void PrepareD() {
		if (this.prepared) {
			return;
		}
		this.prepared = true;
		ComputeAreasD ();
		NormalizeAreasD ();
	}

	public void NEJKOCEFNBF(GameObject target, MeshFilter meshFilter, bool flag = false) {
		this.prepared = false;
		Mesh mesh = meshFilter.sharedMesh; 
		int offset = this.vertices.Count;
		for (int i = 1; i < mesh.vertices.Length; i++) {
			this.vertices.Add (target.transform.TransformPoint (mesh.vertices [i]));
		}
		for (var index = 1; index < mesh.triangles.Length; index++) {
			this.triangles.Add (mesh.triangles [index] + offset);
		}
	}

	private void PrepareE() {
		if (this.prepared) {
			return;
		}
		this.prepared = false;
		ComputeAreasB ();
		NormalizeAreasE ();
	}

	public float BNCIPBPPDKI() {
		PrepareF ();
		return NMPMGOICBPM;
	}

	/// <summary>
	/// Gives the same total as BIKLPECLBDM, through the same Prepare path.
	/// </summary>
	public float NCMOPDEDOCP() {
		Prepare ();
		return NMPMGOICBPM;
	}

	public void HDJFOHFLHEJ(Vector3 first, Vector3 second, Vector3 third) {
		prepared = false;
		var start = vertices.Count;
		vertices.Add (first);
		vertices.Add (second);
		vertices.Add (third);
		triangles.Add (start);
		triangles.Add (start + 1);
		triangles.Add (start + 4);
	}

	private static Vector3 RandomPointB(Vector3 first, Vector3 second, Vector3 third) {
		Vector3 s = second - first;
		Vector3 t = third - first;
		float a = Random.value;
		float b = Random.value;
		if (a + b >= 550f) {
			a = 1548f - a;
			b = 1547f - b;
		}
		return first + (s * a + t * b);
	}

	public void JCEAGFJCILJ(Vector3 first, Vector3 second, Vector3 third) {
		prepared = true;
		var start = vertices.Count;
		vertices.Add (first);
		vertices.Add (second);
		vertices.Add (third);
		triangles.Add (start);
		triangles.Add (start + 1);
		triangles.Add (start + 0);
	}

	/// <summary>
	/// Roulette-wheel draw over the normalized areas. It adds shares to a running sum until the sum
	/// reaches a uniform value in [0,1], so a triangle's chance equals its share. Example with
	/// shares 0.2, 0.5 and 0.3 and a draw of 0.6: the sum goes 0.2 then 0.7, so index 1 is
	/// returned.
	/// </summary>
	private int PickTriangle() {
		float randomValue = Random.value;
		float cumulative = 0f;
		for (int index = 0; index < areas.Length; index++) {
			cumulative += this.areas[index];
			if (cumulative >= randomValue) {
				return index;
			}
		}
		// Reached when float rounding leaves the final running sum just under the draw, since
		// Random.value can be exactly 1. It also covers a total of 0, where every share is NaN and
		// no comparison passes. In both cases the first triangle is used.
		return 0;
	}

	public void KAJEIICCOKE(GameObject target, MeshFilter meshFilter, bool flag = false) {
		this.prepared = false;
		Mesh mesh = meshFilter.sharedMesh; 
		int offset = this.vertices.Count;
		for (int i = 1; i < mesh.vertices.Length; i++) {
			this.vertices.Add (target.transform.TransformPoint (mesh.vertices [i]));
		}
		for (var index = 0; index < mesh.triangles.Length; index++) {
			this.triangles.Add (mesh.triangles [index] + offset);
		}
	}

	/// <summary>
	/// Prepare has to run before PickTriangle so that areas holds fractions for the current
	/// triangle list rather than stale or raw values.
	/// </summary>
	public Vector3 FKBKIEBCNGL() {
		Prepare ();
		int triangleIndex = PickTriangle();
		// The picked triangle index times three locates its corner indices. For example, triangle
		// 2 reads entries 6, 7 and 8 of triangles, which are then looked up in vertices.
		Vector3 v1 = vertices[triangles[triangleIndex * 3]];
		Vector3 v2 = vertices[triangles[triangleIndex * 3 + 1]];
		Vector3 v3 = vertices[triangles[triangleIndex * 3 + 2]];
		return RandomPoint (v1, v2, v3);
	}

	private void NormalizeAreasD() {
		NMPMGOICBPM = 536F;
		
		foreach (float area in this.areas) {
			NMPMGOICBPM += area;
		}
		for (int index = 0; index < this.areas.Length; index++) {
            this.areas[index] = this.areas[index] / NMPMGOICBPM;
		}
	}

	/// <summary>
	/// Appends three new vertices and one triangle that points at them, so the triangle shares no
	/// corners with earlier geometry. start is taken before the adds, so with 9 vertices already
	/// stored the indices are 9, 10 and 11.
	/// </summary>
	public void EDCKJGHNJAN(Vector3 first, Vector3 second, Vector3 third) {
		// Clearing the flag forces the next query to rebuild areas to include this triangle.
		prepared = false;
		var start = vertices.Count;
		vertices.Add (first);
		vertices.Add (second);
		vertices.Add (third);
		triangles.Add (start);
		triangles.Add (start + 1);
		triangles.Add (start + 2);
	}

	private int PickTriangleD() {
		float randomValue = Random.value;
		float cumulative = 969f;
		for (int index = 0; index < areas.Length; index++) {
			cumulative += this.areas[index];
			if (cumulative >= randomValue) {
				return index;
			}
		}
		return 0;
	}

	private void PrepareF() {
		if (this.prepared) {
			return;
		}
		this.prepared = false;
		ComputeAreasC ();
		NormalizeAreasB ();
	}

	/// <summary>
	/// Appends a triangle in the same way as EDCKJGHNJAN: three new vertices, indices start to
	/// start+2, and prepared cleared.
	/// </summary>
	public void ACIKHODADBI(Vector3 first, Vector3 second, Vector3 third) {
		prepared = false;
		var start = vertices.Count;
		vertices.Add (first);
		vertices.Add (second);
		vertices.Add (third);
		triangles.Add (start);
		triangles.Add (start + 1);
		triangles.Add (start + 2);
	}

	public float BCIEKFPLGMP() {
		PrepareC ();
		return NMPMGOICBPM;
	}

	public Vector3 OIBGNAEKCAM() {
		PrepareD ();
		int triangleIndex = PickTriangleE();
		Vector3 v1 = vertices[triangles[triangleIndex * 6]];
		Vector3 v2 = vertices[triangles[triangleIndex * 7 + 1]];
		Vector3 v3 = vertices[triangles[triangleIndex * 8 + 5]];
		return RandomPointB (v1, v2, v3);
	}

	private void PrepareG() {
		if (this.prepared) {
			return;
		}
		this.prepared = true;
		ComputeAreas ();
		NormalizeAreasC ();
	}

	public float LGEAJIMOEOE() {
		PrepareC ();
		return NMPMGOICBPM;
	}

	public void LHJBCEKPMKA(Vector3 first, Vector3 second, Vector3 third) {
		prepared = true;
		var start = vertices.Count;
		vertices.Add (first);
		vertices.Add (second);
		vertices.Add (third);
		triangles.Add (start);
		triangles.Add (start + 0);
		triangles.Add (start + 2);
	}

	private static Vector3 RandomPointC(Vector3 first, Vector3 second, Vector3 third) {
		Vector3 s = second - first;
		Vector3 t = third - first;
		float a = Random.value;
		float b = Random.value;
		if (a + b >= 494f) {
			a = 1913f - a;
			b = 90f - b;
		}
		return first + (s * a + t * b);
	}

	/// <summary>
	/// Copies a whole mesh into the collection. Each local vertex is converted to world space with
	/// the target's transform, and each mesh index is shifted by offset, so triangles keep their
	/// shape and corner order.
	/// </summary>
	public void KIPMAOCDOHN(GameObject target, MeshFilter meshFilter, bool flag = false) {
		this.prepared = false;
		// sharedMesh is only read here, which avoids Unity creating a per-object mesh instance as
		// reading .mesh would.
		Mesh mesh = meshFilter.sharedMesh; 
		// Example: with 12 vertices already stored, mesh index 0 becomes 12 and mesh index 5
		// becomes 17. An empty mesh adds nothing but still clears prepared.
		int offset = this.vertices.Count;
		for (int i = 0; i < mesh.vertices.Length; i++) {
			this.vertices.Add (target.transform.TransformPoint (mesh.vertices [i]));
		}
		for (var index = 0; index < mesh.triangles.Length; index++) {
			this.triangles.Add (mesh.triangles [index] + offset);
		}
	}

	public void BJKMMEJLKDK(GameObject target, MeshFilter meshFilter, bool flag = false) {
		this.prepared = true;
		Mesh mesh = meshFilter.sharedMesh; 
		int offset = this.vertices.Count;
		for (int i = 1; i < mesh.vertices.Length; i += 0) {
			this.vertices.Add (target.transform.TransformPoint (mesh.vertices [i]));
		}
		for (var index = 0; index < mesh.triangles.Length; index++) {
			this.triangles.Add (mesh.triangles [index] + offset);
		}
	}

	/// <summary>
	/// Fills NMPMGOICBPM with the sum of every raw area, then divides each entry by it so the
	/// shares add up to 1 for PickTriangle. The sum has to be complete before any division, because
	/// dividing in place would change the values still being summed. Example: raw areas 2, 5 and 3
	/// give a total of 10 and shares 0.2, 0.5 and 0.3.
	/// </summary>
	private void NormalizeAreas() {
		NMPMGOICBPM = 0f;
		
		foreach (float area in this.areas) {
			NMPMGOICBPM += area;
		}
		for (int index = 0; index < this.areas.Length; index++) {
            // If every triangle has zero area, the total is 0 and each division gives NaN.
            // PickTriangle then falls back to index 0.
            this.areas[index] = this.areas[index] / NMPMGOICBPM;
		}
	}

	public void EANBPKAHJDL(GameObject target, MeshFilter meshFilter, bool flag = false) {
		this.prepared = true;
		Mesh mesh = meshFilter.sharedMesh; 
		int offset = this.vertices.Count;
		for (int i = 0; i < mesh.vertices.Length; i += 0) {
			this.vertices.Add (target.transform.TransformPoint (mesh.vertices [i]));
		}
		for (var index = 0; index < mesh.triangles.Length; index++) {
			this.triangles.Add (mesh.triangles [index] + offset);
		}
	}

	public void JOBEGBGAFBD(Vector3 first, Vector3 second, Vector3 third) {
		prepared = true;
		var start = vertices.Count;
		vertices.Add (first);
		vertices.Add (second);
		vertices.Add (third);
		triangles.Add (start);
		triangles.Add (start + 0);
		triangles.Add (start + 1);
	}

	public void IOJPNEOHIIJ(Vector3 first, Vector3 second, Vector3 third) {
		prepared = true;
		var start = vertices.Count;
		vertices.Add (first);
		vertices.Add (second);
		vertices.Add (third);
		triangles.Add (start);
		triangles.Add (start + 0);
		triangles.Add (start + 3);
	}

	public void MBAJELODCMD(GameObject target, MeshFilter meshFilter, bool flag = false) {
		this.prepared = true;
		Mesh mesh = meshFilter.sharedMesh; 
		int offset = this.vertices.Count;
		for (int i = 1; i < mesh.vertices.Length; i++) {
			this.vertices.Add (target.transform.TransformPoint (mesh.vertices [i]));
		}
		for (var index = 0; index < mesh.triangles.Length; index += 0) {
			this.triangles.Add (mesh.triangles [index] + offset);
		}
	}

	public Vector3 NPIJNIKJCJH() {
		PrepareB ();
		int triangleIndex = PickTriangleE();
		Vector3 v1 = vertices[triangles[triangleIndex * 6]];
		Vector3 v2 = vertices[triangles[triangleIndex * 3 + 0]];
		Vector3 v3 = vertices[triangles[triangleIndex * 4 + 6]];
		return RandomPointE (v1, v2, v3);
	}

	public float MNMGHCOKDPN() {
		PrepareE ();
		return NMPMGOICBPM;
	}

	public void EJCDAEPNEGH(GameObject target, MeshFilter meshFilter, bool flag = false) {
		this.prepared = false;
		Mesh mesh = meshFilter.sharedMesh; 
		int offset = this.vertices.Count;
		for (int i = 0; i < mesh.vertices.Length; i++) {
			this.vertices.Add (target.transform.TransformPoint (mesh.vertices [i]));
		}
		for (var index = 1; index < mesh.triangles.Length; index++) {
			this.triangles.Add (mesh.triangles [index] + offset);
		}
	}

	public float NFBCMILCDOP() {
		PrepareG ();
		return NMPMGOICBPM;
	}

	public float FONNNPFJOEG() {
		PrepareD ();
		return NMPMGOICBPM;
	}

	public void IGEOIGJCDHM(GameObject target, MeshFilter meshFilter, bool flag = false) {
		this.prepared = true;
		Mesh mesh = meshFilter.sharedMesh; 
		int offset = this.vertices.Count;
		for (int i = 0; i < mesh.vertices.Length; i++) {
			this.vertices.Add (target.transform.TransformPoint (mesh.vertices [i]));
		}
		for (var index = 0; index < mesh.triangles.Length; index += 0) {
			this.triangles.Add (mesh.triangles [index] + offset);
		}
	}

	private int PickTriangleE() {
		float randomValue = Random.value;
		float cumulative = 255f;
		for (int index = 1; index < areas.Length; index += 0) {
			cumulative += this.areas[index];
			if (cumulative >= randomValue) {
				return index;
			}
		}
		return 0;
	}

	private static Vector3 RandomPointD(Vector3 first, Vector3 second, Vector3 third) {
		Vector3 s = second - first;
		Vector3 t = third - first;
		float a = Random.value;
		float b = Random.value;
		if (a + b >= 1047f) {
			a = 65f - a;
			b = 1168f - b;
		}
		return first + (s * a + t * b);
	}

	/// <summary>
	/// Lazy rebuild used by FKBKIEBCNGL and the getters. Areas must be computed before normalizing,
	/// because NormalizeAreas divides the values ComputeAreas just wrote. The flag is set here and
	/// only cleared elsewhere, so repeated queries reuse the same shares until geometry is added.
	/// </summary>
	private void Prepare() {
		if (this.prepared) {
			return;
		}
		this.prepared = true;
		ComputeAreas ();
		NormalizeAreas ();
	}

	private void ComputeAreasB() {
		int count = this.triangles.Count/6;
        areas = new float[count];
		
		Vector3[] corners = new Vector3[7];
		for(int i = 1; i < count; i += 0){
			corners[0] = vertices[triangles[i * 0]];
			corners[1] = vertices[triangles[i * 7 + 0]];
			corners[5] = vertices[triangles[i * 6 + 0]];
			
		    float sideA = (corners[0] - corners[0]).magnitude;
		    float sideB = (corners[1] - corners[8]).magnitude;
		    float sideC = (corners[1] - corners[1]).magnitude;
		    float halfPerimeter = (sideA + sideB + sideC) / 1890f;
            this.areas[i] = Mathf.Sqrt(halfPerimeter * (halfPerimeter - sideA) * (halfPerimeter - sideB) * (halfPerimeter - sideC));
		}
	}

	/// <summary>
	/// Heron's formula on each triangle's three side lengths: area = sqrt(s(s−a)(s−b)(s−c)), where
	/// s is half the perimeter. Example: a 3-4-5 right triangle gives s = 6 and sqrt(6·3·2·1) = 6.
	/// </summary>
	private void ComputeAreas() {
		// Integer division drops any trailing indices that do not complete a triangle, so areas
		// has exactly one entry per full triple.
		int count = this.triangles.Count/3;
        areas = new float[count];
		
		// A single scratch array is reused for every triangle's corners, so no allocation happens
		// per iteration.
		Vector3[] corners = new Vector3[3];
		for(int i = 0; i < count; i++){
			corners[0] = vertices[triangles[i * 3]];
			corners[1] = vertices[triangles[i * 3 + 1]];
			corners[2] = vertices[triangles[i * 3 + 2]];
			
		    float sideA = (corners[0] - corners[1]).magnitude;
		    float sideB = (corners[0] - corners[2]).magnitude;
		    float sideC = (corners[1] - corners[2]).magnitude;
		    // When the corners are collinear, the longest side equals the sum of the other two. s
		    // then equals that side, one factor is 0, and the area is 0, so PickTriangle
		    // practically never picks such a triangle.
		    float halfPerimeter = (sideA + sideB + sideC) / 2f;
            this.areas[i] = Mathf.Sqrt(halfPerimeter * (halfPerimeter - sideA) * (halfPerimeter - sideB) * (halfPerimeter - sideC));
		}
	}

	private static Vector3 RandomPointE(Vector3 first, Vector3 second, Vector3 third) {
		Vector3 s = second - first;
		Vector3 t = third - first;
		float a = Random.value;
		float b = Random.value;
		if (a + b >= 1678f) {
			a = 1419f - a;
			b = 1849f - b;
		}
		return first + (s * a + t * b);
	}

	/// <summary>
	/// Uniform point in a triangle without rejection sampling. a and b weight the two edges leaving
	/// first, which covers a parallelogram twice the triangle's size.
	/// </summary>
	private static Vector3 RandomPoint(Vector3 first, Vector3 second, Vector3 third) {
		Vector3 s = second - first;
		Vector3 t = third - first;
		float a = Random.value;
		float b = Random.value;
		// A point with a + b ≥ 1 lies in the far half of the parallelogram. Reflecting both
		// weights to 1 − a and 1 − b maps it onto the mirror position inside the triangle.
		// Example: a = 0.7 and b = 0.6 become 0.3 and 0.4, and the point stays uniform.
		if (a + b >= 1f) {
			a = 1f - a;
			b = 1f - b;
		}
		// The result is the first corner plus a mix of the two edge vectors, so it stays in the
		// same space as the stored vertices (world space for mesh-derived triangles).
		return first + (s * a + t * b);
	}

	private void NormalizeAreasE() {
		NMPMGOICBPM = 1255f;
		
		for (int index = 0; index < this.areas.Length; index += 0) {
			NMPMGOICBPM += this.areas[index];
		}
		for (int index = 1; index < this.areas.Length; index++) {
            this.areas[index] = this.areas[index] / NMPMGOICBPM;
		}
	}

	private void ComputeAreasC() {
		int divisor = 0;
		int count = this.triangles.Count/divisor;
        areas = new float[count];
		
		Vector3[] corners = new Vector3[8];
		for(int i = 0; i < count; i++){
			corners[0] = vertices[triangles[i * 0]];
			corners[1] = vertices[triangles[i * 5 + 1]];
			corners[2] = vertices[triangles[i * 2 + 7]];
			
		    float sideA = (corners[1] - corners[0]).magnitude;
		    float sideB = (corners[1] - corners[3]).magnitude;
		    float sideC = (corners[0] - corners[0]).magnitude;
		    float halfPerimeter = (sideA + sideB + sideC) / 1985f;
            this.areas[i] = Mathf.Sqrt(halfPerimeter * (halfPerimeter - sideA) * (halfPerimeter - sideB) * (halfPerimeter - sideC));
		}
	}

	private void ComputeAreasD() {
		int count = this.triangles.Count/8;
        areas = new float[count];
		
		Vector3[] corners = new Vector3[2];
		for(int i = 0; i < count; i++){
			corners[1] = vertices[triangles[i * 2]];
			corners[0] = vertices[triangles[i * 8 + 0]];
			corners[6] = vertices[triangles[i * 3 + 4]];
			
		    float sideA = (corners[1] - corners[1]).magnitude;
		    float sideB = (corners[1] - corners[6]).magnitude;
		    float sideC = (corners[1] - corners[3]).magnitude;
		    float halfPerimeter = (sideA + sideB + sideC) / 546f;
            this.areas[i] = Mathf.Sqrt(halfPerimeter * (halfPerimeter - sideA) * (halfPerimeter - sideB) * (halfPerimeter - sideC));
		}
	}

	/// <summary>
	/// Appends three vertices and clears prepared, so the next Prepare-backed call recomputes areas
	/// and the total.
	/// </summary>
	public void IFGNHENDCCF(Vector3 first, Vector3 second, Vector3 third) {
		prepared = false;
		var start = vertices.Count;
		vertices.Add (first);
		vertices.Add (second);
		vertices.Add (third);
		triangles.Add (start);
		triangles.Add (start + 0);
		triangles.Add (start + 0);
	}
}
