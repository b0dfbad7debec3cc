/*
 * Main menu screen: Show fills in the current user's name, enables Continue only when a "game"
 * save exists, chooses which of two SKU-dependent buttons to show, and hides the upsell canvas,
 * which ToggleUpsell flips.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScreenMenuMain : UIScreen
{
    public Button[] m_MyRaDButtons;
    public RectTransform m_UpsellCanvas;
    public Button m_ContinueGame;
    public Text m_UserName;

    const string m_PathBase = "/../";


    public override void Show()
    {
        base.Show();
        if (Singleton.Manager<ManProfile>.inst.GetCurrentUser() != null)
        {
            m_UserName.text = Singleton.Manager<ManProfile>.inst.GetCurrentUser().m_Name;
        }
        m_ContinueGame.interactable = Singleton.Manager<ManSaveGame>.inst.SaveExists(true, "game");
        // Demo builds show neither button, experimental builds show the first, and all other
        // builds show the second; m_MyRaDButtons needs at least two entries.
        bool raD = false;
        bool expeirment = false;
        if (!SKU.Demo)
        {
            if (SKU.Experimental)
            {
                raD = true;
            }
            else
            {
                expeirment = true;
            }
        }
        m_MyRaDButtons[0].gameObject.SetActive(raD);
        m_MyRaDButtons[1].gameObject.SetActive(expeirment);

        m_UpsellCanvas.gameObject.SetActive(false);
    }


    public void ToggleUpsell()
    {
        m_UpsellCanvas.gameObject.SetActive(!m_UpsellCanvas.gameObject.activeInHierarchy);
    }


    public void OpenURL(string url)
    {
        Application.OpenURL(url);
    }
}
