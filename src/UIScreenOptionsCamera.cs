/*
 * Camera options screen: Show copies the sensitivities and spring strength into the controls, and
 * the Save button, wired in Awake, writes them back to Globals, the tank camera and the current
 * profile before closing the screen. Invert-Y is kept as the sign of the vertical sensitivity.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScreenOptionsCamera : UIScreen
{
    public Slider m_VerticalSensitivitySlider;
    public Slider m_HorizontalSensitivitySlider;
    public Slider m_CameraSpringStrength;
    public Toggle m_InvertYToggle;
    public Button m_SaveButton;

    public override void Show()
    {
        base.Show();
        m_VerticalSensitivitySlider.value = Mathf.Abs(Globals.inst.camSpinSensVertical);
        m_HorizontalSensitivitySlider.value = Mathf.Abs(Globals.inst.camSpinSensHorizontal);
        // A stored vertical sensitivity of -2 shows the slider at 2 with invert on.
        m_InvertYToggle.isOn = Globals.inst.camSpinSensVertical < 0;

        var prof = Singleton.Manager<ManProfile>.inst.GetCurrentUser();

        if (prof != null)
        {
            m_CameraSpringStrength.value = prof.m_CameraSettings.m_SpringLookup;
        }
    }

    private void SaveSettings()
    {
        // A slider value of 2 with invert on is stored as -2.
        Globals.inst.camSpinSensVertical = m_VerticalSensitivitySlider.value * (m_InvertYToggle.isOn ? -1 : 1);
        Globals.inst.camSpinSensHorizontal = m_HorizontalSensitivitySlider.value;

        // The curve maps the slider value to the actual follow spring strength.
        TankCamera.inst.m_FollowSpring.strength = TankCamera.inst.m_CameraSpinStrengthCurve.Evaluate(m_CameraSpringStrength.value);

        var prof = Singleton.Manager<ManProfile>.inst.GetCurrentUser();

        if (prof != null)
        {
            ManProfile.CameraSettings settings = prof.m_CameraSettings;

            settings.m_Horizontal = Globals.inst.camSpinSensHorizontal;
            settings.m_Vertical = Globals.inst.camSpinSensVertical;
            settings.m_SpringLookup = m_CameraSpringStrength.value;

            Singleton.Manager<ManProfile>.inst.Save();
        }

        // The screen closes even when there is no current profile to save into.
        Singleton.Manager<ManUI>.inst.PopScreen();
    }

    void Awake()
    {
        m_SaveButton.onClick.AddListener(SaveSettings);
    }

    void OnDestroy()
    {
        // Removes the listener added in Awake.
        m_SaveButton.onClick.RemoveAllListeners();
    }
}
