// Stand-in for the iTween plug-in (from the Asset Store; no registry here serves it): a small
// working replacement with only ScaleTo, which tweens an object's scale through the frame loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutElastic }

    Vector3 from, to;
    float duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Tweens localScale x and y to "x" and "y" over "time" seconds, replacing the tween running on target.</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        var tween = target.GetComponent<iTween>();
        if (!tween) tween = target.AddComponent<iTween>();
        var scale = target.transform.localScale;
        tween.from = scale;
        tween.to = new Vector3(Value(args, "x", scale.x), Value(args, "y", scale.y), scale.z);
        tween.duration = Value(args, "time", 1);
        tween.elapsed = 0;
    }

    static float Value(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    void Update()
    {
        if (elapsed >= duration) return;
        elapsed += Time.deltaTime;
        transform.localScale = from + (to - from) * EaseOutElastic(Mathf.Clamp01(elapsed / duration));
    }

    /// <summary>Overshoots and settles: 0 at the start, 1 at the end.</summary>
    static float EaseOutElastic(float t) =>
        t >= 1 ? 1 : MathF.Pow(2, -10 * t) * MathF.Sin((t - 0.075f) * 2 * MathF.PI / 0.3f) + 1;
}
