// Stand-in for the Unity engine (not a rebuild): immediate-mode GUI and gizmos. OnGUI/OnDrawGizmos are
// never called by the loop; calls draw nothing, buttons report no click and input controls return
// the value they were given.
namespace UnityEngine
{
    /// <summary>
    /// Layout options made by Width and ExpandWidth drop their argument here, unlike Unity, where
    /// each option keeps the width or flag it was given.
    /// </summary>
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        /// <summary>
        /// This gives a fresh style on every read, unlike Unity, which returns one shared instance.
        /// </summary>
        public static GUIStyle none => new GUIStyle();
    }

    public sealed class GUISkin : ScriptableObject { }

    public sealed class GUILayoutOption { internal GUILayoutOption() { } }

    public static class GUI
    {
        public static Color color = Color.white;
        public static GUISkin skin;
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static bool Button(Rect position, string text) => false;
        public static bool Button(Rect position, Texture image, GUIStyle style) => false;
        public static string TextField(Rect position, string text) => text;
        public static bool Toggle(Rect position, bool value, string text) => value;
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) => value;
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void Space(float pixels) { }
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(Texture image, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) => false;
        public static string TextField(string text, params GUILayoutOption[] options) => text;
        public static string TextArea(string text, params GUILayoutOption[] options) => text;
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => value;
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) => value;
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }
}
