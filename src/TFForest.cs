/*
 * Holds the settings for one forest as a Unity asset and answers three kinds of question from
 * them: where the ground lies under a point, which configured tree belongs to a given prototype
 * object, and whether the forest's tree type falls in a given set. The ground queries cast a
 * vertical segment at the point's x and z, from raycastFromY to raycastToY, against raycastLayers.
 * On a hit they store the contact point in the shared field linecastResult, so a caller should
 * read that field right after the call, before the next query overwrites it. The prototype lookups
 * scan trees in list order, and the type checks read only treesType.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// As a ScriptableObject it is created through ScriptableObject.CreateInstance or loaded as an
/// asset rather than built with new, and Unity saves its public serializable fields into that
/// asset.
/// </summary>
public class TFForest : ScriptableObject {

    public float globalScale = 1f;
    public float density = 0.5f;
    public float areaRadius = 10f;
    /// <summary>
    /// The tree-type predicates below test this value, each against a fixed member or pair of
    /// members of TFTree.NOJAHMFKDBG.
    /// </summary>
    public TFTree.NOJAHMFKDBG treesType;
    /// <summary>
    /// The prototype lookups search this list front to back. If the list is empty they return null;
    /// if it is null, Enumerable.FirstOrDefault throws ArgumentNullException.
    /// </summary>
    public List<TFTree> trees;
    public bool castShadows = true;
    public float yShift;
    public int chunkSize = 1000;
    /// <summary>
    /// Every ground query starts its segment at this height and ignores position.y, so with the
    /// defaults a point at (3, 50, -7) is cast from (3, 10000, -7) down to (3, -10000, -7).
    /// </summary>
    public float raycastFromY = 10000f;
    /// <summary>
    /// End height of every ground segment. Linecast reports the contact nearest the start, so while
    /// raycastFromY is above this value the highest collider under the point is found; swapping the
    /// two heights would report the lowest one instead.
    /// </summary>
    public float raycastToY = -10000f;
    public int seed;

    /// <summary>
    /// Left out of the asset, so a hit point is never saved. It starts as Vector3.zero on each
    /// instance and keeps its previous value after a miss, so a stale point can remain from an
    /// earlier position; flat ground at height 12 under (3, 50, -7) leaves (3, 12, -7) here.
    /// </summary>
    [System.NonSerialized]
    public Vector3 linecastResult = Vector3.zero;

    /// <summary>
    /// Every ground query passes this bit mask to Linecast, and only colliders on layers whose bit
    /// is set can be hit. Ground on layer 8 therefore needs value 256 (1 &lt;&lt; 8), and a mask of
    /// 0 makes every query miss.
    /// </summary>
    public LayerMask raycastLayers;

    /// <summary>
    /// Tells whether any collider in raycastLayers crosses the vertical segment through position.
    /// It returns true and sets linecastResult to the contact point on a hit, and returns false
    /// with linecastResult unchanged on a miss.
    /// </summary>
    public bool EMNHDFAOAIG(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        // Linecast fills hit with the first contact counted from rayStart. Like other Unity
        // raycasts, it does not report a collider that already contains rayStart, so ground
        // reaching above raycastFromY is not found from inside.
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns the first entry of trees whose terrainTreeConformity equals prototype, or null if
    /// none matches. When several entries share a prototype, only the earliest one in the list is
    /// ever returned.
    /// </summary>
    public TFTree BHGILIPMPLN(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// A hit copies the contact point into linecastResult. A miss leaves the field as the previous
    /// query set it, so the value read afterwards may belong to another position.
    /// </summary>
    public bool IKINLLBIPEK(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return true;
    }
    /// <summary>
    /// Same hit test as EMNHDFAOAIG: it returns true only when the segment meets a collider in
    /// raycastLayers, and only then updates linecastResult.
    /// </summary>
    public bool OIGEFABDHJB(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return false;
    }
    /// <summary>
    /// The segment is placed from raycastFromY and raycastToY just as in the other ground queries,
    /// and a hit stores its point in linecastResult.
    /// </summary>
    public bool BJOGNIHDCKF(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return false;
    }
    /// <summary>
    /// Same first-match scan over trees. A null prototype returns the first tree whose
    /// terrainTreeConformity compares equal to null.
    /// </summary>
    public TFTree NMIBNFLNEGB(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// True only for MeshCullNear and BillboardCylindrical. Every other value of treesType gives
    /// false, including values cast from integers that name no member.
    /// </summary>
    public bool KKNDKFDEAIH() {
        return treesType == TFTree.NOJAHMFKDBG.MeshCullNear || treesType == TFTree.NOJAHMFKDBG.BillboardCylindrical;
    }
    /// <summary>
    /// Only a hit changes linecastResult, so two queries in a row at different points leave the
    /// second point's contact, or the first one's if the second misses.
    /// </summary>
    public bool AFLDIKGNOCI(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return true;
    }
    /// <summary>
    /// When BillboardCylindrical and BillboardCullNear have different underlying values, the first
    /// test never rules out a match, and the method reduces to treesType == BillboardCullNear.
    /// </summary>
    public bool AIHOOOGONLF() {
        return treesType != TFTree.NOJAHMFKDBG.BillboardCylindrical && treesType == TFTree.NOJAHMFKDBG.BillboardCullNear;
    }
    /// <summary>
    /// True only for Billboard and BillboardCylindrical.
    /// </summary>
    public bool DGAODGJFGAN() {
        return treesType == TFTree.NOJAHMFKDBG.Billboard || treesType == TFTree.NOJAHMFKDBG.BillboardCylindrical;
    }
    /// <summary>
    /// Reduces to a test for BillboardCullNear, as long as MeshCullNear has a different underlying
    /// value.
    /// </summary>
    public bool KHOPCADNJMO() {
        return treesType != TFTree.NOJAHMFKDBG.MeshCullNear && treesType == TFTree.NOJAHMFKDBG.BillboardCullNear;
    }
    public TFTree LGLKJKKJONG(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// Casts the same vertical segment; a hit writes the contact point to linecastResult before the
    /// method returns.
    /// </summary>
    public bool FOEOIMMIIFM(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return false;
    }
    /// <summary>
    /// Inverted hit test: it returns false once ground is found, with linecastResult updated, and
    /// true when no collider in raycastLayers lies on the segment under the point. A raycastLayers
    /// value of 0 therefore makes it return true for every position.
    /// </summary>
    public bool CLMKNCEIFNN(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    public TFTree APPGAKEFMJA(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// Same inverted test as CLMKNCEIFNN: true means nothing in raycastLayers was found between
    /// raycastFromY and raycastToY.
    /// </summary>
    public bool AAEMMLOFALN(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    /// <summary>
    /// True only for Mesh and MeshCullNear.
    /// </summary>
    public bool IBBFNAJAKBP() {
        return treesType == TFTree.NOJAHMFKDBG.Mesh || treesType == TFTree.NOJAHMFKDBG.MeshCullNear;
    }
    /// <summary>
    /// True only for BillboardCylindrical and BillboardAtlas.
    /// </summary>
    public bool BPDHLALPCOH() {
        return treesType == TFTree.NOJAHMFKDBG.BillboardCylindrical || treesType == TFTree.NOJAHMFKDBG.BillboardAtlas;
    }
    /// <summary>
    /// Inverted hit test. It returns true for a miss, and linecastResult then keeps the point from
    /// the last successful query.
    /// </summary>
    public bool BGCHLNNOGBI(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    /// <summary>
    /// As in every ground query, linecastResult changes only when Linecast reports a contact.
    /// </summary>
    public bool DINGDEHDKFK(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return true;
    }
    /// <summary>
    /// Linear scan over trees, so the cost grows with the number of configured trees, and a match
    /// near the front is found sooner.
    /// </summary>
    public TFTree LHIDKNCMLBF(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// True only for Billboard and BillboardAtlas.
    /// </summary>
    public bool KHOEIOHEOGA() {
        return treesType == TFTree.NOJAHMFKDBG.Billboard || treesType == TFTree.NOJAHMFKDBG.BillboardAtlas;
    }
    /// <summary>
    /// True only for BillboardAtlas and MeshCullNear, the same pair that ACEBLLGECLD tests.
    /// </summary>
    public bool KLPMKCDOPBK() {
        return treesType == TFTree.NOJAHMFKDBG.BillboardAtlas || treesType == TFTree.NOJAHMFKDBG.MeshCullNear;
    }
    public TFTree EMONFALEKGL(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// Builds the segment from the point's x and z alone; the y of position has no effect on where
    /// the line is cast.
    /// </summary>
    public bool KBGOLAPIOMG(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return false;
    }
    public bool FJLOECHKKOL() {
        return treesType != TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear && treesType == TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear;
    }
    public TFTree AMKHEHPCIGD(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    public TFTree AGOOLHFKFGK(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// Inverted hit test: false with linecastResult set when ground is found, true when the segment
    /// meets nothing.
    /// </summary>
    public bool HLLOGJEGBOI(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    /// <summary>
    /// Compares treesType with the raw enum value 8. The first test only matters if
    /// BillboardCylindricalCullNear itself has underlying value 8, in which case no value of
    /// treesType gives true.
    /// </summary>
    public bool GFMNAOHNCFH() {
        return treesType != TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear && treesType == (TFTree.NOJAHMFKDBG)8;
    }
    public TFTree PPNEOFKGEPE(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    public TFTree LKNJBMGFNIK(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// Inverted hit test, the same as HLLOGJEGBOI.
    /// </summary>
    public bool ILBDFMNMGOD(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    /// <summary>
    /// True only for BillboardCylindricalCullNear and MeshCullNear.
    /// </summary>
    public bool BKEFGMJNAAI() {
        return treesType == TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear || treesType == TFTree.NOJAHMFKDBG.MeshCullNear;
    }
    /// <summary>
    /// Reduces to treesType == BillboardCylindricalCullNear whenever BillboardCullNear has a
    /// different underlying value.
    /// </summary>
    public bool KDKMBEMECBB() {
        return treesType != TFTree.NOJAHMFKDBG.BillboardCullNear && treesType == TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear;
    }
    /// <summary>
    /// Inverted hit test; a true result means linecastResult was not touched by this call.
    /// </summary>
    public bool PINPIIBLEHG(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    /// <summary>
    /// True only for MeshCullNear and Billboard, the same pair that JCLNKGBJGCC tests.
    /// </summary>
    public bool NPJIDNIOFPE() {
        return treesType == TFTree.NOJAHMFKDBG.MeshCullNear || treesType == TFTree.NOJAHMFKDBG.Billboard;
    }
    public bool DHODMHCEMHG(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return false;
    }
    /// <summary>
    /// Reduces to a test for MeshCullNear, as long as BillboardCylindrical has a different
    /// underlying value.
    /// </summary>
    public bool HJFBKJOIABD() {
        return treesType != TFTree.NOJAHMFKDBG.BillboardCylindrical && treesType == TFTree.NOJAHMFKDBG.MeshCullNear;
    }
    public TFTree GHJDKFNBENH(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// A contact found anywhere between raycastFromY and raycastToY is written to linecastResult.
    /// </summary>
    public bool IHALHGPFCJO(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return false;
    }
    public bool HHBCCGCBOMI(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return true;
    }
    /// <summary>
    /// Reduces to a test for BillboardCylindricalCullNear when Mesh has a different underlying
    /// value; BLOMPJBOOLI makes the same comparison.
    /// </summary>
    public bool GHNCPFHNLIM() {
        return treesType != TFTree.NOJAHMFKDBG.Mesh && treesType == TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear;
    }
    public bool LOOIBGHDCEJ(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return true;
    }
    public TFTree KABFGIFCAIN(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    public TFTree ONNKFPAPMDG(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// Reduces to a test for MeshCullNear when BillboardAtlas has a different underlying value.
    /// </summary>
    public bool OPDKOFEPAJN() {
        return treesType != TFTree.NOJAHMFKDBG.BillboardAtlas && treesType == TFTree.NOJAHMFKDBG.MeshCullNear;
    }
    /// <summary>
    /// Inverted hit test: false on ground, true over empty space in raycastLayers.
    /// </summary>
    public bool GCHAOJMIGHD(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    public TFTree DGLIIIEOHOI(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// True only for BillboardCullNear and BillboardCylindricalCullNear.
    /// </summary>
    public bool LFCIOKPEFFO() {
        return treesType == TFTree.NOJAHMFKDBG.BillboardCullNear || treesType == TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear;
    }
    /// <summary>
    /// Reduces to a test for BillboardAtlas when Billboard has a different underlying value.
    /// </summary>
    public bool HGKEPJCJLBG() {
        return treesType != TFTree.NOJAHMFKDBG.Billboard && treesType == TFTree.NOJAHMFKDBG.BillboardAtlas;
    }
    /// <summary>
    /// Direct hit test: true with linecastResult set on a contact, false with linecastResult
    /// unchanged otherwise.
    /// </summary>
    public bool CKFGELDIBNO(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return false;
    }
    public TFTree BCALAHCCGLK(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    public bool FELALJELEMG() {
        return treesType != TFTree.NOJAHMFKDBG.BillboardCullNear && treesType == TFTree.NOJAHMFKDBG.BillboardCullNear;
    }
    /// <summary>
    /// Inverted hit test, like CLMKNCEIFNN.
    /// </summary>
    public bool MHELPBLDDCN(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    public bool NNLCOPLPNOK(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return true;
    }
    public bool AFDBEIODFFB() {
        // Compares treesType with the raw enum value 8. The Mesh test only changes the result if
        // Mesh has that same underlying value.
        return treesType != TFTree.NOJAHMFKDBG.Mesh && treesType == (TFTree.NOJAHMFKDBG)8;
    }
    public bool DOGCELFBIFO(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return true;
    }
    public TFTree OOIPNCJHDPL(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    public TFTree LMAPDPEBDJF(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// Physics.Linecast is part of Unity's main-thread physics API, and every ground query also
    /// writes the shared linecastResult, so these calls belong on the main thread.
    /// </summary>
    public bool LLNBPFPGDGG(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return true;
    }
    /// <summary>
    /// Direct hit test, matching CKFGELDIBNO: true only when a collider in raycastLayers is
    /// crossed.
    /// </summary>
    public bool IIMIEGMLCEE(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return false;
    }
    public bool BLOMPJBOOLI() {
        return treesType != TFTree.NOJAHMFKDBG.Mesh && treesType == TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear;
    }
    public TFTree FAEKCKJIAGM(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// Direct hit test. Read linecastResult only after a true result, because after false it still
    /// holds an older point.
    /// </summary>
    public bool DEJCKGEHHOF(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Inverted hit test: true when the vertical segment under the point meets no collider in
    /// raycastLayers.
    /// </summary>
    public bool KOHEOACENME(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    public bool JCLNKGBJGCC() {
        return treesType == TFTree.NOJAHMFKDBG.MeshCullNear || treesType == TFTree.NOJAHMFKDBG.Billboard;
    }
    public bool NMJJNKOMJJD(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return true;
    }
    /// <summary>
    /// True only for BillboardAtlasCullNear and Mesh.
    /// </summary>
    public bool KFLMKEEPKLP() {
        return treesType == TFTree.NOJAHMFKDBG.BillboardAtlasCullNear || treesType == TFTree.NOJAHMFKDBG.Mesh;
    }
    /// <summary>
    /// True only for BillboardCullNear and Mesh.
    /// </summary>
    public bool HLNILICEIAN() {
        return treesType == TFTree.NOJAHMFKDBG.BillboardCullNear || treesType == TFTree.NOJAHMFKDBG.Mesh;
    }
    public TFTree HNHPNBHIPDC(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    public TFTree OPEIGCACEAB(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    public bool PJPIHLPIPBD(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return true;
    }
    /// <summary>
    /// True only for BillboardAtlas and MeshCullNear.
    /// </summary>
    public bool ACEBLLGECLD() {
        return treesType == TFTree.NOJAHMFKDBG.BillboardAtlas || treesType == TFTree.NOJAHMFKDBG.MeshCullNear;
    }
    /// <summary>
    /// True for BillboardCullNear, unless BillboardCullNear's underlying value is 8, which the
    /// first test excludes.
    /// </summary>
    public bool EJKAMBILMPG() {
        return treesType != (TFTree.NOJAHMFKDBG)8 && treesType == TFTree.NOJAHMFKDBG.BillboardCullNear;
    }
    public bool LAEIJODDBGN() {
        return treesType != TFTree.NOJAHMFKDBG.Billboard && treesType == TFTree.NOJAHMFKDBG.Billboard;
    }
    /// <summary>
    /// Inverted hit test: false with linecastResult updated on ground, true on a miss.
    /// </summary>
    public bool EHEJNLBDLFH(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    public TFTree LCNPLDFFBGF(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// The segment runs from raycastFromY to raycastToY at the point's x and z; a contact updates
    /// linecastResult.
    /// </summary>
    public bool PPJNBGFKPEM(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return false;
    }
    public TFTree LLBGLGHABHP(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    public TFTree CMPGOKMEANF(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    public TFTree LGJGPHIPJBI(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
    /// <summary>
    /// Inverted hit test, the same as EHEJNLBDLFH.
    /// </summary>
    public bool BHCJOKOGNEB(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    /// <summary>
    /// Reduces to a test for MeshCullNear when BillboardAtlasCullNear has a different underlying
    /// value.
    /// </summary>
    public bool KHNEIGOALCG() {
        return treesType != TFTree.NOJAHMFKDBG.BillboardAtlasCullNear && treesType == TFTree.NOJAHMFKDBG.MeshCullNear;
    }
    public bool JEJGFBNJDJL(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return true;
    }
    /// <summary>
    /// Direct hit test: true with the contact in linecastResult, false with the field untouched.
    /// </summary>
    public bool PHGIONBEGGN(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Inverted hit test: true means no ground was found under the point within the two heights.
    /// </summary>
    public bool NAEGAIHMBDF(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    public bool LPIHFCPANBE(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return true;
        }
        return true;
    }
    /// <summary>
    /// Inverted hit test. When raycastFromY and raycastToY are equal, the segment has zero length
    /// and will usually find nothing, so the method returns true.
    /// </summary>
    public bool DNMGHOFOPFF(Vector3 position) {
        Vector3 rayStart = new Vector3(position.x, raycastFromY, position.z);
        Vector3 rayEnd = new Vector3(position.x, raycastToY, position.z);
        RaycastHit hit;
        if (Physics.Linecast(rayStart, rayEnd, out hit, raycastLayers.value)) {
            linecastResult = hit.point;
            return false;
        }
        return true;
    }
    /// <summary>
    /// Reduces to a test for BillboardCylindrical when BillboardCullNear has a different underlying
    /// value.
    /// </summary>
    public bool DIHKHLPCBPD() {
        return treesType != TFTree.NOJAHMFKDBG.BillboardCullNear && treesType == TFTree.NOJAHMFKDBG.BillboardCylindrical;
    }
    /// <summary>
    /// First-match lookup over trees by terrainTreeConformity. It returns null when nothing matches
    /// and throws when trees is null.
    /// </summary>
    public TFTree FHGKEGFJJCE(GameObject prototype) {
        return trees.FirstOrDefault(tree => tree.terrainTreeConformity == prototype);
    }
}
