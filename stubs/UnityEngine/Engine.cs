// Stand-in for the UnityEngine engine, which is not rebuilt: the loaded scene, its objects and
// components, coroutines and the frame that the host steps. Only what src/ calls and what the host
// needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's loop: the objects of the loaded scene and one frame at a time.
    /// </summary>
    public static class Engine
    {
        /// <summary>Builds each scene that LoadScene can load, by name; the host registers them.</summary>
        public static readonly Dictionary<string, Action> scenes = new();
        public static string sceneName;
        public static readonly List<GameObject> objects = new();

        internal static string nextScene;
        internal static readonly HashSet<GameObject> destroyed = new();
        internal static readonly List<Coroutine> coroutines = new();
        static HashSet<(Collider2D, Collider2D)> contacts = new();

        /// <summary>
        /// One frame: Start where due, Update, animation events, coroutines due, trigger contacts,
        /// then the frame's Destroy calls and a requested scene change.
        /// </summary>
        public static void Step(float deltaTime, IEnumerable<KeyCode> held)
        {
            LoadNext();
            Time.deltaTime = deltaTime;
            Time.elapsed += deltaTime;
            Input.Hold(held);

            var behaviours = Behaviours();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.gameObject.activeSelf))
            {
                Call(b, "Update");
            }
            foreach (var animator in Active().Select(o => o.GetComponent<Animator>()).Where(a => a != null))
            {
                animator.Tick();
            }
            // A wait that ends within rounding of this frame's time ends in this frame.
            foreach (var c in coroutines.Where(c => c.resumeAt <= Time.elapsed + 1e-4).ToList())
            {
                c.Resume();
            }

            var colliders = Active().Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].Overlaps(colliders[j]))
                    {
                        touching.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach (var (a, b) in touching.Except(contacts))
            {
                Send(a.gameObject, "OnTriggerEnter2D", b);
                Send(b.gameObject, "OnTriggerEnter2D", a);
            }
            contacts = touching;

            foreach (var o in destroyed.ToList())
            {
                Remove(o);
            }
            destroyed.Clear();
            LoadNext();
        }

        /// <summary>Sends a message to each script of the object that has a method of that name.</summary>
        internal static void Send(GameObject gameObject, string method, params object[] args)
        {
            foreach (var b in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Call(b, method, args);
            }
        }

        internal static object Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m == null ? null : m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static List<GameObject> Active() => objects.Where(o => o.activeSelf).ToList();

        static List<MonoBehaviour> Behaviours() => Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Remove(GameObject o)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => b.started))
            {
                Call(b, "OnDestroy");
            }
            objects.Remove(o);
            coroutines.RemoveAll(c => c.owner.gameObject == o);
        }

        static void LoadNext()
        {
            if (nextScene == null)
            {
                return;
            }
            foreach (var o in objects.ToList())
            {
                Remove(o);
            }
            contacts.Clear();
            destroyed.Clear();
            sceneName = nextScene;
            nextScene = null;
            Console.WriteLine("scene " + sceneName);
            scenes[sceneName]();
        }
    }

    public class Object
    {
        public string name;

        /// <summary>Takes the object out of the scene at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);

        /// <summary>A copy of the prefab, its components' field values with it, in the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            foreach (var c in original.components.Where(c => c is not Transform))
            {
                copy.components.Add(c.CopyTo(copy));
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new();

        /// <summary>A new object in the loaded scene; a prefab is kept out of it.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!prefab)
            {
                Engine.objects.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject gameObject)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = gameObject;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the named method to its first yield now, and on as its waits run out.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            var c = new Coroutine { owner = this, routine = (IEnumerator)Engine.Call(this, methodName) };
            Engine.coroutines.Add(c);
            c.Resume();
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;

        internal void Resume()
        {
            if (routine.MoveNext())
            {
                resumeAt = Time.elapsed + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            }
            else
            {
                Engine.coroutines.Remove(this);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>Degrees; only z is turned in 2D.</summary>
        public Vector3 eulerAngles;

        public Vector3 up => new Vector3(-MathF.Sin(Radians), MathF.Cos(Radians), 0);
        public Vector3 right => new Vector3(MathF.Cos(Radians), MathF.Sin(Radians), 0);
        float Radians => eulerAngles.z * MathF.PI / 180;

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) => Rotate(new Vector3(xAngle, yAngle, zAngle));
    }

    public enum Space { World, Self }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
