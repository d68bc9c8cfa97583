/*
 * On click, Shift recolors this object on every client through a buffered RPC; otherwise the local
 * player requests ownership of its PhotonView.
 */
using UnityEngine;

[RequireComponent(typeof(PhotonView))]
public class OnClickRequestOwnership : Photon.MonoBehaviour
{
    [PunRPC]
    public void ColorRpc(Vector3 colorValues)
    {
        // The x, y and z components become red, green and blue, and the three-argument Color
        // constructor sets alpha to 1.
        this.gameObject.GetComponent<Renderer>().material.color = new Color(colorValues.x, colorValues.y, colorValues.z);
    }
    public void OnClick()
    {
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            PhotonView view = this.gameObject.GetComponent<PhotonView>();
            string methodName = "ColorRpc";
            // Each channel is drawn from 0 to 1, the range Color expects.
            Vector3 randomColor = new Vector3(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f));
            object[] parameters = { randomColor };
            // The RPC is buffered, so players who join later also receive the color.
            view.RPC(methodName, PhotonTargets.AllBufferedViaServer, parameters);
        }
        else
        {
            if (this.gameObject.GetComponent<PhotonView>().ownerId == PhotonNetwork.player.ID)
            {
                Debug.Log("Not requesting ownership. Already mine.");
            }
            else
            {
                this.gameObject.GetComponent<PhotonView>().RequestOwnership();
            }
        }
    }
}
