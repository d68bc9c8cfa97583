// Stand-in for the Unity engine (not a rebuild): audio sources, clips and the listener. No sound is
// output; playback state is tracked against Time.time.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
    }

    public sealed class AudioSource : Behaviour
    {
        public float volume = 1f, pitch = 1f;
        public bool loop;
        float startTime;
        bool playing;
        AudioClip current;
        public AudioClip clip { get => current; set { if (value != current) playing = false; current = value; } }
        // A non-looping clip stops once its length (scaled by pitch) has passed.
        public bool isPlaying
        {
            get
            {
                if (playing && !loop && current != null && Time.time - startTime >= current.length / (pitch > 0f ? pitch : 1f)) playing = false;
                return playing;
            }
        }
        public void Play() { if (current == null) return; startTime = Time.time; playing = true; }
        public void Stop() => playing = false;
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }
}
