/*
 * Lazily creates one hidden host GameObject that carries this MonoBehaviour and starts coroutines
 * on it, so code that is not a MonoBehaviour can still run coroutines. Every public entry point
 * shares the single static instance. Whichever entry point is called first fixes the host's name
 * and hide flags, and every later call through any entry point reuses that host unchanged. If the
 * host is destroyed, Unity's overloaded null check reports the field as null, and the next call
 * builds a fresh host with the name and flags of whichever method makes that call.
 */
using UnityEngine;
using System.Collections;

namespace I2
{
	public class CoroutineManager : MonoBehaviour
	{
		/// <summary>
		/// Shared by all Start methods. It is assigned only when no live host exists and is never
		/// reset to null here.
		/// </summary>
		static CoroutineManager mInstance;

        /// <summary>
        /// Default entry point. HideAndDontSave hides the host from the hierarchy, makes it
        /// non-editable and keeps it out of editor and build saves and out of unused-asset
        /// unloading.
        /// </summary>
        public static Coroutine Start(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("_Coroutiner");
                go.hideFlags = HideFlags.HideAndDontSave;
                mInstance = go.AddComponent<CoroutineManager>();
                // Scene-load survival is requested only while playing, so a host made in edit mode
                // is not marked by DontDestroyOnLoad.
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            // Unity runs the enumerator up to its first yield before this returns. The returned
            // Coroutine can be yielded on by another coroutine.
            return mInstance.StartCoroutine(coroutine);
        }

        /// <summary>
        /// Same lazy creation as Start; only the name and flags differ. If a host already exists
        /// from any entry point, both are ignored.
        /// </summary>
        public static Coroutine StartOnGermanLuxembourgHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("German/Luxembourg");
                // The complement sets every bit except the three listed. Of the named flags, that
                // leaves HideInHierarchy, NotEditable and DontUnloadUnusedAsset, plus all higher
                // unnamed bits.
                go.hideFlags = ~(HideFlags.DontSaveInBuild | HideFlags.DontSaveInEditor | HideFlags.HideInInspector);
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnPreviousRoomHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("getting previous room from prefs: ");
                // Of the named flags, this complement keeps HideInHierarchy, HideInInspector,
                // NotEditable and DontUnloadUnusedAsset.
                go.hideFlags = ~((HideFlags)64 | HideFlags.DontSaveInBuild | HideFlags.DontSaveInEditor);
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnSceneButtonHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("Reporter_showSceneButton");
                // Set directly rather than complemented: hidden in the hierarchy, excluded from
                // editor and build saves, plus the raw 64 bit.
                go.hideFlags = (HideFlags)64 | HideFlags.DontSaveInBuild | HideFlags.DontSaveInEditor | HideFlags.HideInHierarchy;
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnT720Host(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("T720 MP4");
                // Unlike most variants, this leaves the host visible in the hierarchy. It keeps
                // HideInInspector, DontSaveInEditor, NotEditable and DontUnloadUnusedAsset.
                go.hideFlags = ~(HideFlags.HideInHierarchy | HideFlags.DontSaveInBuild);
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOn306Host(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("306");
                // Neither hidden nor excluded from saving; the host is only non-editable and kept
                // from unloading.
                go.hideFlags = HideFlags.DontUnloadUnusedAsset | HideFlags.NotEditable;
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnSplashEffectHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("DepthChargeSplashEffect");
                // The operand covers every named flag, so none of them apply; only the unnamed
                // bits from 64 upward stay set.
                go.hideFlags = ~(HideFlags.HideAndDontSave | HideFlags.HideInInspector);
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnFontHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("No font defined. Found font: ");
                // Hidden in the hierarchy and skipped by editor saves, but not excluded from
                // builds.
                go.hideFlags = HideFlags.HideInHierarchy | HideFlags.DontSaveInEditor;
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnRaHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("RA");
                // Equals HideAndDontSave without NotEditable, so the host stays editable.
                go.hideFlags = HideFlags.DontSave | HideFlags.HideInHierarchy;
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnWildcardHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("[*]");
                // Among named flags, only HideInInspector survives this complement.
                go.hideFlags = ~(HideFlags.HideAndDontSave | (HideFlags)64);
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnQuoteHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("\"");
                // Keeps HideInHierarchy and NotEditable, but the host is still saved.
                go.hideFlags = ~(HideFlags.DontSave | HideFlags.HideInInspector);
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnVectorHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("UnityEngine.Vector2");
                // Excluded from saves and unloading, yet visible in both hierarchy and inspector.
                go.hideFlags = HideFlags.DontSave | (HideFlags)64;
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnArabicHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("ar-SA");
                go.hideFlags = HideFlags.DontSaveInBuild | HideFlags.NotEditable | HideFlags.DontSaveInEditor;
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnPlayerIdHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("ERROR You should never change PhotonPlayer IDs!");
                // Hidden in hierarchy and inspector and non-editable, but not excluded from
                // saving.
                go.hideFlags = ~(HideFlags.DontSave | (HideFlags)64);
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnKannadaHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("kn");
                // Same named flags as the T720 host; it differs only in name.
                go.hideFlags = ~((HideFlags)64 | HideFlags.DontSaveInBuild | HideFlags.HideInHierarchy);
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnCheckerHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("Checker");
                go.hideFlags = HideFlags.DontUnloadUnusedAsset | HideFlags.NotEditable | HideFlags.HideInInspector;
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }

        public static Coroutine StartOnStateHost(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                var go = new GameObject("State inconsistent");
                // Every named flag except DontSaveInEditor.
                go.hideFlags = HideFlags.DontUnloadUnusedAsset | HideFlags.DontSaveInBuild | HideFlags.NotEditable | HideFlags.HideInInspector | HideFlags.HideInHierarchy;
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }
            return mInstance.StartCoroutine(coroutine);
        }
    }
}
