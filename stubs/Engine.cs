// Stand-in for the Unity engine (not Unity itself): objects, components, the hierarchy, Instantiate,
// Destroy and the frame loop, with only the members that src/ and player/ call.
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

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool x = a, y = b;
            return (!x && !y) || (x && y && ReferenceEquals(a, b));
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object b ? this == b : (o == null && !this);
        public override int GetHashCode() => base.GetHashCode();

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        /// <summary>As in Unity, using a destroyed object's members throws.</summary>
        internal void Alive()
        {
            if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
        }

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original);
        public static void Destroy(Object o) => Engine.Destroy(o, 0);
        public static void Destroy(Object o, float t) => Engine.Destroy(o, t);
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            if (withTransform)
            {
                // Every object made here gets a RectTransform, so GetComponent<RectTransform>()
                // never gives null in this stub. In Unity, a new GameObject gets a plain
                // Transform, and only UI objects carry a RectTransform.
                var t = new RectTransform { gameObject = this };
                components.Add(t);
                Engine.roots.Add(this);
            }
        }

        public GameObject gameObject => this;
        public Transform transform { get { Alive(); return (Transform)components[0]; } }
        public bool activeSelf { get { Alive(); return active; } }
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            Alive();
            if (active == value) return;
            active = value;
            // Only Awake is run on the woken tree. This stub sends no OnEnable or OnDisable,
            // unlike Unity, which sends them as behaviours become active or inactive.
            if (value) Engine.WakeTree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Alive();
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy) Engine.Awake(m);
            return c;
        }

        public T GetComponent<T>()
        {
            Alive();
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        public T[] GetComponentsInChildren<T>()
        {
            Alive();
            var list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject g, List<T> list)
        {
            foreach (var c in g.components)
                if (c is T t && !c.destroyed) list.Add(t);
            foreach (var ch in g.transform.children)
                if (ch.gameObject.active) Collect(ch.gameObject, list);
        }

        /// <summary>Active objects only, by name or by a path A/B, in hierarchy order.</summary>
        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            return Engine.ActiveObjects().FirstOrDefault(g => Matches(g, parts));
        }

        static bool Matches(GameObject g, string[] parts)
        {
            Transform t = g.transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.gameObject.name != parts[i]) return false;
                t = t.parent;
            }
            return true;
        }

        /// <summary>
        /// A tag that no object carries gives an empty array here, and any string is accepted.
        /// Unity throws when the tag is not defined in the project's tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.ActiveObjects().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { Alive(); return gameObject.transform; } }
        public T GetComponent<T>() { Alive(); return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { Alive(); return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;

        public Transform parent => parentT;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public int GetSiblingIndex() => parentT == null ? Engine.roots.IndexOf(gameObject) : parentT.children.IndexOf(this);

        /// <summary>Direct children, inactive ones too; a path A/B goes down one level a part.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.destroyed);
                if (t == null) return null;
            }
            return t;
        }

        /// <summary>
        /// Local position and scale are left as they are. Unity's SetParent by default keeps the
        /// world position instead, adjusting the local values to the new parent.
        /// </summary>
        public void SetParent(Transform p)
        {
            Detach();
            parentT = p;
            if (p == null) Engine.roots.Add(gameObject);
            else p.children.Add(this);
            Engine.WakeTree(gameObject);
        }

        internal void Detach()
        {
            if (parentT == null) Engine.roots.Remove(gameObject);
            else parentT.children.Remove(this);
            parentT = null;
        }

        public void SetAsLastSibling()
        {
            var list = parentT == null ? null : parentT.children;
            if (list == null) { Engine.roots.Remove(gameObject); Engine.roots.Add(gameObject); return; }
            list.Remove(this);
            list.Add(this);
        }
    }

    /// <summary>offsetMin and offsetMax are held; the rest follow from them as for a centred pivot.</summary>
    public class RectTransform : Transform
    {
        Vector2 min, max;
        float z;
        public Vector2 offsetMin { get => min; set => min = value; }
        public Vector2 offsetMax { get => max; set => max = value; }
        public Vector2 anchoredPosition
        {
            get => (min + max) / 2;
            set { var d = value - anchoredPosition; min += d; max += d; }
        }
        public Vector3 anchoredPosition3D
        {
            get { var p = anchoredPosition; return new Vector3(p.x, p.y, z); }
            set { anchoredPosition = value; z = value.z; }
        }
        public Vector2 sizeDelta
        {
            get => max - min;
            set { var c = anchoredPosition; min = c - value / 2; max = c + value / 2; }
        }
        public void Translate(Vector3 v)
        {
            min += (Vector2)v;
            max += (Vector2)v;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        /// <summary>
        /// Writes to standard error here. In Unity, print logs to the console as Debug.Log does.
        /// </summary>
        public static void print(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>The engine's loop: wakes objects, runs the frames, carries out Destroy at a frame's end.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<(Object obj, float time)> doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>While a scene is being built, Awake waits until Wake() is called.</summary>
        public static bool Loading;

        /// <summary>Builds a scene by its index; the player sets it, SceneManager.LoadScene calls it.</summary>
        public static Action<int> SceneBuilder;
        internal static int pendingScene = -1;

        public static IEnumerable<GameObject> Roots => roots;

        public static void Wake()
        {
            Loading = false;
            foreach (var r in roots.ToArray()) WakeTree(r);
        }

        internal static void WakeTree(GameObject g)
        {
            if (Loading || !g.activeInHierarchy) return;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour m) Awake(m);
            foreach (var ch in g.transform.children.ToArray())
                if (g.activeInHierarchy) WakeTree(ch.gameObject);
        }

        internal static void Awake(MonoBehaviour m)
        {
            if (Loading || m.awoken) return;
            m.awoken = true;
            Call(m, "Awake");
        }

        /// <summary>Every active object, depth first in hierarchy order.</summary>
        public static IEnumerable<GameObject> ActiveObjects()
        {
            var stack = new Stack<GameObject>();
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i]);
            while (stack.Count > 0)
            {
                var g = stack.Pop();
                if (!g.active || g.destroyed) continue;
                yield return g;
                var ch = g.transform.children;
                for (int i = ch.Count - 1; i >= 0; i--) stack.Push(ch[i].gameObject);
            }
        }

        /// <summary>One frame: Start for behaviours new this frame, Update for all, then the frame's end.</summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            // Only Start and Update are sent. LateUpdate, FixedUpdate and coroutines have no
            // counterpart in this stub, unlike Unity.
            var all = ActiveObjects().ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var m in all)
                if (m.awoken && !m.started && m.enabled && m && m.gameObject.activeInHierarchy)
                {
                    m.started = true;
                    Call(m, "Start");
                }
            foreach (var m in all)
                if (m.started && m.enabled && m && m.gameObject.activeInHierarchy) Call(m, "Update");
            EndOfFrame();
        }

        public static void EndOfFrame()
        {
            var now = doomed.Where(d => d.time <= 0).Select(d => d.obj).ToList();
            for (int i = 0; i < doomed.Count; i++) doomed[i] = (doomed[i].obj, doomed[i].time - Time.deltaTime);
            doomed.RemoveAll(d => now.Contains(d.obj));
            foreach (var o in now) Kill(o);
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                Reset();
                SceneBuilder?.Invoke(index);
            }
        }

        /// <summary>Destroys the whole scene at once, as a scene load does.</summary>
        public static void Reset()
        {
            pendingScene = -1;
            doomed.Clear();
            foreach (var r in roots.ToArray()) Kill(r);
        }

        internal static void Destroy(Object o, float t)
        {
            if (o) doomed.Add((o, t));
        }

        static void Kill(Object o)
        {
            // Objects are removed without any OnDestroy message, which Unity sends to each
            // behaviour of a destroyed object.
            if (o is GameObject g)
            {
                if (g.destroyed) return;
                g.transform.Detach();
                MarkDestroyed(g);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void MarkDestroyed(GameObject g)
        {
            foreach (var ch in g.transform.children) MarkDestroyed(ch.gameObject);
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
        }

        /// <summary>Runs a behaviour's message by name; an exception is written to stderr and the frame goes on.</summary>
        static void Call(MonoBehaviour m, string name)
        {
            var key = (m.GetType(), name);
            if (!methods.TryGetValue(key, out var mi))
            {
                for (var t = m.GetType(); t != null && mi == null; t = t.BaseType)
                    mi = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = mi;
            }
            if (mi == null) return;
            try { mi.Invoke(m, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        public static void Report(Exception e)
        {
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        /// <summary>Deep copy of an object with its children and components; references into the original point at the copy.</summary>
        internal static T Clone<T>(T original) where T : Object
        {
            var src = original is GameObject go ? go : ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CopyTree(src, null, map);
            foreach (var pair in map.ToList())
                if (pair.Value is Component c) FixFields(c, map);
            copy.name = src.name + "(Clone)";
            roots.Add(copy);
            WakeTree(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject src, GameObject parent, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name, false) { active = src.active, tag = src.tag };
            map[src] = g;
            foreach (var c in src.components)
            {
                // Every field is copied here, including private fields without SerializeField.
                // Unity's Instantiate copies by serialization, so in a Unity clone such fields
                // start from their initial values.
                var cc = (Component)c.ShallowCopy();
                cc.gameObject = g;
                if (cc is MonoBehaviour mb) mb.awoken = mb.started = false;
                if (cc is Transform t)
                {
                    t.children = new List<Transform>();
                    t.parentT = parent?.transform;
                }
                g.components.Add(cc);
                map[c] = cc;
            }
            foreach (var ch in src.transform.children)
                g.transform.children.Add(CopyTree(ch.gameObject, g, map).transform);
            return g;
        }

        static void FixFields(Component c, Dictionary<object, object> map)
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.FieldType.IsPrimitive || f.FieldType == typeof(string)) continue;
                    f.SetValue(c, Remap(f.GetValue(c), map));
                }
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                // Listeners added by AddListener are carried over and retargeted here. Unity's
                // Instantiate copies only listeners set up in the editor, so a Unity clone starts
                // without runtime listeners.
                case UnityEventBase e: return e.CloneWith(x => x != null && map.TryGetValue(x, out var y) ? y : x);
                case Array a:
                    var na = (Array)a.Clone();
                    for (int i = 0; i < na.Length; i++) na.SetValue(Remap(na.GetValue(i), map), i);
                    return na;
                case IList l when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(Remap(x, map));
                    return nl;
                default: return v;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Stand-in: the UI's event system; clicks come from the player.</summary>
    public class EventSystem : UnityEngine.MonoBehaviour { }
}
