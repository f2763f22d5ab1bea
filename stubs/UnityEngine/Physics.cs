// Stand-in for the Unity engine: colliders, rigidbodies and contacts. Nothing moves by physics; the
// engine's physics pass only finds the pairs that begin or stop overlapping.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
    }

    /// <summary>Upright: its box is 2 radius wide and deep and height tall (at least 2 radius).</summary>
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        public override Bounds bounds
        {
            get { return new Bounds(transform.position + center, new Vector3(2 * radius, height > 2 * radius ? height : 2 * radius, 2 * radius)); }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }
        public void AddRelativeTorque(Vector3 torque) { angularVelocity = angularVelocity + torque * 0.02f; }
    }

    public class Collision
    {
        public Collision(GameObject other, Vector3 relativeVelocity)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
        }
        public GameObject gameObject { get; }
        public Transform transform { get { return gameObject.transform; } }
        public Vector3 relativeVelocity { get; }
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return Engine.Overlapping(position, radius); }
    }
}
