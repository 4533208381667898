// Stand-in for the Unity engine, not Unity itself: the built-in components that the scripts use.
// Nothing is drawn or heard; each keeps the values that the scripts set and read.

namespace UnityEngine
{
    /// <summary>Holds velocity and isKinematic; there are no forces.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    /// <summary>A trigger with a reach: two active colliders within the sum of their radii touch.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Camera : Component { }

    public class AudioSource : Component
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.AI
{
    /// <summary>No navmesh: the agent walks straight toward its destination at its speed.</summary>
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        bool hasDestination;

        public Vector3 destination { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        internal override void Tick(float deltaTime)
        {
            if (hasDestination)
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * deltaTime);
        }
    }
}
