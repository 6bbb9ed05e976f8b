// Stand-in for the Unity engine's player loop, which the host drives: each frame runs Start once,
// then Update on active scripts, then due invokes, then a requested scene load. A script's
// exception is reported and the frame goes on.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> s_roots = new List<GameObject>();
        internal static List<GameObject> s_kept = new List<GameObject>();
        static string s_pendingScene;

        public static float frameTime = 1f / 30;
        public static string sceneName;
        public static Action<string> buildScene;
        public static event Action<string> reported;

        public static void Report(string message)
        {
            if (reported != null)
                reported(message);
        }

        public static List<GameObject> AllRoots()
        {
            List<GameObject> all = new List<GameObject>(s_roots);
            all.AddRange(s_kept);
            return all;
        }

        internal static void RequestScene(string name) { s_pendingScene = name; }

        public static void Step()
        {
            // Time moves by the fixed frameTime each frame, so a run repeats exactly; in Unity,
            // deltaTime is the measured length of the previous frame.
            Time.deltaTime = frameTime;
            Time.time += frameTime;
            Input.NextFrame();
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject root in AllRoots())
                Collect(root, scripts);
            foreach (MonoBehaviour s in scripts)
            {
                if (!s.m_started && s != null)
                {
                    s.m_started = true;
                    Call(s, "Start", false);
                }
            }
            foreach (MonoBehaviour s in scripts)
                if (s != null && s.gameObject.activeInHierarchy)
                    Call(s, "Update", false);
            MonoBehaviour.RunInvokes();
            if (s_pendingScene != null)
                LoadPending();
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += frameTime)
                Step();
        }

        static void Collect(GameObject go, List<MonoBehaviour> scripts)
        {
            if (!go.m_active)
                return;
            foreach (Component c in go.m_components)
                if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
                    scripts.Add((MonoBehaviour)c);
            foreach (Transform child in go.transform.m_children)
                Collect(child.gameObject, scripts);
        }

        static void LoadPending()
        {
            string name = s_pendingScene;
            s_pendingScene = null;
            foreach (GameObject root in s_roots.ToArray())
                Object.Destroy(root);
            sceneName = name;
            Report("scene: " + name);
            buildScene(name);
        }

        /// <summary>Calls the named method of a component, private ones too, reporting its exception.</summary>
        public static void Call(Object target, string methodName, bool required)
        {
            if (target is GameObject)
            {
                ((GameObject)target).SendMessage(methodName);
                return;
            }
            MethodInfo m = null;
            for (Type type = target.GetType(); m == null && type != null; type = type.BaseType)
                m = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (m == null)
            {
                if (required)
                    Report("exception: no method " + methodName + " on " + target.GetType().Name);
                return;
            }
            try
            {
                m.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Report("exception: " + e.InnerException);
            }
        }
    }
}
