/*
 * Keeps one naval vessel in step across a Photon session. On each serialization tick the owning
 * client writes its control inputs, look direction and local camera position, and every other
 * client reads them back into the same public fields. Shots and health changes go the other way: a
 * Cmd_ method sends an RPC stamped with the sender's network time, and the matching Rpc_ handler
 * on each other client forwards the action to the linked NavalVesselControl along with the time
 * that has passed since the shot. The Cmd_ methods use the PhotonView cached in Awake.
 */
using UnityEngine;

public class MPNavalVesselControl : Photon.MonoBehaviour, IPunObservable
{
    public NavalVesselControl linkedNavalVessel;

    [HideInInspector]
    public Vector3 playerLookDirection;
    [HideInInspector]
    public float playerEngineInput;
    [HideInInspector]
    public float playerBouyancyInput;
    [HideInInspector]
    public float playerPitchInput;
    [HideInInspector]
    public float playerYawInput;
    [HideInInspector]
    public bool goingFwd;

    [HideInInspector]
    public Vector3 otherplayerCamPos;

    private PhotonView myPhotonView;
    public int ownerID;

    void Awake()
    {
        myPhotonView = PhotonView.Get(this);
        ownerID = myPhotonView.owner.ID;
        // When no vessel is assigned in the inspector, the NavalVesselControl on the same
        // GameObject is used.
        if (linkedNavalVessel == null)
        {
            linkedNavalVessel = this.gameObject.GetComponent<NavalVesselControl>();
        }

    }

    double GetNetworkTime()
    {
        // On iPhone builds a negative PhotonNetwork.time falls back to the raw server
        // milliseconds. A value that is not positive has uint.MaxValue added to it, and the sum is
        // computed as a long. For example, -1000 becomes 4294966295, which is returned as
        // 4294966.295 seconds.
        if (PhotonNetwork.time < 0 && Application.platform == RuntimePlatform.IPhonePlayer)
        {
            int now = PhotonNetwork.ServerTimeInMilliSeconds;
            double seconds = (now > 0 ? now : (uint.MaxValue + now)) / 1000.0;

            return seconds;
        }
        return PhotonNetwork.time;
    }

    void IPunObservable.OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // The view is fetched again if it is missing, and ownerID is refreshed on every tick so
        // that a change of owner is picked up.
        if (myPhotonView == null)
        {
            myPhotonView = PhotonView.Get(this);
        }
        if (myPhotonView != null)
        {
            if (myPhotonView.owner != null)
            {
                ownerID = myPhotonView.owner.ID;
            }
        }

