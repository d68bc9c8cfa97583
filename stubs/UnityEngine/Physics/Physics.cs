// Stand-in for the Unity engine (not a rebuild): Physics queries (ray/line/sphere casts, overlaps) and the per-step simulation with trigger/collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic, ContinuousSpeculative }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider => m_Collider;
        /// <summary>
        /// The stub always returns the hit collider's own transform, unlike Unity, which returns
        /// the attached Rigidbody's transform when there is one. The two differ for a collider on a
        /// child of a body.
        /// </summary>
        public Transform transform => m_Collider != null ? m_Collider.transform : null;
    }

    public struct ContactPoint
    {
        internal Vector3 m_Point, m_Normal; internal Collider m_This, m_Other;
        public Vector3 point => m_Point;
        public Vector3 normal => m_Normal;
        public Collider thisCollider => m_This;
        public Collider otherCollider => m_Other;
    }

    public class Collision
    {
        internal Vector3 m_RelativeVelocity; internal ContactPoint[] m_Contacts;
        public Vector3 relativeVelocity => m_RelativeVelocity;
        public ContactPoint[] contacts => m_Contacts;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = -1;
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();

        // Hooked by the static constructor; Rigidbody's constructor touches Hook, so the step runs before any body exists.
        static Physics() { EngineHost.PhysicsStep += Step; }
        internal static void Hook() { }

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (ignore) { ignored.Add((collider1, collider2)); ignored.Add((collider2, collider1)); }
            else { ignored.Remove((collider1, collider2)); ignored.Remove((collider2, collider1)); }
        }

        static Collider[] Colliders(int mask)
        {
            var l = new List<Collider>();
            foreach (var c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && (mask & (1 << c.gameObject.layer)) != 0) l.Add(c);
            return l.ToArray();
        }

        // All hits of a ray (inflated by radius for sphere casts) within maxDistance; with startOverlaps,
        // shapes already touching the start sphere are reported at distance 0 (as SphereCastAll does).
        static List<RaycastHit> Cast(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask, bool startOverlaps)
        {
            var hits = new List<RaycastHit>();
            Vector3 d = direction.normalized;
            if (d == Vector3.zero) return hits;
            foreach (var c in Colliders(layerMask))
            {
                // Shapes that already overlap the start sphere get point set to the sweep origin
                // here, unlike Unity, which reports the zero vector as the point. Their normal is
                // still opposite the sweep and their distance is zero, as in Unity.
                if (startOverlaps && (c.Closest(origin) - origin).sqrMagnitude <= radius * radius)
                    hits.Add(new RaycastHit { m_Collider = c, point = origin, normal = -d, distance = 0f });
                else if (c.Cast(origin, d, radius, out float t, out Vector3 n) && t <= maxDistance)
                    hits.Add(new RaycastHit { m_Collider = c, point = origin + d * t - n * radius, normal = n, distance = t });
            }
            return hits;
        }

        static bool Nearest(List<RaycastHit> hits, out RaycastHit hitInfo)
        {
            hitInfo = default;
            foreach (var h in hits) if (hitInfo.collider == null || h.distance < hitInfo.distance) hitInfo = h;
            return hitInfo.collider != null;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Raycast(origin, direction, out _, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Nearest(Cast(origin, 0f, direction, maxDistance, layerMask, false), out hitInfo);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers) => Linecast(start, end, out _, layerMask);
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
            => Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Nearest(Cast(origin, radius, direction, maxDistance, layerMask, false), out hitInfo);
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Cast(origin, radius, direction, maxDistance, layerMask, true).ToArray();

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            var l = new List<Collider>();
            foreach (var c in Colliders(layerMask)) if ((c.Closest(position) - position).sqrMagnitude <= radius * radius) l.Add(c);
            return l.ToArray();
        }
        public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers)
        {
            foreach (var c in Colliders(layerMask)) if ((c.Closest(position) - position).sqrMagnitude <= radius * radius) return true;
            return false;
        }
        public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layerMask = DefaultRaycastLayers)
        {
            Vector3 d = end - start; float len = d.magnitude;
            return len < 1e-6f ? CheckSphere(start, radius, layerMask) : Cast(start, radius, d, len, layerMask, true).Count > 0;
        }

        // One fixed step: integrate the bodies, then find touching pairs and send the messages.
        static void Step(float dt)
        {
            foreach (var rb in Object.FindObjectsOfType<Rigidbody>()) rb.Integrate(dt);

            var cols = new List<Collider>(); var bodies = new List<Rigidbody>(); var boxes = new List<Bounds>();
            foreach (var c in Object.FindObjectsOfType<Collider>()) if (c.enabled) { cols.Add(c); bodies.Add(c.attachedRigidbody); boxes.Add(c.bounds); }
            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j]; Rigidbody ra = bodies[i], rb = bodies[j];
                    if ((ra == null && rb == null) || ra == rb || !boxes[i].Intersects(boxes[j]) || ignored.Contains((a, b))) continue;
                    if (!Touch(a, b, boxes[i], boxes[j], out Vector3 n, out Vector3 p, out float depth)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && !Dynamic(ra) && !Dynamic(rb)) continue;
                    var key = touching.ContainsKey((b, a)) ? (b, a) : (a, b);
                    bool stay = touching.ContainsKey(key);
                    now[key] = trigger;
                    if (trigger)
                    {
                        string m = stay ? "OnTriggerStay" : "OnTriggerEnter";
                        Send(a, ra, m, b); Send(b, rb, m, a);
                    }
                    else
                    {
                        Vector3 va = ra != null ? ra.velocity : Vector3.zero, vb = rb != null ? rb.velocity : Vector3.zero;
                        string m = stay ? "OnCollisionStay" : "OnCollisionEnter";
                        Send(a, ra, m, MakeCollision(a, b, p, n, vb - va));
                        Send(b, rb, m, MakeCollision(b, a, p, -n, va - vb));
                        Resolve(ra, rb, n, depth);
                    }
                }
            foreach (var kv in touching)
            {
                if (now.ContainsKey(kv.Key)) continue;
                Collider a = kv.Key.Item1, b = kv.Key.Item2;
                if (!a || !b) continue;
                if (kv.Value) { Send(a, a.attachedRigidbody, "OnTriggerExit", b); Send(b, b.attachedRigidbody, "OnTriggerExit", a); }
                else
                {
                    // Exit messages carry one contact with a zero point and a zero normal, and
                    // zero relative velocity. Unity's exit Collision carries no contacts.
                    Send(a, a.attachedRigidbody, "OnCollisionExit", MakeCollision(a, b, Vector3.zero, Vector3.zero, Vector3.zero));
                    Send(b, b.attachedRigidbody, "OnCollisionExit", MakeCollision(b, a, Vector3.zero, Vector3.zero, Vector3.zero));
                }
            }
            touching = now;
        }

        static Collision MakeCollision(Collider self, Collider other, Vector3 point, Vector3 normal, Vector3 relVel)
            => new Collision { m_RelativeVelocity = relVel, m_Contacts = new[] { new ContactPoint { m_Point = point, m_Normal = normal, m_This = self, m_Other = other } } };

        static void Send(Collider c, Rigidbody rb, string message, object arg)
        {
            if (!c) return;
            c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            if (rb && rb.gameObject != c.gameObject) rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }

        // Overlap test; n points from b towards a, p is a point in the contact region, depth the penetration.
        static bool Touch(Collider a, Collider b, Bounds ba, Bounds bb, out Vector3 n, out Vector3 p, out float depth)
        {
            n = p = Vector3.zero; depth = 0f;
            SphereCollider sa = a as SphereCollider, sb = b as SphereCollider;
            if (sa != null || sb != null)
            {
                bool flip = sa == null; SphereCollider s = flip ? sb : sa; Collider o = flip ? a : b;
                Vector3 c = s.WorldCenter; float r = s.WorldRadius;
                Vector3 q = o.Closest(c);
                Vector3 v = c - q; float dist = v.magnitude;
                if (dist > r) return false;
                if (dist > 1e-6f) { n = v / dist; depth = r - dist; }
                else { n = (c - (flip ? ba : bb).center).normalized; if (n == Vector3.zero) n = Vector3.up; depth = r; }
                p = q;
                if (flip) n = -n;
                return true;
            }
            // Pairs with no sphere are tested only by their world axis-aligned bounds. Rotated
            // boxes, capsules and meshes therefore touch wherever their bounds overlap, unlike
            // Unity, which tests the real shapes. The normal always lies along the world axis of
            // least overlap.
            Vector3 lo = Vector3.Max(ba.min, bb.min), hi = Vector3.Min(ba.max, bb.max), ov = hi - lo;
            int axis = ov.x < ov.y ? (ov.x < ov.z ? 0 : 2) : (ov.y < ov.z ? 1 : 2);
            n[axis] = ba.center[axis] >= bb.center[axis] ? 1f : -1f;
            depth = ov[axis]; p = (lo + hi) * 0.5f;
            return true;
        }

        static bool Dynamic(Rigidbody rb) => rb != null && !rb.isKinematic;

        // Plain inelastic response: stop the approach along n and push the dynamic bodies apart.
        static void Resolve(Rigidbody ra, Rigidbody rb, Vector3 n, float depth)
        {
            // No friction or bounciness is applied here. The tangential velocity is left
            // unchanged, unlike Unity, where the default physics material has friction.
            float ia = Dynamic(ra) && ra.mass > 0f ? 1f / ra.mass : 0f;
            float ib = Dynamic(rb) && rb.mass > 0f ? 1f / rb.mass : 0f;
            if (ia + ib <= 0f) return;
            Vector3 va = ra != null ? ra.velocity : Vector3.zero, vb = rb != null ? rb.velocity : Vector3.zero;
            float approach = Vector3.Dot(va - vb, n);
            if (approach < 0f)
            {
                float j = -approach / (ia + ib);
                if (ia > 0f) ra.velocity += n * (j * ia);
                if (ib > 0f) rb.velocity -= n * (j * ib);
            }
            if (ia > 0f) ra.transform.position += n * (depth * ia / (ia + ib));
            if (ib > 0f) rb.transform.position -= n * (depth * ib / (ia + ib));
        }
    }
}
