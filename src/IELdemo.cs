/*
 * Draws a Photon status panel on every GUI pass: in-room clients see their ping and a disconnect
 * button, worded by master or not, others see the detailed connection state, and a connect button
 * shows while neither connected nor connecting.
 */
using UnityEngine;

public class IELdemo : MonoBehaviour
{
	public GUISkin Skin;

	public void OnGUI ()
	{
		
		// A null Skin leaves the current GUI.skin in place.
		if (Skin != null)
			GUI.skin = Skin;
		
		if (PhotonNetwork.isMasterClient) {
			GUILayout.Label ("Controlling client.\nPing: " + PhotonNetwork.GetPing (), new GUILayoutOption[0]);
			if (GUILayout.Button ("disconnect", new GUILayoutOption[]{ GUILayout.ExpandWidth (false)})) {
				PhotonNetwork.Disconnect ();
			}
		} else if (PhotonNetwork.isNonMasterClientInRoom) {
			GUILayout.Label ("Receiving updates.\nPing: " + PhotonNetwork.GetPing (), new GUILayoutOption[0]);
			if (GUILayout.Button ("disconnect", new GUILayoutOption[]{ GUILayout.ExpandWidth (false)})) {
				PhotonNetwork.Disconnect ();
			}
		} else
			GUILayout.Label ("Not in room yet\n" + PhotonNetwork.connectionStateDetailed, new GUILayoutOption[0]);
		// Short-circuiting draws the button only while offline and not already connecting.
		if (!PhotonNetwork.connected && !PhotonNetwork.connecting && GUILayout.Button ("connect", new GUILayoutOption[]{ GUILayout.Width (80f)}))
			PhotonNetwork.ConnectUsingSettings (null);
	}
}
