/*
 * Walks the first-run tutorials on the Menu, Track, Game and Result screens by tapping each hint
 * and checking its text. It then restarts on the same data directory to check that finished
 * tutorials, point totals, unlocks and the chosen microphone persist. A second test checks
 * localized texts, sprites and PrivacyLocalizator, whose language choice is cached until its
 * private LanguageDefined flag is cleared.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// Each tutorial keeps its hint in a child object named "text".
    /// </summary>
    static string Tutorial(string name) => Phone.Text(name + "/text");

    [Fact]
    public void TutorialsStepThroughAreSavedAndWithTotalsUnlocksAndMicSurviveARestart()
    {
        Phone.Start();
        Phone.Do("tap BtnStart", "wait 2.6");
        Assert.Equal("Here you can choose your microphone", Tutorial("TutorialMenu"));
        // Each tap moves one step, and two taps reach the recordings hint.
        Phone.Do("tap TutorialMenu", "tap TutorialMenu");
        Assert.Equal("Saved recordings will be kept here", Tutorial("TutorialMenu"));
        Phone.Do("tap TutorialMenu");
        Assert.Equal("Click to start your performance!", Tutorial("TutorialMenu"));
        // The last Menu step opens the Track scene.
        Phone.Do("tap TutorialMenu", "wait 2");
        Assert.Equal("Track", Host.sceneName);
        Phone.Do("wait 1");
        Assert.Equal("Try to find your favorite song!", Tutorial("TutorialTrack"));
        Phone.Do("tap TutorialTrack", "tap Track0", "wait 2");
        Assert.Equal("Click to start karaoke", Tutorial("TutorialGame"));
        // Between steps the Game tutorial is hidden at x scale 0, and the next hint appears by 2.1
        // s.
        Phone.Do("tap TutorialGame", "wait 1.9");
        Assert.Equal(0, Phone.Find("TutorialGame").transform.localScale.x);
        Phone.Do("wait 0.2");
        Assert.Equal("Click to start recording", Tutorial("TutorialGame"));
        Phone.Do("tap TutorialGame", "wait 1");
        Assert.NotNull(Phone.Find("Points"));
        Phone.Do("tap BtnRec");
        Assert.Equal("Click Save to see the result of the performance", Tutorial("TutorialGame"));
        Phone.Do("tap TutorialGame", "wait 2", "wait 4");
        Assert.Equal("Result", Host.sceneName);
        Assert.Equal("The more you sing, the more points you get!", Tutorial("TutorialResult"));
        // Four taps pass the middle steps of the Result tutorial.
        for (int step = 1; step <= 4; step++) Phone.Do("tap TutorialResult");
        Assert.Equal("Continue singing your favorite songs and get points!", Tutorial("TutorialResult"));
        // The final tap removes the tutorial object.
        Phone.Do("tap TutorialResult", "wait 0.1");
        Assert.Null(Phone.Find("TutorialResult"));
        // The total, the content unlock and microphone 3 are stored now so they can be compared
        // after the restart.
        int total = Var.AllUserPoint;
        Var.UnlockContent();
        PlayerPrefs.SetInt("currentMic", 3);

        Phone.Start(fresh: false);
        Assert.Equal(total, Var.AllUserPoint);
        Assert.Equal(3, Var.currentMic);
        Assert.Equal(0, Var.closeMic[4]);
        Phone.Do("tap BtnStart", "wait 3");
        // Tutorials that were finished before do not show again after the restart.
        Assert.Null(Phone.Find("TutorialMenu"));
        Assert.Null(Phone.Find("Lock"));
        Phone.Do("tap BtnGo", "wait 3");
        Assert.Null(Phone.Find("TutorialTrack"));
        Phone.Do("tap Track0", "wait 2");
        Assert.Null(Phone.Find("TutorialGame"));
    }

    [Fact]
    public void TextsComeInTheSystemLanguage()
    {
        Phone.Start("Russian", "off");
        Phone.Do("tap BtnStart", "wait 2");
        Assert.Equal("НА СЦЕНУ!", Phone.Text("BtnGo/Text"));
        Phone.Do("tap BtnMic", "wait 0.1");
        Assert.Equal("Реклама загружается, попробуйте позже", Phone.Snack());
        // A missing key gives a null sprite and an empty text.
        Assert.Equal("Sprites/button_start_ru", Localizator.GetSpriteValue("button_start").name);
        Assert.Null(Localizator.GetSpriteValue("missing"));
        Assert.Equal("", Localizator.GetTextValue("missing"));

        Phone.Start("Ukrainian");
        // Ukrainian has no texts of its own here, so the button shows the English "START".
        Assert.Equal("START", Phone.Text("BtnStart/Text"));
        System.Environment.SetEnvironmentVariable("SYSTEM_LANGUAGE", "German");
        Assert.Equal("Verbindung prüfen", PrivacyLocalizator.GetTextValue("PrivacyPolicy.CheckConnection"));
        Assert.Equal(PrivacyLocalizator.Language.Germany, PrivacyLocalizator.activeLanguage);
        // The language is settled on the first lookup, so changing SYSTEM_LANGUAGE later leaves it
        // as Germany.
        System.Environment.SetEnvironmentVariable("SYSTEM_LANGUAGE", "Russian");
        PrivacyLocalizator.GetTextValue("PrivacyPolicy.CheckConnection");
        Assert.Equal(PrivacyLocalizator.Language.Germany, PrivacyLocalizator.activeLanguage);
        Assert.Equal("Controllare la connessione", Privacy("Italian", "PrivacyPolicy.CheckConnection"));
        Assert.Equal("Ellenőriz a kapcsolatot", Privacy("Hungarian", "PrivacyPolicy.CheckConnection"));
        // Korean and Thai fall back to the English text, and a missing key gives an empty string.
        Assert.Equal("Decline", Privacy("Korean", "PrivacyPolicy.Decline"));
        Assert.Equal("Decline", PrivacyLocalizator.GetTextValueForLanguage("PrivacyPolicy.Decline", PrivacyLocalizator.Language.Thai));
        Assert.Equal("", Privacy("Korean", "missing"));
    }

    /// <summary>A text from PrivacyLocalizator as a new run on a phone in that language finds it.</summary>
    static string Privacy(string language, string key)
    {
        // Clearing this private flag makes the next lookup read SYSTEM_LANGUAGE again.
        typeof(PrivacyLocalizator).GetField("LanguageDefined", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        System.Environment.SetEnvironmentVariable("SYSTEM_LANGUAGE", language);
        return PrivacyLocalizator.GetTextValue(key);
    }
}
