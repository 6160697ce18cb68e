// Part of the replacement for the NGUI widget kit: the base of all tweens, run on the engine's frames.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Animates one value from a start to an end over a duration, frame by frame in Update: after an
/// optional delay the factor goes 0 to 1 (or back), is shaped by the method, and handed to
/// OnUpdate. A Once tween disables itself at the end and runs its onFinished list.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    /// <summary>Shaping of the factor over time.</summary>
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut,
    }

    /// <summary>What happens at the end: stop, start over, or turn around.</summary>
    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    /// <summary>The tween whose onFinished list is running, else null.</summary>
    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    /// <summary>Seconds before the tween starts moving.</summary>
    public float delay = 0f;
    /// <summary>Seconds from start to end.</summary>
    public float duration = 1f;
    /// <summary>Run when a Once tween reaches its end.</summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private bool mStarted = false;
    private float mStartTime = 0f;
    private float mDuration = 0f;
    private float mAmountPerDelta = 1000f;
    private float mFactor = 0f;
    private int mLastFrame = -1;

    /// <summary>Factor change per second: 1/duration, signed by the direction played.</summary>
    private float amountPerDelta
    {
        get
        {
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * Mathf.Sign(mAmountPerDelta);
            }
            return mAmountPerDelta;
        }
    }

    /// <summary>Current position along the tween, 0 to 1 (before shaping).</summary>
    public float tweenFactor
    {
        get { return mFactor; }
        set { mFactor = Mathf.Clamp01(value); }
    }

    protected virtual void Start()
    {
        Update();
    }

    /// <summary>One step per frame (Start, Play and the frame's own Update share it).</summary>
    protected virtual void Update()
    {
        if (mLastFrame == Time.frameCount)
        {
            return;
        }
        mLastFrame = Time.frameCount;
        float delta = RealTime.deltaTime;
        float time = RealTime.time;

        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime)
        {
            return;
        }

        mFactor += amountPerDelta * delta;

        if (style == Style.Loop)
        {
            if (mFactor > 1f)
            {
                mFactor -= Mathf.Floor(mFactor);
            }
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }

        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            Finish();
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    /// <summary>Runs the onFinished list; one-shot entries drop out.</summary>
    private void Finish()
    {
        if (current != null)
        {
            return;
        }
        UITweener before = current;
        current = this;
        try
        {
            if (onFinished != null)
            {
                List<EventDelegate> running = onFinished;
                onFinished = new List<EventDelegate>();
                EventDelegate.Execute(running);
                for (int i = 0; i < running.Count; ++i)
                {
                    EventDelegate ed = running[i];
                    if (ed != null && !ed.oneShot)
                    {
                        EventDelegate.Add(onFinished, ed, ed.oneShot);
                    }
                }
            }
        }
        finally
        {
            current = before;
        }
    }

    /// <summary>Replaces the onFinished list with this callback.</summary>
    public void SetOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Set(onFinished, del);
    }

    /// <summary>Adds a callback to the onFinished list.</summary>
    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, del);
    }

    /// <summary>Shapes the factor by the method and applies it.</summary>
    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        if (method == Method.EaseIn)
        {
            val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
        }
        else if (method == Method.EaseOut)
        {
            val = Mathf.Sin(0.5f * Mathf.PI * val);
        }
        else if (method == Method.EaseInOut)
        {
            const float pi2 = Mathf.PI * 2f;
            val = val - Mathf.Sin(val * pi2) / pi2;
        }
        else if (method == Method.BounceIn)
        {
            val = BounceLogic(val);
        }
        else if (method == Method.BounceOut)
        {
            val = 1f - BounceLogic(1f - val);
        }
        OnUpdate(val, isFinished);
    }

    private static float BounceLogic(float val)
    {
        if (val < 0.363636f)
        {
            val = 7.5685f * val * val;
        }
        else if (val < 0.727272f)
        {
            val -= 0.545454f;
            val = 7.5625f * val * val + 0.75f;
        }
        else if (val < 0.909090f)
        {
            val -= 0.818181f;
            val = 7.5625f * val * val + 0.9375f;
        }
        else
        {
            val -= 0.9545454f;
            val = 7.5625f * val * val + 0.984375f;
        }
        return val;
    }

    /// <summary>Plays toward the end (true) or the start (false) from the current factor.</summary>
    public void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward)
        {
            mAmountPerDelta = -mAmountPerDelta;
        }
        enabled = true;
        Update();
    }

    /// <summary>Plays toward the end.</summary>
    public void PlayForward()
    {
        Play(true);
    }

    /// <summary>Plays toward the start.</summary>
    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>Goes back to the start of the current direction (the delay counts again) and applies it.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = amountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    /// <summary>Turns the direction around and keeps playing.</summary>
    public void Toggle()
    {
        if (mFactor > 0f)
        {
            mAmountPerDelta = -amountPerDelta;
        }
        else
        {
            mAmountPerDelta = Mathf.Abs(amountPerDelta);
        }
        enabled = true;
    }

    /// <summary>Applies the shaped factor (0 = from, 1 = to).</summary>
    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Makes the object's tween of type T (or adds one), set to play once forward from the start.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = NGUITools.Require<T>(go);
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }
}
