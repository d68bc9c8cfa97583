// Stand-in for the Unity engine (not a rebuild): Animator parameters, legacy Animation play state, and
// AnimationCurve evaluation (cubic Hermite between keys). No skeleton or property is animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    public class AnimationCurve
    {
        Keyframe[] k;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public Keyframe[] keys
        {
            get => (Keyframe[])k.Clone();
            set { k = value == null ? new Keyframe[0] : (Keyframe[])value.Clone(); System.Array.Sort(k, (a, b) => a.time.CompareTo(b.time)); }
        }
        public int length => k.Length;
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float t = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, t), new Keyframe(timeEnd, valueEnd, t, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
            => new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        // Outside the keys the end values hold (Unity's default clamp wrap).
        public float Evaluate(float time)
        {
            if (k.Length == 0) return 0f;
            if (time <= k[0].time) return k[0].value;
            if (time >= k[k.Length - 1].time) return k[k.Length - 1].value;
            int i = 1;
            while (k[i].time < time) i++;
            Keyframe a = k[i - 1], b = k[i];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            float m0 = a.outTangent * dt, m1 = b.inTangent * dt;
            if (float.IsInfinity(m0) || float.IsInfinity(m1)) return a.value;
            float s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * m0 + (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * m1;
        }
    }

    public sealed class Animator : Behaviour
    {
        /// <summary>
        /// Every parameter type shares one float map, so a name set with SetBool reads back through
        /// GetFloat as 1. Unknown names quietly give 0. Unity keeps typed parameters and warns on
        /// unknown names.
        /// </summary>
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public float speed = 1f;
        public string currentState;
        /// <summary>
        /// No state machine consumes triggers, so a trigger stays at 1 until ResetTrigger. In
        /// Unity, a trigger is cleared when a transition uses it.
        /// </summary>
        public void SetTrigger(string name) => values[name] = 1f;
        public void ResetTrigger(string name) => values[name] = 0f;
        public void SetBool(string name, bool value) => values[name] = value ? 1f : 0f;
        public bool GetBool(string name) => GetFloat(name) != 0f;
        public void SetFloat(string name, float value) => values[name] = value;
        public float GetFloat(string name) => values.TryGetValue(name, out float v) ? v : 0f;
        public void SetInteger(string name, int value) => values[name] = value;
        public int GetInteger(string name) => (int)GetFloat(name);
        public void Play(string stateName) => currentState = stateName;
    }

    public sealed class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
    }

    public sealed class AnimationState
    {
        float t0, baseTime, s = 1f;
        public string name;
        public AnimationClip clip;
        public WrapMode wrapMode;
        public bool enabled;
        public float speed { get => s; set { baseTime = time; t0 = Time.time; s = value; } }
        public float time { get => enabled ? baseTime + (Time.time - t0) * s : baseTime; set { baseTime = value; t0 = Time.time; } }
        public float length => clip != null ? clip.length : 0f;
        public float normalizedTime { get => length > 0f ? time / length : 0f; set => time = value * length; }
        internal bool Running => enabled && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever || time < length);
    }

    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public WrapMode wrapMode;
        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : wrapMode };
            if (this.clip == null) this.clip = clip;
        }
        public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.Running) return true; return false; } }
        public bool IsPlaying(string name) => this[name] != null && this[name].Running;
        public bool Play() => clip != null && Play(clip.name);
        public bool Play(string animation)
        {
            AnimationState st = this[animation];
            if (st == null) return false;
            foreach (AnimationState s in states.Values) if (s != st) s.enabled = false;
            if (!st.Running) st.time = 0f;
            st.enabled = true;
            return true;
        }
        /// <summary>
        /// The named state starts at once with no blending, unlike Unity, which fades weights over
        /// 0.3 seconds by default.
        /// </summary>
        public void CrossFade(string animation) => Play(animation);
        public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0f; } }
    }
}
