using System.Collections;
using UnityEngine;
using Xunit;

public class ModeTests : GameTest
{
    // A mode as the scene would hold one, keeping what it is entered with.
    class ProbeMode : ManGameMode.Mode<ProbeMode>
    {
        public InitSettings entered;
        public bool exited;

        public override ManGameMode.GameType GetGameType()
        {
            return ManGameMode.GameType.Challenge;
        }

        public override IEnumerator Enter(InitSettings initSettings)
        {
            entered = initSettings;
            yield break;
        }

        public override void Exit(bool despawn)
        {
            exited = true;
        }
    }

    [Fact]
    public void StartClosesTheMenusAndEntersTheChosenModeWithItsSettings()
    {
        var roots = Scene.Create();
        var modes = Root(roots, "Singleton").GetComponentsInChildren<ManGameMode>(true)[0];
        var probeObject = new GameObject("ProbeMode");
        probeObject.transform.parent = modes.transform;
        ProbeMode probe = probeObject.AddComponent<ProbeMode>();
        Scene.Load(roots);
        Run("run 1");
        ManGameMode gameMode = Singleton.Manager<ManGameMode>.inst;

        gameMode.NextModeSetting.m_SwitchAction = () => gameMode.Switch<ProbeMode>(false);
        var settings = Object.FindObjectsOfType<UISetModeInitSettings>()[0];
        settings.m_ModeSettings = new[] { new UISetModeInitSettings.InitSetting { m_SettingName = "ModeName", m_Setting = "Arena" }, new UISetModeInitSettings.InitSetting { m_SettingName = "Empty", m_Setting = "" } };
        Run("click New Game");
        Assert.True(Singleton.Manager<ManUI>.inst.IsStackEmpty());
        Assert.True(gameMode.IsCurrent<ProbeMode>());
        Assert.Equal(ManGameMode.GameType.Challenge, gameMode.GetCurrentGameType());
        Assert.Equal("Arena", probe.entered["ModeName"]);
        Assert.Null(probe.entered["Empty"]);

        gameMode.NextModeSetting.m_SwitchAction = () => gameMode.Switch<ModeMain>(false);
        Singleton.Manager<ManUI>.inst.GoToScreen(ManUI.ScreenType.MainMenu);
        settings.m_ModeSettings = new UISetModeInitSettings.InitSetting[0];
        Run("click New Game");
        Assert.True(probe.exited);
        Assert.True(gameMode.IsCurrent<ModeMain>());
        Assert.Equal(ManGameMode.GameType.MainGame, gameMode.GetCurrentGameType());
    }
}
