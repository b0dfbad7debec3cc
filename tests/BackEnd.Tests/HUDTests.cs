/*
 * Checks HUD widgets made from scene prefabs and one screen taken from the UI manager, calling
 * their methods directly and reading their text components and colours. Timings rely on frames,
 * with 50 frames counting as one second of timer time. Show and Hide are checked to raise their
 * events only when the visibility changes.
 */
using UnityEngine;
using Xunit;

public class HUDTests : GameTest
{
    [Fact]
    public void TimerCountsFormatsStopsAndResets()
    {
        Scene.Build();
        UITimer timer = Object.Instantiate(Scene.TimerPrefab);
        timer.StartTimer();
        // A running timer shows yellow text.
        Assert.Equal(Color.yellow, timer.m_Text.color);
        Run("run 50");
        // 50 frames add up to one second, so each frame adds 0.02 seconds.
        Assert.Equal(1f, timer.CurrentTime(), 3);
        timer.Stop();
        timer.m_Time = 125.37f;
        Run("run 1");
        // 125.37 seconds is 2 minutes, 5 seconds and 37 hundredths, shown as
        // minutes:seconds:hundredths, each with two digits.
        Assert.Equal("02:05:37", timer.m_Text.text);
        // A stopped timer turns its text white.
        Assert.Equal(Color.white, timer.m_Text.color);
        timer.Restart();
        Run("run 5");
        // Restart sets the time back to zero, so five frames read 0.1 seconds.
        Assert.Equal(0.1f, timer.CurrentTime(), 3);
    }

    [Fact]
    public void SpeedHUDsFormatTheirTexts()
    {
        Scene.Build();
        UICheckpointChallengeHUD checkpoint = Object.Instantiate(Scene.CheckpointHUDPrefab);
        checkpoint.Init("00:42:10");
        checkpoint.SetSpeed(7.6f);
        checkpoint.SetTopSpeed(1234f);
        // A speed of 7.6 is rounded to 8 and padded to three digits. 1234 needs four digits and is
        // shown in full.
        Assert.Equal(("Best: 00:42:10", "008 mph", "1234 mph"), (checkpoint.m_BestTime.text, checkpoint.m_Speed.text, checkpoint.m_TopSpeed.text));
        UIRAndDTestChamberHUD chamber = Object.Instantiate(Scene.RAndDHUDPrefab);
        chamber.Init();
        // Init alone sets the top speed to zero.
        Assert.Equal("000 mph", chamber.m_TopSpeed.text);
    }

    [Fact]
    public void ShowAndHideFireOncePerChange()
    {
        Scene.Build();
        UITimer timer = Object.Instantiate(Scene.TimerPrefab);
        int shown = 0, hidden = 0;
        timer.OnShow.Subscribe(_ => shown++);
        timer.OnHide.Subscribe(_ => hidden++);
        timer.Show();
        timer.Show();
        timer.Hide();
        timer.Hide();
        // Each repeated Show or Hide raises no second event, so one of each is counted.
        Assert.Equal((1, 1), (shown, hidden));
        Assert.False(timer.gameObject.activeSelf);
        Assert.Same(timer.transform, timer.GetRect());
    }

    [Fact]
    public void DefenseResultsShowTheWaveAndTime()
    {
        Scene.Build();
        var results = (UIScreenDefenseOver)Singleton.Manager<ManUI>.inst.GetScreen(ManUI.ScreenType.DefenseOver);
        results.SetScreenData(false, 4, 93.6f);
        // The loss flag chooses between the two sentences, and 93.6 seconds is rounded to 94.
        Assert.Equal("You held out to wave 4 in 94 seconds", results.m_ResultsText.text);
        results.SetScreenData(true, 2, 30f);
        Assert.Equal("You were destroyed at wave 2 after 30 seconds", results.m_ResultsText.text);
    }
}
