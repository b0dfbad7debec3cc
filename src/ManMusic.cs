/*
 * Plays looping music and ambience tracks on a container object parented to the main camera, with
 * one AudioSource per clip; every track plays all the time and only its volume changes.
 * RebuildMusic creates tracks for a biome map's clips. Each frame Update runs UpdateSequencing,
 * which sets target volumes for ambience from biome weights and picks explore music, danger music
 * or ambience only, then UpdateFading, which moves each track toward its target. SetDanger sets a
 * timeout that the sequencer reads to switch to danger music. Start creates the list and the
 * container, so it must run before RebuildMusic.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ManMusic : Singleton.Manager<ManMusic>
{
    /// <summary>
    /// Pairs a source with a current and a target volume; the audible volume is the current volume
    /// times the manager's master volume.
    /// </summary>
    public class AudioWithVolume
    {
        public AudioSource m_Source;
        public float m_CurrentVolume;
        public float m_TargetVolume;

        public AudioWithVolume(AudioSource source)
        {
            m_Source = source;
            m_CurrentVolume = 0;
            m_TargetVolume = 0;
        }

        /// <summary>
        /// The target is clamped to 0..1. With blendIn true only the target changes and
        /// UpdateFading reaches it over time; with false the source jumps at once, e.g.
        /// SetVolume(0.5f, false) with master 0.8 gives a source volume of 0.4.
        /// </summary>
        public void SetVolume(float volume, bool blendIn)
        {
            m_TargetVolume = Mathf.Clamp01(volume);
            if (!blendIn)
            {
                m_CurrentVolume = m_TargetVolume;
                m_Source.volume = m_TargetVolume * Singleton.Manager<ManMusic>.inst.m_MasterVolume;
            }
        }
    }

    public List<AudioWithVolume> AudioSources
    {
        get;
        private set;
    }

    /// <summary>
    /// Index into AudioSources of the selected music track, or -1 for none, which leaves ambience
    /// only.
    /// </summary>
    public int m_CurrentMusic;
    public bool m_StartMusicOnBiomeChange = false;

    public bool m_EditorMuteAmbience = false;
    public bool m_EditorMuteMusic = false;

    public float m_BlendTime = 2.5f;
    public float m_BlendTimeToAmbience = 7f;
    public float m_DangerMusicHoldTime = 3.0f;
    public float m_ExploreMusicPlayTime = 30.0f;
    public float m_AmbiencePlayTime = 30.0f;
    
    public AudioClip m_InitialLoadingMusic = null;
    public float m_LoadingMusicDelay = 1.0f;
    /// <summary>
    /// A negative value means no loading music is pending; Start sets the delay only when a loading
    /// clip is assigned.
    /// </summary>
    private float m_LoadingMusicDelayTimer = -1.0f;
    [Range(0, 1)]
    public float m_MasterVolume = 1f;

    GameObject m_AudioContainer = null;
    bool m_DangerMusicIsPlaying = false;
    float m_DangerTimeout = 0;
    float m_ChangeMusicTimeout = 0;
    Biome m_CurrentMainBiome = null;

    /// <summary>
    /// Maps a clip's hash code to its index in AudioSources; it is cleared together with the list
    /// so the indices stay aligned.
    /// </summary>
    Dictionary<int, int> m_AudioSourceLookup = new Dictionary<int, int>();

    AudioWithVolume AddNewTrack(AudioClip clip)
    {
        // Each track starts playing, looped and silent, as soon as it is created; after that only
        // its volume decides whether it is heard.
        AudioSource newSource = m_AudioContainer.AddComponent<AudioSource>();
        newSource.clip = clip;
        newSource.loop = true;
        newSource.volume = 0;
        newSource.Play();

        // Recorded before Add, so Count is the index the new entry will occupy.
        m_AudioSourceLookup[clip.GetHashCode()] = AudioSources.Count;

        AudioWithVolume newAudio = new AudioWithVolume(newSource);
        AudioSources.Add(newAudio);

        return newAudio;
    }

    // find the source index by clip
    int LookupSourceIndexByClip(AudioClip clip)
    {
        int index = -1;
        // A null clip and an unknown clip both give -1, which callers treat as no track, so
        // ChangeCurrentMusic(null) selects ambience only.
        if (clip)
        {
            if (!m_AudioSourceLookup.TryGetValue(clip.GetHashCode(), out index))
            {
                index = -1;
            }
        }

        return index;
    }

    void UpdateSequencing()
    {
        // Nothing is sequenced until the terrain reports valid biome weights.
        if (!Singleton.Manager<ManTerrain>.inst.CurrentBiomeWeights.Valid)
        {
            return;
        }

        // ambience sequencing
        for (int i = Singleton.Manager<ManTerrain>.inst.CurrentBiomeWeights.NumWeights - 1; i >= 0; --i)
        {
            Biome biome = Singleton.Manager<ManTerrain>.inst.CurrentBiomeWeights.Biome(i);
            int ambienceIndex = biome ? LookupSourceIndexByClip(biome.m_Ambience) : -1;
            if (ambienceIndex != -1)
            {
                AudioWithVolume ambienceSource = AudioSources[ambienceIndex];

                float fadeAmount = Singleton.Manager<ManTerrain>.inst.CurrentBiomeWeights.Weight(i);

                // The ambience target moves toward the biome weight by at most deltaTime /
                // m_BlendTime per frame; at 60 fps with 2.5 s this step is about 0.0067, so going
                // from 0 to a weight of 1 takes about 2.5 s, and UpdateFading trails behind the
                // target.
                float deltaVolume = Time.deltaTime / m_BlendTime;
                float newVolume = ambienceSource.m_TargetVolume + Mathf.Clamp(fadeAmount - ambienceSource.m_TargetVolume, -deltaVolume, deltaVolume);
                ambienceSource.SetVolume(newVolume, true);
            }
        }

        // music 'free' sequencing
            Biome biome2 = Singleton.Manager<ManTerrain>.inst.CurrentBiomeWeights.Biome(0);
        // Biome 0 is taken as the main biome; when it changes, explore music restarts only if that
        // option is on and no danger music is playing.
        if (m_CurrentMainBiome != biome2)
        {
            m_CurrentMainBiome = biome2;
            if (m_StartMusicOnBiomeChange && !m_DangerMusicIsPlaying)
            {
                ChangeCurrentMusic(m_CurrentMainBiome.m_MusicExplore.PickRandom());
                m_ChangeMusicTimeout = Time.time + m_ExploreMusicPlayTime;
            }
        }

        // explore music - swap between explore and ambience clips over some time
        if (m_DangerMusicIsPlaying && Time.time > m_DangerTimeout)
        {
            // swap back to explore music once the danger is gone
            ChangeCurrentMusic(m_CurrentMainBiome.m_MusicExplore.PickRandom());
            m_ChangeMusicTimeout = Time.time + m_ExploreMusicPlayTime;
            m_DangerMusicIsPlaying = false;
        }
        // Danger music starts only while the timeout is still in the future; once it plays it
        // stays until the timeout passes, and then the block above returns to explore music.
        if (!m_DangerMusicIsPlaying) // dont change music when in danger
        {
            // danger music
            if (Time.time < m_DangerTimeout)
            {
                ChangeCurrentMusic(m_CurrentMainBiome.m_MusicDanger.PickRandom());
                m_DangerMusicIsPlaying = true;
            }
            // explore <-> ambience 
            else if (Time.time > m_ChangeMusicTimeout)
            {
                // Alternates the two states: with no music selected an explore clip starts, and
                // otherwise the music drops to ambience.
                ChangeCurrentMusic(m_CurrentMusic == -1 ? m_CurrentMainBiome.m_MusicExplore.PickRandom() : null);
                // m_CurrentMusic is read after the change, so the duration matches the new state.
                m_ChangeMusicTimeout = Time.time + (m_CurrentMusic == -1 ? m_AmbiencePlayTime : m_ExploreMusicPlayTime);
            }
        }
    }

    /// <summary>
    /// Targets only: the old track fades to 0 and the new one to 1; if both are the same track, the
    /// later target of 1 wins and it keeps playing.
    /// </summary>
    void ChangeCurrentMusic(AudioClip clip)
    {
        // fade down leaving one
        if (m_CurrentMusic != -1)
        {
            AudioSources[m_CurrentMusic].SetVolume(0f, true);
        }

        // set new one
        m_CurrentMusic = LookupSourceIndexByClip(clip);
        if (m_CurrentMusic != -1)
        {
            AudioSources[m_CurrentMusic].SetVolume(1f, true);
        }
    }

    void UpdateFading()
    {
        float deltaVolume = Time.deltaTime / m_BlendTime;
        // While no music is selected, every track fades at the slower ambience rate; with 7 s a
        // full fade takes 7 s instead of 2.5 s.
        if (m_CurrentMusic == -1)
        {
            deltaVolume = Time.deltaTime / m_BlendTimeToAmbience;
        }
        for (int i = 0; i < AudioSources.Count; ++i)
        {
            float deltaFade = Mathf.Clamp(AudioSources[i].m_TargetVolume - AudioSources[i].m_CurrentVolume, -deltaVolume, deltaVolume);
            AudioSources[i].m_CurrentVolume = Mathf.Clamp01(AudioSources[i].m_CurrentVolume + deltaFade);
            AudioSources[i].m_Source.volume = AudioSources[i].m_CurrentVolume * m_MasterVolume;
        }
    }
    
    float GetNextAvailableSequencePoint(float time)
    {
        return time;
    }

    public void SetDanger(bool on)
    {
        if (on)
        {
            // Each call while on pushes the timeout forward, so repeated calls keep danger active;
            // off sets it to 0, so it has expired by the next check.
            m_DangerTimeout = Time.time + m_DangerMusicHoldTime;
        }
        else
        {
            m_DangerTimeout = 0;
        }
    }

    /// <summary>
    /// Only the targets change and UpdateFading does the fade; ambience targets are set again from
    /// the biome weights on each later sequencing pass while the weights are valid.
    /// </summary>
    public void FadeDownAll()
    {
        for (int i = 0; i < AudioSources.Count; ++i)
        {
            AudioSources[i].m_TargetVolume = 0f;
        }
        m_CurrentMusic = -1;
    }

    public void RebuildMusic(BiomeMap biomeMap, bool clearFirst = false)
    {
        // clean existing out of the scene
        if (clearFirst)
        {
            // Only the AudioSource components are destroyed; the container object stays.
            for (int i = 0; i < AudioSources.Count; ++i)
            {
                Destroy(AudioSources[i].m_Source);
            }
            AudioSources.Clear();
            m_AudioSourceLookup.Clear();
            m_CurrentMusic = -1;
        }

        if (!biomeMap)
        { 
            return;
        }

        foreach (Biome biome in biomeMap.biomes)
        {
            foreach (AudioClip clip in biome.AllMusicClips)
            {
                // Skips null clips and clips that already have a track, so a clip shared by
                // several biomes gets one source; without clearFirst, a rebuild only adds new
                // clips.
                if (clip && !AudioSources.Any(a => a.m_Source.clip == clip))
                {
                    AddNewTrack(clip);
                }
            }
        }
    }

    void Start()
    {
        // create audio container for added 
        m_AudioContainer = new GameObject("Audio", typeof(AudioListener));
        // Needs a main camera to exist when Start runs.
        m_AudioContainer.transform.parent = Camera.main.transform;

        AudioSources = new List<AudioWithVolume>(10);

        if (m_InitialLoadingMusic)
        {
            m_LoadingMusicDelayTimer = m_LoadingMusicDelay;
        }
    }

    void Update()
    {
        // Counts the delay down once; when it crosses zero, the loading clip gets its own track at
        // full volume at once and becomes the current music.
        if (m_LoadingMusicDelayTimer > 0.0f)
        {
            m_LoadingMusicDelayTimer -= Time.deltaTime;

            if (m_LoadingMusicDelayTimer <= 0.0f && m_InitialLoadingMusic)
            {
                AudioWithVolume initialLoadingAudio = AddNewTrack(m_InitialLoadingMusic);
                initialLoadingAudio.SetVolume(1f, false);
                m_CurrentMusic = LookupSourceIndexByClip(m_InitialLoadingMusic);
            }
        }

        // Sequencing sets the targets before fading applies them in the same frame.
        UpdateSequencing();

        UpdateFading();
    }
}
