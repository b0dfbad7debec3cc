// Stand-in for the Unity engine's audio: clips with a length, sources that play them and a
// listener. Nothing is heard; a source's play position runs on with the frames (in real time, as
// the engine's audio does), so a clip that does not loop ends when its length has played.
namespace UnityEngine
{
    public enum AudioRolloffMode
    {
        Logarithmic,
        Linear,
        Custom
    }

    public sealed class AudioClip : Object
    {
        int m_Samples;
        int m_Channels;
        int m_Frequency;

        // Seconds of sound.
        public float length
        {
            get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f; }
        }

        public int samples
        {
            get { return m_Samples; }
        }

        public int channels
        {
            get { return m_Channels; }
        }

        public int frequency
        {
            get { return m_Frequency; }
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, m_Samples = lengthSamples, m_Channels = channels, m_Frequency = frequency };
        }
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] bool m_Loop;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] float m_Pitch = 1f;
        [SerializeField] float m_MinDistance = 1f;
        [SerializeField] float m_MaxDistance = 500f;
        [SerializeField] float m_DopplerLevel = 1f;
        [SerializeField] AudioRolloffMode m_RolloffMode = AudioRolloffMode.Logarithmic;

        bool m_Playing;
        // The real time at which the clip would have been at its start, at the current pitch.
        float m_StartTime;

        public AudioClip clip
        {
            get { return m_Clip; }
            set
            {
                if (m_Clip != value)
                {
                    m_Playing = false;
                }
                m_Clip = value;
            }
        }

        public bool loop
        {
            get { return m_Loop; }
            set
            {
                // A looping source that stops looping ends where its clip ends.
                float position = time;
                m_Loop = value;
                time = position;
            }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set
            {
                float position = time;
                m_Pitch = Mathf.Clamp(value, -3f, 3f);
                time = position;
            }
        }

        public float minDistance
        {
            get { return m_MinDistance; }
            set { m_MinDistance = Mathf.Max(0f, value); }
        }

        public float maxDistance
        {
            get { return m_MaxDistance; }
            set { m_MaxDistance = Mathf.Max(m_MinDistance, value); }
        }

        public float dopplerLevel
        {
            get { return m_DopplerLevel; }
            set { m_DopplerLevel = Mathf.Clamp(value, 0f, 5f); }
        }

        public AudioRolloffMode rolloffMode
        {
            get { return m_RolloffMode; }
            set { m_RolloffMode = value; }
        }

        // Playing, on an active object, and (unless it loops) not yet at the end of the clip.
        public bool isPlaying
        {
            get
            {
                if (!m_Playing || !m_Clip || !isActiveAndEnabled)
                {
                    return false;
                }
                return m_Loop || Elapsed < m_Clip.length;
            }
        }

        // The play position in seconds of the clip.
        public float time
        {
            get
            {
                if (!m_Playing || !m_Clip || m_Clip.length <= 0f)
                {
                    return 0f;
                }
                float elapsed = Elapsed;
                return m_Loop ? elapsed % m_Clip.length : Mathf.Min(elapsed, m_Clip.length);
            }
            set
            {
                m_StartTime = Time.realtimeSinceStartup - Mathf.Max(0f, value) / Mathf.Max(Mathf.Abs(m_Pitch), 1e-6f);
            }
        }

        float Elapsed
        {
            get { return (Time.realtimeSinceStartup - m_StartTime) * Mathf.Abs(m_Pitch); }
        }

        // A source on an inactive object cannot play, as in the engine.
        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            m_Playing = m_Clip;
            m_StartTime = Time.realtimeSinceStartup;
        }

        public void Stop()
        {
            m_Playing = false;
        }
    }

    // Where the sound is heard from; it has no settings the game reads.
    public sealed class AudioListener : Behaviour
    {
    }
}
