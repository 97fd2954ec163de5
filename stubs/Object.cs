// Stand-in for the Unity engine: objects, components, the life cycle and prefabs.
// Plain state and real bookkeeping only; no renderer. Members as the game's scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model on plain state: game objects hold a component list and join a
    /// shared registry in Host, while equality and truth treat destroyed objects as null. Cloning
    /// copies a hierarchy by reflection, and activation, destruction and coroutines are handed over
    /// to Host.
    /// </summary>
    public class HideInInspector : Attribute { }

    public class Object
    {
        [NonSerialized] internal bool destroyed;
        public virtual string name { get; set; }

        static bool Dead(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }

        /// <summary>Clones the object's hierarchy with its components; references into the original
        /// hierarchy point at the clone's counterparts.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = CloneTree(source, null, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields((Component)pair.Value, c, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Activate(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.activeSelf = source.activeSelf;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.rotation = source.transform.rotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.gameObject = go;
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children.ToList())
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component target, Component source, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool engineState = t.Assembly == typeof(Object).Assembly;
                    // Unlike Unity, this copy skips private fields of game scripts even when they
                    // are marked SerializeField. It also leaves a List or any other non-array
                    // object shared with the original instead of copying it.
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || (!f.IsPublic && !engineState)) continue;
                    f.SetValue(target, Remap(f.GetValue(source), map));
                }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Object o && map.TryGetValue(o, out object mapped)) return mapped;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj) Host.destroyQueue.Add((obj, Time.time + t));
        }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false) { Host.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
        }

        /// <summary>The active objects of that type, as an array of that element type.</summary>
        public static Object[] FindObjectsOfType(Type type, bool includeInactive = false)
        {
            var found = new List<Object>();
            foreach (GameObject go in Host.objects.ToList())
            {
                if (includeInactive ? Host.InPrefab(go) : !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                found.AddRange(go.components.Where(type.IsInstanceOfType));
            }
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool keep, isPrefab;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && !isPrefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            Host.Settle(this, was);
        }

        public T GetComponent<T>() { return (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed); }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy && !Host.building) Host.Activate(this);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Host.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } internal set { go = value; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                if (!was && value && go != null && go.activeInHierarchy && this is MonoBehaviour m) Host.Wake(m);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            Host.Step(co);
            if (!co.done) Host.coroutines.Add(co);
            return co;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float until;
        internal bool done;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        /// <summary>
        /// This is a plain world rotation, so children do not follow a parent's rotation, unlike in
        /// Unity.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            internal set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Only the parent's position is added, whereas Unity also applies the parent's
            // rotation and scale to localPosition.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        /// <summary>Moves under the new parent, keeping the world position.</summary>
        public void SetParent(Transform p)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            parent = p;
            position = world;
            Host.Settle(gameObject, was);
        }

        /// <summary>
        /// This finds only a direct child whose name matches exactly, whereas Unity's Find also
        /// accepts a path of names separated by slashes.
        /// </summary>
        public Transform FindChild(string childName) { return children.FirstOrDefault(c => c.name == childName); }
    }

    /// <summary>
    /// Unity's RectTransform takes the place of the Transform, but here it is a separate component
    /// beside it.
    /// </summary>
    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }
}
