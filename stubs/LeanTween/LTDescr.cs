// Replacement for LeanTween's LTDescr: one linear tween, played once, repeated or ping-ponged.
using UnityEngine;

public class LTDescr
{
    internal readonly GameObject target;
    readonly bool isScale;
    readonly float time;
    Vector3 from, to;
    float elapsed;
    int legs = 1;
    bool pingPong;

    internal LTDescr(GameObject target, Vector3 to, float time, bool isScale)
    {
        this.target = target;
        this.to = to;
        this.time = time;
        this.isScale = isScale;
        from = isScale ? target.transform.localScale : target.transform.position;
    }

    /// <summary>Goes there and back, each way one leg, with no end unless setRepeat bounds it.</summary>
    public LTDescr setLoopPingPong()
    {
        pingPong = true;
        legs = -1;
        return this;
    }

    public LTDescr setRepeat(int repeat)
    {
        legs = repeat;
        return this;
    }

    public LTDescr setEase(LeanTweenType ease) { return this; }

    /// <summary>Moves the tween on by dt; false once it has ended or its object is gone.</summary>
    internal bool Advance(float dt)
    {
        if (!target)
            return false;
        elapsed += dt;
        float t = time > 0 ? System.Math.Min(elapsed / time, 1f) : 1f;
        Vector3 value = from + (to - from) * t;
        if (isScale)
            target.transform.localScale = value;
        else
            target.transform.position = value;
        if (t < 1f)
            return true;
        elapsed = 0;
        if (pingPong)
        {
            Vector3 end = to;
            to = from;
            from = end;
        }
        return legs < 0 || --legs > 0;
    }
}
