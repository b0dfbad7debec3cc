/*
 * Fills the two versus panels from a contestants record, each with its picture URL, name, preset
 * name, image and rank. Player 1 uses the current Twitter profile with entry 0; player 2 uses
 * entry 1 of each array. A null record leaves both panels unchanged.
 */
using Spring.Social.Twitter.Api;

public class UIScreenSumoVS : UIScreen
{
    public UISumoPlayerInfo m_Player1;

    public UISumoPlayerInfo m_Player2;

    public void SetScreenInfo(ModeSumo.Contestants contestants)
    {
        if (contestants != null)
        {
            if ((bool)m_Player1)
            {
                // The first player's picture and name come from the Twitter profile, not from the
                // record's m_PlayerURLs or m_Creator.
                TwitterProfile twitterProfile = Singleton.Manager<TwitterAPI>.inst.GetTwitterProfile();
                m_Player1.SetPlayerInfo(twitterProfile.ProfileImageUrl, twitterProfile.ScreenName, contestants.m_Presets[0].name, contestants.m_Images[0], ManGameMode.Mode<ModeSumo>.inst.CurrentRank);
            }
            if ((bool)m_Player2)
            {
                m_Player2.SetPlayerInfo(contestants.m_PlayerURLs[1], contestants.m_Creator[1], contestants.m_Presets[1].name, contestants.m_Images[1], ManGameMode.Mode<ModeSumo>.inst.EnemyRank);
            }
        }
    }
}
