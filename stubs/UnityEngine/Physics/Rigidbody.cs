// Stand-in for the Unity engine (not a rebuild): Rigidbody, integrated once per fixed step by Physics (semi-implicit Euler, box inertia from its colliders).
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        const float MaxAngularVelocity = 7f;

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        /// <summary>
        /// Both settings are stored and never read. This stub does no interpolation between steps
        /// and no continuous collision detection.
        /// </summary>
        public RigidbodyInterpolation interpolation { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }

        bool comSet; Vector3 com;
        // Pending per-step changes: linear acceleration / velocity change, torque (N m and N m s) and angular acceleration / change.
        Vector3 linAcc, linDv, torque, angImpulse, angAcc, angDv;

        public Rigidbody() { Physics.Hook(); }

        public Vector3 centerOfMass
        {
            get { if (comSet) return com; Shape(out Vector3 c, out _); return c; }
            set { com = value; comSet = true; }
        }

        public Vector3 position => transform.position;
        /// <summary>
        /// The tensor is that of a solid box of this body's mass spanning the colliders' bounds.
        /// Unity computes it from the actual collider shapes.
        /// </summary>
        public Vector3 inertiaTensor { get { Shape(out _, out Vector3 size); return Box(size); } }
        /// <summary>
        /// This is fixed at identity, while Unity derives the principal axes from the colliders.
        /// </summary>
        public Quaternion inertiaTensorRotation => Quaternion.identity;

        Vector3 Box(Vector3 s) => mass / 12f * new Vector3(s.y * s.y + s.z * s.z, s.x * s.x + s.z * s.z, s.x * s.x + s.y * s.y);

        // Centre and size, in this body's frame (position and rotation), of the box around the colliders attached to it.
        void Shape(out Vector3 center, out Vector3 size)
        {
            Transform tr = transform; Quaternion inv = Quaternion.Inverse(tr.rotation); Vector3 pos = tr.position;
            bool any = false; Vector3 lo = Vector3.zero, hi = Vector3.zero;
            foreach (var c in GetComponentsInChildren<Collider>())
            {
                if (!c.enabled || c.isTrigger || c.attachedRigidbody != this) continue;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 p = inv * (c.Corner(i) - pos);
                    if (!any) { lo = hi = p; any = true; } else { lo = Vector3.Min(lo, p); hi = Vector3.Max(hi, p); }
                }
            }
            center = any ? (lo + hi) * 0.5f : Vector3.zero;
            size = any ? hi - lo : Vector3.one * (float)Math.Sqrt(6.0);
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force: linAcc += force / mass; break;
                case ForceMode.Acceleration: linAcc += force; break;
                case ForceMode.Impulse: linDv += force / mass; break;
                default: linDv += force; break;
            }
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force: this.torque += torque; break;
                case ForceMode.Acceleration: angAcc += torque; break;
                case ForceMode.Impulse: angImpulse += torque; break;
                default: angDv += torque; break;
            }
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - (transform.position + transform.rotation * centerOfMass), force), mode);
        }

        internal void Integrate(float dt)
        {
            if (isKinematic)
            {
                linAcc = linDv = torque = angImpulse = angAcc = angDv = Vector3.zero;
                return;
            }
            Transform tr = transform; Quaternion rot = tr.rotation;
            Shape(out Vector3 c, out Vector3 size);
            if (comSet) c = com;
            Vector3 v = velocity + (useGravity ? Physics.gravity : Vector3.zero) * dt + linAcc * dt + linDv;
            velocity = v * (1f / (1f + drag * dt));

            Vector3 inertia = Box(size), t = Quaternion.Inverse(rot) * (torque * dt + angImpulse);
            for (int i = 0; i < 3; i++) t[i] = inertia[i] > 1e-9f ? t[i] / inertia[i] : 0f;
            Vector3 w = (angularVelocity + rot * t + angAcc * dt + angDv) * (1f / (1f + angularDrag * dt));
            if (w.sqrMagnitude > MaxAngularVelocity * MaxAngularVelocity) w = w.normalized * MaxAngularVelocity;
            angularVelocity = w;
            linAcc = linDv = torque = angImpulse = angAcc = angDv = Vector3.zero;

            Vector3 pos = tr.position;
            float speed = w.magnitude;
            if (speed > 1e-7f)
            {
                Vector3 pivot = pos + rot * c;
                Quaternion dq = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, w / speed);
                tr.rotation = dq * rot;
                pos = pivot + dq * (pos - pivot);
            }
            tr.position = pos + velocity * dt;
        }
    }
}
