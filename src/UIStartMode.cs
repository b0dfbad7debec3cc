/*
 * Closes every open UI screen, then switches to the mode stored in the pending mode settings.
 */
using UnityEngine;

public class UIStartMode : MonoBehaviour
{
    public void StartMode()
    {
        Singleton.Manager<ManUI>.inst.ExitAllScreens();
        Singleton.Manager<ManGameMode>.inst.NextModeSetting.SwitchToMode();
    }
}
