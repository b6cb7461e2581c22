// Stand-in for iTween (iTween.Hash, iTween.MoveTo, iTween.EaseType): MoveTo adds an iTween
// component to the target that moves it, in scaled time, along args["path"] (a Catmull-Rom curve
// through the nodes, from where the object is, as iTween does) or straight to args["position"], over
// args["time"] seconds, eased by args["easetype"]; then it sends args["oncomplete"] (with
// args["oncompleteparams"]) to args["oncompletetarget"] (default: the target) and removes itself.
// Keys are case-insensitive, as in iTween.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutSine, easeOutExpo }

    public Vector3[] pathNodes;
    public float time = 1f;
    public EaseType easeType = EaseType.easeOutExpo;
    public string onComplete;
    public GameObject onCompleteTarget;
    [NonSerialized] public object onCompleteParams;

    Vector3[] curve;
    float runningTime;
    bool done;

    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0)
        {
            Debug.LogError("Tween Error: Hash requires an even number of arguments!");
            return null;
        }
        var table = new Hashtable(args.Length / 2);
        for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (target == null || args == null) return;
        var a = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry e in args) a[e.Key.ToString()] = e.Value;

        Vector3[] nodes;
        if (a.TryGetValue("path", out object p) && p is Vector3[] path) nodes = path;
        else if (a.TryGetValue("position", out object pos))
            nodes = new[] { pos is Transform t ? t.position : (Vector3)pos };
        else
        {
            Debug.LogError("iTween.MoveTo: no path nor position given.");
            return;
        }

        // A new move on an object replaces the one it is running, as iTween's conflict check does.
        foreach (iTween running in target.GetComponents<iTween>())
        {
            running.done = true;
            Destroy(running);
        }

        iTween tween = target.AddComponent<iTween>();
        tween.pathNodes = nodes;
        if (a.TryGetValue("time", out object time)) tween.time = Convert.ToSingle(time);
        if (a.TryGetValue("easetype", out object ease))
            tween.easeType = ease is EaseType et ? et : (EaseType)Enum.Parse(typeof(EaseType), ease.ToString(), true);
        if (a.TryGetValue("oncomplete", out object method)) tween.onComplete = method?.ToString();
        tween.onCompleteTarget = a.TryGetValue("oncompletetarget", out object ct) && ct is GameObject go ? go : target;
        if (a.TryGetValue("oncompleteparams", out object cp)) tween.onCompleteParams = cp;
    }

    void Update()
    {
        if (done) return;
        if (curve == null) curve = Curve(transform.position, pathNodes ?? new Vector3[0]);
        runningTime += Time.deltaTime;
        if (time > 0 && runningTime < time)
        {
            if (curve.Length > 0) transform.position = Interp(curve, Ease(easeType, runningTime / time));
            return;
        }
        if (curve.Length > 0) transform.position = Interp(curve, 1f);
        done = true;
        Destroy(this);
        if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget)
            onCompleteTarget.SendMessage(onComplete, onCompleteParams, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>iTween's control points: the start (if the object is not on the path yet), the nodes,
    /// and one mirrored point at each end.</summary>
    static Vector3[] Curve(Vector3 start, Vector3[] nodes)
    {
        if (nodes.Length == 0) return new Vector3[0];
        var pts = new List<Vector3>();
        if (start != nodes[0]) pts.Add(start);
        pts.AddRange(nodes);
        if (pts.Count == 1) pts.Add(pts[0]);
        pts.Insert(0, pts[0] + (pts[0] - pts[1]));
        int n = pts.Count;
        pts.Add(pts[n - 1] + (pts[n - 1] - pts[n - 2]));
        return pts.ToArray();
    }

    /// <summary>iTween's CRSpline.Interp: equal time for each section of the curve.</summary>
    static Vector3 Interp(Vector3[] pts, float t)
    {
        int sections = pts.Length - 3;
        int i = Math.Min((int)Math.Floor(t * sections), sections - 1);
        float u = t * sections - i;
        Vector3 a = pts[i], b = pts[i + 1], c = pts[i + 2], d = pts[i + 3];
        return ((d - a + (b - c) * 3f) * (u * u * u) + (a * 2f - b * 5f + c * 4f - d) * (u * u) + (c - a) * u + b * 2f) * 0.5f;
    }

    static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.linear: return t;
            case EaseType.easeInOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
            default: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
        }
    }
}
