// Stand-in for the Unity engine's UnityEvent: persistent listeners, each a target and a method
// name, as a scene wires them; a clone's listeners point into the clone.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        List<KeyValuePair<Object, string>> m_calls = new List<KeyValuePair<Object, string>>();

        public void AddPersistentListener(Object target, string methodName)
        {
            m_calls.Add(new KeyValuePair<Object, string>(target, methodName));
        }

        public void Invoke()
        {
            foreach (KeyValuePair<Object, string> call in m_calls.ToArray())
                if (call.Key != null)
                    Engine.Call(call.Key, call.Value, true);
        }

        internal UnityEvent CloneFor(Dictionary<Object, Object> map)
        {
            UnityEvent copy = new UnityEvent();
            foreach (KeyValuePair<Object, string> call in m_calls)
                copy.AddPersistentListener(map.ContainsKey(call.Key) ? map[call.Key] : call.Key, call.Value);
            return copy;
        }
    }
}
