/*
 * Shows current and top speed as rounded, zero-padded mph text; Init resets the top-speed label to
 * "000 mph".
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRAndDTestChamberHUD : UIHUDElement
{
    public Text m_Speed;
    public Text m_TopSpeed;

    public void Init()
    {
        SetTopSpeed(0.0f);
    }

    public void SetSpeed(float speed)
    {
        m_Speed.text = speed.ToString("000") + " mph";
    }

    public void SetTopSpeed(float speed)
    {
        m_TopSpeed.text = speed.ToString("000") + " mph";
    }
}
