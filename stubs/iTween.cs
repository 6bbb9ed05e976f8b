// Stand-in for the iTween library: each tween is a component of the tweened object that waits
// its delay, moves its value linearly over its time (positions are local), then sends oncomplete
// to oncompletetarget, by default the tweened object. A "loop" tween starts over and never ends.
// A tween that starts stops the running one of the same kind on its object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutSine,
        easeInOutExpo
    }

    string m_kind;
    Hashtable m_args;
    float m_wait;
    float m_time;
    float m_elapsed;
    bool m_running;
    Vector3 m_from;
    Vector3 m_to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Add(target, "MoveTo", args); }

    public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "ScaleTo", args); }

    public static void RotateTo(GameObject target, Hashtable args) { Add(target, "RotateTo", args); }

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        Add(target, "ShakePosition", Hash("amount", amount, "time", time));
    }

    public static void StopByName(GameObject target, string name)
    {
        foreach (Component c in target.m_components.ToArray())
            if (c is iTween && ((iTween)c).m_kind == name)
                Destroy(c);
    }

    static void Add(GameObject target, string kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.m_kind = kind;
        tween.m_args = new Hashtable();
        foreach (DictionaryEntry e in args)
            tween.m_args[e.Key.ToString().ToLower()] = e.Value;
        tween.m_wait = Number("delay", 0);
        tween.m_time = Number("time", 1);

        float Number(string key, float otherwise)
        {
            return tween.m_args.ContainsKey(key) ? System.Convert.ToSingle(tween.m_args[key]) : otherwise;
        }
    }

    Vector3 Target(Vector3 from, string vectorKey)
    {
        if (m_args.ContainsKey(vectorKey))
            return (Vector3)m_args[vectorKey];
        Vector3 to = from;
        if (m_args.ContainsKey("x")) to.x = System.Convert.ToSingle(m_args["x"]);
        if (m_args.ContainsKey("y")) to.y = System.Convert.ToSingle(m_args["y"]);
        if (m_args.ContainsKey("z")) to.z = System.Convert.ToSingle(m_args["z"]);
        return to;
    }

    void Begin()
    {
        foreach (Component c in gameObject.m_components.ToArray())
            if (c != this && c is iTween && ((iTween)c).m_running && ((iTween)c).m_kind == m_kind)
                Destroy(c);
        m_running = true;
        // MoveTo and ShakePosition work on the local position here, whereas iTween's MoveTo works
        // in world space unless islocal is set.
        if (m_kind == "ScaleTo")
            m_to = Target(m_from = transform.localScale, "scale");
        else if (m_kind == "RotateTo")
            m_to = Target(m_from = transform.localEulerAngles, "rotation");
        else
            m_to = Target(m_from = transform.localPosition, "position");
    }

    void Update()
    {
        if (!m_running)
        {
            m_wait -= Time.deltaTime;
            if (m_wait > 0)
                return;
            Begin();
        }
        m_elapsed += Time.deltaTime;
        // Any easetype is ignored and t grows linearly, while iTween eases with easeOutExpo when
        // no easetype is given.
        float t = m_time > 0 ? System.Math.Min(1, m_elapsed / m_time) : 1;
        Vector3 value = Vector3.Lerp(m_from, m_to, t);
        if (m_kind == "ScaleTo")
            transform.localScale = value;
        else if (m_kind == "RotateTo")
            transform.localEulerAngles = value;
        else if (m_kind == "ShakePosition")
            transform.localPosition = m_from + (Vector3)m_args["amount"] * (t < 1 ? Random.Range(-1f, 1f) * (1 - t) : 0);
        else
            transform.localPosition = value;
        if (t < 1)
            return;
        // Only "loop" repeats. A "pingPong" looptype, which iTween plays back and forth, ends here
        // like a plain tween.
        if ((m_args["looptype"] ?? string.Empty).ToString() == "loop")
        {
            m_elapsed = 0;
            return;
        }
        Destroy(this);
        if (m_args.ContainsKey("oncomplete"))
            Engine.Call((m_args["oncompletetarget"] as GameObject) ?? gameObject, (string)m_args["oncomplete"], true);
    }
}
