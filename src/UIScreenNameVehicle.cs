/*
 * Overlay screen with two modes. InitName shows the name panel and forwards the name entered to a
 * caller-supplied callback. InitTweet shows the tweet panel, prefilled with a localized message, a
 * link and a hashtag that depend on whether the game type is Sumo Showdown. Update focuses the
 * visible input field once per showing, and Hide resets that state. PostTweet goes through the
 * Twitter confirmation screen before posting.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIScreenNameVehicle : UIScreen
{

    public UIPartialFade m_MyFade;

    public GameObject m_NamePanel;
    public GameObject m_TweetPanel;
    public InputField m_NameText;
    public InputField m_TweetTextField;
    public Text m_TagsAndLinks;
    public string m_DefaultTweetTag;
    public string m_SumoTweetTag;
    public string m_Link;
    public Image m_TweetImage;


    /// <summary>
    /// Subscribers receive the name and true; SetName clears the subscribers after sending, so each
    /// one fires for a single name.
    /// </summary>
    public Event<string, bool> OnNameSaved = new Event<string, bool>();
    public Event<UIScreenNameVehicle> OnHide = new Event<UIScreenNameVehicle>();


    private Texture2D m_VehicleTexture = null;
    /// <summary>
    /// Set once the visible field has been focused, and cleared by Hide so the next showing focuses
    /// again.
    /// </summary>
    private bool m_SelectSet;

    public void InitName(Rect cropRect, System.Action<string, bool> saveEvent)
    {
        m_NamePanel.SetActive(true);
        m_TweetPanel.SetActive(false);

        OnNameSaved.Subscribe(saveEvent);
        m_NameText.onEndEdit.AddListener(SetName);

        SetCropRect(cropRect);
        // The name panel uses no background fade, while the tweet panel uses 0.3.
        m_FadeValue = 0f;
    }

    public void InitTweet(Texture2D tankTex, string vehicleName)
    {
        m_VehicleTexture = tankTex;

        // The sprite covers the whole texture with a centred pivot.
        m_TweetImage.sprite = Sprite.Create(tankTex, new Rect(0, 0, tankTex.width, tankTex.height), new Vector2(.5f, .5f));
        m_TweetTextField.text = Singleton.Manager<ManGameMode>.inst.GetCurrentGameType() == ManGameMode.GameType.SumoShowdown ? Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.Social, (int)LocalisationEnums.Social.socTweetSumoDefault) : Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.Social, (int)LocalisationEnums.Social.socTweetDefault);
        // The localized template receives the vehicle name as argument {0}.
        m_TweetTextField.text = string.Format(m_TweetTextField.text, vehicleName);
        m_TagsAndLinks.text = m_Link + " " + (Singleton.Manager<ManGameMode>.inst.GetCurrentGameType() == ManGameMode.GameType.SumoShowdown ? m_SumoTweetTag : m_DefaultTweetTag);
        // The message limit shrinks by the length of the link and tags appended on posting. For
        // example, 40 characters of tags leave 76 for the message.
        m_TweetTextField.characterLimit = 116 - m_TagsAndLinks.text.Length;
        m_NamePanel.SetActive(false);
        m_TweetPanel.SetActive(true);

        m_FadeValue = .3f;
    }

    public override void Hide()
    {
        // Listeners are notified before the screen is actually hidden.
        OnHide.Send(this);
        m_SelectSet = false;
        base.Hide();
    }

    public void SetCropRect(Rect cropRect)
    {
        m_MyFade.SetCropRect(cropRect);
    }

    public void SetTheName(Text text)
    {
        SetName(text.text);
    }

    public void PostTweet()
    {
        var tweetScreen = Singleton.Manager<ManUI>.inst.GetScreen(ManUI.ScreenType.TwitterAccept) as UIScreenTwitterAccept;

        tweetScreen.SetMessagePanel(UIScreenTwitterAccept.MessageType.TwitterRequired);
        tweetScreen.SetNoAction(() => { Singleton.Manager<ManUI>.inst.PopScreen(); });
        tweetScreen.SetYesAction(() =>
            {
                // The posted text is the edited message plus the link and tags, with the vehicle
                // texture sent as PNG.
                string text = m_TweetTextField.text + " " + m_TagsAndLinks.text;
                Singleton.Manager<TwitterAPI>.inst.PostTweet(text, m_VehicleTexture.EncodeToPNG());
                Singleton.Manager<ManUI>.inst.PopScreen();
            });
        Singleton.Manager<ManUI>.inst.GoToScreen(tweetScreen);
    }

    void SetName(string name)
    {
        // Sends, removes all subscribers and hides, so the screen closes as soon as a name is
        // entered.
        OnNameSaved.Send(name, true);
        OnNameSaved.Clear();
        Hide();
    }
    void Update()
    {
        // Retries every frame until the field can be focused.
        if (!m_SelectSet)
        {
            if (m_NamePanel.activeInHierarchy)
            {
                if (!m_NameText.isFocused)
                {
                    m_NameText.Select();
                    m_NameText.ActivateInputField();
                    m_SelectSet = true;
                }
            }
            else
            {
                if (!m_TweetTextField.isFocused && m_TweetPanel.activeInHierarchy)
                {
                    m_TweetTextField.Select();
                    m_TweetTextField.ActivateInputField();
                    m_SelectSet = true;
                }
            }
        }
    }

}
