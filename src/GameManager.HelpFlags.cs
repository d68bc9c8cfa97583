/*
 * Coroutine that round-trips a sample object through JsonUtility, downloads text from a fixed URL,
 * then parses it into the same type and prints three fields, stopping early on failure.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	IEnumerator LoadHelpFlags() {
		IBDNGADBDHJ serializedclass = new IBDNGADBDHJ("Pinecrest",  "Studio", 74);
		print (serializedclass.BPCMIPDFBHA);

		string jsonstring = JsonUtility.ToJson(serializedclass);
		IBDNGADBDHJ _clone = JsonUtility.FromJson<IBDNGADBDHJ>(jsonstring);

		print (jsonstring);
		WWW request = new WWW ("http://203.0.113.10/usermanagement/pinecrest/navalgame/helpflags");
		yield return request;
		// An error message or an empty body ends the coroutine before parsing.
		if (!string.IsNullOrEmpty(request.error) || string.IsNullOrEmpty(request.text)) {
			print (request.error);
			yield break;
		}
		string valued = request.text;
		// JsonUtility needs double-quoted JSON, so every single quote is swapped, including
		// apostrophes inside values.
		valued = valued.Replace ('\'', '"');
		print (valued);

		_clone = JsonUtility.FromJson<IBDNGADBDHJ>(valued);
		if (_clone == null) {
			yield break;
		}

		print (_clone.BPCMIPDFBHA);
		print (_clone.MPMIHIAHAIN);
		print (_clone.LPALMGMDFHL);
	}
}
