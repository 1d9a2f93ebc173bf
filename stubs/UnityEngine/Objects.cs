// Stand-in for the Unity engine, not Unity: objects and the components the game's scripts use.
// No hierarchy and no rotation: each object stands alone, facing the world's axes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal virtual bool Alive => !destroyed;
        public static implicit operator bool(Object o) => o != null && o.Alive;
        public static void Destroy(Object obj, float t = 0f) => Engine.destroyAt.Add((obj, Time.time + t));
    }

    public class GameObject : Object
    {
        public string name, tag = "Untagged";
        public int layer;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        // Awake, then OnEnable, as Unity does when a component is added.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake");
            Engine.Call(component, "OnEnable");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var component in components.ToList())
            {
                Engine.Call(component, value ? "OnEnable" : "OnDisable");
                if (!value && component is MonoBehaviour behaviour) behaviour.coroutines.Clear();
            }
        }

        // Calls the named method, private or not, on each component that has one.
        public void SendMessage(string methodName, object value)
        {
            // A component without the method is skipped silently here, whereas Unity's SendMessage
            // by default logs an error when no component on the object has it.
            foreach (var component in components.ToList()) Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Alive => !destroyed && gameObject;
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();
        public string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 right => Vector3.right;
        public Vector3 up => Vector3.up;
        public Vector3 forward => Vector3.forward;
        public void Translate(Vector3 translation) => position += translation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        // Runs to its first yield now; the engine resumes it on later frames.
        public void StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

        public void StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Engine.Call(this, methodName), methodName);

        public void StopCoroutine(string methodName) => coroutines.RemoveAll(c => c.name == methodName);

        void StartCoroutine(IEnumerator routine, string name)
        {
            var coroutine = new Coroutine { routine = routine, name = name };
            coroutines.Add(coroutine);
            Resume(coroutine);
        }

        internal void Resume(Coroutine coroutine)
        {
            coroutine.frame = Engine.frame;
            if (!coroutine.routine.MoveNext())
                coroutines.Remove(coroutine);
            else if (coroutine.routine.Current is WaitForSeconds wait)
                coroutine.until = Time.time + wait.seconds;
        }
    }

    internal class Coroutine
    {
        internal IEnumerator routine;
        internal string name;
        internal int frame;
        internal float until;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public Vector3 position { get => transform.position; set => transform.position = value; }

        // Pushes the velocity away from the point, weaker toward the radius; a radius of 0 has no falloff.
        public void AddExplosionForce(float force, Vector3 point, float radius, float upwardsModifier = 0f,
            ForceMode mode = ForceMode.Force)
        {
            // The mode and mass are ignored and the force is added straight to velocity, while
            // Unity's default Force mode applies it as a force scaled by mass and the time step.
            var away = position - point + new Vector3(0, upwardsModifier, 0);
            float falloff = radius > 0 ? 1 - away.magnitude / radius : 1;
            if (falloff > 0) velocity += away.normalized * (force * falloff);
        }

        /// <summary>
        /// Torque goes straight into angularVelocity whatever the mode, unlike Unity, where it acts
        /// as a force scaled by inertia.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += torque;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0f;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once set, while Unity's turns false when a non-looping system has
        /// finished.
        /// </summary>
        public void Play() => isPlaying = true;
    }
}
