// Stand-in for Unity's engine: objects, components and behaviours, with only the members the
// game's scripts call. No scenes are written; objects come into being when looked up (see GameObject.Find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        internal virtual bool IsDead => destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool deadA = a is null || a.IsDead, deadB = b is null || b.IsDead;
            return (deadA && deadB) || ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && IsDead;
        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original)
        {
            // A component or other non-GameObject comes back as the same instance here, unlike
            // Unity, which clones the component's whole GameObject and returns the copy's matching
            // component.
            return original is GameObject go ? go.Clone(null) : original;
        }

        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // Destroying a component queues its whole GameObject here, unlike Unity, which removes
            // only that component.
            if (!(go is null)) StandIn.destroyQueue.Add(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!(go is null)) go.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in StandIn.objects.ToArray())
                foreach (Component c in go.components)
                    if (c is T t && !c.IsDead) return t;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool asset;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform in this stub, unlike Unity, where only UI objects
            // carry one.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            StandIn.objects.Add(this);
        }

        // Returns the live object of that name (ignoring case; "parent/child" follows the path);
        // where there is none it makes one, standing in for the scene that is not written.
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            if (path.Length > 1)
            {
                GameObject parent = Find(string.Join("/", path.Take(path.Length - 1)));
                foreach (Transform child in parent.transform.children)
                    if (Same(child.gameObject.name, path[path.Length - 1])) return child.gameObject;
                GameObject made = new GameObject(path[path.Length - 1]);
                made.transform.SetParent(parent.transform);
                return made;
            }
            foreach (GameObject go in StandIn.objects)
                if (!go.destroyed && Same(go.name, name)) return go;
            return new GameObject(name);
        }

        static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour script && !asset)
            {
                // Filling null public fields with objects named after them is this stub's own
                // step; Unity sets no fields on AddComponent, though it calls Awake at once as
                // here.
                StandIn.FillInspectorFields(script);
                StandIn.Call(script, "Awake");
            }
            return c;
        }

        // Returns the object's T, adding one where it has none.
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        internal Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return AddComponent(type);
        }

        // The T on the object and its descendants, depth first in child order; where there are
        // fewer than ten, children carrying a T are added until there are ten.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(this, found);
            while (found.Count < 10)
            {
                GameObject child = new GameObject(typeof(T).Name + found.Count);
                child.transform.SetParent(transform);
                found.Add(child.AddComponent<T>());
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>()[0];

        static void Collect<T>(GameObject go, List<T> found) where T : Component
        {
            foreach (Component c in go.components)
                if (c is T t && !c.destroyed) found.Add(t);
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, found);
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(parent is null ? name + "(Clone)" : name);
            copy.transform.position = transform.position;
            copy.transform.localScale = transform.localScale;
            ((RectTransform)copy.transform).sizeDelta = ((RectTransform)transform).sizeDelta;
            if (!(parent is null)) copy.transform.SetParent(parent);
            foreach (Component c in components)
                if (!(c is Transform)) copy.components.Add(c.CopyFor(copy));
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Clone(copy.transform);
            if (parent is null)
                foreach (MonoBehaviour script in copy.GetComponentsAll<MonoBehaviour>())
                    StandIn.Call(script, "Awake");
            return copy;
        }

        internal IEnumerable<T> GetComponentsAll<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(this, found);
            return found;
        }

        internal string Path => transform.parent is null ? name : transform.parent.gameObject.Path + "/" + name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool IsDead => destroyed || gameObject.destroyed;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();

        internal Component CopyFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour script) script.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs the coroutine at once up to its first yield; the frame loop resumes it.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            StandIn.coroutines.Add(c);
            StandIn.Step(c);
            return c;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingOn;
        internal double resumeAt;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount => children.Count;
        /// <summary>
        /// Position is stored as given and not worked out from the parent, unlike Unity, where
        /// moving a parent moves its children.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
