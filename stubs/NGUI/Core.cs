// Stand-in for the NGUI UI library (not a rebuild): lists, event delegates, real time, NGUITools, NGUIMath, NGUIText, Localization.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>
    /// Gives src's interface code the shared NGUI helpers it calls: a growable list, callbacks run
    /// directly or by method name, unscaled time, hierarchy, sound and camera helpers, markup
    /// stripping, and a key-to-text table.
    /// </summary>
    public enum Trigger { OnClick, OnHover, OnPress, OnHoverTrue, OnHoverFalse, OnPressTrue, OnPressFalse, OnActivate, OnActivateTrue, OnActivateFalse, OnDoubleClick, OnSelect, OnSelectTrue, OnSelectFalse }
    public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
    public enum EnableCondition { DoNothing = 0, EnableThenPlay, IgnoreDisabledState }
    public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 }
}

public class BetterList<T>
{
    public T[] buffer = new T[0];
    public int size;

    public T this[int i] { get => buffer[i]; set => buffer[i] = value; }

    public void Add(T item)
    {
        if (size == buffer.Length) Array.Resize(ref buffer, Math.Max(8, size * 2));
        buffer[size++] = item;
    }

    public bool Remove(T item)
    {
        int i = Array.IndexOf(buffer, item, 0, size);
        if (i < 0) return false;
        RemoveAt(i);
        return true;
    }

    public void RemoveAt(int index)
    {
        if (index < 0 || index >= size) return;
        --size;
        Array.Copy(buffer, index + 1, buffer, index, size - index);
        buffer[size] = default;
    }

    public void Clear() { Array.Clear(buffer, 0, size); size = 0; }
}

// A callback, or a method named on a target behaviour; Execute calls it.
[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    public bool oneShot;
    Callback mCallback;

    public EventDelegate() { }
    public EventDelegate(Callback call) { mCallback = call; }
    public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

    public bool isValid => mCallback != null || (target != null && !string.IsNullOrEmpty(methodName));

    public bool Execute()
    {
        if (mCallback != null) { mCallback(); return true; }
        if (target == null || string.IsNullOrEmpty(methodName)) return false;
        // Only methods with no parameters are found here, so a named method that takes arguments
        // makes Execute return false, whereas NGUI's EventDelegate can also pass parameters to the
        // method it calls.
        MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (m == null) return false;
        m.Invoke(target, null);
        return true;
    }

    bool Matches(Callback call) => mCallback != null && mCallback.Equals(call);

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del == null) { list.RemoveAt(i); continue; }
            del.Execute();
            if (i >= list.Count || list[i] != del) continue;
            if (del.oneShot) list.RemoveAt(i); else ++i;
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list != null) foreach (EventDelegate d in list) if (d != null && d.isValid) return true;
        return false;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) => Add(list, callback, false);

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list) if (d != null && d.Matches(callback)) return d;
        EventDelegate ed = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(ed);
        return ed;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
            if (list[i] != null && list[i].Matches(callback)) { list.RemoveAt(i); return true; }
        return false;
    }
}

// Time that ignores Time.timeScale.
public static class RealTime
{
    public static float time => Time.unscaledTime;
    public static float deltaTime => Time.unscaledDeltaTime;
}

public static class NGUITools
{
    static float mVolume = 1f;
    static bool mVolumeLoaded;

    public static float soundVolume
    {
        get { if (!mVolumeLoaded) { mVolumeLoaded = true; mVolume = PlayerPrefs.GetFloat("Sound", 1f); } return mVolume; }
        set { mVolumeLoaded = true; if (mVolume != value) { mVolume = value; PlayerPrefs.SetFloat("Sound", value); } }
    }

    public static Vector2 screenSize => new Vector2(Screen.width, Screen.height);

    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
    {
        volume *= soundVolume;
        if (clip == null || volume <= 0.01f) return null;
        AudioListener listener = UnityEngine.Object.FindObjectOfType<AudioListener>();
        if (listener == null)
        {
            Camera cam = Camera.main;
            if (cam == null) return null;
            listener = cam.gameObject.AddComponent<AudioListener>();
        }
        AudioSource source = listener.GetComponent<AudioSource>();
        if (source == null) source = listener.gameObject.AddComponent<AudioSource>();
        source.pitch = pitch;
        source.volume = volume;
        // Setting clip and calling Play stops whatever this shared source was already playing, so
        // sounds fired close together cut each other off; NGUI plays through PlayOneShot, which
        // lets them overlap.
        source.clip = clip;
        source.Play();
        return source;
    }

