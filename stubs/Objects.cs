// Stand-in for the game engine (UnityEngine): objects, components, scripts and their messages, only the
// members that the game's scripts call. Not the engine: nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool alive => true;

        /// <summary>A destroyed object tests false.</summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && o.alive;

        public override string ToString() => name;

        /// <summary>Takes effect at the end of the frame, or t seconds later.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            // Only a GameObject is destroyed here; a component passed in is ignored, unlike Unity,
            // which removes that component from its object.
            if (obj is GameObject o) Engine.Doom(o, t);
        }

        /// <summary>Copies the object with its children and scripts into the scene; references to parts of the
        /// original point at the copy's own parts.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<object, object>();
            var copy = Clone(original, null, map);
            copy.name += "(Clone)";
            foreach (var p in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (var t = p.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        // Scripts copy their public fields, as the engine saves them; the engine's parts copy all.
                        if (t != typeof(MonoBehaviour) && (f.IsPublic || t.Namespace != null))
                            f.SetValue(p.Value, Mapped(f.GetValue(p.Key), map));
            Engine.Add(new[] { copy });
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Clone(GameObject o, Transform parent, Dictionary<object, object> map)
        {
            var c = new GameObject(o.name) { tag = o.tag, active = o.active };
            c.transform.SetParent(parent);
            c.transform.local = o.transform.local;
            c.transform.rotation = o.transform.rotation;
            map[o] = c;
            map[o.transform] = c.transform;
            foreach (var k in o.components.Skip(1)) map[k] = c.AddComponent(k.GetType());
            foreach (var child in o.transform.children) Clone(child.gameObject, c.transform, map);
            return c;
        }

        static object Mapped(object v, Dictionary<object, object> map)
        {
            if (v is Object[] a)
            {
                var n = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) n.SetValue(Mapped(a[i], map), i);
                return n;
            }
            return v != null && map.TryGetValue(v, out var m) ? m : v;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, gone, inScene;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
        }

        internal override bool alive => !gone;
        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Sends no OnEnable or OnDisable to the object's scripts, unlike Unity; only a first Awake
        /// comes through Wake.
        /// </summary>
        public void SetActive(bool on)
        {
            if (active == on) return;
            active = on;
            if (!inScene) return;
            Engine.Report((on ? "shown " : "hidden ") + name);
            if (on) Engine.Wake(this);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject FindWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
        internal IEnumerable<MonoBehaviour> Scripts() => components.OfType<MonoBehaviour>();

        internal void Gone()
        {
            transform.SetParent(null);
            foreach (var o in Tree().ToList()) { o.gone = true; Engine.scene.Remove(o); }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool alive => gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// Includes components on inactive children, unlike Unity's GetComponentsInChildren, which
        /// leaves them out unless asked to include them.
        /// </summary>
        public T[] GetComponentsInChildren<T>() => gameObject.Tree().SelectMany(o => o.components.OfType<T>()).ToArray();
        public override string ToString() => $"{gameObject.name} ({GetType().Name})";
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
        readonly List<Call> calls = new List<Call>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        class Call { public string name; public double at; public float every; }

        /// <summary>Calls a message by name, as the engine does; a script's error is reported and play goes on.</summary>
        internal void Send(string message, params object[] args)
        {
            string key = GetType().Name + "." + message;
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(this, args); }
            catch (TargetInvocationException e) { Engine.Report($"error in {key}: {e.InnerException.Message}"); }
        }

        // Timers count scaled time: a time scale of 0 holds them.
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            calls.Add(new Call { name = methodName, at = Engine.time + time, every = repeatRate });
        public void CancelInvoke(string methodName) => calls.RemoveAll(c => c.name == methodName);

        internal void RunCalls()
        {
            foreach (var c in calls.Where(c => c.at <= Engine.time + 1e-6).ToList())
            {
                if (!calls.Contains(c) || gameObject.gone) continue;
                if (c.every > 0) c.at += c.every; else calls.Remove(c);
                Send(c.name);
            }
        }
    }

    public class Transform : Component
    {
        internal Vector3 local;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }
        public Transform root => parent == null ? this : parent.root;
        public Vector3 forward => rotation.look;

        /// <summary>Children keep their place relative to the parent; they don't turn with it.</summary>
        public Vector3 position
        {
            get => parent == null ? local : parent.position + local;
            set => local = parent == null ? value : value - parent.position;
        }

        /// <summary>Keeps the local place: the child goes where the parent is.</summary>
        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Matches only a direct child by its whole name, unlike Unity, where a name containing '/'
        /// is a path down the hierarchy.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

        public Vector3 TransformDirection(Vector3 v)
        {
            var right = Vector3.Cross(Vector3.up, forward);
            right = right.magnitude < 1e-6f ? Vector3.right : right.normalized;
            return right * v.x + Vector3.Cross(forward, right) * v.y + forward * v.z;
        }

        public void LookAt(Vector3 target)
        {
            var d = target - position;
            if (d.magnitude > 1e-6f) rotation = new Quaternion { look = d.normalized };
        }

        public void Translate(Vector3 translation) => position += TransformDirection(translation);
    }
}
