// Stand-in for the iTween plugin (and iTweenEvent): each tween is an iTween component added to the
// tweened object and advanced on scaled time. MoveTo, MoveBy (along the object's own axes),
// ScaleTo, RotateBy (whole turns) and FadeTo (renderer alpha of the object and its children), with
// time or speed, delay, easetype, looptype and oncomplete / oncompletetarget.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only six ease types exist in this stub, where iTween offers many more.
    /// </summary>
    public enum EaseType { linear, easeInQuad, easeOutQuad, easeOutCirc, easeOutBack, easeOutExpo }

    public enum LoopType { none, loop, pingPong }

    string kind;
    Hashtable args;
    float delay, duration, elapsed;
    EaseType ease;
    LoopType loop;
    bool begun, forward = true;
    Vector3 from, to, applied;
    List<Renderer> renderers = new List<Renderer>();
    List<float> alphas = new List<float>();

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "moveby", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = Number(args, "delay", 0f);
        // This stub takes only enum values for easetype and looptype, so a string fails the cast.
        // iTween also accepts names such as "easeOutQuad" or "pingPong" as strings.
        tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
        tween.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
    }

    Vector3 Axes(Vector3 start)
    {
        return new Vector3(Number(args, "x", start.x), Number(args, "y", start.y), Number(args, "z", start.z));
    }

    void Begin()
    {
        begun = true;
        float distance = 0f;
        switch (kind)
        {
            case "move":
                from = transform.position;
                // Only a Vector3 "position" works here, whereas iTween also takes a Transform to
                // move to.
                to = args.ContainsKey("position") ? (Vector3)args["position"] : Axes(from);
                distance = Vector3.Distance(from, to);
                break;
            case "moveby":
                to = transform.rotation * Axes(Vector3.zero);
                distance = to.magnitude;
                break;
            case "scale":
                from = transform.localScale;
                to = Axes(from);
                distance = Vector3.Distance(from, to);
                break;
            case "rotate":
                to = Axes(Vector3.zero) * 360f;
                distance = to.magnitude;
                break;
            case "fade":
                to.x = Number(args, "alpha", 0f);
                foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
                {
                    renderers.Add(r);
                    alphas.Add(r.material.color.a);
                    distance = Mathf.Max(distance, Mathf.Abs(to.x - r.material.color.a));
                }
                break;
        }
        duration = args.ContainsKey("speed") ? distance / Number(args, "speed", 1f) : Number(args, "time", 1f);
    }

    void Update()
    {
        if (!begun)
        {
            delay -= Time.deltaTime;
            if (delay > 0f) return;
            Begin();
        }
        elapsed += Time.deltaTime;
        float done = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
        Apply(Ease(forward ? done : 1f - done));
        if (done < 1f) return;
        elapsed = 0f;
        if (loop == LoopType.pingPong) forward = !forward;
        else if (loop == LoopType.loop) Apply(0f);
        else
        {
            Destroy(this);
            enabled = false;
            // The oncomplete message is sent without any argument; iTween would pass along
            // oncompleteparams.
            if (args.ContainsKey("oncomplete"))
            {
                GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
                target.SendMessage((string)args["oncomplete"]);
            }
        }
    }

    void Apply(float value)
    {
        switch (kind)
        {
            case "move":
                transform.position = from + (to - from) * value;
                break;
            case "moveby":
                transform.position += to * value - applied;
                applied = to * value;
                break;
            case "scale":
                transform.localScale = from + (to - from) * value;
                break;
            case "rotate":
                transform.Rotate(to * value - applied, Space.Self);
                applied = to * value;
                break;
            case "fade":
                for (int i = 0; i < renderers.Count; i++)
                {
                    if (!renderers[i]) continue;
                    Color c = renderers[i].material.color;
                    c.a = alphas[i] + (to.x - alphas[i]) * value;
                    renderers[i].material.color = c;
                }
                break;
        }
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
            case EaseType.easeOutCirc: return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
            case EaseType.easeOutBack:
                const float overshoot = 1.70158f;
                return (t - 1f) * (t - 1f) * ((overshoot + 1f) * (t - 1f) + overshoot) + 1f;
            default: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
        }
    }
}

/// <summary>A tween set up on an object under a name (in Unity, in the inspector) and played later.</summary>
public class iTweenEvent : MonoBehaviour
{
    public enum TweenType { MoveTo, MoveBy, ScaleTo, RotateBy, FadeTo }

    public string tweenName;
    public TweenType type;
    public Hashtable values = new Hashtable();

    public static iTweenEvent GetEvent(GameObject obj, string name)
    {
        foreach (iTweenEvent e in obj.GetComponents<iTweenEvent>())
            if (e.tweenName == name) return e;
        return null;
    }

    public void Play()
    {
        switch (type)
        {
            case TweenType.MoveTo: iTween.MoveTo(gameObject, values); break;
            case TweenType.MoveBy: iTween.MoveBy(gameObject, values); break;
            case TweenType.ScaleTo: iTween.ScaleTo(gameObject, values); break;
            case TweenType.RotateBy: iTween.RotateBy(gameObject, values); break;
            default: iTween.FadeTo(gameObject, values); break;
        }
    }
}
