// Stand-in for the Unity engine (not a rebuild): ScriptableObject, TextAsset, WWW (no network here),
// SystemInfo, HideFlags, uGUI Text/InputField, and the empty sub-namespaces src imports.
namespace UnityEngine
{
    [System.Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class ScriptableObject : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text ?? ""; }
        public string text { get; }
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
    }

    // There is no network in this build: every request completes at once with an error and no data.
    public sealed class WWW : CustomYieldInstruction, System.IDisposable
    {
        public WWW(string url) { this.url = url; }
        public string url { get; }
        public bool isDone => true;
        public string error => "no network";
        public string text => "";
        public override bool keepWaiting => false;
        public void Dispose() { }
    }

    public static class SystemInfo
    {
        // Megabytes of memory available to the process, as the OS reports it.
        public static int systemMemorySize => (int)(System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024L * 1024L));
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; }
    public class InputField : MonoBehaviour { public string text = ""; }
}

