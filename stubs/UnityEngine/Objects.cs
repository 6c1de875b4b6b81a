// A stand-in for the Unity engine (not Unity's code): objects, game objects, components and
// transforms. The scene is not written: every object a script looks up is created on the spot.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        string m_Name = string.Empty;

        public string name
        {
            get { return this is Component c && c.gameObject != null ? c.gameObject.name : m_Name; }
            set
            {
                if (this is Component c && c.gameObject != null) c.gameObject.name = value;
                else m_Name = value;
            }
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)instanceCopier.copy(original); }
    }

    //============================================
    public class GameObject : Object
    {
        readonly List<Component> m_Components = new List<Component>();
        bool m_Active = true;

        public GameObject(string name) : this(name, true) { }

        // inScene false: a prefab placeholder, not in the scene until instantiated.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            attach(new Transform());
            if (inScene) sceneStandIn.rootList.Add(this);
        }

        public Transform transform { get { return (Transform)m_Components[0]; } }

        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes here; Unity also runs OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) { m_Active = value; }

        internal List<Component> components { get { return m_Components; } }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T found) return found;
            // A missing concrete component is added and returned here, where Unity's GetComponent
            // returns null.
            if (typeof(T).IsAbstract || !typeof(Component).IsAssignableFrom(typeof(T))) return default(T);
            return (T)(object)AddComponent(typeof(T));
        }

        public bool TryGetComponent<T>(out T component)
        {
            foreach (Component c in m_Components)
            {
                if (c is T found)
                {
                    component = found;
                    return true;
                }
            }
            component = default(T);
            return false;
        }

        public Component AddComponent(Type componentType)
        {
            // No Awake or OnEnable runs here, while Unity calls them as it adds a component.
            return attach((Component)Activator.CreateInstance(componentType, true));
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component attach(Component c)
        {
            c.gameObjectRef = this;
            m_Components.Add(c);
            if (c is Camera cam && sceneStandIn.mainCamera == null) sceneStandIn.mainCamera = cam;
            return c;
        }

        // "a/b/c": from the root named a down; every missing object on the path is created. As Unity's,
        // it finds active objects only: a hidden one, or one under a hidden parent, gives null.
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            GameObject root = null;
            // The first part is matched against root objects only; Unity's Find with a plain name
            // searches active objects at any depth.
            foreach (GameObject g in sceneStandIn.rootList)
            {
                if (g.name == parts[0])
                {
                    root = g;
                    break;
                }
            }
            if (root == null) root = new GameObject(parts[0]);
            Transform t = root.transform;
            for (int i = 1; i < parts.Length; i++)
                t = t.findOrCreateChild(parts[i]);
            return t.gameObject.activeInHierarchy ? t.gameObject : null;
        }
    }

    //============================================
    public class Component : Object
    {
        internal GameObject gameObjectRef;

        public GameObject gameObject { get { return gameObjectRef; } }
        public Transform transform { get { return gameObjectRef.transform; } }

        public T GetComponent<T>() { return gameObjectRef.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    //============================================
    public class Transform : Component
    {
        Transform m_Parent;
        readonly List<Transform> m_Children = new List<Transform>();

        /// <summary>
        /// A plain world value that moving the parent leaves unchanged; in Unity, position is a
        /// property and children move with their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        internal Transform() { }

        public Transform parent { get { return m_Parent; } set { SetParent(value); } }

        public int childCount { get { return m_Children.Count; } }

        internal List<Transform> children { get { return m_Children; } }

        public void SetParent(Transform p)
        {
            if (m_Parent == p) return;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            else sceneStandIn.rootList.Remove(gameObject);
            m_Parent = p;
            if (p != null) p.m_Children.Add(this);
            else sceneStandIn.rootList.Add(gameObject);
        }

        // Children up to index are created, unnamed, when fewer exist.
        public Transform GetChild(int index)
        {
            // Unity throws here for an index past the last child.
            while (m_Children.Count <= index)
                new GameObject("New Game Object", false).transform.attachTo(this);
            return m_Children[index];
        }

        // "b/c" below this transform; every missing object on the path is created.
        public Transform Find(string n)
        {
            // Unity's Transform.Find returns null for a missing path.
            Transform t = this;
            foreach (string part in n.Split('/', StringSplitOptions.RemoveEmptyEntries))
                t = t.findOrCreateChild(part);
            return t;
        }

        public void Translate(Vector3 translation) { position += rotation * translation; }

        internal Transform findOrCreateChild(string childName)
        {
            foreach (Transform c in m_Children)
                if (c.name == childName) return c;
            Transform t = new GameObject(childName, false).transform;
            t.attachTo(this);
            return t;
        }

        internal void attachTo(Transform p)
        {
            m_Parent = p;
            p.m_Children.Add(this);
        }
    }

    //============================================
    // Object.Instantiate: a deep copy of an object with its children and components. References to
    // objects inside the copied hierarchy point to their copies; others are shared. Every UnityEvent
    // gets a fresh listener list, as in Unity.
    static class instanceCopier
    {
        internal static Object copy(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            if (original is Component oc) go = oc.gameObject;
            if (go == null)
            {
                Object o = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
                copyFields(original, o, new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { { original, o } });
                o.name = original.name + "(Clone)";
                return o;
            }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            // Clones get no Awake call here, unlike Unity's Instantiate.
            GameObject clone = copyStructure(go, map);
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component c && !(c is Transform)) copyFields(c, pair.Value, map);
            clone.name = go.name + "(Clone)";
            sceneStandIn.rootList.Add(clone);
            return (Object)map[original];
        }

        static GameObject copyStructure(GameObject go, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(go.name, false);
            g.SetActive(go.activeSelf);
            map[go] = g;
            map[go.transform] = g.transform;
            g.transform.position = go.transform.position;
            g.transform.rotation = go.transform.rotation;
            for (int i = 1; i < go.components.Count; i++)
            {
                Component c = go.components[i];
                Component cc = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
                g.attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in go.transform.children)
                copyStructure(child.gameObject, map).transform.attachTo(g.transform);
            return g;
        }

        static void copyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, copyField(f.GetValue(from), map));
                }
            }
        }

        static object copyField(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is UnityEventBase) return Activator.CreateInstance(value.GetType(), true);
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string) return value;
            if (value is Array a)
            {
                Array copyArray = (Array)a.Clone();
                Type e = t.GetElementType();
                if (copyArray.Rank == 1 && !(e.IsPrimitive || e.IsEnum || e == typeof(string)))
                    for (int i = 0; i < a.Length; i++) copyArray.SetValue(copyField(a.GetValue(i), map), i);
                return copyArray;
            }
            if (t.IsValueType)
            {
                object boxed = RuntimeHelpers.GetUninitializedObject(t);
                copyFields(value, boxed, map);
                return boxed;
            }
            return value;
        }
    }
}
