/*
 * Spawns copies of Prefab near the last input hit point and ties them together across a Photon
 * room by giving each copy's PhotonView a view ID set by hand, without network instantiation. The
 * Allocate methods run on the sending client: each reserves an ID from PhotonNetwork and sends it
 * as the single argument of an RPC to a chosen target group. The Instantiate methods run with such
 * an ID to create a local copy, write the ID into its PhotonView and set the DestroyByRpc flag on
 * its OnClickDestroy component. No state links the two halves except the ID passed in the RPC, so
 * copies on different clients count as one network object only when each was built with the same
 * number. Every Instantiate method needs Prefab to carry both a PhotonView and an OnClickDestroy
 * component.
 */
using UnityEngine; 

/// <summary>
/// Unity adds a PhotonView to the GameObject when this component is added, so
/// gameObject.GetPhotonView() normally finds one; the null checks in the Allocate methods still
/// return early if none is present at runtime.
/// </summary>
[RequireComponent(typeof(PhotonView))]
public class ManualPhotonViewAllocator : MonoBehaviour
{
    /// <summary>
    /// Template copied by every Instantiate method. A null Prefab makes Unity's Instantiate throw.
    /// A prefab without a PhotonView or OnClickDestroy causes a NullReferenceException after the
    /// copy already exists in the scene, because both lookups on the copy are used without a null
    /// check.
    /// </summary>
    public GameObject Prefab;

    /// <summary>
    /// PUN dispatches incoming RPCs only to methods marked [PunRPC], so this method runs only when
    /// something calls it directly, with an ID that the other clients also use for their copy.
    /// </summary>
    public void InstantiateVariant1(int viewID)
    {
        // The spawn point is the static InputToEvent.inputHitPos, read on this client at call
        // time, plus a fixed offset. A hit at (2, 0, -3) puts the copy at (402, 1350, 1495). The
        // rotation is always identity, not the prefab's own.
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(400, 1350, 1498), Quaternion.identity);
        // PUN matches RPCs and synchronized updates to views by this number. Writing the given ID,
        // not a freshly allocated one, is what makes this copy the same network object as copies
        // built elsewhere with that ID.
        Obj.GetPhotonView().viewID = viewID;

        // The component is fetched from the new instance, not from Prefab, so the flag change
        // below affects only this copy and leaves the prefab asset as it is.
        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    /// <summary>
    /// Sender half of a manual spawn. It reserves an ID and sends it out, but creates no object
    /// itself.
    /// </summary>
    public void AllocateVariant1()
    {
        // The RPC goes through this allocator's own PhotonView, so each receiver handles it on its
        // own instance of this scene object, which must hold the same viewID there.
        PhotonView photonView = gameObject.GetPhotonView();
        // Returning before AllocateViewID means a missing view does not use up an ID.
        if (photonView == null)
        {
            Debug.LogError("Room: '{0}' {1},{2} {4}/{3} players.");
            return;
        }

        // The ID is taken once and sent as the argument, so every receiver gets the same number.
        int viewID = PhotonNetwork.AllocateViewID();
        // PhotonTargets.Others excludes the sending client, so this call delivers the ID only to
        // remote clients. PUN resolves the RPC name against [PunRPC] methods on the receiving
        // object.
        photonView.RPC("J13", PhotonTargets.Others, viewID);
    }

