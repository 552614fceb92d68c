// Stand-in for the Unity engine: GameObject, Component, Behaviour and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal SceneData scene;
        internal bool live;
        bool m_Active = true;
        readonly Transform m_Transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            scene = World.active;
            World.objects.Add(this);
            // Every object gets a RectTransform in this stub, whereas Unity gives a new GameObject
            // a plain Transform.
            m_Transform = new RectTransform();
            Attach(m_Transform);
            live = World.suspend == 0 && World.ShouldLive(this);
        }

        /// <summary>
        /// Any string is accepted as a tag in this stub, and CompareTag only compares strings;
        /// Unity throws when a tag that is not defined is assigned, and logs an error when one is
        /// compared.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => !destroyed && m_Active && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            m_Active = value;
            World.Refresh(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            World.Attached(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType)) return transform;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            // As Unity's serializer does, a serialized list is never null.
            foreach (System.Reflection.FieldInfo f in Serial.Fields(componentType))
                if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            Attach(c);
            if (live && World.suspend == 0) World.Activate(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>()
        {
            List<T> r = new List<T>();
            foreach (Component c in components) if (c is T t) r.Add(t);
            return r.ToArray();
        }
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> r = new List<T>();
            Collect(this, includeInactive, r);
            return r.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> r)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components) if (c is T t) r.Add(t);
            foreach (Transform child in go.m_Transform.children) Collect(child.gameObject, includeInactive, r);
        }

        // Calls that method (any visibility) on every MonoBehaviour of the object.
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null) continue;
                MethodInfo m = World.Message(b.GetType(), methodName, 1) ?? World.Message(b.GetType(), methodName, 0);
                if (m == null) continue;
                received = true;
                World.Call(b, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            if (!received) Player.output("SendMessage " + methodName + " has no receiver!");
        }

        // Active objects of the scene, by name or by "a/b/c" path ("/a/b": a is a root).
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (GameObject go in World.objects.ToArray())
                if (World.Visible(go) && PathMatches(go.m_Transform, parts)) return go;
            return null;
        }
        static bool PathMatches(Transform t, string[] parts)
        {
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (i == 0 && parts[0].Length == 0) return t == null;
                if (t == null || t.name != parts[i]) return false;
                t = t.parent;
            }
            return true;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string tag) => go.CompareTag(tag);
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set { if (m_Enabled == value) return; m_Enabled = value; World.EnabledChanged(this); }
        }
        public bool isActiveAndEnabled => m_Enabled && go != null && go.live;
    }

    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeOnLoadMethodAttribute() { }
        /// <summary>
        /// The load type is ignored in this stub, while Unity keeps it in the attribute's loadType
        /// property.
        /// </summary>
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { }
    }
}
