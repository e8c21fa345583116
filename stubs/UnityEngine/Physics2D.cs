// A stand-in for the Unity engine: 2D bodies and box colliders, with gravity, vertical push-out and trigger entries.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool isKinematic;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;

        internal virtual Vector2 Extent
        {
            get { return Vector2.zero; }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2 Extent
        {
            get { return size; }
        }
    }

    public static class Physics2D
    {
        const float Slack = 0.001f;

        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Every collider in the scene that overlaps the box.
        /// </summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle)
        {
            // The angle argument is ignored and each collider counts as an unrotated box of its
            // size at its position, unlike Unity, which rotates the query box and scales colliders
            // with their transforms.
            return Live<Collider2D>().Where(c => Overlap(c, point.x, point.y, size)).ToArray();
        }

        static T[] Live<T>() where T : Component
        {
            return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        static bool Overlap(Collider2D collider, float x, float y, Vector2 size)
        {
            Vector3 centre = collider.transform.position;
            return System.Math.Abs(centre.x - x) < (collider.Extent.x + size.x) / 2 - Slack
                && System.Math.Abs(centre.y - y) < (collider.Extent.y + size.y) / 2 - Slack;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            return a.gameObject != b.gameObject && Overlap(a, b.transform.position.x, b.transform.position.y, b.Extent);
        }

        /// <summary>
        /// One physics step: gravity, motion, solid bodies pushed out vertically, then trigger entries.
        /// </summary>
        internal static void Simulate()
        {
            Rigidbody2D[] bodies = Live<Rigidbody2D>();
            foreach (Rigidbody2D body in bodies)
            {
                if (!body.isKinematic)
                {
                    body.velocity.y -= 9.81f * body.gravityScale * Engine.Step;
                }
                body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0f) * Engine.Step;
            }
            Collider2D[] colliders = Live<Collider2D>();
            foreach (Rigidbody2D body in bodies)
            {
                Collider2D own = body.GetComponent<Collider2D>();
                if (body.isKinematic || own == null || own.isTrigger)
                {
                    continue;
                }
                foreach (Collider2D other in colliders)
                {
                    if (!other.isTrigger && Overlap(own, other))
                    {
                        Vector3 position = body.transform.position;
                        float otherY = other.transform.position.y;
                        float reach = (own.Extent.y + other.Extent.y) / 2;
                        // Overlaps are resolved only along y, above or below the other collider,
                        // unlike Unity, which can push bodies out sideways.
                        position.y = position.y > otherY ? otherY + reach : otherY - reach;
                        body.transform.position = position;
                        body.velocity.y = 0f;
                    }
                }
            }
            bool[] bodied = colliders.Select(c => c.GetComponent<Rigidbody2D>() != null).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && (bodied[i] || bodied[j]) && Overlap(a, b))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            // Only entries are sent, while Unity also sends OnTriggerStay2D and
                            // OnTriggerExit2D.
                            Engine.SendAll(a.gameObject, "OnTriggerEnter2D", b);
                            Engine.SendAll(b.gameObject, "OnTriggerEnter2D", a);
                        }
                    }
                }
            }
            touching = now;
        }
    }
}
