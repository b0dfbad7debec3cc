/*
 * Drives a checkpoint-challenge HUD, showing current and top speed in whole mph and a best-time
 * label prefixed with a localised HUD string.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICheckpointChallengeHUD : UIHUDElement
{
    public UITimer m_Timer;
    public Text m_BestTime;
    public Text m_Speed;
    public Text m_TopSpeed;

    public void Init(string bestTime)
    {
        SetBestTime(bestTime);
    }

    public void SetSpeed(float speed)
    {
        // The "000" format rounds and zero-pads to at least three digits, so 7.6 shows as "008
        // mph".
        m_Speed.text = speed.ToString("000") + " mph";
    }

    public void SetTopSpeed(float speed)
    {
        m_TopSpeed.text = speed.ToString("000") + " mph";
    }

    public void SetBestTime(string time)
    {
        m_BestTime.text = Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.HUD, 0) + ": " + time;
    }
}
