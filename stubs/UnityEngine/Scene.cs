// Stand-in for the Unity engine's scene: objects, components and the frame loop that calls the
// scripts' Awake, OnEnable, Start, Update, OnDisable and OnDestroy. A plain stand-in that lets the
// game's scripts run, not the engine: nothing is rendered.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string mName = "";
        internal bool destroyed;

        public virtual string name { get { return mName; } set { mName = value; } }

        public static Object Instantiate (Object original)
        {
            return Instantiate(original, null, null);
        }

        public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
        {
            return Instantiate(original, (Vector3?)position, rotation);
        }

        static GameObject Instantiate (Object original, Vector3? position, Quaternion? rotation)
        {
            // Unity can clone any Object, a component included; here anything but a GameObject
            // fails this cast.
            GameObject source = (GameObject)original;
            GameObject copy;
            if (source.build != null)
            {
                copy = source.build();
                copy.name = source.name + "(Clone)";
            }
            else
            {
                // Unity copies every component and child of the original; with no builder, this
                // clone gets only the name and tag.
                copy = new GameObject(source.name + "(Clone)");
                copy.tag = source.tag;
            }
            if (position != null) copy.transform.position = position.Value;
            if (rotation != null) copy.transform.rotation = rotation.Value;
            // A prefab is built inactive, so that its fields are filled before its Awake.
            copy.SetActive(true);
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy (Object obj)
        {
            Engine.doomed.Add(obj);
        }

        /// <summary>
        /// Unity also takes a component and keeps its GameObject; here any other Object fails the
        /// cast.
        /// </summary>
        public static void DontDestroyOnLoad (Object target)
        {
            ((GameObject)target).transform.root.gameObject.kept = true;
        }

        /// <summary>As in Unity, a destroyed object equals null.</summary>
        public static bool operator == (Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator != (Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals (object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode ()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly Func<GameObject> build;
        internal bool kept;
        public string tag = "Untagged";
        public int layer;

        /// <summary>Joins the scene as an active root object.</summary>
        public GameObject (string name) : this(name, null)
        {
            Engine.roots.Add(this);
        }

        /// <summary>A prefab: an asset outside the scene that Instantiate builds afresh.</summary>
        internal GameObject (string name, Func<GameObject> build)
        {
            this.name = name;
            this.build = build;
            activeSelf = true;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
        }

        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive (bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Engine.SetLive(this, value);
        }

        public T AddComponent<T> () where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent (Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            components.Add(component);
            if (activeInHierarchy) component.SetLive(true);
            return component;
        }

        public T GetComponent<T> ()
        {
            foreach (Component c in components)
            {
                if (c is T) return (T)(object)c;
            }
            return default(T);
        }

        public T GetComponentInChildren<T> ()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T> ()
        {
            List<T> found = new List<T>();
            // Unity's GetComponentInChildren and GetComponentsInChildren skip inactive objects
            // unless asked; here inactive ones are searched too.
            foreach (GameObject g in Engine.Tree(this, false))
            {
                foreach (Component c in g.components)
                {
                    if (c is T) found.Add((T)(object)c);
                }
            }
            return found.ToArray();
        }

        /// <summary>The first active object with that tag, else null.</summary>
        public static GameObject FindGameObjectWithTag (string tag)
        {
            foreach (GameObject root in Engine.roots.ToArray())
            {
                foreach (GameObject g in Engine.Tree(root, true))
                {
                    // A tag that is not defined gives null here, unlike Unity, which throws for
                    // it.
                    if (g.tag == tag) return g;
                }
            }
            return null;
        }

        /// <summary>Calls the method, whatever its visibility, on each component that has it.</summary>
        public void SendMessage (string methodName, object value = null)
        {
            // Unity logs an error when no component has the method; here nothing happens.
            foreach (Component c in components.ToArray())
            {
                MethodInfo method = Engine.FindMethod(c.GetType(), methodName, value == null ? 0 : 1);
                if (method != null) Engine.Call(c, method, value == null ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T> ()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T> ()
        {
            return owner.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T> ()
        {
            return owner.GetComponentsInChildren<T>();
        }

        internal void SetLive (bool live)
        {
            if (live && !awoken)
            {
                awoken = true;
                Engine.Send(this, "Awake");
            }
            Behaviour behaviour = this as Behaviour;
            if (behaviour != null && behaviour.enabled && awoken) Engine.Send(this, live ? "OnEnable" : "OnDisable");
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// In Unity, changing enabled calls OnEnable or OnDisable; this field calls neither, though
        /// Start and Update still check it.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the method, whatever its visibility, after that many seconds; dropped when the object is gone.</summary>
        public void Invoke (string methodName, float time)
        {
            Engine.Schedule(() => Engine.Send(this, methodName), time, this);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform mParent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Unity also applies the parent's rotation and scale; here only the parents' positions
            // are added.
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent == null ? value : value - mParent.position; }
        }

        /// <summary>
        /// Unity's world rotation combines the parents' rotations; here it is just the local
        /// rotation.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        /// <summary>Setting it moves the object under the new parent, keeping its place in the world.</summary>
        public Transform parent
        {
            get { return mParent; }
            set
            {
                Vector3 world = position;
                if (mParent == null) Engine.roots.Remove(owner); else mParent.children.Remove(this);
                mParent = value;
                if (mParent == null) Engine.roots.Add(owner); else mParent.children.Add(this);
                position = world;
            }
        }

        public Transform root { get { return mParent == null ? this : mParent.root; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild (int index)
        {
            return children[index];
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu (string menuName)
        {
        }
    }

    /// <summary>The frame loop, and the scene's root objects.</summary>
    internal static class Engine
    {
        public static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static string nextScene;
        static readonly List<Timer> timers = new List<Timer>();
        static double clock;

        class Timer
        {
            public double due;
            public Action action;
            public MonoBehaviour owner;
        }

        internal static void Schedule (Action action, float seconds, MonoBehaviour owner)
        {
            timers.Add(new Timer { due = clock + seconds, action = action, owner = owner });
        }

        /// <summary>Runs pending Starts, Updates, the timers that fall due, then the destroys and a scene load.</summary>
        public static void Frame (float deltaTime)
        {
            clock += deltaTime;
            Input.NextFrame();
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour b in live)
            {
                if (!b.started && !b.destroyed)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in live)
            {
                if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
            }
            List<Timer> due = timers.FindAll(t => t.due <= clock + 0.001);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Timer t in due)
            {
                timers.Remove(t);
                bool ownerGone = (object)t.owner != null && t.owner == null;
                if (!ownerGone) t.action();
            }
            while (doomed.Count > 0)
            {
                Object obj = doomed[0];
                doomed.RemoveAt(0);
                Kill(obj);
            }
            if (nextScene != null)
            {
                string scene = nextScene;
                nextScene = null;
                foreach (GameObject root in roots.ToArray())
                {
                    if (!root.kept) Kill(root);
                }
                Application.scenes[scene]();
            }
        }

        /// <summary>True while a component waits for its Start.</summary>
        public static bool Waiting ()
        {
            return Live().Exists(b => !b.started);
        }

        static List<MonoBehaviour> Live ()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
            {
                foreach (GameObject g in Tree(root, true))
                {
                    foreach (Component c in g.components)
                    {
                        MonoBehaviour b = c as MonoBehaviour;
                        if (b != null && b.enabled && b.awoken) live.Add(b);
                    }
                }
            }
            return live;
        }

        /// <summary>The object and everything under it, depth first; only the active ones when asked.</summary>
        internal static List<GameObject> Tree (GameObject top, bool activeOnly)
        {
            List<GameObject> all = new List<GameObject>();
            if (activeOnly && !top.activeSelf) return all;
            all.Add(top);
            foreach (Transform child in top.transform.children.ToArray())
            {
                all.AddRange(Tree(child.gameObject, activeOnly));
            }
            return all;
        }

        internal static void SetLive (GameObject g, bool live)
        {
            foreach (Component c in g.components.ToArray())
            {
                c.SetLive(live);
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) SetLive(child.gameObject, live);
            }
        }

        static void Kill (Object obj)
        {
            if (obj.destroyed) return;
            Component component = obj as Component;
            GameObject g = obj as GameObject;
            if (component != null)
            {
                if (component.gameObject.activeInHierarchy) component.SetLive(false);
                if (component.awoken) Send(component, "OnDestroy");
                component.gameObject.components.Remove(component);
                component.destroyed = true;
                return;
            }
            if (g.activeInHierarchy) SetLive(g, false);
            foreach (GameObject part in Tree(g, false))
            {
                foreach (Component c in part.components)
                {
                    if (c.awoken) Send(c, "OnDestroy");
                    c.destroyed = true;
                }
                part.destroyed = true;
            }
            if (g.transform.parent == null) roots.Remove(g); else g.transform.parent.children.Remove(g.transform);
        }

        internal static MethodInfo FindMethod (Type type, string name, int parameters)
        {
            for (; type != null; type = type.BaseType)
            {
                foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == parameters) return m;
                }
            }
            return null;
        }

        internal static void Send (Component target, string methodName)
        {
            MethodInfo method = FindMethod(target.GetType(), methodName, 0);
            if (method != null) Call(target, method, null);
        }

        /// <summary>As in Unity, an exception in a script is logged and the frame goes on.</summary>
        public static void Call (object target, MethodInfo method, object[] arguments)
        {
            try
            {
                method.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception: " + e.InnerException);
            }
        }
    }
}
