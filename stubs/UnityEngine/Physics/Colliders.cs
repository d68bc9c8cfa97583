// Stand-in for the Unity engine (not a rebuild): colliders (box, sphere, character controller, 2D) with plain shape maths.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        /// <summary>
        /// A subclass with no override, such as CharacterController here, gets a zero-size box at
        /// its transform position. In Unity, bounds always enclose the collider's actual shape.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        // Distance along the unit direction d where the ray from o, with the shape grown by inflate, enters it.
        // False when missed or when o already lies inside (as Unity's casts do).
        internal virtual bool Cast(Vector3 o, Vector3 d, float inflate, out float t, out Vector3 normal) { t = 0f; normal = Vector3.zero; return false; }

        // Nearest point of the solid shape to p (p itself when inside).
        internal virtual Vector3 Closest(Vector3 p) => transform.position;

        // Corner i (0..7) of the shape's box in world space.
        internal virtual Vector3 Corner(int i) { Bounds b = bounds; return b.center + Vector3.Scale(Sign(i), b.extents); }
        internal static Vector3 Sign(int i) => new Vector3((i & 1) == 0 ? -1f : 1f, (i & 2) == 0 ? -1f : 1f, (i & 4) == 0 ? -1f : 1f);

        internal static float MaxAbs(Vector3 v) => Math.Max(Math.Abs(v.x), Math.Max(Math.Abs(v.y), Math.Abs(v.z)));
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 Corner(int i) => transform.TransformPoint(center + Vector3.Scale(Sign(i), size * 0.5f));

        public override Bounds bounds
        {
            get { var b = new Bounds(Corner(0), Vector3.zero); for (int i = 1; i < 8; i++) b.Encapsulate(Corner(i)); return b; }
        }

        internal override bool Cast(Vector3 o, Vector3 d, float inflate, out float t, out Vector3 normal)
        {
            t = 0f; normal = Vector3.zero;
            Transform tr = transform; Vector3 s = tr.lossyScale;
            Vector3 lo = tr.InverseTransformPoint(o), ld = tr.InverseTransformPoint(o + d) - lo;
            float tin = float.NegativeInfinity, tout = float.PositiveInfinity; int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                float sc = Math.Abs(s[i]);
                float h = size[i] * 0.5f + (sc > 1e-6f ? inflate / sc : 0f);
                float lo_i = lo[i] - center[i], ld_i = ld[i];
                if (Math.Abs(ld_i) < 1e-9f) { if (lo_i < -h || lo_i > h) return false; continue; }
                float t1 = (-h - lo_i) / ld_i, t2 = (h - lo_i) / ld_i;
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > tin) { tin = t1; axis = i; }
                if (t2 < tout) tout = t2;
                if (tin > tout) return false;
            }
            if (axis < 0 || tin < 0f) return false;
            Vector3 n = Vector3.zero; n[axis] = ld[axis] > 0f ? -1f : 1f;
            if (Math.Abs(s[axis]) > 1e-6f) n[axis] /= s[axis];
            t = tin; normal = tr.TransformDirection(n).normalized;
            return true;
        }

        internal override Vector3 Closest(Vector3 p)
        {
            Transform tr = transform; Vector3 l = tr.InverseTransformPoint(p) - center, h = size * 0.5f;
            l = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
            return tr.TransformPoint(l + center);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal Vector3 WorldCenter => transform.TransformPoint(center);
        internal float WorldRadius => radius * MaxAbs(transform.lossyScale);

        public override Bounds bounds { get { float r = WorldRadius; return new Bounds(WorldCenter, new Vector3(r, r, r) * 2f); } }

        internal override bool Cast(Vector3 o, Vector3 d, float inflate, out float t, out Vector3 normal)
        {
            t = 0f; normal = Vector3.zero;
            Vector3 c = WorldCenter; float r = WorldRadius + inflate;
            Vector3 m = o - c; float b = Vector3.Dot(m, d), k = Vector3.Dot(m, m) - r * r;
            if (k <= 0f || b > 0f) return false;
            float disc = b * b - k;
            if (disc < 0f) return false;
            t = -b - (float)Math.Sqrt(disc);
            normal = (o + d * t - c).normalized;
            return true;
        }

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 c = WorldCenter, v = p - c; float r = WorldRadius;
            return v.sqrMagnitude <= r * r ? p : c + v.normalized * r;
        }
    }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        /// <summary>
        /// This moves the transform by the full motion with no collision test and always returns
        /// None. Unity instead sweeps the capsule, slides along colliders and returns flags for
        /// side, above or below contacts.
        /// </summary>
        public CollisionFlags Move(Vector3 motion) { transform.position += motion; return CollisionFlags.None; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    /// <summary>
    /// This class has no size or offset, unlike Unity's BoxCollider2D, which exposes both.
    /// </summary>
    public class BoxCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale { get; set; } = 1f;
        public bool isKinematic { get; set; }
    }
}
