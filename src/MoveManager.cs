using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Core.World.UI;
using UnityEngine;

/// <summary>
/// Plays the UI's named animation clips (the legacy Animation component on an object) and
/// reports their end, and gives buttons and islands their standing tweens.
/// </summary>
public class MoveManager
{
    /// <summary>Scale of a jelly button while pressed.</summary>
    private static readonly Vector3 GlassPressedScale = new Vector3(0.9f, 0.9f, 0.9f);
    /// <summary>How far an island floats up and how long one way takes.</summary>
    private const float IslandFloatHeight = 8f;
    private const float IslandFloatDuration = 2f;

    private static MoveManager sInstance;

    /// <summary>Latest play per object, so a newer play or a stop cancels the older callback.</summary>
    private readonly Dictionary<GameObject, int> mPlayIds = new Dictionary<GameObject, int>();
    private int mNextPlayId;

    public static MoveManager Singleton
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new MoveManager();
            }
            return sInstance;
        }
    }

    /// <summary>
    /// Plays the clip animName of go's Animation with wrapMode; play runs it backwards (from its
    /// end). callBack runs once one length of the clip has passed (for Once, Default and
    /// ClampForever; a Loop or PingPong clip never ends). With play_immediately the clip starts
    /// over even when it is already playing; otherwise a running play of the same clip goes on
    /// and callBack comes at its end. A missing clip, or an object not shown, calls back at once.
    /// </summary>
    public void PlayAnimation(GameObject go, string animName, bool play = false, Action callBack = null,
        WrapMode wrapMode = WrapMode.Once, bool play_immediately = false)
    {
        if (go == null)
        {
            if (callBack != null)
            {
                callBack();
            }
            return;
        }
        Animation anim = go.GetComponent<Animation>();
        if (anim == null)
        {
            anim = go.AddComponent<Animation>();
        }
        int playId = ++mNextPlayId;
        mPlayIds[go] = playId;

        AnimationState state = anim[animName];
        if (state == null || !go.activeInHierarchy)
        {
            if (state == null)
            {
                Debug.LogWarning("MoveManager: no clip " + animName + " on " + go.name);
            }
            if (callBack != null)
            {
                callBack();
            }
            return;
        }

        float remaining = state.length;
        if (play_immediately || !anim.IsPlaying(animName))
        {
            state.wrapMode = wrapMode;
            anim.Play(animName);
            if (play)
            {
                state.speed = -1f;
                state.time = state.length;
            }
            else
            {
                state.speed = 1f;
            }
        }
        else
        {
            remaining = Mathf.Max(0f, state.length - Mathf.Abs(state.time));
        }

        if (callBack == null || wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong)
        {
            return;
        }
        DelegateCoroutine host = go.GetComponent<DelegateCoroutine>();
        if (host == null)
        {
            host = go.AddComponent<DelegateCoroutine>();
        }
        host.StartCoroutine(CallAfter(go, playId, remaining, callBack));
    }

    /// <summary>Stops go's animation; a callback still waiting for it is dropped.</summary>
    public void StopAnimation(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        mPlayIds.Remove(go);
        Animation anim = go.GetComponent<Animation>();
        if (anim != null)
        {
            anim.Stop();
        }
    }

    /// <summary>Makes go a jelly button: it squeezes while pressed and springs back on release.</summary>
    public void AddGalssBtnTween(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        UIButtonScale press = go.GetComponent<UIButtonScale>();
        if (press == null)
        {
            press = go.AddComponent<UIButtonScale>();
        }
        press.pressed = GlassPressedScale;
        press.hover = Vector3.one;
    }

    /// <summary>Lets an island float slowly up and down around where it stands.</summary>
    public void AddIslandTween(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        Vector3 rest = go.transform.localPosition;
        TweenPosition floating = TweenPosition.Begin(go, IslandFloatDuration, rest + new Vector3(0f, IslandFloatHeight, 0f));
        floating.from = rest;
        floating.style = UITweener.Style.PingPong;
        floating.method = UITweener.Method.EaseInOut;
    }

    private IEnumerator CallAfter(GameObject go, int playId, float seconds, Action callBack)
    {
        // At least one frame passes, so a zero-length clip still ends after this call returns.
        yield return null;
        if (seconds > 0f)
        {
            yield return new WaitForSeconds(seconds);
        }
        int current;
        if (go == null || !mPlayIds.TryGetValue(go, out current) || current != playId)
        {
            yield break;
        }
        mPlayIds.Remove(go);
        callBack();
    }
}
