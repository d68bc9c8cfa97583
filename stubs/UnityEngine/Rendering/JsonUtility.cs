// Stand-in for the Unity engine (not a rebuild): JsonUtility over the fields Unity serializes (public or
// [SerializeField], not [NonSerialized]; nested [Serializable] types, arrays and List<T>).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Converts objects to compact JSON and back by walking their serializable fields with
    /// reflection, base class first. FromJsonOverwrite parses the document and sets only those
    /// fields whose name and JSON kind match, leaving the others as they were. There is no
    /// prettyPrint overload, unlike Unity's ToJson(object, bool).
    /// </summary>
    public static class JsonUtility
    {
        const int MaxDepth = 10;

        public static string ToJson(object obj)
        {
            if (obj == null) return "";
            using MemoryStream ms = new MemoryStream();
            using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                WriteObject(w, obj, obj.GetType(), 0);
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            object o = Create(type);
            FromJsonOverwrite(json, o);
            return o;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            JsonDocument doc;
            try { doc = JsonDocument.Parse(json); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                Fill(objectToOverwrite, doc.RootElement, 0);
            }
        }

        static object Create(Type t) =>
            t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            List<Type> chain = new List<Type>();
            for (Type c = t; c != null && c != typeof(object) && c != typeof(ValueType); c = c.BaseType) chain.Insert(0, c);
            foreach (Type c in chain)
                foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && IsSerializable(f.FieldType, true))
                        yield return f;
        }

        static Type Element(Type t) =>
            t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType()
            : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        static bool IsSerializable(Type t, bool allowList)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return t != typeof(IntPtr) && t != typeof(UIntPtr);
            Type e = Element(t);
            if (e != null) return allowList && IsSerializable(e, false);
            if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericType) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) || (t.IsValueType && t.Namespace == "UnityEngine");
        }

        static void WriteObject(Utf8JsonWriter w, object o, Type t, int depth)
        {
            w.WriteStartObject();
            if (depth <= MaxDepth)
                foreach (FieldInfo f in Fields(t)) { w.WritePropertyName(f.Name); WriteValue(w, f.GetValue(o), f.FieldType, depth); }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object v, Type t, int depth)
        {
            if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
            else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
            else if (t == typeof(float)) w.WriteRawValue(Number(((float)v).ToString("R", CultureInfo.InvariantCulture)), true);
            else if (t == typeof(double)) w.WriteRawValue(Number(((double)v).ToString("R", CultureInfo.InvariantCulture)), true);
            else if (t == typeof(ulong)) w.WriteNumberValue((ulong)v);
            else if (t.IsEnum || t.IsPrimitive) w.WriteNumberValue(Convert.ToInt64(v, CultureInfo.InvariantCulture));
            else if (Element(t) is Type e)
            {
                w.WriteStartArray();
                if (v != null) foreach (object x in (IEnumerable)v) WriteValue(w, x, e, depth);
                w.WriteEndArray();
            }
            else WriteObject(w, v ?? Create(t), t, depth + 1);
        }

        // Unity writes whole floats with a ".0" (1.0, not 1).
        static string Number(string s) => s.IndexOfAny(new[] { '.', 'E', 'e', 'N', 'I' }) < 0 ? s + ".0" : s;

        static void Fill(object o, JsonElement obj, int depth)
        {
            foreach (FieldInfo f in Fields(o.GetType()))
                if (obj.TryGetProperty(f.Name, out JsonElement el) && TryRead(el, f.FieldType, f.GetValue(o), depth, out object v))
                    f.SetValue(o, v);
        }

        static bool TryRead(JsonElement el, Type t, object current, int depth, out object v)
        {
            v = null;
            switch (el.ValueKind)
            {
                case JsonValueKind.String:
                    if (t != typeof(string)) return false;
                    v = el.GetString(); return true;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    if (t != typeof(bool)) return false;
                    v = el.GetBoolean(); return true;
                case JsonValueKind.Number:
                    if (t == typeof(bool)) { v = el.GetDouble() != 0; return true; }
                    if (!t.IsPrimitive && !t.IsEnum) return false;
                    Type nt = t.IsEnum ? Enum.GetUnderlyingType(t) : t;
                    object n = nt == typeof(float) || nt == typeof(double) ? el.GetDouble()
                        : el.TryGetInt64(out long l) ? l : (object)Math.Truncate(el.GetDouble());
                    v = t.IsEnum ? Enum.ToObject(t, Convert.ToInt64(n, CultureInfo.InvariantCulture)) : Convert.ChangeType(n, nt, CultureInfo.InvariantCulture);
                    return true;
                case JsonValueKind.Array:
                    Type e = Element(t);
                    if (e == null) return false;
                    List<object> items = new List<object>();
                    foreach (JsonElement x in el.EnumerateArray())
                        items.Add(TryRead(x, e, null, depth, out object xv) ? xv : (e.IsValueType ? Activator.CreateInstance(e) : e == typeof(string) ? "" : Create(e)));
                    if (t.IsArray) { Array a = Array.CreateInstance(e, items.Count); for (int i = 0; i < a.Length; i++) a.SetValue(items[i], i); v = a; }
                    else { IList list = (IList)Activator.CreateInstance(t); foreach (object x in items) list.Add(x); v = list; }
                    return true;
                case JsonValueKind.Object:
                    if (t.IsPrimitive || t.IsEnum || t == typeof(string) || Element(t) != null || depth > MaxDepth) return false;
                    v = current ?? Create(t);
                    Fill(v, el, depth + 1);
                    return true;
            }
            return false;
        }
    }
}
