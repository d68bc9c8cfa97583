/*
 * On click, every client flashes this object's emission white and fades it back to its stored
 * colour over several frames.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// On click flash rpc.
/// </summary>
public class OnClickFlashRpc : Photon.PunBehaviour
{
    private Material targetMat;
    private Color originalColor;
    /// <summary>
    /// True while a flash runs, so overlapping Flash calls do nothing; without an emission property
    /// it stays true and later calls skip.
    /// </summary>
    private bool matCaptured;

    private void OnClick()
    {
        photonView.RPC("Flash", PhotonTargets.All, new object[0]);
    }

    [PunRPC]
    private IEnumerator Flash()
    {
        if (!this.matCaptured) {
            this.matCaptured = true;
            this.targetMat = base.GetComponent<Renderer>().material;
            if (!this.targetMat.HasProperty("_Emission")) {
                Debug.LogWarning("Doesnt have emission, can't flash " + base.gameObject);
            } else {
                this.originalColor = this.targetMat.GetColor("_Emission");
                this.targetMat.SetColor("_Emission", Color.white);
                // Steps of 0.08 give 13 frames (0 to 0.96), stopping just short of the original
                // colour, which the following set restores exactly.
                for (float elapsedTime = 0f; elapsedTime <= 1f; elapsedTime += 0.08f) {
                    Color c = Color.Lerp(Color.white, this.originalColor, elapsedTime);
                    this.targetMat.SetColor("_Emission", c);
                    yield return null;
                }
                this.targetMat.SetColor("_Emission", this.originalColor);
                this.matCaptured = false;
            }
        }
    }
}
