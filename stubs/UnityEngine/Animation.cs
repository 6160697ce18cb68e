// Part of the stand-in for the Unity engine: the legacy Animation component (clip timing only).
namespace UnityEngine
{
    /// <summary>What a clip does at its end.</summary>
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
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

    /// <summary>An animation clip: a name and a length in seconds (no curves are kept).</summary>
    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>The play state of one clip on an Animation, timed by game time.</summary>
    public sealed class AnimationState
    {
        internal Animation owner;
        internal bool playing;
        private float startTime;
        private float playSpeed = 1f;
        private WrapMode ownWrap = WrapMode.Default;

        public AnimationClip clip { get; internal set; }

        public string name { get; internal set; }

        public float length
        {
            get { return clip.length; }
        }

        /// <summary>Play rate; negative plays backwards (from time down to 0).</summary>
        public float speed
        {
            get { return playSpeed; }
            set
            {
                float t = time;
                playSpeed = value;
                time = t;
            }
        }

        public WrapMode wrapMode
        {
            get { return ownWrap == WrapMode.Default ? owner.wrapMode : ownWrap; }
            set { ownWrap = value; }
        }

        /// <summary>Position in the clip, in seconds.</summary>
        public float time
        {
            get { return (Time.time - startTime) * playSpeed; }
            set { startTime = playSpeed == 0f ? Time.time : Time.time - value / playSpeed; }
        }

        public float normalizedTime
        {
            get { return length <= 0f ? 1f : time / length; }
            set { time = value * length; }
        }

        internal void Start()
        {
            playing = true;
            startTime = Time.time;
        }

        /// <summary>True while playing: a Once/Default clip ends at its end (its start when backwards); the others go on.</summary>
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
            float t = time;
            if (playSpeed >= 0f ? t >= length : t <= 0f)
            {
                playing = false;
            }
            return playing;
        }
    }

    /// <summary>
    /// Plays named clips by game time (nothing moves: clips hold no curves). On a placeholder object (a
    /// prefab the game does not ship) a clip it lacks is made empty (length 0), like its other missing parts.
    /// </summary>
    public class Animation : Behaviour
    {
        private readonly System.Collections.Generic.List<AnimationState> states = new System.Collections.Generic.List<AnimationState>();

        public WrapMode wrapMode { get; set; } = WrapMode.Default;

        /// <summary>The default clip (Play() plays it).</summary>
        public AnimationClip clip { get; set; }

        /// <summary>The state of the named clip, or null when there is no such clip.</summary>
        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in states)
                {
                    if (s.name == name)
                    {
                        return s;
                    }
                }
                AnimationClip found = clip != null && clip.name == name ? clip : null;
                if (found == null && gameObject != null && gameObject.isPlaceholder && !string.IsNullOrEmpty(name))
                {
                    found = new AnimationClip();
                    found.name = name;
                }
                if (found == null)
                {
                    return null;
                }
                AddClip(found, name);
                return states[states.Count - 1];
            }
        }

        /// <summary>Adds a clip under the given name (a state of that name is replaced).</summary>
        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            AnimationState made = new AnimationState();
            made.owner = this;
            made.clip = clip;
            made.name = newName;
            states.Add(made);
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.IsRunning();
        }

        /// <summary>Plays the default clip; false when there is none.</summary>
        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        /// <summary>Plays the named clip from its start, stopping the others; false when there is no such clip.</summary>
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState other in states)
            {
                other.playing = false;
            }
            s.Start();
            return true;
        }

        /// <summary>Plays the clip at once (there is no cross-fade here) and answers its state.</summary>
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode)
        {
            return Play(animation) ? this[animation] : null;
        }

        public void Stop()
        {
            foreach (AnimationState s in states)
            {
                s.playing = false;
            }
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
