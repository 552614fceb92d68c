// Stand-in for the Unity engine: colliders on simple shapes, overlap and ray queries, triggers, particle collisions, the top-down Camera, NavMeshAgent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // A plain Collider is a unit box; shapes are axis-aligned, scaled by lossyScale, rotation ignored.
    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] bool m_IsTrigger;
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public bool isTrigger { get => m_IsTrigger; set => m_IsTrigger = value; }

        // radius >= 0: a sphere; otherwise a box of half extents "half".
        internal virtual void Shape(out Vector3 centre, out Vector3 half, out float radius)
        {
            centre = transform.position;
            half = Abs(transform.lossyScale) * 0.5f;
            radius = -1f;
        }
        internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
    }

    public class SphereCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;
        public Vector3 center { get => m_Center; set => m_Center = value; }
        public float radius { get => m_Radius; set => m_Radius = value; }
        internal override void Shape(out Vector3 centre, out Vector3 half, out float r)
        {
            Vector3 s = Abs(transform.lossyScale);
            centre = transform.position + Vector3.Scale(m_Center, transform.lossyScale);
            r = m_Radius * Math.Max(s.x, Math.Max(s.y, s.z));
            half = new Vector3(r, r, r);
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;
        public Vector3 center { get => m_Center; set => m_Center = value; }
        public Vector3 size { get => m_Size; set => m_Size = value; }
        internal override void Shape(out Vector3 centre, out Vector3 half, out float r)
        {
            centre = transform.position + Vector3.Scale(m_Center, transform.lossyScale);
            half = Abs(Vector3.Scale(m_Size, transform.lossyScale)) * 0.5f;
            r = -1f;
        }
    }

    // A looping emitter that plays while its object is active: its particles fly along the object's forward up to m_Length,
    // spreading by m_Angle degrees, and hit the colliders of the m_CollidesWith layers (not triggers) in that cone.
    public class ParticleSystem : Component
    {
        [SerializeField] float m_Length = 10f;
        [SerializeField] float m_Angle = 30f;
        [SerializeField] int m_CollidesWith = -1;

        internal bool Reaches(Vector3 centre, float radius)
        {
            Vector3 d = centre - transform.position, f = transform.rotation * Vector3.forward;
            float along = Vector3.Dot(d, f);
            if (along < -radius || along > m_Length + radius) return false;
            float side = (d - f * along).magnitude;
            return side <= Math.Max(along, 0f) * (float)Math.Tan(m_Angle * Math.PI / 180) + radius;
        }
        internal int mask => m_CollidesWith;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// The empty body applies no force, unlike Unity, which pushes the body away from
        /// explosionPosition with a force that falls off over explosionRadius.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f) { }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        /// <summary>
        /// Always the collider's own Transform here, whereas Unity gives the Transform of the
        /// attached Rigidbody when the hit collider has one.
        /// </summary>
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        struct Body
        {
            public Collider c;
            public Vector3 centre, half;
            public float radius;
            public Body(Collider c) { this.c = c; c.Shape(out centre, out half, out radius); }
        }

        static List<Body> Bodies(int layerMask)
        {
            List<Body> r = new List<Body>();
            foreach (Collider c in World.colliders.ToArray())
                if (!c.destroyed && c.enabled && World.Visible(c.gameObject) && (layerMask & (1 << c.gameObject.layer)) != 0) r.Add(new Body(c));
            return r;
        }

        static bool Overlap(Body a, Body b)
        {
            if (a.radius >= 0 && b.radius >= 0) return (a.centre - b.centre).sqrMagnitude <= (a.radius + b.radius) * (a.radius + b.radius);
            if (a.radius >= 0 || b.radius >= 0)
            {
                Body s = a.radius >= 0 ? a : b, x = a.radius >= 0 ? b : a;
                return SphereBox(s.centre, s.radius, x);
            }
            Vector3 d = Collider.Abs(a.centre - b.centre);
            return d.x <= a.half.x + b.half.x && d.y <= a.half.y + b.half.y && d.z <= a.half.z + b.half.z;
        }

        static bool SphereBox(Vector3 p, float r, Body box)
        {
            Vector3 lo = box.centre - box.half, hi = box.centre + box.half;
            Vector3 q = new Vector3(Mathf.Clamp(p.x, lo.x, hi.x), Mathf.Clamp(p.y, lo.y, hi.y), Mathf.Clamp(p.z, lo.z, hi.z));
            return (q - p).sqrMagnitude <= r * r;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) => OverlapSphere(position, radius, -1);
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> r = new List<Collider>();
            foreach (Body b in Bodies(layerMask))
                if (b.radius >= 0 ? (b.centre - position).sqrMagnitude <= (b.radius + radius) * (b.radius + radius) : SphereBox(position, radius, b)) r.Add(b.c);
            return r.ToArray();
        }

        // The nearest collider the ray enters (not those it starts inside), triggers included.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = float.PositiveInfinity;
            Vector3 o = ray.origin, d = ray.direction;
            foreach (Body b in Bodies(layerMask))
            {
                float t;
                if (b.radius >= 0)
                {
                    Vector3 m = o - b.centre;
                    float bb = Vector3.Dot(m, d), c = m.sqrMagnitude - b.radius * b.radius, disc = bb * bb - c;
                    if (c <= 0 || disc < 0) continue;
                    t = -bb - (float)Math.Sqrt(disc);
                }
                else
                {
                    float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
                    bool miss = false;
                    for (int i = 0; i < 3 && !miss; i++)
                    {
                        float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
                        float lo = (i == 0 ? b.centre.x - b.half.x : i == 1 ? b.centre.y - b.half.y : b.centre.z - b.half.z);
                        float hi = (i == 0 ? b.centre.x + b.half.x : i == 1 ? b.centre.y + b.half.y : b.centre.z + b.half.z);
                        if (Math.Abs(di) < 1e-9f) { miss = oi < lo || oi > hi; continue; }
                        float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
                        tmin = Math.Max(tmin, Math.Min(t1, t2));
                        tmax = Math.Min(tmax, Math.Max(t1, t2));
                    }
                    if (miss || tmax < tmin || tmin <= 0) continue;
                    t = tmin;
                }
                if (t >= 0 && t <= maxDistance && t < best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = b.c, distance = t, point = ray.GetPoint(t) };
                }
            }
            return best < float.PositiveInfinity;
        }

        // Trigger pairs overlapping after the last physics step, by collider ids.
        internal static readonly Dictionary<long, (Collider, Collider)> pairs = new Dictionary<long, (Collider, Collider)>();

        static bool Usable(Collider c) => !c.destroyed && c.enabled && c.gameObject.live;

        // Each frame after FixedUpdate: OnTriggerEnter for new overlapping pairs, OnTriggerExit for pairs that separated.
        // A collider that was disabled, deactivated or destroyed leaves its pairs without OnTriggerExit (as in Unity).
        internal static void Step()
        {
            List<Body> all = new List<Body>();
            foreach (Collider c in World.colliders.ToArray()) if (Usable(c)) all.Add(new Body(c));
            Dictionary<long, (Collider, Collider)> now = new Dictionary<long, (Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i].c, b = all[j].c;
                    // No Rigidbody is needed for a trigger pair here, unlike Unity, which sends
                    // trigger messages only when at least one of the two colliders has a Rigidbody
                    // attached.
                    if ((a.isTrigger || b.isTrigger) && !ReferenceEquals(a.gameObject, b.gameObject) && Overlap(all[i], all[j]))
                        now[a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id] = (a, b);
                }
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>(), left = new List<(Collider, Collider)>();
            foreach (KeyValuePair<long, (Collider, Collider)> p in now) if (!pairs.ContainsKey(p.Key)) entered.Add(p.Value);
            foreach (KeyValuePair<long, (Collider, Collider)> p in pairs)
                if (!now.ContainsKey(p.Key) && Usable(p.Value.Item1) && Usable(p.Value.Item2)) left.Add(p.Value);
            pairs.Clear();
            foreach (KeyValuePair<long, (Collider, Collider)> p in now) pairs.Add(p.Key, p.Value);
            foreach ((Collider a, Collider b) in entered)
            {
                if (Usable(a) && Usable(b)) World.SendToAll(a.gameObject, "OnTriggerEnter", b);
                if (Usable(a) && Usable(b)) World.SendToAll(b.gameObject, "OnTriggerEnter", a);
            }
            foreach ((Collider a, Collider b) in left)
            {
                World.SendToAll(a.gameObject, "OnTriggerExit", b);
                World.SendToAll(b.gameObject, "OnTriggerExit", a);
            }
            // Each step a playing particle system sends OnParticleCollision(other) for every collider its particles reach.
            foreach (ParticleSystem p in World.particles.ToArray())
            {
                if (p.destroyed || !p.gameObject.live) continue;
                foreach (Body x in Bodies(p.mask))
                    if (!x.c.isTrigger && x.c.gameObject.live && !ReferenceEquals(x.c.gameObject, p.gameObject) && p.Reaches(x.centre, x.radius >= 0 ? x.radius : x.half.magnitude))
                    {
                        World.SendToAll(p.gameObject, "OnParticleCollision", x.c.gameObject);
                        World.SendToAll(x.c.gameObject, "OnParticleCollision", p.gameObject);
                    }
            }
        }
    }

    // A camera looking straight down: the screen centre is the point under it.
    public class Camera : Behaviour
    {
        [SerializeField] float m_FieldOfView = 60f;
        public float fieldOfView { get => m_FieldOfView; set => m_FieldOfView = value; }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in World.objects.ToArray())
                    if (World.Visible(go) && go.CompareTag("MainCamera"))
                        foreach (Component c in go.components) if (c is Camera cam && cam.enabled) return cam;
                return null;
            }
        }

        float UnitsPerPixel() => 2f * transform.position.y * (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) / Screen.height;

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 c = transform.position;
            float k = UnitsPerPixel();
            // Every ray points straight down from the camera's height, so all rays are parallel,
            // unlike a Unity perspective camera, whose rays spread out from the camera according
            // to its rotation and field of view.
            return new Ray(new Vector3(c.x + (pos.x - Screen.width / 2f) * k, c.y, c.z + (pos.y - Screen.height / 2f) * k), Vector3.down);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float k = UnitsPerPixel();
            // The scale comes from the camera's height alone, not from the point's depth, so
            // points at any height land at the same pixel offset, whereas Unity's perspective
            // projection shrinks offsets with distance.
            return new Vector3(Screen.width / 2f + (position.x - c.x) / k, Screen.height / 2f + (position.z - c.z) / k, c.y - position.y);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        [SerializeField] float m_Speed = 3.5f;
        [SerializeField] float m_Acceleration = 8f;
        [SerializeField] float m_AngularSpeed = 120f;
        Vector3 m_Destination;
        bool m_HasPath;

        public float speed { get => m_Speed; set => m_Speed = value; }
        public float acceleration { get => m_Acceleration; set => m_Acceleration = value; }
        public float angularSpeed { get => m_AngularSpeed; set => m_AngularSpeed = value; }
        public bool isStopped { get; set; }
        public Vector3 destination { get => m_Destination; set => SetDestination(value); }
        public float remainingDistance => m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f;

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_HasPath = true;
            // Always true, with no path search, whereas Unity returns false when the destination
            // request fails.
            return true;
        }

        // Each frame before Update: straight towards the destination, facing where it goes.
        internal void Move(float dt)
        {
            if (!m_HasPath || isStopped) return;
            Vector3 p = transform.position;
            if (p == m_Destination) return;
            Vector3 flat = new Vector3(m_Destination.x - p.x, 0f, m_Destination.z - p.z);
            // acceleration and angularSpeed are never read: the agent faces its heading at once
            // and moves at full speed from the first frame, unlike Unity, which turns and speeds
            // up gradually.
            if (flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
            transform.position = Vector3.MoveTowards(p, m_Destination, m_Speed * dt);
        }
    }

    /// <summary>
    /// An empty class here: it neither blocks nor carves agents' paths as Unity's obstacle does.
    /// </summary>
    public class NavMeshObstacle : Behaviour { }
}
