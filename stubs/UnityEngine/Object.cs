// Stand-in for the Unity engine's Object: a name, an identity that equals null once destroyed,
// Instantiate (the whole hierarchy, inner references pointed into the clone) and Destroy.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool m_destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.m_destroyed;
            bool bNull = (object)b == null || b.m_destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && m_destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// The object goes at once, in the middle of the frame, whereas Unity delays destruction
        /// until after the current Update loop. Destroying a Transform here removes it from its
        /// object, while Unity refuses that with an error.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject)
            {
                GameObject go = (GameObject)o;
                go.transform.SetParent(null, false);
                Engine.s_roots.Remove(go);
                Engine.s_kept.Remove(go);
                MarkDestroyed(go);
            }
            else if (o is Component)
            {
                ((Component)o).gameObject.m_components.Remove((Component)o);
                o.m_destroyed = true;
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_destroyed = true;
            foreach (Component c in go.m_components)
                c.m_destroyed = true;
            foreach (Transform child in go.transform.m_children)
                MarkDestroyed(child.gameObject);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o is Component ? ((Component)o).gameObject : (GameObject)o;
            Engine.s_roots.Remove(go);
            Engine.s_kept.Add(go);
        }

        public static Object Instantiate(Object original)
        {
            GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(src, map);
            Engine.s_roots.Add(copy);
            foreach (Object made in map.Values)
                if (made is Component && !(made is Transform))
                    Remap(made, map);
            return map[original];
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
        {
            // The clone keeps the source's name, whereas Unity appends "(Clone)" to the name of an
            // instantiated object.
            GameObject go = new GameObject(src.name, false);
            go.tag = src.tag;
            go.m_active = src.m_active;
            map[src] = go;
            Transform t = go.transform;
            t.localPosition = src.transform.localPosition;
            t.localScale = src.transform.localScale;
            t.localEulerAngles = src.transform.localEulerAngles;
            ((RectTransform)t).sizeDelta = ((RectTransform)src.transform).sizeDelta;
            map[src.transform] = t;
            MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            for (int i = 1; i < src.m_components.Count; i++)
            {
                // MemberwiseClone copies every field, private and non-serialized ones too, while
                // Unity's Instantiate copies only serialized fields.
                Component c = (Component)memberwise.Invoke(src.m_components[i], null);
                if (c is MonoBehaviour)
                    ((MonoBehaviour)c).m_started = false;
                go.m_components.Add(c);
                map[src.m_components[i]] = c;
            }
            foreach (Transform child in src.transform.m_children)
                Clone(child.gameObject, map).transform.SetParent(t, false);
            return go;
        }

        static void Remap(Object made, Dictionary<Object, Object> map)
        {
            for (System.Type type = made.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(made);
                    if (value is Object && map.ContainsKey((Object)value))
                        f.SetValue(made, map[(Object)value]);
                    else if (value is UnityEvent)
                        f.SetValue(made, ((UnityEvent)value).CloneFor(map));
                }
            }
        }
    }
}
