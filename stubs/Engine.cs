// Stand-in for the Unity engine (not rebuilt): its objects, components, hierarchy and frame loop,
// with only the members that the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        bool destroyed;
        public virtual string name { get; set; }

        internal virtual bool Alive => !destroyed;

        public static void Destroy(Object obj)
        {
            // The object is dead at once here, unlike Unity, which delays destruction to the end
            // of the frame. A destroyed component also stays in its object's list, and
            // GetComponent can still return it, though it tests false.
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children) Destroy(child.gameObject);
            }
        }

        public static implicit operator bool(Object obj) => !(obj is null) && obj.Alive;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; Unity would also call OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public Animation animation => GetComponent<Animation>();

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Only an exact name matches, unlike Unity, whose Find also takes a path with slashes. An
        /// undefined tag gives null from FindWithTag, where Unity throws.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindWithTag(string tag) => Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Alive => base.Alive && gameObject.Alive;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Animation animation => GetComponent<Animation>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
        public static void print(object message) => Engine.Print(message?.ToString());
    }

    /// <summary>
    /// Position, rotation and scale, local to the parent; world values are composed through the
    /// parents. Setting parent keeps the local values.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                // Setting parent keeps the local values, unlike Unity, which keeps the world
                // position.
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parent ? parent.TransformPoint(localPosition) : localPosition;
            set => localPosition = parent ? parent.InverseTransformPoint(value) : value;
        }

        public Quaternion rotation
        {
            get => parent ? parent.rotation * localRotation : localRotation;
            set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 point)
        {
            var inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parent ? parent.TransformPoint(inParent) : inParent;
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            var inParent = parent ? parent.InverseTransformPoint(point) : point;
            var unscaled = Quaternion.Inverse(localRotation) * (inParent - localPosition);
            return new Vector3(unscaled.x / localScale.x, unscaled.y / localScale.y, unscaled.z / localScale.z);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    /// <summary>
    /// The host's side of the engine: the scenes in build order, the objects of the loaded scene
    /// and the frame loop, which prints what the engine is asked to do.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        public static TextWriter Log = Console.Out;
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int loadedLevel;
        static int? pending;

        public static IEnumerable<GameObject> Objects => objects.Where(g => g);
        public static void Print(string line) => Log.WriteLine(line);
        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        internal static string SceneName(int index) => scenes[index].name;

        /// <summary>Clears the scenes, the world, the time and the stored prefs.</summary>
        public static void Reset()
        {
            scenes.Clear();
            objects.Clear();
            invokes.Clear();
            pending = null;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
            Input.SetMouseButton(false);
            Input.EndFrame();
            PlayerPrefs.DeleteAll();
        }

        internal static int IndexOf(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                Print($"error: Scene '{name}' couldn't be loaded because it has not been added to the build settings");
            }
            return index;
        }

        /// <summary>A scene the game loads is carried out at the end of the frame.</summary>
        internal static void Request(int index)
        {
            if (index >= 0) pending = index;
        }

        /// <summary>Destroys the scene's objects and builds the named one now.</summary>
        public static void Load(string name)
        {
            int index = IndexOf(name);
            if (index >= 0) Load(index);
        }

        static void Load(int index)
        {
            Print("engine: LoadLevel " + scenes[index].name);
            foreach (var g in objects) Object.Destroy(g);
            objects.Clear();
            invokes.Clear();
            loadedLevel = index;
            scenes[index].build();
        }

        /// <summary>
        /// One frame: Awake once on the scripts of active objects, Start once before their first
        /// Update, then Update, LateUpdate, the Invokes that are due, and a requested scene load.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            var scripts = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            // Awake runs on the next Frame here, unlike Unity, which calls it as the scene loads,
            // before any frame.
            foreach (var s in scripts.Where(s => !s.awoken && s.gameObject.activeInHierarchy))
            {
                s.awoken = true;
                Call(s, "Awake");
            }
            foreach (var s in scripts.Where(s => s.awoken && !s.started && Running(s)))
            {
                s.started = true;
                Call(s, "Start");
            }
            foreach (var s in scripts.Where(s => s.started && Running(s))) Call(s, "Update");
            foreach (var s in scripts.Where(s => s.started && Running(s))) Call(s, "LateUpdate");
            foreach (var due in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (due.target) Call(due.target, due.method);
            }
            Input.EndFrame();
            if (pending is int next)
            {
                pending = null;
                Load(next);
            }
        }

        static bool Running(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy;

        /// <summary>Calls a script's message by name; what it throws is printed and the frame goes on.</summary>
        static void Call(MonoBehaviour script, string method)
        {
            var key = (script.GetType(), method);
            if (!methods.TryGetValue(key, out var info))
            {
                methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                info?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Print($"exception in {key.Item1.Name}.{method}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }
    }
}
