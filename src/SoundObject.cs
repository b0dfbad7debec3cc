/*
 * Plays one clip through a pooled AudioSource, either at a fixed point or following a transform,
 * and scales every volume it sets by the SoundBank's m_HumbleSoundAdjust. PlaySound sets up the
 * clip, position, distances and fade lengths and starts playback. From then on, Update moves the
 * object and steps whichever fade is active, using the shared m_FadeTime counter. FadeOut and Stop
 * only raise a flag, and the volume ramp happens in later Updates. Update also recycles the
 * transform once a non-looping clip ends, or once the volume reaches 0 and keep-alive is off.
 * Awake must have cached the transform and AudioSource before PlaySound is called.
 */
using UnityEngine;

public class SoundObject : MonoBehaviour
{
    public bool alive { get; set; }

    /// <summary>
    /// Reports the source's current volume, which already includes fade progress and the global
    /// adjustment, so during a fade it is below the requested volume.
    /// </summary>
    public float Volume
    {
        get
        {
            if (myAudio)
                return myAudio.volume;
            return 0;
        }
    }

    public bool IsPlaying
    {
        get
        {
            return m_Playing;
        }
    }

    private AudioSource myAudio;

    private float fadeInDuration;
    private float fadeOutDuration;

    private bool fadingOut;

    private bool followTransform;
    private Transform toFollow;

    private Transform trans;


    /// <summary>
    /// Set by PlaySound and Restart; Update clears it only when a fade-out completes.
    /// </summary>
    private bool m_Playing;
    /// <summary>
    /// When true, silence alone does not recycle the object. Stop clears it, so a stopped sound is
    /// recycled once its fade-out reaches 0.
    /// </summary>
    private bool m_KeepAliveIfSilent;

    /// <summary>
    /// Requested volume before the SoundBank adjustment; each fade step scales from this value.
    /// </summary>
    private float m_Volume;

    private bool m_FadingIn;
    /// <summary>
    /// One counter serves both fades. PlaySound and each completed fade reset it to 0.
    /// </summary>
    private float m_FadeTime;

    /// <summary>
    /// Example: volume 0.5, m_Volume 0.8 and adjustment 1 give 0.4. m_Volume is left unchanged, so
    /// the next fade step in Update overwrites this value.
    /// </summary>
    public void AdjustVolume(float volume)
    {
        myAudio.volume = volume * (m_Volume * Singleton.Manager<SoundBank>.inst.m_HumbleSoundAdjust);
    }

    public void Restart()
    {
        m_Playing = true;
        m_FadingIn = true;

        if (fadeInDuration != 0)
        {
            m_FadingIn = true;
            myAudio.volume = 0;
        }
        else
        {
            myAudio.volume = m_Volume * Singleton.Manager<SoundBank>.inst.m_HumbleSoundAdjust;
        }
    }

    public void FadeOut()
    {
        fadingOut = true;
    }

    /// <summary>
    /// Unlike FadeOut, this also drops keep-alive, so the silent source gets recycled.
    /// </summary>
    public void Stop()
    {
        m_KeepAliveIfSilent = false;
        fadingOut = true;
    }

    public void PlaySound(AudioClip clip, Vector3 position, float volume, float pitch, bool loop = false, Transform toFollowT = null, float fadeInSpeed = 0f, float fadeOutSpeed = 0f, bool keepAliveIfSilent = false)
    {
        myAudio.clip = clip;

        // Copies the position now so the first frame is right; Update keeps copying it while
        // followTransform is set.
        if (toFollowT)
        {
            toFollow = toFollowT;
            trans.position = toFollow.position;
            followTransform = true;
        }
        else
        {
            trans.position = position;
            followTransform = false;
        }

        m_Volume = volume;
        m_KeepAliveIfSilent = keepAliveIfSilent;

        // Overrides the 25 minimum distance set in Awake with the global values.
        myAudio.rolloffMode = AudioRolloffMode.Linear;
        myAudio.maxDistance = Globals.inst.AudioMaxDistance;
        myAudio.minDistance = Globals.inst.AudioMinDistance;

        fadeInDuration = fadeInSpeed;
        fadeOutDuration = fadeOutSpeed;

        // Clears fade state that may be left over from the object's previous use in the pool.
        m_Playing = true;
        fadingOut = false;
        m_FadeTime = 0f;

        // fadeInSpeed acts as a duration in seconds; 0 means start at full volume.
        if (fadeInDuration != 0)
        {
            m_FadingIn = true;
            myAudio.volume = 0;
        }
        else
        {
            myAudio.volume = volume * Singleton.Manager<SoundBank>.inst.m_HumbleSoundAdjust;
        }
        myAudio.pitch = pitch;

        myAudio.loop = loop;
        alive = true;

        myAudio.Play();
    }

    private void Awake()
    {
        trans = transform;
        myAudio = GetComponent<AudioSource>();
        myAudio.minDistance = 25;
        myAudio.dopplerLevel = 0;
    }

    private void Update()
    {
        if (myAudio)
        {
            if (followTransform)
            {
                trans.position = toFollow.position;
            }

            // Fade-in is checked first, so a fade-out requested mid-fade-in only starts once the
            // fade-in has finished. Example: duration 2, m_Volume 0.8 and adjustment 1 give a
            // volume of 0.25 × 0.8 = 0.2 after 0.5 s.
            if (m_FadingIn)
            {
                m_FadeTime += Time.deltaTime;

                if (m_FadeTime >= fadeInDuration)
                {
                    // The fade-in duration has passed so stop fading in and go to playing
                    myAudio.volume = m_Volume * Singleton.Manager<SoundBank>.inst.m_HumbleSoundAdjust;
                    m_FadingIn = false;
                    m_FadeTime = 0.0f;
                }
                else
                {
                    // Plot out the fade-in
                    myAudio.volume = (m_FadeTime / fadeInDuration) * m_Volume * Singleton.Manager<SoundBank>.inst.m_HumbleSoundAdjust;
                }
            }
            else if (fadingOut)
            {

                // With a duration of 0, the first frame already satisfies m_FadeTime >= 0 and cuts
                // the volume to 0. With a duration of 1 and m_Volume 0.8, a time of 0.25 s gives
                // (0.8 − 0.2) × adjustment = 0.6.
                m_FadeTime += Time.deltaTime;

                if (m_FadeTime >= fadeOutDuration)
                {
                    // The fade-out duration has passed so stop
                    myAudio.volume = 0;
                    fadingOut = false;
                    m_FadeTime = 0.0f;
                    m_Playing = false;

                }
                else
                {
                    // Plot out the fade-out
                    myAudio.volume = (m_Volume - ((m_FadeTime / fadeOutDuration) * m_Volume)) * Singleton.Manager<SoundBank>.inst.m_HumbleSoundAdjust;
                }
            }


            // Looping clips never end on their own, so only silence without keep-alive recycles
            // them. The clip is cleared before the transform is handed to Recycle.
            if ((!myAudio.isPlaying && !myAudio.loop) || (myAudio.volume <= 0 && !m_KeepAliveIfSilent))
            {
                alive = false;
                myAudio.clip = null;
                trans.Recycle(true);
            }
        }
    }

    private enum PlayState
    {
        Stopped,
        FadeIn,
        Playing,
        FadeOut
    }
}
