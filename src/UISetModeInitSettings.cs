/*
 * On click, clears the cached init settings on the pending mode settings, then adds each name and
 * value pair configured in the inspector.
 */
using System;
using UnityEngine;

public class UISetModeInitSettings : MonoBehaviour
{
    public InitSetting[] m_ModeSettings;

    public void OnButtonClicked()
    {
        Singleton.Manager<ManGameMode>.inst.NextModeSetting.ClearCachedSettings();
        foreach (InitSetting setting in this.m_ModeSettings)
        {
            // An empty or null value is passed on as null rather than as an empty string.
            Singleton.Manager<ManGameMode>.inst.NextModeSetting.AddModeInitSetting(setting.m_SettingName, !setting.m_Setting.NullOrEmpty() ? setting.m_Setting : null);
        }
    }

    [Serializable]
    public class InitSetting
    {
        public string m_SettingName;
        public string m_Setting;
    }
}
