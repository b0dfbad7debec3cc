/*
 * Checks that choosing a game mode from the menu creates and enters the right mode object. The
 * first test reads the private current mode field by reflection. The second starts a mode by its
 * button and checks the UI stack, the game type and that the start settings were used up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests : GameTest
{
    [Fact]
    public void EachModeButtonChoosesItsModeAndStartEntersIt()
    {
        Scene.Build();
        Run("run 1");
        ManGameMode modes = Singleton.Manager<ManGameMode>.inst;
        UISetMode setMode = Object.FindObjectsOfType<UISetMode>().Single(b => b.name == "New Game");
        var current = typeof(ManGameMode).GetField("m_CurrentMode", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        // Indexed by the enum's numeric value, so this order must match the order of the GameMode
        // values, 0 to 6.
        var expected = new[] { typeof(ModeMain), typeof(ModeCheckpointChallenge), typeof(ModeFlightChallenge), typeof(ModeSumo), typeof(ModeAttract), typeof(ModeMisc), typeof(ModeDefense) };
        foreach (ManUI.GameMode mode in System.Enum.GetValues(typeof(ManUI.GameMode)))
        {
            setMode.m_ModeToSet = mode;
            setMode.OnButtonClicked();
            // The button only sets the next mode; SwitchToMode enters it, so the field can then be
            // read.
            modes.NextModeSetting.SwitchToMode();
            Assert.IsType(expected[(int)mode], current.GetValue(modes));
        }
    }

    [Fact]
    public void StartClosesTheMenusAndEntersTheModeWithItsSettings()
    {
        Scene.Build();
        Run("run 1", "click Defense");
        ManGameMode modes = Singleton.Manager<ManGameMode>.inst;
        // Starting the mode closes every menu screen.
        Assert.True(Singleton.Manager<ManUI>.inst.IsStackEmpty());
        Assert.True(modes.IsCurrent<ModeDefense>());
        Assert.Equal(ManGameMode.GameType.Defense, modes.GetCurrentGameType());
        Assert.Equal(Scene.DefenseArena, ManGameMode.Mode<ModeDefense>.inst.CurrentMode.name);
        // The mode has taken its settings, so the next mode starts without them.
        Assert.Empty(modes.NextModeSetting.GetInitSettings());
    }
}
