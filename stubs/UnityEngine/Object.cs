// Stand-in for the Unity engine's object model (Object, GameObject, components and their lifecycle);
// Unity is not on these machines. Only what the game calls, in its simplest form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return this == (o as Object); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// MemberwiseClone copies every field, private and unserialized ones included, whereas
        /// Unity's Instantiate copies only serialized fields and leaves the rest at their defaults.
        /// </summary>
        internal virtual Object Clone() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj, float t = 0) { Host.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
        public static void DestroyImmediate(Object obj) { Host.Kill(obj); }
        public static void DontDestroyOnLoad(Object target) { (target as GameObject ?? ((Component)target).gameObject).keep = true; }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            return Host.live.Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object
        {
            return FindObjectsOfType<T>(includeInactive).FirstOrDefault();
        }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null, false); }

        /// <summary>
        /// Copies the whole tree and points every reference into the original tree at its copy.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            // Anything that is neither a GameObject nor a Component fails the cast here, while
            // Unity's Instantiate also copies other objects such as ScriptableObjects.
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(source, copies);
            foreach (Object o in copies.Values)
                o.Relink(copies);
            copy.name = source.name + "(Clone)";
            copy.transform.parentField = null;
            copy.transform.SetParent(parent, worldPositionStays);
            if (!(parent && parent.gameObject.isAsset)) {
                foreach (GameObject g in copies.Values.OfType<GameObject>()) {
                    g.isAsset = false;
                    Host.live.Add(g);
                }
                if (copy.activeInHierarchy)
                    Host.Switch(copy, true);
            }
            return (T)copies[original];
        }

        static GameObject Copy(GameObject g, Dictionary<Object, Object> copies)
        {
            var c = (GameObject)g.Clone();
            c.isAsset = true;
            copies[g] = c;
            foreach (Component x in g.components)
                copies[x] = x.Clone();
            foreach (Transform child in g.transform.children)
                Copy(child.gameObject, copies);
            return c;
        }

        void Relink(Dictionary<Object, Object> copies)
        {
            for (Type t = GetType(); t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    object v = f.GetValue(this);
                    // Every UnityEvent on a copy starts empty; Unity keeps the listeners set in
                    // the editor and drops only those added at run time.
                    if (v is UnityEvent)
                        f.SetValue(this, Activator.CreateInstance(v.GetType()));
                    else if (v is Array a) {
                        a = (Array)a.Clone();
                        for (int i = 0; i < a.Length; i++)
                            a.SetValue(Map(a.GetValue(i), copies), i);
                        f.SetValue(this, a);
                    } else if (v is IList l) {
                        var n = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in l)
                            n.Add(Map(e, copies));
                        f.SetValue(this, n);
                    } else
                        f.SetValue(this, Map(v, copies));
                }
        }

        static object Map(object v, Dictionary<Object, Object> copies)
        {
            Object copy;
            return v is Object o && copies.TryGetValue(o, out copy) ? copy : v;
        }
    }

    public sealed class GameObject : Object
    {
        public int layer;
        bool active = true;
        internal bool isAsset, keep;
        internal List<Component> components = new List<Component>();

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !isAsset && !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.live.Add(this);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                Host.Switch(this, !was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null)
                    AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour m)
                m.Wake();
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>()
        {
            // Inactive children are searched too, unlike Unity, whose parameterless
            // GetComponentsInChildren and GetComponentInChildren skip inactive objects.
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        /// <summary>
        /// Only a whole-name match on an active object counts; Unity's GameObject.Find also accepts
        /// a path such as "Parent/Child".
        /// </summary>
        public static GameObject Find(string name) { return Host.live.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls neither OnEnable nor OnDisable, whereas setting Unity's
        /// enabled property does.
        /// </summary>
        public bool enabled = true;
    }

    /// <summary>
    /// Awake, OnEnable, Start, Update, LateUpdate and OnDisable are found by name on the component's
    /// own class or its bases, as Unity does.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        internal override Object Clone()
        {
            var c = (MonoBehaviour)base.Clone();
            c.awoken = c.started = false;
            return c;
        }

        internal void Wake()
        {
            if (!awoken) {
                awoken = true;
                Call("Awake");
            }
            if (enabled)
                Call("OnEnable");
        }

        internal void Sleep()
        {
            if (awoken && enabled)
                Call("OnDisable");
        }

        internal void Call(string method)
        {
            MethodInfo m;
            if (!methods.TryGetValue((GetType(), method), out m)) {
                for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(GetType(), method)] = m;
            }
            if (m != null)
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Transform : Component
    {
        internal Transform parentField;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentField; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            // Parent scale is ignored; Unity's world position also applies the parents' scale.
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            bool was = gameObject.activeInHierarchy;
            if (parentField != null)
                parentField.children.Remove(this);
            parentField = parent;
            if (parent != null) {
                parent.children.Add(this);
                if (parent.gameObject.isAsset)
                    Host.MarkAsset(gameObject);
            }
            // Only position and rotation are kept; Unity also adjusts localScale to keep the world
            // scale.
            if (worldPositionStays) {
                position = p;
                rotation = r;
            }
            if (was != gameObject.activeInHierarchy)
                Host.Switch(gameObject, !was);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
