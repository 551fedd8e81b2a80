/*
 * Drives the menu through Phone with scripted taps, back presses and waits, then checks the active
 * scene in Host.sceneName, what the game printed via Phone.Said, saved PlayerPrefs and static Var
 * and ADS fields. Each test begins with Phone.Start, which resets the ad, store and output state
 * so the steps run from a fresh phone. The tests cover the rewarded-video unlock of the microphone
 * button, its offline hint, the leaderboard, interstitial pacing and the microphone picker.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuButtonsLeadToTheirScreensAndTheLockedMicButtonUnlocksByVideo()
    {
        Phone.Start();
        // While BtnMic is locked, the first tap plays a rewarded video instead of opening the Mic
        // scene, so the scene stays Menu.
        Phone.Do("tap BtnStart", "wait 2", "tap BtnMic", "wait 2");
        Assert.Equal("Menu", Host.sceneName);
        Assert.Contains("Ads: rewarded video shown", Phone.Said());
        Assert.Null(Phone.Find("Lock"));
        // The default of 1 makes this fail if the key was never written, so only a saved 0 passes.
        Assert.Equal(0, PlayerPrefs.GetInt("closeBtnMic", 1));
        Phone.Do("tap BtnMic", "wait 2");
        Assert.Equal("Mic", Host.sceneName);
        Phone.Do("back", "wait 2", "tap BtnGallery", "wait 2");
        Assert.Equal("Gallery", Host.sceneName);
        Phone.Do("back", "wait 2", "tap BtnGo", "wait 2");
        Assert.Equal("Track", Host.sceneName);
        // Back from Track leads to Menu, and a second back from Menu leads to Start within 0.1 s.
        Phone.Do("back", "wait 2", "back", "wait 0.1");
        Assert.Equal("Start", Host.sceneName);
    }

    [Fact]
    public void WithoutInternetTheVideoIsNotLoadedAndTheHintSaysSo()
    {
        Phone.Start(internet: "off");
        Phone.Do("tap BtnStart", "wait 2", "tap BtnMic", "wait 0.1");
        Assert.Equal("Advertising is loading, please try again later", Phone.Snack());
        // With the internet off the video never loads, so the unlock flag stays 1 and the Lock
        // object remains.
        Assert.Equal(1, Var.closeBtnMic);
        Assert.NotNull(Phone.Find("Lock"));
    }

    [Fact]
    public void TopShowsTheBoardWithTheReportedTotal()
    {
        Phone.Start();
        Phone.ToResult();
        Assert.Contains("score 4 reported to YOUR_LEADERBOARD_ID", Phone.Said());
        Phone.Do("tap BtnBack", "wait 2", "tap BtnTop");
        Assert.Contains("Play Games leaderboard YOUR_LEADERBOARD_ID: you, 4", Phone.Said());
    }

    [Fact]
    public void InterstitialComesAfterFiveCountedMovesAndGoesOnToTheScene()
    {
        Phone.Start();
        Phone.Do("tap BtnMoreGames", "tap BtnVK", "tap BtnRate", "tap BtnLater", "tap BtnStart", "wait 1.6");
        Assert.DoesNotContain("interstitial", Phone.Said());
        Assert.Equal("Menu", Host.sceneName);
        // In this round the interstitial appears at the scene change and holds the Start scene
        // until 0.1 s later.
        Phone.Do("back", "wait 0.1", "tap BtnRate", "tap BtnLater", "tap BtnStart", "wait 1.5");
        Assert.Equal("Start", Host.sceneName);
        Assert.Contains("Ads: interstitial shown", Phone.Said());
        Phone.Do("wait 0.1");
        Assert.Equal("Menu", Host.sceneName);
        // Showing the interstitial puts the counter back to 0.
        Assert.Equal(0, ADS.countADS);
        // The counter is set to 4 directly, and this back press from Menu to Start shows no
        // interstitial.
        ADS.countADS = 4;
        Phone.Do("back", "wait 0.1");
        Assert.Equal("Start", Host.sceneName);
        Assert.DoesNotContain("interstitial", Phone.Said());
    }

    [Fact]
    public void MicScreenStopsAtBothEndsShowsLocksAndBonusAndOkSaves()
    {
        // A saved closeBtnMic of 0 means the Mic button opens at once, without a rewarded video.
        Phone.Start(prefs: new[] { "closeBtnMic=0" });
        Phone.Do("tap BtnStart", "wait 2", "tap BtnMic", "wait 2");
        // The picker starts at index 0, where no Prev button exists.
        Assert.Null(Phone.Find("Prev"));
        Phone.Do("tap Next", "wait 0.1");
        Assert.Equal("+10% points", Phone.Text("TextBonus"));
        Assert.NotNull(Phone.Find("Lock"));
        Assert.Null(Phone.Find("Ok"));
        // A locked microphone is dimmed to alpha 0.6 and offers no Ok button.
        Assert.Equal(0.6f, Phone.Find("Mic").GetComponent<CanvasGroup>().alpha);
        Phone.Do("tap Next", "wait 0.1", "tap Mic", "wait 0.1");
        // Microphones unlock in order: index 2 cannot be opened while index 1 is still locked.
        Assert.Equal("You need to open the previous microphone!", Phone.Snack());
        Assert.Equal(1, Var.closeMic[2]);
        Phone.Do("tap Prev", "wait 0.1", "tap Mic", "wait 0.1");
        // Tapping the locked index 1 unlocks it both in Var.closeMic and under the PlayerPrefs key
        // closeMic1.
        Assert.Equal(0, Var.closeMic[1]);
        Assert.Equal(0, PlayerPrefs.GetInt("closeMic1", 1));
        Assert.NotNull(Phone.Find("Ok"));
        Phone.Do("tap Next", "tap Next", "tap Next", "tap Next", "wait 0.1");
        // Four Next taps from index 0 reach index 4, the last one, where Next disappears.
        Assert.Equal(4, Var.currentMic);
        Assert.Equal("+25% points", Phone.Text("TextBonus"));
        Assert.Null(Phone.Find("Next"));
        // Three Prev taps from 4 give index 1, which Ok saves as currentMic before returning to
        // Menu.
        Phone.Do("tap Prev", "tap Prev", "tap Prev", "wait 0.1", "tap Ok", "wait 2");
        Assert.Equal("Menu", Host.sceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("currentMic", 0));
    }
}
