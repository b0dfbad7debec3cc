/*
 * Controls options screen: Show caches the current key bindings and arms a revert, and Hide
 * restores that cache unless SaveSettings ran first, so leaving without saving discards any
 * rebinding. SaveSettings stores the controller toggle and current bindings in the profile. The
 * key bind buttons are collected once in Awake and set up on each Show.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class UIScreenOptionsControls : UIScreen
{
    public Toggle m_DisableControllers;

    private UIKeyBindButton[] m_KeyBindButtons;

    /// <summary>
    /// True while the screen is open with unsaved changes; Hide checks it to decide whether to
    /// restore m_CachedBindings.
    /// </summary>
    private bool m_RevertKeyBindings = false;
    Dictionary<TankControl.ControlInput, List<KeyCode>> m_CachedBindings;

    public void SaveSettings()
    {
        Globals.inst.m_DisableControllers = m_DisableControllers.isOn;
        var prof = Singleton.Manager<ManProfile>.inst.GetCurrentUser();
        if (prof != null)
        {
            prof.m_ControllerSettings.m_DisableControllers = m_DisableControllers.isOn;
            // Stores whatever bindings ManInput currently holds, including edits made through the
            // key bind buttons.
            prof.m_ControllerSettings.m_KeyBindings = Singleton.Manager<ManInput>.inst.GetBindings();
            Singleton.Manager<ManProfile>.inst.Save();
        }
        // Cleared before PopScreen so a Hide that follows keeps the new bindings.
        m_RevertKeyBindings = false;
        Singleton.Manager<ManUI>.inst.PopScreen();
    }

    public override void Show()
    {
        base.Show();
        m_CachedBindings = Singleton.Manager<ManInput>.inst.GetBindings();
        m_RevertKeyBindings = true;
        m_DisableControllers.isOn = Globals.inst.m_DisableControllers;

        foreach (var kbb in m_KeyBindButtons)
        {
            kbb.Setup(this);
        }
    }

    public override void Hide()
    {
        base.Hide();
        if (m_RevertKeyBindings)
        {
            Singleton.Manager<ManInput>.inst.SetBindings(m_CachedBindings);
        }
        if (m_CachedBindings != null)
        {
            m_CachedBindings.Clear();
        }
    }

    public void Awake()
    {
        // Includes inactive children, so buttons in hidden sections are set up too.
        m_KeyBindButtons = GetComponentsInChildren<UIKeyBindButton>(true);
    }

    public void Update()
    {
        if (m_ExitButton)
        {
            // The exit button's visibility follows m_DisalowExit every frame.
            m_ExitButton.gameObject.SetActive(!m_DisalowExit);
        }
    }
}
