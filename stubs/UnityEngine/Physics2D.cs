// Stand-in for Unity's 2D physics: Rigidbody2D moved by its velocity, box colliders that report
// OnCollisionEnter2D to both objects when they start to overlap, Linecast and layer names.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size;

        /// <summary>
        /// Ignores any offset, scale or rotation, which Unity's collider bounds take in.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    // Added to an object with a sprite, it takes the sprite's size.
    public class BoxCollider2D : Collider2D
    {
        internal override void added()
        {
            SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
            if (renderer != null && renderer.sprite != null) size = renderer.sprite.size;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            return System.Array.IndexOf(Engine.layers, layerName);
        }
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // The nearest collider on the mask's layers that the segment from start to end crosses.
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (Collider2D c in Engine.all<Collider2D>(true))
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Bounds b = c.bounds;
                float enter = 0f, exit = 1f;
                if (!clip(start.x, end.x, b.min.x, b.max.x, ref enter, ref exit)) continue;
                if (!clip(start.y, end.y, b.min.y, b.max.y, ref enter, ref exit)) continue;
                if (enter < nearest)
                {
                    nearest = enter;
                    hit.collider = c;
                }
            }
            return hit;
        }

        // Narrows [enter, exit], the part of the segment inside the slab from min to max on one axis.
        static bool clip(float from, float to, float min, float max, ref float enter, ref float exit)
        {
            float d = to - from;
            if (d == 0f) return from >= min && from <= max;
            float t1 = (min - from) / d, t2 = (max - from) / d;
            enter = Mathf.Max(enter, Mathf.Min(t1, t2));
            exit = Mathf.Min(exit, Mathf.Max(t1, t2));
            return enter <= exit;
        }

        /// <summary>
        /// Bodies move by velocity alone, with no gravity, and overlapping bodies are never pushed
        /// apart. Any two overlapping colliders get OnCollisionEnter2D even without a Rigidbody2D,
        /// and no Stay or Exit message is sent; Unity applies gravity, resolves contacts and needs
        /// a Rigidbody2D for collision messages.
        /// </summary>
        internal static void step()
        {
            foreach (Rigidbody2D body in Engine.all<Rigidbody2D>(true))
                body.transform.position = body.transform.position + (Vector3)body.velocity * Time.fixedDeltaTime;
            List<Collider2D> colliders = Engine.all<Collider2D>(true);
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                    Bounds p = a.bounds, q = b.bounds;
                    bool overlap = p.min.x < q.max.x && q.min.x < p.max.x && p.min.y < q.max.y && q.min.y < p.max.y;
                    if (!overlap)
                        touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
        }
    }
}
