// Stand-in for Unity's AudioSource, AudioClip and AudioListener (UnityEngine): keep clip, volume and playing state; play no sound.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;   // blank art: one second
        public int frequency { get; set; } = 44100;
        public int channels { get; set; } = 2;
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing;
        float startedAt;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float pitch { get; set; } = 1f;
        public int priority { get; set; } = 128;
        public float volume { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying
        {
            get
            {
                if (!playing) return false;
                if (loop || clip == null) return playing && clip != null;
                if (Time.time - startedAt >= clip.length / (pitch == 0f ? 1f : System.Math.Abs(pitch))) playing = false;
                return playing;
            }
        }
        public float time { get { return isPlaying ? Time.time - startedAt : 0f; } }
        public void Play() { if (clip == null) return; playing = true; startedAt = Time.time; }
        /// <summary>
        /// The delay argument is ignored and playback starts at once, while Unity waits that many
        /// samples first.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
        /// <summary>
        /// Nothing plays here and isPlaying does not change, while Unity plays the clip once over
        /// the current sound.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
