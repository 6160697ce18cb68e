// Part of the replacement for the NGUI widget kit: tweens an object's position.
using UnityEngine;

/// <summary>Moves the object from one local position to another.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    /// <summary>The local position the tween drives.</summary>
    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    /// <summary>Old name of value.</summary>
    public Vector3 position
    {
        get { return value; }
        set { this.value = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
    }

    /// <summary>Moves the object from where it is to pos (local) over duration.</summary>
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
