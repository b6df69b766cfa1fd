// Stand-in for Unity's built-in components (not Unity). Physics and animation are not simulated:
// a Rigidbody keeps its velocity and sleep, an Animator its parameters, a NavMeshAgent its settings.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
    }

    public class Rigidbody : Component
    {
        bool sleeping;

        public Vector3 velocity { get; set; }

        public float mass { get; set; } = 1;

        /// <summary>
        /// An impulse adds force / mass to the velocity; a force is left to the physics step, which
        /// this stand-in does not run.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Impulse)
                velocity += force / mass;
        }

        public void Sleep()
        {
            velocity = Vector3.zero;
            sleeping = true;
        }

        public void WakeUp() => sleeping = false;

        public bool IsSleeping() => sleeping;
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// A contact as the engine reports it to OnCollisionEnter.
    /// </summary>
    public class Collision
    {
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        public void SetTrigger(string name) => bools[name] = true;

        public void ResetTrigger(string name) => bools[name] = false;

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
    }

    public class ParticleSystem : Component
    {
    }

    public class Camera : Behaviour
    {
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; set; }

        public float stoppingDistance { get; set; }

        public float speed { get; set; } = 3.5f;
    }
}
