// Replacement for the LeanTween tweening plug-in: tweens of a GameObject's scale or position,
// advanced each frame by a hidden behaviour that the player loop updates.
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
    static LeanTween runner;
    readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr scale(GameObject target, Vector3 to, float time) { return Add(new LTDescr(target, to, time, true)); }

    public static LTDescr move(GameObject target, Vector3 to, float time) { return Add(new LTDescr(target, to, time, false)); }

    public static void cancel(GameObject target)
    {
        if (runner)
            runner.tweens.RemoveAll(t => t.target == target);
    }

    static LTDescr Add(LTDescr tween)
    {
        if (!runner)
            runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
        runner.tweens.Add(tween);
        return tween;
    }

    void Update()
    {
        foreach (LTDescr tween in tweens.ToArray())
            if (!tween.Advance(Time.deltaTime))
                tweens.Remove(tween);
    }
}
