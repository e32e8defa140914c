// Stand-in for Unity's 2D physics, without contact simulation: a Rigidbody2D keeps a velocity that
// moves its object on fixed steps (no gravity); collisions come from the host (Host.Collide);
// overlap and raycast queries answer from the active colliders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        /// <summary>
        /// The velocity changes at once by force / mass * fixedDeltaTime, while Unity applies the
        /// force during the next physics step.
        /// </summary>
        public void AddForce(Vector2 force) { velocity += force / mass * Time.fixedDeltaTime; }
        /// <summary>
        /// The rotation is set on the transform straight away, while Unity moves the body to it
        /// during the next physics step.
        /// </summary>
        public void MoveRotation(float angle) { transform.rotation = Quaternion.Euler(0, 0, angle); }
    }

    /// <summary>A collider without a box: queries see only its position.</summary>
    public class Collider2D : Behaviour
    {
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

        internal virtual float Distance(Vector2 point) { return ((Vector2)transform.position - point).magnitude; }

        internal virtual bool Hit(Vector2 origin, Vector2 direction, float distance, out float at)
        {
            Vector2 to = (Vector2)transform.position - origin;
            at = to.x * direction.x + to.y * direction.y;
            return at >= 0 && at <= distance && (origin + direction * at - (Vector2)transform.position).magnitude < 0.01f;
        }
    }

    /// <summary>An axis-aligned box of size times the object's scale, centred on its position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        Vector2 Half { get { return new Vector2(System.Math.Abs(size.x * transform.localScale.x), System.Math.Abs(size.y * transform.localScale.y)) / 2; } }

        internal override float Distance(Vector2 point)
        {
            Vector2 d = point - (Vector2)transform.position;
            return new Vector2(System.Math.Max(System.Math.Abs(d.x) - Half.x, 0), System.Math.Max(System.Math.Abs(d.y) - Half.y, 0)).magnitude;
        }

        internal override bool Hit(Vector2 origin, Vector2 direction, float distance, out float at)
        {
            Vector2 c = transform.position;
            float near = 0, far = distance;
            float[] o = { origin.x - c.x, origin.y - c.y }, d = { direction.x, direction.y }, h = { Half.x, Half.y };
            for (int i = 0; i < 2; i++)
            {
                if (System.Math.Abs(d[i]) < 1e-6f)
                {
                    if (System.Math.Abs(o[i]) > h[i]) { at = 0; return false; }
                    continue;
                }
                float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            at = near;
            return near <= far;
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 point, normal;
    }

    /// <summary>Built by the host for a hit: the other object, its speed relative to this one, one contact.</summary>
    public class Collision2D
    {
        public GameObject gameObject { get; }
        /// <summary>
        /// Only the other object itself is searched, while Unity gives the rigidbody attached to
        /// the colliding collider, which may sit on a parent.
        /// </summary>
        public Rigidbody2D rigidbody { get { return gameObject.GetComponent<Rigidbody2D>(); } }
        public Transform transform { get { return gameObject.transform; } }
        public Vector2 relativeVelocity { get; }
        public ContactPoint2D[] contacts { get; }

        public Collision2D(GameObject other, Vector2 relativeVelocity, Vector2 point = default(Vector2), Vector2 normal = default(Vector2))
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
            contacts = new[] { new ContactPoint2D { point = point, normal = normal } };
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        internal static readonly List<KeyValuePair<Collider2D, Collider2D>> ignored = new List<KeyValuePair<Collider2D, Collider2D>>();

        static IEnumerable<Collider2D> Active(int layerMask)
        {
            return Host.Live<Collider2D>().Where(c => c.enabled && (1 << c.gameObject.layer & layerMask) != 0);
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            // All layers are searched, whereas Unity's default mask leaves out the Ignore Raycast
            // layer.
            return Active(~0).Where(c => c.Distance(point) <= radius).ToArray();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D best = new RaycastHit2D();
            float nearest = float.MaxValue, at;
            foreach (Collider2D c in Active(layerMask))
                if (c.Hit(origin, direction.normalized, distance, out at) && at < nearest)
                {
                    nearest = at;
                    best = new RaycastHit2D { collider = c, point = origin + direction.normalized * at };
                }
            return best;
        }

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            ignored.Add(new KeyValuePair<Collider2D, Collider2D>(collider1, collider2));
        }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class HingeJoint2D : Joint2D { }
    public class SpringJoint2D : Joint2D { }
}
