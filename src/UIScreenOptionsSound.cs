/*
 * Binds two sliders and a save button to the live sound settings. Show copies the current SFX and
 * music volumes into the sliders. Each slider change writes straight back to the sound bank or
 * music manager, so changes are heard before saving. The save button copies those live values into
 * the current user's profile, saves the profile and closes the screen. Listeners are added in
 * Awake and all are removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIScreenOptionsSound : UIScreen
{
    public Slider m_SFXVolume;
    public Slider m_MusicVolume;
    public Button m_SaveSettings;

    public override void Show()
    {
        base.Show();
        this.m_SFXVolume.value = Singleton.Manager<SoundBank>.inst.m_HumbleSoundAdjust;
        this.m_MusicVolume.value = Singleton.Manager<ManMusic>.inst.m_MasterVolume;
    }

    private void OnMusicVolumeChange(float value)
    {
        // The float argument is ignored and the slider's own value is read instead;
        // OnSFXVolumeChange does the same.
        Singleton.Manager<ManMusic>.inst.m_MasterVolume = this.m_MusicVolume.value;
    }

    private void OnSFXVolumeChange(float value)
    {
        Singleton.Manager<SoundBank>.inst.m_HumbleSoundAdjust = this.m_SFXVolume.value;
    }

    private void SaveSettings()
    {
        ManProfile.Profile currentUser = Singleton.Manager<ManProfile>.inst.GetCurrentUser();
        // With no current user the volumes stay applied for this session but are not written to
        // any profile, and the screen still closes.
        if (currentUser != null)
        {
            ManProfile.SoundSettings settings = currentUser.m_SoundSettings;
            settings.m_MusicVolume = Singleton.Manager<ManMusic>.inst.m_MasterVolume;
            settings.m_SFXVolume = Singleton.Manager<SoundBank>.inst.m_HumbleSoundAdjust;
            Singleton.Manager<ManProfile>.inst.Save();
        }
        Singleton.Manager<ManUI>.inst.PopScreen(true);
    }

    private void Awake()
    {
        this.m_SFXVolume.onValueChanged.AddListener(new UnityAction<float>(this.OnSFXVolumeChange));
        this.m_MusicVolume.onValueChanged.AddListener(new UnityAction<float>(this.OnMusicVolumeChange));
        this.m_SaveSettings.onClick.AddListener(new UnityAction(this.SaveSettings));
    }

    private void OnDestroy()
    {
        this.m_SFXVolume.onValueChanged.RemoveAllListeners();
        this.m_MusicVolume.onValueChanged.RemoveAllListeners();
        this.m_SaveSettings.onClick.RemoveAllListeners();
    }
}
