// Stand-in for the Unity engine (not Unity itself): colliders are spheres about the transform's
// position, the ground is the plane y = 0, and what would be seen or heard is printed.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual float Radius => 0f;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override float Radius => radius;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;

        internal override float Radius => radius;

        public bool isGrounded { get; private set; }

        /// <summary>Moves the transform; a move that would go below the ground stands on it.</summary>
        public void Move(Vector3 motion)
        {
            var next = transform.position + motion;
            isGrounded = next.y <= 0f;
            if (isGrounded)
                next.y = 0f;
            transform.position = next;
        }
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

        /// <summary>A pinhole camera on a screen of 800 x 600.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float perPixel = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2f) / 300f;
            return new Ray(transform.position, transform.rotation * new Vector3((pos.x - 400f) * perPixel, (pos.y - 300f) * perPixel, 1f));
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;

        public void SetTrigger(string name) => Engine.Print($"Animator {this.name}: trigger {name}");
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Engine.Print("Sound: " + name);
    }
}
