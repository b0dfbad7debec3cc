/*
 * On click, replaces the manager's next-mode settings with a fresh ModeSettings and stores a
 * switch action for the mode chosen in the inspector. Nothing switches here: the action is a
 * deferred delegate that calls Switch with the matching mode type only when something later
 * invokes it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class UISetMode : MonoBehaviour
{
    public ManUI.GameMode m_ModeToSet;

    public void OnButtonClicked()
    {
        // The new ModeSettings drops any switch action and init settings held by the previous
        // object, so init settings added before this click are lost.
        Singleton.Manager<ManGameMode>.inst.NextModeSetting = new ManGameMode.ModeSettings();
        // A GameMode value with no case here leaves the new settings without a switch action.
        switch (this.m_ModeToSet)
        {
            case ManUI.GameMode.Normal:
                Singleton.Manager<ManGameMode>.inst.NextModeSetting.m_SwitchAction = delegate {
                    // Every case passes false to Switch; the cases differ only in the mode type.
                    Singleton.Manager<ManGameMode>.inst.Switch<ModeMain>(false);
                };
                break;

            case ManUI.GameMode.CheckpointChallenge:
                Singleton.Manager<ManGameMode>.inst.NextModeSetting.m_SwitchAction = delegate {
                    Singleton.Manager<ManGameMode>.inst.Switch<ModeCheckpointChallenge>(false);
                };
                break;

            case ManUI.GameMode.RocketChallenge:
                Singleton.Manager<ManGameMode>.inst.NextModeSetting.m_SwitchAction = delegate {
                    Singleton.Manager<ManGameMode>.inst.Switch<ModeFlightChallenge>(false);
                };
                break;

            case ManUI.GameMode.Sumo:
                Singleton.Manager<ManGameMode>.inst.NextModeSetting.m_SwitchAction = delegate {
                    Singleton.Manager<ManGameMode>.inst.Switch<ModeSumo>(false);
                };
                break;

            case ManUI.GameMode.ModeAttract:
                Singleton.Manager<ManGameMode>.inst.NextModeSetting.m_SwitchAction = delegate {
                    Singleton.Manager<ManGameMode>.inst.Switch<ModeAttract>(false);
                };
                break;

            case ManUI.GameMode.ModeMisc:
                Singleton.Manager<ManGameMode>.inst.NextModeSetting.m_SwitchAction = delegate {
                    Singleton.Manager<ManGameMode>.inst.Switch<ModeMisc>(false);
                };
                break;

            case ManUI.GameMode.ModeDefense:
                Singleton.Manager<ManGameMode>.inst.NextModeSetting.m_SwitchAction = delegate {
                    Singleton.Manager<ManGameMode>.inst.Switch<ModeDefense>(false);
                };
                break;
        }
    }
}
