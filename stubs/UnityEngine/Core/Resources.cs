// Stand-in for the Unity engine (not a rebuild): Resources, serving assets registered with EngineHost.RegisterResource.
using System;
using System.Collections.Generic;
using System.Reflection;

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
            // A path with no usable registered asset still yields a blank object, created once and
            // then cached per path and type, when the requested type is not abstract and its name
            // is in placeholderTypes, unlike Unity, which returns null for a path it cannot load.
            if (systemTypeInstance.IsAbstract || Array.IndexOf(placeholderTypes, systemTypeInstance.Name) < 0) return null;
            if (placeholders.TryGetValue((path, systemTypeInstance), out var p)) return p;
            Object o = Blank(systemTypeInstance);
            o.name = path;
            return placeholders[(path, systemTypeInstance)] = o;
        }
        // A blank asset (missing art): through its simplest constructor, with default arguments (a material without a shader ...).
        internal static Object Blank(Type type)
        {
            ConstructorInfo simplest = null;
            foreach (ConstructorInfo c in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (simplest == null || c.GetParameters().Length < simplest.GetParameters().Length) simplest = c;
            ParameterInfo[] parameters = simplest.GetParameters();
            object[] arguments = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                Type p = parameters[i].ParameterType;
                arguments[i] = p == typeof(int) ? 1 : p.IsValueType ? Activator.CreateInstance(p) : null;
            }
            return (Object)simplest.Invoke(arguments);
        }
        public static ResourceRequest LoadAsync(string path)
        {
            var r = new ResourceRequest { loaded = Load(path) };
            // Loading completes before LoadAsync returns, unlike Unity, where the returned request
            // normally finishes over later frames.
            r.Finish();
            return r;
        }
        /// <summary>
        /// The empty body leaves the asset, and any cached blank, in place, unlike Unity, which
        /// unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        /// <summary>
        /// The returned operation is already finished and nothing is released, unlike Unity, which
        /// unloads unused assets in the background.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Finish(); return op; }
    }
}
