// Stand-in for the Unity engine (not a rebuild): renderers, materials, shaders, textures, meshes, lights
// and render settings. Values are stored and reported back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Renderers, materials, meshes and lights only keep the values set on them so game code can
    /// read them back. A material property exists only once it has been written, so HasProperty
    /// answers from what was set, unlike Unity, which asks the shader.
    /// </summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        Material shared;
        int instancedBy; // id of the renderer that made the private copy (a cloned renderer makes its own)
        public Material sharedMaterial { get => shared; set { shared = value; instancedBy = 0; } }
        // Like Unity: the first read of .material makes a private copy of the shared material.
        public Material material
        {
            get { if (instancedBy != GetInstanceID() && shared != null) { shared = new Material(shared); instancedBy = GetInstanceID(); } return shared; }
            set { shared = value; instancedBy = GetInstanceID(); }
        }
        public Bounds bounds
        {
            get
            {
                MeshFilter mf = GetComponent<MeshFilter>();
                Vector3[] v = mf != null && mf.sharedMesh != null ? mf.sharedMesh.vertices : null;
                // Without a MeshFilter holding vertices, which includes a plain SpriteRenderer,
                // bounds shrink to a zero-size box at the position, unlike Unity, which measures
                // the sprite.
                if (v == null || v.Length == 0) return new Bounds(transform.position, Vector3.zero);
                Bounds b = new Bounds(transform.TransformPoint(v[0]), Vector3.zero);
                for (int i = 1; i < v.Length; i++) b.Encapsulate(transform.TransformPoint(v[i]));
                return b;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public Color startColor = Color.white, endColor = Color.white;
        public int positionCount { get => points.Length; set => System.Array.Resize(ref points, value < 0 ? 0 : value); }
        public int numPositions { get => positionCount; set => positionCount = value; }
        public void SetPositions(Vector3[] positions) { System.Array.Copy(positions, points, System.Math.Min(positions.Length, points.Length)); }
    }

    public class MeshFilter : Component
    {
        Mesh shared;
        int copiedBy;
        public Mesh sharedMesh { get => shared; set { shared = value; copiedBy = 0; } }
        // Like Unity: .mesh hands out a per-filter copy of the shared mesh.
        public Mesh mesh
        {
            get { if (copiedBy != GetInstanceID()) { shared = shared == null ? new Mesh() : shared.Copy(); copiedBy = GetInstanceID(); } return shared; }
            set { shared = value; copiedBy = GetInstanceID(); }
        }
    }

    public sealed class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        int[] tris = new int[0];
        Vector2[] uvs = new Vector2[0];
        // Unity returns copies of the arrays; changing the returned array does not change the mesh.
        public Vector3[] vertices { get => (Vector3[])verts.Clone(); set => verts = (Vector3[])value.Clone(); }
        public int[] triangles { get => (int[])tris.Clone(); set => tris = (int[])value.Clone(); }
        public Vector2[] uv { get => (Vector2[])uvs.Clone(); set => uvs = (Vector2[])value.Clone(); }
        internal Mesh Copy() => new Mesh { name = name, verts = verts, tris = tris, uvs = uvs };
    }

    public class Material : Object
    {
        Dictionary<string, object> props = new Dictionary<string, object>();
        int propsOf; // id of the material owning props; a shallow clone copies them before its first write
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; propsOf = GetInstanceID(); }
        public Material(Material source) { name = source.name; shader = source.shader; props = new Dictionary<string, object>(source.props); propsOf = GetInstanceID(); }
        void Set(string name, object value)
        {
            if (propsOf != GetInstanceID() || props == null) { props = props == null ? new Dictionary<string, object>() : new Dictionary<string, object>(props); propsOf = GetInstanceID(); }
            props[name] = value;
        }
        T Get<T>(string name, T fallback) => props != null && props.TryGetValue(name, out object v) && v is T t ? t : fallback;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => Get<Texture>("_MainTex", null); set => SetTexture("_MainTex", value); }
        public void SetFloat(string name, float value) => Set(name, value);
        public void SetFloat(int nameID, float value) => Set(Shader.NameOf(nameID), value);
        public void SetColor(int nameID, Color value) => Set(Shader.NameOf(nameID), value);
        public float GetFloat(string name) => Get(name, 0f);
        public void SetColor(string name, Color value) => Set(name, value);
        public Color GetColor(string name) => Get(name, new Color(0f, 0f, 0f, 0f));
        public void SetTexture(string name, Texture value) => Set(name, value);
        public void SetTextureScale(string name, Vector2 value) => Set(name + "_ST.scale", value);
        public bool HasProperty(string name) => props != null && (props.ContainsKey(name) || props.ContainsKey(name + "_ST.scale"));
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        public static int PropertyToID(string name)
        {
            lock (ids) { if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1; return id; }
        }
        internal static string NameOf(int id)
        {
            lock (ids) { foreach (var pair in ids) if (pair.Value == id) return pair.Key; return "#" + id; }
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public sealed class Sprite : Object { }

    public sealed class Light : Behaviour { public float intensity = 1f; }

    public sealed class Projector : Behaviour
    {
        public Material material;
        public float farClipPlane = 100f;
    }

    public sealed class TextMesh : Component { public string text = ""; }

    public sealed class Cloth : Component { }

    public class GUIElement : Behaviour { }

    public sealed class GUIText : GUIElement { public Color color = Color.white; }

    public sealed class GUITexture : GUIElement
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;
        public Rect pixelInset;
        // Screen rectangle from the transform's viewport position plus the pixel inset, as legacy GUITexture did.
        public Rect GetScreenRect(Camera camera)
        {
            // The camera argument is ignored and the whole screen is used, unlike Unity, which
            // measures against the given camera.
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        public static float fogDensity = 0.01f, fogStartDistance = 0f, fogEndDistance = 300f, ambientIntensity = 1f;
        public static FogMode fogMode = FogMode.ExponentialSquared;
    }
}
