// Stand-in for the Unity engine (not Unity's code): 2D colliders, overlap tests and contact messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        internal Vector2 Center
        {
            get { return transform.position; }
        }

        internal Vector2 Scale
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector2(Math.Abs(s.x), Math.Abs(s.y));
            }
        }

        // Closest point of the shape to p; the shape's extent beyond it is Radius.
        internal virtual Vector2 Closest(Vector2 p)
        {
            return Center;
        }

        internal virtual float Radius { get { return 0f; } }

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a = Closest(other.Center);
            Vector2 b = other.Closest(a);
            float r = Radius + other.Radius;
            Vector2 d = a - b;
            return d.x * d.x + d.y * d.y <= r * r + 1e-6f;
        }

        internal bool Touches(Vector2 point, float radius)
        {
            Vector2 d = Closest(point) - point;
            float r = radius + Radius;
            return d.x * d.x + d.y * d.y <= r * r + 1e-6f;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        Vector2 Half
        {
            get
            {
                Vector2 s = Scale;
                return new Vector2(size.x * s.x * 0.5f, size.y * s.y * 0.5f);
            }
        }

        /// <summary>
        /// The box here is always axis-aligned and ignores the transform's rotation, while Unity's
        /// BoxCollider2D turns with its transform.
        /// </summary>
        internal override Vector2 Closest(Vector2 p)
        {
            Vector2 c = Center, h = Half;
            return new Vector2(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y));
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override float Radius
        {
            get
            {
                Vector2 s = Scale;
                return radius * Math.Max(s.x, s.y);
            }
        }
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            var hits = new List<Collider2D>();
            foreach (Collider2D c in Engine.ActiveColliders())
            {
                if (c.Touches(point, radius))
                {
                    hits.Add(c);
                }
            }
            return hits.ToArray();
        }
    }

    internal static partial class Engine
    {
        internal sealed class Contact
        {
            public Collider2D a;
            public Collider2D b;
            public bool trigger;
        }

        internal static Dictionary<(long, long), Contact> contacts = new Dictionary<(long, long), Contact>();

        internal static List<Collider2D> ActiveColliders()
        {
            var list = new List<Collider2D>();
            foreach (Component c in components)
            {
                if (c is Collider2D col && !col.destroyed && col.enabled && IsRunning(col.gameObject))
                {
                    list.Add(col);
                }
            }
            return list;
        }

        static bool Usable(Collider2D c)
        {
            return !c.destroyed && c.enabled && IsRunning(c.gameObject);
        }

        internal static void Physics()
        {
            List<Collider2D> cols = ActiveColliders();
            var now = new Dictionary<(long, long), Contact>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    // No Rigidbody2D is required here, so two static colliders that overlap also
                    // get Enter, Stay and Exit messages. Unity sends these only when at least one
                    // of the pair has a Rigidbody2D.
                    if (a.gameObject == b.gameObject || !a.Overlaps(b))
                    {
                        continue;
                    }
                    var key = (a.id, b.id);
                    bool known = contacts.TryGetValue(key, out Contact c);
                    if (!known)
                    {
                        c = new Contact { a = a, b = b, trigger = a.isTrigger || b.isTrigger };
                    }
                    // A callback earlier in this pass may have switched one off.
                    if (!Usable(a) || !Usable(b))
                    {
                        continue;
                    }
                    now[key] = c;
                    ContactMessage(c, known ? "Stay" : "Enter");
                }
            }
            foreach (var old in contacts)
            {
                Contact c = old.Value;
                // Destroyed colliders leave silently; disabled or deactivated ones get Exit.
                if (!now.ContainsKey(old.Key) && !c.a.destroyed && !c.b.destroyed)
                {
                    ContactMessage(c, "Exit");
                }
            }
            contacts = now;
        }

        static void ContactMessage(Contact c, string phase)
        {
            if (c.trigger)
            {
                SendMessage(c.a.gameObject, "OnTrigger" + phase + "2D", c.b, false);
                SendMessage(c.b.gameObject, "OnTrigger" + phase + "2D", c.a, false);
            }
            else
            {
                SendMessage(c.a.gameObject, "OnCollision" + phase + "2D", new Collision2D(c.b), false);
                SendMessage(c.b.gameObject, "OnCollision" + phase + "2D", new Collision2D(c.a), false);
            }
        }
    }
}
