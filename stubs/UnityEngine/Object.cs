// A plain stand-in of the Unity engine, not the engine: objects, components and the player loop.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal static readonly List<(GameObject obj, double at)> dueDestroys = new List<(GameObject, double)>();

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Removes the object with its components after t seconds of game time, else at the end of the frame.</summary>
        public static void Destroy(GameObject obj, float t = 0f) => dueDestroys.Add((obj, Time.now + t));

        /// <summary>Loading a scene here unloads nothing, so every object is kept already.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>
        /// The rotation argument is ignored here, whereas Unity applies it to the clone. Fields are
        /// copied shallowly, while Unity copies serialized fields and points references within the
        /// original at the clone.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)c.MemberwiseClone();
                copy.started = false;
                clone.Add(copy);
            }
            return clone;
        }

        public static T[] FindObjectsOfType<T>() where T : Component =>
            GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        /// <summary>
        /// Unlike Unity, only the flag changes here: no OnEnable or OnDisable is called.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Call(c, "Awake");
            return c;
        }

        internal void Remove()
        {
            all.Remove(this);
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.activeSelf && g.tag == tag);

        /// <summary>Calls the method of that name, private ones included, on every component that has one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component takes does nothing here, while Unity's default logs an
            // error for it.
            foreach (var c in components.ToArray()) Call(c, methodName, value);
        }

        internal static void Call(Component c, string method, object value = null)
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }
    public class Transform : Component { public Vector3 position; }
    public class AudioSource : Behaviour { }
    public class Collider2D : Behaviour { }
    public class Rigidbody2D : Component { public Vector2 velocity; }

    /// <summary>Unity's default 2D camera: orthographic size 5 on an 800x600 screen.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>
        /// position.z is ignored here, whereas Unity's orthographic camera adds it to the camera's
        /// z.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3(c.x + (position.x - 400) * 10 / 600f, c.y + (position.y - 300) * 10 / 600f, c.z);
        }
    }

    /// <summary>The engine's part: runs frames for the host.</summary>
    public static class PlayerLoop
    {
        /// <summary>Runs one frame of the given length.</summary>
        public static void Run(float seconds)
        {
            var live = Object.FindObjectsOfType<Component>();
            foreach (var c in live.Where(c => !c.started))
            {
                c.started = true;
                GameObject.Call(c, "Start");
            }
            // Update runs before FixedUpdate, and FixedUpdate runs once per frame. Unity runs
            // FixedUpdate first, at its own fixed step, as many times as elapsed time requires.
            foreach (var c in live) GameObject.Call(c, "Update");
            if (Time.timeScale > 0)
                foreach (var c in live) GameObject.Call(c, "FixedUpdate");
            Time.now += seconds * Time.timeScale;
            Input.keysPressed.Clear();
            foreach (var due in Object.dueDestroys.Where(d => d.at <= Time.now).ToList())
            {
                Object.dueDestroys.Remove(due);
                due.obj.Remove();
            }
        }

        /// <summary>A clean start: no objects, time 0, no input, no scene loaded.</summary>
        public static void Reset()
        {
            GameObject.all.ToList().ForEach(g => g.Remove());
            Object.dueDestroys.Clear();
            Time.now = 0;
            Time.timeScale = 1;
            Input.mousePosition = default;
            Input.leftButtonHeld = false;
            Input.keysPressed.Clear();
            SceneManager.scenesLoaded.Clear();
            Application.quitRequested = false;
        }
    }
}
