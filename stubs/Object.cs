// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform).
// Unity cannot run here: this is a plain version of the members the game's scripts call, nothing more.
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
        internal bool doomed;
        private string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        private static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b) { return Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b); }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !Gone(o); }

        public override bool Equals(object other) { return other is Object o && this == o; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            if (obj)
            {
                obj.doomed = true;
                Host.doomed.Add(obj);
            }
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = source.CopyTree(copies, null);
            foreach (var pair in copies)
            {
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, copies);
            }
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Wake();
            return (T)copies[original];
        }

        public static T[] FindObjectsOfType<T>()
        {
            return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            // Every instance field declared below Behaviour is copied, private ones included;
            // arrays are rebuilt, but lists and other objects stay shared with the source, whereas
            // Unity's Instantiate copies only serialized fields and gives the clone its own
            // serialized lists.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), copies));
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o && copies.TryGetValue(o, out Object copy)) return copy;
            if (value is Array a)
            {
                Array copied = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copied.SetValue(Remap(a.GetValue(i), copies), i);
                return copied;
            }
            return value;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        internal bool Doomed { get { return doomed || (transform.parent != null && transform.parent.gameObject.Doomed); } }

        /// <summary>
        /// Activation only triggers Awake here; this stub never calls OnEnable or OnDisable, which
        /// Unity calls when an object becomes active or inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Host.Wake();
        }

        public static GameObject Find(string name)
        {
            return Host.FindAll(name).FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.FieldType == typeof(string) && f.GetValue(component) == null) f.SetValue(component, "");
                if (f.FieldType.IsArray && f.GetValue(component) == null) f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
            Attach(component);
            Host.Wake();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m == null) continue;
                received = true;
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour b) Host.behaviours.Add(b);
        }

        internal GameObject CopyTree(Dictionary<Object, Object> copies, Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1))
            {
                var made = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(made);
                copies[c] = made;
            }
            foreach (Transform child in transform) child.gameObject.CopyTree(copies, copy.transform);
            return copy;
        }

        /// <summary>
        /// Objects are removed with no OnDestroy call, unlike Unity, which sends OnDestroy to their
        /// scripts.
        /// </summary>
        internal void Kill()
        {
            foreach (Transform child in transform) child.gameObject.Kill();
            transform.parent?.children.Remove(transform);
            foreach (Component c in components) c.Kill(false);
            destroyed = true;
            Host.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

        internal void Kill(bool detach)
        {
            destroyed = true;
            if (detach) gameObject.components.Remove(this);
            if (this is MonoBehaviour b) Host.behaviours.Remove(b);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public static void print(object message) { Console.WriteLine(message); }

        internal bool Alive { get { return !destroyed && !doomed && !gameObject.Doomed && gameObject.activeInHierarchy; } }

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// World position is the parent's position plus localPosition, ignoring the parent's
        /// rotation and scale, which Unity applies.
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 keep = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        /// <summary>
        /// Translate adds straight to localPosition, whereas Unity's Translate moves along the
        /// object's own rotated axes by default.
        /// </summary>
        public void Translate(Vector3 translation) { localPosition += translation; }

        /// <summary>
        /// Rotate only changes localEulerAngles and leaves rotation untouched, while in Unity both
        /// are views of one rotation.
        /// </summary>
        public void Rotate(Vector3 eulers) { localEulerAngles += eulers; }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }
}
