// Stand-in for the Unity engine and Standard Assets' CrossPlatformInputManager: the frame step, scene loading,
// contacts, time and input.
// Engine is the stand-in's own handle for the example and the tests; the other types carry Unity's names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        internal static readonly Dictionary<GameObject, float> s_Due = new Dictionary<GameObject, float>();
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static readonly List<(Collider2D, Collider2D)> s_Touching = new List<(Collider2D, Collider2D)>();
        static bool s_Building;

        public static void RegisterScene(string sceneName, Action build) => s_Scenes[sceneName] = build;

        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            s_Roots.Remove(prefab);
            return prefab;
        }

        public static void SetAxis(string axisName, float value) => Input.s_Axes[axisName] = value;

        public static void Press(string name) => Input.s_Pressed.Add(name);

        public static void SetMouse(Vector3 position) => Input.mousePosition = position;

        public static void Touch(Collider2D a, Collider2D b)
        {
            if (a.isTrigger || b.isTrigger)
            {
                s_Touching.Add((a, b));
                Tell(a.gameObject, "OnTriggerEnter2D", b);
                Tell(b.gameObject, "OnTriggerEnter2D", a);
            }
            else
            {
                // Solid contacts get only OnCollisionEnter2D here; Unity also sends
                // OnCollisionStay2D and OnCollisionExit2D.
                Tell(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
                Tell(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
            }
        }

        public static void Part(Collider2D a, Collider2D b)
        {
            if (s_Touching.RemoveAll(pair => pair == (a, b) || pair == (b, a)) > 0)
            {
                Tell(a.gameObject, "OnTriggerExit2D", b);
                Tell(b.gameObject, "OnTriggerExit2D", a);
            }
        }

        public static void Step()
        {
            // A fixed 0.02-second step, while in Unity deltaTime inside Update follows the real
            // frame time.
            Time.deltaTime = 0.02f;
            Time.time += Time.deltaTime;
            var behaviours = All<MonoBehaviour>();
            foreach (var b in behaviours.Where(b => Live(b) && !b.m_Started))
            {
                b.m_Started = true;
                Send(b, "Start", null);
            }
            Each(behaviours, "FixedUpdate");
            foreach (var body in All<Rigidbody2D>())
            {
                // Gravity and collision response are not applied; gravityScale is never read.
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            s_Touching.RemoveAll(pair => pair.Item1 == null || pair.Item2 == null);
            foreach (var (a, b) in s_Touching.ToList())
            {
                Tell(a.gameObject, "OnTriggerStay2D", b);
                Tell(b.gameObject, "OnTriggerStay2D", a);
            }
            Each(behaviours, "Update");
            foreach (var due in s_Due.Where(d => d.Value <= Time.time).ToList())
            {
                s_Due.Remove(due.Key);
                Kill(due.Key);
            }
            // Presses last a single step, because the set is emptied at the end of each step.
            Input.s_Pressed.Clear();
        }

        public static void Clear()
        {
            foreach (var root in s_Roots.ToList())
            {
                Kill(root);
            }
            s_Due.Clear();
            s_Touching.Clear();
            Input.s_Axes.Clear();
            Input.s_Pressed.Clear();
            Time.time = 0;
        }

        internal static void Load(string sceneName)
        {
            foreach (var root in s_Roots.Where(r => !r.m_Kept).ToList())
            {
                Kill(root);
            }
            s_Building = true;
            s_Scenes[sceneName]();
            s_Building = false;
            foreach (var root in s_Roots.ToList())
            {
                Wake(root);
            }
        }

        internal static GameObject Copy(GameObject original, string name, Transform parent)
        {
            var copy = new GameObject(name) { tag = original.tag, layer = original.layer, m_Active = original.m_Active };
            copy.transform.parent = parent;
            foreach (var c in original.m_Components)
            {
                var n = c is Transform ? copy.transform : copy.Attach((Component)Activator.CreateInstance(c.GetType()));
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField))) f.SetValue(n, f.GetValue(c));
                    }
                }
            }
            foreach (var child in original.transform.m_Children)
            {
                Copy(child.gameObject, child.name, copy.transform);
            }
            return copy;
        }

        internal static void Wake(GameObject go)
        {
            var root = go.transform;
            while (root.parent != null) root = root.parent;
            if (s_Building || !go.activeInHierarchy || !s_Roots.Contains(root.gameObject)) return;
            foreach (var b in go.m_Components.OfType<MonoBehaviour>().ToList().Where(b => !b.m_Awake && !go.m_Destroyed))
            {
                b.m_Awake = true;
                Send(b, "Awake", null);
            }
            foreach (var child in go.transform.m_Children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        internal static void Kill(GameObject go)
        {
            if (go.m_Destroyed) return;
            if (go.transform.parent == null) s_Roots.Remove(go); else go.transform.parent.m_Children.Remove(go.transform);
            Destroyed(go);
        }

        static void Destroyed(GameObject go)
        {
            foreach (var c in go.m_Components)
            {
                if (c is MonoBehaviour b && b.m_Awake) Send(b, "OnDestroy", null);
                c.m_Destroyed = true;
            }
            go.m_Destroyed = true;
            foreach (var child in go.transform.m_Children)
            {
                Destroyed(child.gameObject);
            }
        }

        internal static List<GameObject> Objects(bool includeInactive)
        {
            var found = new List<GameObject>();
            void Walk(GameObject go)
            {
                if (!includeInactive && !go.m_Active) return;
                found.Add(go);
                foreach (var child in go.transform.m_Children) Walk(child.gameObject);
            }
            foreach (var root in s_Roots) Walk(root);
            return found;
        }

        internal static List<T> All<T>() => Objects(false).SelectMany(g => g.m_Components).OfType<T>().ToList();

        internal static void Tell(GameObject go, string method, object arg)
        {
            foreach (var c in go.m_Components.ToList().Where(c => Live(c)))
            {
                Send(c, method, arg);
            }
        }

        static bool Live(Component c) => c != null && c.gameObject.activeInHierarchy;

        static void Each(List<MonoBehaviour> behaviours, string method)
        {
            foreach (var b in behaviours.Where(b => Live(b)))
            {
                Send(b, method, null);
            }
        }

        static void Send(Component c, string method, object arg)
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (!(c is MonoBehaviour) || m == null) return;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> s_Pressed = new HashSet<string>();

        public static Vector3 mousePosition { get; internal set; }

        public static float GetAxis(string axisName) => s_Axes.TryGetValue(axisName, out var value) ? value : 0;

        /// <summary>
        /// Reads the same one-step set as GetButtonDown, so a button counts as held only in the
        /// step it was pressed, unlike Unity, where GetButton stays true while the button is down.
        /// </summary>
        public static bool GetButton(string buttonName) => s_Pressed.Contains(buttonName);

        public static bool GetButtonDown(string buttonName) => s_Pressed.Contains(buttonName);

        public static bool GetKeyDown(KeyCode key) => s_Pressed.Contains(key.ToString());
    }

    public enum KeyCode
    {
        LeftShift
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        /// <summary>
        /// The mode is ignored, and the scene is built within the call, whereas Unity completes
        /// LoadScene in the following frame.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Engine.Load(sceneName);
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    using UnityEngine;

    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);

        public static bool GetButtonDown(string name) => Input.GetButtonDown(name);
    }
}
