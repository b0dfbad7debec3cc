/*
 * Fills the results text from one of two localised FTUE messages, chosen by whether the player
 * died and formatted with the wave reached, then the time.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScreenDefenseOver : UIScreen
{
    public Text m_ResultsText;

    public void SetScreenData(bool died, int waveReached, float time)
    {
        var deathMessageID = died ? 132 : 128;
        var deathMessage = Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.FTUEMessages, deathMessageID);

        m_ResultsText.text = string.Format(deathMessage, waveReached, time);
    }
}
