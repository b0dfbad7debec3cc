/*
 * Plays random audio clips from banks indexed by the SoundBanks enum, each bank carrying its own
 * volume and pitch. Initialise, called from Start, builds a pooled template object with an
 * AudioSource and a SoundObject. Every play spawns from that template, so Initialise must run
 * before any sound plays. Sound lets serialized fields name a bank and caches that bank's clip
 * array.
 */
using UnityEngine;

public class SoundBank : Singleton.Manager<SoundBank>
{
    [System.Serializable]
    public class Bank
    {
        public AudioClip[] m_Clips;

        public float m_Volume = 1f;
        public float m_Pitch = 1f;

        public AudioClip this[int key]
        {
            get
            {
                return m_Clips[key];
            }
            set
            {
                m_Clips[key] = value;
            }
        }
    }

    /// <summary>
    /// Caches the named bank's clips on first play, and setting m_Clear forces one refresh. Volume
    /// and pitch are read from the bank on every play.
    /// </summary>
    [System.Serializable]
    public class Sound
    {
        public SoundBanks m_BankName;
        public bool m_Clear = false;
        private AudioClip[] m_Bank;

        public void Play(Vector3 pos)
        {
            float volume = 1f;
            float pitch = 1f;

            if (m_Bank == null || m_Clear || m_Bank.Length == 0)
            {
                if (m_BankName == SoundBanks.Null)
                {
                    return;
                }
                m_Bank = Singleton.Manager<SoundBank>.inst.m_Banks[(int)m_BankName].m_Clips;
                m_Clear = false;
            }
            volume = Singleton.Manager<SoundBank>.inst.m_Banks[(int)m_BankName].m_Volume;
            pitch = Singleton.Manager<SoundBank>.inst.m_Banks[(int)m_BankName].m_Pitch;
            Singleton.Manager<SoundBank>.inst.PlayBankRandom(m_Bank, pos, volume, pitch);
        }
    }

    private Transform m_SoundObj;
    /// <summary>
    /// Indexed by casting a SoundBanks value to int, so entries must follow the enum's order.
    /// </summary>
    public Bank[] m_Banks = new Bank[1];
    public int m_SoundPoolSize = 150;

    public float m_HumbleSoundAdjust = 0.5f;

    /// <summary>
    /// Plays at the main camera's position.
    /// </summary>
    public void PlayBankRandom(SoundBanks bankName)
    {
        PlayBankRandom(bankName, Camera.main.transform.position);
    }

    /// <summary>
    /// Returns the SoundObject playing a random clip that follows trans, or null when the bank has
    /// no clips.
    /// </summary>
    public SoundObject PlayMovingSource(SoundBanks bankName, Transform trans, bool loop = false,
        float fadeInDuration = 0.0f, float fadeOutDuration = 0.0f, bool keepAliveIfSilent = false)
    {
        SoundObject returnSound = Singleton.Manager<SoundBank>.inst.m_SoundObj.Spawn().GetComponent<SoundObject>();
        AudioClip[] bank = Singleton.Manager<SoundBank>.inst.m_Banks[(int)bankName].m_Clips;

        if (bank.Length > 0)
        {
            float volume = Singleton.Manager<SoundBank>.inst.m_Banks[(int)bankName].m_Volume;
            float pitch = Singleton.Manager<SoundBank>.inst.m_Banks[(int)bankName].m_Pitch;

            returnSound.PlaySound(bank[Random.Range(0, bank.Length)], trans.position, volume, pitch, loop,
                trans, fadeInDuration, fadeOutDuration, keepAliveIfSilent);
            return returnSound;
        }
        return null;
    }

    public void PlayBankRandom(SoundBanks bankName, Vector3 pos)
    {
        // Outside play mode nothing plays; only a log line is written.
        if (Application.isPlaying)
        {
            AudioClip[] bank = Singleton.Manager<SoundBank>.inst.m_Banks[(int)bankName].m_Clips;

            if (bank.Length > 0)
            {
                float volume = Singleton.Manager<SoundBank>.inst.m_Banks[(int)bankName].m_Volume;
                float pitch = Singleton.Manager<SoundBank>.inst.m_Banks[(int)bankName].m_Pitch;

                PlayBankRandom(bank, pos, volume, pitch);
            }
        }
        else
        {
            Debug.Log("unimplemented");
        }
    }

    private void PlayBankRandom(AudioClip[] bank, float volume, float pitch)
    {
        PlayBankRandom(bank, Camera.main.transform.position, volume, pitch);
    }

    /// <summary>
    /// Ignores an empty bank; otherwise spawns a pooled object and plays one clip chosen uniformly.
    /// </summary>
    private void PlayBankRandom(AudioClip[] bank, Vector3 pos, float volume, float pitch)
    {
        if (bank.Length == 0)
        {
            return;
        }
        SoundObject so = Singleton.Manager<SoundBank>.inst.m_SoundObj.Spawn().GetComponent<SoundObject>();
        so.PlaySound(bank[Random.Range(0, bank.Length)], pos, volume, pitch);
    }

    void Start()
    {
        Initialise();
    }

    public void Initialise()
    {
        m_SoundObj = new GameObject("Audio source").transform;
        m_SoundObj.gameObject.AddComponent<AudioSource>();
        m_SoundObj.gameObject.AddComponent<SoundObject>();
        // The pool size comes from m_SoundPoolSize; the Spawn calls above draw from this template.
        m_SoundObj.CreatePool(m_SoundPoolSize);
    }
}
