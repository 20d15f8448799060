// Stands in for Unity's physics. Not Unity: axis-aligned boxes, velocities that move bodies, floors
// that bodies land on, trigger messages, rays and sphere overlaps; no solver.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>The world box that holds this box, as placed, turned and scaled.</summary>
        internal (Vector3 min, Vector3 max) Bounds(Vector3 shift = default)
        {
            var r = transform.rotation;
            var half = Vector3.Scale(size, transform.lossyScale) * 0.5f;
            var c = transform.position + shift + r * Vector3.Scale(center, transform.lossyScale);
            var h = Vector3.Abs(r * new Vector3(half.x, 0, 0)) + Vector3.Abs(r * new Vector3(0, half.y, 0)) + Vector3.Abs(r * new Vector3(0, 0, half.z));
            return (c - h, c + h);
        }
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        internal bool grounded;

        /// <summary>Pushes away from the centre, falling to zero at the radius (mass 1, one step of force).</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            var away = transform.position - explosionPosition;
            if (away.magnitude < explosionRadius)
                velocity += away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius) * Time.fixedDeltaTime);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        const float friction = 0.6f;
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            ignored.Clear();
            contacts.Clear();
        }

        /// <summary>Keeps two layers apart, as a project's collision matrix does.</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((layer1, layer2));
            ignored.Add((layer2, layer1));
        }

        static List<Collider> Colliders() => Engine.Active().SelectMany(g => g.components.OfType<Collider>()).ToList();

        static GameObject Root(Collider c)
        {
            var t = c.transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject;
        }

        static bool Meet(Collider a, Collider b) => Root(a) != Root(b) && !ignored.Contains((a.gameObject.layer, b.gameObject.layer));

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
            a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;

        /// <summary>Moves each body by its velocity, lands it on solids below, then sends trigger messages.</summary>
        internal static void Step()
        {
            var colliders = Colliders();
            var solids = colliders.Where(c => !c.isTrigger).ToList();
            foreach (var rb in Engine.Active().SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                var v = rb.velocity;
                if (rb.useGravity) v += gravity * Time.fixedDeltaTime;
                var flat = new Vector3(v.x, 0, v.z);
                float slowing = friction * -gravity.y * Time.fixedDeltaTime;
                if (rb.grounded) flat = flat.magnitude <= slowing ? Vector3.zero : flat - flat.normalized * slowing;
                v = new Vector3(flat.x, v.y, flat.z);
                var d = v * Time.fixedDeltaTime;
                rb.grounded = false;
                if (d.y <= 0)
                    foreach (var own in solids.Where(s => s.gameObject == rb.gameObject))
                    {
                        var b = own.Bounds(new Vector3(d.x, 0, d.z));
                        foreach (var floor in solids.Where(s => Meet(own, s)))
                        {
                            var f = floor.Bounds();
                            if (b.min.x < f.max.x && f.min.x < b.max.x && b.min.z < f.max.z && f.min.z < b.max.z
                                && b.min.y >= f.max.y - 0.01f && b.min.y + d.y <= f.max.y)
                            {
                                d.y = System.Math.Max(d.y, f.max.y - b.min.y);
                                rb.grounded = true;
                            }
                        }
                    }
                if (rb.grounded && v.y < 0) v.y = 0;
                rb.velocity = v;
                // Sideways motion is never checked against other solids, so bodies pass through
                // walls here, unlike Unity, where colliders stop a body from every side.
                rb.transform.position += d;
            }

            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = colliders[i].isTrigger ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]);
                    // No Rigidbody is needed on either side here, unlike Unity, where a trigger
                    // message needs a Rigidbody on at least one of the two objects.
                    if (!a.isTrigger || !Meet(a, b) || !Overlap(a.Bounds(), b.Bounds())) continue;
                    now.Add((a, b));
                    if (!contacts.Contains((a, b))) entered.Add((a, b));
                }
            var left = contacts.Where(p => !now.Contains(p) && colliders.Contains(p.Item1) && colliders.Contains(p.Item2)).ToList();
            contacts = now;
            // The trigger hears of the contact first, then the other collider.
            foreach (var (a, b) in entered) Tell("OnTriggerEnter", a, b);
            foreach (var (a, b) in left) Tell("OnTriggerExit", a, b);
        }

        static void Tell(string message, Collider a, Collider b)
        {
            foreach (var (to, other) in new[] { (a, b), (b, a) })
                if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) Engine.SendMessage(to.gameObject, message, other);
        }

        /// <summary>The nearest collider along the ray, leaving out those that hold its origin.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.PositiveInfinity;
            // Every layer is tested here, whereas Unity's default mask leaves out the Ignore
            // Raycast layer.
            foreach (var c in Colliders())
            {
                var (min, max) = c.Bounds();
                float near = 0, far = float.PositiveInfinity;
                bool inside = true, missed = false;
                for (int k = 0; k < 3 && !missed; k++)
                {
                    float o = ray.origin[k], dir = ray.direction[k];
                    inside &= o > min[k] && o < max[k];
                    if (System.Math.Abs(dir) < 1e-6f) { missed = o <= min[k] || o >= max[k]; continue; }
                    float t1 = (min[k] - o) / dir, t2 = (max[k] - o) / dir;
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                    missed = near > far;
                }
                if (inside || missed || near >= best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = c };
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
            Colliders().Where(c =>
            {
                var (min, max) = c.Bounds();
                var closest = new Vector3(System.Math.Clamp(position.x, min.x, max.x), System.Math.Clamp(position.y, min.y, max.y), System.Math.Clamp(position.z, min.z, max.z));
                return (layerMask & (1 << c.gameObject.layer)) != 0 && Vector3.Distance(closest, position) <= radius;
            }).ToArray();
    }
}
