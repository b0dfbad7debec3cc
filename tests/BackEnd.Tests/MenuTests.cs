/*
 * Drives the menu screens through Run commands (click, hold, release, set) and reads back the UI
 * stack, visible components, applied settings, save files and engine logs. Start builds the scene
 * and runs one frame so the menu is showing. Showing then finds the one live component of a type
 * with a given object name, and fails on none or several. Tests that check saved settings call
 * Engine.Reset and Start again, so the values must come back from storage.
 */
using System.Linq;
using ManagedSteam;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    static ManUI UI
    {
        get { return Singleton.Manager<ManUI>.inst; }
    }

    static T Showing<T>(string name) where T : Component
    {
        // Single throws when no object or more than one has the name, so this both finds the
        // component and checks it is unique.
        return Object.FindObjectsOfType<T>().Single(c => c.name == name);
    }

    static void Start()
    {
        Scene.Build();
        Run("run 1");
    }

    [Fact]
    public void MainMenuShowsTheProfileAndTheSaveState()
    {
        Start();
        Assert.Equal("Player", Showing<Text>("User Name").text);
        // Continue is disabled because there is no save yet.
        Assert.False(Showing<Button>("Continue").interactable);
        Assert.True(Showing<Button>("Experiments"));
        Assert.DoesNotContain(Object.FindObjectsOfType<Button>(), b => b.name == "R&D" || b.name == "Store");
        // Upsell toggles the Store button, and Website opens the site, logging the URL it opens.
        Run("click Upsell");
        Assert.True(Showing<Button>("Store"));
        Run("click Upsell", "click Website");
        Assert.DoesNotContain(Object.FindObjectsOfType<Button>(), b => b.name == "Store");
        Assert.Equal("OpenURL: " + Scene.WebsiteURL, Engine.Logs.Last());

        // The flag is only needed while the main menu is entered again; R&D still shows after it
        // is cleared, so the menu reads it only on entry.
        SKU.Experimental = true;
        UI.GoToScreen(ManUI.ScreenType.MainMenu);
        SKU.Experimental = false;
        Assert.True(Showing<Button>("R&D"));
        Assert.DoesNotContain(Object.FindObjectsOfType<Button>(), b => b.name == "Experiments");
    }

    [Fact]
    public void ThePauseKeyPausesTheGameUnderThePauseScreen()
    {
        StartMainGame();
        // The key is held for one frame, then released.
        Run("hold Escape", "run 1", "release Escape");
        Assert.True(UI.GetScreen(ManUI.ScreenType.Pause).gameObject.activeSelf);
        // The pause screen stops time; Resume empties the stack and puts time back to normal.
        Assert.Equal(0f, Time.timeScale);
        Run("click Resume", "run 1");
        Assert.True(UI.IsStackEmpty());
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SavingTheGameMakesContinueClickable()
    {
        Start();
        Run("click New Game");
        // New Game loads over several frames. This waits until the player's tech exists, and stops
        // after 1000 frames so a failed load cannot hang the test.
        for (int i = 0; i < 1000 && !Singleton.playerTank; i++)
        {
            Engine.RunFrame();
        }
        // Saves from the pause screen, then chooses No at the exit question so leaving does not
        // save again.
        Run("hold Escape", "run 1", "release Escape", "click Save", "click Exit", "click No");
        Assert.True(Singleton.Manager<ManSaveGame>.inst.SaveExists(true, "game"));
        Assert.True(Showing<Button>("Continue").interactable);
    }

    [Fact]
    public void ScreensOpenOverTheStackAndBackShowsThePreviousOne()
    {
        Start();
        Run("click Options", "click Graphics");
        // Graphics opens over Options, which stays in the stack but is hidden.
        Assert.True(UI.IsScreenInStack(ManUI.ScreenType.Options));
        Assert.False(UI.GetScreen(ManUI.ScreenType.Options).gameObject.activeSelf);
        // Opening the screen runs its OnEnable, which reads the live settings.
        Screen.SetResolution(1920, 1080, true);
        // The screen is left and opened again so it reads the new resolution.
        Run("click Back", "click Graphics", "run 1");
        Assert.Equal("1920x1080", Showing<UIDropdown>("Resolution").m_Label.text);
        Assert.True(Showing<Toggle>("Fullscreen").isOn);
        Run("click Back", "click Back");
        Assert.True(UI.GetScreen(ManUI.ScreenType.MainMenu).gameObject.activeSelf);

        // With m_ShowPrev off, Back closes every screen but leaves entries in the stack.
        UI.GoToScreen(ManUI.ScreenType.Challenges);
        Object.FindObjectsOfType<UIButtonGoBack>().Single().m_ShowPrev = false;
        Run("click Back");
        Assert.Empty(Object.FindObjectsOfType<UIScreen>());
        Assert.False(UI.IsStackEmpty());
    }

    [Fact]
    public void CameraOptionsAreSavedAndComeBackOnTheNextStart()
    {
        Start();
        Run("click Options", "click Camera");
        Assert.Equal(1f, Showing<Slider>("Vertical Sensitivity").value);
        Run("set Vertical Sensitivity 2", "set Invert Y on", "set Camera Spring 0.5", "click Save");
        // Sensitivity 2 with Invert Y on is stored as -2.
        Assert.Equal(-2f, Globals.inst.camSpinSensVertical);
        Assert.Equal(2.75f, TankCamera.inst.m_FollowSpring.strength, 3);
        // Save leaves the camera screen and shows Options again.
        Assert.True(UI.GetScreen(ManUI.ScreenType.Options).gameObject.activeSelf);

        Engine.Reset();
        Start();
        Run("click Options", "click Camera");
        // After a reset the controls show the saved values, and the follow spring is set again
        // from them.
        Assert.Equal((2f, true, 0.5f), (Showing<Slider>("Vertical Sensitivity").value, Showing<Toggle>("Invert Y").isOn, Showing<Slider>("Camera Spring").value));
        Assert.Equal(2.75f, TankCamera.inst.m_FollowSpring.strength, 3);
    }

    [Fact]
    public void ControlsRebindAKeyThatIsSavedOrRestored()
    {
        Start();
        Run("click Options", "click Controls", "run 1");
        // The controls list starts with W bound to MoveForward.
        Assert.Equal("[MoveForward W]", Commands.DescribeScreen().Split('\n').Select(l => l.Trim()).First(l => l.StartsWith("[MoveForward")));
        Run("click MoveForward", "run 1");
        // While a key is awaited the Back button is hidden, so the screen cannot be left halfway.
        Assert.DoesNotContain(Object.FindObjectsOfType<Button>(), b => b.name == "Back");
        Run("hold K", "run 1", "release K", "run 1");
        Assert.True(Showing<Button>("Back"));
        Run("click Back", "click Controls");
        // Leaving without saving drops K and keeps the old bindings, W and the up arrow.
        Assert.Equal(new[] { KeyCode.W, KeyCode.UpArrow }, Singleton.Manager<ManInput>.inst.GetBindings()[TankControl.ControlInput.MoveForward]);

        Run("click MoveForward", "run 1", "hold K", "run 1", "release K", "run 1", "click Save");
        // Saving replaces both old keys with K.
        Assert.Equal(new[] { KeyCode.K }, Singleton.Manager<ManInput>.inst.GetBindings()[TankControl.ControlInput.MoveForward]);
        // Saved while a key was still awaited, the screen can be left on the next visit.
        Run("click Controls", "click MoveBack", "run 1", "click Save", "click Controls", "run 1");
        // MoveBack was left awaiting a key when saved, yet the screen can still be left on the
        // next visit.
        Assert.True(Showing<Button>("Back"));
        Engine.Reset();
        Start();
        Run("hold K", "run 1");
        // After a reset the saved K still drives MoveForward.
        Assert.True(Singleton.Manager<ManInput>.inst.GetButton(TankControl.ControlInput.MoveForward));
    }

    [Fact]
    public void GraphicsOptionsApplyAndSaveTheEffects()
    {
        Start();
        Run("click Options", "click Graphics", "run 1");
        Assert.Equal("1280x720", Showing<UIDropdown>("Resolution").m_Label.text);
        // Quality starts at level 3, shown by its name from QualitySettings.
        Assert.Equal(QualitySettings.names[3], Showing<UIDropdown>("Quality").m_Label.text);
        Run("click Resolution");
        Assert.True(Showing<UIDropdown>("Resolution").IsOpen);
        Run("click Quality");
        // Opening a second dropdown closes the first.
        Assert.False(Showing<UIDropdown>("Resolution").IsOpen);
        Run("set Resolution 2", "set Quality 5", "set SSAO off", "set HDR on", "click Apply");
        // Resolution option 2 is 1920x1080, and quality level 5 applies. Apply also closes the
        // graphics screen.
        Assert.Equal((1920, 1080, 5), (Screen.width, Screen.height, QualitySettings.GetQualityLevel()));
        Assert.False(Singleton.Manager<CameraManager>.inst.SSAO.enabled);
        Assert.True(Camera.main.hdr);
        Assert.False(UI.GetScreen(ManUI.ScreenType.OptionsGraphics).gameObject.activeSelf);

        Engine.Reset();
        Start();
        // After a reset SSAO and HDR come back as saved.
        Assert.False(Singleton.Manager<CameraManager>.inst.SSAO.enabled);
        Assert.True(Camera.main.hdr);
    }

    [Fact]
    public void ExitConfirmFollowsTheGameTypeAndYesLeavesTheGameOrQuits()
    {
        Start();
        Run("click Exit");
        Assert.Equal("Quit the challenge?", Showing<Text>("Question").text);
        // From the main menu only Quit Game is offered apart from the go-back buttons.
        Assert.Equal(new[] { "Quit Game" }, Object.FindObjectsOfType<Button>().Where(b => b.GetComponent<UIButtonGoBack>() == null).Select(b => b.name));

        Run("click No", "click New Game");
        UI.GoToScreen(ManUI.ScreenType.Pause);
        Run("click Exit");
        Assert.Equal("Save before quitting?", Showing<Text>("Question").text);
        // In the main game the question is about saving, with Yes, No and Back.
        Assert.Equal(new[] { "Yes", "No", "Back" }, Object.FindObjectsOfType<Button>().Select(b => b.name));
        // Yes saves and leaves the game for the main menu, whose yes quits.
        Run("click Yes", "run 1");
        // Yes saves, then shows the main menu without asking the engine to quit.
        Assert.True(Singleton.Manager<ManSaveGame>.inst.SaveExists(true, "game"));
        Assert.True(UI.GetScreen(ManUI.ScreenType.MainMenu).gameObject.activeSelf);
        Assert.False(Engine.QuitRequested);
        Run("click Exit", "click Quit Game");
        // Quit Game on the main menu's exit question asks the engine to quit.
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void WithoutAUserFolderTheMainGameCannotSave()
    {
        // Steam setup fails, so there is no current user.
        Steam.FailInitialize = true;
        Start();
        Assert.Null(Singleton.Manager<ManProfile>.inst.GetCurrentUser());
        Run("click New Game");
        UI.GoToScreen(ManUI.ScreenType.ExitConfirm);
        Assert.Equal("Quit the challenge?", Showing<Text>("Question").text);
        // Without a user there is no save question: the challenge question is shown with Yes and
        // No only.
        Assert.Equal(new[] { "Yes", "No" }, Object.FindObjectsOfType<Button>().Select(b => b.name));
    }

    [Fact]
    public void NotificationAndTwitchPopupsRunTheirActions()
    {
        Start();
        int accepted = 0;
        var notification = (UIScreenNotifications)UI.GetScreen(ManUI.ScreenType.Notification);
        notification.Set("first", () => accepted += 10);
        // The second Set replaces the first, so OK runs only its action and adds 1, not 10.
        notification.Set("Hello", () => accepted++);
        UI.PushScreen(notification);
        Assert.Equal("Hello", Showing<Text>("Message").text);
        Run("click OK");
        Assert.Equal(1, accepted);

        // The Twitch button asks to watch the stream: from the menu that returns to the menu, from
        // a game to the pause screen.
        Run("click Twitch", "click Watch");
        Assert.Equal("OpenURL: " + Scene.StreamURL, Engine.Logs.Last());
        Assert.True(UI.GetScreen(ManUI.ScreenType.MainMenu).gameObject.activeSelf);
        // Watch closes the Twitch prompt and returns to the screen it came from.
        Assert.False(UI.IsScreenInStack(ManUI.ScreenType.TwitchAccept));
        Run("click New Game", "run 5", "hold Escape", "run 1", "release Escape", "click Twitch", "click Watch");
        // Each Watch opens the stream once, so two watches log the URL twice.
        Assert.Equal(2, Engine.Logs.Count(l => l == "OpenURL: " + Scene.StreamURL));
        Assert.True(UI.GetScreen(ManUI.ScreenType.Pause).gameObject.activeSelf);
        Assert.False(UI.IsScreenInStack(ManUI.ScreenType.TwitchAccept));
    }
}
