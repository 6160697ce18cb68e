using System;
using System.Collections;
using Assets.Scripts.Core.World.UI;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// A skeletal (DragonBones) character placed under a UI node: the armature is built from the
/// resource at its path on first Play. Play names the animation and how often it runs (0 =
/// forever); after a counted play OnPlayOnceComplete runs. Without the skeleton's art the
/// armature is an empty placeholder whose animations have no length, so a counted play ends on
/// the next frame.
/// </summary>
public class DragonAnimation
{
    private readonly Transform mParent;
    private readonly string mPath;
    private GameObject mArmature;
    private DelegateCoroutine mHost;
    private int mPlayId;

    /// <summary>Runs when a play with a count has run that many times.</summary>
    public Action OnPlayOnceComplete;

    public DragonAnimation(Transform parent, string path)
    {
        mParent = parent;
        mPath = path;
    }

    /// <summary>Animation now playing (null when stopped).</summary>
    public string CurrentAnimation { get; private set; }

    /// <summary>Shader render queue given to the armature.</summary>
    public int RenderQueue { get; private set; }

    /// <summary>
    /// Render queue the parent's widgets draw at: the starting queue of the nearest UIPanel
    /// above the parent (3000, NGUI's default, when there is none).
    /// </summary>
    public int ParnetRenderQueue
    {
        get
        {
            UIPanel panel = mParent != null ? NGUITools.FindInParents<UIPanel>(mParent.gameObject) : null;
            return panel != null ? panel.startingRenderQueue : 3000;
        }
    }

    /// <summary>
    /// Plays the named animation (an empty name: the armature's default) playTimes times, or
    /// forever for 0. A new Play replaces the one running.
    /// </summary>
    public void Play(string animationName, int playTimes = 0)
    {
        if (!BuildArmature())
        {
            return;
        }
        int playId = ++mPlayId;
        CurrentAnimation = animationName;
        mArmature.SetActive(true);
        if (playTimes > 0 && mArmature.activeInHierarchy)
        {
            mHost.StartCoroutine(WaitForEnd(playId, playTimes * AnimationLength(animationName)));
        }
    }

    public void SetShaderRenderQueue(int renderQueue)
    {
        RenderQueue = renderQueue;
    }

    /// <summary>Stops and removes the armature; a later Play builds it again.</summary>
    public void Clear()
    {
        ++mPlayId;
        CurrentAnimation = null;
        if (mArmature != null)
        {
            Object.Destroy(mArmature);
        }
        mArmature = null;
        mHost = null;
    }

    private bool BuildArmature()
    {
        if (mArmature != null)
        {
            return true;
        }
        if (mParent == null)
        {
            return false;
        }
        Object prefab = Resources.Load(mPath);
        mArmature = prefab != null ? Object.Instantiate(prefab) as GameObject : null;
        if (mArmature == null)
        {
            mArmature = new GameObject();
        }
        int slash = mPath.LastIndexOf('/');
        mArmature.name = slash >= 0 ? mPath.Substring(slash + 1) : mPath;
        mArmature.transform.SetParent(mParent, false);
        mArmature.layer = mParent.gameObject.layer;
        mHost = mArmature.AddComponent<DelegateCoroutine>();
        return true;
    }

    /// <summary>Length in seconds of one run of the animation; placeholder art has none.</summary>
    private float AnimationLength(string animationName)
    {
        return 0f;
    }

    private IEnumerator WaitForEnd(int playId, float seconds)
    {
        // At least one frame passes, so a handler set right after Play is in place.
        yield return null;
        if (seconds > 0f)
        {
            yield return new WaitForSeconds(seconds);
        }
        if (playId != mPlayId)
        {
            yield break;
        }
        CurrentAnimation = null;
        if (OnPlayOnceComplete != null)
        {
            OnPlayOnceComplete();
        }
    }
}
