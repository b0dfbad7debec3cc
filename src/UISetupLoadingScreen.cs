/*
 * Button handlers that configure the load-vehicles screen: one passes the sumo flags with a
 * hashtag chosen by mode, the other passes whether to load from Twitter.
 */
using UnityEngine;

public class UISetupLoadingScreen : MonoBehaviour
{
    public bool m_LoadFromTwitter;
    public bool m_IsSumo;
    public bool m_IsSumoRanked;
    private string[] m_Hashtags = new string[] { "#myTerraTech", "#myTerraTechSumo" };

    public void SetTagAndMode()
    {
        UIScreenLoadVehicles screen = Singleton.Manager<ManUI>.inst.GetScreen(ManUI.ScreenType.LoadVehiclesMenu) as UIScreenLoadVehicles;
        // Sumo picks the second hashtag and any other setting picks the first; the ranked flag is
        // passed through unchanged.
        screen.SetupScreen(this.m_IsSumo, this.m_IsSumoRanked, this.m_IsSumo ? this.m_Hashtags[1] : this.m_Hashtags[0]);
    }

    public void SetLoadOption()
    {
        UIScreenLoadVehicles screen = Singleton.Manager<ManUI>.inst.GetScreen(ManUI.ScreenType.LoadVehiclesMenu) as UIScreenLoadVehicles;
        screen.SetLoadOption(this.m_LoadFromTwitter);
    }
}
