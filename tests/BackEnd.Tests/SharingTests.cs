/*
 * Covers snapshots of the player's tech. The Snapshot button writes a PNG under Snapshots named
 * from the typed name, and that picture decodes back into a preset. The local and community
 * loading grids, the sumo picker, the ranked challenge and tweet sharing all work from these
 * pictures. xUnit builds a new instance for every test, so the constructor resets TwitterService
 * with the user Player before each test, and that user appears as creator and as sender.
 */
using System.IO;
using System.Linq;
using Spring.Social.Twitter.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SharingTests : GameTest
{
    public SharingTests()
    {
        TwitterService.Reset("Player");
    }

    static ManUI UI
    {
        get { return Singleton.Manager<ManUI>.inst; }
    }

    static T Showing<T>(string name) where T : Component
    {
        // Single fails if no component, or more than one, of that type carries the name.
        return Object.FindObjectsOfType<T>().Single(c => c.name == name);
    }

    static string[] Snapshots()
    {
        // Ordinal ordering keeps the file order the same under every culture.
        return Directory.GetFiles(Path.Combine(User.Path, "Snapshots")).OrderBy(f => f, System.StringComparer.Ordinal).ToArray();
    }

    static ManScreenshot.DecodedCap Decode(byte[] png, ManGameMode.GameType mode = ManGameMode.GameType.None, string subMode = null)
    {
        // LoadImage replaces the 4 by 4 texture's size and contents with the PNG's. The mode and
        // sub-mode go to a new collection, which decides whether the picture counts as converted.
        var image = new Texture2D(4, 4);
        Assert.True(image.LoadImage(png));
        return new ManScreenshot.DecodedCapCollection(mode, subMode, null).AddImage(image);
    }

    static object[] Blocks(System.Collections.Generic.IEnumerable<TankPreset.BlockSpec> specs)
    {
        // Each block becomes a tuple of type, position and rotation, sorted by its text form, so
        // two presets compare equal whatever order their blocks are listed in.
        return specs.Select(s => (object)(s.m_BlockType, s.position, s.orthoRotation)).OrderBy(b => b.ToString()).ToArray();
    }

    // The grid's entries as laid out.
    static string[] Entries()
    {
        return ((UIScreenLoadVehicles)UI.GetScreen(ManUI.ScreenType.LoadVehiclesMenu)).m_GridLayout.GetComponentsInChildren<UIPreset>().Select(p => p.m_Name.text + " by " + p.m_Creator.text).ToArray();
    }

    static UIScreenNameVehicle TweetScreen
    {
        get { return (UIScreenNameVehicle)UI.GetScreen(ManUI.ScreenType.NameVehicle); }
    }

    // A second tech of the player's team, made the player's, snapshotted, and the first one back.
    internal static void SnapshotAnotherTech(Tank player, TankPreset preset)
    {
        Tank other = Singleton.Manager<ManSpawn>.inst.SpawnTank(preset, ManSpawn.PlayerTeam, player.trans.position + new Vector3(8f, 0f, 0f), Quaternion.identity, true, false, true);
        Singleton.Manager<TankManager>.inst.SetPlayerTank(other);
        Run("click Snapshot", "type Name " + preset.name);
        Singleton.Manager<TankManager>.inst.SetPlayerTank(player);
    }

    [Fact]
    public void TheSnapshotButtonSavesThePlayersTechAsAPictureThatGivesBackItsBlocks()
    {
        StartMainGame();
        // The name panel offers the tech's name; the snapshot is saved under the name typed.
        Run("click Snapshot");
        Assert.Equal("Starter Tech", TweetScreen.m_NameText.text);
        // No PNG exists anywhere under the user folder until a name has been typed.
        Assert.Empty(Directory.GetFiles(User.Path, "*.png", SearchOption.AllDirectories));
        Run("type Name Racer");
        string file = Snapshots().Single();
        // The file is named from the typed name with 1 appended.
        Assert.Equal("Racer 1.png", Path.GetFileName(file));
        ManScreenshot.DecodedCap capture = Decode(File.ReadAllBytes(file));
        Assert.True(capture.converted);
        Assert.Equal(("Racer", "Player", ManGameMode.GameType.MainGame), (capture.preset.name, capture.creator, capture.gameMode));
        Assert.Equal(Blocks(Scene.StartingTech.blockSpecs), Blocks(capture.preset.blockSpecs));
        UI.GoToScreen(ManUI.ScreenType.MainMenu);
        Run("click Load Local", "run 5");
        Assert.Equal(new[] { "Racer by Player" }, Entries());
    }

    [Fact]
    public void OnlyPicturesCarryingATechTakenWhereTheRestrictionsAllowAreConverted()
    {
        StartMainGame();
        Run("click Snapshot", "type Name Starter Tech");
        byte[] png = File.ReadAllBytes(Snapshots().Single());
        // The same picture converts under the main game with an empty sub-mode, but not under Sumo
        // Showdown and not with the sub-mode Arena.
        Assert.True(Decode(png, ManGameMode.GameType.MainGame, "").converted);
        Assert.False(Decode(png, ManGameMode.GameType.SumoShowdown).converted);
        Assert.False(Decode(png, ManGameMode.GameType.None, "Arena").converted);
        ManScreenshot.DecodedCap plain = Decode(new Texture2D(160, 90).EncodeToPNG());
        Assert.False(plain.converted);
        Assert.Null(plain.preset);

        // The collection the grid reads keeps only the converted ones, in the order they came.
        var collection = new ManScreenshot.DecodedCapCollection(ManGameMode.GameType.None, null, null);
        // The tech picture, a plain 8 by 8 image and the tech picture again yield two converted
        // captures.
        foreach (byte[] data in new[] { png, new Texture2D(8, 8).EncodeToPNG(), png })
        {
            var image = new Texture2D(4, 4);
            image.LoadImage(data);
            collection.AddImage(image);
        }
        Assert.Equal(2, collection.AllConverted.Count());
    }

    [Fact]
    public void LocalLoadingShowsLoadingThenAnEntryASnapshotAFrameAndLeavingClearsTheGrid()
    {
        Tank tank = StartMainGame();
        SnapshotAnotherTech(tank, Scene.HelperTech);
        Run("click Snapshot", "type Name Starter Tech");
        UI.GoToScreen(ManUI.ScreenType.MainMenu);
        var screen = (UIScreenLoadVehicles)UI.GetScreen(ManUI.ScreenType.LoadVehiclesMenu);
        Run("click Load Local", "run 1");
        // One frame after opening, the screen shows the loading text and a single entry. Each
        // further frame adds an entry, and after 5 more frames the text is empty with 2 entries.
        Assert.Equal("Loading vehicles...", Showing<Text>("Loading Info").text);
        Assert.Equal(new[] { "Helper Tech by Player" }, Entries());
        Run("run 1");
        Assert.Equal(new[] { "Helper Tech by Player", "Starter Tech by Player" }, Entries());
        Assert.True(screen.m_Scrollbar.gameObject.activeSelf);
        Run("run 5");
        Assert.Equal(("", 2), (Showing<Text>("Loading Info").text, Entries().Length));

        Run("click Back");
        Assert.Empty(Entries());
        // Going back before loading has finished must still leave no converted captures behind.
        Run("click Load Local", "click Back", "run 5");
        Assert.Empty(screen.m_LoadedCaptures.AllConverted);

        // A tech chosen from the grid defends the arena.
        Run("click Load Local", "run 5", "click Helper Tech");
        Assert.True(Singleton.Manager<ManGameMode>.inst.IsCurrent<ModeDefense>());
        // Picking an entry starts Defense mode, and the player's tech becomes the chosen tech
        // within 3000 frames.
        for (int i = 0; i < 3000 && Singleton.playerTank.name != "Helper Tech"; i++)
        {
            Engine.RunFrame();
        }
        Assert.Equal("Helper Tech", Singleton.playerTank.name);
    }

    [Fact]
    public void WithNoSnapshotsTheGridSaysNoVehiclesWereFound()
    {
        Scene.Build();
        Run("run 1", "click Load Local", "run 3");
        Assert.Equal("No vehicles found", Showing<Text>("Loading Info").text);
        Assert.False(((UIScreenLoadVehicles)UI.GetScreen(ManUI.ScreenType.LoadVehiclesMenu)).m_Scrollbar.gameObject.activeSelf);
    }

    [Fact]
    public void CommunityLoadingShowsDownloadingThenTheTechsTweetedWithTheTag()
    {
        StartMainGame();
        Run("click Snapshot", "type Name Starter Tech");
        byte[] png = File.ReadAllBytes(Snapshots().Single());
        // Four posts: one with the default tag and the tech picture, one with the sumo tag, one
        // with the default tag but no picture, and one with the default tag and a plain picture.
        // Only the first becomes an entry, credited to its poster.
        TwitterService.Post("Alice", "Look " + TweetScreen.m_DefaultTweetTag, png);
        TwitterService.Post("Bob", "Sumo " + TweetScreen.m_SumoTweetTag, png);
        TwitterService.Post("Carol", TweetScreen.m_DefaultTweetTag + " no picture", null);
        TwitterService.Post("Dan", "A view " + TweetScreen.m_DefaultTweetTag, new Texture2D(8, 8).EncodeToPNG());
        UI.GoToScreen(ManUI.ScreenType.MainMenu);
        Run("click Load Community", "run 1");
        Assert.Equal("Downloading tweets...", Showing<Text>("Loading Info").text);
        Run("run 8");
        Assert.Equal(new[] { "Starter Tech by Alice" }, Entries());
        Assert.Equal("", Showing<Text>("Loading Info").text);
    }

    [Fact]
    public void TheSumoPickerFillsSlotsInOrderShiftsThemOnRemovalAndHandsThePresetsToSumo()
    {
        Tank tank = StartMainGame();
        SnapshotAnotherTech(tank, Scene.HelperTech);
        Run("click Snapshot", "type Name Starter Tech");
        UI.GoToScreen(ManUI.ScreenType.MainMenu);
        var picker = (UIScreenSumoVersus)UI.GetScreen(ManUI.ScreenType.SumoVersus);
        // Each slot reads as the text of its first Text child, with # added when the slot shows
        // the locked sprite. At the start the first slot is empty and the other three are locked.
        System.Func<string[]> slots = () => picker.m_MyContestants.Select(i => i.GetComponentsInChildren<Text>(true)[0].text + (i.sprite == picker.m_LockedContestantSprite ? "#" : "")).ToArray();
        Run("click Sumo");
        Assert.Equal(new[] { "", "#", "#", "#" }, slots());
        Assert.False(picker.m_FightLocalButton.interactable);

        Run("click Contestant 1", "run 3", "click Starter Tech");
        // Filling a slot shows the tech's 160-pixel-wide picture and unlocks the next slot.
        // Fighting needs at least two filled slots.
        Assert.Equal(new[] { "Starter Tech", "", "#", "#" }, slots());
        Assert.Equal(160, picker.m_MyContestants[0].sprite.texture.width);
        Assert.Equal("Choose at least two techs", picker.m_DesignOrFightText.text);
        Run("click Contestant 2", "run 3", "click Helper Tech", "click Contestant 3", "run 3", "click Starter Tech");
        Assert.Equal(new[] { "Starter Tech", "Helper Tech", "Starter Tech", "" }, slots());
        Assert.True(picker.m_FightLocalButton.interactable);
        Assert.Equal("Fight!", picker.m_DesignOrFightText.text);

        Run("click Remove 1");
        // Removing the first slot shifts the rest left; the freed third slot stays open and the
        // fourth locks again. Remove buttons show only on filled slots.
        Assert.Equal(new[] { "Helper Tech", "Starter Tech", "", "#" }, slots());
        Assert.Equal(new[] { true, true, false, false }, picker.m_MyContestantsRemoveButtons.Select(b => b.gameObject.activeSelf));
        Run("click Contestant 3", "run 3", "click Helper Tech", "click Contestant 4", "run 3", "click Starter Tech");
        Assert.Equal(new[] { "Helper Tech", "Starter Tech", "Helper Tech", "Starter Tech" }, slots());
        Run("click Fight", "run 1");
        ModeSumo sumo = ModeSumo.inst;
        Assert.True(Singleton.Manager<ManGameMode>.inst.IsCurrent<ModeSumo>());
        // Fight starts Sumo with the presets in slot order and with LocalMulti on.
        Assert.Equal(new[] { "Helper Tech", "Starter Tech", "Helper Tech", "Starter Tech" }, sumo.CurrentContestants.m_Presets.Select(p => p.name));
        Assert.True(sumo.LocalMulti);

        // Sumo from the menu starts with empty slots again.
        UI.GoToScreen(ManUI.ScreenType.MainMenu);
        Run("click Sumo");
        Assert.Equal(new[] { "", "#", "#", "#" }, slots());
    }

    [Fact]
    public void ARankedChallengeAsksToUseTwitterThenTheSplashShowsBothPlayers()
    {
        Tank tank = StartMainGame();
        SnapshotAnotherTech(tank, Scene.HelperTech);
        // The only snapshot is of Helper Tech, posted by another user with the sumo tag, so
        // picking Helper Tech picks that user's entry. The player's side shows Starter Tech, the
        // player's current tech.
        TwitterService.Post("Rival", "Beat this " + TweetScreen.m_SumoTweetTag, File.ReadAllBytes(Snapshots().Single()));
        UI.GoToScreen(ManUI.ScreenType.Pause);
        Run("click Sumo Challenge", "run 5", "click Helper Tech", "run 1");
        Assert.Equal("Ranked challenges use Twitter. Sign in?", Showing<Text>("Message").text);
        Run("click Yes", "run 2");
        var splash = (UIScreenSumoVS)UI.GetScreen(ManUI.ScreenType.SumoVS);
        Assert.True(splash.gameObject.activeSelf);
        // Joins the name, vehicle, rank, picture width and profile image URL into one line for
        // comparison.
        System.Func<UISumoPlayerInfo, string> shown = p => string.Join(", ", p.m_PlayerName.text, p.m_VehicleName.text, p.m_Rank.text, p.m_VehicleImage.texture.width, p.ProfileImageUrl);
        Assert.Equal("Player, Starter Tech, 0, 160, https://twitter.example/Player/profile.png", shown(splash.m_Player1));
        Assert.Equal("Rival, Helper Tech, 0, 160, https://twitter.example/Rival/profile.png", shown(splash.m_Player2));
        Assert.True(ModeSumo.inst.CurrentContestants.m_Ranked);
    }

    [Fact]
    public void SharingASnapshotPausesAsksForTheTweetAndPostsItOnceSignedIn()
    {
        Tank tank = StartMainGame();
        Singleton.Manager<ManSpawn>.inst.SpawnTank(Scene.HelperTech, ManSpawn.PlayerTeam, tank.trans.position + new Vector3(8f, 0f, 0f), Quaternion.identity, true, false, true);
        Run("click Snapshot", "type Name Starter Tech", "click Share");
        // Share pauses the game by setting the time scale to 0, and it must be back at 1 once the
        // share screen closes.
        Assert.Equal(0f, Time.timeScale);
        InputField field = TweetScreen.m_TweetTextField;
        string tags = Scene.WebsiteURL + " " + TweetScreen.m_DefaultTweetTag;
        // The tags are the website URL and the default tag. The field's limit is 116 minus their
        // length, so typed text and tags together fit in 116 characters; with 40 characters of
        // tags, for example, the limit would be 76.
        Assert.Equal(("My tech Starter Tech is superior!", tags, 116 - tags.Length), (field.text, TweetScreen.m_TagsAndLinks.text, field.characterLimit));
        Run("run 1");
        Assert.True(field.isFocused);
        Run("type Tweet " + new string('x', 200));
        // Typing 200 characters is cut off at the field's limit.
        Assert.Equal(116 - tags.Length, field.text.Length);
        Assert.True(Showing<RectTransform>("Twitter Required").gameObject.activeSelf);
        Run("click No", "run 2");
        Assert.True(UI.IsStackEmpty());
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(TwitterService.Tweets);

        // Answering Yes signs in and posts the typed text, a space and the tags, with the snapshot
        // as the image.
        Run("click Snapshot", "type Name Starter Tech", "click Share", "type Tweet Look at it", "click Yes", "run 5");
        Tweet tweet = TwitterService.Tweets.Single();
        Assert.Equal(("Player", "Look at it " + tags), (tweet.User.ScreenName, tweet.Text));
        Assert.Equal("Starter Tech", Decode(tweet.Image).preset.name);
        Assert.True(UI.IsStackEmpty());
        Assert.Equal(1f, Time.timeScale);

        // Signed in, the tweet goes without asking.
        Run("click Snapshot", "type Name Starter Tech", "click Share", "type Tweet Again", "run 5");
        // Once signed in, a share posts after typing alone, and the tweets keep the order they
        // were sent.
        Assert.Equal(new[] { "Look at it " + tags, "Again " + tags }, TwitterService.Tweets.Select(t => t.Text));
    }

    [Fact]
    public void ShareNeedsTwoTechsOfThePlayersTeamAndADeclinedSignInGoesBack()
    {
        Tank tank = StartMainGame();
        Run("click Snapshot", "type Name Starter Tech");
        // With only one tech on the player's team the popup's send button is hidden, and the popup
        // is gone after 500 frames.
        Assert.False(Showing<UITweetsThis>("Snapshot Popup").m_SendInvaderButton.gameObject.activeSelf);
        Run("run 500");
        Assert.Empty(Object.FindObjectsOfType<UITweetsThis>());

        Singleton.Manager<ManSpawn>.inst.SpawnTank(Scene.HelperTech, ManSpawn.PlayerTeam, tank.trans.position + new Vector3(8f, 0f, 0f), Quaternion.identity, true, false, true);
        // With SignInAs cleared, answering Yes ends with no tweet, an empty UI stack and time
        // running again.
        TwitterService.SignInAs = null;
        Run("click Snapshot", "type Name Starter Tech", "click Share", "type Tweet Hello", "click Yes", "run 2");
        Assert.True(UI.IsStackEmpty());
        Assert.Empty(TwitterService.Tweets);
        Assert.Equal(1f, Time.timeScale);
    }
}
