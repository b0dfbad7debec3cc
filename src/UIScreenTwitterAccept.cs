/*
 * Confirmation screen for linking a Twitter account. Show resets state, starts a spinner and asks
 * TwitterAPI whether the user is logged in: if so the Yes action fires, otherwise the chosen
 * message panel appears. Clicking Yes hides the panel and starts authentication; success fires the
 * Yes action and failure pops the screen. The callbacks only set flags, and Update runs the stored
 * actions on a later frame and then clears them.
 */
using System;
using UnityEngine;

public class UIScreenTwitterAccept : UIScreen
{
    public RectTransform m_TwitterIsUsedPanel;
    public RectTransform m_TwitterRequiredPanel;
    public RectTransform m_SpinnerImage;
    public float m_SpinSpeed;
    private Action m_YesAction;
    private Action m_NoAction;
    private RectTransform m_ConfirmPanel;
    private bool m_TriggerYesAction;
    private bool m_TriggerNoAction;
    private bool m_DismissSpinner;

    public void SetMessagePanel(MessageType messageType)
    {
        // Any message type other than GameUsesTwitter selects the required panel.
        this.m_ConfirmPanel = (messageType == MessageType.GameUsesTwitter) ? this.m_TwitterIsUsedPanel : this.m_TwitterRequiredPanel;
    }

    public void SetYesAction(Action action)
    {
        this.m_YesAction = action;
    }

    public void SetNoAction(Action action)
    {
        this.m_NoAction = action;
    }

    public void YesButtonClicked()
    {
        this.ShowInfo(false);
        Singleton.Manager<TwitterAPI>.inst.Authenticate(new Action(this.SignOnSuccess), new Action(this.SignOnFail));
    }

    public void NoButtonClicked()
    {
        this.m_TriggerNoAction = true;
    }

    private void IsLoggedIntoTwitter(bool loggedIn)
    {
        if (loggedIn)
        {
            this.m_TriggerYesAction = true;
        }
        else
        {
            this.ShowInfo(true);
        }
        this.m_DismissSpinner = true;
    }

    private void SignOnSuccess()
    {
        this.m_TriggerYesAction = true;
    }

    private void SignOnFail()
    {
        Singleton.Manager<ManUI>.inst.PopScreen(true);
    }

    private void ShowInfo(bool show)
    {
        if (this.m_ConfirmPanel)
        {
            this.m_ConfirmPanel.gameObject.SetActive(show);
        }
    }

    public override void Show()
    {
        base.Show();
        // If SetMessagePanel was not called first, falls back to the used panel and logs an error.
        if (this.m_ConfirmPanel == null)
        {
            this.m_ConfirmPanel = this.m_TwitterIsUsedPanel;
            d.LogError("UIScreenTwitterAccept.Show Screen has not been setup, before showing");
        }
        this.m_SpinnerImage.gameObject.SetActive(true);
        this.m_SpinnerImage.transform.eulerAngles = Vector3.zero;
        this.m_DismissSpinner = false;
        // Both panels start hidden; the chosen one is shown only when the login check reports not
        // logged in.
        this.m_TwitterIsUsedPanel.gameObject.SetActive(false);
        this.m_TwitterRequiredPanel.gameObject.SetActive(false);
        this.m_TriggerYesAction = false;
        this.m_TriggerNoAction = false;
        Singleton.Manager<TwitterAPI>.inst.IsLoggedIn(new Action<bool>(this.IsLoggedIntoTwitter));
    }

    public override void Hide()
    {
        base.Hide();
        this.ShowInfo(false);
    }

    private void Update()
    {
        // Unscaled time keeps the spinner turning while time is scaled or paused; m_SpinSpeed is
        // in degrees per second around Z.
        this.m_SpinnerImage.transform.eulerAngles += ((Vector3.forward * Time.unscaledDeltaTime) * this.m_SpinSpeed);
        // If both flags are set in the same frame, only Yes runs; the No flag stays set and is
        // handled on the next frame.
        if (this.m_TriggerYesAction)
        {
            if (this.m_YesAction != null)
            {
                this.m_YesAction();
                // Nulling the action makes further triggers do nothing until a new action is set.
                this.m_YesAction = null;
            }
            this.m_TriggerYesAction = false;
        }
        else if (this.m_TriggerNoAction)
        {
            if (this.m_NoAction != null)
            {
                this.m_NoAction();
                this.m_NoAction = null;
            }
            this.m_TriggerNoAction = false;
        }
        if (this.m_DismissSpinner)
        {
            // The spinner stays hidden until the next Show clears m_DismissSpinner.
            this.m_SpinnerImage.gameObject.SetActive(false);
        }
    }

    public enum MessageType
    {
        GameUsesTwitter,
        TwitterRequired
    }
}
