// Stand-in for the Unity engine: objects, components and the scene graph that the scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Clones only GameObjects: a component passed here gives a null cast, and Copy then fails,
        /// while Unity clones the component's object and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var copy = Engine.Copy(original as GameObject, original.name + "(Clone)", parent);
            Engine.Wake(copy);
            return (T)(Object)copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Engine.Copy(original as GameObject, original.name + "(Clone)", null);
            copy.transform.position = position;
            Engine.Wake(copy);
            return (T)(Object)copy;
        }

        /// <summary>
        /// Destroys at once rather than at the end of the frame as Unity does, and the cast means a
        /// component passed here throws InvalidCastException, whereas Unity removes just that
        /// component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Kill((GameObject)obj);

        public static void Destroy(Object obj, float t)
        {
            var due = Time.time + t;
            Engine.s_Due[(GameObject)obj] = Engine.s_Due.TryGetValue((GameObject)obj, out var asked) && asked < due ? asked : due;
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).m_Kept = true;

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object =>
            Engine.Objects(includeInactive).SelectMany(g => g.m_Components.Prepend<Object>(g)).OfType<T>().ToArray();

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : (object)a == (object)b;

        public static bool operator !=(Object a, Object b) => !(a == b);

        static bool IsNull(Object o) => (object)o == null || o.m_Destroyed;

        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awake, m_Started;
    }

    public class ScriptableObject : Object
    {
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true, m_Kept;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.s_Roots.Add(this);
        }

        public Transform transform => (Transform)m_Components[0];
        public bool active { get => m_Active; set => SetActive(value); }
        internal bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            m_Active = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => m_Components.OfType<T>().ToArray();

        public bool CompareTag(string tag) => this.tag == tag;

        public void SendMessage(string methodName) => Engine.Tell(this, methodName, null);

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            m_Components.Add(component);
            return component;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> m_Children = new List<Transform>();
        Transform m_Parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get => m_Parent == null ? localPosition : m_Parent.position + localPosition;
            set => localPosition = m_Parent == null ? value : value - m_Parent.position;
        }

        public Transform parent
        {
            get => m_Parent;
            set
            {
                var world = position;
                if (m_Parent == null) Engine.s_Roots.Remove(gameObject); else m_Parent.m_Children.Remove(this);
                m_Parent = value;
                if (value == null) Engine.s_Roots.Add(gameObject); else value.m_Children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// Matches direct children by name only, while Unity also accepts slash-separated paths
        /// into deeper children.
        /// </summary>
        public Transform Find(string n) => m_Children.FirstOrDefault(child => child.name == n);

        public Transform GetChild(int index) => m_Children[index];

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }
}
