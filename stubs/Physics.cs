// Stand-in for the engine's physics, plainly: colliders are world-axis-aligned boxes, bodies move by
// their velocity with no response and no gravity, and triggers and collisions send their messages.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Collider : Component {
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;
        /// <summary>
        /// Rotation and scale are ignored here, so the box stays aligned with the world axes. The
        /// engine turns and scales a BoxCollider with its transform.
        /// </summary>
        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;
        public Rigidbody attachedRigidbody {
            get { for (var t = transform; t != null; t = t.parent) { var r = t.gameObject.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
        }
    }
    public class BoxCollider : Collider {}
    /// <summary>
    /// Tested as the same box as any other collider, and convex is ignored; the engine tests
    /// against the mesh itself.
    /// </summary>
    public class MeshCollider : Collider { public bool convex; }

    public enum CollisionDetectionMode { Discrete, Continuous }

    public class Rigidbody : Component {
        public Vector3 velocity, angularVelocity;
        public CollisionDetectionMode collisionDetectionMode;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        /// <summary>
        /// Moves the body at once; the engine applies the move in the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => this.position = position;
    }

    public class Collision {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics {
        static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Clear() { ignored.Clear(); triggers.Clear(); contacts.Clear(); }

        public static void IgnoreCollision(Collider a, Collider b, bool ignore = true) {
            if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
            else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) =>
            Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);

        /// <summary>The nearest box on the mask's layers within the distance; a box that holds the origin is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) {
            hit = default;
            float best = float.MaxValue;
            foreach (var c in Colliders()) {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (Enter(ray, c.min, c.max) is float t && t <= maxDistance && t < best) {
                    best = t;
                    hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
                }
            }
            return hit.collider != null;
        }

        /// <summary>Where the ray enters the box, or null when it misses or starts inside.</summary>
        static float? Enter(Ray ray, Vector3 min, Vector3 max) {
            float near = float.MinValue, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++) {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return null; continue; }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? near : (float?)null;
        }

        static List<Collider> Colliders() {
            var list = new List<Collider>();
            foreach (var c in Engine.Eligible(false)) if (c is Collider col) list.Add(col);
            return list;
        }

        static bool Overlap(Collider a, Collider b) {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        /// <summary>Moves the bodies, then sends trigger and collision messages for the pairs that touch.</summary>
        internal static void Step(float dt) {
            foreach (var c in Engine.Eligible(false)) if (c is Rigidbody r) r.position += r.velocity * dt;
            var all = Colliders();
            var nowTriggers = new HashSet<(Collider, Collider)>();
            var nowContacts = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++) {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (a.gameObject == b.gameObject || (ra == null && rb == null) || ra == rb || !Overlap(a, b)) continue;
                    if (a.isTrigger || b.isTrigger) {
                        nowTriggers.Add((a, b));
                        Message(a, b, triggers.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
                    } else if (!ignored.Contains((a, b))) {
                        nowContacts.Add((a, b));
                        if (!contacts.Contains((a, b))) {
                            Engine.SendTo(a.gameObject, "OnCollisionEnter", true, new Collision { collider = b });
                            Engine.SendTo(b.gameObject, "OnCollisionEnter", true, new Collision { collider = a });
                        }
                    }
                }
            foreach (var pair in triggers) if (!nowTriggers.Contains(pair)) Message(pair.Item1, pair.Item2, "OnTriggerExit");
            triggers = nowTriggers; contacts = nowContacts;
        }

        static void Message(Collider a, Collider b, string method) {
            Engine.SendTo(a.gameObject, method, true, b);
            Engine.SendTo(b.gameObject, method, true, a);
        }
    }
}
