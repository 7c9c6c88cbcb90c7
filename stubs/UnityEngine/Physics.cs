// Stand-in for the Unity engine's physics (Rigidbody, colliders, joints, Physics.Raycast): small working replacement. Bodies integrate gravity, forces and drag on the fixed step; trigger colliders report overlaps by bounds; no solid collisions.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool useGravity = true, isKinematic;
        public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
        Vector3 m_force, m_torque;
        internal bool m_sleeping;

        public Vector3 position => transform.position;
        public Quaternion rotation => transform.rotation;
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            m_sleeping = false;
            m_force += mode == ForceMode.Force ? force / mass : force;
        }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddTorque(Vector3 torque, ForceMode mode) => m_torque += mode == ForceMode.Force ? torque / mass : torque;
        public void AddRelativeTorque(float x, float y, float z, ForceMode mode) => AddTorque(transform.TransformDirection(new Vector3(x, y, z)), mode);
        /// <summary>
        /// The transform moves at once; Unity's MovePosition moves the body during the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector3 p) => transform.position = p;
        public void MoveRotation(Quaternion q) => transform.rotation = q;
        public void Sleep() { m_sleeping = true; velocity = angularVelocity = Vector3.zero; }
        public void WakeUp() => m_sleeping = false;
        public bool IsSleeping() => m_sleeping;

        internal void Integrate(float dt)
        {
            if (isKinematic || m_sleeping) { m_force = m_torque = Vector3.zero; return; }
            Vector3 accel = m_force + (useGravity ? Physics.gravity : Vector3.zero);
            velocity = (velocity + accel * dt) * (1f / (1f + drag * dt));
            angularVelocity = (angularVelocity + m_torque * dt) * (1f / (1f + angularDrag * dt));
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
            m_force = m_torque = Vector3.zero;
            transform.position += velocity * dt;
            float angle = angularVelocity.magnitude * dt * Mathf.Rad2Deg;
            if (angle > 0) transform.rotation = Quaternion.AngleAxis(angle, angularVelocity) * transform.rotation;
        }
    }

    public class PhysicMaterial : Object { }

    public class Collider : Component
    {
        bool m_enabled = true;
        public bool enabled { get => m_enabled; set => m_enabled = value; }
        public bool isTrigger;
        public PhysicMaterial sharedMaterial;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        public virtual Bounds bounds => new Bounds(transform.position, transform.lossyScale);
        public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            // The ray is tested against the world bounding box, not the collider's shape, and a
            // ray starting inside that box hits at distance 0; Unity reports no hit for a collider
            // that contains the ray's origin.
            if (!bounds.IntersectRay(ray, out float d) || d > maxDistance) return false;
            hit = new RaycastHit { collider = this, distance = d };
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f;
        public override Bounds bounds
        {
            get { Vector3 s = transform.lossyScale; float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); return new Bounds(transform.TransformPoint(center), Vector3.one * 2 * r); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                // The box's eight corners, placed in the world, bound it.
                var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3(i % 2 * 2 - 1, i / 2 % 2 * 2 - 1, i / 4 * 2 - 1))));
                return b;
            }
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
        public override Bounds bounds
        {
            // Rotation is ignored and the mesh bounds are only scaled, unlike Unity, whose bounds
            // enclose the rotated collider.
            get { Bounds local = sharedMesh != null ? sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one); return new Bounds(transform.TransformPoint(local.center), Vector3.Scale(local.size, transform.lossyScale)); }
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public class Collision
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider, Collider)> s_overlaps = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, float maxDistance, int layerMask) => Raycast(ray, out _, maxDistance, layerMask);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default; bool found = false;
            foreach (Collider c in Engine.Active<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.Raycast(ray, out RaycastHit h, maxDistance) && (!found || h.distance < hit.distance)) { hit = h; found = true; }
            }
            return found;
        }

        internal static void Simulate(float dt)
        {
            foreach (Rigidbody body in Engine.Active<Rigidbody>().ToList()) body.Integrate(dt);
            // Each collider's body and bounds, found once a step.
            var colliders = Engine.Active<Collider>().Where(c => c.enabled).Select(c => (collider: c, body: c.attachedRigidbody, bounds: c.bounds)).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var trigger in colliders.Where(c => c.collider.isTrigger))
                foreach (var other in colliders)
                {
                    // A trigger fires only against colliders that have a Rigidbody; Unity also
                    // reports a trigger with a Rigidbody touching a static collider.
                    if (other.collider == trigger.collider || other.body == null || other.body == trigger.body) continue;
                    if (trigger.bounds.Intersects(other.bounds)) now.Add((trigger.collider, other.collider));
                }
            foreach (var pair in now) Report(pair, s_overlaps.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in s_overlaps.Where(p => !now.Contains(p)).ToList()) Report(pair, "OnTriggerExit");
            s_overlaps.Clear();
            s_overlaps.UnionWith(now);
        }

        // As in the engine, a pair whose collider was switched off or destroyed earlier in the step reports nothing more.
        static void Report((Collider trigger, Collider other) pair, string message)
        {
            if (!pair.trigger || !pair.other || !pair.trigger.gameObject.activeInHierarchy || !pair.other.gameObject.activeInHierarchy) return;
            pair.trigger.SendMessage(message, pair.other, SendMessageOptions.DontRequireReceiver);
            if (pair.other && pair.other.gameObject.activeInHierarchy) pair.other.SendMessage(message, pair.trigger, SendMessageOptions.DontRequireReceiver);
        }
        internal static void Reset() => s_overlaps.Clear();
    }

    public struct JointLimits { public float min, max; }
    public struct SoftJointLimit { public float limit; }
    public enum ConfigurableJointMotion { Locked, Limited }
    /// <summary>
    /// Joints only hold their settings; Simulate never reads them, so bodies are not constrained as
    /// Unity's joints would constrain them.
    /// </summary>
    public class Joint : Component { public Vector3 axis = Vector3.right, anchor; }
    public class HingeJoint : Joint { public bool useLimits; public JointLimits limits; }
    public class ConfigurableJoint : Joint
    {
        public ConfigurableJointMotion xMotion, yMotion, zMotion, angularXMotion, angularYMotion, angularZMotion;
        public SoftJointLimit linearLimit;
    }
}
