using System.Collections.Generic;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Game.Manager;
using UnityEngine;

namespace Assets.Scripts.Core.Audio
{
    /// <summary>
    /// Plays the game's sounds through AudioSources on one persistent object: a looping background
    /// track, UI sounds and effect sounds. Clips are loaded from Resources (Audio/Background/,
    /// Audio/UI/, Audio/Effect/ plus the sound's name); a missing clip plays as a blank clip.
    /// </summary>
    public class AudioManager : BaseManager
    {
        private GameObject root;
        private AudioSource backgroundSource;
        private AudioSource uiSource;
        private readonly List<AudioSource> effectSources = new List<AudioSource>();
        private readonly List<AudioSource> heldSources = new List<AudioSource>();
        private readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
        private bool backgroundMuted;
        private bool effectMuted;
        private string backgroundPath;

        public static AudioManager Instance
        {
            get { return SingletonProvider<AudioManager>.Instance; }
        }

        /// <summary>
        /// Makes the sound object and takes the stored sound settings (music and effects on or off).
        /// </summary>
        public override void Init()
        {
            EnsureRoot();
            backgroundMuted = !SettingManager.Singleton.OpenSound;
            effectMuted = !SettingManager.Singleton.OpenSoundEffect;
            backgroundSource.mute = backgroundMuted;
        }

        /// <summary>
        /// Plays a UI sound once (not while effects are off).
        /// </summary>
        public void PlayUISound(UISoundAudioDefine.AudioUISoundType type)
        {
            EnsureRoot();
            if (effectMuted)
            {
                return;
            }
            uiSource.PlayOneShot(GetClip("Audio/UI/" + type));
        }

        /// <summary>
        /// Plays an effect sound and returns its source. With waitTriggerFrame the sound loops
        /// until the caller stops the returned source; otherwise it plays once. While effects are
        /// off nothing plays and null is returned.
        /// </summary>
        public AudioSource PlayEffectSound(EffectAudioDefine.AudioEffectSoundType type, bool waitTriggerFrame = false)
        {
            EnsureRoot();
            if (effectMuted)
            {
                return null;
            }
            AudioSource source = GetFreeEffectSource();
            source.clip = GetClip("Audio/Effect/" + type);
            source.loop = waitTriggerFrame;
            source.Play();
            if (waitTriggerFrame)
            {
                heldSources.Add(source);
            }
            return source;
        }

        /// <summary>
        /// Switches the background music to the track (looping); the same track keeps playing.
        /// </summary>
        public void SetBackgroundSoundType(BackgroundAudioDefine.AudioBackgroundSoundType type)
        {
            EnsureRoot();
            string path = "Audio/Background/" + type;
            if (path == backgroundPath && backgroundSource.isPlaying)
            {
                return;
            }
            backgroundPath = path;
            backgroundSource.clip = GetClip(path);
            backgroundSource.loop = true;
            backgroundSource.mute = backgroundMuted;
            backgroundSource.Play();
        }

        /// <summary>
        /// Background music on (true) or off (false), as the music setting is.
        /// </summary>
        public void MuteBackgroundSound(bool isOpen)
        {
            EnsureRoot();
            backgroundMuted = !isOpen;
            backgroundSource.mute = backgroundMuted;
        }

        /// <summary>
        /// UI and effect sounds on (true) or off (false), as the effect setting is; turning them
        /// off stops those playing.
        /// </summary>
        public void MuteEffect(bool isOpen)
        {
            EnsureRoot();
            effectMuted = !isOpen;
            if (effectMuted)
            {
                uiSource.Stop();
                foreach (AudioSource source in effectSources)
                {
                    source.Stop();
                }
                heldSources.Clear();
            }
        }

        /// <summary>
        /// Stops every sound (on logout); the settings stay.
        /// </summary>
        public override void Reset()
        {
            if (root == null)
            {
                return;
            }
            backgroundSource.Stop();
            backgroundPath = null;
            uiSource.Stop();
            foreach (AudioSource source in effectSources)
            {
                source.Stop();
            }
            heldSources.Clear();
        }

        /// <summary>
        /// Stops everything and removes the sound object.
        /// </summary>
        public override void Destroy()
        {
            Reset();
            if (root != null)
            {
                Object.Destroy(root);
            }
            root = null;
            effectSources.Clear();
            clips.Clear();
        }

        private void EnsureRoot()
        {
            if (root != null)
            {
                return;
            }
            root = new GameObject("AudioManager");
            Object.DontDestroyOnLoad(root);
            backgroundSource = root.AddComponent<AudioSource>();
            uiSource = root.AddComponent<AudioSource>();
            effectSources.Clear();
        }

        /// <summary>
        /// An effect source not playing and not held by a caller, a new one when all are busy.
        /// </summary>
        private AudioSource GetFreeEffectSource()
        {
            heldSources.RemoveAll(s => s == null || !s.isPlaying);
            foreach (AudioSource source in effectSources)
            {
                if (!source.isPlaying && !heldSources.Contains(source))
                {
                    return source;
                }
            }
            AudioSource added = root.AddComponent<AudioSource>();
            effectSources.Add(added);
            return added;
        }

        private AudioClip GetClip(string path)
        {
            AudioClip clip;
            if (clips.TryGetValue(path, out clip) && clip != null)
            {
                return clip;
            }
            clip = Resources.Load(path) as AudioClip;
            if (clip == null)
            {
                // Missing sound: a blank clip of one sample.
                clip = AudioClip.Create(path, 1, 1, 44100, false);
            }
            clips[path] = clip;
            return clip;
        }
    }
}
