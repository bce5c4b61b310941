// A plain stand-in for the Unity engine, not Unity: own code written from what the two scripts
// call, with no rendering, no real physics and no sound device. Engine is the engine's own part,
// which the example and the tests drive.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The loaded scene and its live objects, frames, and walking into a collider.</summary>
    public static class Engine
    {
        public static string Scene = "";
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>Each clip that AudioSource.Play played, in order.</summary>
        public static readonly List<AudioClip> Played = new List<AudioClip>();
        internal static KeyCode[] Keys = { };
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float wait)> routines =
            new List<(MonoBehaviour, IEnumerator, float)>();

        /// <summary>Makes the named scene the loaded one; the old scene's objects end.</summary>
        internal static void Load(string scene)
        {
            Objects.Clear();
            started.Clear();
            routines.Clear();
            Scene = scene;
        }

        /// <summary>
        /// One frame of the given length, with the keys pressed in it: Start once on each behaviour
        /// of an active object, then Update, then the coroutines go on.
        /// </summary>
        public static void Frame(float seconds, params KeyCode[] keys)
        {
            Keys = keys;
            Time.deltaTime = seconds * Time.timeScale;
            var behaviours = Objects.Where(o => o.activeSelf).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(started.Add))
            {
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(Live))
            {
                Call(behaviour, "Update");
            }
            foreach (var pending in routines.ToList())
            {
                routines.Remove(pending);
                if (Live(pending.owner))
                {
                    Step(pending.owner, pending.routine, pending.wait - Time.deltaTime);
                }
            }
            Keys = new KeyCode[0];
        }

        /// <summary>The object walks into the collider. Physics does not step while time is stopped.</summary>
        public static void Walk(GameObject mover, Collider into)
        {
            if (Time.timeScale > 0)
            {
                foreach (var behaviour in mover.components.OfType<MonoBehaviour>().ToList())
                {
                    Call(behaviour, "OnTriggerEnter", into);
                }
            }
        }

        /// <summary>A routine goes on once its wait is over; a WaitForSeconds sets its next wait.</summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine, float wait)
        {
            if (wait <= 0)
            {
                if (!routine.MoveNext())
                {
                    return;
                }
                wait = (routine.Current as WaitForSeconds)?.seconds ?? 0;
            }
            routines.Add((owner, routine, wait));
        }

        static bool Live(Component component) => Objects.Contains(component.gameObject);

        static void Call(MonoBehaviour behaviour, string method, params object[] args) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, args);
    }

    public class Object
    {
        public string name;

        /// <summary>A live copy named "name(Clone)". There is no rendering, so the place is not kept.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = original.Copy();
            copy.name += "(Clone)";
            return copy;
        }

        /// <summary>The object and its children leave the scene.</summary>
        public static void Destroy(Object obj)
        {
            var gameObject = (GameObject)obj;
            Engine.Objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform)
            {
                Destroy(child.gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new active object in the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal GameObject Copy()
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            foreach (var component in components.Where(c => c != transform))
            {
                copy.components.Add(component.CopyTo(copy));
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Copy().transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    /// <summary>Its foreach gives the object's direct children.</summary>
    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parent;

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine, 0);
    }
}
