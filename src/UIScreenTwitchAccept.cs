/*
 * Init rebinds the Yes button to open the given URL. After opening it, the screen pops itself if
 * the main menu is in the stack; otherwise it clears all screens and goes to the pause screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScreenTwitchAccept : UIScreen
{
    public Button m_YesButton;

    public void Init(string url)
    {
        // Clearing first keeps repeated Init calls from stacking handlers for earlier URLs.
        this.m_YesButton.onClick.RemoveAllListeners();
        this.m_YesButton.onClick.AddListener(delegate {
            this.GoToStream(url);
        });
    }

    private void GoToStream(string url)
    {
        Application.OpenURL(url);
        if (!Singleton.Manager<ManUI>.inst.IsScreenInStack(ManUI.ScreenType.MainMenu))
        {
            Singleton.Manager<ManUI>.inst.ExitAllScreens();
            Singleton.Manager<ManUI>.inst.GoToScreen(ManUI.ScreenType.Pause);
        }
        else
        {
            Singleton.Manager<ManUI>.inst.PopScreen(true);
        }
    }
}
