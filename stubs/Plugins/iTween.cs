// Stand-in for the iTween tweening asset: a small working replacement written from the game's
// calls. A tween is a component on the tweened GameObject that moves its value over game time each
// frame and sends onupdate/oncomplete by SendMessage; a finished non-looping tween removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeOutElastic, easeOutExpo, easeInOutSine, easeInOutExpo, easeOutBounce }
    public enum LoopType { none, loop, pingPong }
    enum Kind { Move, Scale, ScaleFrom, Rotate, RotateBy, Punch, Value }

    public bool isPaused;
    public float delay;
    Kind kind;
    Hashtable args;
    float time, elapsed;
    EaseType ease;
    LoopType loop;
    bool isLocal, forward = true;
    Vector3 from, to;
    float valueFrom, valueTo;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Move);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale);
    public static void ScaleFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.ScaleFrom);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate);
    public static void RotateBy(GameObject target, Hashtable args) => Launch(target, args, Kind.RotateBy);
    public static void RotateFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate, true);
    public static void PunchScale(GameObject target, Hashtable args) => Launch(target, args, Kind.Punch);
    public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Value);

    public static void Stop(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) Destroy(t); }
    public static void Pause(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) t.isPaused = true; }
    public static void Resume(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) t.isPaused = false; }

    static float Float(object o) => Convert.ToSingle(o);

    static void Launch(GameObject target, Hashtable args, Kind kind, bool reverse = false)
    {
        if (!target) return;
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        // The real asset also accepts "speed" in place of "time"; this stub ignores it, so such a
        // tween runs for the one-second default.
        t.time = args.ContainsKey("time") ? Float(args["time"]) : 1;
        t.delay = args.ContainsKey("delay") ? Float(args["delay"]) : 0;
        t.ease = args.ContainsKey("easetype") ? (args["easetype"] is EaseType e ? e : (EaseType)Enum.Parse(typeof(EaseType), args["easetype"].ToString())) : EaseType.easeOutExpo;
        t.loop = args.ContainsKey("looptype") ? (LoopType)Enum.Parse(typeof(LoopType), args["looptype"].ToString()) : LoopType.none;
        t.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        Transform tr = target.transform;
        switch (kind)
        {
            case Kind.Move:
                t.from = t.isLocal ? tr.localPosition : tr.position;
                t.to = Target(args, "position", t.from);
                break;
            case Kind.Scale:
                t.from = tr.localScale;
                t.to = Target(args, "scale", t.from);
                break;
            case Kind.ScaleFrom:
                t.to = tr.localScale;
                t.from = Target(args, "scale", t.to);
                tr.localScale = t.from;
                break;
            case Kind.Rotate:
                Vector3 now = t.isLocal ? tr.localEulerAngles : tr.eulerAngles;
                Vector3 goal = Target(args, "rotation", now);
                if (reverse) { t.from = goal; t.to = now; } else { t.from = now; t.to = goal; }
                for (int i = 0; i < 3; i++) t.to[i] = t.from[i] + Mathf.Repeat(t.to[i] - t.from[i] + 180, 360) - 180;
                break;
            case Kind.RotateBy:
                t.from = tr.localEulerAngles;
                t.to = t.from + Target(args, "amount", Vector3.zero) * 360;
                break;
            case Kind.Punch:
                t.from = tr.localScale;
                t.to = Target(args, "amount", Vector3.zero);
                break;
            case Kind.Value:
                t.valueFrom = Float(args["from"]);
                t.valueTo = Float(args["to"]);
                break;
        }
    }

    static Vector3 Target(Hashtable args, string key, Vector3 current)
    {
        Vector3 v = current;
        if (args.ContainsKey(key)) v = args[key] is Transform tr ? tr.position : (Vector3)args[key];
        if (args.ContainsKey("x")) v.x = Float(args["x"]);
        if (args.ContainsKey("y")) v.y = Float(args["y"]);
        if (args.ContainsKey("z")) v.z = Float(args["z"]);
        return v;
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case EaseType.linear: return t;
            case EaseType.easeOutBack: { const float s = 1.70158f; t -= 1; return t * t * ((s + 1) * t + s) + 1; }
            case EaseType.easeOutElastic: return t <= 0 || t >= 1 ? t : Mathf.Pow(2, -10 * t) * Mathf.Sin((t * 10 - 0.75f) * 2 * Mathf.PI / 3) + 1;
            case EaseType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
            case EaseType.easeInOutExpo: return t <= 0 || t >= 1 ? t : t < 0.5f ? Mathf.Pow(2, 20 * t - 10) / 2 : (2 - Mathf.Pow(2, -20 * t + 10)) / 2;
            case EaseType.easeOutBounce:
                if (t < 1 / 2.75f) return 7.5625f * t * t;
                if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                if (t < 2.5 / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
            default: return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
        }
    }

    void Update()
    {
        if (isPaused) return;
        if (delay > 0) { delay -= Time.deltaTime; return; }
        // Always scaled game time: the real asset's "ignoretimescale" key is never read here, so a
        // time scale of 0 freezes every tween.
        elapsed += Time.deltaTime;
        float p = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
        Apply(Ease(forward ? p : 1 - p), forward ? p : 1 - p);
        if (p < 1) return;
        if (loop == LoopType.none)
        {
            // Only null goes with the message, where the real asset sends the "oncompleteparams"
            // value; "onstart" is never sent here, though the real asset sends it.
            Send("oncomplete", "oncompletetarget", null);
            Destroy(this);
            return;
        }
        elapsed = 0;
        if (loop == LoopType.pingPong) forward = !forward;
    }

    void Apply(float e, float p)
    {
        Transform tr = transform;
        switch (kind)
        {
            case Kind.Move:
                Vector3 pos = Vector3.LerpUnclamped(from, to, e);
                if (isLocal) tr.localPosition = pos; else tr.position = pos;
                break;
            case Kind.Scale:
            case Kind.ScaleFrom:
                tr.localScale = Vector3.LerpUnclamped(from, to, e);
                break;
            case Kind.Rotate:
            case Kind.RotateBy:
                Vector3 rot = Vector3.LerpUnclamped(from, to, e);
                if (isLocal || kind == Kind.RotateBy) tr.localEulerAngles = rot; else tr.eulerAngles = rot;
                break;
            case Kind.Punch:
                tr.localScale = from + to * (Mathf.Sin(p * Mathf.PI * 4) * (1 - p));
                break;
            case Kind.Value:
                float v = valueFrom + (valueTo - valueFrom) * e;
                Send("onupdate", "onupdatetarget", v);
                break;
        }
    }

    void Send(string key, string targetKey, object value)
    {
        if (!args.ContainsKey(key)) return;
        GameObject target = args.ContainsKey(targetKey) ? (GameObject)args[targetKey] : gameObject;
        if (target) target.SendMessage(args[key].ToString(), value, SendMessageOptions.DontRequireReceiver);
    }
}
