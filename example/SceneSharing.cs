// The sharing part of the scene: the managers that take snapshots of techs, use Twitter and pause
// the game; the snapshot button and the snapshot popup on the HUD; the saved-vehicles grid, the
// Sumo picker and splash, the tweet and Twitter consent screens; and the menu entries that lead
// to them.
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scene
{
    static void CreateSharing(GameObject singleton, Transform canvas, UIScreen[] screens)
    {
        // TwitterAPI and ManPauseGame are only added to the singleton here; nothing is set on
        // them.
        ManScreenshot screenshots = Manager<ManScreenshot>(singleton);
        Manager<TwitterAPI>(singleton);
        Manager<ManPauseGame>(singleton);

        // The snapshot button is built on the HUD canvas, so CreateOverlay must have run first. It
        // starts hidden, and a click goes to the UITakeSnapshot placed on the button's own object,
        // which the screenshot manager also keeps.
        Button snapshot = Button(HUDCanvas.transform, "Snapshot", null);
        snapshot.gameObject.SetActive(false);
        screenshots.m_SnapshotButton = snapshot.gameObject.AddComponent<UITakeSnapshot>();
        snapshot.onClick.AddListener(screenshots.m_SnapshotButton.OnButtonClicked);
        // The popup starts hidden. Its frame sets a reference size of 320 by 180, and its Share
        // button calls the popup's own click handler.
        GameObject popup = UIObject(HUDCanvas.transform, "Snapshot Popup");
        popup.SetActive(false);
        UITweetsThis tweetThis = popup.AddComponent<UITweetsThis>();
        tweetThis.m_ReferenceSizeTransform = (RectTransform)UIObject(popup.transform, "Frame").transform;
        tweetThis.m_ReferenceSizeTransform.sizeDelta = new Vector2(320f, 180f);
        tweetThis.m_MySprite = UIObject(popup.transform, "Picture").AddComponent<RawImage>();
        tweetThis.m_SendInvaderButton = Button(popup.transform, "Share", tweetThis.OnButtonClicked);
        screenshots.m_TweetPopup = tweetThis;

        var load = Screen<UIScreenLoadVehicles>(canvas, "Load Vehicles", screens, ManUI.ScreenType.LoadVehiclesMenu);
        load.m_LoadingInfo = Label(load.transform, "Loading Info", "");
        load.m_ScrollRect = UIObject(load.transform, "Scroll View").AddComponent<ScrollRect>();
        load.m_GridLayout = UIObject(load.m_ScrollRect.transform, "Grid").AddComponent<GridLayoutGroup>();
        load.m_Scrollbar = UIObject(load.transform, "Scrollbar").AddComponent<Scrollbar>();
        // Scroll events over the scroll view reach the screen's OnScroll through an EventTrigger
        // entry for the Scroll event.
        var onScroll = new EventTrigger.Entry { eventID = EventTriggerType.Scroll };
        onScroll.callback.AddListener(load.OnScroll);
        load.m_ScrollRect.gameObject.AddComponent<EventTrigger>().delegates.Add(onScroll);
        load.m_ImagePrefab = VehicleEntryPrefab();
        BackButton(load.transform, "Back", true);

        var versus = Screen<UIScreenSumoVersus>(canvas, "Sumo Versus", screens, ManUI.ScreenType.SumoVersus);
        versus.m_DesignOrFightText = Label(versus.transform, "Design Or Fight", "");
        versus.m_LockedContestantSprite = OverlaySprite("Locked");
        versus.m_NoContestantSprite = OverlaySprite("Empty");
        // The Sumo picker has four contestant slots. Slot i, counted from 0, is named "Contestant
        // i+1" and is paired with a remove button of the same number.
        versus.m_MyContestants = new Image[4];
        versus.m_MyContestantsRemoveButtons = new Button[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject slot = UIObject(versus.transform, "Contestant " + (i + 1));
            versus.m_MyContestants[i] = slot.AddComponent<Image>();
            Label(slot.transform, "Name", "");
            // Clicking a slot opens the saved-vehicles grid in Sumo mode, unranked and local.
            LoadVehiclesOnClick(slot.AddComponent<Button>(), true, false, false);
            // The remove buttons get no listener here, only their places in the array.
            versus.m_MyContestantsRemoveButtons[i] = Button(versus.transform, "Remove " + (i + 1), null);
        }
        // Listeners run in the order they are added. The contestants are therefore set by
        // AddContestantsToInit(true) before UIStartMode starts the mode.
        versus.m_FightLocalButton = Button(versus.transform, "Fight", () => versus.AddContestantsToInit(true));
        versus.m_FightLocalButton.onClick.AddListener(versus.m_FightLocalButton.gameObject.AddComponent<UIStartMode>().StartMode);
        BackButton(versus.transform, "Back", true);

        var splash = Screen<UIScreenSumoVS>(canvas, "Sumo VS", screens, ManUI.ScreenType.SumoVS);
        splash.m_Player1 = PlayerInfo(splash.transform, "Player 1");
        splash.m_Player2 = PlayerInfo(splash.transform, "Player 2");
        // The splash screen's only button is labelled "Go" and built with false where the other
        // screens' back buttons pass true.
        BackButton(splash.transform, "Go", false);

        var accept = Screen<UIScreenTwitterAccept>(canvas, "Twitter", screens, ManUI.ScreenType.TwitterAccept);
        accept.m_SpinnerImage = (RectTransform)UIObject(accept.transform, "Spinner").transform;
        // 180 is the spinner's spin speed.
        accept.m_SpinSpeed = 180f;
        // Both consent panels share the screen's Yes and No handlers and differ only in their
        // localised message.
        accept.m_TwitterIsUsedPanel = ConsentPanel(accept, "Twitter Used", LocalisationEnums.Social.socTTUsesTwitter);
        accept.m_TwitterRequiredPanel = ConsentPanel(accept, "Twitter Required", LocalisationEnums.Social.socTwitterRequired);

        // Screens are looked up by their ScreenType value, so the array must hold the main menu
        // and pause screens at those indices.
        Transform menu = screens[(int)ManUI.ScreenType.MainMenu].transform;
        // On click, the Sumo mode is chosen first, then the contestants are cleared, then the
        // Versus screen opens.
        Button sumo = SetModeButton(menu, "Sumo", ManUI.GameMode.Sumo);
        sumo.onClick.AddListener(sumo.gameObject.AddComponent<UIClearSumoContestants>().OnButtonClicked);
        var toVersus = sumo.gameObject.AddComponent<UIButtonGoToScreen>();
        toVersus.m_ScreenType = ManUI.ScreenType.SumoVersus;
        sumo.onClick.AddListener(toVersus.OnButtonClicked);
        // A tech loaded from the grid defends the arena.
        UISetupLoadingScreen community = null;
        // Each pass makes one button. The order on click is: choose the Defense mode, set ModeName
        // to the arena, set up the grid (not Sumo, not ranked, local in the first pass and Twitter
        // in the second), then open the grid.
        foreach (bool fromTwitter in new[] { false, true })
        {
            Button loadTech = SetModeButton(menu, fromTwitter ? "Load Community" : "Load Local", ManUI.GameMode.ModeDefense);
            var arena = loadTech.gameObject.AddComponent<UISetModeInitSettings>();
            arena.m_ModeSettings = new[] { new UISetModeInitSettings.InitSetting { m_SettingName = "ModeName", m_Setting = DefenseArena } };
            loadTech.onClick.AddListener(arena.OnButtonClicked);
            // After the loop, community holds the setup from the second pass, the Twitter one.
            community = LoadVehiclesOnClick(loadTech, false, false, fromTwitter);
        }
        // The pause screen's Sumo Challenge opens the grid as Sumo, ranked and from Twitter.
        Button challenge = SetModeButton(screens[(int)ManUI.ScreenType.Pause].transform, "Sumo Challenge", ManUI.GameMode.Sumo);
        LoadVehiclesOnClick(challenge, true, true, true);

        var tweet = Screen<UIScreenNameVehicle>(canvas, "Name Vehicle", screens, ManUI.ScreenType.NameVehicle);
        tweet.m_MyFade = UIObject(tweet.transform, "Fade").AddComponent<UIPartialFade>();
        tweet.m_MyFade.m_Window = (RectTransform)UIObject(tweet.m_MyFade.transform, "Window").transform;
        tweet.m_NamePanel = UIObject(tweet.transform, "Name Panel");
        // The name field accepts at most 24 characters. The tweet field's limit of 0 leaves
        // Unity's InputField unlimited.
        tweet.m_NameText = InputField(tweet.m_NamePanel.transform, "Name", 24);
        tweet.m_TweetPanel = UIObject(tweet.transform, "Tweet Panel");
        tweet.m_TweetImage = UIObject(tweet.m_TweetPanel.transform, "Picture").AddComponent<Image>();
        tweet.m_TweetTextField = InputField(tweet.m_TweetPanel.transform, "Tweet", 0);
        // The tweet is posted whenever editing of its text field ends; the text passed to the
        // listener is not used.
        tweet.m_TweetTextField.onEndEdit.AddListener(text => tweet.PostTweet());
        tweet.m_TagsAndLinks = Label(tweet.m_TweetPanel.transform, "Tags", "");
        tweet.m_Link = WebsiteURL;
        // The tags the saved-vehicles screen searches for (it keeps them to itself): general, Sumo.
        var hashtags = (string[])typeof(UISetupLoadingScreen).GetField("m_Hashtags", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(community);
        tweet.m_DefaultTweetTag = hashtags[0];
        tweet.m_SumoTweetTag = hashtags[1];
        BackButton(tweet.m_TweetPanel.transform, "Cancel", true);
    }

    // A grid entry: the picture, the tech's name and its creator; the whole entry is the button.
    static UIPreset VehicleEntryPrefab()
    {
        // The entry itself carries the button, so a click anywhere on it counts.
        GameObject go = UIObject(Prefabs, "Vehicle");
        UIPreset entry = go.AddComponent<UIPreset>();
        entry.m_Button = go.AddComponent<Button>();
        entry.m_Image = UIObject(go.transform, "Picture").AddComponent<RawImage>();
        entry.m_Name = Label(go.transform, "Name", "");
        entry.m_Creator = Label(go.transform, "Creator", "");
        return entry;
    }

    // A button that sets the saved-vehicles screen up (Sumo or not, ranked or not, local or
    // Twitter) and then opens it.
    static UISetupLoadingScreen LoadVehiclesOnClick(Button button, bool sumo, bool ranked, bool fromTwitter)
    {
        // The three flags are stored on a UISetupLoadingScreen on the button's object. On click,
        // SetTagAndMode and then SetLoadOption run before the grid opens, so the grid is already
        // set up when it appears. The setup is returned so a caller can read it later, as the
        // tweet screen's hashtags do.
        var setup = button.gameObject.AddComponent<UISetupLoadingScreen>();
        setup.m_IsSumo = sumo;
        setup.m_IsSumoRanked = ranked;
        setup.m_LoadFromTwitter = fromTwitter;
        button.onClick.AddListener(setup.SetTagAndMode);
        button.onClick.AddListener(setup.SetLoadOption);
        var goTo = button.gameObject.AddComponent<UIButtonGoToScreen>();
        goTo.m_ScreenType = ManUI.ScreenType.LoadVehiclesMenu;
        button.onClick.AddListener(goTo.OnButtonClicked);
        return setup;
    }

    // A button that chooses the mode first; what else it does is added after.
    static Button SetModeButton(Transform parent, string name, ManUI.GameMode mode)
    {
        Button button = Button(parent, name, null);
        // The UISetMode listener is added first, so any listener added by the caller runs after
        // the mode is chosen.
        var setMode = button.gameObject.AddComponent<UISetMode>();
        setMode.m_ModeToSet = mode;
        button.onClick.AddListener(setMode.OnButtonClicked);
        return button;
    }

    static UISumoPlayerInfo PlayerInfo(Transform parent, string name)
    {
        // Child names are prefixed with the given name, so "Player 1" yields "Player 1 Name",
        // "Player 1 Picture", "Player 1 Tech" and "Player 1 Rank".
        UISumoPlayerInfo info = UIObject(parent, name).AddComponent<UISumoPlayerInfo>();
        info.m_PlayerName = Label(info.transform, name + " Name", "");
        info.m_VehicleImage = UIObject(info.transform, name + " Picture").AddComponent<RawImage>();
        info.m_VehicleName = Label(info.transform, name + " Tech", "");
        info.m_Rank = Label(info.transform, name + " Rank", "");
        return info;
    }

    static RectTransform ConsentPanel(UIScreenTwitterAccept accept, string name, LocalisationEnums.Social message)
    {
        GameObject panel = UIObject(accept.transform, name);
        // The message label starts empty, and Localised ties it to the given entry in the Social
        // string bank.
        Localised(Label(panel.transform, "Message", ""), LocalisationEnums.StringBanks.Social, message);
        Button(panel.transform, "Yes", accept.YesButtonClicked);
        Button(panel.transform, "No", accept.NoButtonClicked);
        return (RectTransform)panel.transform;
    }

    static InputField InputField(Transform parent, string name, int characterLimit)
    {
        InputField field = UIObject(parent, name).AddComponent<InputField>();
        // A limit of 0 means no limit in Unity's InputField.
        field.characterLimit = characterLimit;
        return field;
    }
}
