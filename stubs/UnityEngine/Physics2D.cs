// Stand-in for the Unity engine's 2D trigger colliders: plain own code, not the engine. Circles
// overlap by centre and scaled radius, polygons by their world axis-aligned box.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal virtual bool IsCircle => false;
        internal virtual (Vector2 min, Vector2 max) Box() => (transform.position, transform.position);

        protected (Vector2, Vector2) BoxOf(IEnumerable<Vector2> points)
        {
            Vector2 min = new Vector2(float.MaxValue, float.MaxValue), max = new Vector2(float.MinValue, float.MinValue);
            foreach (Vector2 p in points)
            {
                Vector3 w = transform.TransformPoint(p);
                min = new Vector2(Mathf.Min(min.x, w.x), Mathf.Min(min.y, w.y));
                max = new Vector2(Mathf.Max(max.x, w.x), Mathf.Max(max.y, w.y));
            }
            return (min, max);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override bool IsCircle => true;
        internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
        internal override (Vector2 min, Vector2 max) Box()
        {
            Vector2 c = transform.position, r = new Vector2(WorldRadius, WorldRadius);
            return (c - r, c + r);
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
        /// <summary>
        /// Overlap tests use only this world-space bounding box of the points, so a rotated or
        /// concave polygon counts as touching wherever its box does, unlike Unity, which tests the
        /// actual polygon shape.
        /// </summary>
        internal override (Vector2 min, Vector2 max) Box() => BoxOf(points);
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            List<Collider2D> all = new List<Collider2D>();
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy) foreach (Component c in go.components) if (c is Collider2D col && Live(col)) all.Add(col);
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                string message = contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Send(a, b, message);
                Send(b, a, message);
            }
            // Pairs that drop out of the set get no OnTriggerExit2D here, unlike Unity, which
            // sends it when a trigger contact ends.
            contacts = now;
        }

        static bool Live(Collider2D c) => c.enabled && c.gameObject.activeInHierarchy && !Engine.Pending(c);

        static void Send(Collider2D to, Collider2D other, string message)
        {
            if (!Live(to) || !Live(other)) return;
            foreach (Component c in to.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && mb.isActiveAndEnabled) Engine.Call(mb, message, other);
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                return ((Vector2)ca.transform.position - (Vector2)cb.transform.position).magnitude <= ca.WorldRadius + cb.WorldRadius;
            if (b is CircleCollider2D) (a, b) = (b, a);
            (Vector2 min, Vector2 max) box = b.Box();
            if (a is CircleCollider2D c)
            {
                Vector2 p = c.transform.position;
                Vector2 q = new Vector2(Mathf.Clamp(p.x, box.min.x, box.max.x), Mathf.Clamp(p.y, box.min.y, box.max.y));
                return (p - q).magnitude <= c.WorldRadius;
            }
            (Vector2 min, Vector2 max) other = a.Box();
            return other.min.x <= box.max.x && box.min.x <= other.max.x && other.min.y <= box.max.y && box.min.y <= other.max.y;
        }
    }
}
