/*
 * Counts elapsed seconds while running and redraws them every frame as minutes, seconds and
 * hundredths. Enabling the object stops and zeroes it, and Reset zeroes it without stopping it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITimer : UIHUDElement
{
    public Text m_Text;
    public bool m_Running;
    public float m_Time;
    public Color m_RunningColour = Color.yellow;
    public Color m_StoppedColour = Color.white;

    public void StartTimer()
    {
        m_Text.color = m_RunningColour;
        m_Running = true;
	}

    public void Stop()
    {
        m_Text.color = m_StoppedColour;
        m_Running = false;
    }

    public void Reset()
    {
        m_Time = 0f;
    }

    public void Restart()
    {
        Reset();
        StartTimer();
    }

    public float CurrentTime()
    {
        return m_Time;
    }

    private string TimeString(float time)
    {
        // For example, 75.25 gives 1 minute, 15 seconds and 25 hundredths, shown as 01:15:25.
        return string.Format("{0:00}:{1:00}:{2:00}", (int)time / 60, (int)time % 60, ((int)(time * 100))%100 );
    }

    void Update()
    {
        if(m_Running)
        {
            m_Time += Time.deltaTime;
        }
        if(m_Text)
        m_Text.text = TimeString(m_Time);
	}

    void OnEnable()
    {
        m_Running = false;
        m_Time = 0f;
    }
}