        // Only the owner writes and only non-owners read. The read side must take the same 11
        // values in the same order and types as the write side: four floats, one bool, then two
        // sets of three floats. Otherwise the casts below fail or the values land in the wrong
        // fields.
        if (myPhotonView.isMine == true)
        {


            if (stream.isWriting == true)
            {
                stream.SendNext(playerEngineInput);
                stream.SendNext(playerBouyancyInput);
                stream.SendNext(playerPitchInput);
                stream.SendNext(playerYawInput);
                stream.SendNext(goingFwd);

                stream.SendNext(playerLookDirection.x);
                stream.SendNext(playerLookDirection.y);
                stream.SendNext(playerLookDirection.z);

                // The position sent is that of the sender's own CameraControl camera, and
                // receivers store it in otherplayerCamPos.
                stream.SendNext(CameraControl.control.cameraTransform.position.x);
                stream.SendNext(CameraControl.control.cameraTransform.position.y);
                stream.SendNext(CameraControl.control.cameraTransform.position.z);
            }
        }
        else
        {
            if (stream.isReading == true)
            {
                playerEngineInput = (float)stream.ReceiveNext();
                playerBouyancyInput = (float)stream.ReceiveNext();
                playerPitchInput = (float)stream.ReceiveNext();
                playerYawInput = (float)stream.ReceiveNext();
                goingFwd = (bool)stream.ReceiveNext();

                float lookX = (float)stream.ReceiveNext();
                float lookY = (float)stream.ReceiveNext();
                float lookZ = (float)stream.ReceiveNext();
                playerLookDirection = new Vector3(lookX, lookY, lookZ);

                // The lookX/Y/Z locals are reused here to hold the camera position.
                lookX = (float)stream.ReceiveNext();
                lookY = (float)stream.ReceiveNext();
                lookZ = (float)stream.ReceiveNext();
                otherplayerCamPos = new Vector3(lookX, lookY, lookZ);
            }
        }
    }

    public void Cmd_LaunchTorpedoAtPosition(bool canLaunch, Vector3 torpedoPos, Quaternion torpedoRot, Vector3 resultPos, float turnRate)
    {
        // PhotonTargets.Others means the sending client never runs this handler itself.
        myPhotonView.RPC("Rpc_LaunchTorpedoAtPosition", PhotonTargets.Others, canLaunch, torpedoPos, torpedoRot, resultPos, turnRate, GetNetworkTime());
    }
    [PunRPC]
    public void Rpc_LaunchTorpedoAtPosition(bool canLaunch, Vector3 torpedoPos, Quaternion torpedoRot, Vector3 resultPos, float turnRate, double shotStartTime)
    {
        // The delay is the receiver's time minus the sender's stamp. A shot sent at 100.00 and
        // handled at 100.15 passes 0.15 seconds. The fourth argument is always null from this
        // path.
        linkedNavalVessel.LaunchTorpedoAtPosition(canLaunch, torpedoPos, torpedoRot, null, turnRate, resultPos, GetNetworkTime() - shotStartTime);
    }

    public void Cmd_FireDeckGunAtTargetPosition(Vector3 launchPos, Vector3 finalResultPos, Vector3 inheritedVel)
    {
        myPhotonView.RPC("Rpc_FireDeckGunAtTargetPosition", PhotonTargets.Others, launchPos, finalResultPos, inheritedVel, GetNetworkTime());
    }
    [PunRPC]
    public void Rpc_FireDeckGunAtTargetPosition(Vector3 launchPos, Vector3 finalResultPos, Vector3 inheritedVel, double shotStartTime)
    {
        linkedNavalVessel.FireDeckGunAtTargetPosition(launchPos, finalResultPos, inheritedVel, GetNetworkTime() - shotStartTime);
    }

    public void Cmd_LaunchDepthChargeAtPoint(Vector3 launchPos, Quaternion launchRot, Vector3 inheritedVel)
    {
        myPhotonView.RPC("Rpc_LaunchDepthChargeAtPoint", PhotonTargets.Others, launchPos, launchRot, inheritedVel, GetNetworkTime());
    }
    [PunRPC]
    public void Rpc_LaunchDepthChargeAtPoint(Vector3 launchPos, Quaternion launchRot, Vector3 inheritedVel, double shotStartTime)
    {
        linkedNavalVessel.LaunchDepthChargeAtPoint(launchPos, launchRot, inheritedVel, GetNetworkTime() - shotStartTime);
    }

    public void Cmd_UpdatePlayerVesselHealth(float newHealth)
    {
        myPhotonView.RPC("Rpc_UpdatePlayerVesselHealth", PhotonTargets.Others, newHealth);
    }
    [PunRPC]
    public void Rpc_UpdatePlayerVesselHealth(float newHealth)
    {
        linkedNavalVessel.UpdateHealthFromMultiplayerVessel(newHealth);
    }

    // Members the vessel code calls that no file held: who owns this vessel on the network.
    public class NetworkInfo { public bool isPlayer; public int owningPlayerTeam; }
    /// <summary>
    /// networkInfo and playerInfo are plain holders that start at their defaults. GetVesselPlayer
    /// and GetVesselOwner both return the owner of the inherited photonView.
    /// </summary>
    public NetworkInfo networkInfo = new NetworkInfo();
    public class PlayerInfo { public bool vesselDeployed = true; }
    public PlayerInfo playerInfo = new PlayerInfo();
    public PhotonPlayer GetVesselPlayer() { return photonView.owner; }
    public PhotonPlayer GetVesselOwner() { return photonView.owner; }
    public bool IsLocalPlayerVessel() { return photonView.isMine; }
}
