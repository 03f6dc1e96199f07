// Stand-in for the Unity engine, written from the scripts' calls: bodies, upright box colliders and their contacts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4 }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float gravityScale = 1, mass = 1;
        public RigidbodyConstraints2D constraints;
        /// <summary>
        /// A plain field here, while in Unity setting freezeRotation also changes constraints.
        /// </summary>
        public bool freezeRotation;
        public float rotation {
            get => transform.rotation.z;
            set => transform.rotation = Quaternion.Euler(0, 0, value);
        }
        /// <summary>
        /// Sets the angle at once, where Unity turns the body during the next physics step.
        /// </summary>
        public void MoveRotation(float angle) => rotation = angle;
        // One physics step of that force.
        public void AddForce(Vector2 force) => velocity += force / mass * 0.02f;
    }

    public class Collider2D : Behaviour {
        public bool isTrigger;
        public Vector2 offset;
        internal virtual Vector2 Size => Vector2.zero;
        // An upright box: the rotation is left out.
        public Bounds bounds {
            get {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position + new Vector3(offset.x * s.x, offset.y * s.y),
                    new Vector3(Size.x * System.Math.Abs(s.x), Size.y * System.Math.Abs(s.y)));
            }
        }
    }

    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size => size;
    }

    public struct ContactPoint2D {
        public Vector2 normal;
    }

    public class Collision2D {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;

        // The normal points from the other toward this one, along the axis of least overlap.
        internal Collision2D(Collider2D other, Collider2D self) {
            gameObject = other.gameObject;
            Bounds a = other.bounds, b = self.bounds;
            float dx = System.Math.Min(a.max.x, b.max.x) - System.Math.Max(a.min.x, b.min.x);
            float dy = System.Math.Min(a.max.y, b.max.y) - System.Math.Max(a.min.y, b.min.y);
            var normal = dy <= dx ? new Vector2(0, b.center.y >= a.center.y ? 1 : -1) : new Vector2(b.center.x >= a.center.x ? 1 : -1, 0);
            contacts = new[] { new ContactPoint2D { normal = normal } };
        }
    }

    public static class Physics2D {
        internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) {
            ignored.Add((collider1, collider2));
            ignored.Add((collider2, collider1));
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Host.Live().Where(o => (layerMask & 1 << o.layer) != 0).SelectMany(o => o.components.OfType<Collider2D>()).FirstOrDefault(c => {
                Bounds b = c.bounds;
                float x = System.Math.Clamp(point.x, b.min.x, b.max.x) - point.x, y = System.Math.Clamp(point.y, b.min.y, b.max.y) - point.y;
                return c.enabled && x * x + y * y <= radius * radius;
            });
    }
}
