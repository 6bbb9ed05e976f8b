// Stand-in for the Unity engine's MonoBehaviour: a script whose Start, Update and invoked methods
// the frame loop (Engine) calls by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_started;

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float time;
            public float rate;
        }

        static List<Invocation> s_invokes = new List<Invocation>();

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            s_invokes.Add(new Invocation { target = this, method = methodName, time = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            s_invokes.RemoveAll(i => i.target == this);
        }

        internal static void RunInvokes()
        {
            s_invokes.RemoveAll(i => i.target == null);
            foreach (Invocation i in s_invokes.ToArray())
            {
                if (i.time > Time.time || !s_invokes.Contains(i) || i.target == null)
                    continue;
                if (i.rate > 0)
                    i.time += i.rate;
                else
                    s_invokes.Remove(i);
                // A missing method is skipped without a report because required is false, whereas
                // Unity logs an error when an invoked method cannot be called.
                Engine.Call(i.target, i.method, false);
            }
        }
    }
}