    public static bool GetActive(GameObject go) => go != null && go.activeInHierarchy;

    // Activating also wakes the children when none of them is active, so a hierarchy comes up whole.
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null) return;
        if (!state) { go.SetActive(false); return; }
        Activate(go.transform);
    }

    static void Activate(Transform t)
    {
        t.gameObject.SetActive(true);
        for (int i = 0; i < t.childCount; ++i) if (t.GetChild(i).gameObject.activeSelf) return;
        for (int i = 0; i < t.childCount; ++i) Activate(t.GetChild(i));
    }

    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        SetChildLayer(go.transform, layer);
    }

    public static void SetChildLayer(Transform t, int layer)
    {
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            child.gameObject.layer = layer;
            SetChildLayer(child, layer);
        }
    }

    public static T FindInParents<T>(GameObject go) where T : Component => go == null ? null : FindInParents<T>(go.transform);

    public static T FindInParents<T>(Transform t) where T : Component
    {
        for (; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        Camera cam = Camera.main;
        if (cam != null && (cam.cullingMask & mask) != 0) return cam;
        foreach (Camera c in UnityEngine.Object.FindObjectsOfType<Camera>()) if (c != null && c.enabled && (c.cullingMask & mask) != 0) return c;
        return null;
    }

    // Midpoints of the camera's view edges (left, top, right, bottom) at the given distance.
    public static Vector3[] GetSides(Camera cam, Transform relativeTo) => GetSides(cam, Mathf.Lerp(cam.nearClipPlane, cam.farClipPlane, 0.5f), relativeTo);

    public static Vector3[] GetSides(Camera cam, float depth, Transform relativeTo)
    {
        Vector3[] sides =
        {
            cam.ViewportToWorldPoint(new Vector3(0f, 0.5f, depth)),
            cam.ViewportToWorldPoint(new Vector3(0.5f, 1f, depth)),
            cam.ViewportToWorldPoint(new Vector3(1f, 0.5f, depth)),
            cam.ViewportToWorldPoint(new Vector3(0.5f, 0f, depth)),
        };
        if (relativeTo != null) for (int i = 0; i < 4; ++i) sides[i] = relativeTo.InverseTransformPoint(sides[i]);
        return sides;
    }

    public static string StripSymbols(string text)
    {
        if (text == null) return null;
        StringBuilder sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; )
        {
            if (NGUIText.ParseSymbol(text, ref i)) continue;
            sb.Append(text[i++]);
        }
        return sb.ToString();
    }
}

public static class NGUIMath
{
    public static Bounds CalculateRelativeWidgetBounds(Transform content) => CalculateRelativeWidgetBounds(content, content);

    // Bounds of every active widget under content, in relativeTo's local space.
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        if (content == null || relativeTo == null) return b;
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(corner);
                if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
                else b.Encapsulate(p);
            }
        }
        return b;
    }
}

// The inline markup of NGUI text: [b], [-], [url=..], [RRGGBB], [AA] and the like.
public static class NGUIText
{
    static readonly string[] Tags = { "-", "b", "i", "u", "s", "c", "t", "sub", "sup", "/b", "/i", "/u", "/s", "/c", "/t", "/sub", "/sup", "/url" };

    public static bool ParseSymbol(string text, ref int index)
    {
        if (text == null || index < 0 || index + 2 >= text.Length || text[index] != '[') return false;
        int close = text.IndexOf(']', index + 1);
        if (close < 0) return false;
        string tag = text.Substring(index + 1, close - index - 1);
        bool hex = (tag.Length == 2 || tag.Length == 6 || tag.Length == 8) && IsHex(tag);
        if (!hex && Array.IndexOf(Tags, tag) < 0 && !tag.StartsWith("url=")) return false;
        index = close + 1;
        return true;
    }

    static bool IsHex(string s) { foreach (char c in s) if (!Uri.IsHexDigit(c)) return false; return true; }

    public static string EncodeAlpha(float a) => Mathf.Clamp(Mathf.RoundToInt(a * 255f), 0, 255).ToString("X2");
}

public static class Localization
{
    public static readonly Dictionary<string, string> dictionary = new Dictionary<string, string>();

    // A key with no entry comes back as itself.
    public static string Localize(string key) => key != null && dictionary.TryGetValue(key, out string v) ? v : key;
}
