// Stand-in for Unity's 2D physics (Rigidbody2D, Collider2D, Collision2D, Physics2D): bodies move by
// their velocity each fixed step, with no gravity, and the host reports contacts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool simulated = true;

        /// <summary>A body of mass 1: an impulse adds the force to the velocity, a force adds it over one step.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
    }

    public class CircleCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D
    {
        readonly List<Vector2[]> paths = new List<Vector2[]>();

        public int pathCount
        {
            get => paths.Count;
            set
            {
                while (paths.Count < value) { paths.Add(new Vector2[0]); }
                paths.RemoveRange(value, paths.Count - value);
            }
        }

        public void SetPath(int index, Vector2[] points) { paths[index] = points; }
        public Vector2[] GetPath(int index) => paths[index];
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Rigidbody2D rigidbody;
        public Transform transform;
    }

    public static class Physics2D
    {
        public static void SyncTransforms() { }

        /// <summary>
        /// The host's contact between two colliders for one fixed step: where either is a trigger,
        /// OnTriggerEnter2D on the step the contact begins and OnTriggerStay2D on every step, else
        /// OnCollisionEnter2D on the step it begins, to the behaviours of both objects. Nothing
        /// while either object is inactive or its body is not simulated.
        /// </summary>
        public static void Contact(Collider2D a, Collider2D b, bool begins)
        {
            if (!Live(a) || !Live(b)) { return; }
            bool trigger = a.isTrigger || b.isTrigger;
            Report(a, b, trigger, begins);
            Report(b, a, trigger, begins);
        }

        static bool Live(Collider2D c) =>
            c.gameObject.activeInHierarchy && (c.attachedRigidbody == null || c.attachedRigidbody.simulated);

        static void Report(Collider2D self, Collider2D other, bool trigger, bool begins)
        {
            var collision = new Collision2D { gameObject = other.gameObject, rigidbody = other.attachedRigidbody, transform = other.transform };
            foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (trigger)
                {
                    if (begins) { PlayerLoop.Send(b, "OnTriggerEnter2D", other); }
                    PlayerLoop.Send(b, "OnTriggerStay2D", other);
                }
                else if (begins)
                {
                    PlayerLoop.Send(b, "OnCollisionEnter2D", collision);
                }
            }
        }
    }
}
