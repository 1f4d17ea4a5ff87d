// Stand-in for the Unity engine's objects, components, transforms and the frame that the host runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();

        public static void DontDestroyOnLoad(Object target) => kept.Add(target as GameObject ?? ((Component)target).gameObject);

        /// <summary>
        /// Only the source object's own components are copied, each as a shallow copy, whereas
        /// Unity's Instantiate also clones the children.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1)) copy.Add(c.Clone());
            return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
        }
    }

    public class GameObject : Object
    {
        /// <summary>Every object of the loaded scenes, children included.</summary>
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform => (Transform)components[0];

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Add(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (Type t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
            scene.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; in Unity, activating an object also runs OnEnable and any
        /// Awake it has not yet had.
        /// </summary>
        public void SetActive(bool value) => active = value;

        /// <summary>
        /// A name containing "/" is matched whole here, while Unity walks it as a path.
        /// </summary>
        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            // Awake runs at once here, even on an inactive object, whereas Unity waits until the
            // object is first active.
            Frame.Call(c, "Awake");
            return c;
        }

        public Component AddComponent(Type type) => Add((Component)Activator.CreateInstance(type));
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !active) return new T[0];
            return GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool started;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        internal Component Clone()
        {
            var c = (Component)MemberwiseClone();
            c.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform root => parent == null ? this : parent.root;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

        /// <summary>
        /// Only position and rotation are kept here; Unity also keeps the world scale by adjusting
        /// localScale.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = p;
            rotation = r;
        }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
        }

        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
    }

    public class RectTransform : Transform { }

    /// <summary>The host's frame: Start once, then Update on active behaviours; rigidbodies move by their velocity.</summary>
    public static class Frame
    {
        public static void Run()
        {
            var live = GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            var behaviours = live.OfType<Behaviour>().Where(b => b.enabled).ToList();
            foreach (Behaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            // Here a body only moves by its velocity, while Unity's default rigidbody also falls
            // under gravity and collides.
            foreach (Rigidbody body in live.OfType<Rigidbody>()) body.transform.position += body.velocity * Time.deltaTime;
            foreach (Behaviour b in behaviours) Call(b, "Update");
            Input.down.Clear();
        }

        internal static void Call(Component c, string method) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
