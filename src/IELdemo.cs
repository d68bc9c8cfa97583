using UnityEngine;

public class IELdemo : MonoBehaviour
{
	public GUISkin Skin;

	public void OnGUI ()
	{
		
		// GUI.skin can only be set inside OnGUI; a null Skin keeps the current skin.
		if (Skin != null)
			GUI.skin = Skin;
		
		if (GFNLAKGHPAL.FKBDFOMLENA) {
			GUILayout.Label ("Controlling client.\nPing: " + GFNLAKGHPAL.HIKGFKNCHGM (), new GUILayoutOption[0]);
			if (GUILayout.Button ("disconnect", new GUILayoutOption[]{ GUILayout.ExpandWidth (false)})) {
				GFNLAKGHPAL.KNACFAEFKPB ();
			}
		} else if (GFNLAKGHPAL.FJFNOOHCEDA) {
			GUILayout.Label ("Receiving updates.\nPing: " + GFNLAKGHPAL.HIKGFKNCHGM (), new GUILayoutOption[0]);
			if (GUILayout.Button ("disconnect", new GUILayoutOption[]{ GUILayout.ExpandWidth (false)})) {
				GFNLAKGHPAL.KNACFAEFKPB ();
			}
		} else
			GUILayout.Label ("Not in room yet\n" + GFNLAKGHPAL.PKNODIPEJLA, new GUILayoutOption[0]);
		// The button comes last so short-circuiting draws it only when both flags are false.
		if (!GFNLAKGHPAL.EDEOIONEEHL && !GFNLAKGHPAL.LBKKFGNGAAI && GUILayout.Button ("connect", new GUILayoutOption[]{ GUILayout.Width (80f)}))
			GFNLAKGHPAL.HFKHKFDCPJL (null);
	}
}
