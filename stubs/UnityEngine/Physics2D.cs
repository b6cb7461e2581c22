// Stand-in for the Unity engine's colliders and 2D physics (UnityEngine.Collider, BoxCollider,
// Collider2D, BoxCollider2D, CircleCollider2D, PolygonCollider2D, Rigidbody2D, Collision2D): bodies
// move by velocity, gravity and drag each step; colliders meet by their bounds and get the trigger
// and collision messages. No bounce.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        protected abstract Vector2 LocalSize { get; }
        /// <summary>The world box this collider covers.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = LocalSize;
                return new Bounds(transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0),
                    new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
        public bool OverlapPoint(Vector2 point)
        {
            Bounds b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }
        internal Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        protected override Vector2 LocalSize => size;
    }
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        /// <summary>
        /// The circle is treated as the square box around it, so diagonal near-misses still count
        /// as touching, unlike Unity, which tests the true circle.
        /// </summary>
        protected override Vector2 LocalSize => new Vector2(radius * 2, radius * 2);
    }
    /// <summary>Covers its sprite's bounds, else a unit box.</summary>
    public class PolygonCollider2D : Collider2D
    {
        protected override Vector2 LocalSize
        {
            get
            {
                var sr = GetComponent<SpriteRenderer>();
                return sr && sr.sprite ? (Vector2)sr.sprite.bounds.size : Vector2.one;
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float drag;
        public float gravityScale = 1;
        public float mass = 1;
        public bool isKinematic;
        public void AddForce(Vector2 force) { velocity = velocity + force * (Engine.FrameTime / Math.Max(mass, 1e-4f)); }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
        public Rigidbody2D rigidbody => collider.attachedRigidbody;
    }

    /// <summary>The physics step the engine runs each frame.</summary>
    public static class Physics2D
    {
        public const float Gravity = 9.81f;
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            float dt = Time.deltaTime;
            var live = Engine.objects.Where(g => g && g.activeInHierarchy).ToList();
            foreach (var rb in live.SelectMany(g => g.GetComponents<Rigidbody2D>()))
            {
                if (!rb.isKinematic)
                {
                    rb.velocity = rb.velocity + new Vector2(0, -Gravity * rb.gravityScale * dt);
                    rb.velocity = rb.velocity * (1f / (1f + rb.drag * dt));
                }
                rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * dt);
                if (rb.angularVelocity != 0)
                {
                    Vector3 e = rb.transform.rotation.eulerAngles;
                    rb.transform.rotation = Quaternion.Euler(new Vector3(e.x, e.y, e.z + rb.angularVelocity * dt));
                }
            }

            var colliders = live.SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
            contacts.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
            var bodies = colliders.ToDictionary(c => c, c => c.attachedRigidbody);
            var events = new List<(Collider2D a, Collider2D b, bool enter)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = bodies[a], rb = bodies[b];
                    if ((ra == null && rb == null) || ra == rb) continue;
                    bool touching = Overlap(a.bounds, b.bounds);
                    if (touching && contacts.Add((a, b))) events.Add((a, b, true));
                    else if (!touching && contacts.Remove((a, b))) events.Add((a, b, false));
                }
            foreach (var (a, b, enter) in events)
            {
                if (!a || !b) continue;
                bool trigger = a.isTrigger || b.isTrigger;
                // Only enter messages go to solid colliders, never exit or stay, and the bodies
                // are not pushed apart; they pass through each other, unlike Unity, which resolves
                // the contact and sends OnCollisionExit2D and OnCollisionStay2D.
                if (!enter && !trigger) continue;
                string message = trigger ? (enter ? "OnTriggerEnter2D" : "OnTriggerExit2D") : "OnCollisionEnter2D";
                Deliver(a, message, trigger ? (object)b : new Collision2D { collider = b });
                Deliver(b, message, trigger ? (object)a : new Collision2D { collider = a });
            }
        }

        static void Deliver(Collider2D to, string message, object arg)
        {
            if (!to) return;
            to.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            var body = to.attachedRigidbody;
            if (body && body.gameObject != to.gameObject) body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }

        static bool Overlap(Bounds a, Bounds b) =>
            a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
    }
}
