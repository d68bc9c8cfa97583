// Stand-in for the Unity engine (not a rebuild): Resources, serving assets registered with EngineHost.RegisterResource.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] placeholderTypes = { "Sprite", "Texture", "Texture2D", "AudioClip", "Material", "TextAsset" };
        internal static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (EngineHost.resources.TryGetValue(path, out var asset) && asset)
            {
                if (systemTypeInstance.IsInstanceOfType(asset)) return asset;
                if (asset is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
            }
            if (systemTypeInstance.IsAbstract || Array.IndexOf(placeholderTypes, systemTypeInstance.Name) < 0) return null;
            if (placeholders.TryGetValue((path, systemTypeInstance), out var p)) return p;
            Object o;
            try { o = (Object)Activator.CreateInstance(systemTypeInstance, true); }
            catch (MissingMethodException) { o = (Object)RuntimeHelpers.GetUninitializedObject(systemTypeInstance); }
            o.name = path;
            return placeholders[(path, systemTypeInstance)] = o;
        }
        public static ResourceRequest LoadAsync(string path)
        {
            var r = new ResourceRequest { loaded = Load(path) };
            r.Finish();
            return r;
        }
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Finish(); return op; }
    }
}
