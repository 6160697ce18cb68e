// Part of the stand-in for the Unity engine: AudioClip and AudioSource (play state kept, no sound).
namespace UnityEngine
{
    /// <summary>A sound: its length in samples at a frequency (no sound data is kept).</summary>
    public sealed class AudioClip : Object
    {
        private int samples;
        private int frequency;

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
            clip.frequency = frequency;
            return clip;
        }
    }

    /// <summary>Plays a clip: it counts as playing for the clip's length of game time (always when looping).</summary>
    public class AudioSource : Behaviour
    {
        private bool playing;
        private float startTime;

        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        private bool muted;

        /// <summary>Muted or not; a change is logged ("[Audio] muted/unmuted" with the clip), as it is heard.</summary>
        public bool mute
        {
            get { return muted; }
            set
            {
                if (muted != value)
                {
                    muted = value;
                    Debug.Log("[Audio] " + (value ? "muted " : "unmuted ") + (clip == null ? name : clip.name));
                }
            }
        }

        /// <summary>True from Play until the clip's length has passed (or Stop).</summary>
        public bool isPlaying
        {
            get
            {
                if (playing && !loop && (clip == null || Time.time - startTime >= clip.length))
                {
                    playing = false;
                }
                return playing;
            }
        }

        public void Play()
        {
            playing = clip != null;
            startTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }

        /// <summary>Plays a clip once over whatever plays (nothing is heard; the source's state does not change).</summary>
        public void PlayOneShot(AudioClip oneShot)
        {
        }
    }
}
