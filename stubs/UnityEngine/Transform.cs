// Stand-in for the Unity engine's Transform: place, scale and turn relative to the parent, and the
// children, which Find reaches whether active or not.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_parent;
        internal List<Transform> m_children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent { get { return m_parent; } set { SetParent(value); } }

        /// <summary>
        /// Parent positions are only added up, and parent scale and rotation are ignored; Unity's
        /// world position applies them.
        /// </summary>
        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        public int childCount { get { return m_children.Count; } }

        public Transform GetChild(int index) { return m_children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (m_parent != null)
                m_parent.m_children.Remove(this);
            else
                Engine.s_roots.Remove(gameObject);
            m_parent = p;
            if (p != null)
                p.m_children.Add(this);
            else if (!Engine.s_kept.Contains(gameObject))
                Engine.s_roots.Add(gameObject);
            if (worldPositionStays)
                position = world;
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.m_children.Find(c => c.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }

        public Transform FindChild(string path) { return Find(path); }
    }
}
