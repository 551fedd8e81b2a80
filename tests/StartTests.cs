/*
 * Checks the Start screen and the in-app store through Phone: the curtain before Menu, localized
 * text, outside links, the rating dialog, quitting, the store catalogue, offline store startup and
 * what each approved purchase unlocks. A purchase is simulated with UnityPurchasing.Approve and
 * checked through Var flags, console output and which objects exist.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartGoesToMenuAfterTheCurtainAndBackReturns()
    {
        Phone.Start();
        // The curtain keeps the Start scene at 1.4 s, and Menu is active by 1.6 s.
        Phone.Do("tap BtnStart", "wait 1.4");
        Assert.Equal("Start", Host.sceneName);
        Phone.Do("wait 0.2");
        Assert.Equal("Menu", Host.sceneName);
        Phone.Do("back", "wait 0.1");
        Assert.Equal("Start", Host.sceneName);
    }

    [Fact]
    public void StartScreenPagesRatingAndQuit()
    {
        Phone.Start("Russian");
        Assert.Equal("СТАРТ", Phone.Text("Text"));
        Assert.Contains("Ads: cross-promo icon shown", Phone.Said());
        Phone.Do("tap BtnMoreGames", "tap BtnVK", "wait 0.5");
        string said = Phone.Said();
        Assert.Contains("Open URL: https://play.google.com/store/apps/dev?id=DEVELOPER_ID", said);
        Assert.Contains("Open URL: https://vk.com/topic-GROUP_ID_TOPIC_ID", said);
        Phone.Do("tap BtnRate");
        Assert.NotNull(Phone.Find("DialRating(Clone)"));
        Phone.Do("tap BtnLater");
        Assert.Null(Phone.Find("DialRating(Clone)"));
        // The dialog's own rate button, found as the second BtnRate, opens the store page and sets
        // countRating to -1.
        Phone.Do("tap BtnRate", "tap BtnRate#2");
        Assert.Equal(-1, Var.countRating);
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=APP_ID", Phone.Said());
        // Back on the Start screen with no panel open quits the game.
        Phone.Do("back");
        Assert.True(Host.quit);
    }

    [Fact]
    public void StorePanelShowsTheCatalogueAndBuyingAnswersUnpaid()
    {
        Phone.Start();
        Phone.Do("tap BtnStore");
        // The catalogue name keeps its trailing space.
        Assert.Equal("No ads ", Phone.Text("Name0"));
        Assert.Equal("$2.99", Phone.Text("Price1"));
        Assert.Equal("No ads and all content together", Phone.Text("Detail2"));
        Assert.Null(Phone.Find("ButtonRestore"));
        // Neither buying nor restoring changes any flag here, and the restore attempt fails
        // because the platform is Android.
        Phone.Do("tap BtnBuyNoAds", "tap BtnBuyPremium", "tap BtnNoAds", "tap PanelStore(Clone) onClickResore");
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", Phone.Said());
        Assert.Equal(0, Var.StoreNoAds);
        Assert.Equal(1, Var.closeBtnMic);
        Assert.NotNull(Phone.Find("BtnNoAds"));
        Phone.Do("back");
        Assert.Null(Phone.Find("PanelStore(Clone)"));
        Assert.False(Host.quit);
    }

    [Fact]
    public void StoreOffTheInternetOnlyStartsTheStore()
    {
        // Offline, the first tap only tries to start the store, which fails to initialize, and no
        // panel opens.
        Phone.Start(internet: "off");
        Phone.Do("tap BtnStore");
        Assert.Null(Phone.Find("PanelStore(Clone)"));
        Assert.Contains("OnInitializeFailed", Phone.Said());
        System.Environment.SetEnvironmentVariable("INTERNET", "on");
        // Once online, the first tap still only starts the store. The panel opens on the next tap.
        Phone.Do("tap BtnStore");
        Assert.Null(Phone.Find("PanelStore(Clone)"));
        Phone.Do("tap BtnStore");
        Assert.NotNull(Phone.Find("PanelStore(Clone)"));
    }

    [Fact]
    public void ApprovedNoAdsRemovesBannerButtonAndInterstitials()
    {
        Phone.Start();
        UnityPurchasing.Approve(IAP.NoAdsID);
        Phone.Do("wait 0.1");
        Assert.Contains("Ads: banner removed", Phone.Said());
        Assert.Null(Phone.Find("BtnNoAds"));
        // Even with a high counter, no interstitial appears after the no-ads purchase.
        ADS.countADS = 10;
        Phone.Do("tap BtnStart", "wait 2");
        Assert.Equal("Menu", Host.sceneName);
        Assert.DoesNotContain("interstitial", Phone.Said());
        // fresh: false keeps the same data directory, so the saved purchase survives the restart
        // and no banner or cross-promo is shown.
        Phone.Start(fresh: false);
        Assert.Null(Phone.Find("BtnNoAds"));
        string said = Phone.Said();
        Assert.DoesNotContain("banner shown", said);
        Assert.DoesNotContain("cross-promo", said);
    }

    [Fact]
    public void ApprovedContentUnlocksMicrophonesAndDetailsAndPremiumBoth()
    {
        Phone.Start();
        // Unlocking content clears every microphone lock but leaves the no-ads flag at 0.
        UnityPurchasing.Approve(IAP.UnlockContentID);
        Assert.Equal(0, Var.closeBtnMic);
        Assert.All(Var.closeMic, flag => Assert.Equal(0, flag));
        Assert.Equal(0, Var.StoreNoAds);
        Phone.ToResult();
        Assert.Null(Phone.Find("Lock"));
        Phone.Do("tap BtnDetail", "wait 2");
        Assert.Equal("Detail", Host.sceneName);
        // Detail opens without a rewarded video.
        Assert.DoesNotContain("rewarded video", Phone.Said());

        // Premium sets both the no-ads flag and the content flag.
        Phone.Start();
        UnityPurchasing.Approve(IAP.PremiumID);
        Assert.Equal(1, Var.StoreNoAds);
        Assert.Equal(1, Var.StoreUnlockContent);
        Assert.Equal(0, Var.closeMic[4]);
        Assert.Contains("Ads: banner removed", Phone.Said());
    }
}