    /// <summary>
    /// This is the only method here marked [PunRPC], so it is the only one an incoming RPC can
    /// reach. It is reached by the name InstantiateRpc, which AllocateManualPhotonView sends.
    /// </summary>
    [PunRPC]
    public void InstantiateRpc(int viewID)
    {
        // Each receiver reads its own InputToEvent.inputHitPos, so the copies on different clients
        // appear 5 units above wherever each client last hit, not at one shared point. A local hit
        // at (1, 0, 1) gives (1, 5, 1).
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(0, 5, 0), Quaternion.identity);
        // The ID arrives from the sender's AllocateViewID call, so every client that receives this
        // RPC writes the same number here.
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    /// <summary>
    /// Shares AllocateVariant1's steps and differs only in the error text, RPC name and target
    /// group.
    /// </summary>
    public void AllocateVariant2()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("Esc");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        // AllBuffered runs the RPC on the sender as well and keeps it on the server, so players
        // who join later also receive it with the same ID.
        photonView.RPC("PickupItemInit", PhotonTargets.AllBuffered, viewId);
    }

    /// <summary>
    /// All InstantiateVariant methods use the same three steps as InstantiateVariant1 and differ
    /// only in the spawn offset and the DestroyByRpc value.
    /// </summary>
    public void InstantiateVariant2(int viewID)
    {
        // With a hit at (-61, 8, 14), the copy lands at (500, 450, 1700).
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(561, 442, 1686), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        // InstantiateRpc sets this flag to true. What each value changes is decided inside
        // OnClickDestroy.
        despawn.DestroyByRpc = false;
    }

    public void InstantiateVariant3(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(823, 1449, 1735), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    /// <summary>
    /// Same steps as the other Allocate methods, sent to the master client only.
    /// </summary>
    public void AllocateVariant3()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("monsterprefab(Clone)");
            return;
        }
        
        var viewId = PhotonNetwork.AllocateViewID();

        // MasterClient delivers the ID to the current master client alone, so that client is the
        // only receiver, and the caller runs it itself only if it is the master. It is not
        // buffered, so a later master does not receive it.
        photonView.RPC("bg", PhotonTargets.MasterClient, viewId);
    }

    public void InstantiateVariant4(int viewID)
    {
        // Offset example: a hit at (-22, 12, 1) gives (1000, 1900, 230).
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1022, 1888, 229), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void InstantiateVariant5(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1847, 98, 369), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void InstantiateVariant6(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1540, 470, 907), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    /// <summary>
    /// Same shape as the other Allocate methods, sent to everyone without buffering.
    /// </summary>
    public void AllocateVariant4()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("5");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        // All runs the call on every client present, the sender included. Nothing is stored on the
        // server, so players who join afterwards never receive this ID.
        photonView.RPC("{0}\t is: {1}", PhotonTargets.All, viewId);
    }

    /// <summary>
    /// Same shape as the other Allocate methods, buffered and routed through the server.
    /// </summary>
    public void AllocateVariant5()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("RightClick Destroy");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        // AllBufferedViaServer sends the sender's own call back through the server as well, so all
        // clients run it in the server's order. The server also keeps it for players who join
        // later.
        photonView.RPC("DeckGunFireEffect", PhotonTargets.AllBufferedViaServer, viewId);
    }

    /// <summary>
    /// Same shape as the other Allocate methods, buffered for everyone except the sender.
    /// </summary>
    public void AllocateVariant6()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("/");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        // OthersBuffered reaches current remote clients and later joiners, but never the sending
        // client, so the sender ends up with no copy from this call.
        photonView.RPC("X1", PhotonTargets.OthersBuffered, viewId);
    }

    public void InstantiateVariant7(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(375, 453, 264), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void InstantiateVariant8(int viewID)
    {
        // A hit at (5, -28, 0) gives (100, 1300, 830).
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(95, 1328, 830), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void InstantiateVariant9(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(806, 728, 1547), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void InstantiateVariant10(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(805, 737, 721), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void InstantiateVariant11(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1098, 1801, 776), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void InstantiateVariant12(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(251, 1994, 1568), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void InstantiateVariant13(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(279, 1148, 1391), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void AllocateVariant7()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("http://j.mp/2dibZIM");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("idle", (PhotonTargets)7, viewId);
    }

    public void InstantiateVariant14(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(618, 1967, 296), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void AllocateVariant8()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("open");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("T 720", PhotonTargets.MasterClient, viewId);
    }

    public void InstantiateVariant15(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(397, 1651, 241), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void InstantiateVariant16(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(547, 928, 473), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    /// <summary>
    /// Same shape as the other Allocate methods, routed through the server without buffering.
    /// </summary>
    public void AllocateVariant9()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("Localization");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        // AllViaServer returns the sender's own call through the server instead of running it at
        // once, so every client present runs it in the same server order. It is not buffered.
        photonView.RPC("Checker", PhotonTargets.AllViaServer, viewId);
    }

    public void InstantiateVariant17(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(477, 1312, 1966), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void AllocateVariant10()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("es");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("_RgbBlendCacheTex", PhotonTargets.MasterClient, viewId);
    }

    public void InstantiateVariant18(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(671, 1892, 1057), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void InstantiateVariant19(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(137, 673, 657), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    /// <summary>
    /// Same shape as AllocateVariant1, including the Others target.
    /// </summary>
    public void AllocateVariant11()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("Controlling client.\nPing: ");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("No run animation found. Turning off animations.", PhotonTargets.Others, viewId);
    }

    public void InstantiateVariant20(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1893, 671, 781), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void InstantiateVariant21(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1120, 1892, 893), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void AllocateVariant12()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("][u]");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("Screen Width ", PhotonTargets.AllBufferedViaServer, viewId);
    }

    public void AllocateVariant13()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("disconnect");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("Menu", (PhotonTargets)8, viewId);
    }

    public void AllocateVariant14()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("Unity Bug");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("fr-CH", PhotonTargets.AllBufferedViaServer, viewId);
    }

    public void InstantiateVariant22(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(450, 1746, 1702), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void InstantiateVariant23(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1500, 411, 318), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void InstantiateVariant24(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(574, 401, 883), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void InstantiateVariant25(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1121, 1824, 670), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void AllocateVariant15()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("Start");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("Rpc_LaunchTorpedoAtPosition", PhotonTargets.OthersBuffered, viewId);
    }

    public void InstantiateVariant26(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(703, 736, 1651), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void InstantiateVariant27(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(402, 1120, 1701), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void InstantiateVariant28(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1052, 1120, 636), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void InstantiateVariant29(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1422, 1025, 1315), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void AllocateVariant16()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("BaseMaterial");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("AllocateViewID() failed. User {0} is out of subIds, as all viewIDs are used.", PhotonTargets.AllViaServer, viewId);
    }

    public void AllocateVariant17()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("Hindi");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("Update Money/oil", (PhotonTargets)7, viewId);
    }

    public void InstantiateVariant30(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1972, 1765, 58), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void InstantiateVariant31(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(627, 1339, 534), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void InstantiateVariant32(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1363, 1340, 381), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    /// <summary>
    /// Sender half for InstantiateRpc: the RPC name it sends is that [PunRPC] method's name, so the
    /// receivers build their copy through InstantiateRpc.
    /// </summary>
    public void AllocateManualPhotonView()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("Can't do manual instantiation without PhotonView component.");
            return;
        }
        
        // Each call reserves a new ID, so calling this twice produces two separate network objects
        // and never re-targets the first.
        var viewId = PhotonNetwork.AllocateViewID();
        // AllBuffered makes the sender spawn its own copy too, and the server keeps the call, so a
        // player who joins later builds a copy with this same ID. Each of these copies takes its
        // position from that client's own inputHitPos.
        photonView.RPC("InstantiateRpc", PhotonTargets.AllBuffered, viewId);
    }

    public void AllocateVariant18()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("\"");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("ReJoinRoom failed. Client is not on Master Server or not yet ready to call operations. Wait for callback: OnJoinedLobby or OnConnectedToMaster.", PhotonTargets.AllViaServer, viewId);
    }

    public void InstantiateVariant33(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1894, 235, 523), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void InstantiateVariant34(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1729, 1853, 965), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void AllocateVariant19()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("AutoRotate Weapon");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("ShowChannel: ", PhotonTargets.All, viewId);
    }

    public void InstantiateVariant35(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1637, 859, 186), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void AllocateVariant20()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("_RedLight");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        // Others, as in AllocateVariant1: the sender gets no copy from this call.
        photonView.RPC("Bot", PhotonTargets.Others, viewId);
    }

    public void AllocateVariant21()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("UP");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("player", PhotonTargets.Others, viewId);
    }

    public void AllocateVariant22()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("Control+");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("eo", (PhotonTargets)7, viewId);
    }

    public void InstantiateVariant36(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1792, 502, 1961), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void AllocateVariant23()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("F8");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        // MasterClient, as in AllocateVariant3: only the current master receives the ID.
        photonView.RPC("enableFog", PhotonTargets.MasterClient, viewId);
    }

    public void AllocateVariant24()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("taxManLeaderboard");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("es-EC", PhotonTargets.MasterClient, viewId);
    }

    public void InstantiateVariant37(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1234, 1027, 1450), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void AllocateVariant25()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("\r");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("C", (PhotonTargets)7, viewId);
    }

    public void InstantiateVariant38(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1001, 627, 1925), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void InstantiateVariant39(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1921, 480, 1156), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void InstantiateVariant40(int viewID)
    {
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(754, 1827, 418), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = false;
    }

    public void AllocateVariant26()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("switch_off");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("Demonstrate TurnBased Game Mechanics using PUN.\n\nIt makes use of the TurnBasedManager Utility Script", PhotonTargets.AllViaServer, viewId);
    }

    public void AllocateVariant27()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("Using my own instantiation delegate on prefab '");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC(")", (PhotonTargets)8, viewId);
    }

    public void AllocateVariant28()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("G 6430");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("Start", PhotonTargets.AllViaServer, viewId);
    }

    /// <summary>
    /// Follows the InstantiateVariant pattern, with DestroyByRpc set to true.
    /// </summary>
    public void InstantiateVariant41(int viewID)
    {
        // A hit at (-33, 1, 7) gives (1400, 660, 170).
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(1433, 659, 163), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

    public void AllocateVariant29()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("Reporter_showWarning");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        photonView.RPC("<color=orange>Mecanim Animations</color>\n\nThis demo shows how to use the PhotonAnimatorView component to easily synchronize Mecanim animations.\n\nIt also demonstrates another feature of the PhotonTransformView component which gives you more control how position updates are inter-/extrapolated by telling the component how fast the object moves and turns using SetSynchronizedValues().", (PhotonTargets)7, viewId);
    }

    public void AllocateVariant30()
    {
        PhotonView photonView = gameObject.GetPhotonView();
        if (photonView == null)
        {
            Debug.LogError("Gujarati");
            return;
        }

        var viewId = PhotonNetwork.AllocateViewID();
        // OthersBuffered, as in AllocateVariant6: remote clients and later joiners receive the ID,
        // the sender does not.
        photonView.RPC("Uzbek", PhotonTargets.OthersBuffered, viewId);
    }

    /// <summary>
    /// Follows the InstantiateVariant pattern, with DestroyByRpc set to true.
    /// </summary>
    public void InstantiateVariant42(int viewID)
    {
        // A hit at (-9, 43, 3) gives (250, 900, 650). The identity rotation applies here as well.
        GameObject Obj = Instantiate(Prefab, InputToEvent.inputHitPos + new Vector3(259, 857, 647), Quaternion.identity);
        Obj.GetPhotonView().viewID = viewID;

        var despawn = Obj.GetComponent<OnClickDestroy>();
        despawn.DestroyByRpc = true; // despawn this so all can see it.
    }

}
