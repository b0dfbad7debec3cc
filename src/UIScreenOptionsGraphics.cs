/*
 * Graphics options screen. Awake fills the resolution and quality dropdowns and wires their open
 * events and the Apply button. OnEnable copies the current screen mode, quality level and camera
 * effects into the controls. ApplySettings changes only what differs, saves the effect toggles to
 * the profile and closes the screen. Opening one dropdown closes the others.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIScreenOptionsGraphics : UIScreen
{
    [Tooltip("1st: resolution, 2nd: quality")]
    public UIDropdown[] m_Dropdowns;
    public Toggle m_Fullscreen;
    public Toggle m_DepthOfField;
    public Toggle m_HDR;
    public Toggle m_SSAO;
    public Toggle m_AntiAliasing;
    public Button m_Apply;

    void Awake()
    {

        // Entries are "widthxheight" in Screen.resolutions order, so a selected index maps
        // straight back to that array.
        m_Dropdowns[0].SetData((from x in Screen.resolutions select x.width + "x" + x.height).ToArray(), 250, 0);
        m_Dropdowns[1].SetData(QualitySettings.names, 250);
        for (int i = 0; i < m_Dropdowns.Length; i++)
        {
            // Copies the index so each lambda keeps its own value instead of sharing the loop
            // variable.
            int x = i;
            m_Dropdowns[i].SubscribeToOpenEvent(() => { OnDropdownOpened(x); });
        }
        m_Apply.onClick.AddListener(ApplySettings);
        // Runs the control setup on creation; OnEnable also runs again each time the screen is
        // enabled.
        OnEnable();
    }
    void ApplySettings()
    {
        // FindIndex returns -1 when the current size is not in the list, so any selection then
        // counts as a change and SetResolution is called.
        if (Mathf.RoundToInt(m_Dropdowns[0].m_CurrentSelected) != Array.FindIndex(Screen.resolutions, x => x.width == Screen.width && x.height == Screen.height))
        {
            Screen.SetResolution(Screen.resolutions[Mathf.RoundToInt(m_Dropdowns[0].m_CurrentSelected)].width, Screen.resolutions[Mathf.RoundToInt(m_Dropdowns[0].m_CurrentSelected)].height, m_Fullscreen.isOn);
        }
        else
        {
            // SetResolution already applies fullscreen, so it is set separately only when the
            // resolution is unchanged.
            if (m_Fullscreen.isOn != Screen.fullScreen)
            {
                Screen.fullScreen = m_Fullscreen.isOn;
            }
        }

        // Each effect may be absent, so it is changed only when it exists.
        if (Singleton.Manager<CameraManager>.inst.SSAO) Singleton.Manager<CameraManager>.inst.SSAO.enabled = m_SSAO.isOn;
        if (Singleton.Manager<CameraManager>.inst.DOF) Singleton.Manager<CameraManager>.inst.DOF.enabled = m_DepthOfField.isOn;
        if (Singleton.Manager<CameraManager>.inst.AA) Singleton.Manager<CameraManager>.inst.AA.enabled = m_AntiAliasing.isOn;
        Camera.main.hdr = m_HDR.isOn;
        var prof = Singleton.Manager<ManProfile>.inst.GetCurrentUser();

        if (prof != null)
        {
            var settings = prof.m_GraphicsSettings;
            settings.m_SSAO = m_SSAO.isOn;
            settings.m_DOF = m_DepthOfField.isOn;
            settings.m_HDR = m_HDR.isOn;
            settings.m_AA = m_AntiAliasing.isOn;
            Singleton.Manager<ManProfile>.inst.Save();
        }

        // The quality level is changed only when the selection differs, after the profile has been
        // saved.
        if (Mathf.RoundToInt(m_Dropdowns[1].m_CurrentSelected) != QualitySettings.GetQualityLevel())
        {
            QualitySettings.SetQualityLevel(Mathf.RoundToInt(m_Dropdowns[1].m_CurrentSelected));
        }

        Singleton.Manager<ManUI>.inst.PopScreen();
    }

    void OnEnable()
    {
        // Max turns a -1 lookup into 0: a 1000x700 window not in the list shows the first
        // resolution.
        m_Dropdowns[0].m_CurrentSelected = Mathf.Max(Array.FindIndex(Screen.resolutions, x => x.width == Screen.width && x.height == Screen.height), 0);
        m_Dropdowns[1].m_CurrentSelected = QualitySettings.GetQualityLevel();
        m_Fullscreen.isOn = Screen.fullScreen;
        m_SSAO.isOn = Singleton.Manager<CameraManager>.inst.SSAO ? Singleton.Manager<CameraManager>.inst.SSAO.enabled : false;
        m_DepthOfField.isOn = Singleton.Manager<CameraManager>.inst.DOF ? Singleton.Manager<CameraManager>.inst.DOF.enabled : false;
        m_AntiAliasing.isOn = Singleton.Manager<CameraManager>.inst.AA ? Singleton.Manager<CameraManager>.inst.AA.enabled : false;
        m_HDR.isOn = Camera.main.hdr;
    }

    /// <summary>
    /// Closes every dropdown except the one with index id.
    /// </summary>
    void OnDropdownOpened(int id)
    {
        for (int i = 0; i < m_Dropdowns.Length; i++)
        {
            if (i != id)
            {
                m_Dropdowns[i].Close();
            }
        }
    }
}
