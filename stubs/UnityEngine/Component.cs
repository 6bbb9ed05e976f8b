// Stand-in for the Unity engine's Component: a part of one GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        public new string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

        public Transform transform { get { return m_gameObject.transform; } }

        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        public T GetComponent<T>() where T : class { return m_gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() where T : class { return m_gameObject.GetComponentInChildren<T>(); }

        public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
    }
}
