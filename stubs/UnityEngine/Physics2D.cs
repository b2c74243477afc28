// Stand-in for the Unity engine's 2D physics, kept plain: bodies move by velocity and gravity,
// colliders are axis-aligned boxes, overlaps that begin send trigger or collision messages, and
// a body is pushed out of a collider that has no body.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
        Vector2? target;

        public Vector2 position
        {
            get { return transform.position; }
        }

        /// <summary>Puts the body there in the next physics step.</summary>
        public void MovePosition(Vector2 position)
        {
            target = position;
        }

        internal void Move(float dt)
        {
            if (target.HasValue)
            {
                transform.position = new Vector3(target.Value.x, target.Value.y, transform.position.z);
                target = null;
            }
            else
            {
                // Gravity here is a fixed 9.81 downward with no drag, unlike Unity, which applies
                // Physics2D.gravity scaled by each body's gravityScale.
                velocity.y -= 9.81f * dt;
                transform.position += (Vector3)velocity * dt;
            }
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 Size
        {
            get { return new Vector2(1f, 1f); }
        }

        internal Rigidbody2D body
        {
            get { return GetComponent<Rigidbody2D>(); }
        }

        // Size times the object's scale, at its position plus offset.
        internal void Bounds(out Vector2 min, out Vector2 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 center = transform.position + Vector3.Scale(scale, offset);
            float halfX = System.Math.Abs(Size.x * scale.x) / 2f;
            float halfY = System.Math.Abs(Size.y * scale.y) / 2f;
            min = new Vector2(center.x - halfX, center.y - halfY);
            max = new Vector2(center.x + halfX, center.y + halfY);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override Vector2 Size
        {
            get { return size; }
        }
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(0.5f, 1f);

        internal override Vector2 Size
        {
            get { return size; }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 Size
        {
            // Circles, and capsules likewise, collide here as boxes scaled per axis, while Unity
            // tests their true round shapes.
            get { return new Vector2(radius * 2f, radius * 2f); }
        }
    }

    public class Collision2D
    {
        public Collider2D collider;

        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public static class Physics2D
    {
        internal static HashSet<long> ignored = new HashSet<long>();
        internal static HashSet<KeyValuePair<Collider2D, Collider2D>> contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        /// <summary>
        /// Unity's overload takes a third ignore argument that can turn collision back on; here a
        /// pair of layers, once ignored, stays ignored.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add(Key(layer1, layer2));
            ignored.Add(Key(layer2, layer1));
        }

        static long Key(int a, int b)
        {
            return ((long)a << 32) | (uint)b;
        }

        static bool Takes(Collider2D c)
        {
            Rigidbody2D body = c.body;
            return c.enabled && c.gameObject.activeInHierarchy && (body == null || body.simulated);
        }

        internal static void Simulate(float dt)
        {
            foreach (GameObject go in Engine.objects.ToArray())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null && body.simulated && go.activeInHierarchy)
                {
                    body.Move(dt);
                }
            }
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in Engine.objects)
            {
                foreach (Component c in go.components)
                {
                    if (c is Collider2D col && Takes(col))
                    {
                        colliders.Add(col);
                    }
                }
            }
            HashSet<KeyValuePair<Collider2D, Collider2D>> now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            List<KeyValuePair<Collider2D, Collider2D>> began = new List<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    // Any two overlapping colliders report here even when neither has a
                    // Rigidbody2D, while Unity needs a body on at least one of them.
                    if (a.gameObject == b.gameObject || ignored.Contains(Key(a.gameObject.layer, b.gameObject.layer)) || !Overlap(a, b))
                    {
                        continue;
                    }
                    KeyValuePair<Collider2D, Collider2D> pair = new KeyValuePair<Collider2D, Collider2D>(a, b);
                    now.Add(pair);
                    if (!contacts.Contains(pair))
                    {
                        began.Add(pair);
                    }
                    if (!a.isTrigger && !b.isTrigger)
                    {
                        PushOut(a, b);
                        PushOut(b, a);
                    }
                }
            }
            // Only OnTriggerExit2D is sent here; Unity also sends OnCollisionExit2D and the Stay
            // messages.
            foreach (KeyValuePair<Collider2D, Collider2D> pair in contacts)
            {
                if (!now.Contains(pair) && (pair.Key.isTrigger || pair.Value.isTrigger) && !pair.Key.destroyed && !pair.Value.destroyed)
                {
                    Engine.SendTo(pair.Key.gameObject, "OnTriggerExit2D", pair.Value);
                    Engine.SendTo(pair.Value.gameObject, "OnTriggerExit2D", pair.Key);
                }
            }
            contacts = now;
            foreach (KeyValuePair<Collider2D, Collider2D> pair in began)
            {
                if (pair.Key.isTrigger || pair.Value.isTrigger)
                {
                    Engine.SendTo(pair.Key.gameObject, "OnTriggerEnter2D", pair.Value);
                    Engine.SendTo(pair.Value.gameObject, "OnTriggerEnter2D", pair.Key);
                }
                else
                {
                    Engine.SendTo(pair.Key.gameObject, "OnCollisionEnter2D", new Collision2D(pair.Value));
                    Engine.SendTo(pair.Value.gameObject, "OnCollisionEnter2D", new Collision2D(pair.Key));
                }
            }
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            a.Bounds(out Vector2 aMin, out Vector2 aMax);
            b.Bounds(out Vector2 bMin, out Vector2 bMax);
            return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y;
        }

        // A body leaves a collider that has no body along the shallowest axis, and its velocity
        // into that collider becomes 0.
        static void PushOut(Collider2D moving, Collider2D wall)
        {
            Rigidbody2D body = moving.body;
            // A body here is pushed only out of colliders that have no body, so two bodies pass
            // through each other, unlike Unity, which also separates dynamic bodies.
            if (body == null || wall.body != null)
            {
                return;
            }
            moving.Bounds(out Vector2 aMin, out Vector2 aMax);
            wall.Bounds(out Vector2 bMin, out Vector2 bMax);
            float overlapX = System.Math.Min(aMax.x, bMax.x) - System.Math.Max(aMin.x, bMin.x);
            float overlapY = System.Math.Min(aMax.y, bMax.y) - System.Math.Max(aMin.y, bMin.y);
            Vector3 p = moving.transform.position;
            if (overlapX < overlapY)
            {
                float dir = aMin.x + aMax.x < bMin.x + bMax.x ? -1f : 1f;
                moving.transform.position = new Vector3(p.x + dir * overlapX, p.y, p.z);
                if (body.velocity.x * dir < 0f)
                {
                    body.velocity.x = 0f;
                }
            }
            else
            {
                float dir = aMin.y + aMax.y < bMin.y + bMax.y ? -1f : 1f;
                moving.transform.position = new Vector3(p.x, p.y + dir * overlapY, p.z);
                if (body.velocity.y * dir < 0f)
                {
                    body.velocity.y = 0f;
                }
            }
        }
    }
}
