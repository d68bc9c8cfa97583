// Stand-in for the Unity engine (not a rebuild): Time (simulated, deterministic clock driven by EngineHost).
using System;

namespace UnityEngine
{
    public static partial class Time
    {
        internal static double t, ut, ft, levelLoad;
        internal static float dt, udt;
        internal static int frames;
        internal static bool inFixed;
        static float scale = 1f;

        public static float time => (float)(inFixed ? ft : t);
        public static float deltaTime => inFixed ? fixedDeltaTime : dt;
        public static float unscaledTime => (float)ut;
        public static float unscaledDeltaTime => udt;
        /// <summary>
        /// realtimeSinceStartup follows the simulated unscaled clock that BeginFrame advances,
        /// unlike Unity, where it reads real elapsed time.
        /// </summary>
        public static float realtimeSinceStartup => (float)ut;
        public static float fixedTime => (float)ft;
        public static float timeSinceLevelLoad => (float)(t - levelLoad);
        public static int frameCount => frames;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static float timeScale
        {
            get => scale;
            set { if (value < 0f) Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); else scale = Math.Min(value, 100f); }
        }

        internal static void BeginFrame(float frameTime)
        {
            frames++;
            udt = frameTime; ut += frameTime;
            dt = Math.Min(frameTime * scale, maximumDeltaTime); t += dt;
        }

        internal static void Reset()
        {
            t = ut = ft = levelLoad = 0; dt = udt = 0f; frames = 0; inFixed = false;
            scale = 1f; fixedDeltaTime = 0.02f; maximumDeltaTime = 1f / 3f;
        }
    }
}
