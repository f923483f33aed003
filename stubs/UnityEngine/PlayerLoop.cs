// Stand-in of the Unity 4 engine (UnityEngine): the player loop driven by the host (frames, messages, coroutines, levels, Instantiate/Destroy), Time and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        static float m_timeScale = 1f;
        internal static double now;
        internal static int frame;

        public static float timeScale { get { return m_timeScale; } set { m_timeScale = value; } }
        /// <summary>
        /// Every frame counts as a fixed 0.02 seconds of unscaled time in this stub, unlike Unity,
        /// where deltaTime is the measured time since the last frame. At timeScale 0.5 it is always
        /// 0.01 here.
        /// </summary>
        public static float deltaTime { get { return 0.02f * m_timeScale; } }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public static class PlayerLoop
    {
        // called by Application.LoadLevel(n) after every scene object is destroyed
        public static Action<int> LevelLoader;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Repeat> repeats = new List<Repeat>();
        static readonly List<Action> posted = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int suspend;
        static bool inFrame;
        static int pendingLevel = -1;

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator e;
            public Coroutine handle;
            public int waitFrame;
            public double waitUntil;
            public Coroutine waitFor;
        }

        sealed class Repeat
        {
            public MonoBehaviour owner;
            public string method;
            public double next;
            public float rate;
        }

        // ---------------- host API ----------------

        // one frame: FixedUpdate, Update, InvokeRepeating, coroutines, LateUpdate, OnGUI; then a pending LoadLevel; then input is cleared
        public static void RunFrame()
        {
            Time.frame++;
            Time.now += Time.deltaTime;
            inFrame = true;
            try
            {
                RunPosted();
                // FixedUpdate runs exactly once per frame here, even at timeScale 0. Unity instead
                // runs it zero or more times per frame on its fixed timestep, and not at all when
                // timeScale is 0.
                CallAll("FixedUpdate");
                CallAll("Update");
                RunRepeats();
                RunRoutines();
                CallAll("LateUpdate");
                // OnGUI is called once per frame here, unlike Unity, which calls it once per GUI
                // event, so several times a frame (at least for layout and repaint).
                CallAll("OnGUI");
            }
            finally { inFrame = false; }
            if (pendingLevel >= 0)
            {
                int n = pendingLevel;
                pendingLevel = -1;
                DoLoadLevel(n);
            }
            Input.Clear();
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        // ceil(seconds / 0.02) frames, whatever timeScale is
        public static void RunSeconds(float seconds)
        {
            RunFrames((int)Math.Ceiling(Math.Round(seconds / 0.02, 6)));
        }

        // takes the hierarchy out of the scene: not found, not updated, not woken, not destroyed by LoadLevel
        public static void MakePrefab(GameObject root)
        {
            root.prefabRoot = true;
            RefreshTree(root);
        }

        // destroys every object (prefabs too) without messages; clears coroutines, InvokeRepeating, input; timeScale 1; loadedLevel -1
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.comps) c.destroyed = true;
            }
            objects.Clear();
            pending.Clear();
            routines.Clear();
            repeats.Clear();
            posted.Clear();
            suspend = 0;
            inFrame = false;
            pendingLevel = -1;
            Time.timeScale = 1f;
            Input.Clear();
            Application.loadedLevelValue = -1;
        }

        // ---------------- engine internals ----------------

        // a message from outside the engine (Java's UnitySendMessage): run at the start of the next frame
        internal static void Post(Action message) { posted.Add(message); }

        static void RunPosted()
        {
            Action[] list = posted.ToArray();
            posted.Clear();
            foreach (Action a in list) a();
        }

        internal static void Register(GameObject g) { objects.Add(g); }

        internal static IEnumerable<Object> SceneObjects(Type type)
        {
            foreach (GameObject g in objects.ToArray())
            {
                if (g.destroyed || g.IsPrefab) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                foreach (Component c in g.comps.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // brings a behaviour's Awake/OnEnable/OnDisable up to date with its object's state
        internal static void Refresh(MonoBehaviour b)
        {
            GameObject g = b.go;
            if (g == null) return;
            bool active = !b.destroyed && !g.destroyed && g.activeInHierarchy && !g.IsPrefab;
            if (active && !b.awoken)
            {
                if (suspend > 0)
                {
                    if (!b.pendingWake) { b.pendingWake = true; pending.Add(b); }
                    return;
                }
                b.awoken = true;
                Call(b, "Awake");
                active = !b.destroyed && !g.destroyed && g.activeInHierarchy && !g.IsPrefab;
            }
            bool want = active && b.awoken && b.enabled;
            if (want && !b.notified) { b.notified = true; Call(b, "OnEnable"); }
            else if (!want && b.notified) { b.notified = false; Call(b, "OnDisable"); }
            if (!active && !b.destroyed && routines.Count > 0) StopRoutines(b);
        }

        internal static void RefreshTree(GameObject g)
        {
            foreach (Component c in g.comps.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null) Refresh(b);
            }
            foreach (Transform t in g.transform.children.ToArray()) RefreshTree(t.go);
        }

        static void Flush()
        {
            while (suspend == 0 && pending.Count > 0)
            {
                MonoBehaviour[] list = pending.ToArray();
                pending.Clear();
                foreach (MonoBehaviour b in list) { b.pendingWake = false; }
                foreach (MonoBehaviour b in list) Refresh(b);
            }
        }

        static MethodInfo Find(Type type, string name)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name), out m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, Type.EmptyTypes, null);
                if (m != null) break;
            }
            methods[(type, name)] = m;
            return m;
        }

        // calls a parameterless method (any access, also declared in base classes); false when there is none. Exceptions are logged.
        internal static bool Call(Component target, string name)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return false;
            try
            {
                object r = m.Invoke(target, null);
                IEnumerator e = r as IEnumerator;
                MonoBehaviour b = target as MonoBehaviour;
                if (e != null && b != null) StartCoroutine(b, e);
            }
            catch (TargetInvocationException ex) { LogException(ex.InnerException ?? ex, target, name); }
            return true;
        }

        internal static void LogException(Exception ex, Object target, string where)
        {
            Console.Error.WriteLine("Exception in " + (target == null ? "" : target.GetType().Name + ".") + where + ": " + ex);
        }

        static void CallAll(string name)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy || g.IsPrefab) continue;
                foreach (Component c in g.comps)
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && b.notified) list.Add(b);
                }
            }
            foreach (MonoBehaviour b in list)
            {
                if (!b.notified || b.destroyed) continue;
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                    if (!b.notified || b.destroyed) continue;
                }
                Call(b, name);
            }
        }

        // ---------------- coroutines ----------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            Coroutine handle = new Coroutine();
            if (owner.go != null && (!owner.go.activeInHierarchy || owner.destroyed))
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                handle.done = true;
                return handle;
            }
            Routine r = new Routine { owner = owner, e = e, handle = handle };
            routines.Add(r);
            Step(r);
            return handle;
        }

        static void Step(Routine r)
        {
            bool more;
            try { more = r.e.MoveNext(); }
            catch (Exception ex) { LogException(ex, r.owner, "coroutine"); more = false; }
            if (!more) { Finish(r); return; }
            object y = r.e.Current;
            r.waitFrame = Time.frame + 1;
            r.waitUntil = 0;
            r.waitFor = null;
            WaitForSeconds w = y as WaitForSeconds;
            if (w != null) r.waitUntil = Time.now + w.seconds;
            else if (y is Coroutine) r.waitFor = (Coroutine)y;
            else if (y is IEnumerator) r.waitFor = StartCoroutine(r.owner, (IEnumerator)y);
        }

        static void Finish(Routine r)
        {
            r.handle.done = true;
            routines.Remove(r);
        }

        static void StopRoutines(MonoBehaviour b)
        {
            foreach (Routine r in routines.ToArray()) if (r.owner == b) Finish(r);
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.handle.done) continue;
                if (r.owner.destroyed) { Finish(r); continue; }
                if (Time.frame < r.waitFrame || Time.now < r.waitUntil - 1e-6) continue;
                if (r.waitFor != null && !r.waitFor.done) continue;
                Step(r);
            }
        }

        // ---------------- InvokeRepeating ----------------

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            repeats.Add(new Repeat { owner = owner, method = method, next = Time.now + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            repeats.RemoveAll(r => r.owner == owner && r.method == method);
        }

        static void RunRepeats()
        {
            foreach (Repeat r in repeats.ToArray())
            {
                if (r.owner.destroyed) { repeats.Remove(r); continue; }
                if (Time.now < r.next - 1e-6) continue;
                if (r.rate > 0) r.next += r.rate; else repeats.Remove(r);
                if (!Call(r.owner, r.method))
                    Debug.LogError("Trying to Invoke method: " + r.owner.GetType().Name + "." + r.method + " couldn't be called.");
            }
        }

        // ---------------- levels ----------------

        internal static void LoadLevel(int level)
        {
            if (inFrame) pendingLevel = level;
            else DoLoadLevel(level);
        }

        static void DoLoadLevel(int level)
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.m_parent == null && !g.IsPrefab) Destroy(g);
            Application.loadedLevelValue = level;
            suspend++;
            try { if (LevelLoader != null) LevelLoader(level); }
            finally { suspend--; }
            Flush();
        }

        // ---------------- Instantiate / Destroy ----------------

        internal static Object Instantiate(Object original, bool placed, Vector3 position, Quaternion rotation)
        {
            if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original is Component ? ((Component)original).go : null);
            if (src == null)
            {
                Object o = original.CloneObject();
                o.name = original.name + "(Clone)";
                return o;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            suspend++;
            try
            {
                List<Component[]> pairs = new List<Component[]>();
                root = CloneTree(src, null, map, pairs);
                root.name = src.name + "(Clone)";
                root.transform.m_localPosition = placed ? position : src.transform.position;
                root.transform.m_localRotation = placed ? rotation : src.transform.rotation;
                foreach (Component[] p in pairs) CopyFields(p[0], p[1], map);
            }
            finally { suspend--; }
            Flush();
            return original is GameObject ? root : map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component[]> pairs)
        {
            GameObject g = new GameObject(src.name);
            g.tag = src.tag;
            g.m_active = src.m_active;
            Transform st = src.transform, t = g.transform;
            t.m_localPosition = st.m_localPosition;
            t.m_localRotation = st.m_localRotation;
            t.m_localScale = st.m_localScale;
            if (parent != null) t.SetParentRaw(parent);
            map[src] = g;
            map[st] = t;
            foreach (Component c in src.comps.ToArray())
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                map[c] = copy;
                pairs.Add(new[] { c, copy });
                g.Attach(copy);
            }
            foreach (Transform child in st.children.ToArray())
                if (!child.go.destroyed) CloneTree(child.go, t, map, pairs);
            return g;
        }

        // copies what Unity would serialize: public or [SerializeField] fields, Objects inside the copy remapped to the copies
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    Type ft = f.FieldType;
                    bool ok = ft.IsValueType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft) || ft.IsArray
                        || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                        || (ft.IsClass && !ft.IsGenericType && ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(ft));
                    if (!ok) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            Object o = value as Object;
            if (o != null) { Object copy; return map.TryGetValue(o, out copy) ? copy : o; }
            Array a = value as Array;
            if (a != null)
            {
                Array b = (Array)a.Clone();
                if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
                return b;
            }
            Type vt = value.GetType();
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)value;
                IList list = (IList)Activator.CreateInstance(vt);
                foreach (object item in src) list.Add(Remap(item, map));
                return list;
            }
            // An instance of a [Serializable] class, including one inside an array or list, is
            // returned as is, so the clone shares it with the original. Unity instead serializes
            // such fields by value and gives the clone its own instance.
            return value;
        }

        // at once: OnDisable then OnDestroy; the object converts to false afterwards
        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            GameObject g = obj as GameObject;
            if (g != null)
            {
                g.transform.SetParentRaw(null);
                List<MonoBehaviour> list = new List<MonoBehaviour>();
                MarkTree(g, list);
                foreach (MonoBehaviour b in list) Refresh(b);
                foreach (MonoBehaviour b in list) if (b.awoken) Call(b, "OnDestroy");
                return;
            }
            Component c = obj as Component;
            if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            obj.destroyed = true;
            if (c != null)
            {
                if (c.go != null) c.go.comps.Remove(c);
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null)
                {
                    if (b.notified) { b.notified = false; Call(b, "OnDisable"); }
                    if (b.awoken) Call(b, "OnDestroy");
                    RemoveOwned(b);
                }
            }
        }

        static void MarkTree(GameObject g, List<MonoBehaviour> list)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.comps)
            {
                c.destroyed = true;
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null) { list.Add(b); RemoveOwned(b); }
            }
            foreach (Transform t in g.transform.children.ToArray()) MarkTree(t.go, list);
        }

        static void RemoveOwned(MonoBehaviour b)
        {
            foreach (Routine r in routines.ToArray()) if (r.owner == b) Finish(r);
            repeats.RemoveAll(x => x.owner == b);
        }
    }
}
