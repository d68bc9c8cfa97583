// Stand-in for Photon PUN's demo and utility scripts (not a rebuild): the pieces src's PUN demos call.
using System.Collections.Generic;
using UnityEngine;

public class PickupItem : Photon.MonoBehaviour
{
    public static HashSet<PickupItem> DisabledPickupItems = new HashSet<PickupItem>();
    public float SecondsBeforeRespawn = 2f;
    public bool PickupOnTrigger;
    public double TimeOfRespawn;
    bool sentPickup;

    public int ViewID => photonView.viewID;

    public void OnTriggerEnter(Collider other)
    {
        PhotonView view = other.GetComponent<PhotonView>();
        if (PickupOnTrigger && view != null && view.isMine && !sentPickup)
        {
            sentPickup = true;
            photonView.RPC("PunPickup", PhotonTargets.AllViaServer);
        }
    }

    [PunRPC]
    void PunPickup(PhotonMessageInfo msgInfo)
    {
        if (msgInfo.sender.IsLocal) sentPickup = false;
        if (gameObject.activeInHierarchy) PickedUp(SecondsBeforeRespawn - (float)(PhotonNetwork.time - msgInfo.timestamp));
    }

    public void PickedUp(float timeUntilRespawn)
    {
        gameObject.SetActive(false);
        DisabledPickupItems.Add(this);
        TimeOfRespawn = 0;
        if (timeUntilRespawn <= 0) return;
        TimeOfRespawn = PhotonNetwork.time + timeUntilRespawn;
        Invoke("PunRespawn", timeUntilRespawn);
    }

    void PunRespawn()
    {
        DisabledPickupItems.Remove(this);
        TimeOfRespawn = 0;
        gameObject.SetActive(true);
    }
}

// Logs the connection's course; there is no network traffic to count.
public class SupportLogging : MonoBehaviour
{
    /// <summary>
    /// LogTrafficStats is not read anywhere in this stub. In PUN's SupportLogger, setting it makes
    /// the logger also write the connection's traffic statistics at a regular interval.
    /// </summary>
    public bool LogTrafficStats;

    void OnConnectedToPhoton() => Debug.Log("SupportLogger OnConnectedToPhoton().");
    void OnJoinedRoom() => Debug.Log("SupportLogger OnJoinedRoom(" + PhotonNetwork.room.name + "). " + PhotonNetwork.player);
    void OnLeftRoom() => Debug.Log("SupportLogger OnLeftRoom().");
    void OnDisconnectedFromPhoton() => Debug.Log("SupportLogger OnDisconnectedFromPhoton().");
}

// The chat client needs a chat server; none runs in this process.
public class ChatGui : MonoBehaviour
{
    public string UserName { get; set; }
    public void Connect() => Debug.LogWarning("ChatGui: no chat server runs here, '" + UserName + "' stays offline.");
}

public class RPGCamera : MonoBehaviour
{
    const float Distance = 5f, Height = 2f;
    public Transform Target;

    void LateUpdate()
    {
        if (Target == null) return;
        transform.position = Target.position - Target.forward * Distance + Vector3.up * Height;
        transform.LookAt(Target);
    }
}

public class myThirdPersonController : MonoBehaviour
{
    public bool isControllable;
}

// Mouse clicks on colliders become OnPress / OnClick / OnRelease / OnPressRight messages.
public class InputToEvent : MonoBehaviour
{
    public static Vector3 inputHitPos;
    GameObject pressed;

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && (pressed = PointedAt()) != null) pressed.SendMessage("OnPress", SendMessageOptions.DontRequireReceiver);
        if (Input.GetMouseButtonUp(0) && pressed != null)
        {
            if (PointedAt() == pressed) pressed.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            pressed.SendMessage("OnRelease", SendMessageOptions.DontRequireReceiver);
            pressed = null;
        }
        GameObject right;
        if (Input.GetMouseButtonDown(1) && (right = PointedAt()) != null) right.SendMessage("OnPressRight", SendMessageOptions.DontRequireReceiver);
    }

    static GameObject PointedAt()
    {
        Camera cam = Camera.main;
        if (cam == null || !Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit)) return null;
        inputHitPos = hit.point;
        return hit.collider.gameObject;
    }
}

public class CellTree
{
    public CellTree(CellTreeNode root) { RootNode = root; }
    public CellTreeNode RootNode { get; }
}

public class CellTreeNode
{
    public enum ENodeType { Root, Node, Leaf }
    public byte Id;
    public ENodeType NodeType;
    public CellTreeNode Parent;
    public List<CellTreeNode> Childs = new List<CellTreeNode>();
    public Vector3 Center, Size, TopLeft, BottomRight;

    public CellTreeNode(byte id, ENodeType nodeType, CellTreeNode parent) { Id = id; NodeType = nodeType; Parent = parent; }

    public void AddChild(CellTreeNode node) => Childs.Add(node);

    public void Draw()
    {
        var b = new Vector3(BottomRight.x, TopLeft.y, TopLeft.z);
        var d = new Vector3(TopLeft.x, BottomRight.y, BottomRight.z);
        Gizmos.DrawLine(TopLeft, b); Gizmos.DrawLine(b, BottomRight); Gizmos.DrawLine(BottomRight, d); Gizmos.DrawLine(d, TopLeft);
        foreach (CellTreeNode c in Childs) c.Draw();
    }

    // First the cells containing the position, root to leaf; then the leaves within half a cell of it.
    public void GetActiveCells(List<byte> activeCells, bool yIsUpAxis, Vector3 position)
    {
        if (NodeType != ENodeType.Leaf)
        {
            foreach (CellTreeNode c in Childs) c.GetActiveCells(activeCells, yIsUpAxis, position);
            return;
        }
        if (Contains(yIsUpAxis, position, 0f))
            for (CellTreeNode n = this; n != null; n = n.Parent) activeCells.Insert(0, n.Id);
        else if (Contains(yIsUpAxis, position, 0.5f)) activeCells.Add(Id);
    }

    bool Contains(bool yIsUpAxis, Vector3 p, float margin)
    {
        float v = yIsUpAxis ? p.y : p.z, lo = yIsUpAxis ? TopLeft.y : TopLeft.z, hi = yIsUpAxis ? BottomRight.y : BottomRight.z;
        float mx = (BottomRight.x - TopLeft.x) * margin, mv = (hi - lo) * margin;
        return p.x >= TopLeft.x - mx && p.x < BottomRight.x + mx && v >= lo - mv && v < hi + mv;
    }
}

// The tag game of PUN's tutorial: who is "it" is agreed on by an RPC.
public class GameLogic : Photon.MonoBehaviour
{
    public static int playerWhoIsIt;
    static PhotonView scenePhotonView;

    void Start() { scenePhotonView = photonView; }
    void OnJoinedRoom() { if (PhotonNetwork.playerList.Length == 1) playerWhoIsIt = PhotonNetwork.player.ID; }

    public static void TagPlayer(int playerID)
    {
        if (scenePhotonView != null) scenePhotonView.RPC("TaggedPlayer", PhotonTargets.All, playerID);
    }

    [PunRPC]
    void TaggedPlayer(int playerID) { playerWhoIsIt = playerID; }
}
