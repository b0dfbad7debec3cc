/*
 * Checks that localised UI text follows the active language, both for the main scene's text and
 * for a test canvas that carries its own Localisation.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalisationTests : GameTest
{
    [Fact]
    public void LocalisedTextFollowsTheLanguage()
    {
        Scene.Build();
        Run("run 1");
        Text title = Object.FindObjectsOfType<UILocalisedText>()[0].GetComponent<Text>();
        Assert.Equal("Start New Game", title.text);
        Singleton.Manager<Localisation>.inst.ChangeLanguage(LocalisationEnums.Languages.German);
        // The label changes as soon as the language changes, with no frame run in between.
        Assert.Equal("Neues Spiel starten", title.text);
        // Russian has no text of its own here: English stands in, and a key with no text shows its name.
        Singleton.Manager<Localisation>.inst.ChangeLanguage(LocalisationEnums.Languages.Russian);
        // Russian falls back to the English text.
        Assert.Equal("Start New Game", title.text);
        // A key with no text comes back as its own enum name.
        Assert.Equal("msgWelcomeLoad", Singleton.Manager<Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.FTUEMessages, (int)LocalisationEnums.FTUEMessages.msgWelcomeLoad));
    }

    [Fact]
    public void TestCanvasStartsItsOwnLocalisationInItsLanguage()
    {
        var canvas = new GameObject("Test Canvas");
        // The canvas is made inactive first, so Unity holds back Awake and OnEnable on the added
        // components until everything is set up and the canvas is turned on.
        canvas.SetActive(false);
        canvas.AddComponent<Localisation>();
        canvas.AddComponent<UITestCanvas>().m_Language = LocalisationEnums.Languages.German;
        var label = new GameObject("Label");
        label.transform.parent = canvas.transform;
        label.AddComponent<Text>();
        label.AddComponent<UILocalisedText>().m_String = new LocalisedString { m_StringBank = LocalisationEnums.StringBanks.MenuMain, m_StringID = (int)LocalisationEnums.MenuMain.menuOptions };
        canvas.SetActive(true);
        Run("run 1");
        Assert.Equal("Optionen", label.GetComponent<Text>().text);
        // Localisation.inst here is the canvas's own instance, and switching it to English updates
        // the label at once.
        Localisation.inst.ChangeLanguage(LocalisationEnums.Languages.English);
        Assert.Equal("Options", label.GetComponent<Text>().text);
    }
}
