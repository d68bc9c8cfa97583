// Stand-in for the Unity engine (not a rebuild): Input, a static input state that hosts and tests set each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27, Space = 32, A = 97, C = 99, D = 100, F = 102, Q = 113, S = 115, W = 119,
        KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static partial class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly bool[] mHeld = new bool[3], mDown = new bool[3], mUp = new bool[3];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition { get; private set; }
        public static bool anyKeyDown => down.Count > 0 || mDown[0] || mDown[1] || mDown[2];
        public static int touchCount => touchList.Length;
        public static Touch[] touches => (Touch[])touchList.Clone();
        public static Touch GetTouch(int index) => touchList[index];

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButton(int button) => button >= 0 && button < 3 && mHeld[button];
        public static bool GetMouseButtonDown(int button) => button >= 0 && button < 3 && mDown[button];
        public static bool GetMouseButtonUp(int button) => button >= 0 && button < 3 && mUp[button];
        public static bool GetButton(string buttonName)
            => GetAxisRaw(buttonName) != 0f || (buttonName == "Fire1" && (GetKey(KeyCode.LeftControl) || GetMouseButton(0)));
        /// <summary>
        /// The raw value is returned with no smoothing, so keyboard axes jump straight to -1, 0 or
        /// 1. Unity's GetAxis moves gradually toward the input according to the axis's sensitivity
        /// and gravity settings.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);
        public static float GetAxisRaw(string axisName)
        {
            if (axes.TryGetValue(axisName, out float v)) return v;
            if (axisName == "Horizontal") return Key(KeyCode.D, KeyCode.RightArrow) - Key(KeyCode.A, KeyCode.LeftArrow);
            if (axisName == "Vertical") return Key(KeyCode.W, KeyCode.UpArrow) - Key(KeyCode.S, KeyCode.DownArrow);
            // An axis that was never set and is not Horizontal or Vertical gives 0 here, and
            // GetButton inherits this. Unity throws an ArgumentException for an axis or button
            // that is not set up in the Input Manager.
            return 0f;
        }
        static float Key(KeyCode a, KeyCode b) => GetKey(a) || GetKey(b) ? 1f : 0f;

        public static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown && held.Add(key)) down.Add(key);
            else if (!isDown && held.Remove(key)) up.Add(key);
        }
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void SetMouse(Vector3 position, int button, bool isDown)
        {
            mousePosition = position;
            if (button < 0 || button > 2 || mHeld[button] == isDown) return;
            mHeld[button] = isDown;
            if (isDown) mDown[button] = true; else mUp[button] = true;
        }
        // Touches stay until replaced; at the end of each frame Began/Moved become Stationary and Ended/Canceled are dropped.
        public static void SetTouches(params Touch[] t) => touchList = t ?? new Touch[0];

        internal static void EndFrame()
        {
            down.Clear(); up.Clear();
            for (int i = 0; i < 3; i++) mDown[i] = mUp[i] = false;
            var next = new List<Touch>();
            foreach (var t in touchList)
            {
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) continue;
                var s = t; s.phase = TouchPhase.Stationary; s.deltaPosition = Vector2.zero; next.Add(s);
            }
            touchList = next.ToArray();
        }

        internal static void Reset()
        {
            held.Clear(); axes.Clear(); EndFrame();
            for (int i = 0; i < 3; i++) mHeld[i] = false;
            touchList = new Touch[0]; mousePosition = Vector3.zero;
        }
    }
}
