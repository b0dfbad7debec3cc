/*
 * Message dialog whose Set replaces the text and the OK button's listeners, so only the latest
 * Accept runs; a null Accept leaves the button with no listener.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIScreenNotifications : UIScreen
{
    public Text m_Message;
    public Button m_OkButton;


    public void Set(string notification, Action Accept)
    {
        m_Message.text = notification;
        m_OkButton.onClick.RemoveAllListeners();
        if (Accept != null)
        {
            m_OkButton.onClick.AddListener(() => { Accept(); });
        }
    }
}
