// Plain stand-in for the Unity engine: Object, GameObject, Component, Transform, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal readonly int id = ++nextId;
        internal bool destroyed;
        string _name;

        public virtual string name { get => _name; set => _name = value; }

        static bool IsNull(Object o) => o is null || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => id;
        /// <summary>
        /// The type appears by its short name here; Unity writes the namespace-qualified name, such
        /// as "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object obj)
        {
            if (obj && !PlayerLoop.pendingDestroy.Contains(obj)) PlayerLoop.pendingDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var t = (target as GameObject ?? (target as Component)?.gameObject)?.transform;
            if (t is null) return;
            while (t.parentT is not null) t = t.parentT;
            t.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Clone(original, null, t => { t.position = position; t.rotation = rotation; });

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, null);

        static T Clone<T>(T original, Transform parent, Action<Transform> place) where T : Object
        {
            var src = original as GameObject ?? (original as Component)?.gameObject
                      ?? throw new ArgumentException("Instantiate needs a GameObject or a Component");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = CloneTree(src, parent, map);
            var pairs = map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList();
            // Fields of every access are copied, serializable or not, unlike Unity, whose
            // Instantiate copies only serialized fields (public or marked SerializeField) and
            // leaves the others as the new instance's own initialisers set them.
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            root.name = src.name + "(Clone)";
            place?.Invoke(root.transform);
            PlayerLoop.RefreshTree(root);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject o, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(o.name) { tag = o.tag, self = o.self };
            g.transform.localPos = o.transform.localPos;
            g.transform.localRot = o.transform.localRot;
            if (parent is not null) { g.transform.parentT = parent; parent.children.Add(g.transform); }
            map[o] = g;
            map[o.transform] = g.transform;
            foreach (var c in o.components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var child in o.transform.children) CloneTree(child.gameObject, g.transform, map);
            return g;
        }

        // Copies every field below Component/Object; engine bookkeeping lives in those two and is skipped.
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(from);
                    // Library containers other than arrays and lists (dictionaries, sets) keep the clone's own fresh instance.
                    if (v != null && !v.GetType().IsValueType && v.GetType().Assembly == typeof(object).Assembly
                        && !(v is string || v is Array || v is Delegate || IsList(v.GetType()))) continue;
                    f.SetValue(to, CloneValue(v, map));
                }
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static object CloneValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v is Delegate || v.GetType().IsValueType) return v;
            if (map.TryGetValue(v, out var mapped)) return mapped;
            if (v is YieldInstruction) return null;
            if (v is Object) return v;
            var t = v.GetType();
            if (v is Array a && a.Rank == 1)
            {
                if (t.GetElementType().IsValueType) return a.Clone();
                var n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CloneValue(a.GetValue(i), map), i);
                return n;
            }
            if (IsList(t))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) n.Add(CloneValue(e, map));
                return n;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
            {
                var n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                    ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
                map[v] = n;
                CopyFields(v, n, map);
                return n;
            }
            return v;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true, keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when a tag is not
        /// defined in its tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && !destroyed && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (self == value) return;
            self = value;
            PlayerLoop.RefreshTree(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            PlayerLoop.Refresh(c);
            return c;
        }

        // Calls the method on every component that has it (any access), as Unity does for messages.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            // A message that no component answers is dropped silently here; Unity's default
            // RequireReceiver option logs an error for it.
            foreach (var c in components.ToArray()) PlayerLoop.Call(c, methodName, new[] { value });
        }

        /// <summary>
        /// The name is matched whole here; Unity's Find treats a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => PlayerLoop.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var g in child.gameObject.Tree()) yield return g;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, isOn;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Inactive parents are searched too here, unlike Unity, whose default call only looks on
        /// active game objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t is not null; t = t.parentT)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>() =>
            gameObject.Tree().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).Where(c => !c.destroyed).OfType<T>().ToArray();
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;

        internal Transform() { }

        public Vector3 position
        {
            // Parent scale plays no part here, unlike Unity, where a parent's scale stretches a
            // child's world position.
            get => parentT is null ? localPos : parentT.position + parentT.rotation * localPos;
            set => localPos = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
        }

        public Quaternion rotation
        {
            get => parentT is null ? localRot : parentT.rotation * localRot;
            set => localRot = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Transform parent { get => parentT; set => SetParent(value); }

        public void SetParent(Transform parent)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parentT?.children.Remove(this);
            parentT = parent;
            parent?.children.Add(this);
            position = pos;
            rotation = rot;
            PlayerLoop.RefreshTree(gameObject);
        }

        public int GetSiblingIndex() => parentT is not null
            ? parentT.children.IndexOf(this)
            : PlayerLoop.objects.Where(g => g.transform.parentT is null).ToList().IndexOf(gameObject);

        public void Translate(Vector3 translation) => position += translation;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }
}
