// Stand-in for the Unity engine (UnityEngine): plain box physics. Every enabled collider is an
// axis-aligned box at its transform's world position, sized by its world scale (x its size).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 localSize { get { return Vector3.one; } }

        internal Vector3 half
        {
            get
            {
                Vector3 s = Vector3.Scale(transform.lossyScale, localSize);
                return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) * 0.5f;
            }
        }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.rigidbody) return t.rigidbody;
                return null;
            }
        }

        internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy && !gameObject.isPrefab; } }

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            Vector3 h = half + other.half;
            return Mathf.Abs(d.x) <= h.x && Mathf.Abs(d.y) <= h.y && Mathf.Abs(d.z) <= h.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 localSize { get { return size; } }
    }

    public class MeshCollider : Collider
    {
        /// <summary>
        /// sharedMesh is never read: the collider is a unit box under its transform's scale, unlike
        /// Unity, which collides against the mesh.
        /// </summary>
        public Mesh sharedMesh;
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;

        /// <summary>Moves by the motion and lands on the top of a solid box below.</summary>
        public void Move(Vector3 motion)
        {
            // Unity's Move returns collision flags and stops at walls and ceilings. Here only
            // downward or level motion is stopped, by a box top, and isGrounded is a writable
            // field rather than a read-only property.
            Vector3 from = transform.position;
            Vector3 to = from + motion;
            Vector3 h = half;
            isGrounded = false;
            float landing = float.NegativeInfinity;
            if (motion.y <= 0f)
            {
                foreach (Collider c in Physics.Colliders())
                {
                    if (c.isTrigger || Owns(c.transform)) continue;
                    Vector3 p = c.transform.position;
                    Vector3 ch = c.half;
                    float top = p.y + ch.y;
                    if (Mathf.Abs(to.x - p.x) < h.x + ch.x && Mathf.Abs(to.z - p.z) < h.z + ch.z
                        && top <= from.y - h.y + 0.01f && top >= to.y - h.y && top > landing)
                        landing = top;
                }
            }
            if (landing > float.NegativeInfinity)
            {
                to.y = landing + h.y;
                isGrounded = true;
            }
            transform.position = to;
        }

        bool Owns(Transform t)
        {
            for (; t != null; t = t.parent)
                if (t == transform) return true;
            return false;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;

        public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public struct RaycastHit
    {
        /// <summary>
        /// Carries only the collider, unlike Unity's hit, which also gives point, normal and
        /// distance.
        /// </summary>
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collision
    {
        internal Collision(Collider other) { collider = other; }
        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<long> ignored = new HashSet<long>();
        static Dictionary<long, KeyValuePair<Collider, Collider>> touching = new Dictionary<long, KeyValuePair<Collider, Collider>>();

        static long Key(Collider a, Collider b) { return a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id; }

        public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
        {
            if (ignore) ignored.Add(Key(a, b));
            else ignored.Remove(Key(a, b));
        }

        internal static List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in Engine.objects)
                foreach (Component c in go.components)
                    if (c is Collider col && col.Live) list.Add(col);
            return list;
        }

        /// <summary>One physics step: bodies move, then trigger and collision messages.</summary>
        internal static void Simulate()
        {
            float dt = Time.deltaTime;
            foreach (GameObject go in Engine.objects.ToArray())
            {
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (!body || body.isKinematic || !go.activeInHierarchy) continue;
                if (body.useGravity) body.velocity += gravity * dt;
                // Bodies are not pushed apart, so overlaps only send messages, unlike Unity, which
                // resolves contacts.
                go.transform.position += body.velocity * dt;
            }
            List<Collider> colliders = Colliders();
            List<Rigidbody> bodies = colliders.ConvertAll(c => c.attachedRigidbody);
            Dictionary<long, KeyValuePair<Collider, Collider>> now = new Dictionary<long, KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = bodies[i], rb = bodies[j];
                    if (a.gameObject == b.gameObject || (ra && ra == rb) || ignored.Contains(Key(a, b))) continue;
                    // Trigger pairs pass with no Rigidbody on either side, unlike Unity, which
                    // sends trigger messages only when one side has a Rigidbody or a
                    // CharacterController.
                    if (!a.isTrigger && !b.isTrigger && !ra && !rb) continue;
                    if (!a.Overlaps(b)) continue;
                    long key = Key(a, b);
                    now[key] = new KeyValuePair<Collider, Collider>(a, b);
                    Send(a, b, touching.ContainsKey(key) ? "Stay" : "Enter");
                }
            }
            foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> pair in touching)
                if (!now.ContainsKey(pair.Key) && pair.Value.Key.Live && pair.Value.Value.Live)
                    Send(pair.Value.Key, pair.Value.Value, "Exit");
            touching = now;
        }

        static void Send(Collider a, Collider b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.SendMessage("OnTrigger" + phase, b);
                b.gameObject.SendMessage("OnTrigger" + phase, a);
            }
            else
            {
                a.gameObject.SendMessage("OnCollision" + phase, new Collision(b));
                b.gameObject.SendMessage("OnCollision" + phase, new Collision(a));
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float enter = Enter(ray, c);
                if (enter > 0f && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            return Raycast(new Ray(start, end - start), out hitInfo, Vector3.Distance(start, end), layerMask);
        }

        // Distance along the ray to where it enters the box; 0 or less when it starts inside or misses.
        static float Enter(Ray ray, Collider c)
        {
            Vector3 min = c.transform.position - c.half, max = c.transform.position + c.half;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
                float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
                float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
                float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                if (Mathf.Abs(d) < 1e-8f)
                {
                    if (o < lo || o > hi) return -1f;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            return near <= far ? near : -1f;
        }

        internal static void Reset()
        {
            ignored.Clear();
            touching.Clear();
        }
    }
}
