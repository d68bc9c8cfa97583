/*
 * Six coroutines follow one sequence: each builds an IBDNGADBDHJ from fixed arguments, round-trips
 * it through JsonUtility and prints the JSON, then downloads text from a fixed WWW address, swaps
 * one character for another throughout it, parses the result as an IBDNGADBDHJ and prints its
 * three fields. They share no state and differ only in constructor arguments, address and
 * character pair. Each runs only when passed to StartCoroutine, because calling one directly just
 * creates the enumerator.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using ArabicSupport;
using UnityEngine.Advertisements;

public partial class GameManager : MonoBehaviour {
    public IEnumerator FetchSupportLoggerJson() {
        // The constructor takes two strings and an int, and these values feed only the printed
        // sample and the local serialization round trip.
        IBDNGADBDHJ sample = new IBDNGADBDHJ("SupportLogger OnFailedToConnectToPhoton(", ". Verify the Prefab is in a Resources folder (and not in a subfolder)", -113);
        print(sample.BPCMIPDFBHA);
        string json = JsonUtility.ToJson(sample);
        IBDNGADBDHJ parsed = JsonUtility.FromJson<IBDNGADBDHJ>(json);
        print(json);
        WWW request = new WWW("_ClipRange1");
        // Yielding the WWW object suspends the coroutine until the download finishes, so
        // request.text is read only once the response is complete.
        yield return request;
        string text = request.text;
        // String.Replace swaps every occurrence of the first character for the second, and leaves
        // the text unchanged if the first character is absent.
        text = text.Replace((char)65535,(char)65484);
        print(text);
        // This parse overwrites the round-trip result, so the prints below show downloaded data
        // rather than the sample.
        parsed = JsonUtility.FromJson<IBDNGADBDHJ>(text);
        print(parsed.BPCMIPDFBHA);
        print(parsed.MPMIHIAHAIN);
        print(parsed.LPALMGMDFHL);
    }
    public IEnumerator FetchShipJson() {
        IBDNGADBDHJ sample = new IBDNGADBDHJ("DONT'T HAVE SHIP", "SGX545", 62);
        print(sample.BPCMIPDFBHA);
        string json = JsonUtility.ToJson(sample);
        IBDNGADBDHJ parsed = JsonUtility.FromJson<IBDNGADBDHJ>(json);
        print(json);
        WWW request = new WWW("to blue");
        yield return request;
        string text = request.text;
        // This is the same substitution step as in the other fetches, using this method's own
        // character pair.
        text = text.Replace((char)45,(char)7);
        print(text);
        parsed = JsonUtility.FromJson<IBDNGADBDHJ>(text);
        print(parsed.BPCMIPDFBHA);
        print(parsed.MPMIHIAHAIN);
        print(parsed.LPALMGMDFHL);
    }
    public IEnumerator FetchTrinidadJson() {
        IBDNGADBDHJ sample = new IBDNGADBDHJ("English/Trinidad", "//", -128);
        print(sample.BPCMIPDFBHA);
        string json = JsonUtility.ToJson(sample);
        IBDNGADBDHJ parsed = JsonUtility.FromJson<IBDNGADBDHJ>(json);
        print(json);
        WWW request = new WWW("F13");
        // Execution resumes here on a later frame, once the request has completed.
        yield return request;
        string text = request.text;
        text = text.Replace((char)65446,(char)25);
        print(text);
        parsed = JsonUtility.FromJson<IBDNGADBDHJ>(text);
        print(parsed.BPCMIPDFBHA);
        print(parsed.MPMIHIAHAIN);
        print(parsed.LPALMGMDFHL);
    }
    public IEnumerator FetchUnitedKingdomJson() {
        IBDNGADBDHJ sample = new IBDNGADBDHJ("English/United Kingdom", "X", -57);
        print(sample.BPCMIPDFBHA);
        string json = JsonUtility.ToJson(sample);
        IBDNGADBDHJ parsed = JsonUtility.FromJson<IBDNGADBDHJ>(json);
        print(json);
        WWW request = new WWW("TorpedoReticlePool");
        yield return request;
        string text = request.text;
        text = text.Replace((char)65429,(char)65426);
        print(text);
        // JsonUtility leaves any field whose key is missing from the text at its default value.
        parsed = JsonUtility.FromJson<IBDNGADBDHJ>(text);
        print(parsed.BPCMIPDFBHA);
        print(parsed.MPMIHIAHAIN);
        print(parsed.LPALMGMDFHL);
    }
    public IEnumerator FetchDeltaCompressionJson() {
        IBDNGADBDHJ sample = new IBDNGADBDHJ("] as we haven\'t received a full packet for delta compression yet. This is OK if it happens for the first few frames after joining a game.", "Unlit/Transparent Colored", -112);
        print(sample.BPCMIPDFBHA);
        string json = JsonUtility.ToJson(sample);
        IBDNGADBDHJ parsed = JsonUtility.FromJson<IBDNGADBDHJ>(json);
        print(json);
        WWW request = new WWW("Active events: ");
        yield return request;
        string text = request.text;
        text = text.Replace((char)43,(char)65465);
        print(text);
        // The text is parsed only after the substitution, so that swap decides what JsonUtility
        // actually sees.
        parsed = JsonUtility.FromJson<IBDNGADBDHJ>(text);
        print(parsed.BPCMIPDFBHA);
        print(parsed.MPMIHIAHAIN);
        print(parsed.LPALMGMDFHL);
    }
    public IEnumerator FetchMaxPlayersJson() {
        IBDNGADBDHJ sample = new IBDNGADBDHJ("Can\'t set Room.MaxPlayers to: ", " userID: ", 23);
        print(sample.BPCMIPDFBHA);
        string json = JsonUtility.ToJson(sample);
        IBDNGADBDHJ parsed = JsonUtility.FromJson<IBDNGADBDHJ>(json);
        print(json);
        WWW request = new WWW("#{0:00}{1}{2}");
        yield return request;
        string text = request.text;
        text = text.Replace((char)65440,(char)65482);
        print(text);
        parsed = JsonUtility.FromJson<IBDNGADBDHJ>(text);
        print(parsed.BPCMIPDFBHA);
        print(parsed.MPMIHIAHAIN);
        // Nothing is returned or stored, so the printed values are the only output of this
        // coroutine.
        print(parsed.LPALMGMDFHL);
    }
}
