// Stand-in of the Unity 4 engine (UnityEngine): Object, Component, Behaviour, MonoBehaviour, GameObject, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_name;
        internal bool destroyed;

        public string name
        {
            get { Component c = this as Component; return c != null && c.go != null ? c.go.name : m_name; }
            set { Component c = this as Component; if (c != null && c.go != null) c.go.name = value; else m_name = value; }
        }

        // false for null or destroyed
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static Object Instantiate(Object original) { return PlayerLoop.Instantiate(original, false, default(Vector3), default(Quaternion)); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return PlayerLoop.Instantiate(original, true, position, rotation); }
        /// <summary>
        /// Destruction happens at once in this stub: OnDisable and OnDestroy run inside the call,
        /// and the object converts to false right after. Unity instead delays the actual
        /// destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) { PlayerLoop.Destroy(obj); }

        // the first active scene object of that type
        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in PlayerLoop.SceneObjects(type))
            {
                GameObject g = o as GameObject ?? ((Component)o).go;
                if (g.activeInHierarchy) return o;
            }
            return null;
        }

        internal Object CloneObject() { Object o = (Object)MemberwiseClone(); o.destroyed = false; return o; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go == null ? null : go.transform; } }
        public string tag { get { return go == null ? null : go.tag; } set { go.tag = value; } }
        public T GetComponent<T>() { return go == null ? default(T) : go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go == null ? null : go.GetComponent(type); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_enabled = true;
        public bool enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; MonoBehaviour b = this as MonoBehaviour; if (b != null) PlayerLoop.Refresh(b); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, notified, started, pendingWake;

        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }

        // calls the method (any access) after time seconds, then every repeatRate seconds (scaled time)
        public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }

        // stops the InvokeRepeating calls of that method on this behaviour
        public void CancelInvoke(string methodName) { PlayerLoop.CancelInvoke(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool m_active = true;
        internal bool prefabRoot;
        readonly Transform m_transform;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get { return m_transform; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.go = this;
            comps.Add(m_transform);
            PlayerLoop.Register(this);
        }

        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy
        {
            get { Transform p = m_transform.m_parent; return m_active && (p == null || p.go.activeInHierarchy); }
        }

        internal bool IsPrefab
        {
            get { Transform t = m_transform; while (t.m_parent != null) t = t.m_parent; return t.go.prefabRoot; }
        }

        // raises OnEnable/OnDisable on the behaviours of the hierarchy
        public void SetActive(bool value)
        {
            if (m_active == value) return;
            m_active = value;
            PlayerLoop.RefreshTree(this);
        }

        // among the active objects of the scene, by name (or a path "a/b")
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (GameObject g in PlayerLoop.objects)
            {
                if (g.destroyed || g.name != parts[0] || g.IsPrefab || !g.activeInHierarchy) continue;
                if (parts.Length == 1) return g;
                if (g.m_transform.m_parent != null) continue;
                Transform t = g.m_transform.FindChild(name.Substring(parts[0].Length + 1));
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        // Awake then OnEnable when active (deferred while a level loads or Instantiate builds)
        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.go = this;
            comps.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null) PlayerLoop.Refresh(b);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in comps) if (c is T) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in comps) if (c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        // calls the method (any access, no parameters) on every component; a missing receiver is logged
        public void SendMessage(string methodName)
        {
            bool found = false;
            foreach (Component c in comps.ToArray())
            {
                if (!(c is MonoBehaviour)) continue;
                if (PlayerLoop.Call(c, methodName)) found = true;
            }
            if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // calls the method (any access) taking the value's type on every component
        public void SendMessage(string methodName, object value)
        {
            // When no component has the method, nothing is logged in this stub, unlike Unity,
            // whose SendMessage requires a receiver by default and logs an error.
            foreach (Component c in comps.ToArray())
            {
                MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { value.GetType() }, null) : null;
                try { if (m != null) m.Invoke(c, new[] { value }); }
                catch (TargetInvocationException ex) { PlayerLoop.LogException(ex.InnerException ?? ex, c, methodName); }
            }
        }
    }

    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 m_localPosition;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = new Vector3(1, 1, 1);

        // setting keeps the world position and rotation
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (value == m_parent) return;
                Vector3 p = position; Quaternion r = rotation;
                SetParentRaw(value);
                position = p; rotation = r;
                PlayerLoop.RefreshTree(go);
            }
        }

        internal void SetParentRaw(Transform value)
        {
            if (m_parent != null) m_parent.children.Remove(this);
            m_parent = value;
            if (value != null) value.children.Add(this);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
        internal Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
        public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { m_localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            // The parent's scale is ignored here, unlike Unity, where a scaled parent also scales
            // the child's world position. With an unrotated parent at the origin, a parent scale
            // of (2, 2, 2) and a local position of (1, 0, 0), Unity gives (2, 0, 0), but this stub
            // gives (1, 0, 0).
            get { return m_parent == null ? m_localPosition : m_parent.position + Quaternion.Mul(m_parent.rotation, m_localPosition); }
            set { m_localPosition = m_parent == null ? value : Quaternion.Mul(Quaternion.Inverse(m_parent.rotation), value - m_parent.position); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : Quaternion.Mul(m_parent.rotation, m_localRotation); }
            set { m_localRotation = m_parent == null ? value : Quaternion.Mul(Quaternion.Inverse(m_parent.rotation), value); }
        }

        public Vector3 forward
        {
            get { return Quaternion.Mul(rotation, Vector3.forward); }
            set { rotation = Quaternion.LookRotation(value); }
        }

        // in local space
        public void Rotate(Vector3 eulerAngles) { m_localRotation = Quaternion.Mul(m_localRotation, Quaternion.Euler(eulerAngles)); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        // a child by name, or a path "a/b"
        public Transform FindChild(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (!c.go.destroyed && c.go.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
    }
}
