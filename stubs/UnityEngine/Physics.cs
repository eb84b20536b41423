// Stand-in of the Unity 4 engine: plain physics. Bodies move by velocity, forces and gravity; colliders are
// boxes around their shapes; touching colliders of different bodies raise OnCollisionEnter; rays hit colliders.
// Animated bodies: clips move no bones here, so a kinematic body under a playing Animation stands still while
// cycles (idles, walks) play and moves Animation.Swing units a second along the animated object's forward axis
// while an action (a clip that does not loop) plays; such bodies of two different animated objects touch like
// any others, and an action that starts reaches the outermost of them (those no joint hangs on) Animation.Reach
// units forward, their contacts raised anew.
// Settling: a dynamic body lying on a static collider (a ragdoll part on a floor) does not lie still in a real
// engine; its joints tug it and it rolls and jitters, so the contact ends and begins again. Here such a resting
// contact is raised anew once every Settle seconds, with the body's own (small) velocity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags] public enum RigidbodyConstraints { FreezePosition = 14, FreezeAll = 126 }
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size / 2; }
        public Vector3 size { get { return extents * 2; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Intersects(Bounds b) { return Math.Abs(center.x - b.center.x) <= extents.x + b.extents.x && Math.Abs(center.y - b.center.y) <= extents.y + b.extents.y && Math.Abs(center.z - b.center.z) <= extents.z + b.extents.z; }
        public bool Contains(Vector3 p) { return Math.Abs(p.x - center.x) <= extents.x && Math.Abs(p.y - center.y) <= extents.y && Math.Abs(p.z - center.z) <= extents.z; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
    }

    public class Collision
    {
        public Vector3 relativeVelocity { get; internal set; }
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public ContactPoint[] contacts { get; internal set; }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Only velocity moves a body here: nothing in this file reads angularVelocity or
        /// angularDrag, so a body never turns, where Unity spins it by its angular velocity.
        /// </summary>
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        internal Vector3 lastPosition;
        internal bool seen;
        public void AddForce(Vector3 f) { if (!isKinematic) velocity += f / mass * Time.fixedDeltaTime; }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public Rigidbody attachedRigidbody
        {
            get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
        }
        protected virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        protected virtual Vector3 LocalExtents { get { return new Vector3(0.5f, 0.5f, 0.5f); } }
        // The world box around the shape: the rotated local extents.
        public Bounds bounds
        {
            get
            {
                Vector3 e = Vector3.Scale(LocalExtents, transform.lossyScale);
                e = new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
                Quaternion q = transform.rotation;
                Vector3 ax = q * Vector3.right, ay = q * Vector3.up, az = q * Vector3.forward;
                Vector3 w = new Vector3(Math.Abs(ax.x) * e.x + Math.Abs(ay.x) * e.y + Math.Abs(az.x) * e.z,
                                        Math.Abs(ax.y) * e.x + Math.Abs(ay.y) * e.y + Math.Abs(az.y) * e.z,
                                        Math.Abs(ax.z) * e.x + Math.Abs(ay.z) * e.y + Math.Abs(az.z) * e.z);
                return new Bounds(transform.TransformPoint(LocalCenter), w * 2);
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        protected override Vector3 LocalExtents { get { return size / 2; } }
    }
    // Spheres and capsules are never sized here: the default unit box.
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f, height = 2;
        public bool detectCollisions = true;
        public bool isGrounded { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        protected override Vector3 LocalCenter { get { return center; } }
        protected override Vector3 LocalExtents { get { return new Vector3(radius, Math.Max(radius, height / 2), radius); } }
        /// <summary>
        /// The whole motion is applied at once and only then pushed out of overlapping boxes, so a
        /// step longer than an obstacle passes through it; Unity's controller sweeps its capsule
        /// along the motion and slides along what it meets.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            collisionFlags = Physics.PushOut(this);
            isGrounded = (collisionFlags & CollisionFlags.Below) != 0;
            return collisionFlags;
        }
        public bool SimpleMove(Vector3 speed)
        {
            Move((new Vector3(speed.x, 0, speed.z) + Physics.gravity) * Time.deltaTime);
            return isGrounded;
        }
    }

    public struct SoftJointLimit { public float bounciness; }
    /// <summary>
    /// Holds no bodies together here: Step reads joints only to skip contacts between the two
    /// joined bodies and to find the outermost ones; in Unity a joint constrains the two bodies.
    /// </summary>
    public class Joint : Component
    {
        public Rigidbody connectedBody;
    }
    public class CharacterJoint : Joint
    {
        public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<long> touching = new HashSet<long>();
        static long Key(Collider a, Collider b) { int x = a.GetInstanceID(), y = b.GetInstanceID(); return x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x; }

        static List<Collider> Colliders() { return Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList(); }

        static Dictionary<Animation, int> starts = new Dictionary<Animation, int>();
        const float Settle = 1;
        static float clock;
        internal static void Reset() { clock = 0; touching.Clear(); starts.Clear(); }

        // The Animation that moves a kinematic body: the nearest one above it that is playing.
        static Animation Animator(Rigidbody r)
        {
            if (r == null || !r.isKinematic) return null;
            for (Transform t = r.transform; t != null; t = t.parent)
            {
                Animation a = t.GetComponent<Animation>();
                if (a != null) return a.enabled && a.isPlaying ? a : null;
            }
            return null;
        }

        internal static void Step(float dt)
        {
            var moves = new List<KeyValuePair<Rigidbody, Vector3>>();
            clock += dt;
            bool settle = Math.Floor(clock / Settle) != Math.Floor((clock - dt) / Settle);
            foreach (Rigidbody r in Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                if (r.isKinematic)
                {
                    Vector3 p = r.transform.position;
                    Animation a = Animator(r);
                    if (a != null) r.velocity = a.Acting ? a.transform.forward * Animation.Swing : Vector3.zero;
                    else r.velocity = r.seen && dt > 0 ? (p - r.lastPosition) / dt : Vector3.zero;
                    r.lastPosition = p; r.seen = true;
                    continue;
                }
                if ((r.constraints & RigidbodyConstraints.FreezePosition) == RigidbodyConstraints.FreezePosition) { r.velocity = Vector3.zero; continue; }
                r.velocity += gravity * dt;
                r.velocity *= Math.Max(0, 1 - r.drag * dt);
                moves.Add(new KeyValuePair<Rigidbody, Vector3>(r, r.transform.position + r.velocity * dt));
            }
            // Each body goes to its own new place: outer bodies first, so moving one does not carry the bodies inside it.
            foreach (var m in moves.OrderBy(m => Depth(m.Key.transform))) { m.Key.transform.position = m.Value; m.Key.lastPosition = m.Value; m.Key.seen = true; }
            var restarted = new HashSet<Animation>();
            var started = new Dictionary<Animation, int>();
            foreach (Animation a in Engine.Live().SelectMany(g => g.components.OfType<Animation>()))
            {
                int n;
                if (starts.TryGetValue(a, out n) && n != a.starts && !a.Loops(a.started)) restarted.Add(a);
                started[a] = a.starts;
            }
            starts = started;
            List<Collider> cs = Colliders().Where(c => !(c is CharacterController)).ToList();
            var now = new HashSet<long>();
            var bounds = cs.ToDictionary(c => c, c => c.bounds);
            var bodies = cs.ToDictionary(c => c, c => c.attachedRigidbody);
            var animators = cs.ToDictionary(c => c, c => Animator(bodies[c]));
            // An action that starts reaches out: the boxes of its outermost bodies (those no joint hangs on) stretch
            // Reach units forward for this test.
            var inner = new HashSet<Rigidbody>(Engine.Live().SelectMany(g => g.components.OfType<Joint>()).Select(j => j.connectedBody).Where(r => r != null));
            var reaching = new HashSet<Collider>(cs.Where(c => animators[c] != null && restarted.Contains(animators[c]) && !inner.Contains(bodies[c])));
            var reach = cs.ToDictionary(c => c, c =>
            {
                if (!reaching.Contains(c)) return bounds[c];
                Vector3 f = animators[c].transform.forward * Animation.Reach;
                return new Bounds(bounds[c].center + f / 2, bounds[c].size + new Vector3(Math.Abs(f.x), Math.Abs(f.y), Math.Abs(f.z)));
            });
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j];
                    Rigidbody ra = bodies[a], rb = bodies[b];
                    if (ra == rb) continue;
                    bool da = ra != null && !ra.isKinematic, db = rb != null && !rb.isKinematic;
                    Animation aa = animators[a], ab = animators[b];
                    bool animated = aa != null && ab != null && aa != ab;
                    if (!da && !db && !animated || (ra == null && rb == null)) continue;
                    if (Joined(ra, rb) || !reach[a].Intersects(reach[b])) continue;
                    long k = Key(a, b);
                    now.Add(k);
                    Vector3 va = ra == null ? Vector3.zero : ra.velocity, vb = rb == null ? Vector3.zero : rb.velocity;
                    Vector3 point = (bounds[a].center + bounds[b].center) / 2;
                    if (!touching.Contains(k) || reaching.Contains(a) || reaching.Contains(b) || settle && (ra == null || rb == null))
                    {
                        Hit(a, b, va - vb, point);
                        Hit(b, a, vb - va, point);
                    }
                    // Only a dynamic body against a kinematic or static one is pushed apart; two
                    // dynamic bodies that overlap raise their contacts but stay where they are,
                    // where Unity separates them.
                    if (da && !db) Separate(a, ra, bounds[b]); else if (db && !da) Separate(b, rb, bounds[a]);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        static int Depth(Transform t) { int d = 0; for (; t.parent != null; t = t.parent) d++; return d; }

        static bool Joined(Rigidbody a, Rigidbody b)
        {
            if (a == null || b == null) return false;
            return a.GetComponents<Joint>().Any(j => j.connectedBody == b) || b.GetComponents<Joint>().Any(j => j.connectedBody == a);
        }

        /// <summary>
        /// Only OnCollisionEnter is sent here; Unity also sends OnCollisionStay while the contact
        /// lasts and OnCollisionExit when it ends.
        /// </summary>
        static void Hit(Collider self, Collider other, Vector3 relative, Vector3 point)
        {
            Collision c = new Collision { collider = other, relativeVelocity = relative, contacts = new[] { new ContactPoint { point = point } } };
            self.gameObject.SendMessage("OnCollisionEnter", c, SendMessageOptions.DontRequireReceiver);
            Rigidbody r = self.attachedRigidbody;
            if (r != null && r.gameObject != self.gameObject) r.gameObject.SendMessage("OnCollisionEnter", c, SendMessageOptions.DontRequireReceiver);
        }

        // Pushes a moving body out of a fixed box along the shallowest axis and stops it on that axis.
        static CollisionFlags Separate(Collider c, Rigidbody r, Bounds fixedBox, bool sideways = false)
        {
            Vector3 push = Penetration(c.bounds, fixedBox, sideways);
            if (push == Vector3.zero) return CollisionFlags.None;
            Transform t = r != null ? r.transform : c.transform;
            t.position += push;
            if (r != null) for (int i = 0; i < 3; i++) if (push[i] != 0 && Math.Sign(r.velocity[i]) != Math.Sign(push[i])) { Vector3 v = r.velocity; v[i] = 0; r.velocity = v; }
            return push.y > 0 ? CollisionFlags.Below : push.y < 0 ? CollisionFlags.Above : CollisionFlags.Sides;
        }

        static Vector3 Penetration(Bounds a, Bounds b, bool sideways)
        {
            if (!a.Intersects(b)) return Vector3.zero;
            Vector3 best = Vector3.zero; float bestDepth = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (sideways && i == 1) continue;
                float d = a.extents[i] + b.extents[i] - Math.Abs(a.center[i] - b.center[i]);
                if (d < bestDepth) { bestDepth = d; best = Vector3.zero; best[i] = a.center[i] >= b.center[i] ? d : -d; }
            }
            return best;
        }

        // A controller is stopped by colliders, other controllers sideways (upright capsules); not by kinematic bodies
        // (animated parts, which cannot move aside here).
        internal static CollisionFlags PushOut(CharacterController cc)
        {
            CollisionFlags flags = CollisionFlags.None;
            Transform root = cc.transform.root;
            foreach (Collider o in Colliders())
            {
                if (o == cc || o.transform.IsChildOf(root) || (o.attachedRigidbody != null && o.attachedRigidbody.isKinematic)) continue;
                flags |= Separate(cc, null, o.bounds, o is CharacterController);
            }
            return flags;
        }

        static bool RayBox(Collider c, Ray ray, float max, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Bounds b = c.bounds;
            float tmin = 0, tmax = max;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i], lo = b.min[i], hi = b.max[i];
                if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return false; continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            hit = new RaycastHit { collider = c, distance = tmin };
            return true;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
        {
            Ray ray = new Ray(origin, direction);
            hit = new RaycastHit();
            bool found = false;
            foreach (Collider c in Colliders())
            {
                // As in Unity, a ray does not hit a collider it starts inside.
                if (c.bounds.Contains(ray.origin)) continue;
                RaycastHit h;
                if (RayBox(c, ray, distance, out h) && (!found || h.distance < hit.distance)) { hit = h; found = true; }
            }
            return found;
        }
    }
}
