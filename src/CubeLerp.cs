/*
 * The owner streams its local position and rotation, and remote copies ease toward each received
 * position while taking the rotation at once.
 */
using UnityEngine;

[RequireComponent(typeof(PhotonView))]
public class CubeLerp : Photon.MonoBehaviour
{
	private Vector3 end;

	private Vector3 start;

	private float lerpTime;

	void Start() {
		end = transform.position;
		start = transform.position;
	}

	// Update is called once per frame
	public void Update() {
		if (photonView.isMine) return;
		// At rate 9, lerpTime reaches 1 after about 0.11 seconds; Vector3.Lerp clamps past that,
		// so the object holds at end.
		lerpTime += Time.deltaTime * 9f;
		transform.localPosition = Vector3.Lerp(start, end, lerpTime);
	}
	
	void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info) {
		if (stream.isWriting) {
			Vector3 pos = transform.localPosition;
			Quaternion rot = transform.localRotation;
			stream.Serialize(ref pos);
			stream.Serialize(ref rot);
		} else {
			// Fields must be read in the order written: position, then rotation.
			Vector3 losPos = Vector3.zero;
			Quaternion losRot = Quaternion.identity;
			stream.Serialize(ref losPos);
			stream.Serialize(ref losRot);
			end = losPos;
			// Restarting from the current position avoids a snap when a new update arrives.
			start = transform.localPosition;
			lerpTime = 0f;
			transform.localRotation = losRot;
		}
	}
}
