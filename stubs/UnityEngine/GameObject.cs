// Stand-in for the Unity engine's GameObject: components, tag, active state, Find and SendMessage.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();
        internal bool m_active = true;
        public string tag = "Untagged";

        public GameObject() : this("GameObject") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            Attach(new RectTransform());
            if (inScene)
                Engine.s_roots.Add(this);
        }

        public Transform transform { get { return (Transform)m_components[0]; } }

        public bool activeSelf { get { return m_active; } }

        public bool activeInHierarchy
        {
            get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes here, while Unity's SetActive also calls OnEnable or OnDisable on
        /// the object's scripts.
        /// </summary>
        public void SetActive(bool value) { m_active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        void Attach(Component c)
        {
            c.m_gameObject = this;
            m_components.Add(c);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in m_components)
                if (c is T)
                    return c as T;
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            if (!activeInHierarchy)
                return null;
            T found = GetComponent<T>();
            foreach (Transform child in transform.m_children)
                if (found == null)
                    found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public void SendMessage(string methodName)
        {
            // Components without the method are passed over silently, since Call gets required
            // false; Unity's SendMessage by default requires a receiver and logs an error when no
            // component has the method.
            foreach (Component c in m_components.ToArray())
                Engine.Call(c, methodName, false);
        }

        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split(new char[] { '/' }, 2);
            foreach (GameObject root in Engine.AllRoots())
            {
                Transform t = root.name == parts[0] ? (parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform) : null;
                if (parts.Length == 1 && t == null)
                    t = Search(root.transform, path);
                if (t != null && t.gameObject.activeInHierarchy)
                    return t.gameObject;
            }
            return null;
        }

        static Transform Search(Transform t, string name)
        {
            foreach (Transform child in t.m_children)
            {
                Transform found = child.name == name && child.gameObject.activeInHierarchy ? child : Search(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
