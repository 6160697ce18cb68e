// Part of the stand-in for the Unity engine: the legacy Animation component (clip timing only).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>What a clip does at its end.</summary>
    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
        PingPong = 4,
        Default = 0,
        ClampForever = 8,
        Clamp = 1
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    /// <summary>An animation clip: a name and a length (no curves are kept).</summary>
    public sealed class AnimationClip : Object
    {
        public float length { get; set; }

        public float frameRate { get; set; } = 30f;

        public WrapMode wrapMode { get; set; }

        public bool legacy { get; set; } = true;
    }

    /// <summary>The play state of one clip on an Animation.</summary>
    public sealed class AnimationState
    {
        internal Animation owner;
        internal bool playing;
        internal float startTime;

        public AnimationClip clip { get; internal set; }

        public string name { get; internal set; }

        public float speed { get; set; } = 1f;

        public float weight { get; set; } = 1f;

        public int layer { get; set; }

        public bool enabled
        {
            get { return playing; }
            set
            {
                if (value && !playing)
                {
                    playing = true;
                    startTime = Time.time;
                }
                else if (!value)
                {
                    playing = false;
                }
            }
        }

        private WrapMode ownWrap = WrapMode.Default;

        public WrapMode wrapMode
        {
            get { return ownWrap == WrapMode.Default ? (owner == null ? WrapMode.Once : owner.wrapMode) : ownWrap; }
            set { ownWrap = value; }
        }

        public float length
        {
            get { return clip == null ? 0f : clip.length; }
        }

        /// <summary>Seconds played since Play (scaled by speed).</summary>
        public float time
        {
            get { return playing ? (Time.time - startTime) * speed : 0f; }
            set { startTime = Time.time - (speed == 0f ? 0f : value / speed); }
        }

        public float normalizedTime
        {
            get { return length <= 0f ? 1f : time / length; }
            set { time = value * length; }
        }

        /// <summary>True while playing: a Once/Default clip ends after its length; Loop, PingPong and ClampForever go on.</summary>
        internal bool IsRunning()
        {
            if (!playing)
            {
                return false;
            }
            WrapMode mode = wrapMode;
            if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever)
            {
                return true;
            }
            if (time >= length)
            {
                playing = false;
            }
            return playing;
        }
    }

    /// <summary>
    /// Plays named clips by game time. On a placeholder object (a prefab the game does not ship) a clip
    /// it lacks is made empty (length 0), like the object's other missing parts.
    /// </summary>
    public class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationClip clip { get; set; }

        public bool playAutomatically { get; set; } = true;

        public WrapMode wrapMode { get; set; } = WrapMode.Default;

        public bool animatePhysics { get; set; }

        public AnimationState this[string name]
        {
            get { return GetState(name); }
        }

        private AnimationState GetState(string name)
        {
            foreach (AnimationState s in states)
            {
                if (s.name == name)
                {
                    return s;
                }
            }
            if (clip != null && clip.name == name)
            {
                return AddState(clip, name);
            }
            if (gameObject != null && gameObject.isPlaceholder && !string.IsNullOrEmpty(name))
            {
                AnimationClip blank = new AnimationClip();
                blank.name = name;
                return AddState(blank, name);
            }
            return null;
        }

        private AnimationState AddState(AnimationClip c, string name)
        {
            AnimationState s = new AnimationState();
            s.owner = this;
            s.clip = c;
            s.name = name;
            states.Add(s);
            return s;
        }

        public void AddClip(AnimationClip newClip, string newName)
        {
            RemoveClip(newName);
            AddState(newClip, newName);
        }

        public void RemoveClip(string clipName)
        {
            states.RemoveAll(s => s.name == clipName);
        }

        public int GetClipCount()
        {
            return states.Count;
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = GetState(name);
            return s == null ? null : s.clip;
        }

        /// <summary>True while any clip is playing.</summary>
        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in states)
                {
                    if (s.IsRunning())
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = null;
            foreach (AnimationState st in states)
            {
                if (st.name == name)
                {
                    s = st;
                }
            }
            return s != null && s.IsRunning();
        }

        /// <summary>Plays the default clip.</summary>
        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(PlayMode mode)
        {
            return Play();
        }

        /// <summary>Plays the named clip from its start, stopping the others; false when there is no such clip.</summary>
        public bool Play(string animation)
        {
            AnimationState s = GetState(animation);
            if (s == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState other in states)
            {
                if (other != s)
                {
                    other.playing = false;
                }
            }
            s.playing = true;
            s.startTime = Time.time;
            return true;
        }

        public bool Play(string animation, PlayMode mode)
        {
            return Play(animation);
        }

        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        /// <summary>Plays the clip (PlayNow: at once) and answers its state.</summary>
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode)
        {
            return Play(animation) ? GetState(animation) : null;
        }

        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            return Play(animation) ? GetState(animation) : null;
        }

        public void Stop()
        {
            foreach (AnimationState s in states)
            {
                s.playing = false;
            }
        }

        public void Stop(string name)
        {
            AnimationState s = GetState(name);
            if (s != null)
            {
                s.playing = false;
            }
        }

        public void Rewind()
        {
            foreach (AnimationState s in states)
            {
                s.startTime = Time.time;
            }
        }

        public void Rewind(string name)
        {
            AnimationState s = GetState(name);
            if (s != null)
            {
                s.startTime = Time.time;
            }
        }

        public void Sample()
        {
        }

        public IEnumerator GetEnumerator()
        {
            return states.ToArray().GetEnumerator();
        }
    }

    /// <summary>Fog kinds of a scene's lighting.</summary>
    public enum FogMode
    {
        Linear = 1,
        Exponential = 2,
        ExponentialSquared = 3
    }
}
