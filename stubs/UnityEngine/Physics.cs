// Stand-in for the Unity engine (not Unity's code): physics is not simulated, only held; the host
// sets wheel rpm and ground hits and sends the trigger and collision messages.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity, centerOfMass;
        public float mass = 1f;
        public bool isKinematic;
        public RigidbodyConstraints constraints;

        /// <summary>Changes the velocity by force / mass over one step.</summary>
        public void AddForce(Vector3 force) => velocity += force / mass * Host.Step;
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, rpm;
        public WheelHit groundHit;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = groundHit;
            return true;
        }
    }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public readonly GameObject gameObject;
        public readonly ContactPoint[] contacts;

        public Collision(GameObject other, Vector3 point)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint { point = point } };
        }

        public Transform transform => gameObject.transform;
    }
}
