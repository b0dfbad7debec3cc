/*
 * Sets up an exit-confirmation screen each time it is shown. The current game type, and in the
 * main game whether saving is possible, choose the localised message and which Yes and No button
 * variants appear. The back button shows only in the main game when saving is allowed.
 * ApplicationQuit closes the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScreenExitConfirm : UIScreen
{
    public Button[] m_MyYesButtons;
    public Button[] m_MyNoButtons;
    public Text m_MyText;

    public Button m_BackButton;

	public override void Show()
	{
		base.Show();

        ManGameMode.GameType gameMode = Singleton.Manager<ManGameMode>.inst.GetCurrentGameType();

        bool backEnabled = true;

        // These are indexes into m_MyYesButtons and m_MyNoButtons; the loops below activate the
        // button at each index and hide all the others.
        int yesButtonId = 0;
        int noButtonId = 0;

        if (gameMode == ManGameMode.GameType.MainGame)
        {
            if (ManGameMode.Mode<ModeMain>.inst.CanSave() == true)
            {
                m_MyText.text = Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.MenuMain, 14);
                // When saving is possible, No variant 1 is shown with the back button.
                noButtonId = 1;
            }
            else
            {
                m_MyText.text = Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.MenuMain, 15);
                noButtonId = 0;
                backEnabled = false;
            }
        }
        else if (gameMode == ManGameMode.GameType.Challenge)
        {
            yesButtonId = 1;
            m_MyText.text = Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.MenuMain, 16);
            backEnabled = false;
        }
        else
        {
            // Any game type other than MainGame or Challenge uses Yes variant 2 with No variant 0.
            yesButtonId = 2;
            m_MyText.text = Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.MenuMain, 15);
            backEnabled = false;
        }
		
        m_BackButton.gameObject.SetActive(backEnabled);

        for (int i = 0;i<m_MyYesButtons.Length;i++)
        {
            if (i == yesButtonId)
            {
                m_MyYesButtons[i].gameObject.SetActive(true);
            }
            else
            {
                m_MyYesButtons[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < m_MyNoButtons.Length; i++)
        {
            if (i == noButtonId)
            {
                m_MyNoButtons[i].gameObject.SetActive(true);
            }
            else
            {
                m_MyNoButtons[i].gameObject.SetActive(false);
            }
        }

	}

    public void ApplicationQuit()
    {
        Application.Quit();
    }
}
