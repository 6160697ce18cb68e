// Part of the stand-in for the Unity engine: AudioClip and AudioSource (play state kept, no sound).
namespace UnityEngine
{
    /// <summary>A sound: its length in samples at a frequency (no sound data is kept).</summary>
    public sealed class AudioClip : Object
    {
        public AudioClip()
        {
            frequency = 44100;
            channels = 1;
        }

        public int samples { get; private set; }

        public int channels { get; private set; }

        public int frequency { get; private set; }

        /// <summary>Length in seconds.</summary>
        public float length
        {
            get { return frequency <= 0 ? 0f : (float)samples / frequency; }
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.samples = lengthSamples;
            clip.channels = channels;
            clip.frequency = frequency;
            return clip;
        }
    }

    /// <summary>Plays a clip: it counts as playing for the clip's length of game time (always when looping).</summary>
    public class AudioSource : Behaviour
    {
        private bool playing;
        private bool paused;
        private float startTime;
        private float pausedAt;

        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public bool mute { get; set; }

        public float volume { get; set; } = 1f;

        public float pitch { get; set; } = 1f;

        public bool playOnAwake { get; set; } = true;

        /// <summary>True from Play until the clip's length has passed (or Stop).</summary>
        public bool isPlaying
        {
            get
            {
                if (!playing || paused || clip == null)
                {
                    return false;
                }
                if (loop)
                {
                    return true;
                }
                if (Time.time - startTime >= clip.length / System.Math.Max(0.01f, System.Math.Abs(pitch)))
                {
                    playing = false;
                }
                return playing;
            }
        }

        /// <summary>Seconds played of the current clip.</summary>
        public float time
        {
            get
            {
                if (!playing || clip == null)
                {
                    return 0f;
                }
                float t = (paused ? pausedAt : Time.time) - startTime;
                return loop && clip.length > 0f ? t % clip.length : Mathf.Min(t, clip.length);
            }
            set { startTime = Time.time - value; }
        }

        public void Play()
        {
            playing = clip != null;
            paused = false;
            startTime = Time.time;
        }

        public void Play(ulong delay)
        {
            Play();
        }

        public void Stop()
        {
            playing = false;
            paused = false;
        }

        public void Pause()
        {
            if (playing && !paused)
            {
                paused = true;
                pausedAt = Time.time;
            }
        }

        public void UnPause()
        {
            if (paused)
            {
                paused = false;
                startTime += Time.time - pausedAt;
            }
        }

        /// <summary>Plays a clip once over whatever plays (nothing is heard; nothing else changes).</summary>
        public void PlayOneShot(AudioClip oneShot)
        {
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
        }
    }

    /// <summary>The ear of the scene (one per scene; kept only as a component).</summary>
    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;

        public static bool pause { get; set; }
    }
}
